/*
 * Opens a door for one gold key. When the player stands at rest on the cell right or left of this
 * object and goldKey is above zero, one key is spent, movement is frozen and an overlay animation
 * replaces the player sprite. Once that overlay's animator enters "New State 0", the door cell is
 * cleared, the door glides up one cell, the player sprite and movement come back and this object's
 * sprite changes. fd and fbf make each of the two steps run at most once.
 */
using UnityEngine;

public class DverSvitchGold : MonoBehaviour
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
        // 48 stays in the door cell until the key animation finishes and sets it to 0.
        brd.array2D[(int)posdver.x, (int)posdver.y] = 48;
    }

    // Update is called once per frame
    void Update()
    {
        // A 3 in the right-hand neighbour cell, with the player's position equal to brd.pospl,
        // means the player has arrived there and stopped.
        if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.player.transform.position == brd.pospl & fd & brd.goldKey > 0)
        {
            fd = false;
            brd.goldKey--;
            brd.almove = false;
            brd.player.GetComponent<SpriteRenderer>().enabled = false;
            playerZolR.GetComponent<SpriteRenderer>().enabled = true;
            animZolR.Play("ZolRight");
        }
        if (animZolR.GetCurrentAnimatorStateInfo(0).IsName("New State 0") & fbf)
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
        // Mirrors the right-hand check; fd is shared, so a second key is never spent once either
        // side has fired.
        if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & brd.player.transform.position == brd.pospl & fd & brd.goldKey > 0)
        {
            fd = false;
            brd.goldKey--;
            brd.almove = false;
            brd.player.GetComponent<SpriteRenderer>().enabled = false;
            // Flipping the overlay, and later this object's sprite, mirrors the right-hand
            // animation for an approach from the left.
            playerZolL.GetComponent<SpriteRenderer>().flipX = true;
            playerZolL.GetComponent<SpriteRenderer>().enabled = true;
            animZolL.Play("ZolRight");
        }
        if (animZolL.GetCurrentAnimatorStateInfo(0).IsName("New State 0") & fbf)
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
        dver.transform.position = Vector3.MoveTowards(dver.transform.position, posdver, Time.deltaTime * brd.speed);
    }
}
