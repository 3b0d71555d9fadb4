using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: opens "Main", then reads one command a line and runs one frame after each.
/// </summary>
public static class Program {
	public static void Main (string[] args) {
		Start (Array.IndexOf (args, "--clear-prefs") >= 0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>
	/// Opens "Main" and runs its first frame, as a launch does.
	/// </summary>
	public static void Start (bool clearPlayerPrefs) {
		Scenes.clearPlayerPrefs = clearPlayerPrefs;
		Engine.scenes ["Main"] = Scenes.BuildMain;
		Engine.scenes ["Gameplay"] = Scenes.BuildGameplay;
		Engine.quit = false;
		SceneManager.LoadSceneAsync ("Main");
		Engine.Run (2 * Engine.frameTime);
	}

	/// <summary>
	/// "target method [argument]" presses a button, "set target field value" sets a field, "wait
	/// seconds" lets time pass, "show" prints the screen.
	/// </summary>
	public static void Run (string line) {
		string[] words = line.Trim ().Split (' ', 3);
		try {
			if (words [0] == "wait" && words.Length == 2) {
				Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			} else if (words [0] == "show") {
				foreach (GameObject go in Engine.objects) {
					if (go.transform.parent == null) {
						Show (go.transform, "");
					}
				}
			} else if (words [0] == "set" && words.Length == 3 && words [2].Contains (' ')) {
				string[] fieldValue = words [2].Split (' ', 2);
				Component c = Find (words [1], fieldValue [0]);
				FieldInfo field = c == null ? null : c.GetType ().GetField (fieldValue [0]);
				if (field != null) {
					field.SetValue (c, Convert (fieldValue [1], field.FieldType));
				}
			} else if (words.Length >= 2) {
				Component c = Find (words [0], words [1]);
				MethodInfo method = c == null ? null : c.GetType ().GetMethod (words [1]);
				Button button = c == null ? null : c.GetComponent<Button> ();
				if (button != null && !button.interactable) {
					Console.WriteLine (words [0] + " is not interactable");
				} else if (method != null) {
					ParameterInfo[] p = method.GetParameters ();
					object[] args = p.Length == 0 ? null : new[] { Convert (words.Length > 2 ? words [2] : "", p [0].ParameterType) };
					method.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			} else if (words [0] != "") {
				Console.WriteLine ("unknown command: " + line);
			}
			Engine.Frame ();
		} catch (Exception e) {
			Console.WriteLine ("error: " + e.Message);
		}
	}

	/// <summary>
	/// The component that has the member, on the object of that name or of that class; the first
	/// active one, else the first.
	/// </summary>
	static Component Find (string target, string member) {
		Component found = null;
		foreach (GameObject go in Engine.objects) {
			foreach (Component c in go.GetComponents<Component> ()) {
				if ((go.name == target || c.GetType ().Name == target) && c.GetType ().GetMember (member).Length > 0
					&& (found == null || go.activeInHierarchy && !found.gameObject.activeInHierarchy)) {
					found = c;
				}
			}
		}
		if (found == null) {
			Console.WriteLine ("no " + target + " with " + member);
		}
		return found;
	}

	static object Convert (string value, Type type) {
		if (type == typeof (GameObject)) {
			return Engine.objects.Find (go => go.name == value);
		}
		return System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// An active object and what it shows, then its children indented.
	/// </summary>
	static void Show (Transform t, string indent) {
		if (!t.gameObject.activeInHierarchy) {
			return;
		}
		string line = indent + t.name;
		foreach (Component c in t.gameObject.GetComponents<Component> ()) {
			if (c is Text text) {
				line += " \"" + text.text + "\"";
			} else if (c is Image image) {
				line += " [" + (image.sprite ? image.sprite.name + " " : "") + "fill " + image.fillAmount + "]";
			} else if (c is Slider slider) {
				line += " [" + slider.value + "]";
			} else if (c is Button button && !button.interactable || c is CanvasGroup group && !group.interactable) {
				line += " (not interactable)";
			}
		}
		Console.WriteLine (line);
		foreach (Transform child in t) {
			Show (child, indent + "  ");
		}
	}
}
