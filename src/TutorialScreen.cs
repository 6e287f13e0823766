/*
 * Runs the first-run tutorial overlay. Start builds a faint cover and texts, then hides them. Show
 * waits half a second, and then Update advances when the player holds the left half over 0.4 s
 * (stage 0 to 1), then the right half over 0.4 s (1 to 2). A warning then shows for 3 seconds
 * before RestartGame is broadcast, and the cover pulses until that warning appears.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CyleLio;

public class TutorialScreen : MonoBehaviour
{
	private GameObject highlight;
	private Image highlightGraphics;
	
	private GameObject pressHold1;
	private Text pressHold1Text;
	private GameObject pressHold2;
	private Text pressHold2Text;
	
	private GameObject pressHoldInfo1;
	private Text pressHoldInfo1Text;
	private GameObject pressHoldInfo2;
	private Text pressHoldInfo2Text;
	
	private GameObject asteroidWarning;
	private Text asteroidWarningText;
	
	private bool highlightVisible;
	
	/// <summary>
	/// A value of -1 means not running, and Update ignores both halves until SetupTapLeft sets 0.
	/// </summary>
	private int stage = -1;
	/// <summary>
	/// Zero means no hold is in progress.
	/// </summary>
	private float startTime;
	
	private bool hasSeenTutorial;
	
	void Awake()
	{
		// Stored preferences can't be read from a field initializer.
		hasSeenTutorial = PlayerPrefs.GetInt("seenTutorial", 0) == 1;
	}
	
	public bool ShouldShowTutorial()
	{
		if (hasSeenTutorial)
			return false;
		
		// The flag is saved on the first call that returns true, so later calls, in this run or
		// later ones, return false.
		hasSeenTutorial = true;
		PlayerPrefs.SetInt("seenTutorial", 1);
		return true;
	}
	
	void Start()
	{
		var sprite = new SpriteConfig();
		sprite.name = "screenCover";
		sprite.spriteName = "highlight_cover";
		sprite.anchor = new Vector2(0.5f, 0.5f);
		sprite.width = 568;
		sprite.height = 960;
		sprite.preserveAspect = false;
		// With centre pivot and anchor, x -284 spans -568 to 0, the area left of the parent's
		// centre, and SetupTapRight moves it to +284.
		sprite.position = new Vector2(-568 * 0.5f, 0);
		highlight = UIFactory.CreateSprite(sprite, gameObject);
		highlightGraphics = highlight.GetComponent<Image>();
		
		var text = new TextConfig();
		text.name = "PressHold1_txt";
		text.width = 568;
		text.height = 100;
		text.anchor = new Vector2(0.5f, 0.5f);
		text.align = TextAnchor.UpperCenter;
		text.position = new Vector2(-568 * 0.5f, 20);
		text.fontName = "pixelmix";
		text.fontSize = 32;
		text.text = "PRESS & HOLD";
		// The same TextConfig is reused, so later texts keep the font, size, width and alignment,
		// and change only what they set.
		pressHold1 = UIFactory.CreateText(text, gameObject);
		pressHold1Text = pressHold1.GetComponent<Text>();
		
		text.name = "PressHold2_txt";
		text.position = new Vector2(568 * 0.5f, 20);
		pressHold2 = UIFactory.CreateText(text, gameObject);
		pressHold2Text = pressHold2.GetComponent<Text>();
		
		text.text = "SLOW DOWN";
		text.name = "PressHoldInfo1_txt";
		text.fontColor = new Color32(0xf7, 0x94, 0x1e, 0xff);
		text.position = new Vector2(-568 * 0.5f, -20);
		pressHoldInfo1 = UIFactory.CreateText(text, gameObject);
		pressHoldInfo1Text = pressHoldInfo1.GetComponent<Text>();
		
		text.text = "SPEED UP";
		text.name = "PressHoldInfo2_txt";
		text.fontColor = new Color32(0xf1, 0x5a, 0x29, 0xff);
		text.position = new Vector2(568 * 0.5f, -20);
		pressHoldInfo2 = UIFactory.CreateText(text, gameObject);
		pressHoldInfo2Text = pressHoldInfo2.GetComponent<Text>();
		
		text.text = "OH, AND AVOID THE ASTEROIDS, OBVIOUSLY...";
		text.name = "AsteroidWarning_txt";
		text.fontColor = Color.white;
		text.position = new Vector2(0, 30);
		// Anchor and pivot are at the bottom centre, so y 30 puts the warning 30 units above the
		// parent's bottom edge.
		text.anchor = new Vector2(0.5f, 0.0f);
		asteroidWarning = UIFactory.CreateText(text, gameObject);
		asteroidWarningText = asteroidWarning.GetComponent<Text>();
		
		Hide();
	}

	public void Show()
	{
		// Does nothing if called before Start has built the objects.
		if (highlight == null)
			return;
		
		highlight.SetActive(true);
		// An instant fade to 0, so the cover starts invisible and fadeHighlight fades it in.
		highlightGraphics.CrossFadeAlpha(0.0f, 0.0f, false);
		
		Messenger.Broadcast("SetRocketVisible");
		
		// Invoke looks the method up by its name string, so renaming SetupTapLeft stops this call.
		Invoke("SetupTapLeft", 0.5f);
	}

	public void Hide()
	{
		if (highlight == null)
			return;
		
		pressHold1.SetActive(false);
		pressHoldInfo1.SetActive(false);
		pressHold2.SetActive(false);
		pressHoldInfo2.SetActive(false);
		highlight.SetActive(false);
		asteroidWarning.SetActive(false);
	}

	private void SetupTapLeft()
	{
		stage = 0;
		highlight.SetActive(true);
		highlightGraphics.CrossFadeAlpha(0.0f, 0.0f, false);
		highlightGraphics.rectTransform.anchoredPosition = new Vector2(-568 * 0.5f, 0.0f);
		pressHold1.SetActive(true);
		pressHoldInfo1.SetActive(true);
		// Each second, alternates between fading to 0.15 and fading to 0, each fade over 0.95 s.
		InvokeRepeating("fadeHighlight", 0.0f, 1.00f);
		
		Messenger.Broadcast("StartTutorial");
	}

	private void SetupTapRight()
	{
		pressHold1.SetActive(false);
		pressHoldInfo1.SetActive(false);
		pressHold2.SetActive(true);
		pressHoldInfo2.SetActive(true);
		highlightGraphics.rectTransform.anchoredPosition = new Vector2(568 * 0.5f, 0.0f);
	}

	private void fadeHighlight()
	{
		if (highlightVisible)
		{
			highlightGraphics.CrossFadeAlpha(0.00f, 0.95f, false);
		}
		else
		{
			highlightGraphics.CrossFadeAlpha(1.00f * 0.15f, 0.95f, false);
		}
		
		highlightVisible = !highlightVisible;
	}
	
	private void Finish()
	{
		Hide();
		Messenger.Broadcast("RestartGame");
	}
	
	private void SetupAsteroidWarning()
	{
		// Stops the pulse that SetupTapLeft started.
		CancelInvoke("fadeHighlight");
		pressHold2.SetActive(false);
		pressHoldInfo2.SetActive(false);
		highlight.SetActive(false);
		asteroidWarning.SetActive(true);
		// After 3 s, Finish hides everything and broadcasts RestartGame.
		Invoke("Finish", 3.0f);
	}

	void Update()
	{
		if (Input.GetMouseButton(0))
		{
			// Screen x in pixels, where on a 1080-wide screen any x below 540 counts as the left
			// half.
			if (Input.mousePosition.x < Screen.width * 0.5f)
			{
				if (stage != 0)
					return;
				
				// The first frame of a hold records its start.
				if (startTime == 0)
					startTime = Time.time;
				
				float diff = Time.time - startTime;
				if (diff > 0.4f)
				{
					// Move to stage 1
					stage = 1;
					// The reset makes the right-side hold time from its own first frame.
					startTime = 0.0f;
					SetupTapRight();
				}
			}
			else
			{
				if (stage != 1)
					return;
				
				if (startTime == 0)
					startTime = Time.time;
				
				float diff = Time.time - startTime;
				if (diff > 0.4f)
				{
					startTime = 0.0f;
					stage = 2;
					SetupAsteroidWarning();
				}
			}
		}
		else
		{
			// Releasing resets the timer, so each hold must be unbroken.
			startTime = 0.0f;
		}
	}
}
