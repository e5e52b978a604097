using UnityEngine;
using System.Collections;

/// <summary>
/// A subclass that overrides OnEnable or OnDisable must call base, or the theme event subscription
/// is lost or left dangling. ColorThemeManager.Instance must exist before OnEnable runs.
/// </summary>
public abstract class BasicElementColorTheme : MonoBehaviour
{
	public ColorElement element;
	
	/// <summary>
	/// This is the duration of the smooth transition to a new theme colour, in seconds.
	/// </summary>
	protected float changeColorAnimationTime = 0.5f;
	

	protected virtual void OnEnable()
	{
		ColorThemeManager.Instance.ColorThemeChanged += OnColorThemeChanged;
	}

	protected virtual void OnDisable()
	{
		ColorThemeManager.Instance.ColorThemeChanged -= OnColorThemeChanged;
	}

	protected abstract void OnColorThemeChanged();

	protected abstract IEnumerator ColorChangeAnimationCoroutine(Color newColor);

	/// <summary>
	/// Только для создания цветовой схемы.
	/// </summary>
	/// <returns>Цвет компонента графического интерфейса.</returns>
	public abstract Color GetColor();

	/// <summary>
	/// Только для создания цветовой схемы.
	/// </summary>
	public abstract void SetColor(Color color);
}
