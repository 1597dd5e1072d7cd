/*
 * Chest that opens in three phases driven by animation and plays aud as it opens. Start writes 16
 * into its grid cell and adds red or violet diamonds to the level totals. Update opens the chest
 * once its cell reads 3 while fg, fgf and fgm are set. It awards the item chosen by tip when the
 * chest animator reaches "New State 1", and it restores the player and movement when the star
 * animator reaches "ZavStar".
 */
using UnityEngine;

public class ChestScript : MonoBehaviour
{
    Vector3 pos;
   
    private Vector3 posob;
    // Animator
    Animator anim;
    Animator animatorstar;
    private AudioSource maudio;
    public AudioClip aud;
    private float ka = 0;
    private int nap = 0;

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
        // The position is cast once and pos never changes afterwards, so the same cell is polled
        // every frame.
        brd.array2D[(int)pos.x, (int)pos.y] = 16;
        if (tip == 0)
        {
            brd.vsegoCoint++;
        }
        else if (tip == 1)
        {
            brd.vsegoFiolCoint++;
        }
        maudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame

    void Update()
    {
       
        if (ff && brd.array2D[(int)pos.x, (int)pos.y] == 3 & brd.fg & brd.fgf & brd.fgm)
        {
            // ff is cleared first so the opening runs only once; almove stays false, holding the
            // player, until the last phase sets it back.
            ff = false;
            brd.almove =false;
            brd.player.GetComponent<SpriteRenderer>().enabled = false;
            anim.Play("New State");
            maudio.PlayOneShot(aud);
        }
        
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("New State 1") & fsf)
        {

            // The animator stays in "New State 1" for many frames, so fsf limits the reward to
            // one.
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
            
            // fsd likewise makes the cleanup run once, and disabling anim keeps the chest on spr
            // instead of replaying a clip.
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
