// A stand-in for Unity's UI and TextMeshPro types.
namespace UnityEngine.UI { public class Image : Component { } }

namespace TMPro { public class TextMeshProUGUI : UnityEngine.Component { public string text; } }
