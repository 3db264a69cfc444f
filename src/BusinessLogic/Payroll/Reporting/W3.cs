/*
 * Holds the transmittal totals and employer details printed on a W-3 form: identity and contact
 * strings, kind-of-payer and kind-of-employer checkboxes, the count of W-2 forms and the box
 * amounts. Every checkbox is a separate bool, so nothing here stops more than one payer or
 * employer kind from being set at once.
 */
namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class W3
    {
        public string ControlNumber { get; set; } = string.Empty;
        public string EstablishmentNumber { get; set; } = string.Empty;
        public string EIN { get; set; } = string.Empty;
        public string EmployersName { get; set; } = string.Empty;
        public string EmployersAddress { get; set; } = string.Empty;
        public string OtherEIN { get; set; } = string.Empty;
        public string EmployersStateId { get; set; } = string.Empty;
        public string EmployersContactPerson { get; set; } = string.Empty;
        public string EmployersTelephoneNumber { get; set; } = string.Empty;
        public string EmployersTelephoneNumberExtension { get; set; } = string.Empty;
        public string EmployersFaxNumber { get; set; } = string.Empty;
        public string EmployersEmailAddress { get; set; } = string.Empty;

        public bool Is941Payer { get; set; }
        public bool IsCT1Payer { get; set; }
        public bool IsMilitaryPayer { get; set; }
        public bool IsHshldEmpPayer { get; set; }
        public bool Is943Payer { get; set; }
        public bool IsMedicareGovtEmpPayer { get; set; }
        public bool Is944Payer { get; set; }

        /// <summary>
        /// Box15 is kept as a string, unlike the numeric boxes.
        /// </summary>
        public string Box15 { get; set; } = string.Empty;
        public bool IsNoneApplyEmployer { get; set; }
        public bool IsStateLocalNon501CEmployer { get; set; }
        public bool Is501CNonGovtEmployer { get; set; }
        public bool IsStateLocal501CEmployer { get; set; }
        public bool IsFederalGovtEmployer { get; set; }
        /// <summary>
        /// Third-party sick pay is a separate flag outside the payer and employer groups.
        /// </summary>
        public bool IsThirdPartySickPay { get; set; }
        /// <summary>
        /// Counts the W-2 forms covered. It and every box amount start at 0, and this class derives
        /// none of them from W-2 data.
        /// </summary>
        public int W2FormCount { get; set; }
        public double Box1 { get; set; }
        public double Box2 { get; set; }
        public double Box3 { get; set; }
        public double Box4 { get; set; }
        public double Box5 { get; set; }
        public double Box6 { get; set; }
        public double Box7 { get; set; }
        public double Box8 { get; set; }
        public double Box10 { get; set; }
        public double Box11 { get; set; }
        public double Box12A { get; set; }
        public double Box14 { get; set; }
        public double Box16 { get; set; }
        public double Box17 { get; set; }
        public double Box18 { get; set; }
        public double Box19 { get; set; }
        public double Box20 { get; set; }
    }
}
