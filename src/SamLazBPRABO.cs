/*
 * Registers code 6 in brd.array2D and, while resting on pos, checks the cell to its right. An
 * empty cell (0) gets a prefly4 instance at depth -1, and a cell coded 3 opens both lose screens
 * and stops brd.almove. Update always ends by gliding toward pos at brd.speed.
 */
using UnityEngine;

public class SamLazBPRABO : MonoBehaviour
{
    public Vector3 pos;
    private Animator anim;
    public GameObject prefly4;
    private int nap;
    public bool stonealmove = true;
    public bool ff=true;
    public int ko = 1;
    public int po = 1;
    public bool vl=false;
    public GameObject player;
    public Sw sw;
    public GameObject loseMenuUI;
    public GameObject LazUI;
    public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        // The cell index is the truncated spawn position, so the object must sit on whole-number
        // coordinates: at (4, 2) it marks [4, 2], and the right-hand check reads [5, 2].
        brd.array2D[(int)pos.x, (int)pos.y] = 6;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position == pos)
        {
            if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                Instantiate(prefly4, new Vector3((int)pos.x + 1, (int)pos.y, -1), Quaternion.identity);
            }
            if(brd.array2D[(int)pos.x + 1, (int)pos.y] == 3)
            {
                loseMenuUI.SetActive(true);
                LazUI.SetActive(true);
                brd.almove = false;
                Debug.Log("Tbl YMEP");
            }
        }

        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);  // ход камню
    }
}
