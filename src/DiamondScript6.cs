using UnityEngine.SceneManagement;
using UnityEngine;


public class DiamondScript6 : MonoBehaviour
{
    Vector3 pos;
    public Actor actor;
    Animator animator;
    int x, y;
    public Level2Manager brd;
    public Sw sw;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        pos = transform.position;

        x = (int)pos.x;
        y = (int)pos.y;
        // The board must already be allocated when this Start runs, or the write throws.
        brd.array2D[x, y] = 10;
    }

    // Update is called once per frame
    void Update()
    {
        if (brd.array2D[x, y] == 3)
        {
            animator.Play("ddestroy");
            // The half-second delay lets the destroy animation show before the object is removed.
            Destroy(gameObject, 0.5f);
        }
    }
}
