// Stand-in for Unity's UI (UnityEngine.UI): Text, Button and Image, with only the members that are
// called. Written for this project, not Unity's code.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
	}

	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>
		/// Clamped to 0..1, as in Unity.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp (value, 0, 1); }
		}
	}
}
