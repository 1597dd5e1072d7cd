/*
 * Writes 8 into its board cell at start; on first seeing 3 there, it plays aud once, runs
 * webdestroy and destroys itself.
 */
using UnityEngine;

public class WebDestroy : MonoBehaviour {

	 public AudioClip aud;
     private AudioSource maudio;
	 private Vector3 pos;

    private Animator animator;
    private int x;
    private int y;
    public Level2Manager brd;
    private bool ff=true;
    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
	   maudio = GetComponent<AudioSource> ();
        pos = transform.position;
        x=(int)pos.x;
        y=(int)pos.y;
        brd.array2D[x, y] = 8;
    }

    // Update is called once per frame
    void Update () {
        if (brd.array2D [x, y] == 3 & ff) {
			ff = false;
			maudio.PlayOneShot (aud);
            animator.Play("webdestroy");
			// Destruction waits half the clip's length, and ff keeps the sound from replaying on
			// later frames.
			Destroy(gameObject, aud.length / 2);
        }

    }
}
