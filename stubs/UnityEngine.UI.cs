// Stand-in for Unity's UI package (UnityEngine.UI): the fields that the scripts in src/ set and
// read; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;
	}

	public class RawImage : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public Rect uvRect;

		public void SetNativeSize()
		{
		}
	}

	public class CanvasScaler : Behaviour
	{
		public float scaleFactor = 1;
	}
}
