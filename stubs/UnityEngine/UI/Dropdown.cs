// Stand-in for Unity UI's Dropdown: its options, and the chosen one, kept within the options,
// whose change calls onValueChanged.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : MonoBehaviour
    {
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        [SerializeField] private int _value;
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent onValueChanged = new UnityEvent();

        public int value
        {
            get { return _value; }
            set
            {
                value = System.Math.Max(0, System.Math.Min(value, options.Count - 1));
                if (_value == value)
                {
                    return;
                }
                _value = value;
                onValueChanged.Invoke();
            }
        }
    }
}
