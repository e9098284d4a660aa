namespace DalleLix
{
    /// <summary>
    /// Delegate to raise the event after UDP received the response
    /// </summary>
    public delegate void ReceiveDelegate();
    /// <summary>
    /// Interface to define events 
    /// </summary>
    public interface ReceiveEvents
    {
        /// <summary>
        /// Called when the receive is successfull
        /// </summary>
        void OnReceive();
    }
}
