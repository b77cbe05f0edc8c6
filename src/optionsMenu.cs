using UnityEngine;

public class optionsMenu : MonoBehaviour {
	
	private GameObject MainMenuButton;
	private GameObject ResetScoreLabelButton;
	private Transform BackLabel;

	bool SoundIsOn;
	public confirmResetScore resetScoreSprite;
	void Start () {
		MainMenuButton = GameObject.Find("MainMenuButton");
		BackLabel = GameObject.Find ("BackLabel").transform;
		ResetScoreLabelButton = GameObject.Find ("ResetScoreLabelButton");
		// The reset prompt starts hidden and opens only from the reset button.
		resetScoreSprite.DeactivateConfirmResetScore();
	}

	void Update () {
		PressOptionsMenuButtons();
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			// The Android back key arrives as Escape.
			Application.LoadLevel("MainMenu");
		}
	}
	
	void PressOptionsMenuButtons(){
		foreach (Touch touch in Input.touches) {
		Vector3 screenTouch = Camera.main.ScreenToWorldPoint(touch.position);
		Vector2 touchPos = new Vector2(screenTouch.x, screenTouch.y);
			if (touch.phase != TouchPhase.Canceled) {
				if (touch.phase == TouchPhase.Moved) {
					if(MainMenuButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						BackLabel.renderer.material.color = new Color(0,0,0,1);
					}else{
						BackLabel.renderer.material.color = new Color(1,1,1,1);
					}
				}
				if (touch.phase == TouchPhase.Ended){
					// In case of this being pressed, the touch is recognized, 
					// and the area is between the collider bounds, then the button is activated.
					if(ResetScoreLabelButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						// Prompt to confirm reset to the highest score.
						resetScoreSprite.ActivateConfirmResetScore();
					}
					if(MainMenuButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						Application.LoadLevel("MainMenu");
					}
				}
			}
		}
	}
}
