/*
 * A grid piece marked 82 on the board. It survives only while the cell below holds 7 or 82, is
 * removed when certain values land in its own cell, and spreads by cloning itself into an empty
 * cell above.
 */
using UnityEngine;

public class WeterokScript : MonoBehaviour {
    public Vector3 pos;
    public Act1LevManager brd;
    private SpriteRenderer mSprRend;
    public WdweterScript wdw;

    public bool pervz;
    public bool fr=true;
    public bool jiv=true;
    public int kverx = 1;
    public Sw sw;
    public GameObject player;
    public GameObject ston;


	void Start () {
        pos = transform.position;
        mSprRend = GetComponent<SpriteRenderer>();
        brd.array2D[(int)pos.x,(int)pos.y] = 82;
    }
	
	
	void Update () {
        // When support is lost, the cell is reset to 0 before destruction. In the next check the
        // piece is only destroyed, and the 10, 2, 4, 38 or 3 already in the cell stays there.
        if (brd.array2D[(int)pos.x, (int)pos.y - 1] != 7 & brd.array2D[(int)pos.x, (int)pos.y - 1] != 82)
        {
            jiv = false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;

            Destroy(gameObject);
        }
        if ( brd.array2D[(int)pos.x, (int)pos.y] == 10| brd.array2D[(int)pos.x, (int)pos.y] == 2 | brd.array2D[(int)pos.x, (int)pos.y] == 4 |brd.array2D[(int)pos.x, (int)pos.y] == 38 |brd.array2D[(int)pos.x, (int)pos.y] == 3)
        {
            jiv = false;
            Destroy(gameObject);
        }
        // jiv prevents cloning in a frame where the piece was destroyed, because Destroy takes
        // effect only at the end of the frame. The clone copies this component, so it continues
        // the spread upward.
        if (jiv && brd.array2D[(int)pos.x, (int)pos.y + 1] == 0){ 

        Instantiate(gameObject, new Vector3((int)pos.x, (int)pos.y+1, -1), Quaternion.identity);
        }
	}
}
