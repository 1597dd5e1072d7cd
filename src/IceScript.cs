/*
 * Marks its board cell with 81, then plays a destroy animation and removes itself when that cell
 * becomes 51 or 3; a 51 also resets the cell to 0.
 */
using UnityEngine;

public class IceScript : MonoBehaviour
{
    private Vector3 pos;
    private Animator animator;
    private int x;
    private int y;
    public Act1LevManager brd;
    bool ff = true;
    void Start()
    {
        animator = GetComponent<Animator>();
        pos = transform.position;
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 81;
        

    }


    private void Update()
    {
        if (brd.array2D[(int)pos.x, (int)pos.y] == 51 & ff)
        {
            // ff limits the 51 branch to a single run.
            ff = false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            animator.Play("icedestroy");
            Destroy(gameObject, 0.5f);
        }
        if (brd.array2D[x,y] == 3)
        {

            animator.Play("icedestroy");
            Destroy(gameObject, 0.5f);


        }
    }

}  
