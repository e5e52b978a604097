using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(GridLayoutGroup))]
public class CellsFieldView : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Вычисление размера ячейки и отступов.
		float screenWidth = gameObject.GetComponent<RectTransform>().rect.width;
		float screenHeight = gameObject.GetComponent<RectTransform>().rect.height;
		// The shorter side is used so that the whole 5×5 field fits.
		float screenSize = (screenWidth > screenHeight) ? screenHeight : screenWidth;
		
		float spacing = Mathf.Floor(screenSize * 0.02f); 						// отступ
		// Five cells plus six gaps must fit the side. For example, a side of 500 gives spacing 10
		// and cell floor((500 - 60) / 5) = 88.
		screenSize = Mathf.Floor((screenSize - spacing * 6) / 5);				// размер ячеек кратный размеру экрана
		
		GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
		grid.cellSize = new Vector2(screenSize, screenSize);
		grid.spacing = new Vector2(spacing, spacing);

		// CellView reads this in FadeIn to size its collider.
		CellView.cellSize = screenSize;
	}

	// Update is called once per frame
	void Update()
	{
	}
}
