using UnityEngine.SceneManagement;
using UnityEngine;


public class DiamondScript4 : MonoBehaviour
{
    Vector3 pos;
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
        // The (int) casts truncate, so objects must sit on whole-number coordinates; 10 marks this
        // cell as a gem on the board.
        brd.array2D[x, y] = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // A cell value of 3 is the player's cell, so the gem plays its destroy clip once the
        // player steps onto it.
        if (brd.array2D[x, y] == 3)
        {
            animator.Play("ddestroy");
            Destroy(gameObject, 1);
        }
    }
}
