// Stand-in for Prism.Events (the Prism package is not served here): the event without a payload,
// whose subscribers are called on Publish.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    /// <summary>An event that carries no payload.</summary>
    public class PubSubEvent : EventBase
    {
        private readonly List<Action> _subscribers = new List<Action>();

        public void Subscribe(Action action) => _subscribers.Add(action);

        public void Publish()
        {
            foreach (var subscriber in _subscribers.ToArray())
            {
                subscriber();
            }
        }
    }
}
