// Stand-in for Unity's UI package (UnityEngine.UI): the components only hold what they show; nothing
// is drawn. UnityEngine.Advertisements is named by a using in the scripts and nothing of it is called.
using UnityEngine;

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
	}

	public class Slider : MonoBehaviour {
		public float value;
	}
}

namespace UnityEngine.Advertisements {
}
