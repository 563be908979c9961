namespace VELBELIO.Shared
{
    /// <summary>The payload of an event topic.</summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
