using UnityEngine;
// Skript otvechaet za dejstvija almaza
public class DiamondScript3 : MonoBehaviour
{
    private Vector3 pos;
    // Animator
    
    private Animator animator;
    // Mesto v massive dlja saxranenija obekta
    private int x;
    private int y;
    // Drugoe
    public Level2Manager brd;
    public Sw sw;
    private float t = 0;
    private bool boxf = false;
    private float speed = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        
        animator = GetComponent<Animator>();
        pos = transform.position;
        x = (int)pos.x;
        y = (int)pos.y;
        // Static diamond. It never moves, so its start cell is the only one checked.
        brd.array2D[x, y] = 10;
        
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once the start cell reads 3, it plays "ddestroy" and is removed after 1 s, with no count
        // or sound.
        if (brd.array2D[x, y] == 3)
        {
           animator.Play("ddestroy");
           Destroy(gameObject, 1f);
        }
       

    }

}
