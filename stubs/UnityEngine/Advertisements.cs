// Stand-in for the Unity engine: the namespace UnityEngine.Advertisements (the ads service), which
// GameManagerzz names in a using directive only. No ads are shown; its one type is empty.
namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}
