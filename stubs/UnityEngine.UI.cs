// Stand-in for the engine's UI package: the text, button and image members the scripts use.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
		public Image image { get; } = new Image ();
	}

	public class Image
	{
		public Sprite sprite { get; set; }
	}
}
