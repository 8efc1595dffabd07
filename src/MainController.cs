/*
 * Runs a screen-based camera scanner. SetScreen shows one goScreen panel at a time; entering
 * screen 1 shows an interstitial and moves to screen 2 after one second. Show creates the webcam
 * texture from the first device on first use, then starts or stops it. BtnScan_Click toggles a
 * scan: the Scaner coroutine freezes the camera, fades a flash image in, enables three camera
 * filters, swaps the hand sprite and fades the flash out, and a second click restores the live
 * camera with the filters off. Escape or the exit button returns to screen 0, or quits from it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainController : MonoBehaviour {
    public WebCamTexture webCamTexture;

    public RawImage imgCam;
    public GameObject[] goScreen;
    public GameObject btnScan;
    public CameraFilterPack_Color_Invert fx;
    public CameraFilterPack_Color_RGB fx2;
    public CameraFilterPack_TV_Vintage fx3;
    public AudioSource aS;
    public Sprite[] sHand;
    public Image xLayer;
    public Image xFlash;

    public int screenN = 1;

    private bool scaning;
    private int iHand = 1;

    // Use this for initialization
    void InitCam()
    {
         
        if (WebCamTexture.devices.Length > 0)
        {
            webCamTexture = new WebCamTexture(WebCamTexture.devices[0].name);
        }
        else
        {
            webCamTexture = new WebCamTexture();
        }
        print(webCamTexture.width + " " + webCamTexture.height);
        Debug.Log("Camera devices:");
        foreach (WebCamDevice device in WebCamTexture.devices)
        {
            Debug.Log(device.name);
        }
        imgCam.texture = webCamTexture;
        imgCam.material.mainTexture = webCamTexture;
    }
    void Awake()
    {
        SetScreen(0);
    }

    public void SetScreen(int number)
    {
        // Cancels a pending DoNext so that leaving screen 1 within its one second does not jump to
        // screen 2.
        CancelInvoke("DoNext");
        screenN = number;
        foreach (GameObject g in goScreen)
        {
            g.SetActive(false);
        }
        if (goScreen.Length > number && goScreen[number] != null)
            goScreen[number].SetActive(true);
        if(number == 1)
        {
            AdMobeController.ShowInterstitial();
            Invoke("DoNext", 1);
        }
    }
    void DoNext()
    {
        SetScreen(2);
    }
    public void Show(bool bShow)
    {
        if (webCamTexture == null) InitCam();
        if(bShow)
            webCamTexture.Play();
        else
            webCamTexture.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            BtnExit_Click();
        }
    }
    public void BtnExit_Click()
    {
        if (screenN == 0)
        {
            Application.Quit();
        }
        else
        {
            // Ends an active scan first, so the camera is live again and the filters are off
            // before leaving.
            if (scaning) BtnScan_Click();
            if (screenN == 2) AdMobeController.ShowInterstitial();
            SetScreen(0);
        }
    }
    IEnumerator Scaner()
    {
        // Alternates between sHand[0] and sHand[1] on each scan, starting with 0, so sHand needs
        // at least two sprites.
        iHand = (iHand == 0) ? 1 : 0;

        Show(false);
        scaning = true;

        print(Screen.height);

        Color cFlash = xFlash.color;
        cFlash.a = 0;
        aS.Play();
        // Alpha steps through 0, 0.15, … 0.9 (seven steps), then is set to exactly 1 below because
        // the float steps stop short of it.
        for (float i = 0; i <= 1; i += 0.15f)
        {
            cFlash.a = i;
            xFlash.color = cFlash;
            yield return new WaitForSeconds(0.01f);
        }
        cFlash.a = 1;
        xFlash.color = cFlash;
        yield return new WaitForSeconds(0.1f);
        fx.enabled = true;
        fx2.enabled = true;
        fx3.enabled = true;
        xLayer.sprite = sHand[iHand];

        for (float i = 1; i >= 0; i -= 0.067f)
        {
            cFlash.a = i;
            xFlash.color = cFlash;
            yield return new WaitForSeconds(0.01f);
        }
        cFlash.a = 0;
        xFlash.color = cFlash;
    }
    public void BtnScan_Click()
    {
        if (!scaning)
            StartCoroutine("Scaner");
        else
        {
            Show(true);
            fx.enabled = false;
            fx2.enabled = false;
            fx3.enabled = false;
            StopCoroutine("Scaner");
            scaning = false;
        }
    }
}
