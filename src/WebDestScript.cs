/*
 * Marks its board cell with 81 at start, then watches that cell each frame; when it reads 51 or 3,
 * the object plays webdestroy and is destroyed half a second later.
 */
using UnityEngine;

public class WebDestScript : MonoBehaviour
{
   

    private Vector3 pos;

    private Animator animator;
    private int x;
    private int y;
    public Act1LevManager brd;
    private bool ff=true;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        pos = transform.position;
        x=(int)pos.x;
        y=(int)pos.y;

        brd.array2D[x, y] = 81;
    }

    // Update is called once per frame
    void Update()
    {
        
        // ff makes the destroy sequence start only once. The 51 case also resets the cell to 0,
        // while the 3 case leaves the value in place.
        if (brd.array2D[(int)pos.x, (int)pos.y] == 51 & ff)
        {
            ff = false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            animator.Play("webdestroy");
            Destroy(gameObject, 0.5f);
        }
        if (brd.array2D[x, y] == 3&ff)
        {
            ff = false;
            animator.Play("webdestroy");
            Destroy(gameObject, 0.5f);
        }
       

    }
    
}
