/*
 * Moves a quarterly Form 941 between JSON and the Quarterly941 business object: the filer's
 * identity and address (including foreign-address fields), the numbered box amounts, several
 * yes/no flags, and the three monthly tax liabilities with their total. Instances come from three
 * places: a Quarterly941, a PrintParametersQuarterly941JsonModel, or Json.NET through the private
 * constructor. Each route copies the same set of values one for one. GenerateModel turns the
 * result into a new Quarterly941, so a print-parameters model reaches the business object by
 * passing through this class. No value is derived, rounded or checked along the way.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Reporting;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    [JsonObject]
    public class Quarterly941JsonModel
    {
        [JsonProperty]
        public int ReportingQuarter { get; set; }

        [JsonProperty]
        public string EIN { get; set; } = string.Empty;

        [JsonProperty]
        public string Name { get; set; } = string.Empty;

        [JsonProperty]
        public string TradeName { get; set; } = string.Empty;

        [JsonProperty]
        public string Address { get; set; } = string.Empty;

        [JsonProperty]
        public string City { get; set; } = string.Empty;

        [JsonProperty]
        public string State { get; set; } = string.Empty;

        [JsonProperty]
        public string Zip { get; set; } = string.Empty;

        /// <summary>
        /// The three ForeignCountry fields sit alongside the domestic City, State and Zip. This
        /// class fills and copies all six independently and never chooses between them.
        /// </summary>
        [JsonProperty]
        public string ForeignCountryName { get; set; } = string.Empty;

        [JsonProperty]
        public string ForeignCountryProvince { get; set; } = string.Empty;

        [JsonProperty]
        public string ForeignCountryPostal { get; set; } = string.Empty;

        /// <summary>
        /// Box1 is the only box typed as int; every other box amount is a double.
        /// </summary>
        [JsonProperty]
        public int Box1 { get; set; }

        /// <summary>
        /// Box amounts use double, so a JSON number written as 1234.5 or as 1234 reads into them
        /// directly.
        /// </summary>
        [JsonProperty]
        public double Box2 { get; set; }

        [JsonProperty]
        public double Box3 { get; set; }

        /// <summary>
        /// Boxes 5a, 5c and 5d each carry two values, stored as separate Column1 and Column2
        /// properties rather than as a pair.
        /// </summary>
        [JsonProperty]
        public double Box5aColumn1 { get; set; }

        [JsonProperty]
        public double Box5aColumn2 { get; set; }

        [JsonProperty]
        public double Box5cColumn1 { get; set; }

        [JsonProperty]
        public double Box5cColumn2 { get; set; }

        [JsonProperty]
        public double Box5dColumn1 { get; set; }

        [JsonProperty]
        public double Box5dColumn2 { get; set; }

        [JsonProperty]
        public double Box5e { get; set; }

        [JsonProperty]
        public double Box5f { get; set; }

        [JsonProperty]
        public double Box6 { get; set; }
        
        [JsonProperty]
        public double Box7 { get; set; }

        [JsonProperty]
        public double Box8 { get; set; }

        [JsonProperty]
        public double Box9 { get; set; }

        [JsonProperty]
        public double Box10 { get; set; }

        [JsonProperty]
        public double Box11 { get; set; }

        [JsonProperty]
        public double Box12 { get; set; }

        [JsonProperty]
        public double Box13 { get; set; }

        [JsonProperty]
        public double Box14 { get; set; }

        [JsonProperty]
        public double Box15 { get; set; }

        /// <summary>
        /// IsApplyingToNextReturn is only stored; this class does not act on it or relate it to any
        /// box amount.
        /// </summary>
        [JsonProperty]
        public bool IsApplyingToNextReturn { get; set; }

        /// <summary>
        /// The flags are plain booleans copied as given; IsLine12LessThan2500 is not computed here
        /// from Box12 or any other amount.
        /// </summary>
        [JsonProperty]
        public bool IsLine12LessThan2500 { get; set; }

        /// <summary>
        /// IsMonthlyScheduleDepositor and IsSemiweeklyScheduleDepositor are independent booleans;
        /// nothing in this class keeps exactly one of them true.
        /// </summary>
        [JsonProperty]
        public bool IsMonthlyScheduleDepositor { get; set; }

        /// <summary>
        /// The three monthly liabilities and TotalLiability are stored separately. No code here
        /// sums the months, so a total that differs from Month1 + Month2 + Month3 passes through as
        /// is.
        /// </summary>
        [JsonProperty]
        public double TaxLiabilityMonth1 { get; set; }

        [JsonProperty]
        public double TaxLiabilityMonth2 { get; set; }

        [JsonProperty]
        public double TaxLiabilityMonth3 { get; set; }

        /// <summary>
        /// TotalLiability is a public field, not a property. The JsonProperty attribute makes
        /// Json.NET read and write it like the properties around it.
        /// </summary>
        [JsonProperty]
        public double TotalLiability;

        [JsonProperty]
        public bool IsSemiweeklyScheduleDepositor { get; set; }


        /// <summary>
        /// Required by Json.NET
        /// </summary>
        [JsonConstructor]
        private Quarterly941JsonModel()
        {
            // Sets every member to zero, false or empty, which is what a deserialized instance
            // keeps for each key the JSON leaves out. For example, the payload
            // {"ReportingQuarter":2} gives ReportingQuarter 2, every string empty and every box 0.
            ReportingQuarter = 0;
            EIN = string.Empty;
            Name = string.Empty;
            TradeName = string.Empty;
            Address = string.Empty;
            City = string.Empty;
            State = string.Empty;
            Zip = string.Empty;
            ForeignCountryName = string.Empty;
            ForeignCountryProvince = string.Empty;
            ForeignCountryPostal = string.Empty;
            Box1 = 0;
            Box2 = 0;
            Box3 = 0;
            Box5aColumn1 = 0;
            Box5aColumn2 = 0;
            Box5cColumn1 = 0;
            Box5cColumn2 = 0;
            Box5dColumn1 = 0;
            Box5dColumn2 = 0;
            Box5e = 0;
            Box5f = 0;
            Box6 = 0;
            Box7 = 0;
            Box8 = 0;
            Box9 = 0;
            Box10 = 0;
            Box11 = 0;
            Box12 = 0;
            Box13 = 0;
            Box14 = 0;
            Box15 = 0;
            IsApplyingToNextReturn = false;
            IsLine12LessThan2500 = false;
            IsMonthlyScheduleDepositor = false;
            TaxLiabilityMonth1 = 0;
            TaxLiabilityMonth2 = 0;
            TaxLiabilityMonth3 = 0;
            TotalLiability = 0;
            IsSemiweeklyScheduleDepositor = false;
        }
        /// <summary>
        /// Chains to the private constructor, then overwrites every default with the Quarterly941's
        /// value, so the result matches the source member for member. Null strings in the source
        /// stay null.
        /// </summary>
        public Quarterly941JsonModel(Quarterly941 quarterly941) : this()
        {

            ReportingQuarter = quarterly941.ReportingQuarter;
            EIN = quarterly941.EIN;
            Name = quarterly941.Name;
            TradeName = quarterly941.TradeName;
            Address = quarterly941.Address;
            City = quarterly941.City;
            State = quarterly941.State;
            Zip = quarterly941.Zip;
            ForeignCountryName = quarterly941.ForeignCountryName;
            ForeignCountryProvince = quarterly941.ForeignCountryProvince;
            ForeignCountryPostal = quarterly941.ForeignCountryPostal;
            Box1 = quarterly941.Box1;
            Box2 = quarterly941.Box2;
            Box3 = quarterly941.Box3;
            Box5aColumn1 = quarterly941.Box5aColumn1;
            Box5aColumn2 = quarterly941.Box5aColumn2;
            Box5cColumn1 = quarterly941.Box5cColumn1;
            Box5cColumn2 = quarterly941.Box5cColumn2;
            Box5dColumn1 = quarterly941.Box5dColumn1;
            Box5dColumn2 = quarterly941.Box5dColumn2;
            Box5e = quarterly941.Box5e;
            Box5f = quarterly941.Box5f;
            Box6 = quarterly941.Box6;
            Box7 = quarterly941.Box7;
            Box8 = quarterly941.Box8;
            Box9 = quarterly941.Box9;
            Box10 = quarterly941.Box10;
            Box11 = quarterly941.Box11;
            Box12 = quarterly941.Box12;
            Box13 = quarterly941.Box13;
            Box14 = quarterly941.Box14;
            Box15 = quarterly941.Box15;
            IsApplyingToNextReturn = quarterly941.IsApplyingToNextReturn;
            IsLine12LessThan2500 = quarterly941.IsLine12LessThan2500;
            IsMonthlyScheduleDepositor = quarterly941.IsMonthlyScheduleDepositor;
            TaxLiabilityMonth1 = quarterly941.TaxLiabilityMonth1;
            TaxLiabilityMonth2 = quarterly941.TaxLiabilityMonth2;
            TaxLiabilityMonth3 = quarterly941.TaxLiabilityMonth3;
            TotalLiability = quarterly941.TotalLiability;
            IsSemiweeklyScheduleDepositor = quarterly941.IsSemiweeklyScheduleDepositor;
        }

        /// <summary>
        /// Copies the same members, in the same order, from a print-parameters JSON model, which
        /// lets a print request become a Quarterly941 through GenerateModel. A member added to the
        /// class has to be copied here, in the other constructor and in GenerateModel, or it
        /// silently stays at its default on that route.
        /// </summary>
        public Quarterly941JsonModel(PrintParametersQuarterly941JsonModel printParamsJsonModel) : this()
        {

            ReportingQuarter = printParamsJsonModel.ReportingQuarter;
            EIN = printParamsJsonModel.EIN;
            Name = printParamsJsonModel.Name;
            TradeName = printParamsJsonModel.TradeName;
            Address = printParamsJsonModel.Address;
            City = printParamsJsonModel.City;
            State = printParamsJsonModel.State;
            Zip = printParamsJsonModel.Zip;
            ForeignCountryName = printParamsJsonModel.ForeignCountryName;
            ForeignCountryProvince = printParamsJsonModel.ForeignCountryProvince;
            ForeignCountryPostal = printParamsJsonModel.ForeignCountryPostal;
            Box1 = printParamsJsonModel.Box1;
            Box2 = printParamsJsonModel.Box2;
            Box3 = printParamsJsonModel.Box3;
            Box5aColumn1 = printParamsJsonModel.Box5aColumn1;
            Box5aColumn2 = printParamsJsonModel.Box5aColumn2;
            Box5cColumn1 = printParamsJsonModel.Box5cColumn1;
            Box5cColumn2 = printParamsJsonModel.Box5cColumn2;
            Box5dColumn1 = printParamsJsonModel.Box5dColumn1;
            Box5dColumn2 = printParamsJsonModel.Box5dColumn2;
            Box5e = printParamsJsonModel.Box5e;
            Box5f = printParamsJsonModel.Box5f;
            Box6 = printParamsJsonModel.Box6;
            Box7 = printParamsJsonModel.Box7;
            Box8 = printParamsJsonModel.Box8;
            Box9 = printParamsJsonModel.Box9;
            Box10 = printParamsJsonModel.Box10;
            Box11 = printParamsJsonModel.Box11;
            Box12 = printParamsJsonModel.Box12;
            Box13 = printParamsJsonModel.Box13;
            Box14 = printParamsJsonModel.Box14;
            Box15 = printParamsJsonModel.Box15;
            IsApplyingToNextReturn = printParamsJsonModel.IsApplyingToNextReturn;
            IsLine12LessThan2500 = printParamsJsonModel.IsLine12LessThan2500;
            IsMonthlyScheduleDepositor = printParamsJsonModel.IsMonthlyScheduleDepositor;
            TaxLiabilityMonth1 = printParamsJsonModel.TaxLiabilityMonth1;
            TaxLiabilityMonth2 = printParamsJsonModel.TaxLiabilityMonth2;
            TaxLiabilityMonth3 = printParamsJsonModel.TaxLiabilityMonth3;
            TotalLiability = printParamsJsonModel.TotalLiability;
            IsSemiweeklyScheduleDepositor = printParamsJsonModel.IsSemiweeklyScheduleDepositor;
        }
        /// <summary>
        /// Creates a new Quarterly941 and sets each member from this model with an object
        /// initializer. Amounts go across as stored, with no rounding, so fractional cents held in
        /// a double arrive unchanged.
        /// </summary>
        public Quarterly941 GenerateModel()
        {
            return new Quarterly941()
            {
                ReportingQuarter = ReportingQuarter,
                EIN = EIN,
                Name = Name,
                TradeName = TradeName,
                Address = Address,
                City = City,
                State = State,
                Zip = Zip,
                ForeignCountryName = ForeignCountryName,
                ForeignCountryProvince = ForeignCountryProvince,
                ForeignCountryPostal = ForeignCountryPostal,
                Box1 = Box1,
                Box2 = Box2,
                Box3 = Box3,
                Box5aColumn1 = Box5aColumn1,
                Box5aColumn2 = Box5aColumn2,
                Box5cColumn1 = Box5cColumn1,
                Box5cColumn2 = Box5cColumn2,
                Box5dColumn1 = Box5dColumn1,
                Box5dColumn2 = Box5dColumn2,
                Box5e = Box5e,
                Box5f = Box5f,
                Box6 = Box6,
                Box7 = Box7,
                Box8 = Box8,
                Box9 = Box9,
                Box10 = Box10,
                Box11 = Box11,
                Box12 = Box12,
                Box13 = Box13,
                Box14 = Box14,
                Box15 = Box15,
                IsApplyingToNextReturn = IsApplyingToNextReturn,
                IsLine12LessThan2500 = IsLine12LessThan2500,
                IsMonthlyScheduleDepositor = IsMonthlyScheduleDepositor,
                TaxLiabilityMonth1 = TaxLiabilityMonth1,
                TaxLiabilityMonth2 = TaxLiabilityMonth2,
                TaxLiabilityMonth3 = TaxLiabilityMonth3,
                TotalLiability = TotalLiability,
                IsSemiweeklyScheduleDepositor = IsSemiweeklyScheduleDepositor
            };
        }
    }
}
