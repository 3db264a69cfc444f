using System;

namespace Zenlavo.Model
{
    /// <summary>
    /// Size of the text column behind a model property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StringMetaDataAttribute : Attribute
    {
        public int MaxLength { get; set; }
    }
}
