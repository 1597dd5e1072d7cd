// Stand-in for the Unity engine (not Unity): UI text and buttons, scenes, and the namespaces
// that the scripts only name in using lines.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<System.Action> listeners = new List<System.Action>();
			public void AddListener(System.Action call) { listeners.Add(call); }
			public void Invoke() { foreach (System.Action a in listeners.ToArray()) a(); }
		}

		public bool interactable = true;
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static string active = "";

		/// <summary>Scenes are not written: loading one makes its name the active one.</summary>
		public static void LoadScene(string sceneName) { active = sceneName; }
		public static Scene GetActiveScene() { return new Scene { name = active }; }
	}
}

namespace UnityEngine.InputSystem
{
	internal static class Placeholder { }
}

namespace Unity
{
	internal static class Placeholder { }
}
