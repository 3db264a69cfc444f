/*
 * Maps CMUPTYPE records into read-only JSON objects of sequence number, name and active flag, one
 * at a time or as a whole list.
 */
using System.Collections.Generic;

using Zenlavo.Model.Common;

using Newtonsoft.Json;


namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// LegacyUpType
    /// </summary>
    [JsonObject]
    public class LegacyUpType
    {

        [JsonConstructor]
        private LegacyUpType()
        {
            SeqNum = 0;
            Name = "";
            Active = false;
        }
        /// <summary>
        /// Active is the inverse of Status, so a true Status gives an inactive entry; a null record
        /// keeps 0, an empty name and false.
        /// </summary>
        public LegacyUpType(CMUPTYPE cmUpType)
            : this()
        {
            if (cmUpType != null)
            {
                SeqNum = cmUpType.TypeID;
                Active = !cmUpType.Status;
                Name = cmUpType.UpType;
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public string Name { get; private set; }
        [JsonProperty]
        public bool Active { get; private set; }

        /// <summary>
        /// Converts each record in list order; a null input returns an empty list instead of null.
        /// </summary>
        public static List<LegacyUpType> ToJsonModel(List<CMUPTYPE> upTypes)
        {
            List<LegacyUpType> list = new List<LegacyUpType>();
            if (upTypes != null)
            {
                foreach (CMUPTYPE x in upTypes)
                {
                    list.Add(new LegacyUpType(x));
                }
            }
            return list;
        }

    }
}
