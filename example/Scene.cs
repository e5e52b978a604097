/*
 * Builds, for the example and the tests, a field of 25 cells in a 5 × 5 grid, a manager with two
 * ten-colour themes, a theme window with its view prefab, and three themed elements under a
 * creator. It then hands these parts out as fields. Callers move time with RunFor or
 * Time.RunFrame. They use NewlyShownCells, with a set they keep across calls, to see which cells
 * each frame revealed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the scene would hold, sets each field while its object is inactive, as scene
/// data would be, and then activates the manager and the canvas, in that order.
/// </summary>
public class Scene
{
	/// <summary>
	/// 60 frames per second: 1/60 ≈ 0.0167 s per frame.
	/// </summary>
	public const float FrameTime = 1f / 60;

	public ColorThemeManager Manager;
	public CellsFieldView Field;
	public CellView[] Cells;
	public ColorThemeWindow Window;
	public ColorThemeCreator Creator;
	public Image ThemedImage;
	public Text ThemedText;
	public Shadow ThemedShadow;

	public Scene()
	{
		var managerObject = Make("ColorThemeManager", null);
		Manager = managerObject.AddComponent<ColorThemeManager>();
		// Each theme lists ten colours, one per ColorElement in enum order. The first theme,
		// Light, is the one applied at start.
		Manager.themes = new[]
		{
			MakeTheme("Light", managerObject, new Color32(198, 237, 255, 255), new Color32(0, 255, 0, 255), new Color32(255, 0, 0, 255), new Color32(36, 111, 138, 255), new Color32(255, 255, 255, 255),
				new Color32(240, 250, 255, 255), new Color32(36, 111, 138, 255), new Color32(20, 70, 90, 255), new Color32(160, 215, 240, 255), new Color32(255, 255, 255, 255)),
			MakeTheme("Dark", managerObject, new Color32(40, 60, 80, 255), new Color32(60, 200, 90, 255), new Color32(220, 60, 60, 255), new Color32(200, 230, 255, 255), new Color32(255, 230, 120, 255),
				new Color32(20, 24, 30, 255), new Color32(70, 110, 150, 255), new Color32(40, 70, 100, 255), new Color32(30, 40, 55, 255), new Color32(50, 60, 75, 255))
		};

		var canvas = Make("Canvas", null);
		// Children stay active themselves but are inactive in the hierarchy until the canvas is
		// activated.
		var fieldObject = Make("Field", canvas.transform);
		((RectTransform)fieldObject.transform).sizeDelta = new Vector2(500, 500);
		fieldObject.AddComponent<GridLayoutGroup>();
		Field = fieldObject.AddComponent<CellsFieldView>();
		// There are 25 cells, which the tests index as 5 · row + column.
		for (int i = 0; i < 25; i++)
		{
			var cellObject = Make("Cell " + i, fieldObject.transform);
			cellObject.AddComponent<BoxCollider2D>();
			var cell = cellObject.AddComponent<CellView>();
			cell.mShadow = Make("Shadow", cellObject.transform).AddComponent<Image>();
			cell.mImage = Make("Image", cellObject.transform).AddComponent<Image>();
			// The text sits under the image, where it is found with GetComponentInChildren.
			Make("Text", cell.mImage.transform).AddComponent<Text>();
		}
		// includeInactive must be true: the canvas is still inactive, so without it no cell would
		// be found.
		Cells = Field.GetComponentsInChildren<CellView>(true);

		// The prefab stays inactive at the root; the window copies it, one view per theme.
		var prefab = Make("ColorThemeView", null);
		var view = prefab.AddComponent<ColorThemeView>();
		var swatches = Enumerable.Range(1, 5).Select(i => Make("Color " + i, prefab.transform).AddComponent<Image>()).ToArray();
		view.color1 = swatches[0];
		view.color2 = swatches[1];
		view.color3 = swatches[2];
		view.color4 = swatches[3];
		view.color5 = swatches[4];
		var windowObject = Make("ColorThemeWindow", canvas.transform);
		Window = windowObject.AddComponent<ColorThemeWindow>();
		Window.Panel = (RectTransform)Make("Panel", windowObject.transform).transform;
		Window.ColorThemeViewPrefab = prefab;

		var themedObject = Make("Themed", canvas.transform);
		Creator = themedObject.AddComponent<ColorThemeCreator>();
		Creator.colorTheme = Manager.themes[0];
		var background = Make("Background", themedObject.transform);
		ThemedImage = background.AddComponent<Image>();
		// Each themed element's ColorElement decides which theme colour it shows; the tests check
		// these three pairings.
		background.AddComponent<ImageElementColorTheme>().element = ColorElement.CommonBackgroundColor;
		var title = Make("Title", themedObject.transform);
		ThemedText = title.AddComponent<Text>();
		title.AddComponent<TextElementColorTheme>().element = ColorElement.CellViewColorTextMain;
		ThemedShadow = title.AddComponent<Shadow>();
		title.AddComponent<ShadowElementColorTheme>().element = ColorElement.GameFieldBackgroundColor;

		// Activation runs Awake and OnEnable, the manager's before any canvas component's, once
		// every field above is set.
		managerObject.SetActive(true);
		canvas.SetActive(true);
	}

	/// <summary>
	/// A new object is inactive at the root, or under the given parent.
	/// </summary>
	public static GameObject Make(string name, Transform parent)
	{
		// A root starts inactive, so components added to it or to its children get no Awake until
		// SetActive(true).
		var go = new GameObject(name);
		if (parent == null)
			go.SetActive(false);
		else
			go.transform.SetParent(parent);
		return go;
	}

	static ColorTheme MakeTheme(string name, GameObject manager, params Color32[] colors)
	{
		var theme = Make(name, manager.transform).AddComponent<ColorTheme>();
		// Each Color32 channel becomes channel / 255, e.g. 198 → 0.776.
		theme.colors = colors.Select(c => (Color)c).ToArray();
		return theme;
	}

	/// <summary>
	/// The cells whose image is on and that are not in shown yet; they are added to it.
	/// </summary>
	public int[] NewlyShownCells(HashSet<int> shown)
	{
		// A cell counts as shown once its image object is on. For example, with {0} already shown
		// and images 0 and 1 on, it returns [1] and adds 1 to the set.
		var cells = Enumerable.Range(0, Cells.Length).Where(i => !shown.Contains(i) && Cells[i].mImage.gameObject.activeSelf).ToArray();
		shown.UnionWith(cells);
		return cells;
	}

	/// <summary>
	/// Runs frames of FrameTime until the given time has passed.
	/// </summary>
	public void RunFor(float seconds)
	{
		// The loop adds float steps, so 0.1 s runs six frames, or seven if the sum falls just
		// short of 0.1.
		for (float time = 0; time < seconds; time += FrameTime)
			Time.RunFrame(FrameTime);
	}
}
