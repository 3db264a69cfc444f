/*
 * Maps bank register rows between BankingDataRow and a JSON grid row. On the way in, the
 * transaction type is turned into a display label for the check-number column. The single Amount
 * goes into either DepositAmount or CheckAmount, chosen by AmountType. The private parameterless
 * constructor sets the defaults, and the mapping constructor chains to it before copying from the
 * model, so a null input still gives a fully defaulted row. GetModel reverses the amount split
 * using AmountType, and ToJsonModel converts a whole list.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Communication.Center;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.GridDataSources
{
    [Newtonsoft.Json.JsonObject]
    public class BankingDataRowJsonModel : ICommunicationsCounts
    {
        /// <summary>
        /// Marked JsonConstructor, so Newtonsoft can use it even though it is private. The remarks,
        /// contacts, PDF history and order tracking counts keep the -1 set here, because the
        /// mapping constructor never overwrites them.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private BankingDataRowJsonModel()
        {
            HasNotes = 0;
            HasRemarks = -1;
            HasAttachments = 0;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = 0;
            this.SeqNum = 0;
            this.CheckNumber = "";
            this.Date = null;
            this.Supplier = "";
            this.Payee = "";
            this.AmountType = CheckAmountType.Unknown;
            this.TransactionType = CheckTransType.Unknown;
            this.Status = CheckReconcileStatus.Unknown;
            this.CheckAmount = 0;
            this.DepositAmount = 0;
            this.Balance = 0;
            this.OnlineAPSeqNum = 0;
            this.ReconcileDate = null;
        }

        /// <summary>
        /// Chains to this() first, so every field already holds its default before any value is
        /// copied, and still does when r is null.
        /// </summary>
        public BankingDataRowJsonModel(Zenlavo.Model.GridDataSources.BankingDataRow r)
            : this()
        {
            if (r != null)
            {
                this.HasNotes = r.HasNotes;
                this.HasAttachments = r.HasAttachments;
                this.HasInterofficeMail = r.HasInterofficeMail;
                this.SeqNum         = r.SeqNum;
                // Chooses what the CheckNumber column shows: BankCharge shows "BC", Deposit "Dep",
                // PaidOnline "Online", Transfer "Transfer", and Check the real check number. Any
                // type not listed, such as Unknown, keeps the "" default.
                switch (r.TransactionType)
                {
                    case Zenlavo.Model.Flags.CheckTransType.BankCharge:
                        this.CheckNumber = "BC";
                        break;

                    case Zenlavo.Model.Flags.CheckTransType.Deposit:
                        this.CheckNumber = "Dep";
                        break;

                    case Zenlavo.Model.Flags.CheckTransType.PaidOnline:
                        this.CheckNumber = "Online";
                        break;

                    case Zenlavo.Model.Flags.CheckTransType.Transfer:
                        this.CheckNumber = "Transfer";
                        break;

                    // A voided online payment, marked by a non-zero OnlineAPSeqNum, still shows
                    // "Online". A voided paper check keeps its number, so OnlineAPSeqNum 0 with
                    // check "1042" shows "1042".
                    case Zenlavo.Model.Flags.CheckTransType.Void:
                        if (r.OnlineAPSeqNum != 0)
                        {
                            this.CheckNumber = "Online";
                        }
                        else
                        {
                            this.CheckNumber = r.CheckNumber;
                        }
                        break;

                    case Zenlavo.Model.Flags.CheckTransType.Check:
                        this.CheckNumber = r.CheckNumber;
                        break;
                }
                this.Date                = r.Date;
                this.Supplier = r.Supplier;
                this.Payee               = r.Payee;
                this.AmountType          = r.AmountType;
                this.TransactionType     = r.TransactionType;
                this.Status              = r.Status;
                // Only one amount column is filled, and the other stays 0. A Deposit goes to
                // DepositAmount, and every other AmountType, including Unknown, goes to
                // CheckAmount. For example, Amount 250 with AmountType Deposit gives DepositAmount
                // 250 and CheckAmount 0.
                if (this.AmountType == Zenlavo.Model.Flags.CheckAmountType.Deposit)
                {
                    this.DepositAmount = MathHelper.Round(r.Amount, 2);
                }
                else
                {
                    this.CheckAmount = MathHelper.Round(r.Amount, 2);
                }
                this.Balance             = MathHelper.Round(r.Balance, 2);
                this.OnlineAPSeqNum      = r.OnlineAPSeqNum;
                this.ReconcileDate       = r.ReconcileDate;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string CheckNumber { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public Zenlavo.Model.Types.Date Date { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string Supplier { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string Payee { get; set; }

        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.CheckAmountType.Unknown)]
        public Zenlavo.Model.Flags.CheckAmountType AmountType { get; set; }

        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.CheckTransType.Unknown)]
        public Zenlavo.Model.Flags.CheckTransType TransactionType { get; set; }

        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(ZenlavoEnumConverter), Zenlavo.Model.Flags.CheckReconcileStatus.Unknown)]
        public Zenlavo.Model.Flags.CheckReconcileStatus Status { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double DepositAmount { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double CheckAmount { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Balance { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int OnlineAPSeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public Zenlavo.Model.Types.Date ReconcileDate { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int HasNotes { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int HasRemarks { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int HasAttachments { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int HasContacts { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int HasPDFHistory { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int HasOrderTracking { get; set; }

        /// <summary>
        /// Get-only, so only a constructor can set it and JSON input cannot change it. It is still
        /// written out when the row is serialized.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int HasInterofficeMail { get; }

        /// <summary>
        /// Converts the models to json models.
        /// </summary>
        /// <returns></returns>
        public static List<Zenlavo.JsonModel.GridDataSources.BankingDataRowJsonModel> ToJsonModel(List<Zenlavo.Model.GridDataSources.BankingDataRow> models)
        {
            // A null list gives an empty list. A null element still yields a defaulted row,
            // because the constructor checks r.
            List<Zenlavo.JsonModel.GridDataSources.BankingDataRowJsonModel> retVal = new List<Zenlavo.JsonModel.GridDataSources.BankingDataRowJsonModel>();
            if (models != null)
            {
                foreach (var r in models)
                {
                    retVal.Add(new BankingDataRowJsonModel(r));
                }
            }
            return retVal;
        }

        /// <summary>
        /// CheckNumber goes back as the label chosen in the constructor, such as "Dep", and not as
        /// the source value.
        /// </summary>
        public Zenlavo.Model.GridDataSources.BankingDataRow GetModel()
        {
            Zenlavo.Model.GridDataSources.BankingDataRow retVal = new Zenlavo.Model.GridDataSources.BankingDataRow();
            retVal.AmountType = this.AmountType;
            retVal.Balance = this.Balance;
            retVal.CheckNumber = this.CheckNumber;
            retVal.Date = this.Date;
            retVal.HasAttachments = this.HasAttachments;
            retVal.HasContacts = this.HasContacts;
            retVal.HasNotes = this.HasNotes;
            retVal.HasOrderTracking = this.HasOrderTracking;
            retVal.HasPDFHistory = this.HasPDFHistory;
            retVal.HasRemarks = this.HasRemarks;
            retVal.OnlineAPSeqNum = this.OnlineAPSeqNum;
            retVal.Payee = this.Payee;
            retVal.ReconcileDate = this.ReconcileDate;
            retVal.SeqNum = this.SeqNum;
            retVal.Status = this.Status;
            retVal.Supplier = this.Supplier;
            retVal.TransactionType = this.TransactionType;

            // Reverses the split: the column that matches AmountType becomes Amount, and the other
            // is ignored. For example, a JSON row with AmountType Deposit and a non-zero
            // CheckAmount still takes its Amount from DepositAmount.
            if (this.AmountType == Zenlavo.Model.Flags.CheckAmountType.Deposit)
            {
                retVal.Amount = this.DepositAmount;
            }
            else
            {
                retVal.Amount = this.CheckAmount;
            }
            return retVal;
        }
    }
}
