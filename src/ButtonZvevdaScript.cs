/*
 * Shows a level's stars in Start, using the count stored in PlayerPrefs under urovenname.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ButtonZvevdaScript : MonoBehaviour
{
    public GameObject zv1;
    public GameObject zv2;
    public GameObject zv3;
    [SerializeField] public string urovenname = string.Empty;

    void Start()
    {
        zv1.SetActive(false);
        zv2.SetActive(false);
        zv3.SetActive(false);

        // A stored 2 shows zv1 and zv2 and a 3 shows all three, while any other value, including
        // 0, shows only zv1; a missing key shows none.
        if (PlayerPrefs.HasKey(urovenname))
        {
            zv1.SetActive(true);
            int starsCount = PlayerPrefs.GetInt(urovenname);

            if(starsCount == 2)
            {
                zv2.SetActive(true);
            }
            else if(starsCount == 3)
            {
                zv2.SetActive(true);
                zv3.SetActive(true);
            }   
        }
        else
        {
            zv1.SetActive(false);
            zv2.SetActive(false);
            zv3.SetActive(false);
        }
    }

    void Update()
    {
    }
}
