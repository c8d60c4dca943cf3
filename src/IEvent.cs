/*
 * Describes an event by its subject type and the id that listeners match on.
 */
using System;

namespace quaritor.Neptune
{
    public interface IEvent
    {
        Type TypeSubject { get; set;  }
        object EventId { get; set;  }
    }
}
