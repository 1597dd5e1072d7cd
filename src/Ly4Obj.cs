/*
 * Keeps one segment of a chain on the shared grid brd.array2D that grows downward, and marks its
 * cell 92. The segment clears its cell and removes itself unless the cell above holds 7 or another
 * 92, so breaking the chain removes everything below the break. While alive it copies itself into
 * an empty cell below and turns a 5 there into 51. When it or the cell below holds the player (3)
 * while the player rests at brd.pospl, it opens the lose panels and stops brd.almove.
 */
using Unity;
using UnityEngine;
using UnityEngine.InputSystem;
public class Ly4Obj : MonoBehaviour
{
    public Sprite ly4Vert,ly4Horz,ly4X;
    public Vector3 pos;Animator anim;
    public GameObject player;
    public Sw sw;
    public GameObject preflyx4;
    SpriteRenderer spr;
    public GameObject loseMenuUI;
    public GameObject LazUI;
    public Act1LevManager brd;
    public bool jiv=true;
        
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 92;
    }

    // Update is called once per frame
    void Update()
    {

        if (
            brd.array2D[(int)pos.x, (int)pos.y+1] !=7 &  
            brd.array2D[(int)pos.x, (int)pos.y+1] != 92)
        {
            jiv=false;brd.array2D[(int)pos.x, (int)pos.y] = 0;
            Destroy(gameObject);
        }
        // Any of these six values in its own cell means something else has taken the cell, so the
        // segment leaves without clearing it.
        if (brd.array2D[(int)pos.x, (int)pos.y ] == 10 ||
          brd.array2D[(int)pos.x, (int)pos.y ] == 2 ||
          brd.array2D[(int)pos.x, (int)pos.y ] == 4 ||
          brd.array2D[(int)pos.x, (int)pos.y ] == 38 ||
           brd.array2D[(int)pos.x, (int)pos.y ] == 55||
            brd.array2D[(int)pos.x, (int)pos.y ] == 56)
        {  
            jiv=false;
            Destroy(gameObject);
        }
        if (jiv){      
        
    
        if ( brd.array2D[(int)pos.x, (int)pos.y]==3 ||
            brd.array2D[(int)pos.x, (int)pos.y-1]==3)
           { if (player.transform.position ==brd.pospl){
                    loseMenuUI.SetActive (true);
                    LazUI.SetActive (true);
                    brd.almove=false;
                    Debug.Log ("Tbl YMEP");
                   }
           }     
        if (brd.array2D[(int)pos.x, (int)pos.y-1] == 0)
        {
            Instantiate(gameObject, new Vector3((int)pos.x,(int)pos.y-1, -1), Quaternion.identity);
        }
        if (brd.array2D[(int)pos.x, (int)pos.y-1] == 5)
        {
            brd.array2D[(int)pos.x, (int)pos.y-1] = 51;
        }
        }
    }
}
