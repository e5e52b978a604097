/*
 * Keeps a UI Image's color matching its element's theme color, setting it on enable and fading to
 * the new color over changeColorAnimationTime when the theme changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ImageElementColorTheme : BasicElementColorTheme
{

    private Image mImage;

    void Awake()
    {
        mImage = GetComponent<Image>();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        mImage.color = ColorThemeManager.Instance.GetColorForElement(element);
    }

    protected override void OnColorThemeChanged()
    {
        StartCoroutine(ColorChangeAnimationCoroutine(ColorThemeManager.Instance.GetColorForElement(element)));
    }

    protected override IEnumerator ColorChangeAnimationCoroutine(Color newColor)
    {
        float time = 0;
        Color startColor = mImage.color;
        while (time < changeColorAnimationTime)
        {
            // With a 0.5 s duration, at time 0.25 the color is halfway between the start and new
            // colors.
            mImage.color = Color.Lerp(startColor, newColor, time / changeColorAnimationTime);
            time += Time.deltaTime;
            yield return null;
        }
        // The loop can end before reaching the full fraction of 1, so the target color is set
        // exactly.
        mImage.color = newColor;
    }

    public override Color GetColor()
    {
        return GetComponent<Image>().color;
    }

    public override void SetColor(Color color)
    {
        GetComponent<Image>().color = color;
    }
}
