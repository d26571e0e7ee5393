using UnityEngine;
using UnityEngine.UI;

namespace SELRIVEL
{
    /// <summary>
    /// Finds descendants by name, inactive ones included.
    /// </summary>
    public static class FindExtensions
    {
        /// <summary>
        /// The first descendant of that name, depth-first; null when there is none.
        /// </summary>
        public static Transform GetTransform(this Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                Transform found = child.name == name ? child : child.GetTransform(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The Button on the descendant of that name.
        /// </summary>
        public static Button GetButton(this GameObject gameObject, string name)
        {
            return gameObject.transform.GetTransform(name).GetComponent<Button>();
        }
    }
}
