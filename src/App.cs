using UnityEngine;
using CyleLio;
using GooglePlayGames;

/// <summary>
/// The scene's one object: builds the game, shows the main menu and runs the game itself. A run scores
/// each orbit of the rocket, slow and fast orbits and near misses (GameScoring), and ends with a hit.
/// </summary>
public class App : MonoBehaviour {
	public static GoogleAnalyticsV4 tracker;
	public static Purchaser purchaser;

	/// <summary>
	/// Each achievement, what it counts (0 near misses, 1 slow orbits, 2 fast orbits, 3 runs ending at 0,
	/// 4 score) and how much of it a run needs.
	/// </summary>
	private static (string id, int measure, int needed)[] achievements = {
		(GPConfig.achievement_close_call, 0, 1),
		(GPConfig.achievement_double_close_call, 0, 2),
		(GPConfig.achievement_triple_close_call, 0, 3),
		(GPConfig.achievement_slow_and_steady, 1, 1),
		(GPConfig.achievement_full_throttle, 2, 1),
		(GPConfig.achievement_fail, 3, 1),
		(GPConfig.achievement_space_cadet, 4, 10),
		(GPConfig.achievement_space_midshipman, 4, 25),
		(GPConfig.achievement_space_officer, 4, 50),
		(GPConfig.achievement_space_lieutenant, 4, 75),
		(GPConfig.achievement_space_commander, 4, 100),
		(GPConfig.achievement_space_captain, 4, 150),
		(GPConfig.achievement_space_commodore, 4, 200),
		(GPConfig.achievement_space_admiral, 4, 300)
	};

	private MainMenuScreen mainMenu;
	private InGameHUDScreen hud;
	private TutorialScreen tutorial;
	private RocketController rocket;

	private bool isPlaying;
	private bool isMuted;
	private int score;
	private int orbits;
	private int nearMisses;
	private int slowOrbits;
	private int fastOrbits;

	/// <summary>
	/// Degrees the orbit container has turned since the last full orbit, and whether the rocket was at
	/// its slowest or fastest on every frame of it.
	/// </summary>
	private float turned;
	private float lastAngle;
	private bool allAtMinSpeed;
	private bool allAtMaxSpeed;

	void Awake () {
		// Loaded before any screen looks them up by name.
		FontFactory.LoadFont("pixelmix");
		SpriteFactory.LoadSprites("Sprites");
		AudioFactory.LoadAudio("explosive_hit");

		AdConfig endgame		= new AdConfig();
		endgame.name			= "endgame";
		endgame.androidID		= "YOUR_ANDROID_INTERSTITIAL_ENDGAME_ID";
		endgame.intervalGames	= 3;
		AdFactory.Add(endgame, true);

		CameraConfig cameraCfg	= new CameraConfig();
		cameraCfg.position		= new Vector3(0f, 0f, -100f);
		cameraCfg.clearFlags	= CameraClearFlags.SolidColor;
		cameraCfg.color			= new Color(0.05f, 0.05f, 0.1f);
		Camera camera			= CameraFactory.Create(cameraCfg);

		DirectionalLightConfig lightCfg = new DirectionalLightConfig();
		lightCfg.direction		= new Vector3(50f, -30f, 0f);
		LightFactory.CreateDirectional(lightCfg);

		// The screens are laid out for 1136 by 640, landscape.
		CanvasConfig canvasCfg	= new CanvasConfig();
		canvasCfg.renderMode	= RenderMode.ScreenSpaceCamera;
		canvasCfg.camera		= camera;
		canvasCfg.referenceResolution = new Vector2(1136, 640);
		GameObject canvas		= CanvasFactory.Create(canvasCfg);

		// MainMenuScreen finds the others on its own object.
		canvas.AddComponent<RelayEventTrigger>();
		canvas.AddComponent<StatsPanel>();
		mainMenu				= canvas.AddComponent<MainMenuScreen>();
		hud						= canvas.AddComponent<InGameHUDScreen>();
		tutorial				= canvas.AddComponent<TutorialScreen>();
		rocket					= new GameObject("Rocket").AddComponent<RocketController>();

		tracker					= gameObject.AddComponent<GoogleAnalyticsV4>();
		purchaser				= new Purchaser();
		PlayGamesPlatform.Activate();

		Messenger.AddListener("RestartGame", RestartGame);
		Messenger.AddListener("ToggleMute", ToggleMute);
		Messenger.AddListener("RocketNearMiss", RocketNearMiss);
		Messenger.AddListener("RocketHit", RocketHit);
	}

	void Start () {
		// Runs after this frame's Start calls, so the screens have built their UI.
		Invoke("ShowMainMenu", 0f);
	}

	void ShowMainMenu(){
		hud.Hide();
		mainMenu.Show();
	}

	void RestartGame(){
		if(tutorial.ShouldShowTutorial()){
			// Its Finish sends RestartGame again.
			tutorial.Show();
			return;
		}

		score = orbits = nearMisses = slowOrbits = fastOrbits = 0;
		Messenger.Broadcast("SetRocketVisible");
		rocket.StartGame();
		isPlaying = true;
		turned = 0f;
		lastAngle = rocket.orbitContainer.transform.eulerAngles.z;
		allAtMinSpeed = allAtMaxSpeed = true;
		hud.Show();
		Messenger.Broadcast<int>("UpdateScore", 0);
	}

	void Update () {
		if(!isPlaying)
			return;

		// The orbit turns clockwise, so its angle only falls, wrapping from 0 to 360.
		float angle = rocket.orbitContainer.transform.eulerAngles.z;
		turned += (lastAngle - angle + 360f) % 360f;
		lastAngle = angle;
		allAtMinSpeed &= rocket.isAtMinSpeed;
		allAtMaxSpeed &= rocket.isAtMaxSpeed;
		if(turned < 360f)
			return;

		orbits++;
		AddScore(GameScoring.ORBIT);
		Messenger.Broadcast<int>("Orbit", orbits);
		if(allAtMinSpeed){
			slowOrbits++;
			AddScore(GameScoring.MIN_SPEED_ORBIT);
			Messenger.Broadcast("MinSpeedOrbit");
		}
		if(allAtMaxSpeed){
			fastOrbits++;
			AddScore(GameScoring.MAX_SPEED_ORBIT);
			Messenger.Broadcast("MaxSpeedOrbit");
		}
		turned -= 360f;
		allAtMinSpeed = allAtMaxSpeed = true;
	}

	void RocketNearMiss(){
		nearMisses++;
		AddScore(GameScoring.NEAR_MISS);
	}

	void AddScore(int points){
		score += points;
		Messenger.Broadcast<int>("UpdateScore", score);
		if(score > PlayerPrefs.GetInt("BestScore", 0)){
			PlayerPrefs.SetInt("BestScore", score);
			Messenger.Broadcast<int>("UpdateBestScore", score);
		}
	}

	void RocketHit(){
		isPlaying = false;

		PlayerPrefs.SetInt("TotalOrbits", PlayerPrefs.GetInt("TotalOrbits", 0) + orbits);
		PlayerPrefs.SetInt("TotaNearMisses", PlayerPrefs.GetInt("TotaNearMisses", 0) + nearMisses);
		PlayerPrefs.SetInt("TotalPlays", PlayerPrefs.GetInt("TotalPlays", 0) + 1);

		Social.ReportScore(score, GPConfig.leaderboard_highscores, null);
		int[] measures = { nearMisses, slowOrbits, fastOrbits, score == 0 ? 1 : 0, score };
		foreach(var achievement in achievements){
			if(measures[achievement.measure] >= achievement.needed)
				Social.ReportProgress(achievement.id, 100, null);
		}

		// A short pause for the explosion before the menu comes back.
		Invoke("ShowMainMenu", 1.5f);
	}

	void ToggleMute(){
		isMuted = !isMuted;
		AudioListener.volume = isMuted ? 0f : 1f;
		mainMenu.SetMuteState(isMuted);
	}
}
