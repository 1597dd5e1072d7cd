/*
 * Pauses the game and shows a warning panel while the device reports no network reachability, and
 * resumes with the panel hidden once reachability returns. Start and Update run the same checks,
 * and the ff and fh flags flip each other so a branch fires when the state changes rather than
 * every frame.
 */
using UnityEngine;

public class InternetCheck : MonoBehaviour
{
    public GameObject internUI;
    public bool GameIsPaused;
    public bool ff = true;
    public bool fh = true;

    void Start()
    {
        
        if ((Application.internetReachability == NetworkReachability.NotReachable)&ff)
        {
            Debug.Log("Error. Check internet connection!");
            internUI.SetActive(true);
            // A time scale of 0 stops scaled time, so time-based movement freezes until the scale
            // is set back to 1.
            Time.timeScale = 0f;
            GameIsPaused = true;
            ff = false;
            fh = true;
            
        }
        if ((Application.internetReachability != NetworkReachability.NotReachable)&fh)
        {
            Debug.Log("Good");
            internUI.SetActive(false);
            Time.timeScale = 1f;
            GameIsPaused = false;
            fh = false;
            ff = true;
        }
        

        
    }

    void Update()
    {
        if ((Application.internetReachability == NetworkReachability.NotReachable)&ff)
        {
            Debug.Log("Error. Check internet connection!");
            internUI.SetActive(true);
            Time.timeScale = 0f;
            GameIsPaused = true;
            ff = false;
            fh = true;
        }
        if ((Application.internetReachability != NetworkReachability.NotReachable)&fh)
        {
            Debug.Log("Good");
            internUI.SetActive(false);
            Time.timeScale = 1f;
            GameIsPaused = false;
            fh = false;
            ff = true;
        }

    }
    
}
