/*
 * Makes Play Games the Social platform and signs in at startup: Start keeps this as Instance,
 * enables saved games, initializes and activates the platform, then calls SignIn.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class GPGsignIn : MonoBehaviour
{
    public static GPGsignIn Instance = null;
	void Start ()
    {
        Instance = this;
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        SignIn();
        
    }
    public void SignIn()
    {
        Social.localUser.Authenticate((bool success) => {
            
            // Printed on every callback, whether or not sign-in succeeded.
            print("Dummy Signed In");
            if (success)
            {
            }
        });
    }


}
