/*
 * Maps an overage record between Model.Composite.Overage and JSON. The model constructor flattens
 * it: order number, control number, dates, customer number, names and labor come from
 * overage.OverageHeader, and the rest come from the overage itself. Telephones pass through
 * JsonHelper, and notes are reduced to their Html text. GetModel reverses this: it first obtains a
 * Header, then builds an Overage on it and writes every property back. Setters are internal or
 * private, so code outside this assembly cannot assign the values directly after construction.
 */
using System;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class OverageJsonModel
    {
        /// <summary>
        /// Json.Net can call this constructor although it is private, because it carries
        /// [JsonConstructor]. The model constructor also chains to it, so any value a model or the
        /// JSON does not supply stays at these defaults.
        /// </summary>
        [JsonConstructor]
        private OverageJsonModel()
        {
            SeqNum = 0;
            OrderNumber = "";
            ControlNumber = "";
            OrderDate = null;
            DateEntered = null;
            CustomerSeqNum = 0;
            CustomerFirstName = "";
            CustomerLastName = "";
            CustomerAddress1 = "";
            CustomerAddress2 = "";
            CustomerCity = "";
            CustomerState = "";
            CustomerZip = "";
            CustomerCounty = "";
            Telephone1 = "";
            Telephone2 = "";
            SalesPerson1 = "";
            SalesPerson2 = "";
            SalesPersonLocked = false;
            LongPONumber = "";
            MaterialOnly = 0;
            Labor = 0;
            MiscellaneousCharge = 0;
            Tax = 0;
            MiscellaneousTax = 0;
            OrderTotal = 0;
            GrandOrderTotal = 0;
            TotalPaid = 0;
            DiscountAmount = 0;
            TotalFinanceCharge = 0;
            Balance = 0;
            DisplayMaterialOnly = 0;
            DisplayLabor = 0;
            DisplayMiscellaneousCharge = 0;
            CAApplyRecycleFee = false;
            CARecycleFee = 0;
            CASquareYardCarpet = 0;
            DatePaid = null;
            InternalNote = "";
            CustomNote = "";
        }

        /// <summary>
        /// With a null overage every property keeps the defaults above. A non-null overage must
        /// have a non-null OverageHeader, InternalNote and CustomNote, since each is dereferenced
        /// here.
        /// </summary>
        public OverageJsonModel(Model.Composite.Overage overage) : this()
        {
            if (overage != null)
            {
                SeqNum = overage.SeqNum;
                OrderNumber = overage.OverageHeader.Inv_Num;
                ControlNumber = overage.OverageHeader.Control_Num;
                OrderDate = overage.OverageHeader.Inv_Date;
                DateEntered = overage.OverageHeader.DateEntered;
                CustomerSeqNum = overage.OverageHeader.CustSeqNum;
                // The customer name leaves as separate first and last parts. GetModel recombines
                // them with Customer.Format into the header's single Cust_Name.
                CustomerFirstName = overage.OverageHeader.CustomerFirstName;
                CustomerLastName = overage.OverageHeader.CustomerLastName;
                CustomerAddress1 = overage.Cust_Addr1;
                CustomerAddress2 = overage.Cust_Addr2;
                CustomerCity = overage.Cust_City;
                CustomerState = overage.Cust_State;
                CustomerZip = overage.Cust_Zip;
                CustomerCounty = overage.Cust_County;
                // JsonHelper.TelephoneToJson turns the telephones into strings, and GetModel uses
                // TelephoneFromJson for the reverse.
                Telephone1 = JsonHelper.TelephoneToJson(overage.Telephone1);
                Telephone2 = JsonHelper.TelephoneToJson(overage.Telephone2);
                SalesPerson1 = overage.Salesman1;
                SalesPerson2 = overage.Salesman2;
                SalesPersonLocked = overage.SalesRepLocked;
                LongPONumber = overage.LongPONum;
                MaterialOnly = overage.Mat_Only;
                Labor = overage.OverageHeader.Labor;
                MiscellaneousCharge = overage.MiscCharge;
                Tax = overage.CC_Tax;
                MiscellaneousTax = overage.MiscTax;
                OrderTotal = overage.Inv_Total;
                GrandOrderTotal = overage.Grand_Inv_Total;
                TotalPaid = overage.Tot_Pay;
                DiscountAmount = overage.Disc_Amt;
                // The model's FC_Current is exposed under the name TotalFinanceCharge.
                TotalFinanceCharge = overage.FC_Current;
                Balance = overage.Balance;
                // The display amounts are copied separately from MaterialOnly, Labor and
                // MiscellaneousCharge; nothing here derives one from another.
                DisplayMaterialOnly = overage.DispMatOnly;
                DisplayLabor = overage.DispLabor;
                DisplayMiscellaneousCharge = overage.DispMiscCharge;
                CAApplyRecycleFee = overage.ApplyCARecycleFee;
                CARecycleFee = overage.CA_RecycleFee;
                CASquareYardCarpet = overage.SqYdCarpet;
                DatePaid = overage.Date_Paid;
                // Only the note's Html text goes into JSON; no other note content is carried.
                InternalNote = overage.InternalNote.Html;
                CustomNote = overage.CustomNote.Html;
            }
        }

        [JsonProperty]
        public int SeqNum { get; internal set; }

        [JsonProperty]
        public string OrderNumber { get; internal set; }

        [JsonProperty]
        public string ControlNumber { get; internal set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; internal set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered { get; internal set; }

        [JsonProperty]
        public int CustomerSeqNum { get; internal set; }

        [JsonProperty]
        public string CustomerFirstName { get; internal set; }

        [JsonProperty]
        public string CustomerLastName { get; internal set; }

        [JsonProperty]
        public string CustomerAddress1 { get; internal set; }

        [JsonProperty]
        public string CustomerAddress2 { get; internal set; }

        [JsonProperty]
        public string CustomerCity { get; internal set; }

        [JsonProperty]
        public string CustomerState { get; internal set; }

        [JsonProperty]
        public string CustomerZip { get; internal set; }

        [JsonProperty]
        public string CustomerCounty { get; internal set; }

        [JsonProperty]
        public string Telephone1 { get; internal set; }

        [JsonProperty]
        public string Telephone2 { get; internal set; }

        [JsonProperty]
        public string SalesPerson1 { get; internal set; }

        [JsonProperty]
        public string SalesPerson2 { get; internal set; }

        [JsonProperty]
        public bool SalesPersonLocked { get; internal set; }

        [JsonProperty]
        public string LongPONumber { get; internal set; }

        [JsonProperty]
        public double MaterialOnly { get; internal set; }

        [JsonProperty]
        public double Labor { get; internal set; }

        [JsonProperty]
        public double MiscellaneousCharge { get; internal set; }

        [JsonProperty]
        public double Tax { get; internal set; }

        [JsonProperty]
        public double MiscellaneousTax { get; internal set; }

        [JsonProperty]
        public double OrderTotal { get; internal set; }

        [JsonProperty]
        public double GrandOrderTotal { get; internal set; }

        [JsonProperty]
        public double TotalPaid { get; internal set; }

        [JsonProperty]
        public double DiscountAmount { get; internal set; }

        [JsonProperty]
        public double TotalFinanceCharge { get; internal set; }

        [JsonProperty]
        public double Balance { get; internal set; }

        [JsonProperty]
        public double DisplayMaterialOnly { get; internal set; }

        [JsonProperty]
        public double DisplayLabor { get; internal set; }

        [JsonProperty]
        public double DisplayMiscellaneousCharge { get; internal set; }

        [JsonProperty]
        public bool CAApplyRecycleFee { get; internal set; }

        [JsonProperty]
        public double CARecycleFee { get; internal set; }

        [JsonProperty]
        public double CASquareYardCarpet { get; internal set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DatePaid { get; internal set; }

        /// <summary>
        /// With a private setter, only this class's constructors and Json.Net (through
        /// [JsonProperty]) can set the note text.
        /// </summary>
        [JsonProperty]
        public string InternalNote { get; private set; }

        [JsonProperty]
        public string CustomNote { get; private set; }

        /// <summary>
        /// Returns null instead of throwing when any step fails, including the header lookup and
        /// building the Overage, so callers must check the result. A partly filled Overage is never
        /// returned, because the catch resets retVal to null.
        /// </summary>
        public Model.Composite.Overage GetModel()
        {
            Model.Composite.Overage retVal = null;

            try
            {
                Header header = null;

                // A blank or whitespace order number, e.g. "" or "  ", skips the lookup: a new
                // Header is made with the overage invoice type string and the JSON control number.
                // Any other value, e.g. "1001", loads the header stored under that number with
                // InvoiceType.Overage.
                if (string.IsNullOrWhiteSpace(OrderNumber))
                {
                    header = new Header();
                    header.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(InvoiceType.Overage);
                    header.Control_Num = ControlNumber;
                }
                else
                {
                    header = Header.Get(OrderNumber, InvoiceType.Overage);
                }

                // Properties are assigned only after the Overage exists, so each value below
                // overwrites whatever the Overage took from the header when it was built.
                retVal = new Model.Composite.Overage(header, false);

                retVal.SeqNum = SeqNum;
                // Inv_Num is overwritten with OrderNumber even when the header is new, so a
                // whitespace order number such as "  " is stored as given.
                retVal.OverageHeader.Inv_Num = OrderNumber;
                retVal.OverageHeader.Inv_Date = OrderDate;
                retVal.OverageHeader.DateEntered = DateEntered;
                retVal.OverageHeader.CustSeqNum = CustomerSeqNum;
                retVal.OverageHeader.Cust_Name = Customer.Format(CustomerFirstName, CustomerLastName);
                retVal.Cust_Addr1 = CustomerAddress1;
                retVal.Cust_Addr2 = CustomerAddress2;
                retVal.Cust_City = CustomerCity;
                retVal.Cust_State = CustomerState;
                retVal.Cust_Zip = CustomerZip;
                retVal.Cust_County = CustomerCounty;
                retVal.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
                retVal.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
                retVal.Salesman1 = SalesPerson1;
                retVal.Salesman2 = SalesPerson2;
                retVal.SalesRepLocked = SalesPersonLocked;
                retVal.LongPONum = LongPONumber;
                retVal.Mat_Only = MaterialOnly;
                // Labor belongs to the header while the other amounts sit on the Overage itself,
                // matching where the model constructor read them.
                retVal.OverageHeader.Labor = Labor;
                retVal.MiscCharge = MiscellaneousCharge;
                retVal.CC_Tax = Tax;
                retVal.MiscTax = MiscellaneousTax;
                retVal.Inv_Total = OrderTotal;
                retVal.Grand_Inv_Total = GrandOrderTotal;
                retVal.Tot_Pay = TotalPaid;
                retVal.Disc_Amt = DiscountAmount;
                retVal.FC_Current = TotalFinanceCharge;
                retVal.Balance = Balance;
                retVal.DispMatOnly = DisplayMaterialOnly;
                retVal.DispLabor = DisplayLabor;
                retVal.DispMiscCharge = DisplayMiscellaneousCharge;
                retVal.ApplyCARecycleFee = CAApplyRecycleFee;
                retVal.CA_RecycleFee = CARecycleFee;
                retVal.SqYdCarpet = CASquareYardCarpet;
                retVal.Date_Paid = DatePaid;
                // This sets the Html of the note objects the Overage already holds instead of
                // replacing them, so those objects must exist once the Overage is constructed.
                retVal.InternalNote.Html = InternalNote;
                retVal.CustomNote.Html = CustomNote;
            }
            catch (Exception)
            {
                retVal = null;
            }

            return retVal;
        }
    }
}
