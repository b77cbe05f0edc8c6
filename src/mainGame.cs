using UnityEngine;


/// <summary>
/// Runs a round. Every child transform is a tappable button and needs a renderer and a Collider2D.
/// </summary>
public class mainGame : MonoBehaviour {
	private Transform[] buttons;
	
	//Lifes transforms
	private Transform lives1X;
	private Transform lives2X;
	private Transform lives3X;
	
	//GUIElement for the points showing at the top.
	public GUIElement scoreText;
	// GUIElement for the count down timer in the middle of the screen.
	public GUIElement countDownText;
	
	private int nowButton;
	private float transpVariation;
	private int lastButton;
	
	// Delay between the spawn of new buttons.
	private float delayVariation;
	private double delay;
	private double delayModifier;
	private double maxDelayModifier;
	
	private int score;
	private int liveQuantity;
	
	// Score for the highscore at the end of the game.
	private int highScore;
	private int gameOverCount;
	
	private float countDownInitialTime;
	
	// To control the phases of the game and the prompts of each menu.
	private bool gamePaused;
	private bool gameLost;
	private bool activeCountdown;
	private int countDownSecond;
	
	private double transparencyLimit;
	
	// For bringing the menus (pause, lose) in this script and activate them from here.
	public pauseMenu pauseMenuSprite;
	public loseMenu loseMenuSprite;
	
	//Activation of pausemenu by pressing the pause button.
	private GameObject pauseButton;
	
	private AudioSource[] audioSFXs;
	private AudioSource buttonTapSFX;
	private AudioSource buttonFailSFX;
	
	void Start () {
		gameOverCount = 0;
		score = 0;
		nowButton = 0;
		lastButton = 0;
		transpVariation = 0.001f;
		transparencyLimit = 0.5;
		// Delay drops by delayModifier each frame. The first spawn comes after 400 / 5 = 80
		// frames.
		delay = 400;
		delayModifier = 5;
		maxDelayModifier = 30;
		delayVariation = 0.075f;
		liveQuantity = 3;
		
		gamePaused = false;
		gameLost = false;
		activeCountdown = false;
		countDownSecond = 3;
		
		audioSFXs = this.GetComponents<AudioSource>();
		buttonTapSFX = audioSFXs[0];
		buttonFailSFX = audioSFXs[1];
		
		saveLoad.Load();
		highScore = saveLoad.highScore;
		gameOverCount = saveLoad.gameOverCount;
		
		countDownText.guiText.enabled = false;
		
		scoreText.guiText.fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * 100 / 1000), Mathf.FloorToInt(Screen.height * 100 / 1000));
		countDownText.guiText.fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * 250 / 1000), Mathf.FloorToInt(Screen.height * 250 / 1000));
		
		pauseButton = GameObject.Find("PauseMenuButton");
		
		lives1X = GameObject.Find("LostLive1").transform;
		lives2X = GameObject.Find("LostLive2").transform;
		lives3X = GameObject.Find("LostLive3").transform;
		
		lives1X.renderer.enabled = false;
		lives2X.renderer.enabled = false;
		lives3X.renderer.enabled = false;
		
		buttons = new Transform[this.transform.childCount];
		
		int i = 0;
		foreach (Transform child in this.transform){
			buttons[i] = child;
			buttons[i].gameObject.renderer.enabled = false;

			i++;
		}
	}

	void Update () {
		TextUpdate();
		if(activeCountdown){
			ContinueCountdown();
		}
		if(!gamePaused && !gameLost && !activeCountdown){
			if(delay <= 0){
					ResetDelay();
					ActivateButton();
					DecreaseTouchDelay();
			}else{
				UpdateDelay();
			}
			if(Input.GetKeyDown(KeyCode.Escape)){
				PauseGame();
			}
			PressAButton();
			DeActivateResetButtons();
			
			// This must run after DeActivateResetButtons. A button that fell below 0.5 this frame
			// would otherwise be reset to alpha 1 on the next call before the timeout is seen.
			TimeoutButton();
			
			// Reaching zero lives here also stops further play, because gameLost is set.
			if(liveQuantity <= 0){
				LoseGame();
			}
		}else if(gamePaused){
			// PauseActive reports whether the pause menu is still open. Resuming always goes
			// through the 3-second countdown.
			gamePaused = pauseMenuSprite.PauseActive();
			if(!gamePaused){
				ActivateCountdown();
			}
		}
	}
	
	private void UpdateDelay(){
		delay -= delayModifier;
	}
	
	private void ResetDelay(){
		// Later spawns restart from 300. delayModifier grows 0.075 per spawn up to 30, so the gap
		// shrinks from 60 frames to 10 after about 334 spawns.
		delay = 300;
		if (delayModifier < maxDelayModifier){
			delayModifier += delayVariation;
		}
	}
	
	// The longer you have played, the faster the buttons vanish.
	private void DecreaseTouchDelay(){
		if (transpVariation < 0.01f){
			// The step shrinks as the score rises: 0.001 at score 0, 0.0001 at score 9. Growth
			// stops once it passes 0.01.
			transpVariation+=0.001f/(score+1);	
		}
	}
	
	private void ActivateButton(){
		do{
			nowButton = Random.Range(0,this.transform.childCount);
		}while(lastButton == nowButton && buttons[nowButton].gameObject.renderer.enabled);
		buttons[nowButton].gameObject.renderer.enabled = true;
		lastButton = nowButton;
	}
	
	//Fading the visible buttons, and resetting the transparency of the others.
	private void DeActivateResetButtons(){
		for (int i = 0; i < this.transform.childCount; i++){
			Color alpha = buttons[i].gameObject.renderer.material.color;
			if (buttons[i].gameObject.renderer.enabled){
				// A visible button fades from 1 toward 0.5. At 0.001 per frame that takes 500
				// frames.
				if(buttons[i].gameObject.renderer.material.color.a > transparencyLimit){
					alpha.a = alpha.a - transpVariation;
				}else{
					alpha.a = 1;
				}
			}else{
				alpha.a = 1;
			}
			buttons[i].gameObject.renderer.material.color = alpha;
		}	
	}
	
	void PressAButton(){
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Ended){
				Vector3 screenTouch = Camera.main.ScreenToWorldPoint(touch.position);
				Vector2 touchPos = new Vector2(screenTouch.x, screenTouch.y);
				for(int j = 0; j < this.transform.childCount; j++){
	 				// Tapping a hidden button costs a life just like a timeout does.
	 				if(buttons[j].collider2D == Physics2D.OverlapPoint(touchPos)){
						if(buttons[j].gameObject.renderer.enabled){
							buttons[j].gameObject.renderer.enabled = false;
							buttonTapSFX.Play();
							increaseScore();
						}else{
							buttonFailSFX.Play();
							LoseLife();
						}
					}
				}
				if(pauseButton.collider2D == Physics2D.OverlapPoint(touchPos)){
					PauseGame();
				}
			}
		}
	}
	
	private void increaseScore(){
		score+=1;
	}
	
	private void TextUpdate(){
		scoreText.guiText.text = score.ToString();
		if(activeCountdown){
			countDownText.guiText.text = countDownSecond.ToString();
		}
	}
	
	private void TimeoutButton(){
		for (int i = 0; i < this.transform.childCount; i++){
			if(buttons[i].gameObject.renderer.material.color.a < transparencyLimit){
				buttonFailSFX.Play();
				LoseLife();
			}
		}
	}
	
	private void LoseLife(){
		liveQuantity= liveQuantity-1;
		// Markers appear in reverse. The first lost life shows lives3X and the last shows lives1X.
		switch(liveQuantity){
			case 0:
				//This live is not visible, and it will appear when it is lost.
				lives1X.renderer.enabled = true;
			break;
			case 1:
				lives2X.renderer.enabled = true;
			break;
			case 2:
				lives3X.renderer.enabled = true;
			break;
		}
		if(liveQuantity > 0){
			ActivateCountdown();
		}
		// All buttons are hidden after a lost life. Their alpha returns to 1 on the next fade
		// pass.
		ResetButtons();
	}
	
	private void PauseGame(){
		// When paused meaning the player exits the game, it will check if the score obtained is the new high,
		// if it is, it will save it and use this score for the score count during the session.
		if(score > highScore){
			highScore = score;
			// Saving here keeps a new high score even if the player leaves from the pause menu.
			saveLoad.Save(highScore, gameOverCount);
		}
		gamePaused = true;
		pauseMenuSprite.ActivatePauseMenu();
	}
	
	private void LoseGame(){
		// When Losing meaning the player lost all lifes, the score obtained is checked if it is the new high,
		// if it is, it will save it and use this score for the score count during the session.
		// It also activates the Lose Menu Sprite.
		if(score > highScore){
			highScore = score;
			saveLoad.Save(highScore, gameOverCount);
		}
		// The count is saved before the lose menu loads it to decide on the interstitial.
		gameOverCount += 1;
		saveLoad.Save(highScore, gameOverCount);
		gameLost = true;
		loseMenuSprite.ActivateLoseMenu();	
	}
	
	private void ActivateCountdown(){
		activeCountdown = true;
		countDownSecond = 3;
		countDownText.guiText.enabled = true;
		countDownInitialTime = Time.time;
	}
	
	// Count down used after resuming from the pause menu or losing a life.
	private void ContinueCountdown(){
		// Shows 3, 2 and 1 for one second each of Time.time, then resumes play.
		if((Time.time - countDownInitialTime) >= 3){
			activeCountdown = false;
			countDownText.guiText.enabled = false;
		}else if((Time.time - countDownInitialTime) >= 2){
			countDownSecond = 1;
		}else if((Time.time - countDownInitialTime) >= 1){
			countDownSecond = 2;
		}else if((Time.time - countDownInitialTime) >= 0){
			countDownSecond = 3;
		}
	}
	
	private void ResetButtons(){
		for (int i = 0; i < buttons.Length; i++){
			buttons[i].gameObject.renderer.enabled = false;
		}
	}
}
