/*
 * A door that opens without any key. The first time the player stops on the cell immediately right
 * of this object, the door cell is cleared and the door slides up one cell. The player's animator
 * is also reset and sent straight into "klu4r". Only the right-hand side is checked.
 */
using UnityEngine;

public class DverZolScript : MonoBehaviour
{
    public GameObject dver;
    Vector3 pos;
    Vector3 posdver;
    public Act1LevManager brd;
    public bool fd = true;
    GameObject plr;
    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        plr = brd.player;
        anim = brd.player.GetComponent<Animator>();
        pos = transform.position;
        posdver = dver.transform.position;
        brd.array2D[(int)posdver.x, (int)posdver.y] = 48;
    }

    // Update is called once per frame
    void Update()
    {
        // fd drops to false here, so this block runs at most once even if the player stays on that
        // cell.
        if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.player.transform.position == brd.pospl & fd)
        {
            fd = false;
            brd.array2D[(int)posdver.x, (int)posdver.y] = 0;
            posdver += Vector3.up;
            
            // All of these player animator parameters are cleared before the direct Play call, so
            // none of them is left true when "klu4r" starts.
            anim.SetBool("kl1", false);
            anim.SetBool("kl2", false);

            anim.SetBool("kr1", false);
            anim.SetBool("kr2", false);

            anim.SetBool("panimright", false);
            anim.SetBool("panimleft", false);

            anim.SetBool("left1", false);
            anim.SetBool("left2", false);

            anim.SetBool("right1", false);
            anim.SetBool("right2", false);

            anim.SetBool("rz1", false);
            anim.SetBool("rz2", false);

            anim.SetBool("lz1", false);
            anim.SetBool("lz2", false);

            anim.SetBool("top1", false);
            anim.SetBool("top2", false);
            anim.SetBool("topn", false);

            anim.SetBool("bot1", false);
            anim.SetBool("bot2", false);
            anim.SetBool("botn", false);

            anim.Play("klu4r");
        }
        dver.transform.position = Vector3.MoveTowards(dver.transform.position, posdver, Time.deltaTime * brd.speed);
    }
}
