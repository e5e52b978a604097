/*
 * Keeps a UI Shadow's effect colour matched to the active theme for this element.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShadowElementColorTheme : BasicElementColorTheme
{
	private Shadow mShadow;

	void Awake()
	{
		// OnEnable runs after this and reads the cached mShadow.
		mShadow = GetComponent<Shadow>();
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		// On enable, the colour is set at once. Later theme changes fade to the new colour.
		mShadow.effectColor = ColorThemeManager.Instance.GetColorForElement(element);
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
		var startColor = mShadow.effectColor;

		while (time < changeColorAnimationTime)
		{
			mShadow.effectColor = Color.Lerp(startColor, newColor, time / changeColorAnimationTime);
			time += Time.deltaTime;
			yield return null;
		}
		mShadow.effectColor = newColor;
	}

	/// <summary>
	/// This looks the Shadow up fresh, not through the field cached in Awake, for the editor
	/// actions in ColorThemeCreator.
	/// </summary>
	public override Color GetColor()
	{
		return GetComponent<Shadow>().effectColor;
	}

	public override void SetColor(Color color)
	{
		GetComponent<Shadow>().effectColor = color;
	}
}
