/*
 * Checks the cell field through a fresh Scene per test. It covers four things: each reveal
 * animation turns cells on in its order and calls back once after the last fade; a deactivated
 * host stops an animation; the field sizes its grid and cells from its shorter side; and a single
 * cell fades, hides and blinks as expected. Tests move time only through Time.RunFrame and
 * Scene.RunFor. They read state from each cell's image, shadow and collider objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FieldTests
{
	/// <summary>
	/// Runs the animation on the scene's field, as the example does, and returns the cells that
	/// each step turned on and, for each callback, how many cells had finished fading in (shadow
	/// shown) when it came.
	/// </summary>
	static (List<int[]> steps, List<int> callbacks) Reveal(IAnimationCellView animation, Scene scene)
	{
		var steps = new List<int[]>();
		var callbacks = new List<int>();
		var shown = new HashSet<int>();
		// The callback records how many shadows are on. A cell's shadow comes on only when its
		// fade-in ends, so a count of 25 means the callback came after the last fade.
		animation.Run(scene.Field, scene.Cells, () => callbacks.Add(scene.Cells.Count(cell => cell.mShadow.gameObject.activeSelf)));
		// 60 frames are one second of game time.
		for (int frame = 0; frame < 60; frame++)
		{
			Time.RunFrame(Scene.FrameTime);
			var step = scene.NewlyShownCells(shown);
			if (step.Length > 0)
				steps.Add(step);
		}
		return (steps, callbacks);
	}

	/// <summary>
	/// Each animation with the key that orders its steps, after its comments: the cells of a step
	/// share a key, and the steps come in the keys' order (index = 5 * row + column).
	/// </summary>
	public static TheoryData<IAnimationCellView, Func<int, int, int>> Animations => new TheoryData<IAnimationCellView, Func<int, int, int>>
	{
		{ new AnimationFromLeftTop(), (row, column) => row + column },
		{ new AnimationFromLeftBottom(), (row, column) => column - row },
		{ new AnimationFromRightTop(), (row, column) => row - column },
		{ new AnimationFromRightBottom(), (row, column) => -row - column },
		{ new AnimationFromTop(), (row, column) => row },
		{ new AnimationFromRight(), (row, column) => -column },
		{ new AnimationInSeries(), (row, column) => 5 * row + column },
	};

	[Theory]
	[MemberData(nameof(Animations))]
	public void AnimationRevealsTheCellsInItsOrderThenCallsBackOnceAfterTheLastFade(IAnimationCellView animation, Func<int, int, int> key)
	{
		var scene = new Scene();
		// The first 0.1 s lets the field run Start and size its cells before the animation begins.
		scene.RunFor(0.1f);
		var (steps, callbacks) = Reveal(animation, scene);

		// Indices 0–24 are grouped by key, and the groups are ordered by key. GroupBy keeps
		// indices ascending inside a group, as NewlyShownCells reports them. For
		// AnimationFromLeftTop this gives nine steps, {0}, {1, 5}, …, {24}. For AnimationFromRight
		// the first step is column 4: {4, 9, 14, 19, 24}.
		var expected = Enumerable.Range(0, 25).GroupBy(i => key(i / 5, i % 5)).OrderBy(step => step.Key).Select(step => step.ToArray());
		Assert.Equal(expected, steps);
		Assert.Equal(new[] { 25 }, callbacks);
	}

	[Fact]
	public void AnimationRunsWithoutCallbackAndStopsWithItsHost()
	{
		var scene = new Scene();
		scene.RunFor(0.1f);
		// A null callback must not throw, and the whole field still ends up revealed.
		new AnimationFromTop().Run(scene.Field, scene.Cells, null);
		scene.RunFor(0.6f);
		Assert.All(scene.Cells, cell => Assert.True(cell.mShadow.gameObject.activeSelf));

		int calls = 0;
		new AnimationFromRight().Run(scene.Field, scene.Cells, () => calls++);
		scene.RunFor(0.2f);
		// Deactivating the host 0.2 s in, before the five-step reveal ends, stops its coroutine,
		// so the callback never comes.
		scene.Field.gameObject.SetActive(false);
		scene.RunFor(0.6f);
		Assert.Equal(0, calls);
	}

	[Fact]
	public void FieldSizesCellsFromItsShorterSideAndTheNextFadeInSizesTheCollider()
	{
		// Each case gives width, height, expected spacing and cell size. Both cases fit spacing =
		// shorter side / 50 and size = floor((side − 6 · spacing) / 5), e.g. (300 − 36) / 5 = 52.8
		// → 52.
		foreach (var (width, height, spacing, size) in new[] { (500f, 500f, 10f, 88f), (600f, 300f, 6f, 52f) })
		{
			var scene = new Scene();
			((RectTransform)scene.Field.transform).sizeDelta = new Vector2(width, height);
			Time.RunFrame(Scene.FrameTime);
			var grid = scene.Field.GetComponent<GridLayoutGroup>();
			Assert.Equal(new Vector2(size, size), grid.cellSize);
			Assert.Equal(new Vector2(spacing, spacing), grid.spacing);
			Assert.Equal(size, CellView.cellSize);

			var collider = scene.Cells[7].GetComponent<BoxCollider2D>();
			// The collider gets the cell size only from the next FadeIn, not from the field's
			// sizing.
			Assert.Equal(new Vector2(0, 0), collider.size);
			scene.Cells[7].FadeIn();
			scene.RunFor(0.3f);
			Assert.Equal(new Vector2(size, size), collider.size);
		}
	}

	[Fact]
	public void CellStartsHiddenFadesInAndOutAndStaysHiddenUntilTheNextFadeIn()
	{
		var scene = new Scene();
		scene.RunFor(0.1f);
		var cell = scene.Cells[12];
		var image = cell.mImage.gameObject;
		var shadow = cell.mShadow.gameObject;
		var collider = cell.GetComponent<BoxCollider2D>();
		Assert.False(image.activeSelf);
		Assert.False(shadow.activeSelf);

		cell.SetText("7");
		Assert.Equal("7", cell.GetText());
		cell.FadeIn();
		// FadeIn clears the text that was set before it.
		Assert.Equal(string.Empty, cell.GetText());
		Assert.True(image.activeSelf);
		// The shadow appears only once the fade-in has ended, here within 0.3 s.
		Assert.False(shadow.activeSelf);
		scene.RunFor(0.3f);
		Assert.True(shadow.activeSelf);
		Assert.Equal(1f, cell.mImage.color.a);
		Assert.Equal(Vector3.one, cell.mImage.transform.localScale);
		Assert.True(collider.enabled);

		cell.FadeOut();
		// FadeOut disables the collider and hides the shadow at once; the image goes only when the
		// fade-out ends.
		Assert.False(collider.enabled);
		Assert.False(shadow.activeSelf);
		Assert.True(image.activeSelf);
		scene.RunFor(0.2f);
		Assert.False(image.activeSelf);
		cell.SetVisible(true);
		// SetVisible(true) does not bring back a cell that has faded out.
		Assert.False(image.activeSelf);
		Assert.False(shadow.activeSelf);

		cell.FadeIn();
		scene.RunFor(0.3f);
		// On a revealed cell, SetVisible(false) hides it, and SetVisible(true) brings it back with
		// its shadow.
		cell.SetVisible(false);
		Assert.False(image.activeSelf);
		cell.SetVisible(true);
		Assert.True(shadow.activeSelf);
	}

	[Fact]
	public void BlinkShowsTheThemesRightOrWrongColourFor02Seconds()
	{
		var scene = new Scene();
		scene.RunFor(0.1f);
		// Switching to the second theme first ensures the expected colours come from the active
		// theme, not from the first one.
		scene.Manager.SwitchTheme();
		var theme = scene.Manager.themes[1];
		var cell = scene.Cells[3];
		cell.FadeIn();
		scene.RunFor(0.3f);
		var text = cell.mImage.GetComponentInChildren<Text>();

		foreach (var (isRight, element) in new[] { (true, ColorElement.CellViewColorTrue), (false, ColorElement.CellViewColorFalse) })
		{
			cell.Blink(isRight);
			// At 0.15 s the blink colours show; at 0.25 s the normal colours are back, so the
			// blink ends between the two.
			scene.RunFor(0.15f);
			Assert.Equal(theme.GetColorForElement(element), cell.mImage.color);
			Assert.Equal(theme.GetColorForElement(ColorElement.CellViewColorTextHighlight), text.color);
			scene.RunFor(0.1f);
			Assert.Equal(theme.GetColorForElement(ColorElement.CellViewMainColor), cell.mImage.color);
			Assert.Equal(theme.GetColorForElement(ColorElement.CellViewColorTextMain), text.color);
		}
	}
}
