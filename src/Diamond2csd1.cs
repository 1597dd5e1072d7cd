/*
 * Falling and rolling diamond on a Level2Manager grid. Start writes 10 into its cell and adds one
 * to vsegoCoint. In each Update, once the sprite has reached pos, the diamond is either collected
 * because its cell reads 3, or takes one grid step: it falls into an empty cell below or rolls
 * sideways off a 10 or 4. The transform then slides toward pos at brd.speed.
 */
using UnityEngine;
// Skript otvechaet za dejstvija almaza
public class Diamond2csd1 : MonoBehaviour
{
    public Vector3 pos;
    public GameObject player;
    public Level2Manager brd;
     // Animator
    public Animator animator;
    // Mesto v massive dlja saxranenija obekta
    int x;
    int y;
    
    // Drugoe
    public Sw sw;

    public Sprite dc1;
    private AudioSource maudio;
    public AudioClip aud;
    public bool ff = true;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        animator = GetComponent<Animator>();
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 10;
        maudio = GetComponent<AudioSource>();
        brd.vsegoCoint++;
    }

    // Update is called once per frame
    void Update()
    {
        // New steps start only on arrival; MoveTowards lands exactly on pos, so this equality test
        // works.
        if (transform.position == pos)
        {
            if (brd.array2D[(int)pos.x, (int)pos.y] == 3 & ff)
            {
                ff = false;
                maudio.PlayOneShot(aud);
                animator.Play("ddestroy");
                brd.coinAmount += 1;
                // Saves the running coinAmount under the fixed key "Diamcsd1".
                PlayerPrefs.SetInt("Diamcsd1", brd.coinAmount);

                Destroy(gameObject, (aud.length/2));
            }
            if (ff)
            {
                if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
                {
                    // The target cell is claimed before the sprite moves. For example, from (4,6),
                    // cell (4,5) becomes 10, (4,6) becomes 0 and pos becomes (4,5).
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 10;
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    pos += Vector3.down;

                }
                else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 4) & brd.array2D[(int)pos.x, (int)pos.y] != 3)
                {
                    // Right is tried before left, and both the side cell and the cell below it
                    // must be 0, so the diamond can drop there on its next step.
                    if (brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
                    {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 10;
                        pos += Vector3.right;

                    }
                    else if (brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
                    {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x - 1, (int)pos.y] = 10;
                        pos += Vector3.left;
                    }

                }
            }

        }
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
    }

}
