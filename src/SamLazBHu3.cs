/*
 * Registers code 7 in brd.array2D and, while resting on pos, checks the cell directly below. An
 * empty cell (0) gets a prefly4 instance, and a cell coded 3 opens both lose screens and stops
 * brd.almove. The emitter never changes pos itself; SamLazaBack3 moves it.
 */
using UnityEngine;

public class SamLazBHu3 : MonoBehaviour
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
        brd.array2D[(int)pos.x, (int)pos.y] = 7;
    }

    // Update is called once per frame
    void Update()
    {
        // The checks run only at rest, so a glide toward a new pos set by a push never spawns an
        // instance or triggers a loss partway.
        if(transform.position == pos)
        {
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
            {
                Instantiate(prefly4, new Vector3((int)pos.x, (int)pos.y - 1, -1), Quaternion.identity);
            }

            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 3)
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
