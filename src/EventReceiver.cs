/// <summary>
/// Static publish-subscribe pair. Every EventReceiver subclass instance adds its OnEvent to
/// EventSender.onEvent when constructed, and SendEvent calls all of them in the order they
/// subscribed.
/// </summary>
public abstract class EventReceiver
    {
        public EventReceiver()
        {
            // This runs in the base constructor, so the override is subscribed before the subclass
            // constructor body has run.
            Registe();
        }

        private void Registe()
        {
            EventSender.onEvent += OnEvent;
        }

        public abstract void OnEvent(EventTypeDefine p_e, object p_param);
    }

    public class EventSender
    {
        public delegate void OnEvent(EventTypeDefine p_event, object p_param);

        public static OnEvent onEvent;

        public static void SendEvent(EventTypeDefine p_event, object p_param)
        {
            // p_param must be non-null, because its type is read before anything else.
            var type = p_param.GetType();
            if (type == typeof(int))
            {
            }
            else if (type == typeof(float))
            {
            }

            if (onEvent != null)
            {
                onEvent(p_event, p_param);
            }
        }
    }
