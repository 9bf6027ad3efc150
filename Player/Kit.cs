// The host's part: what the game's scene files and art would hold, made in code. Art and sound are
// blank placeholders with names (clips with a length); word lists are the files in src/WordLists.
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Kit
{
	public static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float width = 100, float height = 40)
	{
		GameObject go = new GameObject(name);
		if (parent)
			go.transform.SetParent(parent, false);
		RectTransform rect = (RectTransform)go.transform;
		rect.anchoredPosition = new Vector2(x, y);
		rect.sizeDelta = new Vector2(width, height);
		return go;
	}

	public static TextMeshProUGUI Text(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		TextMeshProUGUI tmp = Obj(name, parent, x, y, 300).AddComponent<TextMeshProUGUI>();
		tmp.text = text;
		return tmp;
	}

	public static Image Img(string name, Transform parent, string sprite = null, float x = 0, float y = 0, float width = 100, float height = 40)
	{
		Image image = Obj(name, parent, x, y, width, height).AddComponent<Image>();
		if (sprite != null)
			image.sprite = Art(sprite);
		return image;
	}

	/// <summary>
	/// An image with a Button whose onClick runs the call, and a text child when a label is given.
	/// </summary>
	public static Button Btn(string name, Transform parent, UnityAction onClick, string label = null)
	{
		Image image = Img(name, parent);
		Button button = image.gameObject.AddComponent<Button>();
		if (onClick != null)
			button.onClick.AddListener(onClick);
		if (label != null)
			Text("Label", image.transform, label);
		return button;
	}

	public static void On(GameObject go, EventTriggerType type, UnityAction<BaseEventData> call)
	{
		EventTrigger trigger = go.GetComponent<EventTrigger>() ?? go.AddComponent<EventTrigger>();
		EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
		entry.callback.AddListener(call);
		trigger.triggers.Add(entry);
	}

	/// <summary>
	/// Sets a private [SerializeField] field, as the scene file's values are set.
	/// </summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
	}

	public static Texture2D Tex(string name)
	{
		return new Texture2D(1, 1) { name = name };
	}

	public static Sprite Art(string name)
	{
		Sprite sprite = Sprite.Create(Tex(name), new Rect(0, 0, 1, 1), Vector2.zero);
		sprite.name = name;
		return sprite;
	}

	public static AudioClip Clip(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
	}

	/// <summary>
	/// A word list file shipped with the game, or null where the lesson has none.
	/// </summary>
	public static TextAsset Words(string name)
	{
		string path = Path.Combine(AppContext.BaseDirectory, "WordLists", name + ".txt");
		return File.Exists(path) ? new TextAsset(File.ReadAllText(path)) { name = name } : null;
	}

	public static GameMaster Master
	{
		get { return UnityEngine.Object.FindFirstObjectByType<GameMaster>(); }
	}

	/// <summary>
	/// The roots of a module scene: PageManager before Game_canvas, whose scroll area's first child
	/// carries the ScrollRect, and the ModuleOfTask that holds the module logic.
	/// </summary>
	public static GameObject Module(bool isTask, out Transform content)
	{
		PageManager pageManager = new GameObject("PageManager").AddComponent<PageManager>();
		GameObject canvas = Obj("Game_canvas", null, 0, 0, 1920, 1080);
		canvas.AddComponent<Canvas>();
		GameObject scrollArea = Obj("ScrollArea", canvas.transform, 0, 0, 1600, 900);
		GameObject scrollView = Obj("ScrollView", scrollArea.transform, 0, 0, 1600, 900);
		scrollView.AddComponent<ScrollRect>();
		content = Obj("Content", scrollView.transform, 0, 0, 1600, 900).transform;
		GameObject module = Obj("ModuleOfTask", canvas.transform);

		pageManager.IsTask = isTask;
		pageManager.ModuleOfTask = module;
		pageManager.ScrollAreaRect = (RectTransform)scrollArea.transform;
		pageManager.DrawAreaScrolable = content.gameObject;
		return module;
	}
}
