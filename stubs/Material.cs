// Stand-in for Unity's engine (not Unity's code): a material, known by its name.
namespace UnityEngine
{
	public class Material : Object
	{
	}
}
