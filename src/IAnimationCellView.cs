using UnityEngine;

/// <summary>
/// Анимация показа ячеек поля. Корутина запускается на host.
/// </summary>
public interface IAnimationCellView
{
	void Run(MonoBehaviour host, CellView[] cells, IAnimationCellViewDelegate AfterFinishAnimation);
}
