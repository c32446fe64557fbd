// Stand-in for Unity's event system: the pointer-down that a lesson sends to a drum. It plays no sound,
// so Execute also writes the pointer-down on standard output.
using System;

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current;
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public delegate void EventFunction<T>(T handler, BaseEventData eventData);

    public static class ExecuteEvents
    {
        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler =
            (handler, eventData) => handler.OnPointerDown((PointerEventData)eventData);

        // Calls the function on each component of the target that implements the handler; says whether there was one.
        public static bool Execute(GameObject target, BaseEventData eventData, EventFunction<IPointerDownHandler> functor)
        {
            Console.WriteLine("pointer down on " + target.name);
            bool handled = false;
            // Handlers run even on an inactive object here, unlike Unity, which skips components
            // that are not active and enabled.
            foreach (Component component in target.components)
            {
                if (component is IPointerDownHandler handler)
                {
                    functor(handler, eventData);
                    handled = true;
                }
            }
            return handled;
        }
    }
}
