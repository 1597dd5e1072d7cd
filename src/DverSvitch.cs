/*
 * A floor switch tied to a door on the shared board grid. While the switch's cell holds any value
 * other than 0, 2 or 17, the door rises one cell and the switch sinks one. Once the original cell
 * reads 0 again, both return.
 */
using UnityEngine;

public class DverSvitch : MonoBehaviour
{
    public GameObject dver;
    Vector3 pos;
    Vector3 posdver;
    public Act1LevManager brd;
    public bool fd = true;
    AudioSource maudio;
    public AudioClip aud;

    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        posdver = dver.transform.position;
        // 43 marks the door cell on the grid; pressing clears it to 0 and releasing writes it
        // back.
        brd.array2D[(int)posdver.x, (int)posdver.y] = 43;
        maudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position == pos & brd.array2D[(int)pos.x, (int)pos.y] != 0 & brd.array2D[(int)pos.x, (int)pos.y] != 2 & brd.array2D[(int)pos.x, (int)pos.y] != 17  & fd)
        {
            brd.array2D[(int)posdver.x, (int)posdver.y] = 0;
            maudio.PlayOneShot(aud);
            posdver += Vector3.up;
            pos += Vector3.down;
            fd = false;
        }
        // pos has already sunk one cell, so pos.y + 1 is the switch's original cell; fd keeps
        // press and release alternating.
        if (transform.position == pos & brd.array2D[(int)pos.x, (int)pos.y + 1] == 0 & !fd)
        {
            posdver += Vector3.down;
            pos += Vector3.up;
            fd = true;         
            brd.array2D[(int)posdver.x, (int)posdver.y] = 43;
        }
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        dver.transform.position = Vector3.MoveTowards(dver.transform.position, posdver, Time.deltaTime * brd.speed);
    }
}
