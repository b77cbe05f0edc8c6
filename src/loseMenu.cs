/*
 * Shows a game-over screen that stays hidden and inactive until another script calls
 * ActivateLoseMenu, which mainGame.LoseGame does. That call reloads the saved high score and
 * game-over count through saveLoad, turns the sprites and colliders back on and starts a fade-in.
 * While the fade runs, Update advances it each frame. After the fade, Update reads touches, which
 * go back to the main menu, restart the level or share the high score. An interstitial ad is
 * requested on every even game-over count and shown when the plugin raises its loaded event.
 */
using UnityEngine;
using System.Runtime.InteropServices;


public class loseMenu : MonoBehaviour {

	private GameObject MainMenuButton;
	private GameObject RetryButton;
	private GameObject FBShareLabel;
	private GameObject FBShareLogo;
	private GameObject LoseMenuLabel;
	private GameObject HighScoreLabel;
	private GameObject MainMenuLoseLabel;
	private GameObject RetryLoseLabel;
	
	/// <summary>
	/// Text for the high score number. It is not part of the sprite fade, so it stays hidden until
	/// MenuAnimation finishes.
	/// </summary>
	public GUIElement highScoreNumber;
	
	private int highScore;
	private int gameOverCount;
	
	/// <summary>
	/// True while the fade-in runs. Update uses it to choose between animating and reading touches,
	/// so the buttons ignore taps until the menu is fully opaque.
	/// </summary>
	private bool activateProcess;
	
	/// <summary>
	/// Alpha added per frame. At 0.006, starting from 0, it takes 167 frames to reach 1.
	/// </summary>
	private float transVariation;

	private const string AD_UNIT_ID = "YOUR_AD_UNIT_ID";
	private const string INTERSTITIAL_UNIT_ID = "YOUR_INTERSTITIAL_UNIT_ID";

	private AdMobPlugin Admob;
	
	void Start () {
		// Disabling here calls OnDisable, which detaches the interstitial handler until
		// ActivateLoseMenu enables the component again.
		this.enabled = false;
		this.transform.renderer.enabled = false;
		activateProcess = false;
		transVariation = 0.006f;
		
		// Integer math picks the smaller screen side. For example, 1280x720 gives min(128, 72) =
		// 72.
		highScoreNumber.guiText.fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * 100 / 1000), Mathf.FloorToInt(Screen.height * 100 / 1000));

		//GameObject init
		FBShareLabel = GameObject.Find("ShareScoreLabel");
		FBShareLogo = GameObject.Find("FacebookLogo");
		LoseMenuLabel = GameObject.Find("GameOverMenuLabel");
		HighScoreLabel = GameObject.Find("HighScoreFontLose");
		MainMenuButton = GameObject.Find("LoseMenuButton");
		MainMenuLoseLabel = GameObject.Find("MenuLose");
		RetryButton = GameObject.Find("LoseRestartButton");
		RetryLoseLabel = GameObject.Find("RetryLose");
		
		//Not visible GUIElements
		FBShareLabel.renderer.enabled = false;
		FBShareLabel.collider2D.enabled = false;
		FBShareLogo.renderer.enabled = false;
		LoseMenuLabel.renderer.enabled = false;
		HighScoreLabel.renderer.enabled = false;
		this.highScoreNumber.guiText.enabled = false;
		this.MainMenuButton.transform.renderer.enabled = false;
		this.MainMenuButton.collider2D.enabled = false;
		this.MainMenuLoseLabel.renderer.enabled = false;
		this.RetryButton.transform.renderer.enabled = false;
		this.RetryButton.collider2D.enabled = false;
		this.RetryLoseLabel.renderer.enabled = false;

		// The AdMobPlugin must be on the same GameObject, because Start calls it right away and
		// RequestInterstitial uses it later.
		Admob = this.GetComponent<AdMobPlugin>();
		Admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER , false, INTERSTITIAL_UNIT_ID, false);
	}

	void Update () {
		
		if(activateProcess){
			MenuAnimation();
		}else{
			PressLoseMenuButtons();
		}
	}
	
	/// <summary>
	/// mainGame.LoseGame saves the incremented game-over count before calling this, so the count
	/// loaded below already includes this loss.
	/// </summary>
	public void ActivateLoseMenu(){
		// Alpha is zeroed in the same call that enables the renderers, so the elements first draw
		// fully transparent.
		InitAnimation();
		activateProcess = true;
		this.enabled = true;
		this.transform.renderer.enabled = true;
		
		saveLoad.Load();
		highScoreNumber.guiText.text = saveLoad.highScore.ToString();
		highScore = saveLoad.highScore;
		gameOverCount = saveLoad.gameOverCount;
		
		FBShareLabel.renderer.enabled = true;
		FBShareLabel.collider2D.enabled = true;
		FBShareLogo.renderer.enabled = true;
		LoseMenuLabel.renderer.enabled = true;
		HighScoreLabel.transform.renderer.enabled = true;
		MainMenuButton.transform.renderer.enabled = true;
		MainMenuButton.collider2D.enabled = true;
		MainMenuLoseLabel.transform.renderer.enabled = true;
		RetryLoseLabel.transform.renderer.enabled = true;
		RetryButton.transform.renderer.enabled = true;
		RetryButton.collider2D.enabled = true;
		
		// A count of 4 requests an ad and a count of 3 does not, so an ad is shown at most every
		// other game over.
		if((gameOverCount % 2) == 0){
			Admob.RequestInterstitial();
		}
	}
	
	private void InitAnimation(){
		// One color, taken from this object's material, is given to every element, so they all
		// share its tint as well as its alpha.
		Color alpha = this.renderer.material.color;
		alpha.a = 0;
		
		this.renderer.material.color = alpha;
		FBShareLabel.renderer.material.color = alpha;
		FBShareLogo.renderer.material.color = alpha;
		LoseMenuLabel.renderer.material.color = alpha;
		HighScoreLabel.renderer.material.color = alpha;
		MainMenuButton.renderer.material.color = alpha;
		MainMenuLoseLabel.renderer.material.color = alpha;
		RetryLoseLabel.renderer.material.color = alpha;
		RetryButton.renderer.material.color = alpha;
	}
	
	private void MenuAnimation(){
		// The fade ends on the first frame the alpha is at least 1. That frame reveals the number
		// and hands Update over to touch handling.
		if (this.renderer.material.color.a < 1){
			Color alpha = this.renderer.material.color;
			alpha.a += transVariation;
			
			this.renderer.material.color = alpha;
			FBShareLabel.renderer.material.color = alpha;
			FBShareLogo.renderer.material.color = alpha;
			LoseMenuLabel.renderer.material.color = alpha;
			HighScoreLabel.renderer.material.color = alpha;
			MainMenuButton.renderer.material.color = alpha;
			MainMenuLoseLabel.renderer.material.color = alpha;
			RetryLoseLabel.renderer.material.color = alpha;
			RetryButton.renderer.material.color = alpha;
		}else{
			this.highScoreNumber.guiText.enabled = true;
			activateProcess = false;
		} 
	}
	
	private void PressLoseMenuButtons(){
		foreach (Touch touch in Input.touches) {
		// Touch positions are turned into world points so Physics2D.OverlapPoint can test them
		// against the 2D colliders.
		Vector3 screenTouch = Camera.main.ScreenToWorldPoint(touch.position);
		Vector2 touchPos = new Vector2(screenTouch.x, screenTouch.y);
			if (touch.phase != TouchPhase.Canceled) {
				// While a finger drags over a button, its label turns black. Dragging anywhere
				// else turns both labels back to white.
				if (touch.phase == TouchPhase.Moved) {
					if(MainMenuButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						MainMenuLoseLabel.transform.renderer.material.color = new Color(0,0,0,1);
					}else if(RetryButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						RetryLoseLabel.transform.renderer.material.color = new Color(0,0,0,1);
					}else{
						MainMenuLoseLabel.renderer.material.color = new Color(1,1,1,1);
						RetryLoseLabel.renderer.material.color = new Color(1,1,1,1);
					}
				}
				if (touch.phase == TouchPhase.Ended){
					// In case of this being pressed, the touch is recognized, 
					// and the area is between the collider bounds, then the button is activated.
					if(MainMenuButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						Application.LoadLevel("MainMenu");	
					}else if(RetryButton.collider2D == Physics2D.OverlapPoint(touchPos)){
						// Reloading the current scene starts a new game.
						Application.LoadLevel(Application.loadedLevel);
					}else if(FBShareLabel.collider2D == Physics2D.OverlapPoint(touchPos)){
						ShareScoreOnFacebook.ShareScoreOnFB(highScore);
					}
				}
			}
		}
	}
	
	private void TextUpdate(){
		highScoreNumber.guiText.text = highScore.ToString();
	}

	/// <summary>
	/// Subscribed only while the component is enabled, so HandleInterstitialLoaded runs only while
	/// the menu is active.
	/// </summary>
	void OnEnable(){
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}
	
	void OnDisable(){
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}

	void HandleInterstitialLoaded(){
		Admob.ShowInterstitial();
	}
}
