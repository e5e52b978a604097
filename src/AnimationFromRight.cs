/*
 * Fades in a 5×5 grid one column per wave, from column 4 down to column 0, then calls the callback
 * once the last fade ends.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Анимация показа ячеек. Справо на лево.
/// </summary>
public class AnimationFromRight : IAnimationCellView
{
	private float timeBetweenCellsFadeIn = 0.04f;


	public void Run(MonoBehaviour host, CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation)
	{
		host.StartCoroutine(AnimationCoroutine(cells, AfterFinishAnimation));
	}


	private IEnumerator AnimationCoroutine(CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation)
	{
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		
		// Column i takes indices i, i+5 … i+20. With the wait after every column, the callback
		// comes at 0.04 + 5 × 0.04 + 0.2 = 0.44 s.
		for (int i = 4; i >= 0; i--)
		{
			for (int j = 0; j < 5; j++)
				cells[i + 5 * j].FadeIn();
			
			yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		}

		yield return new WaitForSeconds(CellView.FadeInTime);
		
		if (AfterFinishAnimation != null)
			AfterFinishAnimation();
	}
}
