using UnityEngine;
// Skript otvechaet za dejstvija almaza
public class DiamondcsdmScript : MonoBehaviour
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
    
    // Start is called before the first frame update
    void Start()
    {
        
        animator = GetComponent<Animator>();
        pos = transform.position;
        x = (int)pos.x;
        y = (int)pos.y;
        // Static diamond with no falling, sound or count.
        brd.array2D[x, y] = 10;
        
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once the start cell reads 3, it plays "ddestroy" and is removed after 0.5 s.
        if (brd.array2D[x, y] == 3)
        {
           animator.Play("ddestroy");
           Destroy(gameObject, 0.5f);
        }
    }

}
