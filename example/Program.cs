/*
 * Runs one cell-reveal animation, chosen by the first argument, on a freshly built scene. It
 * prints the time each cell appears, when the animation calls back, and the theme colours before
 * and 0.55 s after the callback switches the theme. Main moves time itself through Time.RunFrame
 * at Scene.FrameTime. The callback and the frame loop share callbackTime, which both ends the loop
 * and sets the exit code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scene, runs frames, and, in place of the game, runs the named
/// animation on the field's cells, then switches the theme when the animation calls back.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string animationName = args.Length > 0 ? args[0] : "AnimationFromLeftTop";
		// The name is looked up only among the types of the assembly that holds CellView, so it
		// must be a type's full name there, e.g. "AnimationFromTop".
		var type = typeof(CellView).Assembly.GetType(animationName);
		// The interface is assignable to itself, so it needs its own check before CreateInstance.
		if (type == null || !typeof(IAnimationCellView).IsAssignableFrom(type) || type.IsInterface)
		{
			Console.Error.WriteLine("Unknown animation " + animationName);
			return 1;
		}

		var scene = new Scene();
		// One frame lets Start and Update run, so the grid read below already holds its computed
		// sizes.
		Time.RunFrame(Scene.FrameTime);
		var grid = scene.Field.GetComponent<GridLayoutGroup>();
		Console.WriteLine($"Field 500x500: cell size {grid.cellSize}, spacing {grid.spacing}, CellView.cellSize {CellView.cellSize}");

		float start = Time.time;
		float? callbackTime = null;
		var shown = new HashSet<int>();
		Console.WriteLine(animationName + ": time after Run, cells that appeared");
		((IAnimationCellView)Activator.CreateInstance(type)).Run(scene.Field, scene.Cells, () =>
		{
			callbackTime = Time.time - start;
			Console.WriteLine($"  {callbackTime:F3} s: callback");
			PrintColors("Colours before SwitchTheme", scene);
			scene.Manager.SwitchTheme();
		});
		// The loop runs at most 120 frames (2 s). After a callback at, say, 0.9 s, frames go on
		// until 1.45 s, enough for the theme fade to end.
		for (int frame = 0; frame < 120 && (callbackTime == null || Time.time - start < callbackTime + 0.55f); frame++)
		{
			Time.RunFrame(Scene.FrameTime);
			// The shared set makes each cell print only in the frame in which it first appears.
			var step = scene.NewlyShownCells(shown);
			if (step.Length > 0)
				Console.WriteLine($"  {Time.time - start:F3} s: {string.Join(", ", step)}");
		}
		if (callbackTime == null)
			Console.WriteLine("No callback");
		PrintColors("Colours 0.55 s after SwitchTheme", scene);
		// The exit code is 1 when no callback came within those frames.
		return callbackTime == null ? 1 : 0;
	}

	static void PrintColors(string title, Scene scene)
	{
		Console.WriteLine(title + ":");
		Console.WriteLine("  Cell 0 " + scene.Cells[0].mImage.color);
		Console.WriteLine("  Image " + scene.ThemedImage.color);
		Console.WriteLine("  Text " + scene.ThemedText.color);
		Console.WriteLine("  Shadow " + scene.ThemedShadow.effectColor);
		var views = scene.Window.Panel.GetComponentsInChildren<ColorThemeView>(true);
		foreach (var view in views)
			Console.WriteLine("  Swatches " + string.Join(" ", new[] { view.color1, view.color2, view.color3, view.color4, view.color5 }.Select(image => image.color)));
	}
}
