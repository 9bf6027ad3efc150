// The host program: starts the game on the engine stand-in and reads a person's commands, one a
// line, from standard input. The game's own Debug output goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads one command a line and answers it by inspecting or acting on objects in the loaded scenes.
/// After each answered command, GameLoop.Step is called before the next line is read.
/// </summary>
public static class Program
{
	/// <summary>
	/// The usage text. It is printed at start, for "help", and after any command that matches no
	/// case in Run.
	/// </summary>
	const string Help = "commands: click PATH | type PATH TEXT | slide PATH VALUE | scroll PATH up|down | point PATH LINE | leave PATH | wait SECONDS | show [PATH] | help | quit";

	public static int Main(string[] args)
	{
		// PlayerPrefs is pointed at a file in this folder. The folder is created first so that the
		// file's directory exists.
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EnglishGame");
		Directory.CreateDirectory(folder);
		PlayerPrefs.FilePath = Path.Combine(folder, "playerprefs.txt");
		Scenes.StartGame();
		Console.WriteLine("The game has started. " + Help);
		string line;
		// The loop ends at the end of input, when ReadLine returns null, or on "quit".
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without an echo, so a command
			// script can carry its own comments.
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			if (line == "quit")
				break;
			Console.WriteLine(Run(line));
			// This runs after every answered command, including unknown ones.
			GameLoop.Step();
		}
		return 0;
	}

	/// <summary>
	/// Carries out one command and says what came of it.
	/// </summary>
	public static string Run(string line)
	{
		// The split gives at most three words, so a typed text keeps its spaces. For example,
		// "type Answer the cat sat" gives the command "type", the path "Answer" and the argument
		// "the cat sat".
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string command = words[0];
		if (command == "help")
			return Help;
		// The number is parsed with the invariant culture, so "0.5" works in every locale. "wait
		// abc" fails to parse and falls through to the path lookup below.
		if (command == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			GameLoop.Run(seconds);
			return "waited " + seconds + " s";
		}
		if (command == "show" && words.Length == 1)
			return ShowScenes();
		if (words.Length < 2)
			return "unknown command; " + Help;

		// The path is looked up before the command is matched. So an unknown command with a
		// missing path answers "no object".
		GameObject target = Find(words[1]);
		if (target == null)
			return "no object " + words[1];
		string argument = words.Length > 2 ? words[2] : "";
		switch (command)
		{
			case "click":
				return EventSystem.Press(target) ? "pressed " + words[1] : words[1] + " cannot be pressed";
			case "type":
				TMP_InputField field = target.GetComponent<TMP_InputField>();
				if (field == null || !target.activeInHierarchy)
					return words[1] + " is not a field one can type into";
				field.text = argument;
				return "typed \"" + argument + "\"";
			case "slide":
				Slider slider = target.GetComponent<Slider>();
				// The reply reads slider.value back rather than echoing the typed number, so any
				// change the slider makes to the value shows.
				if (slider == null || !target.activeInHierarchy || !float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
					return words[1] + " is not a slider one can move to " + argument;
				slider.value = value;
				return "slider at " + slider.value;
			case "scroll":
				// Any argument other than "up", including none, scrolls down.
				return EventSystem.Scroll(target, argument == "up" ? 1f : -1f) ? "scrolled " + argument : words[1] + " cannot be scrolled";
			case "point":
				TMP_Text text = target.GetComponent<TMP_Text>();
				if (text == null || !int.TryParse(argument, out int lineIndex))
					return "point takes a text and a line number";
				Input.mousePosition = new Vector3(text.transform.position.x, text.transform.position.y - (lineIndex + 0.5f) * TMP_Text.LineHeight, 0);
				return EventSystem.Enter(target) ? "pointing at line " + lineIndex + " of " + words[1] : words[1] + " cannot be pointed at";
			case "leave":
				EventSystem.Exit(target);
				return "left " + words[1];
			case "show":
				return Show(target.transform, "");
		}
		return "unknown command; " + Help;
	}

	/// <summary>
	/// Walks depth-first with the parent first and its children in sibling order.
	/// </summary>
	static IEnumerable<Transform> All(Transform transform)
	{
		yield return transform;
		for (int i = 0; i < transform.childCount; i++)
		{
			foreach (Transform child in All(transform.GetChild(i)))
				yield return child;
		}
	}

	static IEnumerable<Transform> AllLoaded()
	{
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			foreach (GameObject root in SceneManager.GetSceneAt(i).GetRootGameObjects())
			{
				foreach (Transform transform in All(root.transform))
					yield return transform;
			}
		}
	}

	/// <summary>
	/// The object named by a path such as "Sentence1/Words/Word2" (its last names, from any
	/// depth), an active one before an inactive one.
	/// </summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		List<Transform> found = AllLoaded().Where(transform => Matches(transform, names)).ToList();
		// The first active match in scene and hierarchy order wins. Otherwise the first inactive
		// match is used, and with none the result is null.
		Transform match = found.FirstOrDefault(transform => transform.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
		return match ? match.gameObject : null;
	}

	static bool Matches(Transform transform, string[] names)
	{
		// Names are compared from the last one upward through the parents. "Words/Word2" matches
		// any Word2 whose parent is Words, at any depth. The match fails if the parent chain ends
		// before all the names are used.
		for (int i = names.Length - 1; i >= 0; i--, transform = transform.parent)
		{
			if (transform == null || transform.name != names[i])
				return false;
		}
		return true;
	}

	static string ShowScenes()
	{
		string shown = "";
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			Scene scene = SceneManager.GetSceneAt(i);
			// Each scene gives one line: its path, then its root objects' names separated by
			// commas. TrimEnd drops the final newline.
			shown += scene.path + ": " + string.Join(", ", scene.GetRootGameObjects().Select(root => root.name)) + "\n";
		}
		return shown.TrimEnd();
	}

	/// <summary>
	/// What an active object and its active children display now: texts, images, colours, places,
	/// whether they can be pressed, sliders, fields, sounds and toggles.
	/// </summary>
	public static string Show(Transform transform, string indent)
	{
		GameObject go = transform.gameObject;
		if (!go.activeInHierarchy)
			return indent + go.name + " (hidden)";
		string shown = indent + go.name;
		// The cast needs a RectTransform, so only UI objects can be shown.
		RectTransform rect = (RectTransform)transform;
		// Default position, scale and rotation are left out. Rotation prints only its z angle.
		if (rect.anchoredPosition != Vector2.zero)
			shown += " at=" + rect.anchoredPosition;
		if (transform.localScale != Vector3.one)
			shown += " scale=" + transform.localScale;
		if (transform.localEulerAngles != Vector3.zero)
			shown += " rotation=" + transform.localEulerAngles.z;
		Component[] components = go.GetComponents<Component>();
		foreach (Component component in components)
		{
			if (component is TMP_Text text)
				shown += " \"" + text.text.Replace("\n", " | ") + "\"";
			if (component is Image image && image.sprite != null)
				shown += " image=" + image.sprite.name;
			if (component is RawImage rawImage && rawImage.texture != null)
				shown += " image=" + rawImage.texture.name;
			if (component is Graphic graphic && graphic.color != Color.white)
				shown += " color=" + graphic.color;
			if (component is Behaviour behaviour && component is Graphic && !behaviour.enabled)
				shown += " (not drawn)";
			if (component is Slider slider)
				shown += " value=" + slider.value;
			if (component is Scrollbar scrollbar)
				shown += " value=" + scrollbar.value;
			if (component is TMP_InputField field)
				shown += " field=\"" + field.text + "\"";
			if (component is AudioSource source && source.isPlaying)
				shown += " playing=" + (source.clip ? source.clip.name : "one-shot");
			if (component is MyUIToggle toggle)
				shown += (toggle.isOn ? " on" : " off") + (toggle.isToggled ? " toggled" : "");
		}
		// Only objects with press or click handlers, or an EventTrigger, get a pressable or locked
		// mark. EventSystem.CanPress decides which.
		if (components.Any(component => component is IPointerDownHandler || component is IPointerClickHandler || component is EventTrigger))
			shown += EventSystem.CanPress(go) ? " [pressable]" : " [locked]";
		Canvas canvas = go.GetComponent<Canvas>();
		// A disabled Canvas stops the listing, so its children are not shown.
		if (canvas && !canvas.enabled)
			return shown + " (canvas off)";
		for (int i = 0; i < transform.childCount; i++)
		{
			// Each level of depth indents two more spaces.
			shown += "\n" + Show(transform.GetChild(i), indent + "  ");
		}
		return shown;
	}
}
