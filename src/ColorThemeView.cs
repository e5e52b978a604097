/*
 * Shows five swatches of one ColorTheme, used as a preview.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorThemeView : MonoBehaviour
{
	public Image color1;
	public Image color2;
	public Image color3;
	public Image color4;
	public Image color5;

	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public void InitWithColorTheme(ColorTheme colorTheme)
	{
		// On null, it prints and returns, so the swatches keep their current colours.
		if (colorTheme == null)
		{
			print("null");
			return;
		}
		// It reads the array directly, with no white fallback, so colors must have an entry at
		// each of these five element indices.
		color1.color = colorTheme.colors[(int)ColorElement.CommonBackgroundColor];
		color2.color = colorTheme.colors[(int)ColorElement.ButtonColorEnable];
		color3.color = colorTheme.colors[(int)ColorElement.ButtonColorPressed];
		color4.color = colorTheme.colors[(int)ColorElement.GameFieldBackgroundColor];
		color5.color = colorTheme.colors[(int)ColorElement.ScoreWindowBackgroundColor];
	}
}
