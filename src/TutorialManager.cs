/*
 * Runs the tutorial as a linear state machine. Each frame, Update checks only the condition for
 * the current TutorialState. Once that condition holds, it moves to the next state, changes the
 * instruction text and hint images, flashes the well-done text, and plays FX if sound is on. The
 * first two steps read the horizontal axis, and later steps wait on public flags set outside
 * Update. The last step saves a firsttime preference and then loads scene index 1 after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
public class TutorialManager : MonoBehaviour {

	/// <summary>
	/// Update advances at most one state per frame, so steps are completed in enum order and none
	/// are skipped.
	/// </summary>
	public TutorialState tutorialstate;
	/// <summary>
	/// Movement flags read by the jump, double jump, crouch and stand steps.
	/// </summary>
	public bool isJumping;
	public bool isDoubleJumping;
	public bool isCrouching;
	public bool isStandingUp;
	public bool isabletoFire;
	/// <summary>
	/// This class never clears these progress flags, so once one is true it stays true.
	/// </summary>
	public bool haskilledfirstenemy;
	public bool haskilledtowerenemy;
	public bool hasmovedtotowerenemy;
	public bool haskilledlastenemy;
	public Image leftarrow;
	public Image rightarrow;
	public Image aiming;
	public SpriteRenderer goforward;
	public Image crouch;
	public Image jump;
	public Image shoot;
	public Image grenade;
	public Text Tutorial;
	public Text Welldone;
	public AudioSource FX;
	/// <summary>
	/// Completed has no branch in Update, so reaching it ends all tutorial checks.
	/// </summary>
	public enum TutorialState
	{
		rightmovement,
		leftmovement,
		jump,
		doublejump,
		crouch,
		standup,
		gotopoint,
		firing,
		aiming,
		crouch_aiming,
		grenade_explosion,
		Completed
	}
	// Use this for initialization
	void Start () {
		tutorialstate=TutorialState.rightmovement;
		Tutorial.text="Move right";
	}
	/// <summary>
	/// Shows Welldone in place of Tutorial for a moment. timeScale drops to 0.1 and WaitForSeconds
	/// counts scaled time, so the 0.1 s wait lasts about one real second.
	/// </summary>
	public IEnumerator instructioncomplete()
	{
		Time.timeScale=0.1f;		
		Tutorial.enabled=false;
		Welldone.enabled=true;
		yield return new WaitForSeconds (0.1f);		
		Tutorial.enabled=true;
		Welldone.enabled=false;
		Time.timeScale=1f;
	}
	// Update is called once per frame
	void Update () {
		if(tutorialstate==TutorialState.rightmovement)
		{
			if(CrossPlatformInputManager.GetAxis("Horizontal") >0)
			{
				StartCoroutine (instructioncomplete());
				// The state changes in the same frame, so this branch fires once while the
				// coroutine it started keeps running.
				tutorialstate=TutorialState.leftmovement;
				Tutorial.text="Move left";
				rightarrow.enabled=false;
				leftarrow.enabled=true;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.leftmovement)
		{
			if(CrossPlatformInputManager.GetAxis("Horizontal") < 0)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.jump;
				Tutorial.text="Press Once to Jump";
				leftarrow.enabled=false;
				jump.enabled=true;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.jump)
		{
			// The first Jump call sets isJumping. The second clears it and sets isDoubleJumping,
			// which the next step waits for.
			if(isJumping==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.doublejump;
				Tutorial.text="Press Twice to Jump x2";
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.doublejump)
		{
			if(isDoubleJumping==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.crouch;
				Tutorial.text="Press Once to go Crouch";
				jump.enabled=false;
				crouch.enabled=true;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.crouch)
		{
			// Crouch sets isCrouching on the first call and isStandingUp on the next, which covers
			// this step and the following one.
			if(isCrouching==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.standup;
				Tutorial.text="Press Once to stand";
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.standup)
		{
			if(isStandingUp==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.gotopoint;
				Tutorial.text="Go to the point";
				crouch.enabled=false;
				aiming.enabled=false;
				goforward.enabled=true;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.gotopoint)
		{
			// isabletoFire is set when the player enters the trigger object named Target (1).
			if(isabletoFire==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.firing;
				Tutorial.text="Press to Fire";
				aiming.enabled=false;
				shoot.enabled=true;
				goforward.enabled=false;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.firing)
		{
			if(haskilledfirstenemy==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.aiming;
				Tutorial.text="Go to the point Downside and Crouch";
				aiming.enabled=true;
				shoot.enabled=true;
				crouch.enabled=true;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.aiming)
		{
			if(hasmovedtotowerenemy==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.crouch_aiming;
				Tutorial.text="Use Joystick to aim and press the button";
				aiming.enabled=true;
				shoot.enabled=true;
				crouch.enabled=true;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate == TutorialState.crouch_aiming)
		{
			if(haskilledtowerenemy==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.grenade_explosion;
				Tutorial.text="tap to throw a grenade";				
				aiming.enabled=true;
				shoot.enabled=false;
				crouch.enabled=false;
				grenade.enabled=true;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
			}
		}
		else if(tutorialstate==TutorialState.grenade_explosion)
		{
			if(haskilledlastenemy==true)
			{
				StartCoroutine (instructioncomplete());
				tutorialstate=TutorialState.Completed;							
				Tutorial.text="You  have  completed  the  tutorial";
				aiming.enabled=true;
				shoot.enabled=false;
				crouch.enabled=false;
				grenade.enabled=true;
				if(MainMenuManager.soundSt==MainMenuManager.SoundSt.On)
				{
					FX.Play();
				}
				// Written as the string true before the delayed scene load begins.
				PlayerPrefs.SetString("firsttime", "true");
				StartCoroutine (movetomainmenu());
			}
		}
	}
	/// <summary>
	/// Starts in the same frame as instructioncomplete, so it begins at 0.1 timeScale. The first
	/// 0.1 scaled seconds take about one real second, so the load starts roughly 3.9 real seconds
	/// later.
	/// </summary>
	IEnumerator movetomainmenu()
	{
		yield return new WaitForSeconds(3f);
		SceneManager.LoadSceneAsync(1);
	}
	/// <summary>
	/// Clears the four movement flags so that each Jump or Crouch call leaves exactly one of them
	/// set.
	/// </summary>
	public void AllFalse()
	{
		isJumping = false;
		isDoubleJumping = false;
		isCrouching = false;
		isStandingUp = false;
	}
	/// <summary>
	/// After a double jump, isJumping is false, so the next call sets isJumping again.
	/// </summary>
	public void Jump()
	{
		if(isJumping ==true)
		{
			AllFalse();

			isDoubleJumping = true;
		}
		else
		{
			AllFalse();

			isJumping = true;
		}
	}
	/// <summary>
	/// A Jump between two Crouch calls clears isCrouching, so the second Crouch crouches again
	/// instead of standing.
	/// </summary>
	public void Crouch()
	{
		if(isCrouching==true)
		{
			AllFalse();

			isStandingUp = true;
		}
		else
		{
			AllFalse();

			isCrouching = true;
		}
	}
}
