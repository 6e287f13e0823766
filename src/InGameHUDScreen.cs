/*
 * Builds the in-game score labels and a pool of ten reward labels at runtime, then updates them
 * from messages rather than direct calls. Start creates the labels, subscribes to score and reward
 * messages, loads the stored best score and hides everything; Show and Hide do nothing until Start
 * has run. Each reward message takes the next pooled label in turn and stacks it under the
 * previous one if that one is still visible. The label then floats upward and fades out, and a
 * tween callback deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;
using CyleLio;
using Holoville.HOTween;

public class InGameHUDScreen : MonoBehaviour {
	private GameObject score;
	private Text scoreText;
	private GameObject bestScore;
	private Text bestScoreText;

	/// <summary>
	/// Round-robin index into the reward pools; it starts above zero because ShowRewardUI also
	/// reads slot (index-1) % 10, and in C# -1 % 10 is -1, which would be out of range on the first
	/// reward.
	/// </summary>
	private int currentRewardTextUsing = 5;
	/// <summary>
	/// Both arrays hold parallel views of the same ten labels, filled by index in Start.
	/// </summary>
	private RectTransform[] rewardTextRectTransforms 	= new RectTransform[10];
	private Text[] rewardTextText						= new Text[10];

	/// <summary>
	/// Tints passed to ShowRewardUI by the reward handlers below, one per kind of reward.
	/// </summary>
	private Color scoreLowColor 	= new Color(0.9843137f, 0.6901961f, 0.2509804f);
	private Color scoreMedColor 	= new Color(0.96862745f, 0.5803922f, 0.11764706f);
	private Color scoreHighColor	= new Color(0.94509804f, 0.3529412f, 0.16078432f);
	private Color scoreMaxColor		= new Color(0.9372549f, 0.25490198f, 0.21176471f);

	void Start () {
		TextConfig cfg		 	= new TextConfig();

		// One TextConfig is reused for every label, so fields not set again, such as font name and
		// size, carry over from the previous label.
		cfg.name 				= "Score_txt";
		cfg.width				= 1136;
		cfg.height				= 100;
		cfg.anchor				= new Vector2(0f, 1f);
		cfg.position			= new Vector2(10f, -10f);
		cfg.fontName			= "pixelmix";
		cfg.fontSize			= 32;
		cfg.text				= "SCORE: 0000";
		score 					= UIFactory.CreateText(cfg, gameObject);
		scoreText				= score.GetComponent<Text>();

		cfg.text				= "BEST: 0000";
		cfg.name 				= "BestScore_txt";
		cfg.width				= 1136;
		cfg.height				= 100;
		cfg.anchor				= new Vector2(1f, 1f);
		// Right-aligned and anchored to the top-right corner, with a 10-pixel inset that mirrors
		// the score label.
		cfg.align				= TextAnchor.UpperRight;
		cfg.position			= new Vector2(-10f, -10f);
		bestScore 				= UIFactory.CreateText(cfg, gameObject);
		bestScoreText			= bestScore.GetComponent<Text>();

		Messenger.AddListener<int>("UpdateScore", UpdateScore);
		Messenger.AddListener<int>("UpdateBestScore", UpdateBestScore);
		Messenger.AddListener<int>("Orbit", Orbit);
		Messenger.AddListener("RocketNearMiss", RocketNearMiss);
		Messenger.AddListener("MinSpeedOrbit", MinSpeedOrbit);
		Messenger.AddListener("MaxSpeedOrbit", MaxSpeedOrbit);

		// Shows the saved best, defaulting to 0 so the label reads BEST: 0000 on a first run.
		UpdateBestScore(PlayerPrefs.GetInt("BestScore", 0));

		cfg.width				= 400;
		cfg.height				= 100;
		cfg.anchor				= new Vector2(0.5f, 1f);
		cfg.align				= TextAnchor.UpperCenter;
		cfg.position			= new Vector2(0f, -10f);
		cfg.fontName			= "pixelmix";
		cfg.fontSize			= 32;
		cfg.text				= string.Empty;
		// Reward labels start empty and centred at the top; their positions are set each time one
		// is shown.
		for(int i=0; i<rewardTextText.Length; i++){
			cfg.name 					= "RewardUI_txt"+i;
			GameObject rewardtext 		= UIFactory.CreateText(cfg, gameObject);
			rewardTextRectTransforms[i]	= rewardtext.GetComponent<RectTransform>();
			rewardTextText[i]			= rewardtext.GetComponent<Text>();
		}

		// Starts hidden, so the owner must call Show for the score labels to appear.
		Hide();
	}

	public void Show(){
		// Start builds the labels, so this returns quietly if called before Start has run.
		if(score == null)
			return;
		score.SetActive(true);
		bestScore.SetActive(true);

		// Reward labels left over from earlier play are turned off, so none linger when the HUD
		// returns.
		for(int i=0; i<rewardTextText.Length; i++){
			rewardTextText[i].gameObject.SetActive(false);
		}
	}

	public void Hide(){
		// Same guard as Show; Hide also turns off any reward label still floating.
		if(score == null)
			return;
		score.SetActive(false);
		bestScore.SetActive(false);

		for(int i=0; i<rewardTextText.Length; i++){
			rewardTextText[i].gameObject.SetActive(false);
		}
	}

	void MinSpeedOrbit(){
		ShowRewardUI("+" + GameScoring.MIN_SPEED_ORBIT + " SLOW ORBIT", scoreHighColor);
	}

	void MaxSpeedOrbit(){
		ShowRewardUI("+" + GameScoring.MAX_SPEED_ORBIT + " FAST ORBIT", scoreHighColor);
	}

	/// <summary>
	/// Shows the fixed ORBIT points in the low tint; the orbits argument does not change the text.
	/// </summary>
	void Orbit(int orbits){
		ShowRewardUI("+" + GameScoring.ORBIT + " ORBIT", scoreLowColor);
	}

	void RocketNearMiss(){
		ShowRewardUI("+" + GameScoring.NEAR_MISS + " NEAR MISS", scoreMedColor);
	}

	void ShowRewardUI(string textStr, Color color){
		// Picks slot index % 10; for example the first call, with index 5, uses slot 5 and treats
		// slot 4 as the previous label.
		Text newText = rewardTextText[currentRewardTextUsing %rewardTextText.Length];
		newText.text = textStr;
		newText.color = color;
		newText.gameObject.SetActive(true);

		RectTransform newTextRect = rewardTextRectTransforms[currentRewardTextUsing %rewardTextRectTransforms.Length];
		newTextRect.anchoredPosition = new Vector2(0f, -50f);
		// Captured before any stacking offset, so the tween target below is always y 70 wherever
		// the label starts.
		Vector2 newTextStartPos = newTextRect.anchoredPosition;
		RectTransform prevTextRect = rewardTextRectTransforms[(currentRewardTextUsing-1) %rewardTextRectTransforms.Length];
		if(prevTextRect.gameObject.activeInHierarchy){
			// If the previous label is still up, this one goes 40 below it, capped at -50 once
			// that label has risen past -10; e.g. a previous label at -50 puts this one at -90,
			// from where it rises to 70.
			newTextRect.anchoredPosition = new Vector2(0f, Mathf.Min(-10, prevTextRect.anchoredPosition.y)-40);
		}

		// Rises to 120 above the base position over 2 seconds, then the completion callback
		// receives this label's GameObject as its parameter.
		HOTween.To(
			newTextRect, 
			2,
			new TweenParms().Prop("anchoredPosition", new Vector2(newTextStartPos.x, newTextStartPos.y+120)).OnComplete(ShowRewardUIAnimationComplete,newText.gameObject)
			);

		// A pooled label keeps the alpha it faded to, so a reused one starts again from full.
		newText.CrossFadeAlpha(1f, 0f, false);
		// The fade to zero takes 1 s, half the 2 s rise, so the label is invisible for the last
		// second.
		newText.CrossFadeAlpha(0f, 1f, false);

		// Advances the pool so the next reward reuses the oldest label.
		currentRewardTextUsing ++;
	}

	void ShowRewardUIAnimationComplete(TweenEvent data){
		// Deactivates the label passed through OnComplete; with no parameters nothing is hidden.
		if(data.parms != null){
			GameObject o = (GameObject)data.parms[0];
			o.SetActive(false);
		}
	}

	/// <summary>
	/// Left-pads with zeros to at least four digits: 7 becomes 0007, while 12345 is kept whole.
	/// </summary>
	void UpdateScore(int score){
		string scoreString = score.ToString();
		while(scoreString.Length < 4)
			scoreString =  "0" + scoreString;
		scoreText.text = "SCORE: "+scoreString;
	}

	/// <summary>
	/// Same four-digit padding as UpdateScore, applied to the best-score label.
	/// </summary>
	void UpdateBestScore(int score){
		string scoreString = score.ToString();
		while(scoreString.Length < 4)
			scoreString =  "0" + scoreString;
		bestScoreText.text = "BEST: "+scoreString;
	}
}
