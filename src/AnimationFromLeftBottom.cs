/*
 * Fades in a 5×5 grid of cells in nine diagonal waves, reading index 5 × row + column. Run starts
 * a coroutine on the host and returns at once, so the callback fires later and only while the host
 * keeps running coroutines.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Анимация показа ячеек. слева на направо, снизу вверх.
/// </summary>
public class AnimationFromLeftBottom : IAnimationCellView
{
	/// <summary>
	/// This is the delay before each wave, so the ninth wave starts 9 × 0.04 = 0.36 s after Run.
	/// </summary>
	private float timeBetweenCellsFadeIn = 0.04f;


	public void Run(MonoBehaviour host, CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation)
	{
		host.StartCoroutine(AnimationCoroutine(cells, AfterFinishAnimation));
	}


	private IEnumerator AnimationCoroutine(CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation)
	{
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		// Each wave holds the cells whose column minus row is equal, from −4 (index 20) to +4
		// (index 4), so cells needs at least 25 entries.
		cells[20].FadeIn();
		
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		cells[15].FadeIn();
		cells[21].FadeIn();
		
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		cells[10].FadeIn();
		cells[16].FadeIn();
		cells[22].FadeIn();
		
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		cells[5].FadeIn();
		cells[11].FadeIn();
		cells[17].FadeIn();
		cells[23].FadeIn();
		
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		cells[0].FadeIn();
		cells[6].FadeIn();
		cells[12].FadeIn();
		cells[18].FadeIn();
		cells[24].FadeIn();
		
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		cells[1].FadeIn();
		cells[7].FadeIn();
		cells[13].FadeIn();
		cells[19].FadeIn();
		
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		cells[2].FadeIn();
		cells[8].FadeIn();
		cells[14].FadeIn();
		
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		cells[3].FadeIn();
		cells[9].FadeIn();
		
		yield return new WaitForSeconds(timeBetweenCellsFadeIn);
		cells[4].FadeIn();

		// The callback comes about 0.56 s after Run, when the last cell has fully faded in.
		yield return new WaitForSeconds(CellView.FadeInTime);
		
		if (AfterFinishAnimation != null)
			AfterFinishAnimation();
	}
}
