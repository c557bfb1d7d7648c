// Stand-in for Unity's engine: UnityEngine.EventSystems (the current EventSystem and whether the pointer is over UI).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        internal bool m_PointerOverUI;

        public static EventSystem current { get; internal set; }

        protected void Awake()
        {
            current = this;
        }

        protected void OnDestroy()
        {
            if (current == this)
                current = null;
        }

        public bool IsPointerOverGameObject()
        {
            return m_PointerOverUI;
        }

        /// <summary>
        /// The pointer id is ignored here: the answer is the one flag the host sets, unlike Unity,
        /// which checks that pointer's own hover.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return m_PointerOverUI;
        }
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
