// Stand-in for Unity's UI (UnityEngine.UI): the graphics and controls hold the values the scripts set
// and read; nothing is drawn.
using System;

namespace UnityEngine
{
	public class TextGenerator
	{
		private readonly UI.Text owner;

		internal TextGenerator(UI.Text owner) { this.owner = owner; }

		// With best fit on, a size worked out from the text (longer texts get smaller letters);
		// otherwise the text's own font size.
		public int fontSizeUsedForBestFit {
			get {
				if (!owner.resizeTextForBestFit)
					return owner.fontSize;
				int length = owner.text == null ? 0 : owner.text.Length;
				return Math.Max(10, 40 - length / 4);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : Graphic
	{
		public Text() { cachedTextGenerator = new TextGenerator(this); }
		public string text { get; set; } = string.Empty;
		public int fontSize { get; set; } = 14;
		public bool resizeTextForBestFit { get; set; }
		public TextGenerator cachedTextGenerator { get; private set; }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Selectable : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
	}

	public class Slider : Selectable
	{
		public float value { get; set; }
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}
}
