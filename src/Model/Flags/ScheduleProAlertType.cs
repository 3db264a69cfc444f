using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Serialized through ZenlavoEnumConverter with Unknown passed as its argument; Unknown is
    /// last at 8, not zero.
    /// </summary>
    [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProAlertType.Unknown)]
    public enum ScheduleProAlertType
    {
        LineAdded = 0,
        LineDeleted = 1,
        LineEdited = 2,
        LineEditedQuantity = 3,
        LineEditedStatus = 4,
        OrderVoided = 5,
        ToBeScheduled = 6,
        TrackingNote = 7,
        Unknown = 8
    }
}
