namespace MilaLia.Core.Bus
{
    /// <summary>
    /// Message bus: a published message reaches each registered handler of its type whose
    /// Identity equals the message's Source.
    /// </summary>
    public interface IBus
    {
        void Register<T>(IHandle<T> handler) where T : MessageBase;

        /// <summary>
        /// Drops every registration of the handler.
        /// </summary>
        void Remove(object handler);

        void Publish<T>(T message) where T : MessageBase;
    }

    public interface IHandle<T> where T : MessageBase
    {
        /// <summary>
        /// Only messages whose Source equals this value are delivered.
        /// </summary>
        string Identity { get; }

        void React(T message);
    }

    public abstract class MessageBase
    {
        public string Source { get; private set; }

        protected MessageBase(string source)
        {
            Source = source;
        }
    }
}
