// Stand-in for Unity's engine (not Unity's code): what a click on an object is handed to.
namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick( PointerEventData eventData );
	}
}
