/*
 * Two editor context-menu actions that copy colours between colorTheme's array and every child
 * BasicElementColorTheme, inactive ones included, keyed by each child's element.
 */
using UnityEngine;

public class ColorThemeCreator : MonoBehaviour 
{
    public ColorTheme colorTheme;

    [ContextMenu ("SaveColorTheme")]
    private void SaveColorTheme()
    {
        // If two children share an element, the later one in the list overwrites the earlier one's
        // saved colour.
        var elements = GetComponentsInChildren<BasicElementColorTheme>(true);

        for (int i = 0; i < elements.Length; i++)
            colorTheme.SetColorForElement(elements[i].element, elements[i].GetColor());
    }

    [ContextMenu("LoadColorTheme")]
    private void LoadColorTheme()
    {
        var elements = GetComponentsInChildren<BasicElementColorTheme>(true);
        
        for (int i = 0; i < elements.Length; i++)
            elements[i].SetColor(colorTheme.GetColorForElement(elements[i].element));
    }
}
