// Stand-in for Unity's immediate-mode GUI: keeps the labels drawn in the last OnGUI pass.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static readonly List<(Rect Position, string Text)> Labels = new List<(Rect, string)>();

        public static void Label(Rect position, string text)
        {
            Labels.Add((position, text));
        }
    }
}
