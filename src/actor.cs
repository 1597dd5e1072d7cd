/*
 * Moves an actor one whole cell per step over the grid in brd and lets it push a code-2 cell ahead
 * of it. Start finds the actor's cell by looking for code 3 in column 1. Update reads keys or
 * sw.dir, rewrites brd.array2D for the move, and glides the transform toward pos.
 */
using UnityEngine;

public class Actor : MonoBehaviour
{
    /// <summary>
    /// Target cell; the actor is at rest only when transform.position equals it.
    /// </summary>
    public Vector3 pos;
    Animator anim;
    public Sw sw;
    public Level2Manager brd;
    public bool almove;
    public bool actf;
    private int x;
    private float t = 0;
    private int y;
    public int ax;
    public int ay;
    public bool peredvflag = false;
    /// <summary>
    /// One cell takes about a third of a second at 3 units per second.
    /// </summary>
    private float speed = 3f;

    /// <summary>
    /// Scans rows 0 to 24 of column 1 for code 3. If none matches, x and y stay 0 and pos becomes
    /// (0, 0) with the transform's own z.
    /// </summary>
    void Start()
    {
        anim = GetComponent<Animator>();
        for (int i = 0; i <= 24; i++)
        {
            if (brd.array2D[1, i] == 3)
            {
                x = 1;
                y = i;
                break;
            }
        }
        pos = transform.position;
        pos.x = x;
        pos.y = y;
    }
    void Update()
    {
        // Keys are checked left, right, up, down. A move changes pos, so later checks in the same
        // frame fail; the right-push case leaves pos unchanged, so up or down can still run in
        // that frame.
        if((Input.GetKey("a") | sw.dir == 4) & transform.position == pos)
        {
               // Neighbour indexes are not range-checked. The cell beyond a 2 is read only when
               // the adjacent cell is 2, because && stops early.
               if(brd.array2D[(int)pos.x-1, (int)pos.y] == 0)
               {
                  brd.array2D[(int)pos.x, (int)pos.y] = 0;
                  brd.array2D[(int)pos.x - 1, (int)pos.y] = 3;
                  pos += Vector3.left;
                  anim.SetBool("aaa", true);
                  anim.SetBool("www", false);
                  anim.SetBool("ddd", false);
                  anim.SetBool("sss", false);
               }
               else if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 2 && brd.array2D[(int)pos.x - 2, (int)pos.y] == 0)
               {
                  brd.array2D[(int)pos.x, (int)pos.y] = 0;
                  brd.array2D[(int)pos.x - 1, (int)pos.y] = 3;
                  brd.array2D[(int)pos.x - 2, (int)pos.y] = 2;
                  pos += Vector3.left;
                  anim.SetBool("aaa", true);
                  anim.SetBool("www", false);
                  anim.SetBool("ddd", false);
                  anim.SetBool("sss", false);
               }
        }
    
     	if((Input.GetKey("d")|sw.dir == 6) & transform.position == pos)
     	{
         	if(brd.array2D[(int)pos.x+1, (int)pos.y] == 0)
          	{
             	brd.array2D[(int)pos.x, (int)pos.y] = 0;
             	brd.array2D[(int)pos.x + 1, (int)pos.y] = 3;
             	pos += Vector3.right;
             	anim.SetBool("aaa", false);
             	anim.SetBool("www", false);
             	anim.SetBool("ddd", true);
             	anim.SetBool("sss", false);
         	}
         	else if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 2 && brd.array2D[(int)pos.x + 2, (int)pos.y] == 0)
         	{
            	// To the right, a pushable cell only raises peredvflag: array2D and pos stay as
            	// they are, and this class never clears the flag.
            	peredvflag = true;
         	}
             else if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 7)
             {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 3;
                pos += Vector3.right;
                anim.SetBool("aaa", false);
                anim.SetBool("www", false);
                anim.SetBool("ddd", true);
                anim.SetBool("sss", false);
             }
     	}
    
     	if((Input.GetKey("w")|sw.dir == 8) & transform.position == pos)
     	{
         	if(brd.array2D[(int)pos.x, (int)pos.y+1] == 0)
          	{
             	brd.array2D[(int)pos.x, (int)pos.y] = 0;
             	brd.array2D[(int)pos.x, (int)pos.y + 1] = 3;
             	pos += Vector3.up;
             	anim.SetBool("aaa", false);
             	anim.SetBool("www", true);
             	anim.SetBool("ddd", false);
             	anim.SetBool("sss", false);
         	}
         	else if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 2 && brd.array2D[(int)pos.x, (int)pos.y + 2] == 0)
         	{
             	brd.array2D[(int)pos.x, (int)pos.y] = 0;
             	brd.array2D[(int)pos.x, (int)pos.y + 1] = 3;
             	brd.array2D[(int)pos.x, (int)pos.y + 2] = 2;
             	pos += Vector3.up;
             	anim.SetBool("aaa", false);
             	anim.SetBool("www", true);
             	anim.SetBool("ddd", false);
             	anim.SetBool("sss", false);
         	}
     	}
    
     	if((Input.GetKey("s")|sw.dir == 2) & transform.position == pos)
     	{
         	if(brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
          	{
             	brd.array2D[(int)pos.x, (int)pos.y] = 0;
             	brd.array2D[(int)pos.x, (int)pos.y - 1] = 3;
             	pos += Vector3.down;
             	anim.SetBool("aaa", false);
             	anim.SetBool("www", false);
             	anim.SetBool("ddd", false);
             	anim.SetBool("sss", true);
         	}
         	else if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 2 && brd.array2D[(int)pos.x, (int)pos.y - 2] == 0)
         	{
				brd.array2D[(int)pos.x, (int)pos.y] = 0;
            	brd.array2D[(int)pos.x, (int)pos.y - 1] = 3;
            	brd.array2D[(int)pos.x, (int)pos.y - 2] = 2;
            	pos += Vector3.down;
            	anim.SetBool("aaa", false);
            	anim.SetBool("www", false);
            	anim.SetBool("ddd", false);
            	anim.SetBool("sss", true);
         	}
     	}
   
     	transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);    
    }
}
