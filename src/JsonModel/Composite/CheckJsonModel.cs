/*
 * Carries a check record between the Check model and JSON. The constructor that takes a Check
 * copies its fields and remittances into the JSON properties. GetModel works the other way: it
 * loads the stored Check by TableName and SeqNum, or creates a new one when SeqNum is zero, then
 * writes the properties back onto it. Json.NET builds instances through the parameterless
 * constructor, so any property missing from the JSON keeps the default set there. The four audit
 * properties are filled from a Check but are not written back.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    public class CheckJsonModel
    {
        /// <summary>
        /// Json.NET calls this before it assigns properties. Strings start empty, numbers at zero,
        /// dates null, the amount and transaction types at Check and the status at Open. TableName
        /// and the three payee address properties are not set here and stay null.
        /// </summary>
        [JsonConstructor]
        public CheckJsonModel()
        {
            SeqNum = 0;
            CheckNumber = 0;
            DepositDate = null;
            CheckDate = null;
            Payee = "";
            Amount = 0f;
            AmountType = CheckAmountType.Check;
            Supplier = "";
            ReconcileStatus = CheckReconcileStatus.Open;
            Balance = 0f;
            TransactionType = CheckTransType.Check;
            OnlineAPSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            ReconcileDate = null;
            PayMe = false;
            // The list exists from the start, so the copy constructor can Add to it and GetModel
            // can loop over it even when the JSON leaves Remittances out.
            Remittances = new List<Model.Composite.Remittance>();
            SupplierAccountNumber = "";
            RemittanceEMailAddress = "";
        }

        /// <summary>
        /// Chaining to this() applies every default first. A null check therefore gives the default
        /// model, with an empty remittance list.
        /// </summary>
        public CheckJsonModel(Check inCheck) : this()
        {
            if (inCheck != null)
            {
                SeqNum = inCheck.SeqNum;
                CheckNumber = inCheck.CheckNumber;
                DepositDate = inCheck.Dep_Date;
                CheckDate = inCheck.Date;
                Payee = inCheck.Payee;
                Amount = inCheck.Amount;
                AmountType = inCheck.AmountTypeFlag;
                Supplier = inCheck.Supplier;
                ReconcileStatus = inCheck.StatusFlag;
                Balance = inCheck.Balance;
                TransactionType = inCheck.Trans_TypeFlag;
                OnlineAPSeqNum = inCheck.OnlineAPSeqNum;
                InsertedBy = inCheck.InsertedBy;
                InsertedDateTime = inCheck.InsertedDateTime;
                LastChangedBy = inCheck.LastChangedBy;
                LastChangedDateTime = inCheck.LastChangedDateTime;
                ReconcileDate = inCheck.Reconcile_Date;
                PayMe = inCheck.PayMe;
                TableName = inCheck.TableName;
                SupplierAccountNumber = inCheck.SupplierAccountNumber;
                RemittanceEMailAddress = inCheck.RemittanceEmailAddress;
                PayeeAddress1 = inCheck.PayeeAddress1;
                PayeeAddress2 = inCheck.PayeeAddress2;
                PayeeCityStateZip = inCheck.PayeeCityStateZip;

                // Remittances are appended one at a time to the list made by the default
                // constructor, rather than replacing that list.
                foreach (Model.Composite.Remittance remittance in inCheck.Remittances)
                {
                    Remittances.Add(remittance);
                }
            }
        }

        /// <summary>
        /// Zero means a new record, so a fresh Check is made for TableName. Any other SeqNum is
        /// looked up with Check.Get. For example, SeqNum 0 with TableName set gives a new Check,
        /// while SeqNum 42 loads row 42 of that table.
        /// </summary>
        public Check GetModel()
        {
            Check result = null;

            if (this.SeqNum == 0)
            {
                result = new Check(this.TableName);
            }
            else
            {
                result = Check.Get(this.TableName, this.SeqNum);
            }

            // If Check.Get found nothing, no properties are applied and null goes back to the
            // caller.
            if (result != null)
            {
                // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are not
                // assigned here, so the target Check keeps whatever values it already had for
                // them.
                result.CheckNumber = CheckNumber;
                result.Dep_Date = DepositDate;
                result.Date = CheckDate;
                result.Payee = Payee;
                result.Amount = Amount;
                result.AmountTypeFlag = AmountType;
                result.Supplier = Supplier;
                result.StatusFlag = ReconcileStatus;
                result.Balance = Balance;
                result.Trans_TypeFlag = TransactionType;
                result.OnlineAPSeqNum = OnlineAPSeqNum;
                result.Reconcile_Date = ReconcileDate;
                result.PayMe = PayMe;
                result.TableName = TableName;
                result.SupplierAccountNumber = SupplierAccountNumber;
                result.RemittanceEmailAddress = RemittanceEMailAddress;
                result.PayeeAddress1 = PayeeAddress1;
                result.PayeeAddress2 = PayeeAddress2;
                result.PayeeCityStateZip = PayeeCityStateZip;

                // Each remittance is added to result.Remittances without checking for an equal
                // entry already there.
                foreach (Model.Composite.Remittance remittance in Remittances)
                {
                    result.Remittances.Add(remittance);
                }
            }

            return result;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int CheckNumber { get; set; }

        [JsonProperty]
        public Date DepositDate { get; set; }

        [JsonProperty]
        public Date CheckDate { get; set; }

        [JsonProperty]
        public string Payee { get; set; }

        [JsonProperty]
        public double Amount { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CheckAmountType.Unknown)]
        public CheckAmountType AmountType { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CheckReconcileStatus.Unknown)]
        public CheckReconcileStatus ReconcileStatus { get; set; }

        [JsonProperty]
        public double Balance { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CheckTransType.Unknown)]
        public CheckTransType TransactionType { get; set; }

        [JsonProperty]
        public int OnlineAPSeqNum { get; set; }

        /// <summary>
        /// The internal setter limits outside code, but the JsonProperty attribute still lets
        /// Json.NET set the value during deserialization.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; internal set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; internal set; }

        [JsonProperty]
        public string LastChangedBy { get; internal set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; internal set; }

        [JsonProperty]
        public Date ReconcileDate { get; set; }

        [JsonProperty]
        public List<Model.Composite.Remittance> Remittances { get; set; }

        [JsonProperty]
        public bool PayMe { get; set; }

        /// <summary>
        /// Chooses the table that GetModel reads from or creates in, together with SeqNum. The
        /// parameterless constructor leaves it null.
        /// </summary>
        [JsonProperty]
        public string TableName { get; set; }

        [JsonProperty]
        public string SupplierAccountNumber { get; set; }

        [JsonProperty]
        public string RemittanceEMailAddress { get; set; }

        [JsonProperty]
        public string PayeeAddress1 { get; set; }

        [JsonProperty]
        public string PayeeAddress2 { get; set; }

        [JsonProperty]
        public string PayeeCityStateZip { get; set; }
    }
}
