/*
 * Marks its cell with code 92 and destroys itself once the cell above holds 0 or 3, or the cell
 * two above holds anything but 92.
 */
using UnityEngine;

public class SamLy4 : MonoBehaviour
{
    public Vector3 pos;
    public Act1LevManager brd;
    private SpriteRenderer mSprRend;
    public int kverx = 1;
    public bool fr = true;
    public bool pervz = false;
    public bool ff = true;
    public Sw sw;
    public GameObject player;
    public GameObject ston;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        mSprRend = GetComponent<SpriteRenderer>();
        brd.array2D[(int)pos.x, (int)pos.y] = 92;
    }

    // Update is called once per frame
    void Update()
    {
        // Example at y = 3: the object stays only while [x, 4] is neither 0 nor 3 and [x, 5] is
        // 92.
        if(brd.array2D[(int)pos.x, (int)pos.y + 1] == 3 | brd.array2D[(int)pos.x, (int)pos.y + 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y + 2] != 92)
        {
            Destroy(gameObject);
        }
    }
}
