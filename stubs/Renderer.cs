// Stand-in for Unity's engine (not Unity's code): what draws an object; it draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool		useLightProbes = true;
		public Material		sharedMaterial;
	}
}
