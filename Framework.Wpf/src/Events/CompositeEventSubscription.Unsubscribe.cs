namespace Framework.Events
{
    public partial class CompositeEventSubscription<TEvent, TPayload>
    {
        /// <summary>
        /// Releases the current subscription, after which CanSubscribe is true again.
        /// </summary>
        public void Unsubscribe()
        {
            if (Event != null && Token != null)
            {
                Event.Unsubscribe(Token);
            }
            Token = null;
        }
    }
}
