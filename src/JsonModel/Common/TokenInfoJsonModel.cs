/*
 * Converts a stored token record to JSON and back. The constructor copies a TokenInfo field for
 * field, flipping its Inactive flag into Active. GenerateModel does the reverse onto the record
 * loaded by SeqNum through TokenInfo.Get, or onto a new TokenInfo when none is found. ToJsonModel
 * maps a list the same way, and equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TokenInfoJsonModel
    {
        #region Constructors

        /// <summary>
        /// Active starts true, so JSON that leaves it out yields an active token.
        /// </summary>
        [JsonConstructor]
        private TokenInfoJsonModel()
        {
            // SeqNum and CustSeqNum start at zero. When JSON omits SeqNum, GenerateModel passes
            // that zero straight to TokenInfo.Get.
            this.SeqNum = 0;
            this.CustSeqNum = 0;
            this.Token = "";
            this.BillingZip = "";
            this.Expiry = "";
            this.Note = "";
            this.InternalUse = false;
            this.Active = true;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        public TokenInfoJsonModel(TokenInfo tokeninfo)
            : this()
        {
            if (tokeninfo != null)
            {
                this.SeqNum = tokeninfo.SeqNum;
                this.CustSeqNum = tokeninfo.CustSeqNum;
                this.Token = tokeninfo.Token;
                this.BillingZip = tokeninfo.BillingZip;
                this.Expiry = tokeninfo.Expiry;
                this.Note = tokeninfo.Note;
                this.InternalUse = tokeninfo.InternalUse;
                // The JSON side uses Active while the model stores Inactive, so the value is
                // negated in both directions. Dropping either negation would invert every token's
                // status.
                this.Active = !tokeninfo.Inactive;
                this.InsertedBy = tokeninfo.InsertedBy;
                this.InsertedDateTime = tokeninfo.InsertedDateTime;
                this.LastChangedBy = tokeninfo.LastChangedBy;
                this.LastChangedDateTime = tokeninfo.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties\Attributes

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int CustSeqNum { get; set; }
        [JsonProperty]
        public string Token { get; set; }
        [JsonProperty]
        public string BillingZip { get; set; }
        [JsonProperty]
        public string Expiry { get; set; }
        [JsonProperty]
        public string Note { get; set; }
        [JsonProperty]
        public bool InternalUse { get; set; }
        [JsonProperty]
        public bool Active { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Json Conversions

        /// <summary>
        /// Edits land on whatever object TokenInfo.Get returns. Every listed field is overwritten
        /// with whatever the JSON carried, including InsertedBy, InsertedDateTime and the
        /// LastChanged pair.
        /// </summary>
        public TokenInfo GenerateModel()
        {
            TokenInfo ti = TokenInfo.Get(this.SeqNum);
            if (ti == null)
            {
                ti = new TokenInfo();
            }

            ti.SeqNum = this.SeqNum;
            ti.CustSeqNum = this.CustSeqNum;
            ti.Token = this.Token;
            ti.BillingZip = this.BillingZip;
            ti.Expiry = this.Expiry;
            ti.Note = this.Note;
            ti.InternalUse = this.InternalUse;
            ti.Inactive = !this.Active;
            ti.InsertedBy = this.InsertedBy;
            ti.InsertedDateTime = this.InsertedDateTime;
            ti.LastChangedBy = this.LastChangedBy;
            ti.LastChangedDateTime = this.LastChangedDateTime;

            return ti;
        }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return "TokenInfoJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equal whenever SeqNum matches, regardless of token text or status.
            return (obj != null && obj is TokenInfoJsonModel && ((TokenInfoJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// A null input gives an empty list. Each element, even a null one, yields one entry, so
        /// the output count matches the input.
        /// </summary>
        public static List<TokenInfoJsonModel> ToJsonModel(List<TokenInfo> models)
        {
            List<TokenInfoJsonModel> retList = new List<TokenInfoJsonModel>();

            if (models != null)
            {
                foreach (TokenInfo model in models)
                {
                    retList.Add(new TokenInfoJsonModel(model));
                }
            }

            return retList;
        }

        #endregion
    }
}
