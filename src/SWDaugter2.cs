/*
 * Start shows swdown and writes 0 into the cell under the object. After that, on each frame the
 * lever's swf is false, fff true sets the cell to 0 and ends on swdown, while fff false ends on
 * swup with 501, with swser shown for 0.5 s in between.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same tile behavior as SWDaugh2csd1, on a Level2Manager board.
/// </summary>
public class SWDaugter2 : MonoBehaviour
{
    public SpriteRenderer spr;
    public Level2Manager brd;
    public SWScript2csd1 SWitch;
    public Sprite swup;
    public Sprite swser;
    public Sprite swdown;
    public Vector3 pos;
    public bool swdf = true;

    void Start()
    {
         gameObject.GetComponent<SpriteRenderer>().sprite = swdown;
    // The (int) casts truncate, so the object must sit on whole-number coordinates for its board
    // cell to match.
    pos = transform.position;
    brd.array2D[(int)pos.x, (int)pos.y] = 0;
    }

    void Update()
    {
        if(SWitch.swf == false){
            if(SWitch.fff == true){
             brd.array2D[(int)pos.x, (int)pos.y] = 0;
            StartCoroutine(ChangeSprite(swdown));
            }
            else if(SWitch.fff == false){
            StartCoroutine(ChangeSprite(swup));
            brd.array2D[(int)pos.x, (int)pos.y] = 501;
            }
        }
    }
    IEnumerator ChangeSprite(Sprite sws){
        gameObject.GetComponent<SpriteRenderer>().sprite = swser;
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<SpriteRenderer>().sprite = sws;
    }
}
