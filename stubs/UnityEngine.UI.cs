// Stand-in for Unity's UI (UnityEngine.UI): Text, Image and Slider with the members the game calls.
// Nothing is drawn: a new text or sprite is printed as one line.
using System;

namespace UnityEngine.UI {

public class Text : Behaviour {
	string shown = "";

	public string text {
		get { return shown; }
		set {
			if (shown != value) Engine.Print (gameObject.name + ": " + value);
			shown = value;
		}
	}
}

public class Image : Behaviour {
	Sprite shown;
	public float fillAmount;

	public Sprite sprite {
		get { return shown; }
		set {
			if (shown != value) Engine.Print (gameObject.name + " shows " + value.name);
			shown = value;
		}
	}
}

public class Slider : Behaviour {
	float current;
	public Action<float> onValueChanged;	/* called when the value changes, as Unity's event */

	public float value {
		get { return current; }
		set {
			if (current == value) return;
			current = value;
			onValueChanged?.Invoke (value);
		}
	}
}
}
