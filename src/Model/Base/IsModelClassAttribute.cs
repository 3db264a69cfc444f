using System;

namespace Zenlavo.Model.Base
{
    /// <summary>
    /// Marks a class as the data model of one database table.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class IsModelClassAttribute : Attribute
    {
    }
}
