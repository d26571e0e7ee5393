// Stand-in for Sirenix.OdinInspector's ButtonAttribute: marks a method that the inspector shows as
// a button. There is no inspector here; the host calls such methods itself.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ButtonAttribute : Attribute
    {
        public ButtonAttribute(string name)
        {
        }
    }
}
