// The start: does the engine's part. It builds the scene's objects, runs the engine stand-in's frame
// loop and turns typed lines into button presses and keys.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The objects of the scene, with their fields set as the scene loader sets them.
public class Scene
{
    public MainController main;
    public AnimClick scanButton;
    public AdMobeController ads;
    public PrivacyPolicy privacy;
    /// <summary>
    /// The panel is parented under the privacy object at construction, so destroying that object's
    /// GameObject also marks the panel destroyed.
    /// </summary>
    public GameObject panel = new GameObject();

    public Scene()
    {
        main = Add<MainController>();
        // ToString reports the index of the first active one of these three screens, or -1 when
        // none is active.
        main.goScreen = new[] { new GameObject(), new GameObject(), new GameObject() };
        scanButton = Add<AnimClick>();
        main.btnScan = scanButton.gameObject;
        main.imgCam = Add<RawImage>();
        main.xFlash = Add<Image>();
        main.sHand = new[] { new Sprite { name = "hand 0" }, new Sprite { name = "hand 1" } };
        main.xLayer = Add<Image>();
        main.xLayer.sprite = main.sHand[1];
        main.aS = Add<AudioSource>();
        main.fx = Add<CameraFilterPack_Color_Invert>();
        // fx2 and fx3 share fx's GameObject, and all three filters start disabled.
        main.fx2 = main.fx.gameObject.AddComponent<CameraFilterPack_Color_RGB>();
        main.fx3 = main.fx.gameObject.AddComponent<CameraFilterPack_TV_Vintage>();
        main.fx.enabled = main.fx2.enabled = main.fx3.enabled = false;

        ads = Add<AdMobeController>();
        // Engine.Set finds private serialized fields by reflection, so each name must match the
        // field exactly; an unknown name makes GetField return null and the SetValue call throws.
        Engine.Set(ads, "idBaner", "ca-app-pub-3940256099942544/6300978111");
        Engine.Set(ads, "idInterstitial", "ca-app-pub-3940256099942544/1033173712");

        privacy = Add<PrivacyPolicy>();
        panel.SetActive(false);
        panel.transform.SetParent(privacy.transform);
        Engine.Set(privacy, "panel", panel);
        // PrivacyPolicy.txt must sit beside the executable; if it is missing, building the scene
        // throws.
        string link = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PrivacyPolicy.txt"));
        Engine.Set(privacy, "txtLink", new TextAsset { text = link });
    }

    /// <summary>
    /// Each component gets its own new GameObject, which registers itself in Engine.objects and so
    /// joins the frame loop.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    public override string ToString()
    {
        WebCamTexture cam = main.webCamTexture;
        return "screen " + Array.FindIndex(main.goScreen, g => g.activeSelf)
            + " | panel " + (panel && panel.activeSelf ? "shown" : "hidden")
            + " | camera " + (cam == null ? "none" : cam.isPlaying ? "playing" : "stopped")
            + " | filters " + main.fx.enabled + "," + main.fx2.enabled + "," + main.fx3.enabled
            + " | flash " + main.xFlash.color.a.ToString("0.00")
            + " | hand " + main.xLayer.sprite.name
            + " | button scale " + main.btnScan.transform.localScale.x;
    }
}

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        // One frame before the first print runs Awake and Start, so the first state shown already
        // includes their effects.
        Engine.Frame();
        Console.WriteLine(scene);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.FirstOrDefault();
            // For example, "wait 1" steps frames of 0.02 seconds until engine time has advanced at
            // least one second, which takes about 50 frames; a missing or non-numeric number
            // throws.
            if (command == "wait")
                Engine.Run(float.Parse(words[1]));
            else
            {
                // Every other line, a blank one included, is followed by exactly one frame, so its
                // effects show in the next print.
                if (command == "escape") Engine.Press(KeyCode.Escape);
                else if (command == "down") scene.scanButton.OnPointerDown(new PointerEventData());
                else if (command == "up") scene.scanButton.OnPointerUp(new PointerEventData());
                else if (command != null && !Click(scene.main, words) && !Click(scene.privacy, words)) Console.WriteLine("unknown: " + line);
                Engine.Frame();
            }
            Console.WriteLine(scene);
        }
    }

    // Calls the handler a button of the scene would call, with its argument.
    static bool Click(MonoBehaviour target, string[] words)
    {
        // A destroyed target counts as false, so its handlers stop being found; GetMethod sees
        // public methods only.
        var handler = target ? target.GetType().GetMethod(words[0]) : null;
        // Each parameter takes the word at its position after the command: "SetScreen 1" calls
        // SetScreen with the int 1. Too few words throws IndexOutOfRangeException.
        handler?.Invoke(target, handler.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray());
        return handler != null;
    }
}
