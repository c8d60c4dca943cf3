/*
 * Checks id lookup by attribute and picking elements by type. Item has two marked properties, so
 * the tests show the first one wins. NumberItem marks an int, which shows that Value reads only
 * string ids. Plain marks nothing.
 */
using quaritor.Neptune;
using Xunit;

namespace quaritor.Neptune.Tests;

public class NeptuneIdTests
{
    public class Item
    {
        public string Name { get; set; } = "name";
        [NeptuneId] public string? Id { get; set; }
        /// <summary>
        /// Non-null while Id is null, so Value and SetValue using SecondId would show up as a
        /// failure.
        /// </summary>
        [NeptuneId] public string? SecondId { get; set; } = "second";
    }

    private class NumberItem
    {
        [NeptuneId] public int Id { get; set; } = 7;
    }

    private class Plain
    {
        public string Id { get; set; } = "plain";
    }

    [Fact]
    public void SetsAndReadsTheFirstMarkedProperty()
    {
        var item = new Item();

        NeptuneId.SetValue(item, "a1");

        Assert.Equal("a1", item.Id);
        Assert.Equal("a1", NeptuneId.Value(item));
    }

    [Fact]
    public void ValueIsEmptyWithoutAStringId()
    {
        // Each yields empty: Item's first marked Id is null and SecondId's "second" is ignored,
        // NumberItem's id is an int, and Plain has no marked property.
        Assert.Equal(string.Empty, NeptuneId.Value(new Item()));
        Assert.Equal(string.Empty, NeptuneId.Value(new NumberItem()));
        Assert.Equal(string.Empty, NeptuneId.Value(new Plain()));
    }

    [Fact]
    public void SetValueWithoutAMarkedPropertyDoesNothing()
    {
        var plain = new Plain();

        NeptuneId.SetValue(plain, "a1");

        // The unmarked Id keeps its initial value.
        Assert.Equal("plain", plain.Id);
    }
}

public class ReflectionToolsTests
{
    [Fact]
    public void FindsTheMarkedPropertyAndItsValue()
    {
        var item = new NeptuneIdTests.Item { Id = "a1" };

        // The instance and Type overloads resolve to the same first marked property.
        Assert.Equal("Id", ReflectionTools.GetPropertyWithAttribute<NeptuneIdAttribute>(item)?.Name);
        Assert.Equal("Id", ReflectionTools.GetPropertyWithAttribute<NeptuneIdAttribute>(typeof(NeptuneIdTests.Item))?.Name);
        Assert.Equal("a1", ReflectionTools.GetPropertyValueWithAttribute<NeptuneIdAttribute>(item));
    }
}

public class OtherDataUtilsTests
{
    [Fact]
    public void GetsTheFirstElementOfTheType()
    {
        // The null entry is skipped and 1 is not a string, so the first match is "first".
        var objs = new object[] { null!, 1, "first", "second" };

        Assert.Equal("first", OtherDataUtils.Get<string>(objs));
    }

    [Fact]
    public void GivesDefaultWhenNoneMatches()
    {
        var objs = new object[] { null!, "text" };

        // Nothing is an int, so Get returns default(int), which is 0.
        Assert.Equal(0, OtherDataUtils.Get<int>(objs));
    }
}
