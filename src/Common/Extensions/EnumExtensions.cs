/*
 * Returns the text of an enum value's Description attribute, or the value's ToString text when no
 * single member matches or that member has no such attribute.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Common.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum enumValue)
        {
            var memberInfo = enumValue.GetType().GetMember(enumValue.ToString()).FirstOrDefault();
            var descriptionAttribute = memberInfo?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
            return (descriptionAttribute as DescriptionAttribute)?.Description ?? enumValue.ToString();
        }
    }
}
