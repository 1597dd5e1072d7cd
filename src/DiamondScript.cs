/*
 * Diamond on an Act1LevManager grid that falls, rolls and is collected. Start writes 10 into its
 * cell and adds one to vsegoCoint. In each Update, once the sprite has reached pos, it is
 * collected if its own cell reads 3, or if it has just fallen and the cell below reads 3;
 * otherwise it takes one grid step. Cells holding 0, 92, 94 or 96 count as free, and a 10, 4 or 5
 * below makes it roll. Collection plays aud, adds to coinAmount, saves that under "Diamcsd1" and
 * destroys the diamond after half the clip.
 */
using UnityEngine;
// Skript otvechaet za dejstvija almaza
public class DiamondScript : MonoBehaviour
{
    // Transformacija almaza
    public Vector3 pos;
    public GameObject player;
     // Animator
    public Animator animator;
    // Mesto v massive dlja saxranenija obekta
    int x;
    int y;
    // Drugoe
    public Act1LevManager brd;
    public Sw sw;

    /// <summary>
    /// True only right after a downward step, so only a falling diamond is collected by a 3 below
    /// it; a resting one is not.
    /// </summary>
    public bool jey;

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
    // Universal'nyi dvigalsja so stolknoveniem so zvezdoi i igrokom
    void Update()
    {
        if (transform.position == pos)
        {
            if (ff & brd.array2D[(int)pos.x, (int)pos.y] == 3)
            {
                ff = false;
                maudio.PlayOneShot(aud);
                animator.Play("ddestroy");
                brd.coinAmount +=1;
                PlayerPrefs.SetInt("Diamcsd1", brd.coinAmount);
                Destroy(gameObject, (aud.length/2));
            } 
          // This runs after the check above, whose cleared ff prevents a second count in the same
          // frame. The own cell is set to 0 because the diamond never enters the cell below.
          if (ff &jey& brd.array2D[(int)pos.x, (int)pos.y - 1] == 3)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                ff = false;
                maudio.PlayOneShot(aud);
                animator.Play("ddestroy");
                brd.coinAmount += 1;
                PlayerPrefs.SetInt("Diamcsd1", brd.coinAmount);
                Destroy(gameObject, (aud.length / 2));
            }
        if (ff)
            {
                if ( brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 92|| brd.array2D[(int)pos.x, (int)pos.y - 1] == 94 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 96)
                {
                    // The free cell below is overwritten with 10, so a 92, 94 or 96 there is
                    // replaced.
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 10;
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    pos += Vector3.down;
                jey = true;
                }
                else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 4 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 5) && brd.array2D[(int)pos.x, (int)pos.y] != 3)
                {
                // A roll or a blocked cell clears jey, so after landing on something the diamond
                // no longer collects against a 3 that appears below it later.
                jey = false;
                 if ((brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 || brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 92 || brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 94 || brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 96) && (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 92 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 94 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 96))
                 {
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 10;
                        pos += Vector3.right;
                    }
                    else if ((brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0 || brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 92 || brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 94 || brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 96) && (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 92 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 94 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 96))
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
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
    }

}
