// Stand-in for Unity's engine (not Unity's code): a text shown in the world.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string		text;
	}
}
