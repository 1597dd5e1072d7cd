/*
 * Drives the menu scripts directly or through button clicks and checks the active scene,
 * PlayerPrefs, the quit request and the audio volume. Level-select buttons are checked case by
 * case against saved stars, using a fresh preang scene each time. The delayed buttons are timed by
 * running frames past their delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsLoadTheirScenes_PreMainOnlyWithFen()
    {
        Scene.New("Main");
        var ui = Scene.Put<UIManag>(null);
        Scene.Run(0.1f);
        // Each pair is a UIManag method, called by reflection, and the scene it must load: four
        // regions, eight levels in each of four worlds, then menu.
        var buttons = new[] { ("angkor", "preang"), ("castle", "precsd"), ("egypt", "preeg"), ("zima", "prewd") }
            .Concat(from w in new[] { "azt", "csd", "egd", "wd" } from i in Enumerable.Range(1, 8) select (w + i, w + i))
            .Append(("menu", "Main"));
        foreach (var (button, scene) in buttons)
        {
            typeof(UIManag).GetMethod(button).Invoke(ui, null);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        // With fen false, PreMain loads Main; once fen is true it loads PreMain.
        ui.PreMain();
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        ui.fen = true;
        ui.PreMain();
        Assert.Equal("PreMain", SceneManager.GetActiveScene().name);

        // resetAll deletes saved stars such as azt1.
        PlayerPrefs.SetInt("azt1", 3);
        ui.resetAll();
        Assert.False(PlayerPrefs.HasKey("azt1"));
        ui.Quit();
        Assert.True(Application.quitAsked);
        ui.playclicksound();
        Assert.Equal(ui.aud, ui.GetComponent<AudioSource>().Played.Single());
        // mutesound leaves the volume at 1 on the default platform and sets it to 0 on
        // WebGLPlayer.
        ui.mutesound();
        Assert.Equal(1f, AudioListener.volume);
        Application.platform = RuntimePlatform.WebGLPlayer;
        ui.mutesound();
        Assert.Equal(0f, AudioListener.volume);
    }

    // Each plays "playbut" and acts only once its delay has passed.
    [Fact]
    public void AnimatedButtonsActAfterTheirDelay()
    {
        Scene.New("Main");
        var premain = Scene.Put<ButonPremain>(null);
        var ischez = Scene.Put<ButtonIschez>(null);
        premain.uimanager = ischez.uimanager = Scene.Put<UIManag>(null);
        Scene.Run(0.1f);

        // A click plays "playbut"; the scene is still Main at 0.3 s, and by 0.45 s PreMain is
        // loaded and fen is set.
        premain.btn.onClick.Invoke();
        Assert.Equal("playbut", premain.GetComponent<Animator>().state);
        Scene.Run(0.3f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Scene.Run(0.15f);
        Assert.Equal("PreMain", SceneManager.GetActiveScene().name);
        Assert.True(premain.uimanager.fen);

        // Both delayed actions start together; the quit is only asked after 0.35 s, by which time
        // PreMain has loaded too.
        SceneManager.LoadScene("Main");
        ischez.playbutandanim();
        ischez.playbutandquit();
        Assert.Equal("playbut", ischez.GetComponent<Animator>().state);
        Scene.Run(0.2f);
        Assert.False(Application.quitAsked);
        Scene.Run(0.15f);
        Assert.Equal("PreMain", SceneManager.GetActiveScene().name);
        Assert.True(Application.quitAsked);

        // psprsOpen and psprsClose toggle panelSprs, and newGam deletes saved stars like resetAll.
        ischez.psprsOpen();
        Assert.True(ischez.panelSprs.activeSelf);
        ischez.psprsClose();
        Assert.False(ischez.panelSprs.activeSelf);
        PlayerPrefs.SetInt("wd1", 2);
        ischez.newGam();
        Assert.False(PlayerPrefs.HasKey("wd1"));
    }

    // The badge for the saved stars, the button locked with no key or 0; ButtonKnzNa4 opens its
    // first button on the previous level's key and the second on this level's.
    [Fact]
    public void LevelSelectBadgesShowTheSavedStars_HiddenAndLockedWithoutAKey()
    {
        // Each case uses a new preang scene, with azt1 = 1 as the previous level's save and azt2
        // set to the stars unless null.
        foreach (int? stars in new int?[] { null, 0, 1, 2, 3 })
        {
            Scene.New("preang");
            PlayerPrefs.SetInt("azt1", 1);
            if (stars.HasValue)
                PlayerPrefs.SetInt("azt2", stars.Value);
            var knz = Scene.Put<ButtonKnz>(null);
            var final = Scene.Put<ButtonKnzFinal>(null);
            var na4 = Scene.Put<ButtonKnzNa4>(null);
            var zv = Scene.Put<ButtonZvevdaScript>(null);
            knz.urovenname = final.urovenname = na4.urovenname = zv.urovenname = "azt2";
            na4.urovennamelast = "azt1";
            Scene.Run(0.1f);

            int s = stars ?? 0;
            // At most one knz badge shows, matching 1, 2 or 3; an unset value and 0 both show
            // none. zv1 shows whenever azt2 exists, even at 0.
            var badge = new[] { s == 1, s == 2, s == 3 };
            Assert.Equal(badge, new[] { knz.knz1.activeSelf, knz.knz2.activeSelf, knz.knz3.activeSelf });
            Assert.Equal(badge, new[] { final.knz1.activeSelf, final.knz2.activeSelf, final.knz3.activeSelf });
            Assert.Equal(badge, new[] { na4.knz1.activeSelf, na4.knz2.activeSelf, na4.knz3.activeSelf });
            Assert.Equal(new[] { stars.HasValue, s >= 2, s == 3 }, new[] { zv.zv1.activeSelf, zv.zv2.activeSelf, zv.zv3.activeSelf });
            // ButtonKnz is interactable only for stars above 0. na4's first button opens because
            // azt1 is saved, and its second whenever azt2 exists.
            Assert.Equal(s > 0, knz.buton.interactable);
            Assert.True(na4.buton1.interactable);
            Assert.Equal(stars.HasValue, na4.buton2.interactable);
        }
        // With neither azt1 nor azt2 saved, both na4 buttons stay locked.
        Scene.New("preang");
        var locked = Scene.Put<ButtonKnzNa4>(null);
        locked.urovennamelast = "azt1";
        Scene.Run(0.1f);
        Assert.False(locked.buton1.interactable | locked.buton2.interactable);
    }
}
