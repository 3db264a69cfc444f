/*
 * Carries one payment received through JSON and hands it on in two shapes. ToPaymentInfo builds
 * the PaymentInfo that order-entry logic consumes, and CreateXml writes a ZENLAVOPaymentData
 * document that also carries the caller's order lock token. The parameterless constructor gives
 * every field a default, so JSON members that are left out stay as empty strings, zero, false,
 * Cash or null; Json.NET then fills the rest through the property setters. Two date fields share
 * the PaymentDate property, and the internal date wins whenever it is set.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;


namespace Zenlavo.Core.Api
{
    [JsonObject]
    public class Payment
    {
        private string _invoiceNumber;
        /// <summary>
        /// Set only through PaymentDateZenlavoInternal. When non-null it overrides _paymentDate in
        /// the PaymentDate getter, and it is the only date CreateXml writes.
        /// </summary>
        private Date _paymentDateZenlavoInternal;
        private PaymentType _paymentType;
        private double _paymentAmount;
        private string _ccPrefix;
        private string _lastFour;
        private string _expirationDate;
        private string _checkNumber;
        private string _referenceNumber;
        private string _approvalCode;
        private int _receiptAccount;
        private int _discountAccount;
        private string _token;
        private string _billingZip;
        private bool _saveToken;
        private string _expiry;
        private string _retRef;
        private bool _manualPost;
        private double _creditCardFee;
        /// <summary>
        /// Written by the PaymentDate setter but read only while _paymentDateZenlavoInternal is
        /// null.
        /// </summary>
        private Date _paymentDate;


        /// <summary>
        /// Json.NET uses this constructor, so a member missing from the JSON keeps the default set
        /// here: PaymentType stays Cash and both dates stay null.
        /// </summary>
        [JsonConstructor]
        public Payment()
        {
            _invoiceNumber = "";
            _paymentDateZenlavoInternal = null;
            _paymentType = PaymentType.Cash;
            _paymentAmount = 0;
            _ccPrefix = "";
            _lastFour = "";
            _expirationDate = "";
            _checkNumber = "";
            _referenceNumber = "";
            _approvalCode = "";
            _receiptAccount = 0;
            _discountAccount = 0;
            _token = "";
            _billingZip = "";
            _saveToken = false;
            _expiry = "";
            _retRef = "";
            _manualPost = false;
            _creditCardFee = 0;
            _paymentDate = null;
        }

        /// <summary>
        /// Leaves PaymentDateZenlavoInternal and PaymentDate null. PaymentDate then stays null
        /// until one of them is set.
        /// </summary>
        public Payment(string invoiceNumber, PaymentType paymentType, double paymentAmount, string ccPrefix, string lastFour, string expirationDate, string checkNumber, string referenceNumber, string approvalCode, int receiptAccount, int discountAccount, string token, string billingZip, bool saveToken, string expiry, string retRef, bool manualPostCreditCardAmount, double creditCardFee)
            : this()
        {
            // Assigns fields directly rather than through the properties, so values skip the
            // rounding and EvalString handling the setters apply. A paymentAmount of 10.125 stays
            // 10.125 here but would become 10.12 through PaymentAmount.
            _invoiceNumber = invoiceNumber;
            _paymentType = paymentType;
            _paymentAmount = paymentAmount;
            _ccPrefix = ccPrefix;
            _lastFour = lastFour;
            _expirationDate = expirationDate;
            _checkNumber = checkNumber;
            _referenceNumber = referenceNumber;
            _approvalCode = approvalCode;
            _receiptAccount = receiptAccount;
            _discountAccount = discountAccount;
            _token = token;
            _billingZip = billingZip;
            _saveToken = saveToken;
            _expiry = expiry;
            _retRef = retRef;
            _manualPost = manualPostCreditCardAmount;
            _creditCardFee = creditCardFee;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PaymentDateZenlavoInternal { get => _paymentDateZenlavoInternal; set => _paymentDateZenlavoInternal = value; }

        [JsonProperty]
        public String InvoiceNumber { get { return _invoiceNumber; } set { _invoiceNumber = Utilities.EvalString(value, false); } }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PaymentType.Cash)]
        public PaymentType PaymentType { get { return _paymentType; } set { _paymentType = value; } }
        [JsonProperty]
        public double PaymentAmount { get { return _paymentAmount; } set { _paymentAmount = Math.Round(value, 2); ; } }
        [JsonProperty]
        public string CCPrefix { get { return _ccPrefix; } set { _ccPrefix = Utilities.EvalString(value, false); } }
        [JsonProperty]
        public string LastFour { get { return _lastFour; } set { _lastFour = Utilities.EvalString(value, false); } }
        [JsonProperty]
        public string ExpirationDate { get { return _expirationDate; } set { _expirationDate = Utilities.EvalString(value, false); } }
        [JsonProperty]
        public string CheckNumber { get { return _checkNumber; } set { _checkNumber = Utilities.EvalString(value, false); } }
        [JsonProperty]
        public string ReferenceNumber { get { return _referenceNumber; } set { _referenceNumber = Utilities.EvalString(value, false); } }
        [JsonProperty]
        public string ApprovalCode { get { return _approvalCode; } set { _approvalCode = Utilities.EvalString(value, false); } }
        [JsonProperty]
        public int ReceiptAccount { get { return _receiptAccount; } set { _receiptAccount = value; } }
        [JsonProperty]
        public int DiscountAccount { get { return _discountAccount; } set { _discountAccount = value; } }
        [JsonProperty]
        public string Token { get { return _token; } set { _token = value; } }
        [JsonProperty]
        public string BillingZip { get { return _billingZip; } set { _billingZip = value; } }
        [JsonProperty]
        public bool SaveToken { get { return _saveToken; } set { _saveToken = value; } }
        [JsonProperty]
        public string Expiry { get { return _expiry; } set { _expiry = value; } }
        [JsonProperty]
        public string RetRef { get { return _retRef; } set { _retRef = value; } }
        [JsonProperty]
        public bool ManualPostCreditCardAmount { get { return _manualPost; } set { _manualPost = value; } }
        [JsonProperty]
        public double CreditCardFee { get { return _creditCardFee; } set { _creditCardFee = value; } }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PaymentDate { get => _paymentDateZenlavoInternal != null ? _paymentDateZenlavoInternal : _paymentDate; set => _paymentDate = value; }

        /// <summary>
        /// Copies the payment into a new PaymentInfo for the business layer, tagged with the given
        /// username and the effective PaymentDate; InvoiceNumber is not copied.
        /// </summary>
        public PaymentInfo ToPaymentInfo(string username)
        {
            PaymentInfo paymentInfo = new PaymentInfo();
            paymentInfo.User = username;
            paymentInfo.PaymentType = PaymentType;
            paymentInfo.PaymentAmount = PaymentAmount;
            paymentInfo.CCPrefix = CCPrefix;
            paymentInfo.LastFour = LastFour;
            paymentInfo.Check_Num = CheckNumber;
            // The int account number is narrowed to byte, so only values from 0 to 255 carry
            // through unchanged.
            paymentInfo.ReceiptFileToPost = (byte)ReceiptAccount;
            paymentInfo.ApprovalCode = ApprovalCode;
            paymentInfo.ManualPostCreditCardAmount = ManualPostCreditCardAmount;
            paymentInfo.PaymentDate = PaymentDate;

            // Zero, or an id that ChtActs.Get cannot find, falls back to the standard "DIS"
            // account's code; otherwise the found account's ActCode is used. A DiscountAccount of
            // 0 gets the DIS code without any lookup.
            if (DiscountAccount == 0)
            {
                paymentInfo.Disc_Act = Model.Composite.AccountCode.GetStandardAccountCode("DIS").ActCode;
            }
            else
            {
                ChtActs chtActs = ChtActs.Get(DiscountAccount);

                if (chtActs != null)
                {
                    paymentInfo.Disc_Act = chtActs.ActCode;
                }
                else
                {
                    paymentInfo.Disc_Act = Model.Composite.AccountCode.GetStandardAccountCode("DIS").ActCode;
                }
            }

            paymentInfo.Disc_Sub = 0;
            paymentInfo.Ref_No = ReferenceNumber;
            paymentInfo.ExpDate = ExpirationDate;
            paymentInfo.Chk_Act = CheckNumber;
            paymentInfo.Token = Token;
            paymentInfo.SaveToken = SaveToken;
            paymentInfo.BillingZip = BillingZip;
            paymentInfo.Expiry = Expiry;
            paymentInfo.RetRef = RetRef;
            paymentInfo.CreditCardFee = CreditCardFee;

            return paymentInfo;
        }

        /// <summary>
        /// Gives the tag for the XML PaymentType element. Check, CreditCard and Discount have their
        /// own tags, and every other value, Cash included, is written as "CASH".
        /// </summary>
        private string PaymentTypeString
        {
            get
            {
                switch (_paymentType)
                {
                    case PaymentType.Check:
                        return "CHECK";
                    case PaymentType.CreditCard:
                        return "CC";
                    case PaymentType.Discount:
                        return "DISCOUNT";
                    default:
                        return "CASH";
                }
            }

        }

        /// <summary>
        /// Builds a Payment element inside a ZENLAVOPaymentData root from the raw fields, so the
        /// discount account goes out as its number rather than the resolved code ToPaymentInfo
        /// uses. orderLock must be non-null because its TokenOrLockFileName fills the APILock
        /// element; createdBy is not written.
        /// </summary>
        internal string CreateXml(LockEntry orderLock, string createdBy)
        {
            ZenlavoXmlWriter zenlavoXmlWriter = new ZenlavoXmlWriter(true);
            zenlavoXmlWriter.WriteStartElement("ZENLAVOPaymentData");

            zenlavoXmlWriter.WriteStartElement("Payment");
            zenlavoXmlWriter.WriteElementString("InvoiceNumber", _invoiceNumber);
            // A null date gives an empty element; the separate _paymentDate is never written here.
            zenlavoXmlWriter.WriteElementString("PaymentDate_ZENLAVO_Internal",
                _paymentDateZenlavoInternal != null ? _paymentDateZenlavoInternal.ToString() : "");
            zenlavoXmlWriter.WriteElementString("PaymentType", PaymentTypeString);
            // double.ToString follows the current culture, so the decimal separator in this
            // element depends on the thread's culture settings.
            zenlavoXmlWriter.WriteElementString("PaymentAmount", _paymentAmount.ToString());
            zenlavoXmlWriter.WriteElementString("CCPrefix", _ccPrefix);
            zenlavoXmlWriter.WriteElementString("LastFour", _lastFour);
            zenlavoXmlWriter.WriteElementString("Check_Num", _checkNumber);
            zenlavoXmlWriter.WriteElementString("Ref_Num", _referenceNumber);
            zenlavoXmlWriter.WriteElementString("ReceiptConfigNumber", _receiptAccount.ToString());
            zenlavoXmlWriter.WriteElementString("Disc_Act", _discountAccount.ToString());
            zenlavoXmlWriter.WriteElementString("ApprovalCode", _approvalCode);
            zenlavoXmlWriter.WriteElementString("APILock", orderLock.TokenOrLockFileName);
            zenlavoXmlWriter.WriteElementString("Token", _token);
            zenlavoXmlWriter.WriteElementString("BillingZip", _billingZip);
            // Booleans go out as "1" or "0", not true or false.
            zenlavoXmlWriter.WriteElementString("SaveToken", _saveToken ? "1" : "0");
            zenlavoXmlWriter.WriteElementString("Expiry", _expiry);
            zenlavoXmlWriter.WriteElementString("RetRef", _retRef);
            zenlavoXmlWriter.WriteElementString("ManualPostCreditCardAmount", _manualPost ? "1" : "0");
            zenlavoXmlWriter.WriteEndElement();

            // Closes the root opened at the start, so the Payment element must be closed before
            // this call for the document to balance.
            zenlavoXmlWriter.WriteEndElement();

            //compile the XML string
            return zenlavoXmlWriter.GetXmlString();
        }
    }

}
