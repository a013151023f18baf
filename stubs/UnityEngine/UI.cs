// Stand-in for the Unity engine: the UnityEngine.UI namespace, which some files name in a using line and use nothing of.
namespace UnityEngine.UI
{
	static class Namespace { }
}
