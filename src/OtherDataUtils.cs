/*
 * Returns the first array element of type T, or T's default value when none matches; null elements
 * never match.
 */
namespace quaritor.Neptune
{
    public static class OtherDataUtils 
    {
        public static T Get<T>(object[] objs)
        {
            foreach (var otherData in objs)
            {
                if (otherData is not T) continue;
                return (T)otherData;
            }
            return default;
        }
    }
    
}
