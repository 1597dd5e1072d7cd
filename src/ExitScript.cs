/*
 * The level exit. It starts the mobile ads service and loads a banner and an interstitial. Once
 * the player stops on its cell while brd.fg, fgf and fgm are all true, it freezes movement and
 * shows the end screen. It then turns on up to three indicator objects and stores a rating from 1
 * to 3 in PlayerPrefs, keyed by the scene name, without ever lowering an earlier rating.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class ExitScript : MonoBehaviour
{
    Vector3 pos;
    Vector3 pospl;
    public Act1LevManager brd;
    bool fm;
    public GameObject playerBeg;
    public GameObject ExitBlackScreen;
    public GameObject zv1, zv2, zv3;
    bool fmp = true;
    int napr = 1;
    public bool showad;

    int k, kp;
    Animator anim;

    BannerView bannerView;
    private InterstitialAd interstitial;
    private float deltaTime = 0.0f;
    private static string outputMessage = string.Empty;
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    


    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        zv1.SetActive(false);

        string appId = "ca-app-pub-0000000000000000~0000000000";
        MobileAds.SetiOSAppPauseOnBackground(true);
        MobileAds.Initialize(appId);

        this.RequestBanner();
        this.RequestInterstitial();
    }


    // Update is called once per frame
    void Update()
    {
        // fm becomes true inside, so this sequence runs once even while the player stays on the
        // exit.
        if (brd.array2D[(int)pos.x, (int)pos.y] == 3 & brd.player.transform.position == brd.pospl & brd.fg & brd.fgf & brd.fgm & !fm)
        {
            brd.almove = false;
            fm = true;
            ExitBlackScreen.SetActive(true);
            zv1.SetActive(true);

            zv2.SetActive(false);
            zv3.SetActive(false);

            // When no rating is stored yet, k keeps its default 0 and 1 is saved as the minimum.
            if (PlayerPrefs.HasKey(SceneManager.GetActiveScene().name))
            {
                k = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name);
            }
            else
            {
                PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
            }

            Debug.Log("zv1");

            // Both collections complete gives 3, and either one alone gives 2; the k checks only
            // raise a stored value, so a stored 3 stays 3 after a finish that earns 2.
            if (brd.coinAmount == brd.vsegoCoint & brd.fiolCoinAmount == brd.vsegoFiolCoint)
            {
                Debug.Log("zv123");

                zv2.SetActive(true);
                zv3.SetActive(true);
                if (k <= 2)
                {
                    PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 3);
                }
                
            }
            else if (brd.coinAmount == brd.vsegoCoint)
            {
                Debug.Log("zv12");
                zv2.SetActive(true);
                if (k <= 1)
                {
                    PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 2);
                }
            }
            else if (brd.fiolCoinAmount == brd.vsegoFiolCoint)
            {
                Debug.Log("zv13");
                zv3.SetActive(true);
                if (k <= 1)
                {
                    PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 2);
                }
            }
        }

    }


    // The banner and the interstitial are released with the exit, when its level is unloaded.
    void OnDestroy()
    {
        bannerView.Destroy();
        interstitial.Destroy();
    }

    private AdRequest CreateAdRequest()
    {
        // Every request is built the same way, with the child-directed tag set to false.
        return new AdRequest.Builder()
            .TagForChildDirectedTreatment(false)
            .Build();
    }
    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // Any previous banner is destroyed before it is replaced, so only one stays alive.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.BottomLeft);
        bannerView.LoadAd(CreateAdRequest());

    }


    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/1111111111";

        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(CreateAdRequest());

    }

}
