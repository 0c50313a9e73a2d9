/*
 * Shares the player's combined stage score. Each button press recomputes the sum of PlayerPrefs
 * ScoreL1 to ScoreL5, then Fbsharebtn runs the Facebook SDK link share and feed share, opens a
 * feed dialog URL with the score in the caption, and updates a GPGManager achievement. The three
 * shares run back to back without waiting for HandleResult.
 */
using UnityEngine;
using Facebook.Unity;
public class Fbshare : MonoBehaviour {
	public FacebookDelegate<IShareResult> HandleResult;
	public int score;
	string shareLink = "https://developers.facebook.com/";
	string shareTitle = "Link Title";
	string shareDescription = "Link Description";
	string shareImage = "http://i.imgur.com/j4M7vCO.jpg";

	string feedTo = string.Empty;
	string feedLink = "https://www.studio.example/";
	string feedTitle = "Test Title";
	string feedCaption = "Test Caption";
	string feedDescription = "Test Description";
	string feedImage = "https://scontent-sin6-2.xx.fbcdn.net/v/t39.2081-6/c0.0.129.129/p128x128/17629374_426970417658086_8654309116610609152_n.png?oh=ce28f01ce2abf1d2406f25b04019e87f&oe=5A26BAFC";
	string feedMediaSource = string.Empty;
	private string Caption = "Check out My New Score: ";
	private string Description = "Enjoy Fun, free games! Challenge yourself or share with friends. Fun and easy to use games.";
	// Use this for initialization
	void Start () {
		// Missing keys read as 0, so stages not yet played add nothing to the total.
		score = PlayerPrefs.GetInt ("ScoreL1") + PlayerPrefs.GetInt ("ScoreL2") + PlayerPrefs.GetInt ("ScoreL3") + PlayerPrefs.GetInt ("ScoreL4") + PlayerPrefs.GetInt ("ScoreL5");
	}

	public void Fbsharebtn(){
		score = PlayerPrefs.GetInt ("ScoreL1") + PlayerPrefs.GetInt ("ScoreL2") + PlayerPrefs.GetInt ("ScoreL3") + PlayerPrefs.GetInt ("ScoreL4") + PlayerPrefs.GetInt ("ScoreL5");
		// The Uris here are built without a check, so shareLink and shareImage must be valid
		// absolute URIs or the constructor throws.
		FB.ShareLink(
			new System.Uri(shareLink),
			shareTitle,
			shareDescription,
			new System.Uri(shareImage), HandleResult);


		FB.FeedShare (
			feedTo,
			string.IsNullOrEmpty(feedLink) ? null : new System.Uri(feedLink),
			feedTitle,
			feedCaption,
			feedDescription,
			string.IsNullOrEmpty(feedImage) ? null : new System.Uri(feedImage),
			feedMediaSource,
			HandleResult);

		FbsharewithoutSDK ();

		GPGManager.UpdateAchivmentFbshare ();
	}

	public void FbsharewithoutSDK(){
		// Every query value is percent-escaped; with a score of 1200, the caption is the Caption
		// text followed by 1200.
		Application.OpenURL ("https://www.facebook.com/dialog/feed?app_id="+FB.AppId+"&link="+System.Uri.EscapeDataString(feedLink)+"&picture="+ System.Uri.EscapeDataString(feedImage) +"&caption="+System.Uri.EscapeDataString(Caption+score.ToString())+"&description="+System.Uri.EscapeDataString(Description));
	}
}
