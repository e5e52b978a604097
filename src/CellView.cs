/*
 * Drives one grid cell: its text, its image and shadow, and a box collider. FadeIn and FadeOut
 * animate alpha and scale in coroutines, and Blink flashes a right or wrong colour. The colours
 * are static, so every cell shares them, and they are refreshed from ColorThemeManager whenever
 * the theme changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Collider2D))]
public class CellView : MonoBehaviour
{
	private Text mText;
	public Image mImage;
	public Image mShadow;
	private BoxCollider2D mCollider2D;
	private Transform mImageTransform;

	/// <summary>
	/// Размер ячейки. Задаётся в CellsFieldView по размеру поля.
	/// Соответственно все остальные ссылаются на него.
	/// </summary>
	public static float cellSize = 80F;

	/// <summary>
	/// The animation classes wait this long after their last FadeIn, so changing it changes when
	/// their callbacks fire.
	/// </summary>
	public static float FadeInTime = 0.2f;
	public static float FadeOutTime = 0.1f;

	/// <summary>
	/// This is cleared at the end of FadeOut and set at the end of FadeIn. While it is false,
	/// SetVisible does nothing.
	/// </summary>
	private bool isActive = true;

	/// <summary>
	/// These defaults hold only until the first OnEnable, which overwrites them from the active
	/// theme.
	/// </summary>
	private static Color mainColor = new Color32(198, 237, 255, 255);
	private static Color colorTrue = new Color32(0, 255, 0, 255);
	private static Color colorFalse = new Color32(255, 0, 0, 255);
	private static Color colorTextMain = new Color32(36, 111, 138, 255);
	private static Color colorTextHighlight = new Color32(255, 255, 255, 255);

	/// <summary>
	/// mImage must be assigned in the inspector before this runs, because its transform is cached
	/// here.
	/// </summary>
	void Awake()
	{
		mImageTransform = mImage.transform;
		
		mImage.color = mainColor;
		mText = GetComponentInChildren<Text>();
		mText.color = colorTextMain;
		mText.text = string.Empty;
		mCollider2D = GetComponent<BoxCollider2D>();
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// This needs ColorThemeManager.Instance to be set already. It applies the current theme and
	/// hides the cell until a FadeIn.
	/// </summary>
	void OnEnable()
	{
		ColorThemeManager.Instance.ColorThemeChanged += ColorThemeChangedHandler;
		ColorThemeChangedHandler();
		SetVisible(false);
	}

	void OnDisable()
	{
		ColorThemeManager.Instance.ColorThemeChanged -= ColorThemeChangedHandler;
	}

	void ColorThemeChangedHandler()
	{
		mainColor = ColorThemeManager.Instance.GetColorForElement(ColorElement.CellViewMainColor);
		colorTrue = ColorThemeManager.Instance.GetColorForElement(ColorElement.CellViewColorTrue);
		colorFalse = ColorThemeManager.Instance.GetColorForElement(ColorElement.CellViewColorFalse);
		colorTextMain = ColorThemeManager.Instance.GetColorForElement(ColorElement.CellViewColorTextMain);
		colorTextHighlight = ColorThemeManager.Instance.GetColorForElement(ColorElement.CellViewColorTextHighlight);
		
		mImage.color = mainColor;
		mText.color = colorTextMain;
	}
	
	public void SetText(string text)
	{
		mText.text = text;
	}
	
	public string GetText()
	{
		return mText.text;
	}
	
	public void SetVisible(bool isVisible)
	{
		if (isActive)
		{
			mImageTransform.gameObject.SetActive(isVisible);
			mShadow.gameObject.SetActive(isVisible);
		}
	}
	
	public void FadeOut()
	{
		StartCoroutine(FadeOutAnimation());
	}
	
	/// <summary>
	/// The collider is disabled first, so the cell can't be hit while it vanishes. Over 0.1 s,
	/// alpha goes from 1 to 0 and scale from 1 to 0.5.
	/// </summary>
	private IEnumerator FadeOutAnimation()
	{
		mCollider2D.enabled = false;
		var color = mImage.color;
		float time = 0;
		mShadow.gameObject.SetActive(false);
		var fromV3 = Vector3.one;
		var toV3 = new Vector3(0.5f, 0.5f, 1);
		while (time < FadeOutTime)
		{
			color.a = 1 - (time / FadeOutTime);
			mImage.color = color;
			mImageTransform.localScale = Vector3.Lerp(fromV3, toV3, time / FadeOutTime);
			
			time += Time.deltaTime;
			yield return null;
		}
		color.a = 0;
		mImage.color = color;
		mImageTransform.gameObject.SetActive(false);
		isActive = false;
	}
	
	public void FadeIn()
	{
		StartCoroutine(FadeInAnimation());
	}
	
	/// <summary>
	/// Over 0.2 s, alpha goes from 0 to 1 and scale from 0.7 to 1. The shadow and collider come
	/// back only at the end.
	/// </summary>
	private IEnumerator FadeInAnimation()
	{
		mText.text = string.Empty;
		var color = mainColor;
		var fromV3 = new Vector3(0.7f, 0.7f, 1f);
		var toV3 = Vector3.one;
		float time = 0;
		mImage.gameObject.SetActive(true);
		mImage.color = mainColor;
		while (time < FadeInTime)
		{
			color.a = time / FadeInTime;
			mImage.color = color;
			mImageTransform.localScale = Vector3.Lerp(fromV3, toV3, time / FadeInTime);
			
			time += Time.deltaTime;
			yield return null;
		}
		// The loop stops on the first frame where time reaches FadeInTime, so the exact end values
		// are set here. The collider is sized to the grid's cellSize.
		mImageTransform.localScale = toV3;
		color.a = 1;
		mImage.color = color;
		mShadow.gameObject.SetActive(true);
		mCollider2D.enabled = true;
		mCollider2D.size = new Vector2(cellSize, cellSize);
		isActive = true;
	}

	public void Blink(bool isRight)
	{
		if (isRight)
			StartCoroutine(BlinkAnimation(colorTrue));
		else
			StartCoroutine(BlinkAnimation(colorFalse));
	}

	/// <summary>
	/// After 0.2 s the image goes back to mainColor and the text to colorTextMain, whatever it
	/// showed before.
	/// </summary>
	private IEnumerator BlinkAnimation(Color color)
	{
		mImage.color = color;
		mText.color = colorTextHighlight;

		yield return new WaitForSeconds(0.2f);

		mImage.color = mainColor;
		mText.color = colorTextMain;
	}
}
