// Stand-in for Unity's engine (not Unity's code): a rotation, held as its Euler angles.
namespace UnityEngine
{
	public struct Quaternion
	{
		public Vector3	eulerAngles;
	}
}
