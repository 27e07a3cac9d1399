// Stand-in for Unity's UI module: the Text and Image that scriptMove shows gold and lives on.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component { }
}
