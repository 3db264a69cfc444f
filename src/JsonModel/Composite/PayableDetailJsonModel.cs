/*
 * Converts accounts-payable detail lines between domain objects and a JSON-serializable shape that
 * also carries display captions for the account, sub-account and store. The constructors copy
 * fields in from a PayableDetail (optionally resolving captions from dictionaries the caller
 * supplies) or from a legacy detail plus its parent PayableJsonModel. GenerateModel goes the other
 * way: it loads the existing recurring or regular detail by SeqNum, or creates a new one, then
 * overwrites it with this model's values. ResolveValues fills captions for a whole list with one
 * lookup per dictionary rather than one per item.
 */
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;


namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class PayableDetailJsonModel
    {
        [JsonProperty] public int SeqNum { get; set; }
        [JsonProperty] public int PayableSeqNum { get; set; }
        [JsonProperty] public string AccountCode { get; set; }
        [JsonProperty] public int SubAccountCode { get; set; }
        [JsonProperty] public double Amount { get; set; }
        [JsonProperty] public int Store { get; set; }
        [JsonProperty] public string PayableDetailComment { get; set; }
        [JsonProperty] public string GSTCode { get; set; }
        [JsonProperty] public string InsertedBy { get; set; }
        [JsonProperty] public DateTime? InsertedDateTime { get; set; }
        [JsonProperty] public string LastChangedBy { get; set; }
        [JsonProperty] public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// The four caption properties are never copied from a PayableDetail; they stay "" unless
        /// the dictionary constructor or ResolveValues finds a matching key.
        /// </summary>
        [JsonProperty] public string AccountCodeCaption { get; set; }
        [JsonProperty] public string SubAccountCodeCaption { get; set; }
        [JsonProperty] public string StoreCaptionShort { get; set; }
        [JsonProperty] public string StoreCaptionLong { get; set; }

        /// <summary>
        /// Used by the JSON deserializer and chained by every other constructor, so every string
        /// starts as "" and both timestamps as null before any copying.
        /// </summary>
        [JsonConstructor] internal PayableDetailJsonModel()
        {
            SeqNum = 0;
            PayableSeqNum = 0;
            AccountCode = "";
            SubAccountCode = 0;
            Amount = 0;
            Store = 0;
            PayableDetailComment = "";
            GSTCode = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            AccountCodeCaption = "";
            SubAccountCodeCaption = "";
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// Copies the fields but resolves no captions; a null detail yields an object holding only
        /// the defaults.
        /// </summary>
        public PayableDetailJsonModel(PayableDetail detail) : this()
        {
            if (detail != null)
            {
                SeqNum = detail.SeqNum;
                PayableSeqNum = detail.APSeqNum;
                AccountCode = detail.Act;
                SubAccountCode = detail.Sub;
                Amount = detail.Amount;
                Store = detail.Store;
                PayableDetailComment = detail.APDetailComment;
                GSTCode = detail.GSTCode;
                InsertedBy = detail.InsertedBy;
                InsertedDateTime = detail.InsertedDateTime;
                LastChangedBy = detail.LastChangedBy;
                LastChangedDateTime = detail.LastChangedDateTime;
            }
        }

        /// <summary>
        /// This constructor should be used when caption resolution is desired.
        /// </summary>
        public PayableDetailJsonModel(PayableDetail detail, Dictionary<int, StoreDisplay> inStoreDct, Dictionary<string, string> inActDct, Dictionary<string, string> inSubDct) : this()
        {
            if (detail != null)
            {
                SeqNum = detail.SeqNum;
                PayableSeqNum = detail.APSeqNum;
                AccountCode = detail.Act;
                SubAccountCode = detail.Sub;
                Amount = detail.Amount;
                Store = detail.Store;
                PayableDetailComment = detail.APDetailComment;
                GSTCode = detail.GSTCode;
                InsertedBy = detail.InsertedBy;
                InsertedDateTime = detail.InsertedDateTime;
                LastChangedBy = detail.LastChangedBy;
                LastChangedDateTime = detail.LastChangedDateTime;
                // Each dictionary may be null, and a missing key simply leaves that caption as "".
                if (inStoreDct != null)
                {
                    if (inStoreDct.ContainsKey(Store))
                    {
                        StoreCaptionShort = inStoreDct[Store].StoreCaptionShort;
                        StoreCaptionLong = inStoreDct[Store].StoreCaptionLong;
                    }
                }
                if (inActDct != null)
                {
                    if (inActDct.ContainsKey(AccountCode))
                    {
                        AccountCodeCaption = inActDct[AccountCode];
                    }
                }
                if (inSubDct != null)
                {
                    // This dictionary is keyed by the sub-account number alone as a string, so Sub
                    // 12 looks up "12", unlike the "Act|Sub" key used in ResolveValues.
                    if (inSubDct.ContainsKey(SubAccountCode.ToString()))
                    {
                        SubAccountCodeCaption = inSubDct[SubAccountCode.ToString()];
                    }
                }
            }
        }


        /// <summary>
        /// SeqNum stays 0, so GenerateModel will build a new record rather than load one.
        /// PayableSeqNum comes from the parent model, which is dereferenced only when detail is not
        /// null. The audit fields keep their defaults.
        /// </summary>
        internal PayableDetailJsonModel(PayableJsonModel payableJsonModel, Legacy.LegacyPayableDetail detail) : this()
        {
            if (detail != null)
            {
                SeqNum = 0;
                PayableSeqNum = payableJsonModel.SeqNum;
                AccountCode = detail.Account; 
                // The legacy sub-account is converted to int, with 0 passed to ConvertType as the
                // fallback.
                SubAccountCode = Zenlavo.Utility.Utilities.ConvertType<int>(detail.SubAccount, 0);
                Amount = detail.Amount;
                Store = detail.Store;
                PayableDetailComment=detail.Comment;
                // The GST code is taken from the ChtActs record for the account, or "" when Get
                // returns null.
                Zenlavo.Model.Common.ChtActs a = Zenlavo.Model.Common.ChtActs.Get(detail.Account);
                GSTCode = a != null ? a.GSTCode : "";
            }
        }

        /// <summary>
        /// We need to know if the payable passed in is a recurring one or not in order to generate the correct object.
        /// </summary>
        public PayableDetail GenerateModel(bool isRecurring)
        {
            // Declared dynamic because RecurAPDetail and APDetail are separate types whose members
            // are assigned by the same names below. Those members are bound at runtime, so a name
            // one type lacks fails only when the code runs.
            dynamic detail;

            if (isRecurring)
            {
                // SeqNum 0 marks a new line, so no lookup is made. If Get returns null for a
                // nonzero SeqNum, a fresh object is created, but it still receives that nonzero
                // SeqNum below.
                if (SeqNum == 0)
                {
                    detail = null;
                }
                else
                {
                    detail = Zenlavo.Model.Common.RecurAPDetail.Get(this.SeqNum);
                }

                if (detail == null)
                {
                    detail = new Zenlavo.Model.Common.RecurAPDetail();
                }
            }
            else
            {
                if (SeqNum == 0)
                {
                    detail = null;
                }
                else
                {
                    detail = Zenlavo.Model.Common.APDetail.Get(this.SeqNum);
                }

                if (detail == null)
                {
                    detail = new Zenlavo.Model.Common.APDetail();
                }
            }
            // Only these fields flow back: Amount goes to Amt and Store to Store_Loc. Captions and
            // the inserted and changed audit fields are not written.
            detail.SeqNum = this.SeqNum;
            detail.APSeqNum = this.PayableSeqNum;
            detail.Act = this.AccountCode;
            detail.Sub = this.SubAccountCode;
            detail.Amt = this.Amount;
            detail.Store_Loc = this.Store;
            detail.APDetailComment = this.PayableDetailComment;
            // GSTCode is upper-cased before it is resolved, and a null value is treated as "".
            // The constructors set it to "", but a deserialized or legacy value may not be.
            detail.GSTCodeSeqNum = Zenlavo.Model.Common.GSTCodes.ResolveGSTCode((this.GSTCode ?? "").ToUpper());

            // The composite PayableDetail is built from whichever concrete type was chosen, with
            // the constructor resolved at runtime through the dynamic argument.
            return new Zenlavo.Model.Composite.PayableDetail(detail);
            
        }

        /// <summary>
        /// This can be used in places where there is a lot of guesswork when the UI has a huge denormalized jumble of data and there are two
        /// or more PayableDetailJsonModels. We use dictionaries instead of having to go down to the database so many times and slow down the
        /// routine. This method takes that load into account.
        /// </summary>
        public static void ResolveValues(List<PayableDetailJsonModel> inList)
        {
            // A null list throws at the first foreach. Duplicate codes are passed to the resolvers
            // as they are.
            List<string> accts = new List<string>();
            List<string> subAccts = new List<string>();
            foreach (PayableDetailJsonModel m in inList)
            {
                accts.Add(m.AccountCode);
                // Sub-accounts are keyed by account and sub together, so AccountCode "4000" with
                // Sub 12 gives "4000|12".
                subAccts.Add(m.AccountCode + "|" + m.SubAccountCode.ToString());
            }

            // One resolver call per dictionary covers the whole list. The store dictionary is
            // fetched whole rather than filtered by the stores in use.
            Dictionary<string, string> acctsDct = AccountCodeResolver.GetAccountCodesDct(accts);
            Dictionary<string, string> subAcctsDct = AccountCodeResolver.GetSubAccountCodesDct(subAccts);
            Dictionary<int, StoreDisplay> storedct = StoreResolver.GetStoresDct();

            // Captions are written in place on the list's own items; an item without a match keeps
            // whatever caption it already had.
            foreach (PayableDetailJsonModel m in inList)
            {
                if (storedct != null)
                {
                    if (storedct.ContainsKey(m.Store))
                    {
                        m.StoreCaptionShort = storedct[m.Store].StoreCaptionShort;
                        m.StoreCaptionLong = storedct[m.Store].StoreCaptionLong;
                    }
                }
                if (acctsDct != null)
                {
                    if (acctsDct.ContainsKey(m.AccountCode))
                    {
                        m.AccountCodeCaption = acctsDct[m.AccountCode];
                    }
                }
                if (subAcctsDct != null)
                {
                    // This key has to be built exactly as it was when subAccts was filled, or no
                    // caption will be found.
                    if (subAcctsDct.ContainsKey(m.AccountCode + "|" + m.SubAccountCode.ToString()))
                    {
                        m.SubAccountCodeCaption = subAcctsDct[m.AccountCode + "|" + m.SubAccountCode.ToString()];
                    }
                }

            }
        }
    }
}
