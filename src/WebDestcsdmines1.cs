/*
 * Writes 8 into its board cell at start and reacts when that cell changes: a 3 destroys the object
 * after the animation, and a 51 starts BlowUp.
 */
using UnityEngine;
using System.Collections;

public class WebDestcsdmines1 : MonoBehaviour
{
    private Vector3 pos;

    private Animator animator;
    private int x;
    private int y;
    public Level2Manager brd;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        pos = transform.position;
        x=(int)pos.x;
        y=(int)pos.y;
        brd.array2D[x, y] = 8;
    }

    // Update is called once per frame
    void Update()
    {
        if (brd.array2D[x,y]==3)
        {
            animator.Play("webdestroy");
            Destroy(gameObject, 0.5f);
        }
        else if (brd.array2D[x, y] == 51){
            // BlowUp zeroes the cell before its first yield, inside this call, so a later frame
            // starts no second coroutine unless 51 is written again. It then waits 0.4 s before
            // playing the animation.
            StartCoroutine(BlowUp());
        }
    }
    IEnumerator BlowUp(){
        brd.array2D[x, y]=0;
        yield return new WaitForSeconds(0.4f);
        animator.Play("webdestroy");
        Destroy(gameObject, 0.5f);
    }
}
