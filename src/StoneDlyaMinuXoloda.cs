/*
 * Controls a stone on the grid brd.array2D that falls, rolls and is pushed in two half-cell steps,
 * and also rises one cell when it rests on a 7 or 82 with a 0 above. Its state lives in pos
 * (target), fk and nap (a pending second half-step), k (cells fallen) and ka/xa (rotation). Every
 * branch of the main chain waits until the sprite sits on pos with fk true. Rolls accept side
 * cells holding 0, 92, 94 or 96, while pushes accept only 0 or 82 beyond the stone. A fall onto
 * the player's 3 shows the lose UI and clears brd.almove.
 */
using UnityEngine;

public class StoneDlyaMinuXoloda : MonoBehaviour
{
	
	private Vector3 pos;
	private Animator anim;
    public GameObject loseMenuUI; 
    public GameObject StoneUI; 
    private AudioSource maudio;
    /// <summary>
    /// Changed by 0.5 per half-cell sideways step, so one full cell left adds 1 and turns the
    /// sprite by 90 degrees through xa.
    /// </summary>
    private float ka;
    /// <summary>
    /// Pending second half-step: 6 for right, 4 for left, 0 for none. The closing checks use it to
    /// finish the move.
    /// </summary>
    private int nap;
    /// <summary>
    /// Cells fallen since the stone last rested or rose.
    /// </summary>
    private int k;
	
	public GameObject player;
	public Sw sw;
    public Act1LevManager brd;
    public bool stonealmove = true;

    
	
	float xa = 1;
    public bool jiv = true;
    /// <summary>
    /// False while a sideways move is half done. All main branches and pushes require it true.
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
        

        // 17, 92, 94 and 96 count as empty for falling. Each is overwritten by 4 and then left as
        // 0 once the stone moves on.
        if((transform.position == pos && fk == true) && (brd.array2D[(int)pos.x, (int)pos.y-1] == 0 || brd.array2D[(int)pos.x, (int)pos.y-1] == 17 || brd.array2D[(int)pos.x, (int)pos.y-1] == 92 || brd.array2D[(int)pos.x, (int)pos.y-1] == 94 || brd.array2D[(int)pos.x, (int)pos.y-1] == 96))
        {
            brd.array2D[(int)pos.x, (int)pos.y-1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
            k++;
        }


        else if(transform.position == pos && fk == true && brd.array2D[(int)pos.x, (int)pos.y-1] == 3 && k >= 1)
        {
            // The lose branch changes no grid cell or counter, so it repeats every frame while its
            // condition holds.
            loseMenuUI.SetActive(true);
            StoneUI.SetActive(true);
			brd.almove = false;

        }

        else if(transform.position == pos && fk == true && (brd.array2D[(int)pos.x, (int)pos.y-1] == 7 || brd.array2D[(int)pos.x, (int)pos.y-1] == 82) && brd.array2D[(int)pos.x, (int)pos.y+1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y+1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.up;
            k = 0;
        }
        else if((brd.array2D[(int)pos.x, (int)pos.y-1] == 10 || brd.array2D[(int)pos.x, (int)pos.y-1] == 4 || (brd.array2D[(int)pos.x, (int)pos.y-1] == 5 && k <= 1)) && transform.position == pos && fk == true )
        {
            k = 0;
            // Right is tried before left. Both the side cell and the cell beneath it must be free,
            // so the fall branch takes over once the roll ends.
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

            // Short falls only reset the state. After a longer fall onto a 5, the 5 becomes 51.
            if(k <= 1)
            {
                maudio.Stop();
                nap = 0;
                k = 0;
            }
            else if(brd.array2D[(int)pos.x, (int)pos.y-1] == 5)
                {
                    maudio.Stop();
                    brd.array2D[(int)pos.x, (int)pos.y-1] = 51;

                }
            
        }

 
		
		if(brd.almove == true && jiv == true)
        { 
		if((Input.GetKey(KeyCode.D) || sw.dir == 6) && (transform.position == pos) && brd.fg == true && brd.fgf == true && player.transform.position == brd.pospl && fk == true)
		{
			
			// Only 0 or 82 beyond the stone allows a push, so 92, 94 and 96 block a push even
			// though they allow a roll.
			if (brd.array2D[(int)pos.x-1, (int)pos.y] == 3  && (brd.array2D[(int)pos.x+1, (int)pos.y] == 0 || brd.array2D[(int)pos.x+1, (int)pos.y] == 82))
			{
                brd.array2D[(int)pos.x-1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x+1, (int)pos.y] = 4; 
				fk = false;
                maudio.Play();
				brd.fgm= false;
                anim.SetBool("kl1",false);
                anim.SetBool("kl2",false);
                // Only kr1 is set true. Every other listed player animator flag is cleared, and
                // the left push below mirrors this with kl1.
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
                // brd.pospl moves half a cell, matching the half-cell pos step the stone takes
                // here.
                brd.pospl +=  (Vector3.right)/2;
                nap = 6;
                ka -= 0.5f ;
                xa = 90 * ka;
                pos += Vector3.right/2;
			}

		}
		
		if((Input.GetKey(KeyCode.A) || sw.dir == 4) && (transform.position == pos) && brd.fg == true && brd.fgf == true&& player.transform.position == brd.pospl && fk == true)
		{
			
			if (brd.array2D[(int)pos.x+1, (int)pos.y] == 3 && (brd.array2D[(int)pos.x-1, (int)pos.y] == 0 || brd.array2D[(int)pos.x-1, (int)pos.y] == 82))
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
			
		// On arriving half-way, the second 0.5 turn and half cell are added, then nap and fk are
		// reset so the main chain can run again. For example, ka goes from 0.5 to 1 and xa to 90.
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
		
		// Speed is read from brd.speed each frame, so changing it on the manager affects a move
		// already in progress.
		transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        transform.eulerAngles = new Vector3( 0, 0, xa );

	}
}
