/*
 * Reads and writes an object's id, which is held in the first public property marked with
 * NeptuneIdAttribute. A read yields an empty string when no property is marked or its value is not
 * a string. A write does nothing when no property is marked.
 */
namespace quaritor.Neptune
{
    public class NeptuneIdAttribute : System.Attribute
    {
        public static string Value(object item)
        {
            var p = ReflectionTools.GetPropertyWithAttribute<NeptuneIdAttribute>(item);
            return p?.GetValue(item) as string ?? string.Empty;
        }
    }

    public class NeptuneId
    {
        public static string Value(object item)
        {
            var p = ReflectionTools.GetPropertyWithAttribute<NeptuneIdAttribute>(item);
            return p?.GetValue(item) as string ?? string.Empty;
        }
        public static void SetValue(object item, string? value)
        {
            var p = ReflectionTools.GetPropertyWithAttribute<NeptuneIdAttribute>(item);
            p?.SetValue(item, value);
        }
    }
}    
