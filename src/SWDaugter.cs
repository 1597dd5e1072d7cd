/*
 * Animates one cell for a SWScript lever. Start writes 37, then Update turns a 37 into 38 and
 * plays "New State", or a 32 into 0 and plays "New State 2". df blocks another reaction until the
 * animator reaches end state "New State 0" or "New State 4", which re-arms it.
 */
using UnityEngine;

public class SWDaugter : MonoBehaviour
{
    public SpriteRenderer spr;
    public Act1LevManager brd;
    public SWScript SWitch;
    private Animator anim;
    public Sprite swup;
    public Sprite swser;
    public Sprite swdown;
    public Vector3 pos;
    public bool swdf = true;
    public bool df = true;
    public bool dfd = true;
    public bool wdf = true;

    void Start()
    { 
        anim = GetComponent<Animator>();
        pos = transform.position;
    brd.array2D[(int)pos.x, (int)pos.y] = 37;
    }

    void Update()
    {
        // Start's 37 is consumed in the first frame, so before any pull the cell rests at 38.
        if(brd.array2D[(int)pos.x, (int)pos.y] == 37 & df){
            brd.array2D[(int)pos.x, (int)pos.y] = 38;
            wdf = true;
            df = false;
            anim.Play("New State");
        }
        else if(brd.array2D[(int)pos.x, (int)pos.y] == 32 & df){
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            wdf = true;
            df = false;
            anim.Play("New State 2");
        }
        if(anim.GetCurrentAnimatorStateInfo(0).IsName("New State 0")){
            wdf = false;
            df = true;
        }
        if(anim.GetCurrentAnimatorStateInfo(0).IsName("New State 4")){
            wdf = false;
            df = true;
        }
    }
}
