/*
 * A falling collectible purple gem. It marks its cell with 10, adds itself to the level total, and
 * at rest each frame either is collected or moves one cell. It is collected when the player (3) is
 * in its cell, or when it falls straight onto the player below. Otherwise it falls into a cell
 * holding 0, 92, 94 or 96, or rolls sideways off a 10, 4 or 5 beneath it.
 */
using UnityEngine;

public class FiolDiamScript : MonoBehaviour
{
    public Vector3 pos;
    public GameObject player;
    public Animator animator;
    int x, y;
    public Act1LevManager brd;
    public Sw sw;
    public bool jey;
    AudioSource maudio;
    public AudioClip aud;
    public bool ff = true;
    public Sprite dc1;

    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        animator = GetComponent<Animator>();
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 10;
        maudio = GetComponent<AudioSource>();
        // Each gem counts itself here, so once every Start has run, vsegoFiolCoint equals the
        // number of these gems.
        brd.vsegoFiolCoint++;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position == pos)
        {
            if (ff & brd.array2D[(int)pos.x, (int)pos.y] == 3)
            {
                ff = false;
                maudio.PlayOneShot(aud);
                animator.Play("FiolDDestroy");
                brd.fiolCoinAmount += 1;
                // Destruction waits half the clip length; ff is already false, so no further
                // handling happens meanwhile.
                Destroy(gameObject, aud.length / 2);
            }
            // jey is true only right after a fall, so a gem resting above the player stays, but
            // one that just dropped onto it is collected.
            if (ff & jey & brd.array2D[(int)pos.x, (int)pos.y - 1] == 3)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                ff = false;
                maudio.PlayOneShot(aud);
                animator.Play("FiolDDestroy");
                brd.fiolCoinAmount += 1;
                Destroy(gameObject, aud.length / 2);
            }
            else if (ff)
            {
                // For example, at (3,5) with (3,4) reading 0: (3,4) gets 10, (3,5) gets 0, pos
                // targets (3,4) and jey is set.
                if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 92 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 94 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 96)
                {
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 10;
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    pos += Vector3.down;
                    jey = true;

                }
                else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 4 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 5) & brd.array2D[(int)pos.x, (int)pos.y] != 3)
                {
                    jey = false;
                    // A roll needs both the side cell and the cell below it to be open; right is
                    // tried first, so it wins when both sides are free.
                    if ((brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 |
                        brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 92 |
                        brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 94 |
                        brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 96) &
                            (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 |
                            brd.array2D[(int)pos.x + 1, (int)pos.y] == 92 |
                            brd.array2D[(int)pos.x + 1, (int)pos.y] == 94 |
                            brd.array2D[(int)pos.x + 1, (int)pos.y] == 96))
                    {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 10;
                        pos += Vector3.right;

                    }
                    else if ((brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0 |
                        brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 92 |
                        brd.array2D[(int)pos.x -1, (int)pos.y - 1] == 94 |
                        brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 96) &
                            (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 |
                            brd.array2D[(int)pos.x - 1, (int)pos.y] == 92 |
                            brd.array2D[(int)pos.x - 1, (int)pos.y] == 94 |
                            brd.array2D[(int)pos.x - 1, (int)pos.y] == 96))
                    {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x - 1, (int)pos.y] = 10;
                        pos += Vector3.left;

                    }
                }
                else
                {
                    jey = false;
                }

            }

        }
        // The grid cells are rewritten before the glide starts, and the glide itself runs at
        // brd.speed.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
    }
}
