// Stand-in for the Unity engine's UI module, not the engine: the UI components that src/ uses.
using System;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		float _fillAmount = 1;
		public float fillAmount { get => _fillAmount; set => _fillAmount = Math.Clamp(value, 0, 1); }
	}

	public class Button : Behaviour { }
}
