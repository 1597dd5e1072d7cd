/*
 * Claims its board cell with 8 at start; once that cell reads 3, it plays webdestroy and removes
 * itself after half a second.
 */
using UnityEngine;

public class WebDestr2csd2 : MonoBehaviour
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
        // The indices are fixed here by truncating the position, so later movement does not change
        // which cell is watched.
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 8;
    }

    // Update is called once per frame
    void Update()
    {
        if (brd.array2D[x, y] == 3)
        {
            animator.Play("webdestroy");
            Destroy(gameObject, 0.5f);
        }
       
    }
   
}
