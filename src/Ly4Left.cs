/*
 * Keeps one segment of a chain on the shared grid brd.array2D that grows leftward, and marks its
 * cell 94. The segment clears its cell and removes itself unless the cell to its right holds 8 or
 * another 94, so breaking the chain removes every segment left of the break, one by one. A live
 * segment copies itself into an empty cell on its left and turns a 5 there into 51. It opens the
 * lose panels when it or its left neighbour holds the player (3) at rest.
 */
using Unity;
using UnityEngine;
using UnityEngine.InputSystem;
public class Ly4Left : MonoBehaviour
{
    public GameObject loseMenuUI;
    public GameObject LazUI;
    public Vector3 pos;Animator anim;
    public GameObject player;
    public Sw sw;
    SpriteRenderer spr;public Act1LevManager brd;
    public bool jiv=true;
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
       
        if ( brd.array2D[(int)pos.x+1, (int)pos.y] !=8 &  
            brd.array2D[(int)pos.x+1, (int)pos.y] != 94)
        {
            jiv=false;brd.array2D[(int)pos.x, (int)pos.y] = 0;
            Destroy(gameObject);
        }
        if (brd.array2D[(int)pos.x, (int)pos.y] == 10 ||
          brd.array2D[(int)pos.x, (int)pos.y] == 2 ||
          brd.array2D[(int)pos.x, (int)pos.y]== 4)
        {
            // The cell is left as it is here, because the 10, 2 or 4 in it was written by
            // something else.
            jiv=false;
            Destroy(gameObject);
            
        }
        // Destroy takes effect only after this frame, so clearing jiv keeps a removed segment from
        // spreading in the same Update.
        if (jiv){    
        if ( brd.array2D[(int)pos.x,(int)pos.y]==3 ||
            brd.array2D[(int)pos.x-1,(int)pos.y]==3)
           { if (player.transform.position ==brd.pospl){
                    loseMenuUI.SetActive (true);
                    LazUI.SetActive (true);
                    brd.almove=false;
                    Debug.Log ("Tbl YMEP");
                   }
           }
        if (brd.array2D[(int)pos.x-1,(int)pos.y] == 0)
        {
            Instantiate(gameObject, new Vector3((int)pos.x-1, (int)pos.y, -1), Quaternion.identity);
        }
        if (brd.array2D[(int)pos.x-1,(int)pos.y] == 5)
        {
            brd.array2D[(int)pos.x-1,(int)pos.y] = 51;
        }
        }
    }
}
