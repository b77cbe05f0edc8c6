/*
 * Shows the saved high score on a statistics screen and turns screen touches into navigation back
 * to the main menu or a score share.
 */
using UnityEngine;

public class statisticsMenu : MonoBehaviour {

	private GameObject MainMenuButton;
	private GameObject FBShareButton;
	private Transform BackLabel;
	private int highScore;
	public GUIElement highScoreNumber;
	


	// Use this for initialization
	void Start () {
		// Font size is a tenth of the smaller screen side, e.g. 800x480 gives min(80, 48) = 48.
		highScoreNumber.guiText.fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width*100/1000),Mathf.FloorToInt(Screen.height*100/1000));

		FBShareButton = GameObject.Find ("ShareScoreLabel");
		MainMenuButton = GameObject.Find ("MainMenuButton");
		BackLabel = GameObject.Find ("BackLabel").transform;
		// The score is read once here, so it stays fixed while this screen is open.
		saveLoad.Load ();
		highScore = saveLoad.highScore;
	}
	
	// Update is called once per frame
	void Update () {
		TextUpdate ();
		PressStatisticsButtons ();
		if (Input.GetKeyDown (KeyCode.Escape))  {
			Application.LoadLevel ("MainMenu");
		}
	}

	void PressStatisticsButtons () {
		foreach (Touch touch in Input.touches) {
			Vector3 wp = Camera.main.ScreenToWorldPoint (touch.position);
			Vector2 touchPos = new Vector2 (wp.x, wp.y);
			// A finger held still over the main-menu button turns the back label black; anywhere
			// else turns it white.
			if (touch.phase == TouchPhase.Stationary) {
				if (MainMenuButton.collider2D == Physics2D.OverlapPoint (touchPos)) {
					BackLabel.transform.renderer.material.color = new Color(0,0,0,1);
				} else {
					BackLabel.renderer.material.color = new Color(1,1,1,1);
				}
			}
			// Actions fire only on release, and at most one per touch.
			if (touch.phase == TouchPhase.Ended) {
				if (MainMenuButton.collider2D == Physics2D.OverlapPoint (touchPos)) {
					Application.LoadLevel ("MainMenu");
				}
				else if (FBShareButton.collider2D == Physics2D.OverlapPoint (touchPos)) {
					ShareScoreOnFacebook.ShareScoreOnFB (highScore);
				}

			}
		}
	}

	void TextUpdate () {
		highScoreNumber.guiText.text = highScore.ToString ();

	}
}
