/*
 * Wraps GSTCodes records as JSON objects that hold only a sequence number and a code. ToJsonModel
 * maps a list one to one and turns a null list into an empty list.
 */
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Legacy
{
    [Newtonsoft.Json.JsonObject]
    public class LegacyGstCode
    {
        #region Constructors
        [Newtonsoft.Json.JsonConstructor]
        private LegacyGstCode()
        {
            this.SeqNum = 0;
            this.Code = "";
        }

        /// <summary>
        /// Stores the given values as they are, with no checks.
        /// </summary>
        public LegacyGstCode(int seqnum, string code)
            : this()
        {
            this.SeqNum = seqnum;
            this.Code = code;
        }

        /// <summary>
        /// A null gstCode leaves SeqNum 0 and Code "" from the chained constructor. ToJsonModel
        /// still adds that object, so the output always has as many items as the input.
        /// </summary>
        public LegacyGstCode(GSTCodes gstCode)
            : this()
        {
            if(gstCode != null)
            {
                this.SeqNum = gstCode.SeqNum;
                this.Code = gstCode.GSTCode;
            }
        }
        #endregion Constructors

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Code { get; private set; }
        #endregion Properties

        #region Static Methods
        public static List<LegacyGstCode> ToJsonModel(List<GSTCodes> gstCodes)
        {
            List<LegacyGstCode> ret = new List<LegacyGstCode>();
            if (gstCodes != null)
            {
                foreach (GSTCodes code in gstCodes)
                {
                    ret.Add(new LegacyGstCode(code));
                }
            }
            return ret;
        }
        #endregion Static Methods
    }
}
