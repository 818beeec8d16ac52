using System;
using System.Collections.Generic;
using System.Linq;

namespace MilaLia.Core.Bus
{
    /// <summary>
    /// One bus for the whole application. Handlers are held by weak reference, so a registration
    /// never keeps a form or control alive.
    /// </summary>
    public class WeakReferenceBus : IBus
    {
        private static readonly WeakReferenceBus instance = new WeakReferenceBus();
        private readonly List<KeyValuePair<Type, WeakReference>> handlers = new List<KeyValuePair<Type, WeakReference>>();

        private WeakReferenceBus()
        {
        }

        public static WeakReferenceBus Instance()
        {
            return instance;
        }

        public void Register<T>(IHandle<T> handler) where T : MessageBase
        {
            lock (handlers)
                handlers.Add(new KeyValuePair<Type, WeakReference>(typeof(T), new WeakReference(handler)));
        }

        public void Remove(object handler)
        {
            lock (handlers)
                handlers.RemoveAll(h => ReferenceEquals(h.Value.Target, handler));
        }

        public void Publish<T>(T message) where T : MessageBase
        {
            List<IHandle<T>> targets;
            lock (handlers)
            {
                handlers.RemoveAll(h => !h.Value.IsAlive);
                targets = handlers.Where(h => h.Key == typeof(T))
                    .Select(h => h.Value.Target as IHandle<T>)
                    .Where(h => h != null && h.Identity == message.Source)
                    .ToList();
            }

            // Handlers run outside the lock, so one may register or remove another.
            foreach (var handler in targets)
                handler.React(message);
        }
    }
}
