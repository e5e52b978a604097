/*
 * Builds one ColorThemeView per theme in ColorThemeManager, in array order, under Panel.
 */
using UnityEngine;

public class ColorThemeWindow : MonoBehaviour
{
	public RectTransform Panel;
	public GameObject ColorThemeViewPrefab;

	// Use this for initialization
	void Start()
	{

		// ColorThemeManager.Instance must already be set by its Awake.
		int count = ColorThemeManager.Instance.themes.Length ;
		for (int i = 0; i < count; i++)
		{
			var go = Instantiate(ColorThemeViewPrefab);
			go.transform.SetParent(Panel);
			// SetParent keeps world position by default, which can change the scale, so the scale
			// is reset to one here.
			go.transform.localScale = Vector3.one;

			var colorThemeView = go.GetComponent<ColorThemeView>();
			colorThemeView.InitWithColorTheme(ColorThemeManager.Instance.themes[i]);
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
