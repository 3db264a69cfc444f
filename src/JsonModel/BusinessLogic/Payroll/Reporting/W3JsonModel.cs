using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.Reporting;

namespace Zenlavo.JsonModel.BusinessLogic.Payroll.Reporting
{
    /// <summary>
    /// W3 Model
    /// </summary>
    [JsonObject]
    public class W3JsonModel
    {
        #region Private Constructor

        /// <summary>
        /// The minimum initialization required for W3Form to ensure serialize/deserialize JSON has a valid model.
        /// </summary>
        [JsonConstructor]
        private W3JsonModel() 
        {
            // The private constructor is the one Json.NET calls, so every field starts from a
            // known value before the JSON is applied; members missing from the payload keep these
            // defaults instead of null.
            ControlNumber = string.Empty;
            Is941Payer = false;
            IsCT1Payer = false;
            IsMilitaryPayer = false;
            IsHshldEmpPayer = false;
            Is943Payer = false;
            IsMedicareGovtEmpPayer = false;
            Is944Payer = false;
            IsNoneApplyEmployer = false;
            IsStateLocalNon501CEmployer = false;
            Is501CNonGovtEmployer = false;
            IsStateLocal501CEmployer = false;
            IsFederalGovtEmployer = false;
            IsThirdPartySickPay = false;

            // A count of zero is the starting value; it is never derived from the Box totals here.
            W2FormCount = 0;

            EstablishmentNumber = string.Empty;
            EIN = string.Empty;
            EmployersName = string.Empty;
            EmployersAddress = string.Empty;
            OtherEIN = string.Empty;
            EmployersStateId = string.Empty;
            EmployersContactPerson = string.Empty;
            EmployersTelephoneNumber = string.Empty;
            EmployersTelephoneNumberExtension = string.Empty;
            EmployersFaxNumber = string.Empty;
            EmployersEmailAddress = string.Empty;

            // The totals start at zero so that a partial payload still yields numeric totals.
            Box1 = 0.0;
            Box2 = 0.0;
            Box3 = 0.0;
            Box4 = 0.0;
            Box5 = 0.0;
            Box6 = 0.0;
            Box7 = 0.0;
            Box8 = 0.0;
            Box10 = 0.0;
            Box11 = 0.0;
            Box12A = 0.0;
            Box14 = 0.0;
            // Box15 is the one text field among the boxes, so it defaults to an empty string and
            // not to zero.
            Box15 = string.Empty;
            Box16 = 0.0;
            Box17 = 0.0;
            Box18 = 0.0;
            Box19 = 0.0;
            // Box20 is a double in this model even though its summary calls it a name, so a text
            // value would not fit this property.
            Box20 = 0.0;
        }

        #endregion

        #region Construction

        /// <summary>
        /// Generates a json model of a W3 model instance.
        /// </summary>
        /// <param name="w3"></param>
        public W3JsonModel(W3 w3) : this()
        {
            // Every member is copied one to one with no validation, so a 16-character control
            // number or a consistent set of flags has to be guaranteed by the W3 object. A null w3
            // throws here, because there is no null check.
            ControlNumber = w3.ControlNumber;
            Is941Payer = w3.Is941Payer;
            IsCT1Payer = w3.IsCT1Payer;
            IsMilitaryPayer = w3.IsMilitaryPayer;
            IsHshldEmpPayer = w3.IsHshldEmpPayer;
            Is943Payer = w3.Is943Payer;
            IsMedicareGovtEmpPayer = w3.IsMedicareGovtEmpPayer;
            Is944Payer = w3.Is944Payer;
            IsNoneApplyEmployer = w3.IsNoneApplyEmployer;
            IsStateLocalNon501CEmployer = w3.IsStateLocalNon501CEmployer;
            Is501CNonGovtEmployer = w3.Is501CNonGovtEmployer;
            IsStateLocal501CEmployer = w3.IsStateLocal501CEmployer;
            IsFederalGovtEmployer = w3.IsFederalGovtEmployer;
            IsThirdPartySickPay = w3.IsThirdPartySickPay;

            W2FormCount = w3.W2FormCount;

            EstablishmentNumber = w3.EstablishmentNumber;
            EIN = w3.EIN;
            EmployersName = w3.EmployersName;
            EmployersAddress = w3.EmployersAddress;
            OtherEIN = w3.OtherEIN;
            EmployersStateId = w3.EmployersStateId;
            EmployersContactPerson = w3.EmployersContactPerson;
            EmployersTelephoneNumber = w3.EmployersTelephoneNumber;
            EmployersTelephoneNumberExtension = w3.EmployersTelephoneNumberExtension;
            EmployersFaxNumber = w3.EmployersFaxNumber;
            EmployersEmailAddress = w3.EmployersEmailAddress;

            Box1 = w3.Box1;
            Box2 = w3.Box2;
            Box3 = w3.Box3;
            Box4 = w3.Box4;
            Box5 = w3.Box5;
            Box6 = w3.Box6;
            Box7 = w3.Box7;
            Box8 = w3.Box8;
            Box10 = w3.Box10;
            Box11 = w3.Box11;
            Box12A = w3.Box12A;
            Box14 = w3.Box14;
            Box15 = w3.Box15;
            Box16 = w3.Box16;
            Box17 = w3.Box17;
            Box18 = w3.Box18;
            Box19 = w3.Box19;
            Box20 = w3.Box20;
        }

        #endregion

        #region Control Information

        /// <summary>
        /// Control Number
        /// Needs to be 16 characters.
        /// </summary>
        [JsonProperty]
        public string ControlNumber { get; set; } = string.Empty;

        #endregion

        #region Employer's Federal/Business Classification

        /// <summary>
        /// Form 941 Employer
        /// </summary>
        [JsonProperty]
        public bool Is941Payer { get; set; }

        /// <summary>
        /// Form CT-1 Employer
        /// </summary>
        [JsonProperty]
        public bool IsCT1Payer { get; set; }

        /// <summary>
        /// Military
        /// </summary>
        [JsonProperty]
        public bool IsMilitaryPayer { get; set; }

        /// <summary>
        /// Federal Household Employer
        /// </summary>
        [JsonProperty]
        public bool IsHshldEmpPayer { get; set; }

        /// <summary>
        /// Form 943 Employer
        /// </summary>
        [JsonProperty]
        public bool Is943Payer { get; set; }

        /// <summary>
        /// Medicare Government Employer
        /// </summary>
        [JsonProperty]
        public bool IsMedicareGovtEmpPayer { get; set; }

        /// <summary>
        /// Form 944 Employer
        /// </summary>
        [JsonProperty]
        public bool Is944Payer { get; set; }

        #endregion

        #region Employer's Other Information

        /// <summary>
        /// None of the types apply
        /// Employer is not State or local government, 
        /// State-lcoal non-501(c) employer, 
        /// a 501(c) nongovernmental employer, 
        /// or a State-local 501(c) employer
        /// </summary>
        [JsonProperty]
        public bool IsNoneApplyEmployer { get; set; }

        /// <summary>
        /// State or local government agency and other State-local non-501(c) employers
        /// </summary>
        [JsonProperty]
        public bool IsStateLocalNon501CEmployer { get; set; }

        /// <summary>
        /// 501(c) nongovernmental employer
        /// </summary>
        [JsonProperty]
        public bool Is501CNonGovtEmployer { get; set; }

        /// <summary>
        /// State-local 501(c) employer
        /// </summary>
        [JsonProperty]
        public bool IsStateLocal501CEmployer { get; set; }

        /// <summary>
        /// Federal Government Employer
        /// </summary>
        [JsonProperty]
        public bool IsFederalGovtEmployer { get; set; }

        /// <summary>
        /// Third-party sick pay
        /// </summary>
        [JsonProperty]
        public bool IsThirdPartySickPay { get; set; }

        #endregion

        #region W-3 Submission

        /// <summary>
        /// Total Number of Forms W-2 you are submitting
        /// </summary>
        [JsonProperty]
        public int W2FormCount { get; set; }

        #endregion

        #region Employer's Identification

        /// <summary>
        /// Establishment Number
        /// </summary>
        [JsonProperty]
        public string EstablishmentNumber { get; set; } = string.Empty;

        /// <summary>
        /// Employer Identification Number (EIN)
        /// </summary>
        [JsonProperty]
        public string EIN { get; set; } = string.Empty;

        /// <summary>
        /// Employer's Name
        /// </summary>
        [JsonProperty]
        public string EmployersName { get; set; } = string.Empty;

        /// <summary>
        /// Employer's Address
        /// </summary>
        [JsonProperty]
        public string EmployersAddress { get; set; } = string.Empty;

        /// <summary>
        /// Other EIN
        /// </summary>
        [JsonProperty]
        public string OtherEIN { get; set; } = string.Empty;

        /// <summary>
        /// State ID Number
        /// </summary>
        [JsonProperty]
        public string EmployersStateId { get; set; } = string.Empty;

        #endregion

        #region Employer's Other Information - Contact

        /// <summary>
        /// Contact Person's Name
        /// </summary>
        [JsonProperty]
        public string EmployersContactPerson { get; set; } = string.Empty;

        /// <summary>
        /// Contact Person's Telephone Number
        /// </summary>
        [JsonProperty]
        public string EmployersTelephoneNumber { get; set; } = string.Empty;

        /// <summary>
        /// Contact Person's Extension
        /// </summary>
        [JsonProperty]
        public string EmployersTelephoneNumberExtension { get; set; } = string.Empty;

        /// <summary>
        /// Contact Person's Fax Number
        /// </summary>
        [JsonProperty]
        public string EmployersFaxNumber { get; set; } = string.Empty;

        /// <summary>
        /// Contact Person's Email Address
        /// </summary>
        [JsonProperty]
        public string EmployersEmailAddress { get; set; } = string.Empty;

        #endregion

        #region Control Totals From All Forms W-2

        /// <summary>
        /// Wages, tips, other compensation
        /// </summary>
        [JsonProperty]
        public double Box1 { get; set; }

        /// <summary>
        /// Federal income tax withheld
        /// </summary>
        [JsonProperty]
        public double Box2 { get; set; }

        /// <summary>
        /// Social security wages
        /// </summary>
        [JsonProperty]
        public double Box3 { get; set; }

        /// <summary>
        /// Social Security tax withheld
        /// </summary>
        [JsonProperty]
        public double Box4 { get; set; }

        /// <summary>
        /// Medicare wages and tips
        /// </summary>
        [JsonProperty]
        public double Box5 { get; set; }

        /// <summary>
        /// Medicare tax withheld
        /// </summary>
        [JsonProperty]
        public double Box6 { get; set; }

        /// <summary>
        /// Social security tips
        /// </summary>
        [JsonProperty]
        public double Box7 { get; set; }

        /// <summary>
        /// Allocated tips
        /// </summary>
        [JsonProperty]
        public double Box8 { get; set; }

        /// <summary>
        /// Dependent care benefits
        /// </summary>
        [JsonProperty]
        public double Box10 { get; set; }

        /// <summary>
        /// Nonqualified plans
        /// </summary>
        [JsonProperty]
        public double Box11 { get; set; }

        /// <summary>
        /// Deferred compensation
        /// </summary>
        [JsonProperty]
        public double Box12A { get; set; }

        /// <summary>
        /// Other
        /// </summary>
        [JsonProperty]
        public double Box14 { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [JsonProperty]
        public string Box15 { get; set; } = string.Empty;

        /// <summary>
        /// State wages, tips, etc.
        /// </summary>
        [JsonProperty]
        public double Box16 { get; set; }

        /// <summary>
        /// State income tax
        /// </summary>
        [JsonProperty]
        public double Box17 { get; set; }

        /// <summary>
        /// Local wages, tips, etc.
        /// </summary>
        [JsonProperty]
        public double Box18 { get; set; }

        /// <summary>
        /// Local income tax
        /// </summary>
        [JsonProperty]
        public double Box19 { get; set; }

        /// <summary>
        /// Locality name
        /// </summary>
        [JsonProperty]
        public double Box20 { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Generates a W3 Model instance using JSON data.
        /// </summary>
        /// <returns></returns>
        public W3 GenerateModel()
        {
            // This mirrors the constructor field for field. A member added to only one side would
            // be silently dropped on a round trip, so both lists must be kept in step.
            return new W3
            {
                ControlNumber = ControlNumber,
                Is941Payer = Is941Payer,
                IsCT1Payer = IsCT1Payer,
                IsMilitaryPayer = IsMilitaryPayer,
                IsHshldEmpPayer = IsHshldEmpPayer,
                Is943Payer = Is943Payer,
                IsMedicareGovtEmpPayer = IsMedicareGovtEmpPayer,
                Is944Payer = Is944Payer,
                IsNoneApplyEmployer = IsNoneApplyEmployer,
                IsStateLocalNon501CEmployer = IsStateLocalNon501CEmployer,
                Is501CNonGovtEmployer = Is501CNonGovtEmployer,
                IsStateLocal501CEmployer = IsStateLocal501CEmployer,
                IsFederalGovtEmployer = IsFederalGovtEmployer,
                IsThirdPartySickPay = IsThirdPartySickPay,
                W2FormCount = W2FormCount,
                EstablishmentNumber = EstablishmentNumber,
                EIN = EIN,
                EmployersName = EmployersName,
                EmployersAddress = EmployersAddress,
                OtherEIN = OtherEIN,
                EmployersStateId = EmployersStateId,
                EmployersContactPerson = EmployersContactPerson,
                EmployersTelephoneNumber = EmployersTelephoneNumber,
                EmployersTelephoneNumberExtension = EmployersTelephoneNumberExtension,
                EmployersFaxNumber = EmployersFaxNumber,
                EmployersEmailAddress = EmployersEmailAddress,
                Box1 = Box1,
                Box2 = Box2,
                Box3 = Box3,
                Box4 = Box4,
                Box5 = Box5,
                Box6 = Box6,
                Box7 = Box7,
                Box8 = Box8,
                Box10 = Box10,
                Box11 = Box11,
                Box12A = Box12A,
                Box14 = Box14,
                Box15 = Box15,
                Box16 = Box16,
                Box17 = Box17,
                Box18 = Box18,
                Box19 = Box19,
                Box20 = Box20,
            };
        }

        #endregion
    }
}
