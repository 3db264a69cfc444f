/*
 * Maps a Supplier record to a JSON object with fuller property names. The supplier has two contact
 * blocks. Fields with the Supl_ prefix fill the supplier's own address and contact, and the
 * unprefixed Address1, Address2, City_State and FaxNumber fill the PayTo properties. DoNotPay is
 * converted from a number to a bool, and NoTaxDocument is never assigned by either constructor.
 * ToJsonModel converts a list and returns an empty list for null input.
 */
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Legacy
{
    [Newtonsoft.Json.JsonObject]
    public class LegacySupplier
    {
        #region Constructors
        /// <summary>
        /// Every string defaults to "" and every flag to false. NoTaxDocument is not listed, so it
        /// keeps the bool default, false.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LegacySupplier()
        {
            this.SeqNum = 0;
            this.Name = "";
            this.Address1 = "";
            this.Address2 = "";
            this.CityStateZip = "";
            this.Contact = "";
            this.ContactPhone = "";
            this.PayTo = "";
            this.PayToAddress1 = "";
            this.PayToAddress2 = "";
            this.PayToCityStateZip = "";
            this.PayToContact = "";
            this.PayToContactPhone = "";
            this.TermsDays = 0;
            this.DiscountPercent = 0.0;
            this.AccountNumber = "";
            this.SSNumber = "";
            this.Email = "";
            this.Load = 0.0;
            this.ContactFaxNumber = "";
            this.PayToFaxNumber = "";
            this.OrderDesk = "";
            this.CustomerService = "";
            this.SalesRepPhone = "";
            this.SalesRepCell = "";
            this.SaleRepEmail = "";
            this.DistrictManager = "";
            this.CreditDepartment = "";
            this.BankAccountNumber = "";
            this.TRNumber = "";
            this.SupplierType = "";
            this.PreNote = false;
            this.Active = false;
            this.DoNotPay = false;
            this.DoNotAccrue = false;
            this.RemittanceEmail = "";
            this.LodgementRef = "";
        }

        /// <summary>
        /// The chained constructor gives a null supplier the defaults. Values are copied without
        /// null checks, so a null string on the supplier replaces the "" default with null.
        /// </summary>
        public LegacySupplier(Model.Common.Supplier supplier)
            : this()
        {
            if (supplier != null)
            {
                this.SeqNum = supplier.SeqNum;
                // Name comes from the supplier's Description, not from a name field.
                this.Name = supplier.Description;
                // The Supl_-prefixed source fields are the supplier's own address and contact.
                // Their pay-to counterparts are copied a few lines below.
                this.Address1 = supplier.Supl_Address1;
                this.Address2 = supplier.Supl_Address2;
                this.CityStateZip = supplier.Supl_City_State;
                this.Contact = supplier.Supl_Cont;
                this.ContactPhone = supplier.Supl_Cont_Phone;
                this.PayTo = supplier.Pay_To;
                // The unprefixed Address1, Address2 and City_State on the source are the pay-to
                // address. Swapping them with the Supl_ fields would mix up the two addresses in
                // the output.
                this.PayToAddress1 = supplier.Address1;
                this.PayToAddress2 = supplier.Address2;
                this.PayToCityStateZip = supplier.City_State;
                this.PayToContact = supplier.Payee_Cont;
                this.PayToContactPhone = supplier.Payee_Cont_Phone;
                this.TermsDays = supplier.Terms_Days;
                this.DiscountPercent = supplier.Disc_Perc;
                this.AccountNumber = supplier.Account_No;
                this.SSNumber = supplier.SS_Number;
                this.Email = supplier.EMail;
                this.Load = supplier.Load;
                this.ContactFaxNumber = supplier.Supl_Cont_FaxNumber;
                // The unprefixed FaxNumber likewise belongs to the pay-to block, while
                // Supl_Cont_FaxNumber is the supplier contact's fax.
                this.PayToFaxNumber = supplier.FaxNumber;
                this.OrderDesk = supplier.OrderDesk;
                this.CustomerService = supplier.CustomerService;
                this.SalesRepPhone = supplier.SalesRepPhone;
                this.SalesRepCell = supplier.SalesRepCell;
                // The JSON key is exactly SaleRepEmail, unlike SalesRepPhone and SalesRepCell.
                // Renaming the property changes the key that clients read.
                this.SaleRepEmail = supplier.SalesRepEMail;
                this.DistrictManager = supplier.DistrictManager;
                this.CreditDepartment = supplier.CreditDept;
                this.BankAccountNumber = supplier.BankActNumber;
                this.TRNumber = supplier.TRNumber;
                this.SupplierType = supplier.Type;
                this.PreNote = supplier.PreNote;
                this.Active = supplier.Active;
                // The source DoNotPay is numeric, and any nonzero value counts as true. For
                // example, 2 gives true and 0 gives false.
                this.DoNotPay = (supplier.DoNotPay != 0);
                this.DoNotAccrue = supplier.DoNotAccrue;
                this.RemittanceEmail = supplier.RemittanceEMail;
                this.LodgementRef = supplier.LodgementRef;
            }
        }
        #endregion Constructors

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Name { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Address1 { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Address2 { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string CityStateZip { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Contact { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string ContactPhone { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string PayTo { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string PayToAddress1 { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string PayToAddress2 { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string PayToCityStateZip { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string PayToContact { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string PayToContactPhone { get; private set; }

        /// <summary>
        /// TermsDays is a short because the source Terms_Days is assigned to it directly.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public short TermsDays { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double DiscountPercent { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string AccountNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string SSNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Email { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public double Load { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string ContactFaxNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string PayToFaxNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string OrderDesk { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string CustomerService { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string SalesRepPhone { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string SalesRepCell { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string SaleRepEmail { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string DistrictManager { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string CreditDepartment { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string BankAccountNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string TRNumber { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string SupplierType { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool PreNote { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool Active { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool DoNotPay { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool DoNotAccrue { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string RemittanceEmail { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string LodgementRef { get; private set; }

        /// <summary>
        /// Neither constructor sets NoTaxDocument, so objects built from a Supplier always
        /// serialize it as false. Only deserialization can give it another value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public bool NoTaxDocument { get; private set; }
        #endregion Properties

        #region Static Methods
        /// <summary>
        /// Each input item gives one output item, and a null item becomes an object holding only
        /// the defaults.
        /// </summary>
        public static List<LegacySupplier> ToJsonModel(List<Supplier> suppliers)
        {
            List<LegacySupplier> ret = new List<LegacySupplier>();
            if (suppliers != null)
            {
                foreach (Supplier supplier in suppliers)
                {
                    ret.Add(new LegacySupplier(supplier));
                }
            }
            return ret;
        }
        #endregion Static Methods
    }
}
