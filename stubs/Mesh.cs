// Stand-in for Unity's engine (not Unity's code): a mesh, with no geometry.
namespace UnityEngine
{
	public class Mesh : Object
	{
	}
}
