/*
 * Controls a stone on the grid brd.array2D that moves sideways in two half-cell steps. Each frame,
 * when it sits on pos and no half-step is pending (fk), one branch runs: fall one cell, show the
 * lose UI if it lands on the player's 3 after falling, roll right or left, vanish over a 55, or
 * settle and perhaps turn a 5 into 51. A roll or a player push writes the grid at once, moves pos
 * half a cell and sets fk false. The two checks at the end then add the second half once the
 * sprite arrives. Pushes are only allowed while brd.almove and jiv are true.
 */
using UnityEngine;

public class StoneDlyaMin : MonoBehaviour
{
	
	private Vector3 pos;
	private Animator anim;
    public GameObject loseMenuUI; 
    public GameObject StoneUI; 
    private AudioSource maudio;
    /// <summary>
    /// Rotation in quarter turns, changed by 0.5 per half-cell step, so a full cell sideways is
    /// still 90 degrees. For example, two half-steps right take ka from 0 to -1 and xa to -90.
    /// </summary>
    private float ka;
    /// <summary>
    /// Direction of the pending second half-step: 6 for right, 4 for left, 0 for none.
    /// </summary>
    private int nap;
    /// <summary>
    /// Cells fallen since the stone last settled. It decides whether a landing on the player or on
    /// a 5 has an effect.
    /// </summary>
    private int k;

	public GameObject player;
	public Sw sw;
    public Act1LevManager brd;
    public bool stonealmove = true;
	
	float xa = 1;
    public bool jiv = true;
    /// <summary>
    /// True when no half-step is pending. Every move branch requires it, so a sideways move always
    /// completes both halves before anything else runs.
    /// </summary>
    private bool fk = true;
	
	
	
	void Start()
	{
		
		pos = transform.position; //вектор камня равняется позиции камня 
		anim = player.GetComponent<Animator>();
		brd.array2D[(int)pos.x, (int)pos.y] = 4;
		maudio = GetComponent<AudioSource>();
        
	}

	void Update()
	{


        // Cells 17, 92, 94 and 96 count as empty for falling. The stone overwrites them with 4 and
        // leaves 0 behind, so a 92 it passes through is gone afterwards.
        if((transform.position == pos && fk == true) && (brd.array2D[(int)pos.x, (int)pos.y-1] == 0 || brd.array2D[(int)pos.x, (int)pos.y-1] == 17 || brd.array2D[(int)pos.x, (int)pos.y-1] == 92 || brd.array2D[(int)pos.x, (int)pos.y-1] == 94 || brd.array2D[(int)pos.x, (int)pos.y-1] == 96))
        {
            brd.array2D[(int)pos.x, (int)pos.y-1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
            k++;
        }


        else if(transform.position == pos && fk == true && brd.array2D[(int)pos.x, (int)pos.y-1] == 3 && k >= 1)
        {
            loseMenuUI.SetActive(true);
            StoneUI.SetActive(true);
			brd.almove = false;

        }
        


        else if((brd.array2D[(int)pos.x, (int)pos.y-1] == 10 || brd.array2D[(int)pos.x, (int)pos.y-1] == 4 || (brd.array2D[(int)pos.x, (int)pos.y-1] == 5 && k <= 1)) && transform.position == pos && fk == true )
        {
            k = 0;
            // Right is tried first. The side cell and the cell under it must each be 0, 92, 94 or
            // 96, so the stone drops as soon as its roll completes.
            if((brd.array2D[(int)pos.x+1, (int)pos.y-1] == 0 || brd.array2D[(int)pos.x+1, (int)pos.y-1] == 92 || brd.array2D[(int)pos.x+1, (int)pos.y-1] == 94 || brd.array2D[(int)pos.x+1, (int)pos.y-1] == 96) && (brd.array2D[(int)pos.x+1, (int)pos.y] == 0 || brd.array2D[(int)pos.x+1, (int)pos.y] == 92 || brd.array2D[(int)pos.x+1, (int)pos.y] == 94 || brd.array2D[(int)pos.x+1, (int)pos.y] == 96))
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x+1, (int)pos.y] = 4;
                fk = false;
                
                maudio.Play();
                nap = 6;
                ka -= 0.5f ;
                xa = 90 * ka;
                
                pos += Vector3.right/2;

            }
            else if((brd.array2D[(int)pos.x-1, (int)pos.y-1] == 0 || brd.array2D[(int)pos.x-1, (int)pos.y-1] == 92 || brd.array2D[(int)pos.x-1, (int)pos.y-1] == 94 || brd.array2D[(int)pos.x-1, (int)pos.y-1] == 96) && (brd.array2D[(int)pos.x-1, (int)pos.y] == 0 || brd.array2D[(int)pos.x-1, (int)pos.y] == 92 || brd.array2D[(int)pos.x-1, (int)pos.y] == 94 || brd.array2D[(int)pos.x-1, (int)pos.y] == 96))
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x-1, (int)pos.y] = 4;
                fk = false;
                
                maudio.Play();
                nap = 4;
                ka += 0.5f;
                xa=90 *ka;
                
                pos += Vector3.left/2;
            }
        }
        else if(transform.position == pos && fk == true && brd.array2D[(int)pos.x, (int)pos.y-1] == 55)
        {
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            jiv = false;
            Destroy(gameObject);
        }
        else if(transform.position == pos && fk == true)
        {

            if(k <= 1)
            {
                maudio.Stop();
                nap = 0;
                k = 0;
            }
            else 
            {
                // Trace: a fall of two cells onto a 5 gives k = 2, so the roll branch is skipped
                // and this line writes 51. The next frame sees 51 below, reaches this branch with
                // k = 0 and only stops the sound.
                if(brd.array2D[(int)pos.x, (int)pos.y-1] == 5)
                {
                    maudio.Stop();
                    brd.array2D[(int)pos.x, (int)pos.y-1] = 51;

                }
                maudio.Stop();
                nap = 0;
                k = 0;

            }

            
        }

 
		
		if(brd.almove == true && jiv == true)
        { 
		if((Input.GetKey(KeyCode.D) || sw.dir == 6) && (transform.position == pos) && brd.fg == true && brd.fgf == true && player.transform.position == brd.pospl && fk == true)
		{
			
			if (brd.array2D[(int)pos.x-1, (int)pos.y] == 3  && (brd.array2D[(int)pos.x+1, (int)pos.y] == 0 || brd.array2D[(int)pos.x+1, (int)pos.y] == 92 || brd.array2D[(int)pos.x+1, (int)pos.y] == 94 || brd.array2D[(int)pos.x+1, (int)pos.y] == 96))
			{
                brd.array2D[(int)pos.x-1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x+1, (int)pos.y] = 4; 
				fk = false;
                maudio.Play();
				// This push clears brd.fgm, not brd.fg, so the fg test in these conditions is
				// unaffected.
				brd.fgm= false;
                // Sets kr1 and clears every other listed player animator flag. The left push below
                // does the same with kl1.
                anim.SetBool("kl1",false);
                anim.SetBool("kl2",false);
                anim.SetBool("kr1",true);
                anim.SetBool("kr2",false);
                anim.SetBool("panimright",false);
                anim.SetBool("panimleft",false);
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
                brd.n = 6;
                brd.pospl +=  (Vector3.right)/2;
                nap = 6;
                ka -= 0.5f ;
                xa = 90 * ka;
                pos += Vector3.right/2;
			}

		}
		
		if((Input.GetKey(KeyCode.A) || sw.dir == 4) && (transform.position == pos) && brd.fg == true && brd.fgf == true&& player.transform.position == brd.pospl && fk == true)
		{
			
			if (brd.array2D[(int)pos.x+1, (int)pos.y] == 3 && (brd.array2D[(int)pos.x-1, (int)pos.y] == 0 || brd.array2D[(int)pos.x-1, (int)pos.y] == 92 || brd.array2D[(int)pos.x-1, (int)pos.y] == 94 || brd.array2D[(int)pos.x-1, (int)pos.y] == 96))
			{
                brd.array2D[(int)pos.x+1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x-1, (int)pos.y] = 4; 
				fk = false;
                maudio.Play();
				brd.fgm= false;
                anim.SetBool("kl1",true);
                anim.SetBool("kl2",false);
                anim.SetBool("kr1",false);
                anim.SetBool("kr2",false);
                anim.SetBool("panimright",false);
                anim.SetBool("panimleft",false);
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
                brd.n = 4;
                brd.pospl +=  (Vector3.left)/2;
                nap = 4;
                ka += 0.5f;
                xa = 90 * ka;
                pos += Vector3.left/2;
			}
		}

 }
			
		// Second half of a sideways move: on the first frame the sprite reaches the half-way pos,
		// ka gets the other 0.5 and pos the other half cell, and fk is released so the next step
		// can be decided.
		if(fk == false && nap == 4 && transform.position == pos)
            {
                ka+= 0.5f;
                xa=90 *ka;
                pos += Vector3.left/2;
				
                nap = 0;
                fk = true;
            }
		
        if(fk == false && nap == 6 && transform.position == pos)
            {
                ka-= 0.5f;
                xa=90 *ka;
                pos += Vector3.right/2;
				
                nap = 0;
                fk = true;
            }
				
		// Travel speed comes from brd.speed on the level manager, so every stone bound to it moves
		// at the same rate.
		transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        transform.eulerAngles = new Vector3( 0, 0, xa );

	}
}
