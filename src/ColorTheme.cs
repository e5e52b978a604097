using UnityEngine;

public class ColorTheme : MonoBehaviour
{
    public bool isActive;

    /// <summary>
    /// Массив цветов зависит от enum ColorElement. Индексы соответствуют индексам в enum.
    /// </summary>
    public Color[] colors;

    /// <summary>
    /// An element past the end of colors returns white instead of throwing.
    /// </summary>
    public Color GetColorForElement(ColorElement uiElement)
    {
        if ((int)uiElement < colors.Length)
            return colors[(int)uiElement];
        return Color.white;
    }

    /// <summary>
    /// Для создания цветовой схемы. 
    /// </summary>
    public void SetColorForElement(ColorElement uiElement, Color color)
    {
        // This has no bounds check, so colors must already be sized to cover the element.
        colors[(int)uiElement] = color;
    }
}
