/*
 * Adds null-tolerant emptiness checks to generic lists and checks whether any URL in a list
 * contains the app id template.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Extensions
{
    public static class ListExtensions
    {
        public static bool ContainsUrlWithAppIdTemplate(this List<string> urls)
        {
            return urls.Any(url => StringExtensions.IsUrlContainAppIdTemplate(url));
        }
        
        public static bool EmptyOrContains<T>(this List<T> self, Predicate<T> predicate)
        {
            // A null or empty list counts as a match, so the predicate is only tested when there
            // are elements.
            return self == null || self.Count == 0 || self.Exists(predicate);
        }

        public static bool IsEmpty<T>(this List<T> list)
        {
            return list == null || list.Count == 0;
        }
    }
}
