using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
	/// <summary>
	/// JSON Model which represents the Database ACA Table
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class ACA1095_CJsonModel {

		/// <summary>
		/// Initializes all values to their defaults; used for JSON converting
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private ACA1095_CJsonModel() {
			// Deserialization starts from these defaults: text fields begin as empty strings,
			// numbers as zero, month flags as false and the audit timestamps as null, so
			// properties left out of the JSON keep these values.
			SysRefNum = 0; TaxYear = ""; SeqNum = 0;
			FirstName = ""; LastName = ""; SS_Number = ""; Address = ""; City = ""; State = ""; Zip = "";
			Age = 0;
			All12Months = false; January = false; February = false; March = false; April = false; May = false; June = false;
			July = false; August = false; September = false; October = false; November = false; December = false;
			PlanStartMonth = "";
			CoveredIndividuals = false;
			All12Months14 = ""; Jan14 = ""; Feb14 = ""; Mar14 = ""; Apr14 = ""; May14 = ""; Jun14 = "";
			Jul14 = ""; Aug14 = ""; Sep14 = ""; Oct14 = ""; Nov14 = ""; Dec14 = "";
			// This group is numeric while the groups before and after it hold text, so its default
			// is zero rather than an empty string.
			All12Months15 = 0; Jan15 = 0; Feb15 = 0; Mar15 = 0; Apr15 = 0; May15 = 0; Jun15 = 0;
			Jul15 = 0; Aug15 = 0; Sep15 = 0; Oct15 = 0; Nov15 = 0; Dec15 = 0;
			All12Months16 = ""; Jan16 = ""; Feb16 = ""; Mar16 = ""; Apr16 = ""; May16 = ""; Jun16 = "";
			Jul16 = ""; Aug16 = ""; Sep16 = ""; Oct16 = ""; Nov16 = ""; Dec16 = "";
			All12Months17 = ""; Jan17 = ""; Feb17 = ""; Mar17 = ""; Apr17 = ""; May17 = ""; Jun17 = "";
			Jul17 = ""; Aug17 = ""; Sep17 = ""; Oct17 = ""; Nov17 = ""; Dec17 = "";
			// The two timestamps are nullable, so a record that was never saved can say so with
			// null instead of a placeholder date.
			InsertedBy = ""; InsertedDateTime = null; LastChangedBy = ""; LastChangedDateTime = null;
		}

		/// <summary>
		/// Given an ACA1095_C entity, converts to the JSON Object
		/// </summary>
		/// <param name="aca1095_c"></param>
		public ACA1095_CJsonModel(ACA1095_C aca1095_c) : this() {
			// A null entity leaves every field at the defaults set by the private constructor
			// instead of throwing, so callers get a blank model back.
			if (aca1095_c != null) {
				SysRefNum = aca1095_c.SysRefNum; TaxYear= aca1095_c.TaxYear; SeqNum= aca1095_c.SeqNum;
				FirstName= aca1095_c.FirstName; LastName= aca1095_c.LastName; SS_Number= aca1095_c.SS_Number;
				Address= aca1095_c.Address; City= aca1095_c.City; State= aca1095_c.State; Zip= aca1095_c.Zip;
				Age= aca1095_c.Age;
				All12Months= aca1095_c.All12Months; January= aca1095_c.January; February= aca1095_c.February; March= aca1095_c.March; April= aca1095_c.April; May= aca1095_c.May; June= aca1095_c.June; 
				July= aca1095_c.July; August= aca1095_c.August; September= aca1095_c.September; October= aca1095_c.October; November= aca1095_c.November; December= aca1095_c.December; 
				PlanStartMonth= aca1095_c.PlanStartMonth;
				CoveredIndividuals= aca1095_c.CoveredIndividuals;
				// Each month group is copied as a full set of thirteen values, the all-year value
				// and then January through December, so a column added to one group must be added
				// here, in the private constructor and in GenerateModel together.
				All12Months14= aca1095_c.All12Months14; Jan14= aca1095_c.Jan14; Feb14= aca1095_c.Feb14; Mar14= aca1095_c.Mar14; Apr14= aca1095_c.Apr14; May14= aca1095_c.May14; Jun14= aca1095_c.Jun14; 
				Jul14= aca1095_c.Jul14; Aug14= aca1095_c.Aug14; Sep14= aca1095_c.Sep14; Oct14= aca1095_c.Oct14; Nov14= aca1095_c.Nov14; Dec14= aca1095_c.Dec14; 
				All12Months15= aca1095_c.All12Months15; Jan15= aca1095_c.Jan15; Feb15= aca1095_c.Feb15; Mar15= aca1095_c.Mar15; Apr15= aca1095_c.Apr15; May15= aca1095_c.May15; Jun15= aca1095_c.Jun15; 
				Jul15= aca1095_c.Jul15; Aug15= aca1095_c.Aug15; Sep15= aca1095_c.Sep15; Oct15= aca1095_c.Oct15; Nov15= aca1095_c.Nov15; Dec15= aca1095_c.Dec15; 
				All12Months16= aca1095_c.All12Months16; Jan16= aca1095_c.Jan16; Feb16= aca1095_c.Feb16; Mar16= aca1095_c.Mar16; Apr16= aca1095_c.Apr16; May16= aca1095_c.May16; Jun16= aca1095_c.Jun16; 
				Jul16= aca1095_c.Jul16; Aug16= aca1095_c.Aug16; Sep16= aca1095_c.Sep16; Oct16= aca1095_c.Oct16; Nov16= aca1095_c.Nov16; Dec16= aca1095_c.Dec16; 
				All12Months17= aca1095_c.All12Months17; Jan17= aca1095_c.Jan17; Feb17= aca1095_c.Feb17; Mar17= aca1095_c.Mar17; Apr17= aca1095_c.Apr17; May17= aca1095_c.May17; Jun17= aca1095_c.Jun17; 
				Jul17= aca1095_c.Jul17; Aug17= aca1095_c.Aug17; Sep17= aca1095_c.Sep17; Oct17= aca1095_c.Oct17; Nov17= aca1095_c.Nov17; Dec17= aca1095_c.Dec17; 
				// The audit fields are carried across as they stand, so whatever the entity held
				// for who inserted or last changed it goes out in the JSON unchanged.
				InsertedBy= aca1095_c.InsertedBy; InsertedDateTime= aca1095_c.InsertedDateTime;
				LastChangedBy= aca1095_c.LastChangedBy; LastChangedDateTime= aca1095_c.LastChangedDateTime;
			}
		}

		/// <summary>
		/// <see cref="ACA1095_C.SysRefNum"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public int SysRefNum { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.TaxYear"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string TaxYear { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.SeqNum"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.FirstName"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string FirstName { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.LastName"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string LastName { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.SS_Number"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string SS_Number { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Address"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Address { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.City"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string City { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.State"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string State { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Zip"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Zip { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Age"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public byte Age { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.All12Months"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool All12Months { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.January"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool January { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.February"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool February { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.March"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool March { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.April"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool April { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.May"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool May { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.June"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool June { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.July"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool July { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.August"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool August { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.September"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool September { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.October"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool October { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.November"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool November { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.December"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool December { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.PlanStartMonth"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string PlanStartMonth { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.CoveredIndividuals"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool CoveredIndividuals { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.All12Months14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string All12Months14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jan14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jan14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Feb14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Feb14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Mar14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Mar14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Apr14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Apr14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.May14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string May14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jun14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jun14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jul14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jul14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Aug14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Aug14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Sep14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Sep14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Oct14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Oct14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Nov14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Nov14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Dec14"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Dec14 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.All12Months15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double All12Months15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jan15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Jan15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Feb15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Feb15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Mar15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Mar15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Apr15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Apr15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.May15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double May15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jun15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Jun15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jul15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Jul15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Aug15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Aug15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Sep15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Sep15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Oct15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Oct15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Nov15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Nov15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Dec15"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public double Dec15 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.All12Months16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string All12Months16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jan16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jan16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Feb16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Feb16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Mar16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Mar16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Apr16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Apr16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.May16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string May16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jun16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jun16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jul16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jul16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Aug16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Aug16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Sep16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Sep16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Oct16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Oct16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Nov16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Nov16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Dec16"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Dec16 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.All12Months17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string All12Months17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jan17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jan17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Feb17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Feb17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Mar17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Mar17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Apr17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Apr17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.May17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string May17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jun17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jun17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Jul17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Jul17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Aug17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Aug17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Sep17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Sep17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Oct17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Oct17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Nov17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Nov17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.Dec17"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string Dec17 { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.InsertedBy"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.InsertedDateTime"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.LastChangedBy"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string LastChangedBy { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C.LastChangedDateTime"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Creates an entity from this data
		/// </summary>
		/// <returns></returns>
		public ACA1095_C GenerateModel() {
			// An existing record with this SysRefNum is loaded and overwritten, so the result
			// updates that row; when none is found a new entity is filled in. A SysRefNum of zero
			// from an unset model still goes through this lookup.
			var model = ACA1095_C.Get(SysRefNum) ?? new ACA1095_C();

			// Every field is written back, including empty strings and zeros, so a property left
			// out of the incoming JSON clears the stored value rather than keeping it.
			model.SysRefNum = SysRefNum; model.TaxYear = TaxYear; model.SeqNum = SeqNum;
			model.FirstName = FirstName; model.LastName = LastName; model.SS_Number = SS_Number;
			model.Address = Address; model.City = City; model.State = State; model.Zip = Zip;
			model.Age = Age;
			model.All12Months = All12Months; model.January = January; model.February = February; model.March = March; model.April = April; model.May = May; model.June = June;
			model.July = July; model.August = August; model.September = September; model.October = October; model.November = November; model.December = December;
			model.PlanStartMonth = PlanStartMonth;
			model.CoveredIndividuals = CoveredIndividuals;
			model.All12Months14 = All12Months14; model.Jan14 = Jan14; model.Feb14 = Feb14; model.Mar14 = Mar14; model.Apr14 = Apr14; model.May14 = May14; model.Jun14 = Jun14;
			model.Jul14 = Jul14; model.Aug14 = Aug14; model.Sep14 = Sep14; model.Oct14 = Oct14; model.Nov14 = Nov14; model.Dec14 = Dec14;
			model.All12Months15 = All12Months15; model.Jan15 = Jan15; model.Feb15 = Feb15; model.Mar15 = Mar15; model.Apr15 = Apr15; model.May15 = May15; model.Jun15 = Jun15;
			model.Jul15 = Jul15; model.Aug15 = Aug15; model.Sep15 = Sep15; model.Oct15 = Oct15; model.Nov15 = Nov15; model.Dec15 = Dec15;
			model.All12Months16 = All12Months16; model.Jan16 = Jan16; model.Feb16 = Feb16; model.Mar16 = Mar16; model.Apr16 = Apr16; model.May16 = May16; model.Jun16 = Jun16;
			model.Jul16 = Jul16; model.Aug16 = Aug16; model.Sep16 = Sep16; model.Oct16 = Oct16; model.Nov16 = Nov16; model.Dec16 = Dec16;
			model.All12Months17 = All12Months17; model.Jan17 = Jan17; model.Feb17 = Feb17; model.Mar17 = Mar17; model.Apr17 = Apr17; model.May17 = May17; model.Jun17 = Jun17;
			model.Jul17 = Jul17; model.Aug17 = Aug17; model.Sep17 = Sep17; model.Oct17 = Oct17; model.Nov17 = Nov17; model.Dec17 = Dec17;
			// The audit fields come from the JSON as sent; nothing here stamps the current user or
			// time.
			model.InsertedBy = InsertedBy; model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy; model.LastChangedDateTime = LastChangedDateTime;

			return model;
		}

		/// <summary>
		/// Creates a "ACA1095_CJsonModel" description
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			// The text is fixed and carries no field values, so log lines that use it cannot tell
			// two records apart.
			return "ACA1095_CJsonModel";
		}

		/// <summary>
		/// Test for Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj) {
			// Only SysRefNum is compared, so two models for the same record count as equal even
			// when every other field differs. Two unsaved models that both still hold the default
			// zero are also equal.
			return (obj != null) && (obj is ACA1095_CJsonModel) && ((ACA1095_CJsonModel)obj).SysRefNum == this.SysRefNum;
		}

		/// <summary>
		/// Returns a hash code
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode() {
			// The hash uses the same single key as Equals, so both must change together or hashed
			// collections will stop finding matches.
			return this.SysRefNum.GetHashCode();
		}


		/// <summary>
		/// Converts a list of data models into their JSON equivalent
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static List<ACA1095_CJsonModel> ToJsonModel(List<ACA1095_C> models) {
			// A null input list gives back an empty list, never null, so callers can loop over the
			// result straight away.
			var jsonModels = new List<ACA1095_CJsonModel>();

			if (models != null) {
				foreach (var model in models) {
					// A null item inside the list still produces an entry, a model left at its
					// defaults, so the output always has as many items as the input.
					jsonModels.Add(new ACA1095_CJsonModel(model));
				}
			}

			return jsonModels;
		}
	}
}
