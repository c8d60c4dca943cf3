/*
 * Registers a catch-all listener and an Item "saved" listener, then raises two events around a
 * log-level change. The catch-all's Debug line is dropped under Info and printed only for the
 * "deleted" event.
 */
using System;
using quaritor.Neptune;

Logger.SetLogLevel(LogLevel.Info);

var item = new Item { Name = "anchor" };
// SetValue writes into the property marked [NeptuneId], which is Id here.
NeptuneId.SetValue(item, "item-1");

var controller = new EventSubjectController<ItemEvent>();
controller.AddOnEventListener(e => Logger.Debug("any event: " + e.EventId));
// Matches only events whose TypeSubject is Item and whose EventId equals "saved", so "deleted"
// reaches the catch-all alone.
controller.AddOnEventListener<Item>("saved", e => Logger.Info("saved " + NeptuneId.Value(e.Item) + ": " + e.Item.Jsonify()));

controller.Invoke(new ItemEvent(item, "saved"));
Logger.SetLogLevel(LogLevel.Debug);
controller.Invoke(new ItemEvent(item, "deleted"));

class Item
{
    [NeptuneId] public string? Id { get; set; }
    public string Name { get; set; } = "";
}

class ItemEvent : IEvent
{
    public Type TypeSubject { get; set; }
    public object EventId { get; set; }
    public Item Item { get; }

    public ItemEvent(Item item, object eventId)
    {
        // The controller dispatches on this type.
        TypeSubject = item.GetType();
        EventId = eventId;
        Item = item;
    }
}
