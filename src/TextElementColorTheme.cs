/*
 * Keeps a UI Text's colour matched to the active theme for this element.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextElementColorTheme : BasicElementColorTheme
{
	private Text mText;

	void Awake()
	{
		// OnEnable runs after this and reads the cached mText.
		mText = GetComponent<Text>();
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
		
		// On enable, the colour is set at once. Later theme changes fade to the new colour.
		mText.color = ColorThemeManager.Instance.GetColorForElement(element);
	}
	
	protected override void OnColorThemeChanged()
	{
		StartCoroutine(ColorChangeAnimationCoroutine(ColorThemeManager.Instance.GetColorForElement(element)));
	}
	
	/// <summary>
	/// Over changeColorAnimationTime (0.5 s), the colour moves from the current colour to newColor,
	/// then lands exactly on newColor.
	/// </summary>
	protected override IEnumerator ColorChangeAnimationCoroutine(Color newColor)
	{
		float time = 0;
		var startColor = mText.color;
		
		while (time < changeColorAnimationTime)
		{
			mText.color = Color.Lerp(startColor, newColor, time / changeColorAnimationTime);
			time += Time.deltaTime;
			yield return null;
		}
		mText.color = newColor;
	}
	
	/// <summary>
	/// This looks the Text up fresh, not through the field cached in Awake, for the editor actions
	/// in ColorThemeCreator.
	/// </summary>
	public override Color GetColor()
	{
		return GetComponent<Text>().color;
	}
	
	public override void SetColor(Color color)
	{
		GetComponent<Text>().color = color;
	}
}
