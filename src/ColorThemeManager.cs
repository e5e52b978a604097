using UnityEngine;

public class ColorThemeManager : MonoBehaviour
{
	public delegate void ColorThemeEventHandler();

	public event ColorThemeEventHandler ColorThemeChanged;

	public ColorTheme[] themes;

	public static ColorThemeManager Instance = null;

	private int activeThemeIndex;

	/// <summary>
	/// Other components read Instance in OnEnable, so this Awake must run before theirs.
	/// </summary>
	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// The themes array must contain at least one theme.
		SetTheme(themes[0]);
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Установить тему цветов.
	/// </summary>
	/// <param name="colorTheme">Цветовая тема.</param>
	public void SetTheme(ColorTheme colorTheme)
	{
		// If colorTheme is not in the array, every theme is marked inactive, activeThemeIndex
		// keeps its old value, and the event is still raised.
		for (int i = 0; i < themes.Length; i++)
		{
			if (themes[i] != colorTheme)
			{
				themes[i].isActive = false;
			}
			else
			{
				themes[i].isActive = true;
				activeThemeIndex = i;
			}
		}
		
		// Subscribers read the colours again through GetColorForElement, so activeThemeIndex must
		// be set before this.
		if (ColorThemeChanged != null)
			ColorThemeChanged();
	}

	/// <summary>
	/// Получить цвет UI элемента из активной темы.
	/// </summary>
	/// <param name="element">UI элемент.</param>
	/// <returns>Активный цвет.</returns>
	public Color GetColorForElement(ColorElement element)
	{
		return themes[activeThemeIndex].GetColorForElement(element);
	}

	/// <summary>
	/// Переключить тему.
	/// </summary>
	public void SwitchTheme()
	{
		// This toggles only between the first two themes and needs at least two.
		if (activeThemeIndex == 0)
			SetTheme(themes[1]);
		else
			SetTheme(themes[0]);
	}
}
