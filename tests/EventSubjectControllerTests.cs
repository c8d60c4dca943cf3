/*
 * Tests that the controller routes events by subject type and event id. Catch-all listeners always
 * run before matching typed ones. Generic and Type-based registrations share one routing key and
 * fire in registration order. xUnit builds a new class instance per test, so the controller and
 * call log start empty each time.
 */
using System;
using System.Collections.Generic;
using quaritor.Neptune;
using Xunit;

namespace quaritor.Neptune.Tests;

public class EventSubjectControllerTests
{
    private class TestEvent : IEvent
    {
        public Type TypeSubject { get; set; }
        public object EventId { get; set; }

        public TestEvent(Type typeSubject, object eventId)
        {
            TypeSubject = typeSubject;
            EventId = eventId;
        }
    }

    private class Item { }
    private class OtherItem { }

    private readonly EventSubjectController<TestEvent> _controller = new EventSubjectController<TestEvent>();
    private readonly List<string> _calls = new List<string>();

    [Fact]
    public void RoutesByTypeAndIdAfterCatchAllListeners()
    {
        // The generic and Type-based registrations share one key, so both fire, in this order.
        _controller.AddOnEventListener<Item>("saved", e => _calls.Add("generic"));
        _controller.AddOnEventListener(typeof(Item), "saved", e => _calls.Add("typed"));
        // Registered last but runs first for every event.
        _controller.AddOnEventListener(e => _calls.Add("all:" + e.EventId));

        _controller.Invoke(new TestEvent(typeof(Item), "saved"));
        _controller.Invoke(new TestEvent(typeof(Item), "deleted"));
        _controller.Invoke(new TestEvent(typeof(OtherItem), "saved"));

        // "saved" on Item gives all, generic and typed. "deleted" finds no typed match. OtherItem
        // "saved" has no listener of its own.
        Assert.Equal(new[] { "all:saved", "generic", "typed", "all:deleted", "all:saved" }, _calls);
    }

    [Fact]
    public void EventWithoutSubjectThrowsBeforeAnyListener()
    {
        _controller.AddOnEventListener(e => _calls.Add("all"));

        // A null subject throws a plain Exception before any listener runs, even the catch-all.
        var exception = Assert.Throws<Exception>(() => _controller.Invoke(new TestEvent(null!, "saved")));

        Assert.Equal("EventSubjectController: TypeSubject is null", exception.Message);
        Assert.Empty(_calls);
    }

    [Fact]
    public void InvokeWithTypeDispatchesOnTheGivenType()
    {
        _controller.AddOnEventListener<Item>("saved", e => _calls.Add("item"));
        _controller.AddOnEventListener<OtherItem>("saved", e => _calls.Add("other"));

        // The explicit type overrides the event's own TypeSubject, so only the OtherItem listener
        // fires.
        _controller.Invoke(typeof(OtherItem), new TestEvent(typeof(Item), "saved"));

        Assert.Equal(new[] { "other" }, _calls);
    }

    [Fact]
    public void IdsCompareByValueAndNullMatchesOnlyNull()
    {
        // The boxed 5 matches a later boxed 5 by value equality, not by reference.
        _controller.AddOnEventListener<Item>(5, e => _calls.Add("five"));
        _controller.AddOnEventListener<Item>(null, e => _calls.Add("null"));

        _controller.Invoke(new TestEvent(typeof(Item), 5));
        _controller.Invoke(new TestEvent(typeof(Item), null!));
        // 6 matches neither key, and no catch-all is registered, so nothing is recorded.
        _controller.Invoke(new TestEvent(typeof(Item), 6));

        Assert.Equal(new[] { "five", "null" }, _calls);
    }
}
