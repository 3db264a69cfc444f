/*
 * Maps a Receipt model to a JSON object whose property names are written out in full. The mapping
 * copies fields one for one except in two places: a missing SeqNum becomes 0, and for CardConnect
 * or ObvitecPay processors a receipt with a token shows the token's alias as ReferenceNumber.
 * ToJsonModel converts a whole list and returns an empty list for null input.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Legacy
{
    [Newtonsoft.Json.JsonObject]
    public class LegacyReceipt
    {
        #region Constructors
        /// <summary>
        /// Newtonsoft uses this constructor when deserializing. It sets the dates to null, the
        /// strings to "" and the numbers to 0.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LegacyReceipt()
        {
            this.SystemRefNum = 0;
            this.SeqNum = 0;
            this.ReceiptNumber = 0;
            this.InvoiceDate = null;
            this.DeliveryDate = null;
            this.PayDate = null;
            this.InvoiceNumber = "";
            this.CustomerName = "";
            this.CheckAmount = 0.00;
            this.CashAmount = 0.00;
            this.CardAmount = 0.00;
            this.TotalAmount = 0.00;
            this.BeginningBalance = 0.00;
            this.DiscountAmount = 0.00;
            this.Balance = 0.00;
            this.FinancingCharge = 0.00;
            this.ReceiptType = "";
            this.ReferenceNumber = "";
            this.DiscountAccount = "";
            this.Comments = "";
            this.CheckingAccount = "";
            this.StoreLocation = 0;
            this.Token = "";
            this.DiscountSubAccount = 0;
            this.RetRef = "";
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one. For a null receipt, every
        /// string stays null and every number 0, unlike a deserialized instance, whose strings are
        /// "".
        /// </summary>
        public LegacyReceipt(Model.Common.Receipt receipt)
        {
            if(receipt != null)
            {
                this.SystemRefNum = receipt.SystemRefNum;
                // A receipt with no SeqNum is reported as 0.
                this.SeqNum = receipt.SeqNum.HasValue ? receipt.SeqNum.Value : 0;
                this.ReceiptNumber = receipt.Recp_Num;
                this.InvoiceDate = receipt.Inv_Date;
                this.DeliveryDate = receipt.Del_Date;
                this.PayDate = receipt.Pay_Date;
                this.InvoiceNumber = receipt.Inv_Num;
                this.CustomerName = receipt.Cust_Name;
                this.CheckAmount = receipt.Check_Amt;
                this.CashAmount = receipt.Cash_Amt;
                this.CardAmount = receipt.Card_Amt;
                this.TotalAmount = receipt.Tot_Amt;
                this.BeginningBalance = receipt.Beg_Bal;
                this.DiscountAmount = receipt.Disc_Amt;
                this.Balance = receipt.Balance;
                this.FinancingCharge = receipt.FN_Charge;
                this.ReceiptType = receipt.Recp_Type;
                this.DiscountAccount = receipt.Disc_Act;
                this.Comments = receipt.Comments;
                this.CheckingAccount = receipt.Chk_Act;
                this.StoreLocation = receipt.Store_Loc;
                this.Token = receipt.Token;
                // ReferenceNumber first gets Ref_No and may then be overwritten. Token must
                // already be assigned at this point, because the check below reads this.Token.
                this.ReferenceNumber = receipt.Ref_No;
                // If the token is set and the processor is a newer processor, then show the alias instead of the ref number
                if (!string.IsNullOrWhiteSpace(this.Token) && Utilities.Inlist(Database.DbLogon.SystemConfiguration.PaymentSettings.Processor, CreditCardProcessor.CardConnect, CreditCardProcessor.ObvitecPay))
                {
                    // For matching processors the raw Ref_No is no longer in the output; only the
                    // alias is. Token is still serialized on its own.
                    this.ReferenceNumber = TokenInfo.GetAliasFromToken(this.Token);
                }
                this.DiscountSubAccount = receipt.Disc_Sub;
                this.RetRef = receipt.RetRef;
            }
        }
        #endregion Constructors

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public int SystemRefNum { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public int ReceiptNumber { get; private set; }

        /// <summary>
        /// Unlike DeliveryDate and PayDate, InvoiceDate has no ZenlavoDateConverter attribute. It
        /// is written with whatever handling Newtonsoft applies to the Date type by default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public Date InvoiceDate { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date DeliveryDate { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Date PayDate { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string InvoiceNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string CustomerName { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double CheckAmount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double CashAmount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double CardAmount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double TotalAmount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double BeginningBalance { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double DiscountAmount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double Balance { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double FinancingCharge { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string ReceiptType { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string ReferenceNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string DiscountAccount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Comments { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string CheckingAccount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public int StoreLocation { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Token { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public int DiscountSubAccount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string RetRef { get; private set; }
        #endregion Properties

        #region Static Methods
        /// <summary>
        /// Each input item gives one output item; a null item becomes an object with null strings
        /// and zero numbers.
        /// </summary>
        public static List<LegacyReceipt> ToJsonModel(List<Model.Common.Receipt> receipts)
        {
            List<LegacyReceipt> ret = new List<LegacyReceipt>();
            if (receipts != null)
            {
                foreach (Model.Common.Receipt receipt in receipts)
                {
                    ret.Add(new LegacyReceipt(receipt));
                }
            }
            return ret;
        }
        #endregion Static Methods
    }
}
