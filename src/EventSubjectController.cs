/*
 * Routes events of type T to registered callbacks: a listener either catches every event or is
 * keyed by a subject type plus an event id. Registration appends to a per-type list in a
 * dictionary or to one catch-all list. Invoke runs every catch-all callback first, then the keyed
 * callbacks for the event's type whose stored id equals the event's id.
 */
using System;
using System.Collections.Generic;

namespace quaritor.Neptune
{
    public class EventSubjectController<T> where T : IEvent
    {
        /// <summary>
        /// TSubject only serves as the dictionary key, so no instance of it is needed.
        /// </summary>
        public void AddOnEventListener<TSubject>(object? eventId, Action<T> onEvent)
        {
            AddOnEventListener(typeof(TSubject), eventId, onEvent);
        }
        public void AddOnEventListener(Type subjectType, object eventId, Action<T> onEvent)
        {
            // The list for a subject type is created on its first registration. A listener added
            // twice is stored twice and fires twice.
            if (!_eventObservers.ContainsKey(subjectType))
            {
                _eventObservers[subjectType] = new List<EventObserver>();
            }
            _eventObservers[subjectType].Add(EventObserver.Create(subjectType, eventId, onEvent));
        }
        /// <summary>
        /// Catch-all listeners keep a null id and type, and Invoke calls them for every event.
        /// </summary>
        public void AddOnEventListener(Action<T> onEvent)
        {
            _allEventObservers.Add(new EventObserver(onEvent));
        }

        /// <summary>
        /// Dispatches on the event's own TypeSubject, and throws before any listener runs when it is
        /// null.
        /// </summary>
        public void Invoke(T eevent)
        {
            if (eevent.TypeSubject == null)
            {
                throw new Exception("EventSubjectController: TypeSubject is null");
            }
            this.Invoke(eevent.TypeSubject, eevent);
        }
        
        /// <summary>
        /// Callbacks run in registration order, catch-all ones first. An exception from any
        /// callback stops the rest.
        /// </summary>
        public void Invoke(Type type, T iEvent)
        {
            _allEventObservers.ForEach(x => x.OnEvent.Invoke(iEvent));
            if (_eventObservers.ContainsKey(type)) {
                foreach (EventObserver observer in _eventObservers[type]) {
                    // Ids are compared with object.Equals: a boxed 5 matches 5 but not 5L, and a
                    // null id matches only a null event id.
                    if(!Equals(observer.EventId, iEvent.EventId)) continue;
                    observer?.OnEvent.Invoke(iEvent);
                }
            }
        }

        private readonly Dictionary<Type, List<EventObserver>> _eventObservers = new Dictionary<Type, List<EventObserver>>();
        private readonly List<EventObserver> _allEventObservers = new List<EventObserver>();
        /// <summary>
        /// TypeSubject is stored here, but dispatch selects listeners by the dictionary key
        /// instead.
        /// </summary>
        private class EventObserver
        {
            public Type? TypeSubject { get; set; }
            public object? EventId { get; set; }
            public Action<T> OnEvent { get; set; }

            internal EventObserver(Action<T> onEvent, object? eventId = null, Type? subjectType = null)
            {
                EventId = eventId;
                TypeSubject = subjectType;
                OnEvent = onEvent;
            }
            public static EventObserver Create<TSubject>(object eventId, Action<T> onEvent)
            {
                return Create(typeof(TSubject), eventId, onEvent);
            }
            public static EventObserver Create(Type subjectType, object eventId, Action<T> onEvent)
            {
                return new EventObserver(onEvent, eventId, subjectType);
            }
        }

    }
}
