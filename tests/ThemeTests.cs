/*
 * Checks theming through a fresh Scene per test. It covers the manager's active theme and change
 * event, and themed elements that take a theme when enabled and fade to a new one. It also covers
 * the creator's save and load context-menu items, and the window that shows each theme's colours
 * in a view copied from a prefab. Menu items are run by finding their ContextMenu attribute, as
 * the editor lists them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ThemeTests
{
	[Fact]
	public void ManagerAppliesTheFirstThemeAtStartAndSetsOrSwitchesTheActiveOne()
	{
		var scene = new Scene();
		var manager = scene.Manager;
		var (light, dark) = (manager.themes[0], manager.themes[1]);
		int changes = 0;
		// The handler is subscribed before the first frame, so the change made at start is
		// counted.
		manager.ColorThemeChanged += () => changes++;
		Time.RunFrame(Scene.FrameTime);
		// Start applies the first theme with exactly one change event.
		Assert.Equal(1, changes);
		Assert.True(light.isActive);
		Assert.False(dark.isActive);
		Assert.Equal(light.colors[(int)ColorElement.ButtonColorEnable], manager.GetColorForElement(ColorElement.ButtonColorEnable));

		manager.SwitchTheme();
		Assert.Equal(2, changes);
		Assert.False(light.isActive);
		Assert.True(dark.isActive);
		Assert.Equal(dark.colors[(int)ColorElement.ButtonColorEnable], manager.GetColorForElement(ColorElement.ButtonColorEnable));
		manager.SwitchTheme();
		Assert.True(light.isActive);
		manager.SetTheme(dark);
		// Each SwitchTheme call and the SetTheme call fire one event each: 1 + 3 = 4.
		Assert.Equal(4, changes);
		Assert.Equal(new[] { false, true }, manager.themes.Select(theme => theme.isActive));

		// With only five colours, the last element's index, 9, gives white instead of throwing.
		light.colors = light.colors.Take(5).ToArray();
		Assert.Equal(Color.white, light.GetColorForElement(ColorElement.ScoreWindowBackgroundColor));
	}

	[Fact]
	public void ThemedElementsTakeTheThemeWhenEnabledAndFadeToANewThemeIn05Seconds()
	{
		var scene = new Scene();
		// 0.6 s lets the start-up colours settle before the first check.
		scene.RunFor(0.6f);
		var (light, dark) = (scene.Manager.themes[0], scene.Manager.themes[1]);
		Color[] Shown() => new[] { scene.ThemedImage.color, scene.ThemedText.color, scene.ThemedShadow.effectColor, scene.Cells[0].mImage.color };
		Color[] Of(ColorTheme theme) => new[] { ColorElement.CommonBackgroundColor, ColorElement.CellViewColorTextMain, ColorElement.GameFieldBackgroundColor, ColorElement.CellViewMainColor }.Select(theme.GetColorForElement).ToArray();
		Assert.Equal(Of(light), Shown());

		scene.Manager.SwitchTheme();
		// 0.25 s is halfway through the 0.5 s fade, so the three themed elements match neither
		// theme. Cell 0's image is checked only at the ends.
		scene.RunFor(0.25f);
		var midway = Shown();
		for (int i = 0; i < 3; i++)
		{
			Assert.NotEqual(Of(light)[i], midway[i]);
			Assert.NotEqual(Of(dark)[i], midway[i]);
		}
		// 0.55 s have now passed in all, which is past the end of the fade.
		scene.RunFor(0.3f);
		Assert.Equal(Of(dark), Shown());

		var themed = scene.Creator.gameObject;
		themed.SetActive(false);
		scene.Manager.SwitchTheme();
		// Enabled after the switch, the elements take the theme at once, with no fade.
		themed.SetActive(true);
		Assert.Equal(Of(light), Shown());
	}

	/// <summary>
	/// Single finds the one method whose ContextMenu item matches, and throws if none or several
	/// do.
	/// </summary>
	static void RunMenuItem(MonoBehaviour target, string item)
	{
		target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Single(method => method.GetCustomAttribute<ContextMenu>()?.menuItem == item).Invoke(target, null);
	}

	[Fact]
	public void CreatorSavesEveryThemedChildIntoTheThemeAndLoadsItBack()
	{
		var scene = new Scene();
		scene.RunFor(0.6f);
		var theme = scene.Creator.colorTheme;
		var (red, green, blue) = (new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1));
		scene.ThemedImage.color = red;
		scene.ThemedText.color = green;
		scene.ThemedShadow.effectColor = blue;
		// The text is inactive yet still saved, so saving reaches inactive children.
		scene.ThemedText.gameObject.SetActive(false);
		RunMenuItem(scene.Creator, "SaveColorTheme");
		Assert.Equal(red, theme.colors[(int)ColorElement.CommonBackgroundColor]);
		Assert.Equal(green, theme.colors[(int)ColorElement.CellViewColorTextMain]);
		Assert.Equal(blue, theme.colors[(int)ColorElement.GameFieldBackgroundColor]);

		// Putting different colours into the theme proves that loading writes them back to the
		// elements.
		theme.colors[(int)ColorElement.CommonBackgroundColor] = blue;
		theme.colors[(int)ColorElement.CellViewColorTextMain] = red;
		theme.colors[(int)ColorElement.GameFieldBackgroundColor] = green;
		RunMenuItem(scene.Creator, "LoadColorTheme");
		Assert.Equal(blue, scene.ThemedImage.color);
		Assert.Equal(red, scene.ThemedText.color);
		Assert.Equal(green, scene.ThemedShadow.effectColor);
	}

	[Fact]
	public void WindowShowsEachThemesFiveColoursInItsOwnViewAndIgnoresANullTheme()
	{
		var scene = new Scene();
		// The prefab's scale of 2 must not reach the views, which the window sets back to one.
		scene.Window.ColorThemeViewPrefab.transform.localScale = new Vector3(2, 2, 1);
		Time.RunFrame(Scene.FrameTime);
		var elements = new[] { ColorElement.CommonBackgroundColor, ColorElement.ButtonColorEnable, ColorElement.ButtonColorPressed, ColorElement.GameFieldBackgroundColor, ColorElement.ScoreWindowBackgroundColor };
		var views = scene.Window.Panel.GetComponentsInChildren<ColorThemeView>(true);
		Assert.Equal(scene.Manager.themes.Length, views.Length);
		for (int i = 0; i < views.Length; i++)
		{
			var images = new[] { views[i].color1, views[i].color2, views[i].color3, views[i].color4, views[i].color5 };
			Assert.Equal(Vector3.one, views[i].transform.localScale);
			// Each swatch's parent is its own view's transform, so the copy's references point at
			// the copy, not at the prefab.
			Assert.All(images, image => Assert.Same(views[i].transform, image.transform.parent));
			Assert.Equal(elements.Select(element => scene.Manager.themes[i].colors[(int)element]), images.Select(image => image.color));
		}

		var before = views[0].color1.color;
		// InitWithColorTheme(null) prints to the console. The output is captured, and the original
		// writer is restored even if the call throws.
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			views[0].InitWithColorTheme(null);
		}
		finally
		{
			Console.SetOut(console);
		}
		// A null theme prints exactly "null" and leaves the swatches unchanged.
		Assert.Equal("null", output.ToString().Trim());
		Assert.Equal(before, views[0].color1.color);
	}
}
