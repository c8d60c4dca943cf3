/*
 * Uses reflection to find the first public property that carries a given attribute, starting from
 * either an object or a type, and can read that property's value. GetProperties returns properties
 * in no guaranteed order, so with several marked properties the one picked is not fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace quaritor.Neptune
{
    public class ReflectionTools
    {
        Dictionary<Type, PropertyInfo> properties = new Dictionary<Type, PropertyInfo>();
        public static PropertyInfo? GetPropertyWithAttribute<T>(object item) where T: Attribute
        {
            return item.GetType().GetProperties().FirstOrDefault(p => p.GetCustomAttributes(typeof(T), true).Any());
        }
        public static PropertyInfo? GetPropertyWithAttribute<T>(Type itemType) where T: Attribute
        {
            return itemType.GetProperties().FirstOrDefault(p => p.GetCustomAttributes(typeof(T), true).Any());
        }
        public static object? GetPropertyValueWithAttribute<T>(object item) where T: Attribute
        {
            var property = GetPropertyWithAttribute<T>(item);
            // Returns null when no property carries the attribute.
            return property?.GetValue(item);
        }
    }

    
}
