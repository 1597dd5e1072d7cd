/*
 * Marks its cell 26 and switches on the cell to its left. When that cell holds 96, it rewrites its
 * own cell to 6, spawns prflBPR one cell right and shows spr1. When the 96 is gone, it returns to
 * 26 and spr2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class WdLazMakPropyck : MonoBehaviour
{
    public GameObject loseMenuUI,LazXolUI;
    public Vector3 pos;
    private Animator anim;
    public GameObject player, prflBPR;
    public Sw sw;
    public bool jiv = true;
    private SpriteRenderer spr;
    public Sprite spr1, spr2;
    public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 26;

    }

    // Update is called once per frame
    void Update()
    {

        // Requiring 26 makes the spawn fire once per switch, because after the first frame the
        // cell already reads 6.
        if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 96 & brd.array2D[(int)pos.x, (int)pos.y] == 26)
        {
            brd.array2D[(int)pos.x, (int)pos.y] = 6;
            Instantiate(prflBPR, new Vector3((int)pos.x + 1, (int)pos.y, -1), Quaternion.identity);
            gameObject.GetComponent<SpriteRenderer>().sprite = spr1;

        }

        // While the cell holds 6, a rightward segment next to it keeps its support. Returning to
        // 26 removes it, so that chain then clears itself.
        if (brd.array2D[(int)pos.x, (int)pos.y] == 6 & !(brd.array2D[(int)pos.x - 1, (int)pos.y] == 96))
        {
            brd.array2D[(int)pos.x, (int)pos.y] = 26;
            gameObject.GetComponent<SpriteRenderer>().sprite = spr2;
        }


    }
}
