/*
 * Marks its cell 81 in brd.array2D, then plays a destruction clip and removes itself half a second
 * later once that cell reads 51 or 3.
 */
using UnityEngine;

public class Trop3egdlaz : MonoBehaviour
{
    private Vector3 pos;
    private Animator animator;
    private int x;
    private int y;
    public Act1LevManager brd;
    private bool ff = true;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        pos = transform.position;
        // x and y are taken once, and pos never changes, so both checks in Update read the same
        // cell.
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 81;

    }

    // Update is called once per frame
    void Update()
    {
        // ff makes the trigger fire once; without it every frame would restart the clip and queue
        // another Destroy. Only the 51 case resets the cell to 0, while a 3 is left in place.
        if (brd.array2D[(int)pos.x, (int)pos.y] == 51 & ff)
        {
            ff = false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            animator.Play("egdgrasdest");
            Destroy(gameObject, 0.5f);
        }
        if (brd.array2D[x, y] ==  3 & ff)
        {
            ff = false;
            animator.Play("egdgrasdest");
            Destroy(gameObject, 0.5f);
        }
        
    }
}
