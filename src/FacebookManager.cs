/*
 * Initializes the Facebook SDK, then switches between a login button and an info panel depending
 * on login state. After a successful login it fetches the user's first name, shows it, and saves
 * it in PlayerPrefs under "name". Control runs from FB.Init to SetInit, then FBlogin, AuthCallBack
 * and DesplayUserName. Game time is paused while the SDK hides Unity, and only the first instance
 * is kept across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;

public class FacebookManager : MonoBehaviour
{
    public static FacebookManager Instance;
    public GameObject FBinfo;
    public GameObject FBloginBtn;

    public Text UserName;

    [SerializeField] string UserNameQuery;
    [SerializeField] string UserPPQuery;

    // Use this for initialization
    void Start()
    {
        // SetInit runs once initialization finishes, and onHideUnity runs whenever the SDK hides
        // or shows Unity.
        FB.Init(SetInit, onHideUnity);

        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else { Destroy(gameObject); }

    }

    private void onHideUnity(bool isUnityShown)
    {
        if (!isUnityShown)
        {
            // A timeScale of 0 freezes time-driven gameplay while the SDK covers the game, and 1
            // restores normal speed.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void SetInit()
    {
        if (!FB.IsLoggedIn)
        {
            FBinfo.SetActive(false);
            FBloginBtn.SetActive(true);
            Debug.Log("Fb is not logged in");
        }
        else
        {
            FBloginBtn.SetActive(false);
            FBinfo.SetActive(true);
            // Login is requested again even when already logged in, so AuthCallBack still runs and
            // fetches the name.
            FBlogin();
            Debug.Log("Fb is not logged in");
        }
    }
    public void FBlogin()
    {
        List<string> permission = new List<string>();
        permission.Add("public_profile");
        FB.LogInWithReadPermissions(permission, AuthCallBack);
    }

    private void AuthCallBack(IResult result)
    {
        if (result.Error != null)
            print(result.Error);

        else
        {
            if (FB.IsLoggedIn)
            {
                FBinfo.SetActive(true);
                FBloginBtn.SetActive(false);
                Debug.Log("Fb is logged in");
                // The achievement is reported on every successful login callback, and then
                // UserNameQuery is sent.
                GPGManager.UpdateAchivmentFbsignin();
                //Get Name with User Profile
                FB.API(UserNameQuery, HttpMethod.GET, DesplayUserName);

            }
            else
            {
                FBloginBtn.SetActive(true);
                FBinfo.SetActive(false);
                Debug.Log("Fb is not logged in");
            }
        }

    }
    void DesplayUserName(IResult result)
    {
        if (result.Error == null)
        {
            // The response must contain "first_name", so UserNameQuery has to request that field
            // or this lookup fails.
            UserName.text = result.ResultDictionary["first_name"].ToString();
            PlayerPrefs.SetString("name", UserName.text);
        }
        else
        {
            print(result.Error);
        }
    }
}
