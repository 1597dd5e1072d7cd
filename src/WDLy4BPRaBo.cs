/*
 * One segment of a chain growing rightward, the mirror of the leftward one. It marks its cell 96
 * and survives only while the cell to its left holds 6 or 96. Each live frame it clones itself
 * into an empty cell on its right, turns a 17 there into 4, and shows the lose menu when a 3
 * touches it while the player is at brd.pospl. Overwriting its cell with 10, 2, 4, 6 or 8 destroys
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class WDLy4BPRaBo : MonoBehaviour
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
        brd.array2D[(int)pos.x, (int)pos.y] = 96;


    }

    // Update is called once per frame
    void Update()
    {




        
        
        // The cell is not reset here, so the value that overwrote the 96 remains in the grid.
        if (brd.array2D[(int)pos.x, (int)pos.y] == 10|brd.array2D[(int)pos.x, (int)pos.y]== 2| brd.array2D[(int)pos.x, (int)pos.y]== 4| brd.array2D[(int)pos.x, (int)pos.y]== 6| brd.array2D[(int)pos.x, (int)pos.y]== 8)
        {

            jiv = false;
            Debug.Log("ПblP");
            Destroy(gameObject);
            
        }
        else if(brd.array2D[(int)pos.x-1, (int)pos.y]!=6& brd.array2D[(int)pos.x-1, (int)pos.y]!=96)
        {
            jiv = false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            Debug.Log("TblP");
            Destroy(gameObject);
        
        }

        // jiv stops the rest of this Update once Destroy has been called, since the object lives
        // until the frame ends.
        if (jiv)
        {

            if (brd.array2D[(int)pos.x, (int)pos.y] == 3 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 3)
            {

                if (player.transform.position == brd.pospl)
                {
                    loseMenuUI.SetActive(true);
                    LazXolUI.SetActive(true);
                    brd.almove = false;
                    Debug.Log("Tbl YMEP");
                }
            }
            if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                // Example: a segment at (2,5) with 0 at (3,5) clones to (3,5), whose Start then
                // writes 96 there.
                Instantiate(gameObject, new Vector3((int)pos.x + 1, (int)pos.y, -1), Quaternion.identity);
            }

            if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 17)
            {
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
            }


            
        }
    }
}
