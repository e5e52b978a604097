// Stand-in for the Unity engine's UI package, which can't be had here: the components hold the
// values that the scripts set; nothing is drawn or laid out.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
	}

	public class Shadow : MonoBehaviour
	{
		public Color effectColor { get; set; } = new Color(0, 0, 0, 0.5f);
	}

	public class GridLayoutGroup : MonoBehaviour
	{
		public Vector2 cellSize { get; set; }
		public Vector2 spacing { get; set; }
	}
}
