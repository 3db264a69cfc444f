using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// The JSON form of a home buyer order. It is built from a stored YHomeBuyer for sending and
    /// turned back into one by GenerateModel when it is received.
    /// </summary>
    [JsonObject]
    public class YHomeBuyerJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this private constructor, so any field the incoming JSON leaves out
        /// keeps the default set here: empty strings, zero numbers, false flags and null dates.
        /// </summary>
        [JsonConstructor]
        private YHomeBuyerJsonModel()
        {
            // Strings start as "" and not null, so a JSON body that leaves out a text field still
            // gives "" when it is copied into the stored record.
            HomeBuyerID = 0;
            ProjectOverviewID = 0;
            ProjectID = 0;
            PlanID = 0;
            DesignConsultant = "";
            BAS = false;
            Bill = false;
            Stage = "";
            Revision = false;
            OrderStatus = "";
            FirstName = "";
            LastName = "";
            Street1 = "";
            Street2 = "";
            City = "";
            State = "";
            Zip = "";
            NewStreet1 = "";
            NewStreet2 = "";
            NewCity = "";
            NewState = "";
            NewZip = "";
            OtherPhone = "";
            OtherPhoneNote = "";
            FaxPhone = "";
            HomePhone = "";
            OfficePhone = "";
            OfcExt = "";
            MobilePhone = "";
            Block = "";
            Tract = "";
            Phase = "";
            Lot = "";
            // Dates start as null, which the date converter reads as "no date set". An empty
            // string would not mean the same thing.
            SelectorFinalizedDate = null;
            EscrowCloseDate = null;
            BuilderCutOffDate = null;
            EstimatedDeliveryDate = null;
            MPOPreNum = "";
            InLoan = false;
            LoanType = "";
            LenderName = "";
            PaidInFull = false;
            SurveyMailed = false;
            SquareFootage = "";
            Completed = false;
            InvCreated = false;
            Transferred = false;
            ZENLAVOInvDate = null;
            FloorUpgSales = 0;
            FloorStdSales = 0;
            FloorPrtcptn = 0;
            OptUpgSales = 0;
            OptStdSales = 0;
            OptPrtcptn = 0;
            OriginalInv = "";
            OverageInv = "";
            Email = "";
            DOE = false;
            CashDue = false;
            ProjectOverviewName = "";
            CustomerName = "";
            Cancelled = false;
            HomeNote = "";
            MobileNote = "";
            FaxNote = "";
            Elevation = "";
            OffsiteDCName = "";
            OffsiteHBID = 0;
            OffsiteImportDate = null;
            OffsiteRevision = false;
            ZENLAVOInvNum = "";
            CatSpecific = false;
            Priority = "";
            ZENLAVOInvoices = false;
            DateEntered = null;
            FloorPlanFile = "";
            UnsedString = "";
            Map = "";
            Zone = "";
            ConstructionStage = "";
            CourierDate = null;
            OutOfTown = false;
            ReadyForOE = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Builds the JSON form of a stored record. If the record is null, the object keeps the
        /// constructor defaults, so a HomeBuyerID of 0 stands for "no buyer".
        /// </summary>
        public YHomeBuyerJsonModel(YHomeBuyer yhomebuyer)
            : this()
        {
            if (yhomebuyer != null)
            {
                HomeBuyerID = yhomebuyer.HomeBuyerID;
                ProjectOverviewID = yhomebuyer.ProjectOverviewID;
                ProjectID = yhomebuyer.ProjectID;
                PlanID = yhomebuyer.PlanID;
                DesignConsultant = yhomebuyer.DesignConsultant;
                BAS = yhomebuyer.BAS;
                Bill = yhomebuyer.Bill;
                Stage = yhomebuyer.Stage;
                Revision = yhomebuyer.Revision;
                OrderStatus = yhomebuyer.OrderStatus;
                FirstName = yhomebuyer.FirstName;
                LastName = yhomebuyer.LastName;
                Street1 = yhomebuyer.Street1;
                Street2 = yhomebuyer.Street2;
                City = yhomebuyer.City;
                State = yhomebuyer.State;
                Zip = yhomebuyer.Zip;
                NewStreet1 = yhomebuyer.NewStreet1;
                NewStreet2 = yhomebuyer.NewStreet2;
                NewCity = yhomebuyer.NewCity;
                NewState = yhomebuyer.NewState;
                NewZip = yhomebuyer.NewZip;
                // Phone numbers are the only fields reformatted on the way out. GenerateModel
                // reverses this with TelephoneFromJson, so the two helpers have to stay a matching
                // pair.
                OtherPhone = JsonHelper.TelephoneToJson(yhomebuyer.OtherPhone);
                OtherPhoneNote = yhomebuyer.OtherPhoneNote;
                FaxPhone = JsonHelper.TelephoneToJson(yhomebuyer.FaxPhone);
                HomePhone = JsonHelper.TelephoneToJson(yhomebuyer.HomePhone);
                OfficePhone = JsonHelper.TelephoneToJson(yhomebuyer.OfficePhone);
                OfcExt = yhomebuyer.OfcExt;
                MobilePhone = JsonHelper.TelephoneToJson(yhomebuyer.MobilePhone);
                Block = yhomebuyer.Block;
                Tract = yhomebuyer.Tract;
                Phase = yhomebuyer.Phase;
                Lot = yhomebuyer.Lot;
                SelectorFinalizedDate = yhomebuyer.SelectorFinalizedDate;
                EscrowCloseDate = yhomebuyer.EscrowCloseDate;
                BuilderCutOffDate = yhomebuyer.BuilderCutOffDate;
                EstimatedDeliveryDate = yhomebuyer.EstimatedDeliveryDate;
                MPOPreNum = yhomebuyer.MPOPreNum;
                InLoan = yhomebuyer.InLoan;
                LoanType = yhomebuyer.LoanType;
                LenderName = yhomebuyer.LenderName;
                PaidInFull = yhomebuyer.PaidInFull;
                SurveyMailed = yhomebuyer.SurveyMailed;
                SquareFootage = yhomebuyer.SquareFootage;
                Completed = yhomebuyer.Completed;
                InvCreated = yhomebuyer.InvCreated;
                Transferred = yhomebuyer.Transferred;
                ZENLAVOInvDate = yhomebuyer.ZENLAVOInvDate;
                // Sales amounts are copied as double without rounding, so JSON clients see the
                // full stored value.
                FloorUpgSales = yhomebuyer.FloorUpgSales;
                FloorStdSales = yhomebuyer.FloorStdSales;
                FloorPrtcptn = yhomebuyer.FloorPrtcptn;
                OptUpgSales = yhomebuyer.OptUpgSales;
                OptStdSales = yhomebuyer.OptStdSales;
                OptPrtcptn = yhomebuyer.OptPrtcptn;
                OriginalInv = yhomebuyer.OriginalInv;
                OverageInv = yhomebuyer.OverageInv;
                Email = yhomebuyer.Email;
                DOE = yhomebuyer.DOE;
                CashDue = yhomebuyer.CashDue;
                ProjectOverviewName = yhomebuyer.ProjectOverviewName;
                CustomerName = yhomebuyer.CustomerName;
                Cancelled = yhomebuyer.Cancelled;
                HomeNote = yhomebuyer.HomeNote;
                MobileNote = yhomebuyer.MobileNote;
                FaxNote = yhomebuyer.FaxNote;
                Elevation = yhomebuyer.Elevation;
                OffsiteDCName = yhomebuyer.OffsiteDCName;
                OffsiteHBID = yhomebuyer.OffsiteHBID;
                OffsiteImportDate = yhomebuyer.OffsiteImportDate;
                OffsiteRevision = yhomebuyer.OffsiteRevision;
                ZENLAVOInvNum = yhomebuyer.ZENLAVOInvNum;
                CatSpecific = yhomebuyer.CatSpecific;
                Priority = yhomebuyer.Priority;
                ZENLAVOInvoices = yhomebuyer.ZENLAVOInvoices;
                DateEntered = yhomebuyer.DateEntered;
                FloorPlanFile = yhomebuyer.FloorPlanFile;
                UnsedString = yhomebuyer.UnsedString;
                Map = yhomebuyer.Map;
                Zone = yhomebuyer.Zone;
                ConstructionStage = yhomebuyer.ConstructionStage;
                CourierDate = yhomebuyer.CourierDate;
                OutOfTown = yhomebuyer.OutOfTown;
                ReadyForOE = yhomebuyer.ReadyForOE;
                InsertedBy = yhomebuyer.InsertedBy;
                InsertedDateTime = yhomebuyer.InsertedDateTime;
                LastChangedBy = yhomebuyer.LastChangedBy;
                LastChangedDateTime = yhomebuyer.LastChangedDateTime;
            }
        }

        /// <summary>
        /// the selector's assigned ID (on their system) / the intended key
        /// </summary>
        [JsonProperty]
        public int HomeBuyerID { get; set; }
        /// <summary>
        /// a selector's ID of a community
        /// </summary>
        [JsonProperty]
        public int ProjectOverviewID { get; set; }
        /// <summary>
        /// a selector's ID of a neighborhood
        /// </summary>
        [JsonProperty]
        public int ProjectID { get; set; }
        /// <summary>
        /// a selector's ID of a collection model
        /// </summary>
        [JsonProperty]
        public int PlanID { get; set; }
        /// <summary>
        /// the name of the selector interior designer
        /// </summary>

        [JsonProperty]
        public string DesignConsultant { get; set; }
        /// <summary>
        /// set if the order has been generated by the online system
        /// </summary>

        [JsonProperty]
        public bool BAS { get; set; }
        /// <summary>
        /// set if the order has generated an invoice
        /// </summary>

        [JsonProperty]
        public bool Bill { get; set; }
        /// <summary>
        /// the current stage of processing: OPT, IPT, CUR, DLV
        /// </summary>

        [JsonProperty]
        public string Stage { get; set; }
        /// <summary>
        /// set if the order has had repairs
        /// </summary>
        [JsonProperty]
        public bool Revision { get; set; }
        /// <summary>
        /// the current status of the order: U for Uncompleted, C for Completed
        /// </summary>

        [JsonProperty]
        public string OrderStatus { get; set; }
        /// <summary>
        /// the client home buyer's first name
        /// </summary>

        [JsonProperty]
        public string FirstName { get; set; }
        /// <summary>
        /// the client home buyer's last name
        /// </summary>
        [JsonProperty]
        public string LastName { get; set; }
        /// <summary>
        /// the first line of the home buyer's address
        /// </summary>

        [JsonProperty]
        public string Street1 { get; set; }
        /// <summary>
        /// the second line of the home buyer's address
        /// </summary>

        [JsonProperty]
        public string Street2 { get; set; }
        /// <summary>
        /// the city of the home buyer
        /// </summary>
        [JsonProperty]
        public string City { get; set; }
        /// <summary>
        /// the state of the home buyer
        /// </summary>
        [JsonProperty]
        public string State { get; set; }
        /// <summary>
        /// the zip code of the home buyer
        /// </summary>
        [JsonProperty]
        public string Zip { get; set; }
        /// <summary>
        /// current lot new first line
        /// </summary>

        [JsonProperty]
        public string NewStreet1 { get; set; }
        /// <summary>
        /// current lot new second line
        /// </summary>

        [JsonProperty]
        public string NewStreet2 { get; set; }
        /// <summary>
        /// The New* address fields follow the same pattern as NewStreet1/NewStreet2, the current
        /// lot's address lines.
        /// </summary>
        [JsonProperty]
        public string NewCity { get; set; }
        [JsonProperty]
        public string NewState { get; set; }
        [JsonProperty]
        public string NewZip { get; set; }
        /// <summary>
        /// These hold the JSON text form produced by JsonHelper.TelephoneToJson, not the stored
        /// telephone type.
        /// </summary>
        [JsonProperty]
        public string OtherPhone { get; set; }
        [JsonProperty]
        public string OtherPhoneNote { get; set; }
        [JsonProperty]
        public string FaxPhone { get; set; }
        [JsonProperty]
        public string HomePhone { get; set; }
        [JsonProperty]
        public string OfficePhone { get; set; }
        [JsonProperty]
        public string OfcExt { get; set; }
        [JsonProperty]
        public string MobilePhone { get; set; }
        /// <summary>
        /// the current lot's block designation
        /// </summary>

        [JsonProperty]
        public string Block { get; set; }
        /// <summary>
        /// the current lot's tract designation
        /// </summary>
        [JsonProperty]
        public string Tract { get; set; }
        /// <summary>
        /// current lot Phase
        /// </summary>
        [JsonProperty]
        public string Phase { get; set; }
        /// <summary>
        /// current lot number
        /// </summary>
        [JsonProperty]
        public string Lot { get; set; }
        /// <summary>
        /// the date the community selector has finalized their selections (and their payment)
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date SelectorFinalizedDate { get; set; }
        /// <summary>
        /// the date escrow closes for this order
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date EscrowCloseDate { get; set; }
        /// <summary>
        /// All Date-typed fields go through ZenlavoDateConverter. A new date field needs this
        /// attribute too, or it will serialize in a different format.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date BuilderCutOffDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date EstimatedDeliveryDate { get; set; }
        [JsonProperty]
        public string MPOPreNum { get; set; }
        /// <summary>
        /// true if the financing is in a loan
        /// </summary>
        [JsonProperty]
        public bool InLoan { get; set; }
        /// <summary>
        /// the type of loan being used
        /// </summary>
        [JsonProperty]
        public string LoanType { get; set; }
        /// <summary>
        /// the Loan Agent's name
        /// </summary>
        [JsonProperty]
        public string LenderName { get; set; }
        /// <summary>
        /// true if all the order's sales amounts have been paid
        /// </summary>
        [JsonProperty]
        public bool PaidInFull { get; set; }
        /// <summary>
        /// true if the survey has been sent to the home buyer
        /// </summary>
        [JsonProperty]
        public bool SurveyMailed { get; set; }
        /// <summary>
        /// the square footage of the order
        /// </summary>
        [JsonProperty]
        public string SquareFootage { get; set; }
        /// <summary>
        /// true if the order is completed by the design studio
        /// </summary>
        [JsonProperty]
        public bool Completed { get; set; }
        /// <summary>
        /// true if the invoice has been generated by ZENLAVO
        /// </summary>
        [JsonProperty]
        public bool InvCreated { get; set; }
        /// <summary>
        /// true if the invoice is ready for transfer to the Selector ZENLAVO
        /// </summary>
        [JsonProperty]
        public bool Transferred { get; set; }
        /// <summary>
        /// the date of the ZENLAVO invoice that was generated
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date ZENLAVOInvDate { get; set; }
        /// <summary>
        /// the upgrade option price
        /// </summary>
        [JsonProperty]
        public double FloorUpgSales { get; set; }
        /// <summary>
        /// the standard option price
        /// </summary>
        [JsonProperty]
        public double FloorStdSales { get; set; }
        /// <summary>
        /// the home buyer participation amount
        /// </summary>
        [JsonProperty]
        public double FloorPrtcptn { get; set; }
        /// <summary>
        /// Option sales figures, the counterparts of the Floor* amounts above.
        /// </summary>
        [JsonProperty]
        public double OptUpgSales { get; set; }
        [JsonProperty]
        public double OptStdSales { get; set; }
        [JsonProperty]
        public double OptPrtcptn { get; set; }
        [JsonProperty]
        public string OriginalInv { get; set; }
        [JsonProperty]
        public string OverageInv { get; set; }
        /// <summary>
        /// email address of the home buyer
        /// </summary>
        [JsonProperty]
        public string Email { get; set; }
        [JsonProperty]
        public bool DOE { get; set; }
        [JsonProperty]
        public bool CashDue { get; set; }
        [JsonProperty]
        public string ProjectOverviewName { get; set; }
        /// <summary>
        /// the retrieved full name of the home buyer (first plus last) (for Crystal reports)
        /// </summary>
        [JsonProperty]
        public string CustomerName { get; set; }
        /// <summary>
        /// true if the order has been cancelled
        /// </summary>
        [JsonProperty]
        public bool Cancelled { get; set; }
        /// <summary>
        /// a note about this order
        /// </summary>
        [JsonProperty]
        public string HomeNote { get; set; }
        /// <summary>
        /// a note about the cellular telephone number
        /// </summary>
        [JsonProperty]
        public string MobileNote { get; set; }
        /// <summary>
        /// a note about the fax telephone number
        /// </summary>
        [JsonProperty]
        public string FaxNote { get; set; }
        /// <summary>
        /// the filename to the offsite plan elevation
        /// </summary>
        [JsonProperty]
        public string Elevation { get; set; }
        [JsonProperty]
        public string OffsiteDCName { get; set; }
        [JsonProperty]
        public int OffsiteHBID { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date OffsiteImportDate { get; set; }
        [JsonProperty]
        public bool OffsiteRevision { get; set; }
        [JsonProperty]
        public string ZENLAVOInvNum { get; set; }
        [JsonProperty]
        public bool CatSpecific { get; set; }
        [JsonProperty]
        public string Priority { get; set; }
        [JsonProperty]
        public bool ZENLAVOInvoices { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date DateEntered { get; set; }
        [JsonProperty]
        public string FloorPlanFile { get; set; }
        [JsonProperty]
        public string UnsedString { get; set; }
        [JsonProperty]
        public string Map { get; set; }
        [JsonProperty]
        public string Zone { get; set; }
        [JsonProperty]
        public string ConstructionStage { get; set; }
        /// <summary>
        /// the date the order was couriered for finalization
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Model.Types.Date CourierDate { get; set; }
        /// <summary>
        /// true if the service to this order was out of the local area
        /// </summary>
        [JsonProperty]
        public bool OutOfTown { get; set; }
        /// <summary>
        /// true if this order is ready for order entry merchandising
        /// </summary>
        [JsonProperty]
        public bool ReadyForOE { get; set; }
        /// <summary>
        /// the worker who inserted this record into the database
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// the date and time of insertion
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// the last worker who changed this record
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// the date and time of last change
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Rebuilds the stored record. If HomeBuyerID finds an existing record, every field below
        /// overwrites it. Otherwise a new record is made. The result is only returned here, not
        /// saved.
        /// </summary>
        public YHomeBuyer GenerateModel()
        {
            // With HomeBuyerID 0 (the default), the lookup result decides whether this is treated
            // as a new record.
            YHomeBuyer yhomebuyer = YHomeBuyer.Get(HomeBuyerID);

            if (yhomebuyer == null)
            {
                yhomebuyer = new YHomeBuyer();
            }

            // Every field is overwritten, including the Inserted* and LastChanged* audit fields. A
            // JSON body that leaves a field out therefore resets it to the constructor default (""
            // or null) and does not keep the stored value.
            yhomebuyer.HomeBuyerID = HomeBuyerID;
            yhomebuyer.ProjectOverviewID = ProjectOverviewID;
            yhomebuyer.ProjectID = ProjectID;
            yhomebuyer.PlanID = PlanID;
            yhomebuyer.DesignConsultant = DesignConsultant;
            yhomebuyer.BAS = BAS;
            yhomebuyer.Bill = Bill;
            yhomebuyer.Stage = Stage;
            yhomebuyer.Revision = Revision;
            yhomebuyer.OrderStatus = OrderStatus;
            yhomebuyer.FirstName = FirstName;
            yhomebuyer.LastName = LastName;
            yhomebuyer.Street1 = Street1;
            yhomebuyer.Street2 = Street2;
            yhomebuyer.City = City;
            yhomebuyer.State = State;
            yhomebuyer.Zip = Zip;
            yhomebuyer.NewStreet1 = NewStreet1;
            yhomebuyer.NewStreet2 = NewStreet2;
            yhomebuyer.NewCity = NewCity;
            yhomebuyer.NewState = NewState;
            yhomebuyer.NewZip = NewZip;
            // Turns the JSON phone text back into the stored telephone form, the reverse of the
            // constructor's TelephoneToJson.
            yhomebuyer.OtherPhone = JsonHelper.TelephoneFromJson(OtherPhone);
            yhomebuyer.OtherPhoneNote = OtherPhoneNote;
            yhomebuyer.FaxPhone = JsonHelper.TelephoneFromJson(FaxPhone);
            yhomebuyer.HomePhone = JsonHelper.TelephoneFromJson(HomePhone);
            yhomebuyer.OfficePhone = JsonHelper.TelephoneFromJson(OfficePhone);
            yhomebuyer.OfcExt = OfcExt;
            yhomebuyer.MobilePhone = JsonHelper.TelephoneFromJson(MobilePhone);
            yhomebuyer.Block = Block;
            yhomebuyer.Tract = Tract;
            yhomebuyer.Phase = Phase;
            yhomebuyer.Lot = Lot;
            yhomebuyer.SelectorFinalizedDate = SelectorFinalizedDate;
            yhomebuyer.EscrowCloseDate = EscrowCloseDate;
            yhomebuyer.BuilderCutOffDate = BuilderCutOffDate;
            yhomebuyer.EstimatedDeliveryDate = EstimatedDeliveryDate;
            yhomebuyer.MPOPreNum = MPOPreNum;
            yhomebuyer.InLoan = InLoan;
            yhomebuyer.LoanType = LoanType;
            yhomebuyer.LenderName = LenderName;
            yhomebuyer.PaidInFull = PaidInFull;
            yhomebuyer.SurveyMailed = SurveyMailed;
            yhomebuyer.SquareFootage = SquareFootage;
            yhomebuyer.Completed = Completed;
            yhomebuyer.InvCreated = InvCreated;
            yhomebuyer.Transferred = Transferred;
            yhomebuyer.ZENLAVOInvDate = ZENLAVOInvDate;
            yhomebuyer.FloorUpgSales = FloorUpgSales;
            yhomebuyer.FloorStdSales = FloorStdSales;
            yhomebuyer.FloorPrtcptn = FloorPrtcptn;
            yhomebuyer.OptUpgSales = OptUpgSales;
            yhomebuyer.OptStdSales = OptStdSales;
            yhomebuyer.OptPrtcptn = OptPrtcptn;
            yhomebuyer.OriginalInv = OriginalInv;
            yhomebuyer.OverageInv = OverageInv;
            yhomebuyer.Email = Email;
            yhomebuyer.DOE = DOE;
            yhomebuyer.CashDue = CashDue;
            yhomebuyer.ProjectOverviewName = ProjectOverviewName;
            yhomebuyer.CustomerName = CustomerName;
            yhomebuyer.Cancelled = Cancelled;
            yhomebuyer.HomeNote = HomeNote;
            yhomebuyer.MobileNote = MobileNote;
            yhomebuyer.FaxNote = FaxNote;
            yhomebuyer.Elevation = Elevation;
            yhomebuyer.OffsiteDCName = OffsiteDCName;
            yhomebuyer.OffsiteHBID = OffsiteHBID;
            yhomebuyer.OffsiteImportDate = OffsiteImportDate;
            yhomebuyer.OffsiteRevision = OffsiteRevision;
            yhomebuyer.ZENLAVOInvNum = ZENLAVOInvNum;
            yhomebuyer.CatSpecific = CatSpecific;
            yhomebuyer.Priority = Priority;
            yhomebuyer.ZENLAVOInvoices = ZENLAVOInvoices;
            yhomebuyer.DateEntered = DateEntered;
            yhomebuyer.FloorPlanFile = FloorPlanFile;
            yhomebuyer.UnsedString = UnsedString;
            yhomebuyer.Map = Map;
            yhomebuyer.Zone = Zone;
            yhomebuyer.ConstructionStage = ConstructionStage;
            yhomebuyer.CourierDate = CourierDate;
            yhomebuyer.OutOfTown = OutOfTown;
            yhomebuyer.ReadyForOE = ReadyForOE;
            yhomebuyer.InsertedBy = InsertedBy;
            yhomebuyer.InsertedDateTime = InsertedDateTime;
            yhomebuyer.LastChangedBy = LastChangedBy;
            yhomebuyer.LastChangedDateTime = LastChangedDateTime;
            return yhomebuyer;
        }

        /// <summary>
        /// Returns a fixed label, not the record's contents.
        /// </summary>
        public override string ToString()
        {
            return "YHomeBuyerJsonModel";
        }

        /// <summary>
        /// Equality rests only on HomeBuyerID. Two unsaved models that both have ID 0 count as
        /// equal, even when every other field differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is YHomeBuyerJsonModel && ((YHomeBuyerJsonModel)obj).HomeBuyerID == this.HomeBuyerID;
        }

        public override int GetHashCode()
        {
            // Kept in step with Equals, so hashed collections group models by HomeBuyerID alone.
            return HomeBuyerID.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, never null. Null entries become default models with
        /// HomeBuyerID 0.
        /// </summary>
        public static List<YHomeBuyerJsonModel> ToJsonModel(List<YHomeBuyer> models)
        {
            List<YHomeBuyerJsonModel> jsonmodels = new List<YHomeBuyerJsonModel>();
            if (models != null)
            {
                foreach (YHomeBuyer model in models)
                {
                    jsonmodels.Add(new YHomeBuyerJsonModel(model));
                }
            }
            return jsonmodels;
        }
    }
}
