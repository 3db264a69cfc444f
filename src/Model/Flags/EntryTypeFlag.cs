using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.Model.Flags {
    /// <summary>
    /// ZENLAVOCreated is passed to the converter, so renaming or removing it breaks this
    /// attribute.
    /// </summary>
    [JsonConverter(typeof(ZenlavoEnumConverter), EntryTypeFlag.ZENLAVOCreated)]
    public enum EntryTypeFlag {
        Imported,
        Manual,
        ImportedXref,
        /// <summary>
        /// Values 3 and 4 are unnamed between ImportedXref at 2 and ECommerce at 5.
        /// </summary>
        ECommerce = 5,
        Gateway = 6,
        ZENLAVOCreated = 7,
    }
}
