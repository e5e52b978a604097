/*
 * Fades in the cells one at a time in array order, for an array of any length, then calls the
 * callback once the last fade ends.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Анимация показа ячеек. Последовательная анимация без эффекта ряби.
/// </summary>
public class AnimationInSeries : IAnimationCellView
{
	private float timeBetweenCellsFadeIn = 0.01f;


	public void Run(MonoBehaviour host, CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation)
	{
		host.StartCoroutine(AnimationCoroutine(cells, AfterFinishAnimation));
	}

	
	private IEnumerator AnimationCoroutine(CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation)
	{
		// The wait comes before each cell. For 25 cells the last one starts at 0.25 s and the
		// callback comes at 0.45 s. With an empty array, only the final wait runs.
		for (int i = 0; i < cells.Length; i++)
		{
			yield return new WaitForSeconds(timeBetweenCellsFadeIn);
			cells[i].FadeIn();
		}
		
		yield return new WaitForSeconds(CellView.FadeInTime);
		
		if (AfterFinishAnimation != null) 
			AfterFinishAnimation();
	}
}
