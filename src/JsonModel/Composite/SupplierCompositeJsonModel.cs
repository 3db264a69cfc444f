/*
 * Carries a supplier record and its ship-to addresses between the domain SupplierComposite and
 * JSON, in both directions. The public constructor copies fields from a composite, converts phone
 * and fax values with TelephoneToJson, and runs a database query for the past year's purchase
 * totals. GenerateModel goes the other way: it loads or creates the Supplier by SeqNum, copies
 * fields back through TelephoneFromJson and merges ship-to entries by SeqNum. Equality and hashing
 * use SeqNum alone.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;

namespace Zenlavo.JsonModel.Composite
{
    /// <summary>Defines a JSON model for the Supplier class</summary>
    [JsonObject]
    public class SupplierCompositeJsonModel
    {
        /// <summary>
        /// Json.NET uses this private constructor and then assigns each property present in the
        /// JSON, so any property the JSON omits keeps the default set here: empty strings, zeros,
        /// false, null dates, OkToPay and an empty ShipTos list.
        /// </summary>
        [JsonConstructor]
        private SupplierCompositeJsonModel()
        {
            this.SeqNum = 0;
            this.Supplier = "";
            this.SupplierAddress1 = "";
            this.SupplierAddress2 = "";
            this.SupplierCityState = "";
            this.SupplierContact = "";
            this.SupplierContactPhone = "";
            this.Payee = "";
            this.PayeeAddress1 = "";
            this.PayeeAddress2 = "";
            this.PayeeCityState = "";
            this.PayeeContact = "";
            this.PayeeContactPhone = "";
            this.TermsDays = 0;
            this.DefaultDiscountPercent = 0.0d;
            this.YTDGross = 0.0d;
            this.YTDNet = 0.0d;
            this.AccountNumber = "";
            this.TaxID = "";
            this.SupplierEMail = "";
            this.Load = 0.0d;
            this.PayeeFaxNumber = "";
            this.SupplierFaxNumber = "";
            this.OrderDesk = "";
            this.CustomerService = "";
            this.SalesRepPhone = "";
            this.SalesRepCell = "";
            this.SalesRepEMail = "";
            this.DistrictManager = "";
            this.CreditDepartment = "";
            this.BankAccountNumber = "";
            this.RoutingNumber = "";
            this.BankAccountType = "";
            this.PreNote = false;
            this.Active = false;
            this.DoNotPayReason = SupplierPayStatus.OkToPay;
            this.DoNotAccrue = false;
            this.RemittanceEMail = "";
            this.LodgementRef = "";
            this.NoTaxDoc = false;
            this.ContractorLicense = "";
            this.ContractorLicenseBegin = null;
            this.ContractorLicenseEnd = null;
            this.SpecialtyLicense = "";
            this.SpecialtyLicenseBegin = null;
            this.SpecialtyLicenseEnd = null;
            this.SelfInsuranceCertificate = "";
            this.SelfInsuranceCertificateBegin = null;
            this.SelfInsuranceCertificateEnd = null;
            this.WorkersCompensationPolicy = "";
            this.WorkersCompensationPolicyBegin = null;
            this.WorkersCompensationPolicyEnd = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.GSTTaxNumber = "";
            this.Note = "";
            this.ShipTos = new List<SuppShipJsonModel>();
        }

        /// <summary>
        /// Chaining to the private constructor means a null supplierComposite yields an all-default
        /// model rather than an exception. Note is not copied from the composite and keeps its
        /// empty default.
        /// </summary>
        public SupplierCompositeJsonModel(SupplierComposite supplierComposite) : this()
        {
            if (null != supplierComposite)
            {
                this.SeqNum = supplierComposite.SeqNum;
                this.Supplier = supplierComposite.Supplier;
                this.SupplierAddress1 = supplierComposite.Supl_Address1;
                this.SupplierAddress2 = supplierComposite.Supl_Address2;
                this.SupplierCityState = supplierComposite.Supl_City_State;
                this.SupplierContact = supplierComposite.Supl_Cont;
                // Phone and fax fields pass through TelephoneToJson here and through
                // TelephoneFromJson in GenerateModel, so the two conversions must stay paired for
                // a value to round-trip.
                this.SupplierContactPhone = supplierComposite.Supl_Cont_Phone.TelephoneToJson();
                this.Payee = supplierComposite.Pay_To;
                this.PayeeAddress1 = supplierComposite.Address1;
                this.PayeeAddress2 = supplierComposite.Address2;
                this.PayeeCityState = supplierComposite.City_State;
                this.PayeeContact = supplierComposite.Payee_Cont;
                this.PayeeContactPhone = supplierComposite.Payee_Cont_Phone.TelephoneToJson();
                this.TermsDays = supplierComposite.Terms_Days;
                this.DefaultDiscountPercent = supplierComposite.Disc_Perc;
                // YTDGross and YTDNet are not read from the composite but summed from ActsPay rows
                // for this supplier whose Inv_Date lies between one year before now and now, both
                // ends included by BETWEEN. Gross is Discountable plus Non_Disc; net subtracts
                // Discountable times Disc_Rate; each is rounded to two places. For one row with
                // Discountable 100, Non_Disc 20 and Disc_Rate 0.02, gross is 120 and net is 118.
                // The using blocks dispose the command and reader even if the query throws.
                using (SqlCommand factCmd = Database.DbLogon.SqlCommand)
                {
                    // NOLOCK reads without taking shared locks, so totals can include rows from
                    // uncommitted transactions. GROUP BY Supplier gives at most one row, because
                    // the WHERE clause fixes the supplier.
                    factCmd.CommandText = "SELECT Round(Sum([Discountable]+[Non_Disc]),2) GrsTotal,Round(Sum(([Discountable]+[Non_Disc]) - [Discountable]*[Disc_Rate]),2) NetTotal FROM [ActsPay] WITH(NOLOCK) WHERE Supplier=@Supplier AND [Inv_Date] BETWEEN @From AND @To GROUP BY [Supplier]";
                    factCmd.AddWithValue("@Supplier", supplierComposite.Supplier);
                    factCmd.AddWithValue("@From", Date.Now.AddYears(-1));
                    factCmd.AddWithValue("@To", Date.Now);
                    using (SqlDataReader factRdr = factCmd.ExecuteReader())
                    {
                        // No matching invoices means no row, and a NULL sum comes back as DBNull;
                        // both cases leave the totals at 0.0.
                        if(factRdr.Read())
                        {
                            this.YTDGross = factRdr.IsDBNull(0) ? 0.0d : factRdr.GetDouble(0);
                            this.YTDNet = factRdr.IsDBNull(1) ? 0.0d : factRdr.GetDouble(1);
                        }
                    }
                }
                this.AccountNumber = supplierComposite.Account_No;
                this.TaxID = supplierComposite.SS_Number;
                this.SupplierEMail = supplierComposite.EMail;
                this.Load = supplierComposite.Load;
                // PayeeFaxNumber is filled from Supl_Cont_FaxNumber and SupplierFaxNumber from
                // FaxNumber; GenerateModel writes them back along the same pairs.
                this.PayeeFaxNumber = supplierComposite.Supl_Cont_FaxNumber.TelephoneToJson();
                this.SupplierFaxNumber = supplierComposite.FaxNumber.TelephoneToJson();
                this.OrderDesk = supplierComposite.OrderDesk;
                this.CustomerService = supplierComposite.CustomerService;
                this.SalesRepPhone = supplierComposite.SalesRepPhone.TelephoneToJson();
                this.SalesRepCell = supplierComposite.SalesRepCell.TelephoneToJson();
                this.SalesRepEMail = supplierComposite.SalesRepEMail;
                this.DistrictManager = supplierComposite.DistrictManager;
                this.CreditDepartment = supplierComposite.CreditDept;
                this.BankAccountNumber = supplierComposite.BankActNumber;
                this.RoutingNumber = supplierComposite.TRNumber;
                this.BankAccountType = supplierComposite.Type;
                this.PreNote = supplierComposite.PreNote;
                this.Active = supplierComposite.Active;
                this.DoNotPayReason = supplierComposite.DoNotPay;
                this.DoNotAccrue = supplierComposite.DoNotAccrue;
                this.RemittanceEMail = supplierComposite.RemittanceEMail;
                this.LodgementRef = supplierComposite.LodgementRef;
                this.NoTaxDoc = supplierComposite.NoTaxDoc;
                this.ContractorLicense = supplierComposite.ContractorLic;
                this.ContractorLicenseBegin = supplierComposite.ContractorLicBegin;
                this.ContractorLicenseEnd = supplierComposite.ContractorLicEnd;
                this.SpecialtyLicense = supplierComposite.SpecialtyLic;
                this.SpecialtyLicenseBegin = supplierComposite.SpecialtyLicBegin;
                this.SpecialtyLicenseEnd = supplierComposite.SpecialtyLicEnd;
                this.SelfInsuranceCertificate = supplierComposite.SelfInsCert;
                this.SelfInsuranceCertificateBegin = supplierComposite.SelfInsCertBegin;
                this.SelfInsuranceCertificateEnd = supplierComposite.SelfInsCertEnd;
                this.WorkersCompensationPolicy = supplierComposite.WorkCompPolicy;
                this.WorkersCompensationPolicyBegin = supplierComposite.WorkCompPolicyBegin;
                this.WorkersCompensationPolicyEnd = supplierComposite.WorkCompPolicyEnd;
                this.InsertedBy = supplierComposite.InsertedBy;
                this.InsertedDateTime = supplierComposite.InsertedDateTime;
                this.LastChangedBy = supplierComposite.LastChangedBy;
                this.LastChangedDateTime = supplierComposite.LastChangedDateTime;
                this.GSTTaxNumber = supplierComposite.GST_Number;
                // Each ship-to becomes its own SuppShipJsonModel in source order, and
                // GenerateModel later matches them back by SeqNum.
                foreach(var shipTo in supplierComposite.ShipTos)
                {
                    this.ShipTos.Add(new SuppShipJsonModel(shipTo));
                }
            }
        }

        /// <summary>
        /// Zero marks a supplier not yet stored: GenerateModel then builds a new Supplier instead
        /// of loading one, and Equals treats all such models as equal.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string SupplierAddress1 { get; set; }

        [JsonProperty]
        public string SupplierAddress2 { get; set; }

        [JsonProperty]
        public string SupplierCityState { get; set; }

        [JsonProperty]
        public string SupplierContact { get; set; }

        [JsonProperty]
        public string SupplierContactPhone { get; set; }

        [JsonProperty]
        public string Payee { get; set; }

        [JsonProperty]
        public string PayeeAddress1 { get; set; }

        [JsonProperty]
        public string PayeeAddress2 { get; set; }

        [JsonProperty]
        public string PayeeCityState { get; set; }

        [JsonProperty]
        public string PayeeContact { get; set; }

        [JsonProperty]
        public string PayeeContactPhone { get; set; }

        [JsonProperty]
        public short TermsDays { get; set; }

        [JsonProperty]
        public double DefaultDiscountPercent { get; set; }

        /// <summary>
        /// Filled by the constructor's query; GenerateModel copies it into Ytd_Purch_Grs, so a
        /// value edited in the JSON is written to the composite unchanged.
        /// </summary>
        [JsonProperty]
        public double YTDGross { get; set; }

        [JsonProperty]
        public double YTDNet { get; set; }

        [JsonProperty]
        public string AccountNumber { get; set; }

        [JsonProperty]
        public string TaxID { get; set; }

        [JsonProperty]
        public string SupplierEMail { get; set; }

        [JsonProperty]
        public double Load { get; set; }

        [JsonProperty]
        public string PayeeFaxNumber { get; set; }

        [JsonProperty]
        public string SupplierFaxNumber { get; set; }

        [JsonProperty]
        public string OrderDesk { get; set; }

        [JsonProperty]
        public string CustomerService { get; set; }

        [JsonProperty]
        public string SalesRepPhone { get; set; }

        [JsonProperty]
        public string SalesRepCell { get; set; }

        [JsonProperty]
        public string SalesRepEMail { get; set; }

        [JsonProperty]
        public string DistrictManager { get; set; }

        [JsonProperty]
        public string CreditDepartment { get; set; }

        [JsonProperty]
        public string BankAccountNumber { get; set; }

        [JsonProperty]
        public string RoutingNumber { get; set; }

        [JsonProperty]
        public string BankAccountType { get; set; }

        [JsonProperty]
        public bool PreNote { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SupplierPayStatus.OkToPay)]
        public SupplierPayStatus DoNotPayReason { get; set; }

        [JsonProperty]
        public bool DoNotAccrue { get; set; }

        [JsonProperty]
        public string RemittanceEMail { get; set; }

        [JsonProperty]
        public string LodgementRef { get; set; }

        [JsonProperty]
        public bool NoTaxDoc { get; set; }

        [JsonProperty]
        public string ContractorLicense { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ContractorLicenseBegin { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ContractorLicenseEnd { get; set; }

        [JsonProperty]
        public string SpecialtyLicense { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SpecialtyLicenseBegin { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SpecialtyLicenseEnd { get; set; }

        [JsonProperty]
        public string SelfInsuranceCertificate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SelfInsuranceCertificateBegin { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date SelfInsuranceCertificateEnd { get; set; }

        [JsonProperty]
        public string WorkersCompensationPolicy { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date WorkersCompensationPolicyBegin { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date WorkersCompensationPolicyEnd { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// The audit fields here and below are filled from the composite, but GenerateModel does
        /// not copy them back.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public string GSTTaxNumber { get; set; }

        /// <summary>
        /// The private setter means only the constructor's empty default and Json.NET
        /// deserialization set this, and GenerateModel does not read it.
        /// </summary>
        [JsonProperty]
        public string Note { get; private set; }

        [JsonProperty]
        public List<SuppShipJsonModel> ShipTos { get; set; }

        /// <summary>
        /// Builds a SupplierComposite from this model. SeqNum 0 starts from a new Supplier and any
        /// other value loads the stored one with Supplier.Get, and the composite is constructed
        /// around it with false as its second argument. Scalar fields are then overwritten from
        /// this model and ship-tos are merged.
        /// </summary>
        public SupplierComposite GenerateModel()
        {
            var supplier = default(Supplier);
            if(this.SeqNum == 0)
            {
                supplier = new Supplier();
            }
            else
            {
                supplier = Model.Common.Supplier.Get(this.SeqNum);
            }

            var result = new SupplierComposite(supplier, false);

            // Indexes the composite's existing ship-tos by SeqNum so that JSON entries can update
            // them in place.
            var shipTos = new Dictionary<int, SuppShip>();

            // An exception is written to debug output and then rethrown, so no partly filled
            // composite is returned.
            try
            {
                result.SeqNum = this.SeqNum;
                result.Supplier = this.Supplier;
                result.Supl_Address1 = this.SupplierAddress1;
                result.Supl_Address2 = this.SupplierAddress2;
                result.Supl_City_State = this.SupplierCityState;
                result.Supl_Cont = this.SupplierContact;
                result.Supl_Cont_Phone = JsonHelper.TelephoneFromJson(this.SupplierContactPhone);
                result.Pay_To = this.Payee;
                result.Address1 = this.PayeeAddress1;
                result.Address2 = this.PayeeAddress2;
                result.City_State = this.PayeeCityState;
                result.Payee_Cont = this.PayeeContact;
                result.Payee_Cont_Phone = JsonHelper.TelephoneFromJson(this.PayeeContactPhone);
                result.Terms_Days = this.TermsDays;
                result.Disc_Perc = this.DefaultDiscountPercent;
                // The totals computed by the constructor are written back into the composite's
                // year-to-date fields.
                result.Ytd_Purch_Grs = this.YTDGross;
                result.Ytd_Purch_Net = this.YTDNet;
                result.Account_No = this.AccountNumber;
                result.SS_Number = this.TaxID;
                result.EMail = this.SupplierEMail;
                result.Load = this.Load;
                result.Supl_Cont_FaxNumber = JsonHelper.TelephoneFromJson(this.PayeeFaxNumber);
                result.FaxNumber = JsonHelper.TelephoneFromJson(this.SupplierFaxNumber);
                result.OrderDesk = this.OrderDesk;
                result.CustomerService = this.CustomerService;
                result.SalesRepPhone = JsonHelper.TelephoneFromJson(this.SalesRepPhone);
                result.SalesRepCell = JsonHelper.TelephoneFromJson(this.SalesRepCell);
                result.SalesRepEMail = this.SalesRepEMail;
                result.DistrictManager = this.DistrictManager;
                result.CreditDept = this.CreditDepartment;
                result.BankActNumber = this.BankAccountNumber;
                result.TRNumber = this.RoutingNumber;
                result.Type = this.BankAccountType;
                result.PreNote = this.PreNote;
                result.Active = this.Active;
                result.DoNotPay = this.DoNotPayReason;
                result.DoNotAccrue = this.DoNotAccrue;
                result.RemittanceEMail = this.RemittanceEMail;
                result.LodgementRef = this.LodgementRef;
                result.NoTaxDoc = this.NoTaxDoc;
                result.ContractorLic = this.ContractorLicense;
                result.ContractorLicBegin = this.ContractorLicenseBegin;
                result.ContractorLicEnd = this.ContractorLicenseEnd;
                result.SpecialtyLic = this.SpecialtyLicense;
                result.SpecialtyLicBegin = this.SpecialtyLicenseBegin;
                result.SpecialtyLicEnd = this.SpecialtyLicenseEnd;
                result.SelfInsCert = this.SelfInsuranceCertificate;
                result.SelfInsCertBegin = this.SelfInsuranceCertificateBegin;
                result.SelfInsCertEnd = this.SelfInsuranceCertificateEnd;
                result.WorkCompPolicy = this.WorkersCompensationPolicy;
                result.WorkCompPolicyBegin = this.WorkersCompensationPolicyBegin;
                result.WorkCompPolicyEnd = this.WorkersCompensationPolicyEnd;
                result.GST_Number = this.GSTTaxNumber;

                // Dictionary.Add throws ArgumentException if two existing ship-tos share a SeqNum;
                // the catch below logs it and rethrows it.
                foreach (var shipToModel in result.ShipTos)
                {
                    shipTos.Add(shipToModel.SeqNum, shipToModel);
                }

                // Example: existing ship-tos have SeqNum 5 and 7, and the JSON entries have 5 and
                // 0. Entry 5 updates the existing object. Entry 0 finds no key and is appended as
                // a new SuppShip. Ship-to 7 is left untouched, since existing entries missing from
                // the JSON are neither removed nor changed. Several new entries with SeqNum 0 are
                // each appended, because this loop does not add to the dictionary.
                foreach (var shipTo in this.ShipTos)
                {
                    var shipToModel = default(SuppShip);

                    if(shipTos.ContainsKey(shipTo.SeqNum))
                    {
                        shipToModel = shipTos[shipTo.SeqNum];
                    }
                    else
                    {
                        shipToModel = new SuppShip();
                    }

                    // Every listed field overwrites the target, including SuppSeqNum, which comes
                    // from the JSON entry rather than from this supplier's SeqNum.
                    shipToModel.Address1 = shipTo.Address1;
                    shipToModel.Address2 = shipTo.Address2;
                    shipToModel.City = shipTo.City;
                    shipToModel.ShipTo = shipTo.ShipTo;
                    shipToModel.ShipVia = shipTo.ShipVia;
                    shipToModel.State = shipTo.State;
                    shipToModel.SuppSeqNum = shipTo.SuppSeqNum;
                    shipToModel.Zip = shipTo.Zip;
                    // Deletion is only flagged through DeleteSupplierShipTo; the entry stays in
                    // result.ShipTos.
                    shipToModel.DeleteSupplierShipTo = shipTo.FlagForDelete;

                    // Only entries that did not match an existing ship-to are appended. Existing
                    // matches are already in result.ShipTos.
                    if(!shipTos.ContainsKey(shipTo.SeqNum))
                    {
                        result.ShipTos.Add(shipToModel);
                    }
                }
            }
            catch (Exception ex)
            {
                // ToString supplies the debug category. Debug.WriteLine is conditional on DEBUG,
                // so builds without that symbol log nothing before the rethrow.
                Debug.WriteLine($"SupplierCompositeJsonModel.GenerateModel exception: {ex.Message}", this.ToString());
                // A bare throw keeps the original stack trace.
                throw;
            }

            return result;
        }

        /// <summary>
        /// Returns a fixed name, which GenerateModel uses as its debug category.
        /// </summary>
        public override string ToString()
        {
            return $"SupplierCompositeJsonModel";
        }

        /// <summary>
        /// Models are equal when SeqNum matches, whatever their other fields hold, so two unsaved
        /// models with SeqNum 0 compare equal. GetHashCode hashes the same SeqNum to stay
        /// consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return null != obj && obj is SupplierCompositeJsonModel && ((SupplierCompositeJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
    }

}
