using Unity;
using UnityEngine;
using UnityEngine.InputSystem;
/// <summary>
/// Keeps one segment of a chain on brd.array2D that grows to the right, and marks its cell 96. The
/// segment lives only while the cell to its left holds 6 or another 96; otherwise it clears its
/// cell and removes itself. While alive it copies itself into an empty cell on its right and turns
/// a 5 there into 51. It opens the lose panels when it or its right neighbour holds the player at
/// rest.
/// </summary>
public class Ly4Right : MonoBehaviour
{
    public GameObject loseMenuUI;
    public GameObject LazUI;
    public Vector3 pos;
    Animator anim;
    public GameObject player;
    public Sw sw;
    SpriteRenderer spr;
    public Act1LevManager brd;
    public bool jiv=true;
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

        if (  
            brd.array2D[(int)pos.x-1, (int)pos.y] != 6 &  
            brd.array2D[(int)pos.x-1, (int)pos.y] != 96)
        {
              
            jiv=false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            Destroy(gameObject);
        }
        if (brd.array2D[(int)pos.x, (int)pos.y ] == 10
           || brd.array2D[(int)pos.x, (int)pos.y] == 2
           || brd.array2D[(int)pos.x, (int)pos.y] == 4)
        {  jiv=false;
            
            Destroy(gameObject);
        }
        if (jiv){     
        if ( brd.array2D[(int)pos.x, (int)pos.y]==3 ||
            brd.array2D[(int)pos.x+1, (int)pos.y]==3 )
           { if (player.transform.position ==brd.pospl){
                    loseMenuUI.SetActive (true);
                    LazUI.SetActive (true);
                    brd.almove=false;
                    Debug.Log ("Tbl YMEP");
                   }
           }
        if (brd.array2D[(int)pos.x+1, (int)pos.y] == 0)
        {
            // The clone reads its own position in its Start and marks that cell 96, which then
            // feeds the next segment to the right.
            Instantiate(gameObject, new Vector3((int)pos.x+1, (int)pos.y, -1), Quaternion.identity);
        }
        if (brd.array2D[(int)pos.x+1, (int)pos.y] == 5)
        {
            brd.array2D[(int)pos.x+1, (int)pos.y] = 51;
        }
        }
    }
}
