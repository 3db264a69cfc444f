using System;

namespace Zenlavo.Model
{
    /// <summary>
    /// On the "last changed by" property: names the property that holds when the row last changed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DateChangedAttribute : Attribute
    {
        public DateChangedAttribute(string dateTimePropertyName)
        {
            DateTimePropertyName = dateTimePropertyName;
        }

        public string DateTimePropertyName { get; private set; }
    }
}
