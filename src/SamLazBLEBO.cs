/*
 * Registers code 8 in brd.array2D and, while resting on pos, checks the cell to its left. An empty
 * cell (0) gets a prefly4 instance at depth -1, and a cell coded 3 opens both lose screens and
 * stops brd.almove. The SamLazaBack21, 22 and 23 handlers shift its pos up or down.
 */
using UnityEngine;

public class SamLazBLEBO : MonoBehaviour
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
        brd.array2D[(int)pos.x, (int)pos.y] = 8;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position == pos)
        {
            if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
            {
                Instantiate(prefly4, new Vector3((int)pos.x - 1, (int)pos.y, -1), Quaternion.identity);
            }
            if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3)
            {
                loseMenuUI.SetActive(true);
                LazUI.SetActive(true);
                brd.almove = false;
                Debug.Log("Tbl YMEP");
            }
        }

        // After a handler shifts pos by one cell, the emitter glides there at brd.speed, and the
        // left-hand check resumes on arrival.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);  // ход камню
    }
}
