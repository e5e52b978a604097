/*
 * Fades in a 5×5 grid one row per wave, from row 0 to row 4, then calls the callback once the last
 * fade ends.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Анимация показа ячеек. Сверху вниз.
/// </summary>
public class AnimationFromTop : IAnimationCellView
{
	private float timeBetweenCellsFadeIn = 0.04f;


	public void Run(MonoBehaviour host, CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation)
	{
		host.StartCoroutine(AnimationCoroutine(cells, AfterFinishAnimation));
	}
	
	
	private IEnumerator AnimationCoroutine(CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation)
	{
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		
		// Row i takes indices 5i to 5i+4. With the wait after every row, the callback comes at
		// 0.04 + 5 × 0.04 + 0.2 = 0.44 s.
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 5; j++)
				cells[5 * i + j].FadeIn();
			
			yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		}
		
		yield return new WaitForSeconds(CellView.FadeInTime);
		
		if (AfterFinishAnimation != null) 
			AfterFinishAnimation();
	}
}
