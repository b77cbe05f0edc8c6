/*
 * Shows and hides a touch-driven pause overlay of three buttons, five labels and a high-score
 * text, all found by scene object name in Start. Start hides everything and disables this
 * component, so Update runs only after ActivatePauseMenu turns it on, loads the saved high score
 * and reveals the overlay. While enabled, each frame's touches are hit-tested against the button
 * colliders: held touches darken a label, and released touches load the main menu, reload the
 * level or hide the menu.
 */
using UnityEngine;

public class pauseMenu : MonoBehaviour {


	private GameObject MainMenuButton;
	private GameObject RetryButton;
	private GameObject ContinueButton;
	
	private GameObject PauseMenuLabel;
	private GameObject HighScoreLabel;
	private GameObject MainMenuLabel;
	private GameObject RetryLabel;
	private GameObject ContinueLabel;

	private bool pausedGame;	
	private int highScore;

	public GUIElement highScoreNumber;
	// Use this for initialization
	void Start () {
		// Disabling the component stops Update, so touches are ignored until ActivatePauseMenu
		// enables it again.
		enabled = false;
		renderer.enabled = false;
		pausedGame = false;
		// GameObject.Find returns null for names it cannot match among active objects, so these
		// names must exist in the scene or the renderer accesses below throw.
		MainMenuButton = GameObject.Find("PauseMainMenuButton");
		RetryButton = GameObject.Find("PauseRestartButton");
		ContinueButton = GameObject.Find("PauseContinueButton");

		PauseMenuLabel = GameObject.Find("PauseMenuLabel");
		HighScoreLabel = GameObject.Find("HighScoreFontPause");
		MainMenuLabel = GameObject.Find("MenuPause");
		RetryLabel = GameObject.Find("RetryPause");
		ContinueLabel = GameObject.Find("ContinuePause");

		
		// Font size is a tenth of the shorter screen side; at 800x480 this gives min(80, 48) = 48,
		// using integer division after the multiply.
		highScoreNumber.guiText.fontSize = Mathf.Min( Mathf.FloorToInt(Screen.width * 100 / 1000), Mathf.FloorToInt(Screen.height * 100 / 1000) );
		
		 
		PauseMenuLabel.renderer.enabled = false;
		HighScoreLabel.renderer.enabled = false;
		MainMenuLabel.renderer.enabled = false;
		RetryLabel.renderer.enabled = false;
		ContinueLabel.renderer.enabled = false;
		highScoreNumber.guiText.enabled = false;

		MainMenuButton.transform.renderer.enabled = false;
		MainMenuButton.collider2D.enabled = false;
		RetryButton.transform.renderer.enabled = false;
		RetryButton.collider2D.enabled = false;
		ContinueButton.transform.renderer.enabled = false;
		ContinueButton.collider2D.enabled = false;
	
	}
	// Update is called once per frame
	void Update () {	
		PressPauseMenuButtons();
	}
	public void ActivatePauseMenu ()
	{
		
		enabled = true;
		renderer.enabled = true;
		
		// Reloading on every activation makes the text show the latest stored high score.
		saveLoad.Load ();
		highScoreNumber.guiText.text = saveLoad.highScore.ToString ();
		
		PauseMenuLabel.renderer.enabled = true;
		HighScoreLabel.renderer.enabled = true;
		MainMenuLabel.renderer.enabled = true;
		RetryLabel.renderer.enabled = true;
		ContinueLabel.renderer.enabled = true;
		highScoreNumber.guiText.enabled = true;

		MainMenuButton.transform.renderer.enabled = true;
		MainMenuButton.collider2D.enabled = true;
		RetryButton.transform.renderer.enabled = true;
		RetryButton.collider2D.enabled = true;
		ContinueButton.transform.renderer.enabled = true;
		ContinueButton.collider2D.enabled = true;
		// This flag is what PauseActive reports to callers.
		pausedGame = true;
	}
	public void DeactivatePauseMenu ()
	{
		enabled = false;
		renderer.enabled = false;
		
		
		PauseMenuLabel.renderer.enabled = false;
		HighScoreLabel.renderer.enabled = false;
		MainMenuLabel.renderer.enabled = false;
		RetryLabel.renderer.enabled = false;
		ContinueLabel.renderer.enabled = false;
		highScoreNumber.guiText.enabled = false;

		MainMenuButton.transform.renderer.enabled = false;
		MainMenuButton.collider2D.enabled = false;
		RetryButton.transform.renderer.enabled = false;
		RetryButton.collider2D.enabled = false;
		ContinueButton.transform.renderer.enabled = false;
		ContinueButton.collider2D.enabled = false;
		pausedGame = false;
	}
	void PressPauseMenuButtons ()
	{		
			foreach(Touch touch in Input.touches)
			{
				// get the screen position and convert it to a world position
				Vector3 pos = Camera.main.ScreenToWorldPoint(touch.position);
				// create the 2D vector for the point example
					Vector2 touchPos = new Vector2(pos.x, pos.y);
				
			
				// The else-if chain darkens at most one label per touch, and a held touch over no
				// button resets all three labels to white.
				if(touch.phase == TouchPhase.Stationary)
				{				
					if (MainMenuButton.collider2D == Physics2D.OverlapPoint(touchPos))
					{
						MainMenuLabel.transform.renderer.material.color = new Color(0.0f, 0.0f, 0.0f, 1f);
					}
					
					else if (RetryButton.collider2D == Physics2D.OverlapPoint(touchPos))
					{
						RetryLabel.transform.renderer.material.color = new Color(0.0f, 0.0f, 0.0f, 1f);
					}
					
					else if (ContinueButton.collider2D == Physics2D.OverlapPoint(touchPos))
					{
						ContinueLabel.transform.renderer.material.color = new Color(0.0f, 0.0f, 0.0f, 1f);
					}
					else
					{
						MainMenuLabel.renderer.material.color = new Color(1f, 1f, 1f, 1f);
						RetryLabel.renderer.material.color = new Color(1f, 1f, 1f, 1f);
						ContinueLabel.renderer.material.color = new Color(1f, 1f, 1f, 1f);
					}
				}
				// Actions fire on release, so lifting the finger off a button's collider commits
				// the choice.
				if (touch.phase == TouchPhase.Ended)
				{				
					if (MainMenuButton.collider2D == Physics2D.OverlapPoint(touchPos))
					{
						Application.LoadLevel("MainMenu");
					}
					
					if (RetryButton.collider2D == Physics2D.OverlapPoint(touchPos))
					{
					// Reloads the current scene by its index, restarting it.
					Application.LoadLevel(Application.loadedLevel);
					}
					
					if (ContinueButton.collider2D == Physics2D.OverlapPoint(touchPos))
					{
					// The label is reset here because deactivation stops Update, which would
					// otherwise leave it dark the next time the menu opens.
					DeactivatePauseMenu();
					ContinueLabel.renderer.material.color = new Color(1f, 1f, 1f, 1f);
					}
				}
			}
	}

	void TextUpdate ()
	{
		highScoreNumber.guiText.text = highScore.ToString ();
	}

	/// <summary>
	/// True from ActivatePauseMenu until DeactivatePauseMenu runs, including the Continue button.
	/// </summary>
	public bool PauseActive ()
	{
		return pausedGame ;
	}
}
