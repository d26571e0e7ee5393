// Stand-in for UnityEngine.UI's controls: their values and events, nothing drawn. A click is the
// host invoking onClick or flipping isOn; a drag is the host setting value.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture;

        /// <summary>
        /// The RectTransform takes the texture's size.
        /// </summary>
        public void SetNativeSize()
        {
            ((RectTransform)transform).sizeDelta = new Vector2(texture.width, texture.height);
        }
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        private bool on;

        /// <summary>
        /// A change fires onValueChanged; setting the same value fires nothing.
        /// </summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Slider : MonoBehaviour
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        private float max = 1;
        private float current;

        public float maxValue
        {
            get { return max; }
            set
            {
                max = value;
                Set(current);
            }
        }

        /// <summary>
        /// Kept within 0 and maxValue; each change fires onValueChanged.
        /// </summary>
        public float value
        {
            get { return current; }
            set { Set(value); }
        }

        /// <summary>
        /// Kept within 0 and maxValue; onValueChanged is not fired.
        /// </summary>
        public void SetValueWithoutNotify(float value)
        {
            current = Mathf.Clamp(value, 0, max);
        }

        private void Set(float value)
        {
            value = Mathf.Clamp(value, 0, max);
            if (value != current)
            {
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Scrollbar : MonoBehaviour
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float size;
        private float current;

        /// <summary>
        /// Kept within 0 and 1; each change fires onValueChanged.
        /// </summary>
        public float value
        {
            get { return current; }
            set
            {
                value = Mathf.Clamp01(value);
                if (value != current)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
