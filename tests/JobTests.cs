using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The engine stand-in and the console are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Collects everything printed during the test, including the stub's banner and interstitial
    /// lines.
    /// </summary>
    private readonly StringWriter output = new();

    public JobTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    private static Scene Start()
    {
        Scene scene = new Scene();
        Engine.Frame();
        return scene;
    }

    private static bool[] Screens(Scene scene) => Array.ConvertAll(scene.main.goScreen, g => g.activeSelf);

    /// <summary>
    /// Counts lines that end in " shown". A banner line goes on with " at Bottom", so only
    /// interstitials count: one such line splits the text into two parts, giving 1.
    /// </summary>
    private int Interstitials() => output.ToString().Split(" shown" + Environment.NewLine).Length - 1;

    [Fact]
    public void PrivacyPanelAsksUntilAccepted()
    {
        Scene scene = Start();
        Assert.True(scene.panel.activeSelf);
        scene.privacy.Link();
        Assert.Equal("https://example.com/privacy-policy", Application.openedURL);
        scene.privacy.Decline();
        Assert.True(Application.quitRequested);
        scene.privacy.Accept();
        // The implicit bool conversion makes this pass only once the panel has been destroyed.
        Assert.False(scene.panel);

        // Reset clears the objects, the timers and the quit flag but not PlayerPrefs, so anything
        // the first run saved carries over, as after a restart.
        Engine.Reset();
        scene = Start();
        Assert.False(scene.privacy);
        Assert.False(scene.panel.activeSelf);
    }

    [Fact]
    public void TransitionShowsAnInterstitialThenTheCamera()
    {
        Scene scene = Start();
        Assert.Equal(new[] { true, false, false }, Screens(scene));
        // The interstitial load started in Start's frame completes on this frame, so the count
        // just below is already 1 right after SetScreen.
        Engine.Frame();
        scene.main.SetScreen(1);
        Assert.Equal(new[] { false, true, false }, Screens(scene));
        Assert.Equal(1, Interstitials());
        // Run(1) steps about 50 frames of 0.02 seconds.
        Engine.Run(1);
        Assert.Equal(new[] { false, false, true }, Screens(scene));
        scene.main.SetScreen(3);
        Assert.Equal(new[] { false, false, false }, Screens(scene));
    }

    [Fact]
    public void EscapeQuitsOnTheMenuElseEndsTheScanAndGoesBack()
    {
        Scene scene = Start();
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Application.quitRequested);
        scene.main.SetScreen(2);
        scene.main.BtnScan_Click();
        Engine.Run(1);
        scene.main.BtnExit_Click();
        Assert.False(scene.main.fx.enabled);
        Assert.True(scene.main.webCamTexture.isPlaying);
        Assert.Equal(1, Interstitials());
        Assert.Equal(new[] { true, false, false }, Screens(scene));
    }

    [Fact]
    public void CameraIsMadeFromTheFirstDeviceAndPlaysOrStops()
    {
        MainController main = Start().main;
        main.Show(true);
        WebCamTexture cam = main.webCamTexture;
        Assert.Equal(WebCamTexture.devices[0].name, cam.deviceName);
        Assert.Same(cam, main.imgCam.texture);
        Assert.Same(cam, main.imgCam.material.mainTexture);
        Assert.True(cam.isPlaying);
        main.Show(false);
        Assert.False(cam.isPlaying);
    }

    [Fact]
    public void ScanFlashesFiltersAndSwapsTheHandInTurn()
    {
        MainController main = Start().main;
        main.Show(true);
        foreach (int hand in new[] { 0, 1 })
        {
            main.BtnScan_Click();
            Assert.False(main.webCamTexture.isPlaying);
            Assert.True(main.aS.isPlaying);
            float brightest = 0;
            // Samples the flash alpha before each of 50 frames, about one second: its peak must
            // reach 1, and it must be back at 0 by the end.
            for (int frame = 0; frame < 50; frame++, Engine.Frame()) brightest = Math.Max(brightest, main.xFlash.color.a);
            Assert.Equal(1, brightest);
            Assert.Equal(0, main.xFlash.color.a);
            Assert.True(main.fx.enabled && main.fx2.enabled && main.fx3.enabled);
            Assert.Same(main.sHand[hand], main.xLayer.sprite);
            main.BtnScan_Click();
            Assert.True(main.webCamTexture.isPlaying);
            Assert.False(main.fx.enabled || main.fx2.enabled || main.fx3.enabled);
        }
    }

    [Fact]
    public void BannerLoadsAtTheBottomAndAFailedLoadIsPrinted()
    {
        Start();
        Engine.Frame();
        Assert.Contains("Banner ca-app-pub-3940256099942544/6300978111 shown at Bottom", output.ToString());
        Engine.Reset();
        // An empty banner id makes the stub client's load report "Invalid ad unit id". Run(0.04f)
        // steps at least two frames, one for Awake and Start and one for the load to complete.
        Engine.Set(new Scene().ads, "idBaner", "");
        Engine.Run(0.04f);
        Assert.Contains("Failed to load: Invalid ad unit id", output.ToString());
    }

    [Fact]
    public void InterstitialShowsOnceItsLoadCompletesElseAtOnce()
    {
        Start();
        // No interstitial has loaded yet, so nothing is printed at this point.
        AdMobeController.ShowInterstitial();
        Assert.Equal(0, Interstitials());
        // The pending load completes on this frame, and the interstitial prints then.
        Engine.Frame();
        Assert.Equal(1, Interstitials());
        Engine.Frame();
        // After one more frame an ad is loaded again, so this call prints at once and the count
        // reaches 2.
        AdMobeController.ShowInterstitial();
        Assert.Equal(2, Interstitials());
    }

    [Fact]
    public void ScanButtonShrinksWhilePressed()
    {
        AnimClick button = Start().scanButton;
        button.OnPointerDown(new PointerEventData());
        // The default struct equality of Vector3 compares x, y and z field by field.
        Assert.Equal(button.scaleDown, button.transform.localScale);
        button.OnPointerUp(new PointerEventData());
        Assert.Equal(button.scaleUp, button.transform.localScale);
    }
}
