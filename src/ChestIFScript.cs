/*
 * Chest that opens in three phases driven by animation. Start registers it in the shared grid of
 * an Act1LevManager and adds red or violet diamonds to the level totals. Update waits until its
 * cell reads 3, the manager's fg, fgf and fgm flags are set and the NevidChestObj counters are
 * equal; it then freezes movement, hides the player and plays the opening clip. When that clip
 * reaches "New State 1", it awards the item chosen by tip and starts the star burst. When the star
 * reaches "ZavStar", it hides the item, restores the player and movement, and leaves the chest on
 * the sprite spr.
 */
using UnityEngine;

public class ChestIFScript : MonoBehaviour
{
    Vector3 pos;
   
    private Vector3 posob;
    // Animator
    Animator anim;
    Animator animatorstar;
    private AudioSource maudio;
    
    private float ka = 0;
    private int nap = 0;

    /// <summary>
    /// Its k must equal n before the chest can open; for example, with n = 3 nothing happens until
    /// k reaches 3.
    /// </summary>
    public NevidChestObj nvChObj;

    [SerializeField] public GameObject RedDiam;
    [SerializeField] public GameObject FiolDiam;
    [SerializeField] public GameObject SerebKey;
    [SerializeField] public GameObject GoldKey;

    public bool stonealmove = true;

    // Drugoe
    
    [SerializeField] public GameObject AnimStar;
    [SerializeField] public Sw sw;
    
    [SerializeField] public Sprite spr;
    public Act1LevManager brd;
    float xa = 1f;
    bool ff = true;
    bool fsf = true;
    bool fsd = true;
    bool fk = true;
    // 0 - RedD,  1 - FiolD, 2 -SerebKey, 3 - GoldenKey
    [SerializeField] public int tip = 1;

    void Start()
    {
        
        pos = transform.position;
        RedDiam.GetComponent<SpriteRenderer>().enabled = false;
        FiolDiam.GetComponent<SpriteRenderer>().enabled = false;
        SerebKey.GetComponent<SpriteRenderer>().enabled = false;
        GoldKey.GetComponent<SpriteRenderer>().enabled = false;
        anim = GetComponent<Animator>();
        animatorstar = AnimStar.GetComponent<Animator>();
        // The position is cast once and never updated, so the chest keeps marking and checking the
        // same cell.
        brd.array2D[(int)pos.x, (int)pos.y] = 16;
        if (tip == 0)
        {
            brd.vsegoCoint++;
        }
        else if (tip == 1)
        {
            brd.vsegoFiolCoint++;
        }

    }

    // Update is called once per frame

    void Update()
    {
       
        // ff makes this trigger fire only once. Here == binds tighter than &, and & on bools still
        // evaluates every operand.
        if (ff & nvChObj.k == nvChObj.n && brd.array2D[(int)pos.x, (int)pos.y] == 3 & brd.fg & brd.fgf & brd.fgm)
        {
            ff = false;
            brd.almove =false;
            brd.player.GetComponent<SpriteRenderer>().enabled = false;
            anim.Play("New State");
            
        }
        
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("New State 1") & fsf)
        {
            
            fsf = false;
            if (tip == 0)
            {
                brd.coinAmount+=1;
                RedDiam.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (tip == 1)
            {
                brd.fiolCoinAmount+=1;
                FiolDiam.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (tip == 2)
            {
                brd.serebrKey+=1;

                SerebKey.GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (tip == 3)
            {
                brd.goldKey+=1;

                GoldKey.GetComponent<SpriteRenderer>().enabled = true;
            }

           
            animatorstar.Play("StarBoom");




        }
        if (animatorstar.GetCurrentAnimatorStateInfo(0).IsName("ZavStar") & fsd)
        {
            
            fsd = false;
            if (tip == 0)
            {

                RedDiam.GetComponent<SpriteRenderer>().enabled = false;
            }
            else if (tip == 1)
            {

                FiolDiam.GetComponent<SpriteRenderer>().enabled = false;
            }
            else if (tip == 2)
            {

                SerebKey.GetComponent<SpriteRenderer>().enabled = false;
            }
            else if (tip == 3)
            {

                GoldKey.GetComponent<SpriteRenderer>().enabled = false;
            }
            brd.player.GetComponent<SpriteRenderer>().enabled = true;
            brd.almove = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = spr;
            anim.enabled =false;









        }
    }
}
