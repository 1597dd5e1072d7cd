/*
 * One segment of a chain growing leftward: it marks its cell 94 and survives only while the cell
 * to its right holds 8 or 94. Each live frame it clones itself into an empty cell on its left,
 * turns a 17 there into 4, and shows the lose menu when a 3 touches it while the player is at
 * brd.pospl. Overwriting its cell with 10, 2, 4, 6 or 8 destroys it and leaves the new value.
 * Losing its source clears its cell first.
 */
using UnityEngine;
using UnityEngine.UI;

public class WDLy4BLeBo : MonoBehaviour
{

    public GameObject loseMenuUI,LazXolUI;
    public Vector3 pos;
    private Animator anim;
    public GameObject player;
    public Sw sw;
    public bool jiv = true;
    private SpriteRenderer spr;
    public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 94;

    }

    // Update is called once per frame
    void Update()
    {




        
        
        // The cell is not reset here, so whatever overwrote the 94 stays in the grid.
        if (brd.array2D[(int)pos.x, (int)pos.y] == 10|brd.array2D[(int)pos.x, (int)pos.y]== 2| brd.array2D[(int)pos.x, (int)pos.y]== 4| brd.array2D[(int)pos.x, (int)pos.y]== 6| brd.array2D[(int)pos.x, (int)pos.y]== 8)
        {

            jiv = false;
            Debug.Log("ПblP");
            Destroy(gameObject);
            
        }
        else if(brd.array2D[(int)pos.x+1, (int)pos.y]!=8& brd.array2D[(int)pos.x+1, (int)pos.y]!=94)
        {
            jiv = false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            Debug.Log("TblP");
            Destroy(gameObject);
        
        }

        // Destroy takes effect only at the end of the frame, so jiv blocks the rest of this Update
        // after removal.
        if (jiv)
        {

            if (brd.array2D[(int)pos.x, (int)pos.y] == 3 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 3)
            {

                if (player.transform.position == brd.pospl)
                {
                    loseMenuUI.SetActive(true);
                    LazXolUI.SetActive(true);
                    brd.almove = false;
                    Debug.Log("Tbl YMEP");
                }
            }
            if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
            {
                // Example: a segment at (6,3) with 0 at (5,3) clones itself to (5,3), and the
                // clone's Start marks 94 there.
                Instantiate(gameObject, new Vector3((int)pos.x - 1, (int)pos.y, -1), Quaternion.identity);
            }

            if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 17)
            {
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
            }


            
        }
    }
}
