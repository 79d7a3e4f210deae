// Stand-in for UnityEngine.EventSystems.EventSystem: a click selects the clicked object here.
namespace UnityEngine.EventSystems;

public class EventSystem
{
    public static EventSystem current = new EventSystem();
    public GameObject currentSelectedGameObject;
}
