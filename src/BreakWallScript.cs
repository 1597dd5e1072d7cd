/*
 * Breakable wall on an Act1LevManager grid that starts as 66 in array2D. When its cell turns 3 or
 * 61, it plays its destroy clip. 0.2 s later drugie passes 61 to every neighbour still holding 66
 * and removes the object, so connected walls break in turn, each about 0.2 s after the last.
 */
using UnityEngine;

public class BreakWallScript : MonoBehaviour
{
    private Vector3 pos;
    private Animator anim2;
    public Act1LevManager brd;
    private bool ff = true;
    private int x;
    private int y;
    public Sw sw;

    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 66;
        anim2 = GetComponent<Animator>();

    }
    private void Update()
    {
        // A 3 is left in the cell, while a 61 is replaced by 0; ff keeps either branch from
        // running twice.
        if (brd.array2D[x, y] == 3 && ff)
        {
            ff = false;
            anim2.Play("breakwalldest");
            // Invoke finds the method by name, so renaming drugie breaks this without a compile
            // error.
            Invoke("drugie",0.2f);
        }
        else if (brd.array2D[x, y] == 61 && ff)
        {
            ff = false;
            brd.array2D[x, y] = 0;
            anim2.Play("breakwalldest");
            Invoke("drugie", 0.2f);

        }
    }
    private void drugie()
    {
        if (brd.array2D[x + 1, y] == 66)
        {
            brd.array2D[x + 1, y] = 61;
        }
        if (brd.array2D[x - 1, y] == 66)
        {
            brd.array2D[x - 1, y] = 61;
        }
        if (brd.array2D[x, y + 1] == 66)
        {
            brd.array2D[x, y + 1] = 61;
        }
        if (brd.array2D[x, y - 1] == 66)
        {
            brd.array2D[x, y - 1] = 61;
        }
        Destroy(gameObject);
    }
}
