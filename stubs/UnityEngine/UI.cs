// Stand-in for Unity's UI components that src/ uses: their values only, as nothing is drawn here.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Toggle : Component
    {
        public bool isOn = true;
    }
}
