// Stand-in for TextMesh Pro (part of the Unity engine stand-in): texts, their links, input fields.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public struct TMP_LinkInfo
    {
        internal string id;
        internal int line;
        public string GetLinkID() => id;
    }

    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo;
        public int linkCount;
    }

    public abstract class TMP_Text : Graphic
    {
        // Not in TMP: every line is this high, and a text's height is its line count times this.
        public const float LineHeight = 30f;
        string t = "", parsed;
        TMP_TextInfo info;

        public string text
        {
            get => t;
            set
            {
                t = value ?? "";
                int lines = t.Length == 0 ? 0 : t.Split('\n').Length - (t.EndsWith("\n") ? 1 : 0);
                var r = rectTransform;
                r.sizeDelta = new Vector2(r.sizeDelta.x, lines * LineHeight);
            }
        }

        // The <link=ID> tags of the current text, in order, with the line each starts on.
        public TMP_TextInfo textInfo
        {
            get
            {
                if (parsed == t) return info;
                var links = new List<TMP_LinkInfo>();
                int line = 0, from = 0;
                for (int i; (i = t.IndexOf("<link=", from, StringComparison.Ordinal)) >= 0;)
                {
                    int end = t.IndexOf('>', i);
                    if (end < 0) break;
                    for (; from < i; from++) if (t[from] == '\n') line++;
                    links.Add(new TMP_LinkInfo { id = t.Substring(i + 6, end - i - 6).Trim('"'), line = line });
                    from = end;
                }
                parsed = t;
                return info = new TMP_TextInfo { linkInfo = links.ToArray(), linkCount = links.Count };
            }
        }

        public void ForceMeshUpdate() { }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        string t = "";
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();

        public string text
        {
            get => t;
            set { value ??= ""; if (value == t) return; t = value; onValueChanged.Invoke(value); }
        }

        public void SetTextWithoutNotify(string input) => t = input ?? "";
    }

    public static class TMP_TextUtilities
    {
        // The line under the point, counted down from the text's position in LineHeight steps;
        // returns the first link that starts on it, else -1.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            int line = Mathf.FloorToInt((text.transform.position.y - position.y) / TMP_Text.LineHeight);
            var links = text.textInfo.linkInfo;
            for (int i = 0; i < links.Length; i++)
                if (links[i].line == line) return i;
            return -1;
        }
    }
}
