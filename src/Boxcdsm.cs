/*
 * Pushable box on a Level2Manager grid that can also be blown up. Start writes 2 into its cell;
 * Update first checks for 51 in that cell, then tries the four pushes and slides toward pos. The
 * blow-up runs as a coroutine, so pushes are still tested during its wait. Each push moves the 3
 * into the box cell and the 2 one step ahead, records the direction in brd.n and clears brd.fg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Box for the Level2Manager grid. A push changes the player's sprite directly instead of
/// setting animator flags, and the only free target cell is 0.
/// </summary>
public class Boxcdsm : MonoBehaviour
{
    private Vector3 pos;
    private Animator animator;
    public GameObject player;
    public Sw sw;
    public Level2Manager brd;
    private float speed = 5f;
    /// <summary>
    /// Guard for the blow-up check; once false it stays false.
    /// </summary>
    private bool ff = true;

    void Start()
    {

        pos = transform.position;
        // The box's own Animator, used only for the destroy clip in BlowUp.
        animator = GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 2;
       
    }
    private void Update()
    {
        // This check runs on every frame while the cell holds 51, so ff lets BlowUp start only
        // once.
        if(transform.position == pos && brd.array2D[(int)pos.x, (int)pos.y] == 51 && ff){

            ff = false;
            StartCoroutine(BlowUp());
        }
        // Needs the box at rest, brd.fg true, the player at brd.pospl, 3 on the left and exactly 0
        // on the right; the at-rest test keeps a second push from starting mid-slide.
        if ((Input.GetKey("d")||sw.dir == 6) && transform.position == pos && brd.fg == true && player.transform.position == brd.pospl && brd.array2D[(int)pos.x - 1, (int)pos.y]== 3 && brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
        {
            // With the box at (4,2): (3,2) becomes 0, (4,2) becomes 3 and (5,2) becomes 2.
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 2;
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.r2;
            // The direction code matches the sw.dir value used for this push.
            brd.n = 6;
            brd.pospl = brd.pospl + Vector3.right/2;
            pos = pos + Vector3.right;
        }

        if ((Input.GetKey("a") || sw.dir == 4) && transform.position == pos && brd.fg == true && player.transform.position == brd.pospl && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 && brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
        {

            brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 2;
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
            brd.n = 4;
            brd.pospl = brd.pospl + Vector3.left / 2;
            pos = pos + Vector3.left;
        }
        if ((Input.GetKey("w") || sw.dir == 8) && transform.position == pos && brd.fg == true && player.transform.position == brd.pospl && brd.array2D[(int)pos.x, (int)pos.y - 1] == 3 && brd.array2D[(int)pos.x, (int)pos.y + 1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x, (int)pos.y + 1] = 2;
            brd.fg = false;
            // Up and down pushes reuse the l2 sprite.
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
            brd.n = 8;
            brd.pospl = brd.pospl + Vector3.up/ 2;
            pos = pos + Vector3.up;
        }
        if ((Input.GetKey("s") || sw.dir == 2) && transform.position == pos && brd.fg == true && player.transform.position == brd.pospl && brd.array2D[(int)pos.x, (int)pos.y + 1] == 3 && brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 2;
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
            brd.n = 2;
            brd.pospl = brd.pospl + Vector3.down / 2;
            pos = pos + Vector3.down;      
        }
        // Slides at most 5 * Time.deltaTime per frame and stops exactly on pos.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
    }
     /// <summary>
     /// Waits 0.5 s, then plays the destroy animation; the cell is cleared last.
     /// </summary>
     IEnumerator BlowUp()
    {
    yield return new WaitForSeconds(0.5f);
        animator.Play("boxdestroy");
    Destroy(gameObject,0.5f);
        // pos is read when this line runs, after the wait, so the cell cleared is the box's target
        // at that moment.
        brd.array2D[(int)pos.x, (int)pos.y] = 0;
    }
}
