/*
 * Parses a ScheduleProSettings message text ("No Message", "Restrict" or "Warning") into a
 * MessageValue. The match is exact and case-sensitive, and any other text, including null, gives
 * NoMessage.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class ScheduleProSettingsEnums
    {
        public static MessageValue Get(string inValue)
        {
            switch (inValue)
            {
                case "No Message":
                    return MessageValue.NoMessage;
                case "Restrict":
                    return MessageValue.Restrict;
                case "Warning":
                    return MessageValue.Warning;
                default:
                    return MessageValue.NoMessage;
            }
        }
    }
}
