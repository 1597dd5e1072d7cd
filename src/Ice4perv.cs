/*
 * Marks the board cell under this object with 8, then plays a destroy animation and removes the
 * object once that cell reads 3.
 */
using UnityEngine;

public class Ice4perv : MonoBehaviour
{
    private Vector3 pos;
    private Animator animator;
    private int x;
    private int y;
    public Level2Manager brd;
    void Start()
    {
        animator = GetComponent<Animator>();
        pos = transform.position;
        // Casting truncates, so a position of 2.7 maps to cell 2.
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 8;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (brd.array2D[x,y] == 3)
        {
            
            animator.Play("icedestroy");
            Destroy(gameObject, 0.5f);

           
        }
    }
   
}
