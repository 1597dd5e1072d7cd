/*
 * Handlers for UI buttons: each public method plays a click sound, deletes saved PlayerPrefs,
 * mutes audio, quits, or loads a scene by name. The loaders fall into groups: one method per
 * region opening its pre scene, eight numbered level loaders per region, PreMain gated by fen, and
 * menu returning to Main. Each load uses LoadScene's default single mode, so the current scene is
 * replaced, and the name must match a scene included in the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManag : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start from this GameObject, so playclicksound needs an AudioSource on the same
    /// object.
    /// </summary>
    private AudioSource maudio;
    public AudioClip aud;
    public bool fen;
    // Start is called before the first frame update
    void Start()
    {
        maudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void playclicksound()
    {
        // PlayOneShot lets clicks overlap on one source without stopping a clip it is already
        // playing.
        maudio.PlayOneShot(aud);
    }
    public void resetAll()
    {
        // Removes every key stored through PlayerPrefs, so later reads return the defaults passed
        // to the Get calls.
        PlayerPrefs.DeleteAll();
    }

    public void PreMain()
    {
        // The jump to PreMain happens only once fen is set, in the Inspector or by a play button.
        if (fen)
        {
            // With fen false the call does nothing at all.
            SceneManager.LoadScene("PreMain");
        }
        
    }
    public void Quit()
    {
        // In the Editor this call has no effect; it only closes a built player.
        Application.Quit();
    }
    
    public void angkor()
    {
        SceneManager.LoadScene("preang"); 
    }

    public void castle()
    {
        SceneManager.LoadScene("precsd"); 
    }

    public void azt1()
    {
        // Each loader takes no argument, matching the no-parameter signature a UI Button's OnClick
        // can call.
        SceneManager.LoadScene("azt1"); 
    }
    public void azt2()
    {
        SceneManager.LoadScene("azt2"); 
    }
    public void azt3()
    {
        SceneManager.LoadScene("azt3"); 
    }
    public void azt4()
    {
        SceneManager.LoadScene("azt4"); 
    }
    public void azt5()
    {
        SceneManager.LoadScene("azt5"); 
    }
    public void azt6()
    {
        SceneManager.LoadScene("azt6"); 
    }
    public void azt7()
    {
        SceneManager.LoadScene("azt7"); 
    }
    public void azt8()
    {
        SceneManager.LoadScene("azt8"); 
    }

    public void csd1()
    {
        SceneManager.LoadScene("csd1"); 
    }
    public void csd2()
    {
        SceneManager.LoadScene("csd2"); 
    }
    public void csd3()
    {
        SceneManager.LoadScene("csd3"); 
    }
    public void csd4()
    {
        SceneManager.LoadScene("csd4"); 
    }
    public void csd5()
    {
        SceneManager.LoadScene("csd5"); 
    }
    public void csd6()
    {
        SceneManager.LoadScene("csd6"); 
    }
    public void csd7()
    {
        SceneManager.LoadScene("csd7"); 
    }
    public void csd8()
    {
        SceneManager.LoadScene("csd8"); 
    }

    public void egypt()
    {
        SceneManager.LoadScene("preeg"); 
    }
    public void egd1()
    {
        SceneManager.LoadScene("egd1"); 
    }
    public void egd2()
    {
        SceneManager.LoadScene("egd2"); 
    }
    public void egd3()
    {
        SceneManager.LoadScene("egd3"); 
    }
    public void egd4()
    {
        SceneManager.LoadScene("egd4"); 
    }
    public void egd5()
    {
        SceneManager.LoadScene("egd5"); 
    }
    public void egd6()
    {
        SceneManager.LoadScene("egd6"); 
    }
    public void egd7()
    {
        SceneManager.LoadScene("egd7"); 
    }
    public void egd8()
    {
        SceneManager.LoadScene("egd8"); 
    }

    public void zima()
    {
        SceneManager.LoadScene("prewd"); 
    }
    public void wd1()
    {
        SceneManager.LoadScene("wd1"); 
    }
    public void wd2()
    {
        SceneManager.LoadScene("wd2"); 
    }
    public void wd3()
    {
        SceneManager.LoadScene("wd3"); 
    }
    public void wd4()
    {
        SceneManager.LoadScene("wd4"); 
    }
    public void wd5()
    {
        SceneManager.LoadScene("wd5"); 
    }
    public void wd6()
    {
        SceneManager.LoadScene("wd6"); 
    }
    public void wd7()
    {
        SceneManager.LoadScene("wd7"); 
    }
    public void wd8()
    {
        SceneManager.LoadScene("wd8"); 
    }
    
    public void mutesound()
    {
        // Only the WebGL player is muted; on other platforms the call changes nothing.
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // AudioListener.volume is global, so every source goes silent, and nothing in this
            // class raises it again.
            AudioListener.volume = 0f;
        }
        
    }
    public void menu()
    {
        SceneManager.LoadScene("Main"); 
    }
}
