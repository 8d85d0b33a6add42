// Engine stand-in: the uGUI text the SmartLocalization sample writes to, and the UnityEngine.SUI
// namespace that one script imports and never uses.
namespace UnityEngine.UI
{
    public class Graphic : UnityEngine.MonoBehaviour { }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string value = string.Empty;
        public virtual string text { get { return value; } set { this.value = value; } }
    }
}

namespace UnityEngine.SUI { internal static class Marker { } }
