using Unity;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
/// <summary>
/// Drives a creature that marks its cell 17 on brd.array2D and patrols up and down, reversing at
/// obstacles. Walking into the player's cell, or finding the player's 3 in its own cell, opens the
/// loss panels, stops brd.almove and sets p, which ends the patrol. If a 4 is written into its
/// cell, it changes into a frozen block that falls, slides off supports and can be pushed by the
/// player. In both modes pos moves one cell at a time and transform.position glides after it.
/// </summary>
public class MoroZiSnake : MonoBehaviour
{

    Vector3 pos;
    public GameObject loseMenuUI;
    public GameObject Flameui;
    float speed = 2f;
    /// <summary>
    /// animator belongs to this creature; anim is the player's, which the push code drives.
    /// </summary>
    Animator anim;Animator animator;
    int x, y;
    public GameObject player;
    float t;
    public bool YaSnake=true;
    /// <summary>
    /// f picks the patrol direction: true means up. up() and down() flip it when blocked.
    /// </summary>
    public bool f=true;
    public bool jiv=true;
    /// <summary>
    /// p is set once the player has been caught and stops the patrol; this class never clears it.
    /// </summary>
    public bool p=false;
    public Act1LevManager brd;
    public Sw sw;
    public Sprite morozSova;
    public bool facingRight=true;
        
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        anim=player.GetComponent<Animator>();
        pos = transform.position;
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 17;
        
    }
    /// <summary>
    /// Steps one cell up into a 0, 3, 94 or 96, overwriting that cell with 17. If the way is
    /// blocked, it reverses f only when the cell below is 0 or 3, so when boxed in on both sides it
    /// waits and retries each frame.
    /// </summary>
    void up()
        {
        if (transform.position == pos)
        {
            if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 0 |brd.array2D[(int)pos.x, (int)pos.y + 1] ==3
                | brd.array2D[(int)pos.x, (int)pos.y + 1] == 94 | brd.array2D[(int)pos.x, (int)pos.y + 1] == 96)
            {   if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 3)
               {
                        { 
                        Debug.Log ("player ubit");
                        loseMenuUI.SetActive (true);
                        Flameui.SetActive (true);
                        brd.almove=false;
                        p=true;
                       }
               }
                // The move goes ahead even after a catch, so 17 replaces the player's 3.
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y + 1] = 17;
                pos = pos + Vector3.up;
            }
            else if(brd.array2D[(int)pos.x, (int)pos.y - 1] == 0
                | brd.array2D[(int)pos.x, (int)pos.y - 1] == 3)
                {f=!f;}
        }

        }
    /// <summary>
    /// Mirror of up() in the downward direction.
    /// </summary>
    void down()
        {if (transform.position == pos)
        {
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 3 |
                brd.array2D[(int)pos.x, (int)pos.y - 1] == 94 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 96)
            {
                    if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 3)
               {
                        { 
                        Debug.Log ("player ubit");
                        loseMenuUI.SetActive (true);
                        Flameui.SetActive (true);
                        brd.almove=false;
                        p=true;
                       }
               }
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y-1] = 17;
                pos = pos + Vector3.down;
            }
            else if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y + 1] == 3)
                {f=!f;}
        }
        }
    // Update is called once per frame
    void Update()
    {
        // The patrol branch runs while the board shows 17 here, or 3 when the player has walked in;
        // any other system overwriting the cell takes control away from it.
        if (brd.array2D[(int)pos.x, (int)pos.y] == 17 | brd.array2D[(int)pos.x, (int)pos.y] == 3)
        {
            if (jiv)
            {
            
            // This is unreachable, because the cell was just confirmed to be 17 or 3.
            if (brd.array2D[(int)pos.x, (int)pos.y] == 4)
                         {
                            jiv=false;
                            brd.array2D[(int)pos.x, (int)pos.y] = 0;
                            animator.Play("die");
                            Destroy(gameObject,0.5f);
                         }
            
            // Pressing any direction key, or sw.dir 4, 6, 8 or 2, while the player shares this
            // cell counts as being caught.
            if ((Input.GetKey("a") | sw.dir == 4) & brd.array2D[(int)pos.x, (int)pos.y] == 3)
              { 
                Debug.Log ("player ubit");
                loseMenuUI.SetActive (true);
                Flameui.SetActive (true);
                brd.almove=false;
                p=true;
              }
            if ((Input.GetKey("d") | sw.dir == 6) & brd.array2D[(int)pos.x, (int)pos.y] == 3)
              { 
                     Debug.Log ("player ubit");
                     loseMenuUI.SetActive (true);
                     Flameui.SetActive (true);
                     brd.almove=false;
                     p=true;
              }
            if ((Input.GetKey("w") | sw.dir == 8) & brd.array2D[(int)pos.x, (int)pos.y] == 3)
              { 
                     Debug.Log ("player ubit");
                     loseMenuUI.SetActive (true);
                     Flameui.SetActive (true);
                     brd.almove=false;
                     p=true;
              }
            if ((Input.GetKey("s") | sw.dir == 2) & brd.array2D[(int)pos.x, (int)pos.y] == 3)
              { 
                     Debug.Log ("player ubit");
                     loseMenuUI.SetActive (true);
                     Flameui.SetActive (true);
                     brd.almove=false;
                     p=true;
              }

            // The patrol steps only once the sprite has reached pos, so it moves one cell at a
            // time at 2 units per second.
            if (transform.position == pos)
            {if (brd.array2D[(int)pos.x, (int)pos.y] == 3)
               {
                        { 
                        Debug.Log ("player ubit");
                        loseMenuUI.SetActive (true);
                        Flameui.SetActive (true);
                        brd.almove=false;
                        p=true;
                       }
               }                     
            if (!p)
                {
                    if (f) { up(); } else { down(); }

                }
            }
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime*speed);
            }
        }
        else if (brd.array2D[(int)pos.x, (int)pos.y] == 4)
        {
            // A 4 in its cell stops the animation, shows morozSova, and from then on the creature
            // moves like a block.
            animator.enabled=false;
            gameObject.GetComponent<SpriteRenderer>().sprite = morozSova;
            // Falls into a cell below holding 0, 17, 92, 94 or 96 and writes 4 there. The || tests
            // are parenthesised, so the at-rest test still applies to all of them.
            if (transform.position == pos
                & (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 17  
                || brd.array2D[(int)pos.x, (int)pos.y - 1] == 92 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 94 
                || brd.array2D[(int)pos.x, (int)pos.y - 1] == 96))
            {
                brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                pos = pos + Vector3.down;
            }
            else
            {if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 ||
              brd.array2D[(int)pos.x, (int)pos.y - 1] == 4||
              brd.array2D[(int)pos.x, (int)pos.y-1] == 5)
              & transform.position == pos)
                {
                    if ((brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 || brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 92
                  || brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 94 || brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 96)
                    & (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 92
                  || brd.array2D[(int)pos.x + 1, (int)pos.y] == 94 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 96))
                    {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                        pos = pos + Vector3.right;
                    }
                    else
                        if ((brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0 || brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 92
                      || brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 94 || brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 96)
                      & (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 92
                      || brd.array2D[(int)pos.x - 1, (int)pos.y] == 94 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 96))
                    {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                        pos = pos + Vector3.left;
                    }
                }
            }
            // Pushing needs brd.almove, the flags fg, fgf and fgm, and the player at rest at
            // brd.pospl. The player's 3 moves into the block's old cell and the block moves one
            // cell.
            if (brd.almove)
            { 
                if ((Input.GetKey("d")|sw.dir==6) & transform.position == pos & brd.fg & brd.fgf& brd.fgm 
                    & player.transform.position == brd.pospl)
                {
                    if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 &
                      (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 92
                    || brd.array2D[(int)pos.x + 1, (int)pos.y] == 94 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 96))
                    {
                        brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x, (int)pos.y] = 3;
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                        // Clearing fgm blocks a second push until it is set again. Every player
                        // animator bool is reset except kr1, which plays the push to the right.
                        brd.fgm = false;
                        anim.SetBool("kl1", false); anim.SetBool("kl2", false); anim.SetBool("kr1", true);
                        anim.SetBool("kr2", false); anim.SetBool("panimright", false); anim.SetBool("panimleft", false);
                        anim.SetBool("left1", false); anim.SetBool("left2", false); anim.SetBool("right1", false);
                        anim.SetBool("right2", false); anim.SetBool("rz1", false); anim.SetBool("rz2", false);
                        anim.SetBool("lz1", false); anim.SetBool("lz2", false); anim.SetBool("top1", false);
                        anim.SetBool("top2", false); anim.SetBool("topn", false); anim.SetBool("bot1", false);
                        anim.SetBool("bot2", false); anim.SetBool("botn", false);
                        brd.n = 6;
                        brd.pospl = brd.pospl + Vector3.right / 2;
                        pos += Vector3.right;
                    }
                }
                if ((Input.GetKey("a")|sw.dir==4) & transform.position == pos & brd.fg & brd.fgf & brd.fgm
                    & player.transform.position == brd.pospl)
                {
                    if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 &
                     (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 92
                   || brd.array2D[(int)pos.x - 1, (int)pos.y] == 94 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 96))
                    {
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x, (int)pos.y] = 3;
                        brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                        brd.fgm = false;
                        // Same reset for a push to the left, with kl1 the only bool left true.
                        anim.SetBool("kl1", true); anim.SetBool("kl2", false); anim.SetBool("kr1", false);
                        anim.SetBool("kr2", false); anim.SetBool("panimright", false); anim.SetBool("panimleft", false);
                        anim.SetBool("left1", false); anim.SetBool("left2", false); anim.SetBool("right1", false);
                        anim.SetBool("right2", false); anim.SetBool("rz1", false); anim.SetBool("rz2", false);
                        anim.SetBool("lz1", false); anim.SetBool("lz2", false); anim.SetBool("top1", false);
                        anim.SetBool("top2", false); anim.SetBool("topn", false); anim.SetBool("bot1", false);
                        anim.SetBool("bot2", false); anim.SetBool("botn", false);
                            brd.n = 4;
                        brd.pospl = brd.pospl + Vector3.left / 2;
                        pos += Vector3.left;
                    }
                }
            }
            // The frozen block moves at brd.speed, not at the patrol speed.
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime*brd.speed);
        }
    }
        /// <summary>
        /// Nothing calls Flip.
        /// </summary>
        public void Flip()
             {
                 // Switch the way this object is labelled as facing
                 facingRight = !facingRight;

                 // Multiply the object's x local scale by -1
                 Vector3 theScale = transform.localScale;
                 theScale.x *= -1;
                 transform.localScale = theScale;
             }

}
