using Unity;
using UnityEngine;
using UnityEngine.InputSystem;
/// <summary>
/// Crossing segment registered as 95, which is only removed by the check below.
/// </summary>
public class Ly4XRight : MonoBehaviour
{
    public Sprite ly4Vert,ly4Horz,ly4X;
    public Vector3 pos;
    Animator anim;
    public GameObject player;
    public Sw sw;
    SpriteRenderer spr;
    public Act1LevManager brd;
    public bool jiv=true;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 95;
    }

    // Update is called once per frame
    void Update()
    {

        if (jiv)
        {
             // Each inner | pair is true for every value, since no cell can equal both codes, so
             // the negated condition is always false and this branch never runs.
             if(!(
            (
             brd.array2D[(int)pos.x-1, (int)pos.y] != 66 | 
            brd.array2D[(int)pos.x-1, (int)pos.y] != 6)&
            ( brd.array2D[(int)pos.x, (int)pos.y+1] != 7 |  
            brd.array2D[(int)pos.x, (int)pos.y+1] != 92)
            ))
        {
              
            jiv=false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            Destroy(gameObject);
        }

        }
        
    }
}
