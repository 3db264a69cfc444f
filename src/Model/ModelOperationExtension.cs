/*
 * Maps ModelOperation values onto ActionFlag with one extension method that compares against
 * Insert, Update and Delete in turn.
 */
using System;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model
{
    public static class ModelOperationExtension
    {
        // Helper to convert ModelOperation enum values to ActionFlag enum values used by legacy code
        public static Zenlavo.Model.Flags.ActionFlag ToLegacyActionFlag(this ModelOperation modelOperation)
        {
            // Starts as ActionFlag.None, which is what comes back for any other ModelOperation
            // value, such as Unknown.
            ActionFlag result = Zenlavo.Model.Flags.ActionFlag.None;
            if (modelOperation == ModelOperation.Insert)
            {
                result = ActionFlag.Insert;
            }
            else if (modelOperation == ModelOperation.Update)
            {
                result = ActionFlag.Update;
            }
            else if (modelOperation == ModelOperation.Delete)
            {
                result = ActionFlag.Delete;
            }
            return result;
        }
    }
}
