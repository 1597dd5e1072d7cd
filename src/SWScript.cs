/*
 * Runs a lever on an Act1LevManager board that sets every linked SWDaugter cell at once when the
 * player pushes into it from the left. Start marks its own cell 88 and stores where the separate
 * playerSw figure stands. A pull hides the player sprite, brings playerSw forward to z -2 and
 * blocks movement through brd.almove. It then writes 32 or 37 into each daughter cell, depending
 * on iswerh, and the daughters react to those codes. The lever's animator reaching an end state
 * undoes the player changes and re-arms swf.
 */
using UnityEngine;

public class SWScript : MonoBehaviour
{
    public Vector3 posk;
    public Vector3 pos1;
    public Vector3 pos2;
    private Animator anim;
    private Animator animp;
    public Act1LevManager brd;
    public SpriteRenderer spr;
    public GameObject playerSw;
    public GameObject player;
    public SWDaugter[] swdw;
    public Sw sw;
    public int ksw;
    public int ks;
    public Sprite swdef;
    public Sprite swpol;
    public bool swf = true;
    public bool fff = true;
    public bool fru = true;
    public bool iswerh = true;
    private AudioSource maudio;
    public AudioClip aud;
    void Start()
    {
        posk = transform.position;
    brd.array2D[(int)posk.x, (int)posk.y] = 88;
    anim = GetComponent<Animator>();
        animp = playerSw.GetComponent<Animator>();
        pos1 = playerSw.transform.position;
    pos2 = playerSw.transform.position;
    maudio = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Needs the 3 on the left with the player at rest on brd.pospl, the flags fg, fgf and fgm
        // set, no pull under way and vsen() passing. A held key repeats nothing because swf stays
        // false until an end state.
        if ((Input.GetKey("d")||sw.dir == 6) & brd.player.transform.position == brd.pospl&brd.fg&brd.fgf&brd.fgm 
        && brd.array2D[(int)posk.x - 1, (int)posk.y] == 3 && swf && vsen())
        {
            maudio.PlayOneShot(aud);
            swf = false;
            fru = true;
            brd.player.GetComponent<SpriteRenderer>().enabled = false;
            pos2.z = -2;
            playerSw.transform.position = pos2;
            brd.almove = false;
            if(iswerh){
            animp.Play("New State");
            anim.Play("New State");
            for(int i =0; i<swdw.Length; i++){
                brd.array2D[(int)swdw[i].pos.x, (int)swdw[i].pos.y] = 32;
                }
            }
            else {
                animp.Play("New State 2");
                anim.Play("New State 3");
                for(int i =0; i<swdw.Length; i++){
                brd.array2D[(int)swdw[i].pos.x, (int)swdw[i].pos.y] = 37;
                }
            }
        }
        // The end state of each animation flips iswerh, restores the player and unlocks the lever;
        // fru makes this happen only once per pull, and iswerh makes only the end of the pull
        // under way count, not the previous pull's end state that the animator still reports in
        // the frame a new pull starts.
        if(anim.GetCurrentAnimatorStateInfo(0).IsName("New State 0")&fru&iswerh){
            iswerh = false;
            fru =false;
            brd.almove = true;
            pos2.z = 1;
            playerSw.transform.position = pos2;
           brd.player.GetComponent<SpriteRenderer>().enabled = true; 
           swf = true;
        }
        if(anim.GetCurrentAnimatorStateInfo(0).IsName("New State 4")&fru&!iswerh){
            iswerh = true;
            fru =false;
            brd.almove = true;
            pos2.z = 1;
            playerSw.transform.position = pos2;
           brd.player.GetComponent<SpriteRenderer>().enabled = true; 
           swf = true;
        }
    }
    /// <summary>
    /// Counts daughter cells holding none of 10, 4, 5 or 2, stopping at the first that does. With
    /// three daughters and the second holding 4, k stops at 1 and the pull is refused. An empty
    /// array gives 0 == 0 and passes.
    /// </summary>
    public bool vsen(){
        int k = 0;
            for(int i =0; i<swdw.Length; i++){
                if(brd.array2D[(int)swdw[i].pos.x, (int)swdw[i].pos.y] != 10 && brd.array2D[(int)swdw[i].pos.x, (int)swdw[i].pos.y] != 4
                && brd.array2D[(int)swdw[i].pos.x, (int)swdw[i].pos.y] != 5 && brd.array2D[(int)swdw[i].pos.x, (int)swdw[i].pos.y] != 2){
                    k++;
                }
                else break;
            }
            if(k == swdw.Length){
                return true;
            }
            else {
                return false;
            }
            
    }
}
