// Stand-in for the Unity engine: the namespace UnityEngine.UI, which MenuScriptz names in a using
// directive only. Its one type is empty.
namespace UnityEngine.UI
{
    public class Button { }
}
