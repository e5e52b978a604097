/// <summary>
/// Элементы интерфейса, окрашиваемые темой. ColorTheme.colors индексируется этим enum.
/// </summary>
public enum ColorElement
{
	CellViewMainColor,
	CellViewColorTrue,
	CellViewColorFalse,
	CellViewColorTextMain,
	CellViewColorTextHighlight,
	CommonBackgroundColor,
	ButtonColorEnable,
	ButtonColorPressed,
	GameFieldBackgroundColor,
	ScoreWindowBackgroundColor
}
