using UnityEngine.SceneManagement;
using UnityEngine;


public class DiamondScript7 : MonoBehaviour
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
        // Marks this cell as 10, the same value the other gem scripts write.
        brd.array2D[x, y] = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // The check repeats each frame until destruction; Destroy with a delay can be called again
        // without harm to the board.
        if (brd.array2D[x, y] == 3)
        {
            animator.Play("ddestroy");
            Destroy(gameObject, 0.5f);
        }
    }
}
