/*
 * Registers code 16 and, each time it rests on pos, steps one cell down, or left if down is
 * closed, into any cell coded 0, 3, 11 or 17, writing 16 there and 0 behind. A fresh start waits
 * half a second through jdat, which sets k to 1; later steps follow without pause until both paths
 * close and k resets. Entering or standing on a code-3 cell opens the lose screens and clears
 * brd.almove.
 */
using UnityEngine;

public class ShipLeft : MonoBehaviour
{
    [SerializeField]
    public Act1LevManager brd;
    private Vector3 pos;
    private Animator anim;
    private int k;
    public GameObject loseMenuUI;
    public GameObject Flameui;

    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        brd.array2D[(int)pos.x, (int)pos.y] = 16;
        anim= GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // With both the down and left paths blocked (none of 0, 3, 11 or 17), k resets so the next
        // open path waits half a second again.
        if (transform.position == pos & brd.array2D[(int)pos.x, (int)pos.y - 1] != 0 & brd.array2D[(int)pos.x, (int)pos.y - 1] != 3 &
                        brd.array2D[(int)pos.x, (int)pos.y - 1] != 11 & brd.array2D[(int)pos.x, (int)pos.y - 1] != 17 &
                        brd.array2D[(int)pos.x - 1, (int)pos.y] != 0 & brd.array2D[(int)pos.x - 1, (int)pos.y] != 3 &
                        brd.array2D[(int)pos.x - 1, (int)pos.y] != 11 & brd.array2D[(int)pos.x - 1, (int)pos.y] != 17)
        {
            k = 0;
        }

        if(transform.position == pos)
        {
            // A 3 in its own cell ends the game just as stepping onto one does.
            if(brd.array2D[(int)pos.x,(int)pos.y] == 3)
            {
                loseMenuUI.SetActive(true);
                Flameui.SetActive(true);
                brd.almove = false;
                //die
            }

            if(brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 3 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 11 
                | brd.array2D[(int)pos.x, (int)pos.y - 1] == 17)
            {
                if (k == 0)
                {
                    // Invoke is scheduled on every frame spent waiting here; each call only sets k
                    // to 1, so the first call to fire after 0.5 s starts the movement.
                    Invoke("jdat", 0.5f);
                }
                else
                {
                    if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 3)
                    {
                        loseMenuUI.SetActive(true);
                        Flameui.SetActive(true);
                        brd.almove = false;
                        //die
                    }
                    // The target's code, even 11 or 17, is overwritten with 16 at once while the
                    // sprite only begins to glide; for example, from (3, 5) the grid gets [3, 4] =
                    // 16 and [3, 5] = 0, pos becomes (3, 4) and k becomes 2.
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 16;
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    pos += Vector3.down;
                    k++;
                }
                    
            }
            else if(brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 11
                                | brd.array2D[(int)pos.x - 1, (int)pos.y] == 17)
            {
                // Left is tried only when the cell below is closed, so a ship with both paths open
                // always falls first.
                if (k == 0)
                {
                    Invoke("jdat", 0.5f);
                }
                else
                {
                    if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3)
                    {
                        loseMenuUI.SetActive(true);
                        Flameui.SetActive(true);
                        brd.almove = false;
                        //die
                    }
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 16;
                    pos += Vector3.left;
                    k++;
                }
                    
            }
        }
        
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
    }
    void jdat()
    {
        k = 1;
    }
}
