/*
 * Builds the main menu buttons from sprites at runtime, animates them rising in each time the menu
 * opens, and routes taps by the name of the object hit. Start lays out the buttons, hides them and
 * clears isReplay. Show picks which buttons appear and registers the click handler. It also shows
 * the stats panel on replays, reapplies the mute tint and requests an ad. Hide sets isReplay and
 * hides every button and the stats panel. Clicks start a game or open the tutorial, social pages
 * or purchases, and Show needs Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using CyleLio;
using Holoville.HOTween;
using Facebook.Unity;


public class MainMenuScreen : MonoBehaviour {
	/// <summary>
	/// Relay component on the same object; Show points its click callback at ClickHandler.
	/// </summary>
	RelayEventTrigger events;

	private GameObject audio_btn;
    private GameObject highscores_btn;
    private GameObject achievements_btn;
    private GameObject tutorial_btn;
	private GameObject rate_btn;

    private GameObject restore_btn;
    private GameObject play_btn;
    private GameObject facebook_btn;
    private GameObject no_ads_btn;
    private StatsPanel statsPanel;

	/// <summary>
	/// True once the menu has been left at least once since Start; decides whether the stats panel
	/// shows.
	/// </summary>
	private bool isReplay;
	/// <summary>
	/// Kept so Show can reapply the audio button's tint after the button is reactivated.
	/// </summary>
	private bool isMuted;

    void Start () {
    	events = gameObject.GetComponent<RelayEventTrigger>();

        // Margin from the bottom edge, also added into the gap between neighbouring buttons.
        float yPos = 15;
        float xPos = 15;

    	SpriteConfig trans = new SpriteConfig();

        // on audio button
        trans.name   = "AudioBtn";
        trans.spriteName = "audio_btn";
        trans.anchor = Vector2.zero;
        trans.width  = 30;
        trans.height = 49;   
        // The left row starts at x 25; each later button adds the previous one's width plus xPos
        // and 10, e.g. achievements at 25+15+30+10 = 80 and highscores at 80+15+59+10 = 164.
        trans.position = new Vector2(10+xPos, yPos);  
        audio_btn = UIFactory.CreateSprite(trans, gameObject);

        trans.name   = "AchievementsBtn";
        trans.spriteName = "achievements_btn";
        trans.anchor = Vector2.zero;
        trans.width  = 59;
        trans.height = 48;   
        // The 30 here is the audio button's width, so changing any width means changing the next
        // button's offset too.
        trans.position = new Vector2(trans.position.x+xPos+30+10, yPos);  
        achievements_btn = UIFactory.CreateSprite(trans, gameObject);

        // on highscores button
        trans.name   = "HighScoresBtn";
        trans.spriteName = "highscores_btn";
        trans.anchor = Vector2.zero;
        trans.width  = 72;
        trans.height = 51;   
        trans.position = new Vector2(trans.position.x+xPos+59+10, yPos);  
        highscores_btn = UIFactory.CreateSprite(trans, gameObject);

        // on rate app button
        trans.name   = "RateAppBtn";
        trans.spriteName = "rate_btn";
        trans.anchor = Vector2.zero;
        trans.width  = 51;
        trans.height = 51;   
        trans.position = new Vector2(trans.position.x+xPos+72+10, yPos);  
        rate_btn = UIFactory.CreateSprite(trans, gameObject);

        // on tutorial button
        trans.name   = "TutorialBtn";
        trans.spriteName = "tutorial_btn";
        trans.anchor = Vector2.zero;
        trans.width  = 31;
        trans.height = 51;   
        trans.position = new Vector2(trans.position.x+xPos+51+10, yPos);  
        tutorial_btn = UIFactory.CreateSprite(trans, gameObject);    

        // restore purchases button
        trans.name   = "RestoreBtn";
        trans.spriteName = "restore_btn";
        trans.anchor = Vector2.zero;
        trans.width  = 51;
        trans.height = 50;   
        trans.position = new Vector2(trans.position.x+xPos+31+10, yPos);  
        restore_btn = UIFactory.CreateSprite(trans, gameObject);     

        // on play button
        trans.name   = "PlayBtn";
        trans.spriteName = "play_btn";
        // The right-hand group anchors to the bottom-right corner, so x counts leftward with
        // negative values.
        trans.anchor = new Vector2(1,0);
        trans.width  = 230;
        trans.height = 87;   
        trans.position = new Vector2(xPos*-1, yPos);  
        play_btn = UIFactory.CreateSprite(trans, gameObject);         
        
        // on facbook button
        trans.name   = "FacebookBtn";
        trans.spriteName = "fbshare_btn";
        trans.anchor = new Vector2(1,0);
        trans.width  = 289;
        trans.height = 87; 
        // Placed left of the play button: -15 - 15 - 230 = -260.
        trans.position = new Vector2(trans.position.x-xPos-230, yPos);  
        facebook_btn = UIFactory.CreateSprite(trans, gameObject);     

		// on no ads button
        trans.name   = "NoAdsBtn";
        trans.spriteName = "no_ads_btn";
        trans.anchor = new Vector2(1,0);
        trans.width  = 288;
        trans.height = 86;   
        // Reuses the Facebook button's position, since Show only ever puts one of the two on
        // screen.
        no_ads_btn = UIFactory.CreateSprite(trans, gameObject);         

        // Every button starts inactive until Show.
        Hide();
        // Hiding the new buttons leaves no menu, so the first Show is not a replay.
        isReplay = false;
    }

    public void Show(){
    	// Buttons exist only after Start, so an early call does nothing.
    	if(play_btn == null)
    		return;
    	
		// Looked up lazily on the first Show, so Hide must cope with it still being null.
		if(statsPanel == null)
			statsPanel = gameObject.GetComponent<StatsPanel>();

    	// Registered on every Show so the relay sends clicks to ClickHandler.
    	events.SetPointerClick(ClickHandler);

    	RectTransform rt 	= null;
    	Vector2 pos			= Vector2.zero;
    	GameObject[] btns 	= null;

    	// Players whose stored best is under 10 get neither the Facebook nor the no-ads button.
    	// Otherwise Facebook appears when ads are already off or on a coin flip, and the no-ads
    	// button appears in the remaining cases.
    	if(PlayerPrefs.GetInt("BestScore") < 10){
    		btns = new GameObject[7]{audio_btn, achievements_btn, highscores_btn, rate_btn, restore_btn, tutorial_btn, play_btn};
    	}
    	else if(Random.value < 0.5f || PlayerPrefs.GetInt("DontShowAds", 0) == 1 || AdFactory.shouldRemoveAds){
    		// facebook
    		btns = new GameObject[8]{audio_btn, achievements_btn, highscores_btn, rate_btn, tutorial_btn, restore_btn, facebook_btn, play_btn};
    	}
    	else{
    		// remove ads
    		btns = new GameObject[8]{audio_btn, achievements_btn, highscores_btn, rate_btn, tutorial_btn, restore_btn, no_ads_btn, play_btn};
    	}

		// Array order sets the stagger, so the play button, placed last, rises last.
		for(int i=0; i<btns.Length; i++){
	        GameObject btn = btns[i];
	        btn.SetActive(true);
	        rt = btn.GetComponent<RectTransform>();
	        pos = rt.anchoredPosition;
	        // Animates from 110 pixels below to the laid-out spot after a delay of 0.3 s plus 0.1
	        // s per index: the first button starts at 0.3 s and the eighth at 1.0 s.
	        HOTween.From(
	            rt, 
	            0.3f, 
	            new TweenParms().Prop("anchoredPosition", new Vector2(pos.x,pos.y-110)).Ease(EaseType.EaseOutBack).Delay(0.3f+(0.1f*i))
	            );
		}

		// Runs after the loop has activated every chosen button, so restore stays hidden once ads
		// are removed.
		if(PlayerPrefs.GetInt("DontShowAds", 0) == 1 || AdFactory.shouldRemoveAds)
			restore_btn.SetActive(false);

		// Stats appear only on later menu visits, since Hide sets isReplay when the menu is left.
		if(isReplay)
			statsPanel.Show();

		// Reapplies the dimmed or full alpha to the audio button after reactivation.
		SetMuteState(isMuted);

		// Requests an ad for the endgame slot each time the menu opens.
		AdFactory.ShowAd("endgame");
    }

    public void Hide(){
    	if(play_btn == null)
    		return;

    	// Marks that the menu has been shown and left, so the next Show adds the stats panel;
    	// Start clears this after its own Hide.
    	isReplay = true;

    	// statsPanel stays null until the first Show looks it up.
    	if(statsPanel != null)
    		statsPanel.Hide();
        audio_btn.SetActive(false);
        highscores_btn.SetActive(false);
        tutorial_btn.SetActive(false);
        rate_btn.SetActive(false);
        achievements_btn.SetActive(false);
        play_btn.SetActive(false);
        facebook_btn.SetActive(false);
        no_ads_btn.SetActive(false);
        restore_btn.SetActive(false);
    }

    public void SetMuteState(bool Muted){
    	isMuted = Muted;
    	Image i = audio_btn.GetComponent<Image>();
        // Muted dims the audio button to 40% alpha at once, since the duration is zero.
        i.CrossFadeAlpha(Muted?0.4f:1, 0, false);
    }

    void ClickHandler(PointerEventData data){

		List<RaycastResult> results = new List<RaycastResult>();
        // Collects every raycast hit under the pointer and acts on the first result by name, so
        // the cases must match the names given in Start.
        EventSystem.current.RaycastAll(data, results);
		RaycastResult result  = results[0];

		switch (result.gameObject.name){
			case "AudioBtn":
				// Only broadcasts; the tint changes when SetMuteState is called.
				Messenger.Broadcast("ToggleMute");
				break;

			case "AchievementsBtn":
				App.tracker.LogEvent("Social","Open Achievements","",1);
				Social.ShowAchievementsUI();
				break;

			case "HighScoresBtn":
				App.tracker.LogEvent("Social","Open Highscores","",1);
				GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(GPConfig.leaderboard_highscores);
				break;

			case "RateAppBtn":
				App.tracker.LogEvent("Social","Rate App","",1);
				Application.OpenURL("market://details?id=com.cylelio.orbit");
				break;

			case "TutorialBtn":
				// Shows the tutorial screen before hiding the menu buttons.
				gameObject.GetComponent<TutorialScreen>().Show();
				Hide();
				break;

			case "PlayBtn":
				// Broadcasts the restart, then hides the menu so its buttons are gone during play.
				Messenger.Broadcast("RestartGame");
				Hide();
				App.tracker.LogEvent("PlayGame","","",1);
				break;

			case "NoAdsBtn":
				// Passes the product id from IAPProducts to the purchaser; the outcome is not
				// handled here.
				App.purchaser.purchase(IAPProducts.NoAds);
				App.tracker.LogEvent("InAppPurchase","Clicked","",1);
				break;

			case "RestoreBtn":
				App.purchaser.restore();
				break;

			case "FacebookBtn":
				App.tracker.LogEvent("Social","Challenge Friends Clicked","",1);
	            FacebookDelegate<IShareResult> callback = ShareCallback;
	            // Shares a link whose query carries the stored best score, 0 if none; the result
	            // goes to ShareCallback.
	            FB.ShareLink(new System.Uri("http://www.cylelio.com/orbit?score=" + PlayerPrefs.GetInt("BestScore", 0)),"","",null,callback);
				break;
		}
    }

    void ShareCallback (IShareResult result) {
    	// A cancelled share or any non-empty error counts as failure, and everything else is
    	// logged as success.
    	if(result.Cancelled || !string.IsNullOrEmpty(result.Error)){
    		App.tracker.LogEvent("Social","Challenge Friends Fail","",1);
		}
		else{
			App.tracker.LogEvent("Social","Challenge Friends Success","",1);
		}
    }
}
