/*
 * Object and type helpers: a null test, mapping through the shared AutoMapper instance,
 * Convert.ChangeType casting, and an assignability check.
 */
using System;
using VelraTro.AutoMapper;

namespace VelraTro.Model
{
    public static class ObjectExtensions
    {
        public static bool HasVal(this object obj)
        {
            return obj != null;
        }

        public static T Convert<T>(this object obj)
        {
            // Depends on AutoMapperConfiguration.Add having run; before that Mapper is null and
            // this throws.
            return AutoMapperConfiguration.Mapper.Map<T>(obj);
        }

        public static T ChangeType<T>(this object obj)
        {
            return (T)System.Convert.ChangeType(obj, typeof(T));
        }

        public static bool Implemented<T>(this Type type)
        {
            // Also true when type is T itself or derives from it.
            return typeof(T).IsAssignableFrom(type);
        }
    }
}
