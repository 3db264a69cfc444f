/*
 * Converts payroll tax form records between the TaxForms domain type and a
 * Newtonsoft.Json-serializable mirror with the same fields. Data leaves through the public
 * constructor or ToJsonModel, which copy every field and wrap each TaxState in a
 * TaxStateJsonModel. It returns through the private constructor, which Json.NET uses before
 * filling properties, followed by GenerateModel. GenerateModel looks up any existing record by
 * SeqNum and overwrites it field by field. SeqNum alone decides equality and hashing, so it is the
 * identity that ties a JSON object back to its stored record.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	/// The class-level attribute together with [JsonProperty] on each property makes Json.NET read
	/// and write every property under its exact C# name, so renaming a property changes the JSON
	/// contract.
	/// </summary>
	[JsonObject]
	public class TaxFormsJsonModel
	{
		/// <summary>
		/// Json.NET builds instances through this private constructor and then sets only the
		/// properties present in the JSON. The defaults here are what a missing key leaves behind:
		/// strings become "" rather than null, numbers become 0, flags become false and audit
		/// fields become null.
		/// </summary>
		[JsonConstructor]
		private TaxFormsJsonModel()
		{
			// SeqNum 0 is the identity of any blank model, so every freshly deserialized object
			// without a SeqNum key compares equal to every other such object.
			this.SeqNum = 0;
			this.PersonnelSeqNum = 0;
			this.FormType = "";
			this.Firstname = "";
			this.Lastname = "";
			this.SS_Number = "";
			this.Tax_Type = "";
			this.Address1 = "";
			this.Address2 = "";
			this.City = "";
			this.State = "";
			this.Zip = "";
			this.Sta_Name1 = "";
			this.Sta_Name2 = "";
			this.StateID1 = "";
			this.StateID2 = "";
			this.Sta_Gross1 = 0;
			this.Sta_Gross2 = 0;
			this.SWH_Tax1 = 0;
			this.SWH_Tax2 = 0;
			this.Gross_Amt = 0;
			this.FWH_Tax = 0;
			this.FICA_Gross = 0;
			this.FICA_Tax = 0;
			this.Medicare_Gross = 0;
			this.Medicare_Tax = 0;
			this.FICA_Tips = 0;
			this.Allocated_Tips = 0;
			this.Adv_EIC = 0;
			this.Dep_Care_Bene = 0;
			this.NonQual_Plans = 0;
			this.Box12A = 0;
			this.Box12B = 0;
			this.Box12C = 0;
			this.Box12D = 0;
			this.Box12E = 0;
			this.Box12F = 0;
			this.Box12G = 0;
			this.Box12H = 0;
			this.Box12I = 0;
			this.Box12J = 0;
			this.Box12K = 0;
			this.Box12L = 0;
			this.Box12M = 0;
			this.Box12N = 0;
			this.Box12P = 0;
			this.Box12Q = 0;
			this.Box12R = 0;
			this.Box12S = 0;
			this.Box12T = 0;
			this.Box12U = 0;
			this.Box12V = 0;
			this.Box12W = 0;
			this.Box12Y = 0;
			this.Box12Z = 0;
			this.Box12AA = 0;
			this.Box12BB = 0;
			this.Box12CC = 0;
			this.Box12DD = 0;
			this.Box12EE = 0;
			this.Box12FF = 0;
			this.Box12GG = 0;
			this.Box12HH = 0;
			this.StatutoryEmployee = false;
			this.RetirementPlan = false;
			this.ThirdPartySickPay = false;
			this.Other = "";
			this.LWH_Tax1 = 0;
			this.LWH_Tax2 = 0;
			this.Local_Gross1 = 0;
			this.Local_Gross2 = 0;
			this.Locality1 = "";
			this.Locality2 = "";
			this._1099ActNumber = "";
			this._1099TypeTIN = "";
			this._10992ndTIN = "";
			this._1099Rents = 0;
			this._1099Royalties = 0;
			this._1099OtherIncome = 0;
			this._1099FWH_Tax = 0;
			this._1099FishingBoat = 0;
			this._1099MedicalPayments = 0;
			this._1099NonemployeeComp = 0;
			this._1099SubstPayments = 0;
			this._1099DirectSales = "";
			this._1099CropInsurance = 0;
			this._1099ForeignTaxPaid = 0;
			this._1099ForeignCountry = "";
			this._1099GoldenParachute = 0;
			this._1099AttorneyProceeds = 0;
			this._1099409ADeferrals = 0;
			this._1099NonQualDeferIncome = 0;
			this._1099FATCA = "";
			this.Province = "";
			this.CPP_Exempt = false;
			this.EI_Exempt = false;
			this.PPIP_Exempt = false;
			this.EmploymentCode = "";
			this.EmployementIncome = 0;
			this.IncomeTax = 0;
			this.CPP = 0;
			this.EI_Gross = 0;
			this.QPP = 0;
			this.CPP_Gross = 0;
			this.EI = 0;
			this.UnionDues = 0;
			this.RPP_Contributions = 0;
			this.CharitableDonations = 0;
			this.PensionAdjustment = 0;
			this.RPP_No = "";
			this.PPIP_Premiums = 0;
			this.PPIP_Gross = 0;
			this.BoxNo1 = 0;
			this.BoxNo2 = 0;
			this.BoxNo3 = 0;
			this.BoxNo4 = 0;
			this.BoxNo5 = 0;
			this.BoxNo6 = 0;
			this.MiscAmount1 = 0;
			this.MiscAmount2 = 0;
			this.MiscAmount3 = 0;
			this.MiscAmount4 = 0;
			this.MiscAmount5 = 0;
			this.MiscAmount6 = 0;
			this.PeriodEnding = "";
			this.PaymentsT1015 = 0;
			this.ActNoT5018 = "";
			this.TotalWithheld = 0;
			this.GrossPayments = 0;
			this.CDEP_Payments = 0;
			this.FringeBenefits = 0;
			this.EmployerSuper = 0;
			this.TotalAllowances = 0;
			this.LumpSum_A = 0;
			this.Type_A = "";
			this.LumpSum_B = 0;
			this.LumpSum_D = 0;
			this.LumpSum_E = 0;
			// The audit fields default to null rather than "" or a placeholder date, because the
			// date fields are DateTime? and null is their only way to say "not set".
			this.InsertedBy = null;
			this.InsertedDateTime = null;
			this.LastChangedBy = null;
			this.LastChangedDateTime = null;
			this._1099FishResale = 0;
			this.EmployerOfferedDentalBenefits = 0;
			// Starting with an empty list means a JSON body without a TaxStates key still gives
			// GenerateModel and the copy constructor a list to loop over. Json.NET normally adds
			// deserialized items into this existing instance rather than replacing it.
			this.TaxStates = new List<TaxStateJsonModel>();
		}

		/// <summary>
		/// Chaining to this() runs the defaults first, so a null argument still yields a usable
		/// blank model with SeqNum 0 and an empty TaxStates list instead of throwing.
		/// </summary>
		public TaxFormsJsonModel(TaxForms taxforms) : this()
		{
			if (taxforms != null)
			{
				// Each field is copied straight across with no conversion. A null string in the
				// domain object replaces the "" default, so serialized output can contain nulls
				// even though deserialized input never defaults to them.
				this.SeqNum = taxforms.SeqNum;
				this.PersonnelSeqNum = taxforms.PersonnelSeqNum;
				this.FormType = taxforms.FormType;
				this.Firstname = taxforms.Firstname;
				this.Lastname = taxforms.Lastname;
				this.SS_Number = taxforms.SS_Number;
				this.Tax_Type = taxforms.Tax_Type;
				this.Address1 = taxforms.Address1;
				this.Address2 = taxforms.Address2;
				this.City = taxforms.City;
				this.State = taxforms.State;
				this.Zip = taxforms.Zip;
				this.Sta_Name1 = taxforms.Sta_Name1;
				this.Sta_Name2 = taxforms.Sta_Name2;
				this.StateID1 = taxforms.StateID1;
				this.StateID2 = taxforms.StateID2;
				this.Sta_Gross1 = taxforms.Sta_Gross1;
				this.Sta_Gross2 = taxforms.Sta_Gross2;
				this.SWH_Tax1 = taxforms.SWH_Tax1;
				this.SWH_Tax2 = taxforms.SWH_Tax2;
				this.Gross_Amt = taxforms.Gross_Amt;
				this.FWH_Tax = taxforms.FWH_Tax;
				this.FICA_Gross = taxforms.FICA_Gross;
				this.FICA_Tax = taxforms.FICA_Tax;
				this.Medicare_Gross = taxforms.Medicare_Gross;
				this.Medicare_Tax = taxforms.Medicare_Tax;
				this.FICA_Tips = taxforms.FICA_Tips;
				this.Allocated_Tips = taxforms.Allocated_Tips;
				this.Adv_EIC = taxforms.Adv_EIC;
				this.Dep_Care_Bene = taxforms.Dep_Care_Bene;
				this.NonQual_Plans = taxforms.NonQual_Plans;
				this.Box12A = taxforms.Box12A;
				this.Box12B = taxforms.Box12B;
				this.Box12C = taxforms.Box12C;
				this.Box12D = taxforms.Box12D;
				this.Box12E = taxforms.Box12E;
				this.Box12F = taxforms.Box12F;
				this.Box12G = taxforms.Box12G;
				this.Box12H = taxforms.Box12H;
				this.Box12I = taxforms.Box12I;
				this.Box12J = taxforms.Box12J;
				this.Box12K = taxforms.Box12K;
				this.Box12L = taxforms.Box12L;
				this.Box12M = taxforms.Box12M;
				this.Box12N = taxforms.Box12N;
				this.Box12P = taxforms.Box12P;
				this.Box12Q = taxforms.Box12Q;
				this.Box12R = taxforms.Box12R;
				this.Box12S = taxforms.Box12S;
				this.Box12T = taxforms.Box12T;
				this.Box12U = taxforms.Box12U;
				this.Box12V = taxforms.Box12V;
				this.Box12W = taxforms.Box12W;
				this.Box12Y = taxforms.Box12Y;
				this.Box12Z = taxforms.Box12Z;
				this.Box12AA = taxforms.Box12AA;
				this.Box12BB = taxforms.Box12BB;
				this.Box12CC = taxforms.Box12CC;
				this.Box12DD = taxforms.Box12DD;
				this.Box12EE = taxforms.Box12EE;
				this.Box12FF = taxforms.Box12FF;
				this.Box12GG = taxforms.Box12GG;
				this.Box12HH = taxforms.Box12HH;
				this.StatutoryEmployee = taxforms.StatutoryEmployee;
				this.RetirementPlan = taxforms.RetirementPlan;
				this.ThirdPartySickPay = taxforms.ThirdPartySickPay;
				this.Other = taxforms.Other;
				this.LWH_Tax1 = taxforms.LWH_Tax1;
				this.LWH_Tax2 = taxforms.LWH_Tax2;
				this.Local_Gross1 = taxforms.Local_Gross1;
				this.Local_Gross2 = taxforms.Local_Gross2;
				this.Locality1 = taxforms.Locality1;
				this.Locality2 = taxforms.Locality2;
				this._1099ActNumber = taxforms._1099ActNumber;
				this._1099TypeTIN = taxforms._1099TypeTIN;
				this._10992ndTIN = taxforms._10992ndTIN;
				this._1099Rents = taxforms._1099Rents;
				this._1099Royalties = taxforms._1099Royalties;
				this._1099OtherIncome = taxforms._1099OtherIncome;
				this._1099FWH_Tax = taxforms._1099FWH_Tax;
				this._1099FishingBoat = taxforms._1099FishingBoat;
				this._1099MedicalPayments = taxforms._1099MedicalPayments;
				this._1099NonemployeeComp = taxforms._1099NonemployeeComp;
				this._1099SubstPayments = taxforms._1099SubstPayments;
				this._1099DirectSales = taxforms._1099DirectSales;
				this._1099CropInsurance = taxforms._1099CropInsurance;
				this._1099ForeignTaxPaid = taxforms._1099ForeignTaxPaid;
				this._1099ForeignCountry = taxforms._1099ForeignCountry;
				this._1099GoldenParachute = taxforms._1099GoldenParachute;
				this._1099AttorneyProceeds = taxforms._1099AttorneyProceeds;
				this._1099409ADeferrals = taxforms._1099409ADeferrals;
				this._1099NonQualDeferIncome = taxforms._1099NonQualDeferIncome;
				this._1099FATCA = taxforms._1099FATCA;
				this.Province = taxforms.Province;
				this.CPP_Exempt = taxforms.CPP_Exempt;
				this.EI_Exempt = taxforms.EI_Exempt;
				this.PPIP_Exempt = taxforms.PPIP_Exempt;
				this.EmploymentCode = taxforms.EmploymentCode;
				this.EmployementIncome = taxforms.EmployementIncome;
				this.IncomeTax = taxforms.IncomeTax;
				this.CPP = taxforms.CPP;
				this.EI_Gross = taxforms.EI_Gross;
				this.QPP = taxforms.QPP;
				this.CPP_Gross = taxforms.CPP_Gross;
				this.EI = taxforms.EI;
				this.UnionDues = taxforms.UnionDues;
				this.RPP_Contributions = taxforms.RPP_Contributions;
				this.CharitableDonations = taxforms.CharitableDonations;
				this.PensionAdjustment = taxforms.PensionAdjustment;
				this.RPP_No = taxforms.RPP_No;
				this.PPIP_Premiums = taxforms.PPIP_Premiums;
				this.PPIP_Gross = taxforms.PPIP_Gross;
				this.BoxNo1 = taxforms.BoxNo1;
				this.BoxNo2 = taxforms.BoxNo2;
				this.BoxNo3 = taxforms.BoxNo3;
				this.BoxNo4 = taxforms.BoxNo4;
				this.BoxNo5 = taxforms.BoxNo5;
				this.BoxNo6 = taxforms.BoxNo6;
				this.MiscAmount1 = taxforms.MiscAmount1;
				this.MiscAmount2 = taxforms.MiscAmount2;
				this.MiscAmount3 = taxforms.MiscAmount3;
				this.MiscAmount4 = taxforms.MiscAmount4;
				this.MiscAmount5 = taxforms.MiscAmount5;
				this.MiscAmount6 = taxforms.MiscAmount6;
				this.PeriodEnding = taxforms.PeriodEnding;
				this.PaymentsT1015 = taxforms.PaymentsT1015;
				this.ActNoT5018 = taxforms.ActNoT5018;
				this.TotalWithheld = taxforms.TotalWithheld;
				this.GrossPayments = taxforms.GrossPayments;
				this.CDEP_Payments = taxforms.CDEP_Payments;
				this.FringeBenefits = taxforms.FringeBenefits;
				this.EmployerSuper = taxforms.EmployerSuper;
				this.TotalAllowances = taxforms.TotalAllowances;
				this.LumpSum_A = taxforms.LumpSum_A;
				this.Type_A = taxforms.Type_A;
				this.LumpSum_B = taxforms.LumpSum_B;
				this.LumpSum_D = taxforms.LumpSum_D;
				this.LumpSum_E = taxforms.LumpSum_E;
				// Audit user names and timestamps are carried into the JSON as they are, so a
				// later GenerateModel call writes back whatever values the client returns for
				// them.
				this.InsertedBy = taxforms.InsertedBy;
				this.InsertedDateTime = taxforms.InsertedDateTime;
				this.LastChangedBy = taxforms.LastChangedBy;
				this.LastChangedDateTime = taxforms.LastChangedDateTime;
				this._1099FishResale = taxforms._1099FishResale;
				this.EmployerOfferedDentalBenefits = taxforms.EmployerOfferedDentalBenefits;
				// Each domain TaxState is wrapped in its own TaxStateJsonModel and appended in
				// enumeration order, so the JSON array keeps the source list's order.
				foreach(TaxState taxstate in taxforms.TaxStates)
				{
					this.TaxStates.Add(new TaxStateJsonModel(taxstate));
				}
			}
		}

		/// <summary>
		/// SeqNum is the key for Equals, GetHashCode and the lookup in GenerateModel. Changing it
		/// on a client makes GenerateModel target a different stored record, or a new one if none
		/// is found.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }
		[JsonProperty]
		public int PersonnelSeqNum { get; set; }
		[JsonProperty]
		public string FormType { get; set; }
		[JsonProperty]
		public string Firstname { get; set; }
		[JsonProperty]
		public string Lastname { get; set; }
		[JsonProperty]
		public string SS_Number { get; set; }
		[JsonProperty]
		public string Tax_Type { get; set; }
		[JsonProperty]
		public string Address1 { get; set; }
		[JsonProperty]
		public string Address2 { get; set; }
		[JsonProperty]
		public string City { get; set; }
		[JsonProperty]
		public string State { get; set; }
		[JsonProperty]
		public string Zip { get; set; }
		[JsonProperty]
		public string Sta_Name1 { get; set; }
		[JsonProperty]
		public string Sta_Name2 { get; set; }
		[JsonProperty]
		public string StateID1 { get; set; }
		[JsonProperty]
		public string StateID2 { get; set; }
		/// <summary>
		/// The monetary amounts are double, so serialized values are binary floating point. A
		/// figure like 0.1 + 0.2 can appear as 0.30000000000000004 in the JSON.
		/// </summary>
		[JsonProperty]
		public double Sta_Gross1 { get; set; }
		[JsonProperty]
		public double Sta_Gross2 { get; set; }
		[JsonProperty]
		public double SWH_Tax1 { get; set; }
		[JsonProperty]
		public double SWH_Tax2 { get; set; }
		[JsonProperty]
		public double Gross_Amt { get; set; }
		[JsonProperty]
		public double FWH_Tax { get; set; }
		[JsonProperty]
		public double FICA_Gross { get; set; }
		[JsonProperty]
		public double FICA_Tax { get; set; }
		[JsonProperty]
		public double Medicare_Gross { get; set; }
		[JsonProperty]
		public double Medicare_Tax { get; set; }
		[JsonProperty]
		public double FICA_Tips { get; set; }
		[JsonProperty]
		public double Allocated_Tips { get; set; }
		[JsonProperty]
		public double Adv_EIC { get; set; }
		[JsonProperty]
		public double Dep_Care_Bene { get; set; }
		[JsonProperty]
		public double NonQual_Plans { get; set; }
		[JsonProperty]
		public double Box12A { get; set; }
		[JsonProperty]
		public double Box12B { get; set; }
		[JsonProperty]
		public double Box12C { get; set; }
		[JsonProperty]
		public double Box12D { get; set; }
		[JsonProperty]
		public double Box12E { get; set; }
		[JsonProperty]
		public double Box12F { get; set; }
		[JsonProperty]
		public double Box12G { get; set; }
		[JsonProperty]
		public double Box12H { get; set; }
		[JsonProperty]
		public double Box12I { get; set; }
		[JsonProperty]
		public double Box12J { get; set; }
		[JsonProperty]
		public double Box12K { get; set; }
		[JsonProperty]
		public double Box12L { get; set; }
		[JsonProperty]
		public double Box12M { get; set; }
		[JsonProperty]
		public double Box12N { get; set; }
		[JsonProperty]
		public double Box12P { get; set; }
		[JsonProperty]
		public double Box12Q { get; set; }
		[JsonProperty]
		public double Box12R { get; set; }
		[JsonProperty]
		public double Box12S { get; set; }
		[JsonProperty]
		public double Box12T { get; set; }
		[JsonProperty]
		public double Box12U { get; set; }
		[JsonProperty]
		public double Box12V { get; set; }
		[JsonProperty]
		public double Box12W { get; set; }
		[JsonProperty]
		public double Box12Y { get; set; }
		[JsonProperty]
		public double Box12Z { get; set; }
		[JsonProperty]
		public double Box12AA { get; set; }
		[JsonProperty]
		public double Box12BB { get; set; }
		[JsonProperty]
		public double Box12CC { get; set; }
		[JsonProperty]
		public double Box12DD { get; set; }
		[JsonProperty]
		public double Box12EE { get; set; }
		[JsonProperty]
		public double Box12FF { get; set; }
		[JsonProperty]
		public double Box12GG { get; set; }
		[JsonProperty]
		public double Box12HH { get; set; }
		[JsonProperty]
		public bool StatutoryEmployee { get; set; }
		[JsonProperty]
		public bool RetirementPlan { get; set; }
		[JsonProperty]
		public bool ThirdPartySickPay { get; set; }
		[JsonProperty]
		public string Other { get; set; }
		[JsonProperty]
		public double LWH_Tax1 { get; set; }
		[JsonProperty]
		public double LWH_Tax2 { get; set; }
		[JsonProperty]
		public double Local_Gross1 { get; set; }
		[JsonProperty]
		public double Local_Gross2 { get; set; }
		[JsonProperty]
		public string Locality1 { get; set; }
		[JsonProperty]
		public string Locality2 { get; set; }
		[JsonProperty]
		public string _1099ActNumber { get; set; }
		[JsonProperty]
		public string _1099TypeTIN { get; set; }
		[JsonProperty]
		public string _10992ndTIN { get; set; }
		[JsonProperty]
		public double _1099Rents { get; set; }
		[JsonProperty]
		public double _1099Royalties { get; set; }
		[JsonProperty]
		public double _1099OtherIncome { get; set; }
		[JsonProperty]
		public double _1099FWH_Tax { get; set; }
		[JsonProperty]
		public double _1099FishingBoat { get; set; }
		[JsonProperty]
		public double _1099MedicalPayments { get; set; }
		[JsonProperty]
		public double _1099NonemployeeComp { get; set; }
		[JsonProperty]
		public double _1099SubstPayments { get; set; }
		[JsonProperty]
		public string _1099DirectSales { get; set; }
		[JsonProperty]
		public double _1099CropInsurance { get; set; }
		[JsonProperty]
		public double _1099ForeignTaxPaid { get; set; }
		[JsonProperty]
		public string _1099ForeignCountry { get; set; }
		[JsonProperty]
		public double _1099GoldenParachute { get; set; }
		[JsonProperty]
		public double _1099AttorneyProceeds { get; set; }
		[JsonProperty]
		public double _1099409ADeferrals { get; set; }
		[JsonProperty]
		public double _1099NonQualDeferIncome { get; set; }
		[JsonProperty]
		public string _1099FATCA { get; set; }
		[JsonProperty]
		public string Province { get; set; }
		[JsonProperty]
		public bool CPP_Exempt { get; set; }
		[JsonProperty]
		public bool EI_Exempt { get; set; }
		[JsonProperty]
		public bool PPIP_Exempt { get; set; }
		[JsonProperty]
		public string EmploymentCode { get; set; }
		[JsonProperty]
		public double EmployementIncome { get; set; }
		[JsonProperty]
		public double IncomeTax { get; set; }
		[JsonProperty]
		public double CPP { get; set; }
		[JsonProperty]
		public double EI_Gross { get; set; }
		[JsonProperty]
		public double QPP { get; set; }
		[JsonProperty]
		public double CPP_Gross { get; set; }
		[JsonProperty]
		public double EI { get; set; }
		[JsonProperty]
		public double UnionDues { get; set; }
		[JsonProperty]
		public double RPP_Contributions { get; set; }
		[JsonProperty]
		public double CharitableDonations { get; set; }
		[JsonProperty]
		public double PensionAdjustment { get; set; }
		[JsonProperty]
		public string RPP_No { get; set; }
		[JsonProperty]
		public double PPIP_Premiums { get; set; }
		[JsonProperty]
		public double PPIP_Gross { get; set; }
		/// <summary>
		/// Byte properties hold only 0 to 255, so a JSON number outside that range or with a
		/// fraction cannot be stored in them the way the double amounts can.
		/// </summary>
		[JsonProperty]
		public byte BoxNo1 { get; set; }
		[JsonProperty]
		public byte BoxNo2 { get; set; }
		[JsonProperty]
		public byte BoxNo3 { get; set; }
		[JsonProperty]
		public byte BoxNo4 { get; set; }
		[JsonProperty]
		public byte BoxNo5 { get; set; }
		[JsonProperty]
		public byte BoxNo6 { get; set; }
		[JsonProperty]
		public double MiscAmount1 { get; set; }
		[JsonProperty]
		public double MiscAmount2 { get; set; }
		[JsonProperty]
		public double MiscAmount3 { get; set; }
		[JsonProperty]
		public double MiscAmount4 { get; set; }
		[JsonProperty]
		public double MiscAmount5 { get; set; }
		[JsonProperty]
		public double MiscAmount6 { get; set; }
		[JsonProperty]
		public string PeriodEnding { get; set; }
		[JsonProperty]
		public double PaymentsT1015 { get; set; }
		[JsonProperty]
		public string ActNoT5018 { get; set; }
		[JsonProperty]
		public double TotalWithheld { get; set; }
		[JsonProperty]
		public double GrossPayments { get; set; }
		[JsonProperty]
		public double CDEP_Payments { get; set; }
		[JsonProperty]
		public double FringeBenefits { get; set; }
		[JsonProperty]
		public double EmployerSuper { get; set; }
		[JsonProperty]
		public double TotalAllowances { get; set; }
		[JsonProperty]
		public double LumpSum_A { get; set; }
		[JsonProperty]
		public string Type_A { get; set; }
		[JsonProperty]
		public double LumpSum_B { get; set; }
		[JsonProperty]
		public double LumpSum_D { get; set; }
		[JsonProperty]
		public double LumpSum_E { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		/// <summary>
		/// The nullable type lets a JSON null or a missing key leave the timestamp unset instead of
		/// forcing DateTime.MinValue.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		[JsonProperty]
		public double _1099FishResale { get; set; }
		/// <summary>
		/// Unlike the other amounts this is an int, so JSON must carry a whole number here.
		/// </summary>
		[JsonProperty]
		public int EmployerOfferedDentalBenefits { get; set; }
		/// <summary>
		/// The nested state entries use their own JSON model type. GenerateModel turns each one
		/// back into a TaxState through that type's GenerateModel.
		/// </summary>
		[JsonProperty]
		public List<TaxStateJsonModel> TaxStates { get; set; }

		/// <summary>
		/// Produces the domain object for this JSON: either the record already known under SeqNum
		/// or a new one, with every field then set from this instance. It does not save anything.
		/// It only builds and returns the object.
		/// </summary>
		public TaxForms GenerateModel()
		{
			// Starting from the existing record matters for any TaxForms members that this JSON
			// model does not carry. Those keep their stored values, while everything listed below
			// is overwritten.
			TaxForms model = TaxForms.Get(this.SeqNum);
			if (model == null)
			{
				// When no record is found, including the usual SeqNum 0 case for new forms, a new
				// TaxForms is created and filled entirely from the JSON values.
				model = new TaxForms();
			}
			// SeqNum is assigned even on the new object so the result carries the same key the
			// lookup used.
			model.SeqNum = this.SeqNum;
			model.PersonnelSeqNum = this.PersonnelSeqNum;
			// The overwrite is unconditional, so a key missing from the JSON clears the stored
			// value to its constructor default. For example, a request body without City turns a
			// stored City of "Springfield" into "", and one without FICA_Tax sets it to 0.
			model.FormType = this.FormType;
			model.Firstname = this.Firstname;
			model.Lastname = this.Lastname;
			model.SS_Number = this.SS_Number;
			model.Tax_Type = this.Tax_Type;
			model.Address1 = this.Address1;
			model.Address2 = this.Address2;
			model.City = this.City;
			model.State = this.State;
			model.Zip = this.Zip;
			model.Sta_Name1 = this.Sta_Name1;
			model.Sta_Name2 = this.Sta_Name2;
			model.StateID1 = this.StateID1;
			model.StateID2 = this.StateID2;
			model.Sta_Gross1 = this.Sta_Gross1;
			model.Sta_Gross2 = this.Sta_Gross2;
			model.SWH_Tax1 = this.SWH_Tax1;
			model.SWH_Tax2 = this.SWH_Tax2;
			model.Gross_Amt = this.Gross_Amt;
			model.FWH_Tax = this.FWH_Tax;
			model.FICA_Gross = this.FICA_Gross;
			model.FICA_Tax = this.FICA_Tax;
			model.Medicare_Gross = this.Medicare_Gross;
			model.Medicare_Tax = this.Medicare_Tax;
			model.FICA_Tips = this.FICA_Tips;
			model.Allocated_Tips = this.Allocated_Tips;
			model.Adv_EIC = this.Adv_EIC;
			model.Dep_Care_Bene = this.Dep_Care_Bene;
			model.NonQual_Plans = this.NonQual_Plans;
			model.Box12A = this.Box12A;
			model.Box12B = this.Box12B;
			model.Box12C = this.Box12C;
			model.Box12D = this.Box12D;
			model.Box12E = this.Box12E;
			model.Box12F = this.Box12F;
			model.Box12G = this.Box12G;
			model.Box12H = this.Box12H;
			model.Box12I = this.Box12I;
			model.Box12J = this.Box12J;
			model.Box12K = this.Box12K;
			model.Box12L = this.Box12L;
			model.Box12M = this.Box12M;
			model.Box12N = this.Box12N;
			model.Box12P = this.Box12P;
			model.Box12Q = this.Box12Q;
			model.Box12R = this.Box12R;
			model.Box12S = this.Box12S;
			model.Box12T = this.Box12T;
			model.Box12U = this.Box12U;
			model.Box12V = this.Box12V;
			model.Box12W = this.Box12W;
			model.Box12Y = this.Box12Y;
			model.Box12Z = this.Box12Z;
			model.Box12AA = this.Box12AA;
			model.Box12BB = this.Box12BB;
			model.Box12CC = this.Box12CC;
			model.Box12DD = this.Box12DD;
			model.Box12EE = this.Box12EE;
			model.Box12FF = this.Box12FF;
			model.Box12GG = this.Box12GG;
			model.Box12HH = this.Box12HH;
			model.StatutoryEmployee = this.StatutoryEmployee;
			model.RetirementPlan = this.RetirementPlan;
			model.ThirdPartySickPay = this.ThirdPartySickPay;
			model.Other = this.Other;
			model.LWH_Tax1 = this.LWH_Tax1;
			model.LWH_Tax2 = this.LWH_Tax2;
			model.Local_Gross1 = this.Local_Gross1;
			model.Local_Gross2 = this.Local_Gross2;
			model.Locality1 = this.Locality1;
			model.Locality2 = this.Locality2;
			model._1099ActNumber = this._1099ActNumber;
			model._1099TypeTIN = this._1099TypeTIN;
			model._10992ndTIN = this._10992ndTIN;
			model._1099Rents = this._1099Rents;
			model._1099Royalties = this._1099Royalties;
			model._1099OtherIncome = this._1099OtherIncome;
			model._1099FWH_Tax = this._1099FWH_Tax;
			model._1099FishingBoat = this._1099FishingBoat;
			model._1099MedicalPayments = this._1099MedicalPayments;
			model._1099NonemployeeComp = this._1099NonemployeeComp;
			model._1099SubstPayments = this._1099SubstPayments;
			model._1099DirectSales = this._1099DirectSales;
			model._1099CropInsurance = this._1099CropInsurance;
			model._1099ForeignTaxPaid = this._1099ForeignTaxPaid;
			model._1099ForeignCountry = this._1099ForeignCountry;
			model._1099GoldenParachute = this._1099GoldenParachute;
			model._1099AttorneyProceeds = this._1099AttorneyProceeds;
			model._1099409ADeferrals = this._1099409ADeferrals;
			model._1099NonQualDeferIncome = this._1099NonQualDeferIncome;
			model._1099FATCA = this._1099FATCA;
			model.Province = this.Province;
			model.CPP_Exempt = this.CPP_Exempt;
			model.EI_Exempt = this.EI_Exempt;
			model.PPIP_Exempt = this.PPIP_Exempt;
			model.EmploymentCode = this.EmploymentCode;
			model.EmployementIncome = this.EmployementIncome;
			model.IncomeTax = this.IncomeTax;
			model.CPP = this.CPP;
			model.EI_Gross = this.EI_Gross;
			model.QPP = this.QPP;
			model.CPP_Gross = this.CPP_Gross;
			model.EI = this.EI;
			model.UnionDues = this.UnionDues;
			model.RPP_Contributions = this.RPP_Contributions;
			model.CharitableDonations = this.CharitableDonations;
			model.PensionAdjustment = this.PensionAdjustment;
			model.RPP_No = this.RPP_No;
			model.PPIP_Premiums = this.PPIP_Premiums;
			model.PPIP_Gross = this.PPIP_Gross;
			model.BoxNo1 = this.BoxNo1;
			model.BoxNo2 = this.BoxNo2;
			model.BoxNo3 = this.BoxNo3;
			model.BoxNo4 = this.BoxNo4;
			model.BoxNo5 = this.BoxNo5;
			model.BoxNo6 = this.BoxNo6;
			model.MiscAmount1 = this.MiscAmount1;
			model.MiscAmount2 = this.MiscAmount2;
			model.MiscAmount3 = this.MiscAmount3;
			model.MiscAmount4 = this.MiscAmount4;
			model.MiscAmount5 = this.MiscAmount5;
			model.MiscAmount6 = this.MiscAmount6;
			model.PeriodEnding = this.PeriodEnding;
			model.PaymentsT1015 = this.PaymentsT1015;
			model.ActNoT5018 = this.ActNoT5018;
			model.TotalWithheld = this.TotalWithheld;
			model.GrossPayments = this.GrossPayments;
			model.CDEP_Payments = this.CDEP_Payments;
			model.FringeBenefits = this.FringeBenefits;
			model.EmployerSuper = this.EmployerSuper;
			model.TotalAllowances = this.TotalAllowances;
			model.LumpSum_A = this.LumpSum_A;
			model.Type_A = this.Type_A;
			model.LumpSum_B = this.LumpSum_B;
			model.LumpSum_D = this.LumpSum_D;
			model.LumpSum_E = this.LumpSum_E;
			// The audit fields come from the JSON too. A client that sends them back as null, or
			// leaves them out, sets them to null on the returned model.
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			model._1099FishResale = this._1099FishResale;
			model.EmployerOfferedDentalBenefits = this.EmployerOfferedDentalBenefits;
			// The state list is replaced, not merged. If the stored record had two TaxState
			// entries and the JSON lists one, the returned model has exactly that one, built fresh
			// from the JSON.
			model.TaxStates = new List<TaxState>();
			foreach(TaxStateJsonModel taxstate in this.TaxStates)
			{
				// Each child converts itself, so child-level rules such as lookups by its own key
				// live in TaxStateJsonModel.GenerateModel and run once per entry, in list order.
				model.TaxStates.Add(taxstate.GenerateModel());
			}

			return model;
		}

		/// <summary>
		/// Returns a fixed label with no field values, so logs that print this object do not show
		/// names, identifiers or amounts.
		/// </summary>
		public override string ToString()
		{
			return "TaxFormsJsonModel";
		}

		/// <summary>
		/// Equality looks only at SeqNum. Two models with different names or amounts but the same
		/// SeqNum are equal, and any two unsaved blank models with SeqNum 0 are equal to each
		/// other. Objects of any other type, and null, are unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is TaxFormsJsonModel && ((TaxFormsJsonModel)obj).SeqNum == this.SeqNum;
		}

		/// <summary>
		/// The hash uses the same single field as Equals, which keeps the two consistent. Changing
		/// SeqNum on an instance already stored in a HashSet or used as a dictionary key leaves it
		/// under the old hash, where lookups will not find it.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Batch version of the copy constructor. It keeps the order of the input list and returns
		/// an empty list rather than null when the input is null.
		/// </summary>
		public static List<TaxFormsJsonModel> ToJsonModel(List<TaxForms> models)
		{
			List<TaxFormsJsonModel> jsons = new List<TaxFormsJsonModel>();
			if (models != null)
			{
				foreach (TaxForms model in models)
				{
					// A null entry inside the list goes through the constructor's null branch and
					// becomes a blank model with SeqNum 0, so the output always has one element
					// per input element.
					jsons.Add(new TaxFormsJsonModel(model));
				}
			}
			return jsons;
		}
	}
}
