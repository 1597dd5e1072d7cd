/*
 * Level2Manager diamond that claims grid cells with 10, falls into empty cells, rolls off a 10 or
 * 4 and moves at a fixed speed of 5. It is destroyed half a second after its cell reads 3.
 */
using UnityEngine;
// Skript otvechaet za dejstvija almaza
public class DiamondScript2 : MonoBehaviour
{
    public Vector3 pos;
    public GameObject player;
     // Animator
    Animator animator;
    // Mesto v massive dlja saxranenija obekta
    int x;
    int y;
    // Drugoe
    public Level2Manager brd;
    public Sw sw;
    private float speed = 5f;
    public bool ff = true;
    // Start is called before the first frame update
    void Start()
    {
        
        animator = GetComponent<Animator>();
        pos = transform.position;
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 10;
        

    }
    // Update is called once per frame
    void Update()
    {
        // Waits for arrival so that the grid state and the sprite agree before the next step is
        // chosen.
        if (transform.position == pos)
        {
            if (brd.array2D[(int)pos.x, (int)pos.y] == 3)
            {
                animator.Play("ddestroy");
                Destroy(gameObject, 0.5f);
                // Clears ff so the falling logic stops while the destroy animation plays.
                ff = false;
            }
            if (ff)
            {
                if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
                {
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 10;
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    pos += Vector3.down;

                }
                else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 4) & brd.array2D[(int)pos.x, (int)pos.y] != 3)
                {
                    if (brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
                    {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        // For example, a diamond at (3,4) resting on a 10, with (4,4) and (4,3)
                        // both 0, makes (4,4) become 10 and moves pos right; on its next arrival
                        // it can fall to (4,3).
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 10;
                        pos += Vector3.right;

                    }
                    else if (brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
                    {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x - 1, (int)pos.y] = 10;
                        pos += Vector3.left;
                    }

                }
            }

        }
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
    }

}
