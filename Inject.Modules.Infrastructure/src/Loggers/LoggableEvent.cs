namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// Log event data: the sender, the target and the message.
    /// </summary>
    public class LoggableEvent : ILoggableEvent
    {
        private readonly ILoggable _Sender;
        private readonly object _Target;
        private readonly object _Message;

        public ILoggable Sender { get { return _Sender; } }
        public object Target { get { return _Target; } }
        public object Message { get { return _Message; } }

        public LoggableEvent(ILoggable sender, object target, object message)
        {
            _Sender = sender;
            _Target = target;
            _Message = message;
        }

        public override string ToString()
        {
            return Message.ToString();
        }
    }
}
