/*
 * Opens a door in exchange for one silver key. A player resting beside this object on either side,
 * with serebrKey above zero, starts the "Serb" overlay animation while movement is disabled and
 * the player sprite is hidden. When the overlay's animator reaches "New State 1", the door's grid
 * cell is set to 0 and the door moves up one cell. Control and the player sprite are then restored
 * and this object shows a new sprite. fd and fbf each let their step run only once.
 */
using UnityEngine;

public class DverSvitchSerb : MonoBehaviour
{
    public GameObject dver;
    Vector3 pos;
    Vector3 posdver;
    public Act1LevManager brd;
    public bool fd = true;
    public bool fbf = true;
    GameObject plr;
    public GameObject playerZolR;
    public GameObject playerZolL;
    Animator anim;
    Animator animZolR;
    Animator animZolL;
    public Sprite dvGoldZanR;
    AudioSource maudio;
    public AudioClip aud;

    // Start is called before the first frame update
    void Start()
    {
        plr = brd.player;
        anim = brd.player.GetComponent<Animator>();
        maudio = GetComponent<AudioSource>();
        animZolR = playerZolR.GetComponent<Animator>();
        animZolL = playerZolL.GetComponent<Animator>();
        pos = transform.position;
        playerZolR.GetComponent<SpriteRenderer>().enabled = false;
        playerZolL.GetComponent<SpriteRenderer>().enabled = false;
        posdver = dver.transform.position;
        // The door cell holds 48 until the animation finishes and sets it to 0.
        brd.array2D[(int)posdver.x, (int)posdver.y] = 48;
    }

    // Update is called once per frame
    void Update()
    {
        if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.player.transform.position == brd.pospl & fd & brd.serebrKey > 0)
        {
            fd = false;
            brd.serebrKey--;
            brd.almove = false;
            brd.player.GetComponent<SpriteRenderer>().enabled = false;
            playerZolR.GetComponent<SpriteRenderer>().enabled = true;
            animZolR.Play("Serb");
        }
        // This check runs every frame, apart from the key check above; only fbf stops the door
        // from being opened twice.
        if (animZolR.GetCurrentAnimatorStateInfo(0).IsName("New State 1") & fbf)
        {
            fbf = false;
            maudio.PlayOneShot(aud);
            brd.array2D[(int)posdver.x, (int)posdver.y] = 0;
            posdver += Vector3.up;
            playerZolR.GetComponent<SpriteRenderer>().enabled = false;
            brd.player.GetComponent<SpriteRenderer>().enabled = true;
            brd.almove = true;
            GetComponent<SpriteRenderer>().sprite = dvGoldZanR;
        }
        // Left-hand twin of the key check; fd is already false after either side fires, so one key
        // is deducted per door.
        if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & brd.player.transform.position == brd.pospl & fd & brd.serebrKey > 0)
        {
            fd = false;
            brd.serebrKey--;
            brd.almove = false;
            brd.player.GetComponent<SpriteRenderer>().enabled = false;
            playerZolL.GetComponent<SpriteRenderer>().flipX = true;
            playerZolL.GetComponent<SpriteRenderer>().enabled = true;
            animZolL.Play("Serb");
        }
        if (animZolL.GetCurrentAnimatorStateInfo(0).IsName("New State 1") & fbf)
        {
            fbf = false;
            maudio.PlayOneShot(aud);
            brd.array2D[(int)posdver.x, (int)posdver.y] = 0;
            posdver += Vector3.up;
            playerZolL.GetComponent<SpriteRenderer>().enabled = false;
            brd.player.GetComponent<SpriteRenderer>().enabled = true;
            brd.almove = true;
            GetComponent<SpriteRenderer>().flipX = true;
            GetComponent<SpriteRenderer>().sprite = dvGoldZanR;
        }
        // The door glides toward posdver at brd.speed each frame, so raising posdver by one cell
        // animates the opening.
        dver.transform.position = Vector3.MoveTowards(dver.transform.position, posdver, Time.deltaTime * brd.speed);
    }
}
