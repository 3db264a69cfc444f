using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Serialized through ZenlavoEnumConverter with None passed as its argument, which is also the
    /// zero value.
    /// </summary>
    [JsonConverter(typeof(ZenlavoEnumConverter), UpdatePricesUpdateTypeFlag.None)]
    public enum UpdatePricesUpdateTypeFlag
    {
        None = 0,
        All = 1,
        CostHasGoneUp = 2,
        CostHasGoneDown = 3
    }
}
