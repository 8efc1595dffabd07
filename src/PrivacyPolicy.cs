/*
 * Shows a privacy panel until the user accepts, storing acceptance in PlayerPrefs so later
 * launches destroy this object at once. Link opens the URL held in txtLink, and Decline quits.
 */
using UnityEngine;

public class PrivacyPolicy : MonoBehaviour {

    [SerializeField]
    private GameObject panel;

    [SerializeField]
    private TextAsset txtLink;
    void Awake()
    {
        // With no panel assigned, the object stays and nothing is shown.
        if (panel)
        {
            if (PlayerPrefs.GetInt("PrivacyPolicyAccepted", 0) == 0)
            {
                panel.SetActive(true);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Link()
    {
        Application.OpenURL(txtLink.text);
    }
    public void Accept()
    {
        PlayerPrefs.SetInt("PrivacyPolicyAccepted", 1);
        Destroy(gameObject);
    }
    public void Decline()
    {
        Application.Quit();
    }
}
