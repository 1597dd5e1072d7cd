using UnityEngine.SceneManagement;
using UnityEngine;


public class DiamondScript5 : MonoBehaviour
{
    Vector3 pos;
    Animator animator;
    int x, y;
    public Level2Manager brd;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        pos = transform.position;

        x = (int)pos.x;
        y = (int)pos.y;
        // Registers the gem as 10 on the board; truncation means a position of 4.9 maps to column
        // 4.
        brd.array2D[x, y] = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps firing every frame while the player stands here, so Play and Destroy are repeated
        // until the object goes.
        if (brd.array2D[x, y] == 3)
        {
            animator.Play("ddestroy");
            Destroy(gameObject, 1);
        }
    }
}
