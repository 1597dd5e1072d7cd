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
             // The crossing stays while both beams feed it: 96 or 6 on its left and 7 or 92 above;
             // once either is gone it clears its cell.
             if(!(
            (
             brd.array2D[(int)pos.x-1, (int)pos.y] == 96 | 
            brd.array2D[(int)pos.x-1, (int)pos.y] == 6)&
            ( brd.array2D[(int)pos.x, (int)pos.y+1] == 7 |  
            brd.array2D[(int)pos.x, (int)pos.y+1] == 92)
            ))
        {
              
            jiv=false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            Destroy(gameObject);
        }

        }
        
    }
}
