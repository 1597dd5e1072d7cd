/*
 * Plays two level scenarios through the Scene helpers, holding keys to step the player and calling
 * Animator.Play to jump to the states the game waits on. The first test checks chest rewards and
 * how a ChestIFScript's count gates it. The second builds a fresh scene for each case through the
 * local Exit helper. It then checks the stars saved under the scene name, which zv objects show,
 * and that the ads are requested and destroyed with the exit.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ChestExitTests
{
    // A chest opens at rest, counts its item at "New State 1" and gives play back at the star's
    // "ZavStar"; a ChestIFScript stays shut until enough enemies are killed.
    [Fact]
    public void ChestsGiveTheirReward_TheCountedChestOnlyWhenEnemiesAreKilled()
    {
        // A 10 by 6 room with the player at (2,1), so the first chest at (3,1) is one "d" step
        // away.
        var m = Scene.Act1("t_chest", Scene.Layout(10, 6, 2, 1));
        var chest = Scene.Put<ChestScript>(m, 3, 1);
        // With tip 3 this chest hands out the gold key counted below; the second chest's tip 0 is
        // never reached.
        chest.tip = 3;
        Scene.Put<ChestScript>(m, 8, 3).tip = 0;
        var counted = Scene.Put<ChestIFScript>(m, 5, 1);
        counted.nvChObj = Scene.Add<NevidChestObj>();
        counted.nvChObj.n = 1;
        Scene.Run(0.1f);
        // The totals are read after 0.1 s of start-up frames, once every placed chest has run its
        // Start.
        Assert.Equal((1, 1), (m.vsegoCoint, m.vsegoFiolCoint));

        Scene.Step(m, "d");
        Assert.False(m.almove);
        Assert.False(m.spr.enabled);
        // Jumping straight to "New State 1" reaches the point where the chest hands out its item
        // without waiting for clip time.
        chest.GetComponent<Animator>().Play("New State 1");
        Scene.Run(0.1f);
        Assert.Equal(1, m.goldKey);
        Assert.True(chest.GoldKey.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("StarBoom", chest.AnimStar.GetComponent<Animator>().state);
        chest.AnimStar.GetComponent<Animator>().Play("ZavStar");
        Scene.Run(0.1f);
        Assert.False(chest.GoldKey.GetComponent<SpriteRenderer>().enabled);
        Assert.True(m.spr.enabled);
        Assert.True(m.almove);

        // k is still 0, so walking on must leave movement with the player.
        Scene.Step(m, "d");
        Scene.Step(m, "d");
        Assert.True(m.almove);
        // Setting k to match n = 1 opens the counted chest; it takes almove and enters "New State"
        // within 0.1 s.
        counted.nvChObj.k = 1;
        Scene.Run(0.1f);
        Assert.False(m.almove);
        Assert.Equal("New State", counted.GetComponent<Animator>().state);
    }

    // Stars: 3 with both coin kinds complete, 2 with one, 1 with none; a worse run keeps a saved 3.
    // The ads are released with the exit.
    [Fact]
    public void TheExitRatesTheLevelAndRequestsAds_AWorseRunKeepsTheBest()
    {
        // Loaded is shared between scenes, so it is cleared before indexes 0 and 1 are read as
        // this exit's ads.
        MobileAds.Loaded.Clear();
        // No diamonds placed and nothing saved gives 3 stars, so zv1 to zv3 all show.
        var exit = Exit(0, 0, null, 3);
        Assert.False(exit.brd.almove);
        Assert.True(exit.ExitBlackScreen.activeSelf);
        Assert.True(exit.zv1.activeSelf & exit.zv2.activeSelf & exit.zv3.activeSelf);
        Assert.Equal("ca-app-pub-0000000000000000~0000000000", MobileAds.AppId);
        var banner = Assert.IsType<BannerView>(MobileAds.Loaded[0]);
        Assert.Equal((AdSize.SmartBanner, AdPosition.BottomLeft), (banner.Size, banner.Position));
        var interstitial = Assert.IsType<InterstitialAd>(MobileAds.Loaded[1]);
        Assert.Equal("ca-app-pub-0000000000000000/1111111111", interstitial.AdUnitId);
        Assert.Equal(new bool?[] { false, false }, new[] { banner.Request.TagForChildDirectedTreatment, interstitial.Request.TagForChildDirectedTreatment });
        // The ads must be destroyed one frame after the exit object is.
        Object.Destroy(exit.gameObject);
        Host.Frame(Scene.Dt);
        Assert.True(banner.Destroyed & interstitial.Destroyed);

        // One red diamond left gives 2 stars: zv3 stays shown and zv2 is hidden.
        exit = Exit(1, 0, null, 2);
        Assert.True(exit.zv3.activeSelf);
        Assert.False(exit.zv2.activeSelf);
        // Both kinds left uncollected gives 1 star.
        Exit(1, 1, null, 1);
        // A saved 3 survives this 1-star run in PlayerPrefs, yet zv2 and zv3 still reflect this
        // run.
        exit = Exit(1, 1, 3, 3);
        Assert.False(exit.zv2.activeSelf | exit.zv3.activeSelf);

        // The player walks from (2,1) onto the exit at (4,1), and any diamonds at (7,1) or (8,1)
        // lie past it and stay untaken. A saved value is set after Scene.New clears PlayerPrefs,
        // and the result is read under the active scene's name.
        static ExitScript Exit(int red, int purple, int? saved, int stars)
        {
            var m = Scene.Act1("t_exit", Scene.Layout(10, 6, 2, 1));
            var exit = Scene.Put<ExitScript>(m, 4, 1);
            if (red > 0)
                Scene.Put<DiamondScript>(m, 7, 1);
            if (purple > 0)
                Scene.Put<FiolDiamScript>(m, 8, 1);
            if (saved.HasValue)
                PlayerPrefs.SetInt("t_exit", saved.Value);
            Scene.Step(m, "d");
            Scene.Step(m, "d");
            Assert.Equal(stars, PlayerPrefs.GetInt(SceneManager.GetActiveScene().name));
            Assert.True(exit.zv1.activeSelf);
            return exit;
        }
    }
}
