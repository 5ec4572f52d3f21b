// Stand-in for UnityEngine.EventSystems.IPointerDownHandler: the host calls it for a press on the object.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
