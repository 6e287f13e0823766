/*
 * Creates four stat labels at runtime and, on Show, fills the last three from stored totals and
 * slides all four in from the left. The first label keeps its initial text as a header. Show and
 * Hide do nothing until Start has built the labels.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using CyleLio;

// this component panel shows stats in a slick animation effect when the main menu appears
public class StatsPanel : MonoBehaviour {
	private GameObject[] textfields;

	void Start () {

		textfields = new GameObject[4];

		// One colour per row, indexed by i in the loop below.
		Color[] colors = new Color[]{
			new Color(0.9372549f, 0.25490198f, 0.21176471f),
			new Color(0.94509804f, 0.3529412f, 0.16078432f),
			new Color(0.96862745f, 0.5803922f, 0.11764706f),
			new Color(0.9843137f, 0.6901961f, 0.2509804f)
			};

		for(int i=0; i<textfields.Length; i++){
			TextConfig cfg 	= new TextConfig();
			cfg.name 		= "Stats"+i;
			cfg.width		= 500;
			cfg.height		= 32;
			cfg.anchor		= new Vector2(0f, 0);
			// Rows stack downward from y 200 in 32-pixel steps, at 200, 168, 136 and 104 above the
			// bottom-left corner.
			cfg.position	= new Vector2(10, 200-(32*i));
			cfg.fontName	= "pixelmix";
			cfg.fontSize	= 26;
			cfg.fontColor	= colors[i];
			cfg.text		= "STATS -";
			textfields[i] 	= UIFactory.CreateText(cfg, gameObject);
			textfields[i].SetActive(false);
		}

		Hide();
	}

	public void Show(){
		if(textfields == null)
			return;

		for(int i=0; i<textfields.Length; i++){
			textfields[i].SetActive(true);
		}

		// Row 0 keeps its STATS - text, while rows 1 to 3 show stored totals, 0 when a key is
		// missing.
		textfields[1].GetComponent<Text>().text = "ORBITS: "+PlayerPrefs.GetInt("TotalOrbits", 0);
		textfields[2].GetComponent<Text>().text = "NEAR MISSES: "+PlayerPrefs.GetInt("TotaNearMisses", 0);
		textfields[3].GetComponent<Text>().text = "ROCKETS DESTROYED: "+PlayerPrefs.GetInt("TotalPlays", 0);

		RectTransform rt 	= null;

    	for(int i=0; i<textfields.Length; i++){
	        GameObject textfield 	= textfields[i];
	        textfield.SetActive(true);
	        rt = textfield.GetComponent<RectTransform>();
	        Vector2 pos =rt.anchoredPosition;
	        // Slides each row in from 500 pixels to the left over 0.6 s, starting at 1.0 s plus
	        // 0.1 s per row, so the rows follow the menu buttons, whose delays run from 0.3 to 1.0
	        // s.
	        HOTween.From(
	            rt, 
	            0.6f, 
	            new TweenParms().Prop("anchoredPosition", new Vector2(pos.x-500,pos.y)).Ease(EaseType.EaseOutBack).Delay(1f+(0.1f*i))
	            );
		}
	}

	public void Hide(){
		if(textfields == null)
			return;

		for(int i=0; i<textfields.Length; i++){
			textfields[i].SetActive(false);
		}
	}
}
