/// <summary>
/// Вызывается, когда анимация показа ячеек закончилась.
/// </summary>
public delegate void IAnimationCellViewDelegate();
