using System;

namespace Zenlavo.Model
{
    /// <summary>
    /// On the "inserted by" property: names the property that holds when the row was inserted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DateEnteredAttribute : Attribute
    {
        public DateEnteredAttribute(string dateTimePropertyName)
        {
            DateTimePropertyName = dateTimePropertyName;
        }

        public string DateTimePropertyName { get; private set; }
    }
}
