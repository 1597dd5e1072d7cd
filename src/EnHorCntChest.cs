/*
 * A horizontally patrolling enemy on the shared grid, marked there with 17. Each time it reaches
 * its target it steps one cell in its current direction if that cell holds 0 or 3. If only the
 * opposite cell is open, it turns around instead. Stepping onto 3, or having its own cell turn to
 * 3 while a move input is active, brings up the lose screen. A 4 in its cell kills it and
 * increments nvbChObj.k.
 */
using UnityEngine;

public class EnHorCntChest : MonoBehaviour
{
    Vector3 pos;
    public GameObject loseMenuUI;
    public GameObject Flameui;
    Animator animator;
    int x, y;
    float t;
    public NevidChestObj nvbChObj;
    /// <summary>
    /// f picks the direction (true steps left, false right); once p is true, patrolling stops for
    /// good.
    /// </summary>
    public bool f, p;
    public Act1LevManager brd;
    public Sw sw;
    public bool jiv = true;

    public bool facingRight = true;
    /// <summary>
    /// A fixed private speed is used here rather than brd.speed.
    /// </summary>
    private float speed = 2;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        pos = transform.position;
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 17;
    }

    void left()
    {
        if (transform.position == pos)
        {
            // A cell reading 3 is entered as well as 0: at (5,2) with (4,2) reading 0, (5,2)
            // becomes 0, (4,2) becomes 17 and pos targets (4,2).
            if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 3)
            {
                if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3)
                {
                    Debug.Log("player ubit");
                    loseMenuUI.SetActive(true);
                    Flameui.SetActive(true);
                    brd.almove = false;
                    p = true;
                }
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 17;
                pos += Vector3.left;
            }
            else if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 3)
            {
                // Blocked ahead but open behind: f toggles so the next call goes the other way; if
                // both sides are blocked, the enemy just waits.
                f = !f;
                Flip();
            }
        }
    }
    void right()
    {
        if (transform.position == pos)
        {
            if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 3)
            {
                if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3)
                {
                    Debug.Log("player ubit");
                    loseMenuUI.SetActive(true);
                    Flameui.SetActive(true);
                    brd.almove = false;
                    p = true;
                }
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 17;
                pos += Vector3.right;
            }
            else if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 3)
            {
                f = !f;
                Flip();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (jiv)
        {
            // A 4 in its own cell kills it; jiv turns false, so later frames skip the whole body.
            if (brd.array2D[(int)pos.x, (int)pos.y] == 4)
            {
                jiv = false;
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                nvbChObj.k++;
                animator.Play("die");
                Destroy(gameObject, 0.5f);
            }
            // A 3 in its own cell means the player has moved in; the lose screen needs a held key
            // or sw.dir of 4, 6, 8 or 2 as well.
            if ((Input.GetKey("a") | sw.dir == 4) & brd.array2D[(int)pos.x, (int)pos.y] == 3)
            {
                Debug.Log("player ubit");
                loseMenuUI.SetActive(true);
                Flameui.SetActive(true);
                brd.almove = false;
                p = true;
            }
            if ((Input.GetKey("d") | sw.dir == 6) & brd.array2D[(int)pos.x, (int)pos.y] == 3)
            {
                Debug.Log("player ubit");
                loseMenuUI.SetActive(true);
                Flameui.SetActive(true);
                brd.almove = false;
                p = true;
            }
            if ((Input.GetKey("w") | sw.dir == 8) & brd.array2D[(int)pos.x, (int)pos.y] == 3)
            {
                Debug.Log("player ubit");
                loseMenuUI.SetActive(true);
                Flameui.SetActive(true);
                brd.almove = false;
                p = true;
            }
            if ((Input.GetKey("s") | sw.dir == 2) & brd.array2D[(int)pos.x, (int)pos.y] == 3)
            {
                Debug.Log("player ubit");
                loseMenuUI.SetActive(true);
                Flameui.SetActive(true);
                brd.almove = false;
                p = true;
            }
            // Steps are taken only at rest and before any catch, so one grid move is in flight at
            // a time.
            if (transform.position == pos & p == false)
            {
                if (f)
                {
                    left();
                }
                else
                {
                    right();
                }
            }
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
        }
    }
    /// <summary>
    /// Negating localScale.x mirrors the object horizontally while facingRight is toggled.
    /// </summary>
    public void Flip()
    {
        facingRight = !facingRight;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
