/*
 * Converts sub-account records between Zenlavo.Model.Common.SubAccount and JSON via
 * Newtonsoft.Json. The domain's Act_Code appears as AccountCode in the JSON form, and both
 * directions translate between the two names. GenerateModel starts from the record that
 * SubAccount.Get returns for SeqNum, and Equals and GetHashCode also key on SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SubAccountJsonModel
    {
        #region Constructors

        /// <summary>
        /// Deserialization constructor. SubCode and SeqNum start at 0 and strings start empty, and
        /// these survive when the JSON omits them.
        /// </summary>
        [JsonConstructor]
        private SubAccountJsonModel()
        {
            SeqNum = 0;
            AccountCode = "";
            SubCode = 0;
            Description = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Defaults run first, so a null subaccount yields zeros and empty strings. Act_Code is
        /// read into AccountCode here.
        /// </summary>
        public SubAccountJsonModel(Zenlavo.Model.Common.SubAccount subaccount)
            : this()
        {
            if (subaccount != null)
            {
                SeqNum = subaccount.SeqNum;
                AccountCode = subaccount.Act_Code;
                SubCode = subaccount.SubCode;
                Description = subaccount.Description;
                InsertedBy = subaccount.InsertedBy;
                InsertedDateTime = subaccount.InsertedDateTime;
                LastChangedBy = subaccount.LastChangedBy;
                LastChangedDateTime = subaccount.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }
        
        [JsonProperty]
        public string AccountCode { get; set; }
        
        [JsonProperty]
        public int SubCode { get; set; }
        
        [JsonProperty]
        public string Description { get; set; }
        
        [JsonProperty]
        public string InsertedBy { get; set; }
        
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        
        [JsonProperty]
        public string LastChangedBy { get; set; }
        
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        

        #endregion

        #region Methods

        /// <summary>
        /// Get decides which object is filled, and a null result is replaced by a new SubAccount.
        /// AccountCode is written back to Act_Code, and every other property is overwritten too.
        /// For example, JSON without SubCode sets SubCode to 0 on the fetched record.
        /// </summary>
        public Zenlavo.Model.Common.SubAccount GenerateModel()
        {
            Zenlavo.Model.Common.SubAccount subaccount = Zenlavo.Model.Common.SubAccount.Get(SeqNum);

            if(subaccount == null) {
                subaccount = new Zenlavo.Model.Common.SubAccount();
            }

            subaccount.SeqNum = SeqNum;
            subaccount.Act_Code = AccountCode;
            subaccount.SubCode = SubCode;
            subaccount.Description = Description;
            subaccount.InsertedBy = InsertedBy;
            subaccount.InsertedDateTime = InsertedDateTime;
            subaccount.LastChangedBy = LastChangedBy;
            subaccount.LastChangedDateTime = LastChangedDateTime;

            return subaccount;
        }

        public override string ToString()
        {
            return "SubAccountJsonModel";
        }

        /// <summary>
        /// Matches on SeqNum only, so sub-accounts with SeqNum 12 but different AccountCode values
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && (obj is SubAccountJsonModel) == true)
            {
                return ((SubAccountJsonModel)obj).SeqNum == this.SeqNum;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes SeqNum alone, keeping it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list when models is null; each element, null or not, adds one model.
        /// </summary>
        public static List<SubAccountJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SubAccount> models)
        {
            List<SubAccountJsonModel> jsonModel = new List<SubAccountJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.SubAccount subaccount in models)
                {
                    jsonModel.Add(new SubAccountJsonModel(subaccount));
                }
            }

            return jsonModel;
        }

        #endregion
    }
}
