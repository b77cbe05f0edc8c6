/*
 * Runs the main menu scene. Each frame, touches are tested against three button colliders. A label
 * turns black while a finger drags over its button and all labels return to white otherwise.
 * Lifting the finger on a button loads its scene, and Escape quits the application.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {
		
	private GameObject StartGameButton;
	private GameObject StatisticsButton;
	private GameObject OptionsButton;
	private GameObject StartGameLabel;
	private GameObject StatisticsLabel;
	private GameObject OptionsLabel;
	
	/// <summary>
	/// The six objects are looked up by name once. Update depends on all of them existing in the
	/// scene.
	/// </summary>
	void Start () {
		// Start button collider 
		StartGameButton = GameObject.Find("StartButton");
		StatisticsButton = GameObject.Find ("StatisticsButton");
		OptionsButton = GameObject.Find("OptionsButton");
		StartGameLabel = GameObject.Find ("StartOption");
		StatisticsLabel = GameObject.Find ("StatisticsOption");
		OptionsLabel = GameObject.Find ("OptionOption");
		
	}

	void Update () {
		PressMainMenuButtons();

		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
	
	/// <summary>
	/// OverlapPoint returns one collider, and each button is matched by comparing it with that
	/// button's own collider.
	/// </summary>
	void PressMainMenuButtons(){
		foreach (Touch touch in Input.touches) {
		Vector3 screenTouch = Camera.main.ScreenToWorldPoint(touch.position);
		Vector2 touchPos = new Vector2(screenTouch.x, screenTouch.y);
			if (touch.phase != TouchPhase.Canceled) {
				if (touch.phase == TouchPhase.Moved) {
					// Only the first matching button is tinted. The white reset happens only when
					// the finger is over none of them.
					if(StartGameButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						StartGameLabel.transform.renderer.material.color = new Color(0,0,0,1);
					}else if(StatisticsButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						StatisticsLabel.transform.renderer.material.color = new Color(0,0,0,1);
					}else if(OptionsButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						OptionsLabel.transform.renderer.material.color = new Color(0,0,0,1);
					}else{
						StartGameLabel.renderer.material.color = new Color(1,1,1,1);
						StatisticsLabel.renderer.material.color = new Color(1,1,1,1);
						OptionsLabel.renderer.material.color = new Color(1,1,1,1);
					}
				}
				// Scenes load only on the Ended phase, so dragging off a button before lifting the
				// finger activates nothing.
				if (touch.phase == TouchPhase.Ended){
					// In case of this being pressed, the touch is recognized, 
					// and the area is between the collider bounds, then the button is activated.
					if(StartGameButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						Application.LoadLevel("InGame");
					}else if(StatisticsButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						Application.LoadLevel("StatisticsMenu");
					}else if(OptionsButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						Application.LoadLevel("OptionsMenu");
					}
				}
			}
		}
	}
}
