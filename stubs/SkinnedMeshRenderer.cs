// Stand-in for Unity's engine (not Unity's code): a mesh bound to bones.
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh		sharedMesh;
		public Transform[]	bones;
	}
}
