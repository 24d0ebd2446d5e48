// Stand-in for Unity's engine (not Unity's code): a pointer event; it carries nothing here.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}
}
