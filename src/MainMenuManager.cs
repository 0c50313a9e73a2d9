/*
 * Runs the main menu. Start loads the sound and vibration preferences from PlayerPrefs strings
 * into static states that other scripts read, sets the toggle sprites, and shows the Facebook
 * signed-in or signed-out panel. The buttons flip and store those settings, load scenes by build
 * index, or swap the main and settings containers, while Update keeps the menu music volume
 * matched to the sound state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;

public class MainMenuManager : MonoBehaviour {

	public Image Sound;
	public Sprite[] Soundbtn;
	public Image Vibration;
	public Sprite[] Vibrationbtn;
	[SerializeField]
	public static SoundSt soundSt;
	public enum SoundSt{
		On,
		Off,
	}
	[SerializeField]
	public static VibrationSt vibrationSt;
	public enum VibrationSt{
		On,
		Off,
	}
	public bool isFirstTimePlay;
	public AudioSource MainMenuSound;
	public int StageNo;
	public GameObject AdsManager;
	public GameObject CurrentAdsManager;
	public GameObject MainMenuContainer;
	public GameObject SettingsContainer;
	public GameObject FBSignedIn;
	public GameObject FBSignedOut;
	public GameObject UserName;
	// Use this for initialization
	void Start () {

		// Only the exact stored string true counts as a first-time play; any other value, or no
		// value, reads as false.
		isFirstTimePlay = PlayerPrefs.GetString ("firsttime") == "true";
		// A key holding neither true nor false leaves soundSt at its current static value, which
		// is On by default as the first enum member.
		if (PlayerPrefs.GetString ("Sound") == "true") {
			soundSt = SoundSt.On; 
			// In each sprite array, index 0 is the On icon and index 1 is the Off icon.
			Sound.sprite = Soundbtn [0];
		} else if (PlayerPrefs.GetString ("Sound") == "false") {
			soundSt = SoundSt.Off; 
			Sound.sprite = Soundbtn [1];
		}
		if (PlayerPrefs.GetString ("Vib") == "true") {
			vibrationSt = VibrationSt.On; 
			Vibration.sprite = Vibrationbtn [0];
		} else if (PlayerPrefs.GetString ("Vib") == "false") {
			vibrationSt = VibrationSt.Off; 
			Vibration.sprite = Vibrationbtn [1];
		}
		if (FB.IsLoggedIn) 
		{
			FBSignedIn.SetActive (true);
			FBSignedOut.SetActive (false);
			UserName.GetComponent<Text> ().text = PlayerPrefs.GetString ("name");
		} 
		else 
		{
			FBSignedIn.SetActive (false);
			FBSignedOut.SetActive (true);
		}
	}

	public void Soundstfunc(){
		
		if (soundSt == SoundSt.Off) {
			soundSt = SoundSt.On; 
			Sound.sprite = Soundbtn [0];
			PlayerPrefs.SetString ("Sound", "true");
		} else if (soundSt == SoundSt.On) {
			soundSt = SoundSt.Off; 
			Sound.sprite = Soundbtn [1];
			PlayerPrefs.SetString ("Sound", "false");
		}
	}
	public void Vibstfunc(){

		if (vibrationSt == VibrationSt.Off) {
			vibrationSt = VibrationSt.On; 
			Vibration.sprite = Vibrationbtn [0];
			PlayerPrefs.SetString ("Vib", "true");
		} else if (vibrationSt == VibrationSt.On) {
			vibrationSt = VibrationSt.Off; 
			Vibration.sprite = Vibrationbtn [1];
			PlayerPrefs.SetString ("Vib", "false");
		}
	}



	


	public void Play(){


		// With isFirstTimePlay true, a CurrentStage from 3 to 7 loads as that build index (5 loads
		// scene 5), and any other value loads scene 3; with it false, scene 8 loads, the same
		// scene as PlayTutorial.
		if ((PlayerPrefs.GetInt ("CurrentStage") == 3 || PlayerPrefs.GetInt ("CurrentStage") == 4 
			|| PlayerPrefs.GetInt ("CurrentStage") == 5 || PlayerPrefs.GetInt ("CurrentStage") == 6 || PlayerPrefs.GetInt ("CurrentStage") == 7) && isFirstTimePlay == true) {
			// CurrentAdsManager survives the scene load on the first two paths but not on the
			// scene 3 path.
			DontDestroyOnLoad (CurrentAdsManager);
			StageNo = PlayerPrefs.GetInt ("CurrentStage");
			SceneManager.LoadSceneAsync (StageNo);

		} 
		else if(isFirstTimePlay == false){
			DontDestroyOnLoad (CurrentAdsManager);

			SceneManager.LoadSceneAsync(8);
		}
		else{
			SceneManager.LoadSceneAsync (3);
		}


	}
	public void selectstate(){
		
		SceneManager.LoadSceneAsync(2);
	}
	public void PlayTutorial(){
		SceneManager.LoadSceneAsync (8);
	}
	// Update is called once per frame
	void Update () {

		// GetKey is true on every frame the key is held; on Android this calls the activity's
		// moveTaskToBack, which sends the app to the background.
		if( Input.GetKey( KeyCode.Escape ) || Input.GetKey( KeyCode.Menu ) || Input.GetKey( KeyCode.Home) )
		{
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call<bool>("moveTaskToBack", true);
		}
		// The volume is reapplied every frame, so a sound toggle affects the music at once.
		if (soundSt == SoundSt.On) {
			MainMenuSound.volume = 1;

		} 
		else if (soundSt == SoundSt.Off) 
		{
			MainMenuSound.volume = 0;

		}
	}

	public void FBlike()
	{
		Application.OpenURL ("https://www.facebook.com/example.studio.page");
		GPGManager.UpdateAchivmentfblike ();
	}

	public void LoadSurvival()
	{
		SceneManager.LoadSceneAsync (9);
	}

	public void BackToMain()
	{
		MainMenuContainer.SetActive (true);
		SettingsContainer.SetActive (false);
	}

	public void SettingsOpenner()
	{
		MainMenuContainer.SetActive (false);
		SettingsContainer.SetActive (true);
	}
}
