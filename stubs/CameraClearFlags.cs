// Stand-in for Unity's engine (not Unity's code): what a camera clears before it draws.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox,
		SolidColor,
		Depth,
		Nothing,
	}
}
