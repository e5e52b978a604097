using System.Collections.Generic;
using System.Linq;
using UnityEngine;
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
		animation.Run(scene.Field, scene.Cells, () => callbacks.Add(scene.Cells.Count(cell => cell.mShadow.gameObject.activeSelf)));
		for (int frame = 0; frame < 60; frame++)
		{
			Time.RunFrame(Scene.FrameTime);
			var step = Enumerable.Range(0, 25).Where(i => !shown.Contains(i) && scene.Cells[i].mImage.gameObject.activeSelf).ToArray();
			if (step.Length > 0)
				steps.Add(step);
			shown.UnionWith(step);
		}
		return (steps, callbacks);
	}

	[Fact]
	public void AnimationFromLeftTopRevealsFromCornerToCornerThenCallsBackOnce()
	{
		var scene = new Scene();
		scene.RunFor(0.1f);
		var (steps, callbacks) = Reveal(new AnimationFromLeftTop(), scene);

		Assert.Equal(new[] { 0 }, steps.First());
		Assert.Equal(new[] { 24 }, steps.Last());
		Assert.Equal(25, steps.Sum(step => step.Length));
		Assert.Equal(new[] { 25 }, callbacks);
	}
}
