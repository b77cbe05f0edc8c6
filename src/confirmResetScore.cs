using UnityEngine;

/// <summary>
/// Prompt that asks before the high score is reset. optionsMenu opens it from ResetScoreLabelButton.
/// </summary>
public class confirmResetScore : MonoBehaviour {

	private GameObject YesButton;
	private GameObject NoButton;

	// Found here, not in Start: optionsMenu's Start may hide the prompt before this Start runs.
	void Awake () {
		YesButton = GameObject.Find("ResetYesButton");
		NoButton = GameObject.Find("ResetNoButton");
	}

	// The component is enabled only while the prompt shows, so touches are read only then.
	void Update () {
		foreach (Touch touch in Input.touches) {
		Vector3 screenTouch = Camera.main.ScreenToWorldPoint(touch.position);
		Vector2 touchPos = new Vector2(screenTouch.x, screenTouch.y);
			if (touch.phase == TouchPhase.Ended){
				if(YesButton.collider2D == Physics2D.OverlapPoint(touchPos)){
					// The game-over count stays as it was saved.
					saveLoad.Load();
					saveLoad.Save(0, saveLoad.gameOverCount);
					DeactivateConfirmResetScore();
				}else if(NoButton.collider2D == Physics2D.OverlapPoint(touchPos)){
					DeactivateConfirmResetScore();
				}
			}
		}
	}

	public void ActivateConfirmResetScore () {
		enabled = true;
		renderer.enabled = true;
		YesButton.renderer.enabled = true;
		YesButton.collider2D.enabled = true;
		NoButton.renderer.enabled = true;
		NoButton.collider2D.enabled = true;
	}

	public void DeactivateConfirmResetScore () {
		enabled = false;
		renderer.enabled = false;
		YesButton.renderer.enabled = false;
		YesButton.collider2D.enabled = false;
		NoButton.renderer.enabled = false;
		NoButton.collider2D.enabled = false;
	}
}
