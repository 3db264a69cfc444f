using System.Collections.Generic;
using System.Linq;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.JsonModel.Common;

namespace Zenlavo.JsonModel.Composite
{
	/// <summary>
	/// API shape of an employee's yearly 1095-C record. It holds monthly coverage flags, box 14-17
	/// values per month plus an all-12-months value, and covered dependents. It converts both ways
	/// with the model composite.
	/// </summary>
	[JsonObject]
	public class AffordableCareAct1095CJsonModel
	{
		/// <summary>
		/// Json private constructor.
		/// </summary>
		[JsonConstructor]
		private AffordableCareAct1095CJsonModel()
		{
			// Keeps Dependents non-null even when the JSON has no such property, so GenerateModel
			// can loop over it.
			this.Dependents = new List<ACA1095_C_DepJsonModel>();
		}

		/// <summary>
		/// Json constructor to create a API model instance from a model object.
		/// </summary>
		/// <param name="aca1095C">The model object.</param>
		public AffordableCareAct1095CJsonModel(Zenlavo.Model.Composite.AffordableCareAct1095C aca1095C)
		: this()
		{
			// aca1095C must not be null. Its members are read with no check, so a null argument
			// throws NullReferenceException.
			this.SeqNum = aca1095C.SeqNum;
			this.PersonnelSeqNum = aca1095C.PersonnelSeqNum;
			this.TaxYear = aca1095C.TaxYear;
			this.FirstName = aca1095C.FirstName;
			this.LastName = aca1095C.LastName;
			this.SSN = aca1095C.SSN;
			this.Address = aca1095C.Address;
			this.City = aca1095C.City;
			this.State = aca1095C.State;
			this.Zip = aca1095C.Zip;
			this.Age = aca1095C.Age;
			this.All12Months = aca1095C.All12Months;
			this.January = aca1095C.January;
			this.February = aca1095C.February;
			this.March = aca1095C.March;
			this.April = aca1095C.April;
			this.May = aca1095C.May;
			this.June = aca1095C.June;
			this.July = aca1095C.July;
			this.August = aca1095C.August;
			this.September = aca1095C.September;
			this.October = aca1095C.October;
			this.November = aca1095C.November;
			this.December = aca1095C.December;
			this.PlanStartMonth = aca1095C.PlanStartMonth;
			this.IsCoveredIndividual = aca1095C.IsCoveredIndividual;

			// Each box group has one "all 12 months" value followed by twelve monthly values. The
			// same order is used in GenerateModel, so a field added here must be added there too.
			this.All12MonthsBox14Code = aca1095C.All12MonthsBox14Code;
			this.JanBox14Code = aca1095C.JanBox14Code;
			this.FebBox14Code = aca1095C.FebBox14Code;
			this.MarBox14Code = aca1095C.MarBox14Code;
			this.AprBox14Code = aca1095C.AprBox14Code;
			this.MayBox14Code = aca1095C.MayBox14Code;
			this.JunBox14Code = aca1095C.JunBox14Code;
			this.JulBox14Code = aca1095C.JulBox14Code;
			this.AugBox14Code = aca1095C.AugBox14Code;
			this.SepBox14Code = aca1095C.SepBox14Code;
			this.OctBox14Code = aca1095C.OctBox14Code;
			this.NovBox14Code = aca1095C.NovBox14Code;
			this.DecBox14Code = aca1095C.DecBox14Code;

			this.All12MonthsBox15Contributions = aca1095C.All12MonthsBox15Contributions;
			this.JanBox15Contributions = aca1095C.JanBox15Contributions;
			this.FebBox15Contributions = aca1095C.FebBox15Contributions;
			this.MarBox15Contributions = aca1095C.MarBox15Contributions;
			this.AprBox15Contributions = aca1095C.AprBox15Contributions;
			this.MayBox15Contributions = aca1095C.MayBox15Contributions;
			this.JunBox15Contributions = aca1095C.JunBox15Contributions;
			this.JulBox15Contributions = aca1095C.JulBox15Contributions;
			this.AugBox15Contributions = aca1095C.AugBox15Contributions;
			this.SepBox15Contributions = aca1095C.SepBox15Contributions;
			this.OctBox15Contributions = aca1095C.OctBox15Contributions;
			this.NovBox15Contributions = aca1095C.NovBox15Contributions;
			this.DecBox15Contributions = aca1095C.DecBox15Contributions;

			this.All12MonthsBox16Code = aca1095C.All12MonthsBox16Code;
			this.JanBox16Code = aca1095C.JanBox16Code;
			this.FebBox16Code = aca1095C.FebBox16Code;
			this.MarBox16Code = aca1095C.MarBox16Code;
			this.AprBox16Code = aca1095C.AprBox16Code;
			this.MayBox16Code = aca1095C.MayBox16Code;
			this.JunBox16Code = aca1095C.JunBox16Code;
			this.JulBox16Code = aca1095C.JulBox16Code;
			this.AugBox16Code = aca1095C.AugBox16Code;
			this.SepBox16Code = aca1095C.SepBox16Code;
			this.OctBox16Code = aca1095C.OctBox16Code;
			this.NovBox16Code = aca1095C.NovBox16Code;
			this.DecBox16Code = aca1095C.DecBox16Code;

			this.All12MonthsBox17ZipCode = aca1095C.All12MonthsBox17ZipCode;
			this.JanBox17ZipCode = aca1095C.JanBox17ZipCode;
			this.FebBox17ZipCode = aca1095C.FebBox17ZipCode;
			this.MarBox17ZipCode = aca1095C.MarBox17ZipCode;
			this.AprBox17ZipCode = aca1095C.AprBox17ZipCode;
			this.MayBox17ZipCode = aca1095C.MayBox17ZipCode;
			this.JunBox17ZipCode = aca1095C.JunBox17ZipCode;
			this.JulBox17ZipCode = aca1095C.JulBox17ZipCode;
			this.AugBox17ZipCode = aca1095C.AugBox17ZipCode;
			this.SepBox17ZipCode = aca1095C.SepBox17ZipCode;
			this.OctBox17ZipCode = aca1095C.OctBox17ZipCode;
			this.NovBox17ZipCode = aca1095C.NovBox17ZipCode;
			this.DecBox17ZipCode = aca1095C.DecBox17ZipCode;

			// Each dependent is wrapped in its own JSON model. A null Dependents list on the
			// source would throw here.
			foreach (Zenlavo.Model.Common.ACA1095_C_Dep item in aca1095C.Dependents)
			{
				this.Dependents.Add(new ACA1095_C_DepJsonModel(item));
			}
		}

		#region Class members

		/// <summary>
		/// Gets or sets if this as a record identifier.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// Gets or sets the specific personnel.
		/// </summary>
		[JsonProperty]
		public int PersonnelSeqNum { get; set; }

		/// <summary>
		/// Gets or sets the tax year.
		/// </summary>
		[JsonProperty]
		public string TaxYear { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the first name.
		/// </summary>
		[JsonProperty]
		public string FirstName { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the last name.
		/// </summary>
		[JsonProperty]
		public string LastName { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the SSN.
		/// </summary>
		[JsonProperty]
		public string SSN { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the address.
		/// </summary>
		[JsonProperty]
		public string Address { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the city.
		/// </summary>
		[JsonProperty]
		public string City { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		[JsonProperty]
		public string State { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the zip.
		/// </summary>
		[JsonProperty]
		public string Zip { get; set; } = string.Empty;

		#region Line 11: Plan start month

		/// <summary>
		/// Gets or sets the age of the personnel.
		/// </summary>
		[JsonProperty]
		public byte Age { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for all 12 months.
		/// </summary>
		[JsonProperty]
		public bool All12Months { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for January.
		/// </summary>
		[JsonProperty]
		public bool January { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for February.
		/// </summary>
		[JsonProperty]
		public bool February { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for March.
		/// </summary>
		[JsonProperty]
		public bool March { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for April.
		/// </summary>
		[JsonProperty]
		public bool April { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for May.
		/// </summary>
		[JsonProperty]
		public bool May { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for June.
		/// </summary>
		[JsonProperty]
		public bool June { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for July.
		/// </summary>
		[JsonProperty]
		public bool July { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for August.
		/// </summary>
		[JsonProperty]
		public bool August { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for September.
		/// </summary>
		[JsonProperty]
		public bool September { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for October.
		/// </summary>
		[JsonProperty]
		public bool October { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for November.
		/// </summary>
		[JsonProperty]
		public bool November { get; set; }

		/// <summary>
		/// Gets or sets if they were enrolled in health coverage for December.
		/// </summary>
		[JsonProperty]
		public bool December { get; set; }

		/// <summary>
		/// Gets or sets the month the plan begins.
		/// </summary>
		[JsonProperty]
		public string PlanStartMonth { get; set; } = string.Empty;

		#endregion Line 11: Plan start month

		#region Line 12: Is coverage left

		/// <summary>
		/// Gets or sets if the employee/dependent enrollment” box was checked and does NOT have an offer of coverage was indicated.
		/// </summary>
		[JsonProperty]
		public bool IsCoveredIndividual { get; set; }

		#endregion Line 12: Is coverage left

		#region Line 14: Qualified Offer Code

		/// <summary>
		/// Gets or sets the Box 14 Code for all 12 months.
		/// </summary>
		[JsonProperty]
		public string All12MonthsBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for January.
		/// </summary>
		[JsonProperty]
		public string JanBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for February.
		/// </summary>
		[JsonProperty]
		public string FebBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for March.
		/// </summary>
		[JsonProperty]
		public string MarBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for April.
		/// </summary>
		[JsonProperty]
		public string AprBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for May.
		/// </summary>
		[JsonProperty]
		public string MayBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for June.
		/// </summary>
		[JsonProperty]
		public string JunBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for July.
		/// </summary>
		[JsonProperty]
		public string JulBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for August.
		/// </summary>
		[JsonProperty]
		public string AugBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for September.
		/// </summary>
		[JsonProperty]
		public string SepBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for October.
		/// </summary>
		[JsonProperty]
		public string OctBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for November.
		/// </summary>
		[JsonProperty]
		public string NovBox14Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 14 Code for December.
		/// </summary>
		[JsonProperty]
		public string DecBox14Code { get; set; } = string.Empty;

		#endregion Line 14: Qualified Offer Code

		#region Line 15: Employee contribution

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for all 12 months.
		/// </summary>
		[JsonProperty]
		public double All12MonthsBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for January.
		/// </summary>
		[JsonProperty]
		public double JanBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for February.
		/// </summary>
		[JsonProperty]
		public double FebBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for March.
		/// </summary>
		[JsonProperty]
		public double MarBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for April.
		/// </summary>
		[JsonProperty]
		public double AprBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for May.
		/// </summary>
		[JsonProperty]
		public double MayBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for June.
		/// </summary>
		[JsonProperty]
		public double JunBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for July.
		/// </summary>
		[JsonProperty]
		public double JulBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for August.
		/// </summary>
		[JsonProperty]
		public double AugBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for September.
		/// </summary>
		[JsonProperty]
		public double SepBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for October.
		/// </summary>
		[JsonProperty]
		public double OctBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for November.
		/// </summary>
		[JsonProperty]
		public double NovBox15Contributions { get; set; }

		/// <summary>
		/// Gets or sets the Box 15 contribution amount for December.
		/// </summary>
		[JsonProperty]
		public double DecBox15Contributions { get; set; }

		#endregion Line 15: Employee contribution

		#region Line 16: Section 4980H

		/// <summary>
		/// Gets or sets the Box 16 Code for all 12 months.
		/// </summary>
		[JsonProperty]
		public string All12MonthsBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for January.
		/// </summary>
		[JsonProperty]
		public string JanBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for February.
		/// </summary>
		[JsonProperty]
		public string FebBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for March.
		/// </summary>
		[JsonProperty]
		public string MarBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for April.
		/// </summary>
		[JsonProperty]
		public string AprBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for May.
		/// </summary>
		[JsonProperty]
		public string MayBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for June.
		/// </summary>
		[JsonProperty]
		public string JunBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for July.
		/// </summary>
		[JsonProperty]
		public string JulBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for August.
		/// </summary>
		[JsonProperty]
		public string AugBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for September.
		/// </summary>
		[JsonProperty]
		public string SepBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for October.
		/// </summary>
		[JsonProperty]
		public string OctBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for November.
		/// </summary>
		[JsonProperty]
		public string NovBox16Code { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 16 Code for December.
		/// </summary>
		[JsonProperty]
		public string DecBox16Code { get; set; } = string.Empty;

		#endregion Line 16: Section 4980H

		#region Line 17: ZIP code

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for all 12 months.
		/// </summary>
		[JsonProperty]
		public string All12MonthsBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for January.
		/// </summary>
		[JsonProperty]
		public string JanBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for February.
		/// </summary>
		[JsonProperty]
		public string FebBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for March.
		/// </summary>
		[JsonProperty]
		public string MarBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for April.
		/// </summary>
		[JsonProperty]
		public string AprBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for May.
		/// </summary>
		[JsonProperty]
		public string MayBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for June.
		/// </summary>
		[JsonProperty]
		public string JunBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for July.
		/// </summary>
		[JsonProperty]
		public string JulBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for August.
		/// </summary>
		[JsonProperty]
		public string AugBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for September.
		/// </summary>
		[JsonProperty]
		public string SepBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for October.
		/// </summary>
		[JsonProperty]
		public string OctBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for November.
		/// </summary>
		[JsonProperty]
		public string NovBox17ZipCode { get; set; } = string.Empty;

		/// <summary>
		/// Gets or sets the Box 17 ZIP code for December.
		/// </summary>
		[JsonProperty]
		public string DecBox17ZipCode { get; set; } = string.Empty;

		#endregion Line 17: ZIP code

		#region Line 18: Other Individuals Covered By Policy

		/// <summary>
		/// Gets or sets the dependents.
		/// </summary>
		[JsonProperty]
		public List<ACA1095_C_DepJsonModel> Dependents { get; set; } = new List<ACA1095_C_DepJsonModel>();

		#endregion Line 18: Other Individuals Covered By Policy

		#endregion Class members

		#region Public methods

		/// <summary>
		/// Generates the model class instance from the JSON object.
		/// </summary>
		/// <returns>The <see cref="Zenlavo.Model.Composite.AffordableCareAct1095C"/> class instance.</returns>
		public Zenlavo.Model.Composite.AffordableCareAct1095C GenerateModel()
		{
			// Reuses the stored record with this SeqNum when there is one. Otherwise it starts
			// from a fresh instance.
			Zenlavo.Model.Composite.AffordableCareAct1095C affordableCareAct1095C = Zenlavo.Model.Composite.AffordableCareAct1095C.Get(this.SeqNum); // Try to use existing if available.
			if (affordableCareAct1095C == null)
			{
				affordableCareAct1095C = new Zenlavo.Model.Composite.AffordableCareAct1095C();
			}

			// Every field is overwritten from this object, even on a stored record. An omitted
			// JSON property therefore writes its default (empty string, 0 or false) over the
			// stored value instead of keeping it.
			affordableCareAct1095C.SeqNum = this.SeqNum;
			affordableCareAct1095C.PersonnelSeqNum = this.PersonnelSeqNum;
			affordableCareAct1095C.TaxYear = this.TaxYear;
			affordableCareAct1095C.FirstName = this.FirstName;
			affordableCareAct1095C.LastName = this.LastName;
			affordableCareAct1095C.SSN = this.SSN;
			affordableCareAct1095C.Address = this.Address;
			affordableCareAct1095C.City = this.City;
			affordableCareAct1095C.State = this.State;
			affordableCareAct1095C.Zip = this.Zip;
			affordableCareAct1095C.Age = this.Age;
			affordableCareAct1095C.All12Months = this.All12Months;
			affordableCareAct1095C.January = this.January;
			affordableCareAct1095C.February = this.February;
			affordableCareAct1095C.March = this.March;
			affordableCareAct1095C.April = this.April;
			affordableCareAct1095C.May = this.May;
			affordableCareAct1095C.June = this.June;
			affordableCareAct1095C.July = this.July;
			affordableCareAct1095C.August = this.August;
			affordableCareAct1095C.September = this.September;
			affordableCareAct1095C.October = this.October;
			affordableCareAct1095C.November = this.November;
			affordableCareAct1095C.December = this.December;
			affordableCareAct1095C.PlanStartMonth = this.PlanStartMonth;
			affordableCareAct1095C.IsCoveredIndividual = this.IsCoveredIndividual;

			affordableCareAct1095C.All12MonthsBox14Code = this.All12MonthsBox14Code;
			affordableCareAct1095C.JanBox14Code = this.JanBox14Code;
			affordableCareAct1095C.FebBox14Code = this.FebBox14Code;
			affordableCareAct1095C.MarBox14Code = this.MarBox14Code;
			affordableCareAct1095C.AprBox14Code = this.AprBox14Code;
			affordableCareAct1095C.MayBox14Code = this.MayBox14Code;
			affordableCareAct1095C.JunBox14Code = this.JunBox14Code;
			affordableCareAct1095C.JulBox14Code = this.JulBox14Code;
			affordableCareAct1095C.AugBox14Code = this.AugBox14Code;
			affordableCareAct1095C.SepBox14Code = this.SepBox14Code;
			affordableCareAct1095C.OctBox14Code = this.OctBox14Code;
			affordableCareAct1095C.NovBox14Code = this.NovBox14Code;
			affordableCareAct1095C.DecBox14Code = this.DecBox14Code;

			affordableCareAct1095C.All12MonthsBox15Contributions = this.All12MonthsBox15Contributions;
			affordableCareAct1095C.JanBox15Contributions = this.JanBox15Contributions;
			affordableCareAct1095C.FebBox15Contributions = this.FebBox15Contributions;
			affordableCareAct1095C.MarBox15Contributions = this.MarBox15Contributions;
			affordableCareAct1095C.AprBox15Contributions = this.AprBox15Contributions;
			affordableCareAct1095C.MayBox15Contributions = this.MayBox15Contributions;
			affordableCareAct1095C.JunBox15Contributions = this.JunBox15Contributions;
			affordableCareAct1095C.JulBox15Contributions = this.JulBox15Contributions;
			affordableCareAct1095C.AugBox15Contributions = this.AugBox15Contributions;
			affordableCareAct1095C.SepBox15Contributions = this.SepBox15Contributions;
			affordableCareAct1095C.OctBox15Contributions = this.OctBox15Contributions;
			affordableCareAct1095C.NovBox15Contributions = this.NovBox15Contributions;
			affordableCareAct1095C.DecBox15Contributions = this.DecBox15Contributions;

			affordableCareAct1095C.All12MonthsBox16Code = this.All12MonthsBox16Code;
			affordableCareAct1095C.JanBox16Code = this.JanBox16Code;
			affordableCareAct1095C.FebBox16Code = this.FebBox16Code;
			affordableCareAct1095C.MarBox16Code = this.MarBox16Code;
			affordableCareAct1095C.AprBox16Code = this.AprBox16Code;
			affordableCareAct1095C.MayBox16Code = this.MayBox16Code;
			affordableCareAct1095C.JunBox16Code = this.JunBox16Code;
			affordableCareAct1095C.JulBox16Code = this.JulBox16Code;
			affordableCareAct1095C.AugBox16Code = this.AugBox16Code;
			affordableCareAct1095C.SepBox16Code = this.SepBox16Code;
			affordableCareAct1095C.OctBox16Code = this.OctBox16Code;
			affordableCareAct1095C.NovBox16Code = this.NovBox16Code;
			affordableCareAct1095C.DecBox16Code = this.DecBox16Code;

			affordableCareAct1095C.All12MonthsBox17ZipCode = this.All12MonthsBox17ZipCode;
			affordableCareAct1095C.JanBox17ZipCode = this.JanBox17ZipCode;
			affordableCareAct1095C.FebBox17ZipCode = this.FebBox17ZipCode;
			affordableCareAct1095C.MarBox17ZipCode = this.MarBox17ZipCode;
			affordableCareAct1095C.AprBox17ZipCode = this.AprBox17ZipCode;
			affordableCareAct1095C.MayBox17ZipCode = this.MayBox17ZipCode;
			affordableCareAct1095C.JunBox17ZipCode = this.JunBox17ZipCode;
			affordableCareAct1095C.JulBox17ZipCode = this.JulBox17ZipCode;
			affordableCareAct1095C.AugBox17ZipCode = this.AugBox17ZipCode;
			affordableCareAct1095C.SepBox17ZipCode = this.SepBox17ZipCode;
			affordableCareAct1095C.OctBox17ZipCode = this.OctBox17ZipCode;
			affordableCareAct1095C.NovBox17ZipCode = this.NovBox17ZipCode;
			affordableCareAct1095C.DecBox17ZipCode = this.DecBox17ZipCode;

			// Dependents are replaced, not merged. An empty list removes all stored dependents
			// from the returned model.
			affordableCareAct1095C.Dependents = new List<Zenlavo.Model.Common.ACA1095_C_Dep>();
			foreach (ACA1095_C_DepJsonModel item in this.Dependents)
			{
				affordableCareAct1095C.Dependents.Add(item.GenerateModel());
			}

			return affordableCareAct1095C;
		}

		#endregion Public methods

	}
}
