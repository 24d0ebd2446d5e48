// Stand-in for Unity's engine (not Unity's code): a capsule's settings; there is no physics.
namespace UnityEngine
{
	public class CapsuleCollider : Component
	{
		public bool		isTrigger;
		public Vector3		center;
		public float		radius;
		public float		height;
		public int		direction;
	}
}
