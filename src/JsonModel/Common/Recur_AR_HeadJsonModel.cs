/*
 * Converts a Recur_AR_Head model object into a flat JSON-serializable shape and back, using
 * Newtonsoft.Json attributes. The constructor that takes a model copies every property onto this
 * object. GenerateModel goes the other way: it loads the stored record for SeqNum, or starts a new
 * one, and overwrites every property from this object. Both directions pass the two telephone
 * fields through JsonHelper, and every Date-typed property is read and written through
 * ZenlavoDateConverter. Equality and hashing use SeqNum alone, and ToJsonModel wraps a whole list
 * of models at once.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	/// With no arguments, JsonObject keeps Newtonsoft.Json's default opt-out member serialization,
	/// so the public properties below would be written even without their JsonProperty attributes;
	/// the overridden methods are never serialized.
	/// </summary>
	[JsonObject]
	public class Recur_AR_HeadJsonModel
	{
		/// <summary>
		/// This constructor is private, so the JsonConstructor attribute is what lets
		/// Newtonsoft.Json use it when deserializing. The deserializer then sets only the
		/// properties present in the incoming JSON. The model-based constructor also chains to it
		/// through this(), so every instance starts from the same defaults.
		/// </summary>
		[JsonConstructor]
		Recur_AR_HeadJsonModel()
		{
			// The defaults are empty strings for text, zero for numbers, false for flags and null
			// for dates. A property missing from incoming JSON keeps this value, which
			// GenerateModel later copies onto the stored record.
			SeqNum = 0;
			Inv_Num = "";
			Inv_Type = "";
			Inv_Date = null;
			Del_Date = null;
			Billing_Date = null;
			Exp_Date = null;
			Date_Paid = null;
			DateEntered = null;
			Cust_Name = "";
			Cust_Addr1 = "";
			Cust_Addr2 = "";
			Cust_City = "";
			Cust_State = "";
			Cust_Zip = "";
			Cust_County = "";
			CustPONum = "";
			Telephone1 = "";
			Job_Name = "";
			JobAddr1 = "";
			JobAddr2 = "";
			Job_City = "";
			Job_State = "";
			Job_Zip = "";
			Job_County = "";
			Telephone2 = "";
			JobNumber = "";
			Job_Type = 0;
			Mat_Only = 0;
			Labor = 0;
			MiscCharge = 0;
			CC_Tax = 0;
			MiscTax = 0;
			Inv_Total = 0;
			Grand_Inv_Total = 0;
			Disc_Rate = 0;
			Disc_Amt = 0;
			Tot_FC_Charge = 0;
			FC_Current = 0;
			Tot_Pay = 0;
			Balance = 0;
			Control_Num = "";
			Orig_Inv_Type = "";
			PrevHead = 0;
			NextHead = 0;
			Incl_CM = false;
			Incl_Add_On = false;
			Terms = "";
			Tax_Status = "";
			PartialBill = false;
			OrigPBDate = null;
			PBDate = null;
			PBSeqNum = 0;
			PerRetainage = 0;
			RetainageTerms = 0;
			RetainageBilled = false;
			InvPrtDate = null;
			CustSeqNum = 0;
			Salesman1 = "";
			Salesman2 = "";
			Hold = false;
			MeasureDate = null;
			RecDescSeq = 0;
			Store = 0;
			CC_RefNo = "";
			CC_ExpDate = null;
			CC_CVV = "";
			SalesRepLocked = false;
			Phase = "";
			Tract = "";
			Block = "";
			Lot = "";
			Email = "";
			AdSource = 0;
			TaxStatusLocked = false;
			OrderType = 0;
			ServiceType = 0;
			ContractType = 0;
			ShipToLocked = false;
			CommSplitPerc = 0;
			CC_BillAddr1 = "";
			CC_Zip = "";
			InsertedBy = "";
			// InsertedDateTime and LastChangedDateTime are nullable DateTime values rather than
			// Date, so they default to null and are handled by Newtonsoft.Json's own date
			// handling, not the custom converter.
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			TokenSeqNum = 0;
			IHF_UseInHouseFinance = false;
			IHF_Inv_Num = "";
			IHF_NumOfPayments = 0;
			IHF_PaymentsRemaining = 0;
			IHF_Amount = 0;
			LockTax = false;
		}

		/// <summary>
		/// This constructor builds the JSON shape from a loaded model by copying each property
		/// one-to-one. Because it runs this() first, passing null produces an object that still
		/// carries every default, for example SeqNum 0 and Cust_Name "".
		/// </summary>
		public Recur_AR_HeadJsonModel(Zenlavo.Model.Common.Recur_AR_Head recur_ar_head)
			: this()
		{
			// When the argument is null, this guard skips all copying, so no property is read from
			// a null reference.
			if(recur_ar_head != null)
			{
				SeqNum = recur_ar_head.SeqNum;
				Inv_Num = recur_ar_head.Inv_Num;
				Inv_Type = recur_ar_head.Inv_Type;
				Inv_Date = recur_ar_head.Inv_Date;
				Del_Date = recur_ar_head.Del_Date;
				Billing_Date = recur_ar_head.Billing_Date;
				Exp_Date = recur_ar_head.Exp_Date;
				Date_Paid = recur_ar_head.Date_Paid;
				DateEntered = recur_ar_head.DateEntered;
				Cust_Name = recur_ar_head.Cust_Name;
				Cust_Addr1 = recur_ar_head.Cust_Addr1;
				Cust_Addr2 = recur_ar_head.Cust_Addr2;
				Cust_City = recur_ar_head.Cust_City;
				Cust_State = recur_ar_head.Cust_State;
				Cust_Zip = recur_ar_head.Cust_Zip;
				Cust_County = recur_ar_head.Cust_County;
				CustPONum = recur_ar_head.CustPONum;
				// Telephone1 and Telephone2 are the only properties that are transformed instead
				// of copied directly. GenerateModel applies JsonHelper.TelephoneFromJson to the
				// same two fields, so a change to either conversion needs the matching change on
				// the other side.
				Telephone1 = JsonHelper.TelephoneToJson(recur_ar_head.Telephone1);
				Job_Name = recur_ar_head.Job_Name;
				JobAddr1 = recur_ar_head.JobAddr1;
				JobAddr2 = recur_ar_head.JobAddr2;
				Job_City = recur_ar_head.Job_City;
				Job_State = recur_ar_head.Job_State;
				Job_Zip = recur_ar_head.Job_Zip;
				Job_County = recur_ar_head.Job_County;
				Telephone2 = JsonHelper.TelephoneToJson(recur_ar_head.Telephone2);
				JobNumber = recur_ar_head.JobNumber;
				Job_Type = recur_ar_head.Job_Type;
				Mat_Only = recur_ar_head.Mat_Only;
				Labor = recur_ar_head.Labor;
				MiscCharge = recur_ar_head.MiscCharge;
				CC_Tax = recur_ar_head.CC_Tax;
				MiscTax = recur_ar_head.MiscTax;
				Inv_Total = recur_ar_head.Inv_Total;
				Grand_Inv_Total = recur_ar_head.Grand_Inv_Total;
				Disc_Rate = recur_ar_head.Disc_Rate;
				Disc_Amt = recur_ar_head.Disc_Amt;
				Tot_FC_Charge = recur_ar_head.Tot_FC_Charge;
				FC_Current = recur_ar_head.FC_Current;
				Tot_Pay = recur_ar_head.Tot_Pay;
				Balance = recur_ar_head.Balance;
				Control_Num = recur_ar_head.Control_Num;
				Orig_Inv_Type = recur_ar_head.Orig_Inv_Type;
				PrevHead = recur_ar_head.PrevHead;
				NextHead = recur_ar_head.NextHead;
				Incl_CM = recur_ar_head.Incl_CM;
				Incl_Add_On = recur_ar_head.Incl_Add_On;
				Terms = recur_ar_head.Terms;
				Tax_Status = recur_ar_head.Tax_Status;
				PartialBill = recur_ar_head.PartialBill;
				OrigPBDate = recur_ar_head.OrigPBDate;
				PBDate = recur_ar_head.PBDate;
				PBSeqNum = recur_ar_head.PBSeqNum;
				PerRetainage = recur_ar_head.PerRetainage;
				RetainageTerms = recur_ar_head.RetainageTerms;
				RetainageBilled = recur_ar_head.RetainageBilled;
				InvPrtDate = recur_ar_head.InvPrtDate;
				CustSeqNum = recur_ar_head.CustSeqNum;
				Salesman1 = recur_ar_head.Salesman1;
				Salesman2 = recur_ar_head.Salesman2;
				Hold = recur_ar_head.Hold;
				MeasureDate = recur_ar_head.MeasureDate;
				RecDescSeq = recur_ar_head.RecDescSeq;
				Store = recur_ar_head.Store;
				CC_RefNo = recur_ar_head.CC_RefNo;
				CC_ExpDate = recur_ar_head.CC_ExpDate;
				CC_CVV = recur_ar_head.CC_CVV;
				SalesRepLocked = recur_ar_head.SalesRepLocked;
				Phase = recur_ar_head.Phase;
				Tract = recur_ar_head.Tract;
				Block = recur_ar_head.Block;
				Lot = recur_ar_head.Lot;
				Email = recur_ar_head.Email;
				AdSource = recur_ar_head.AdSource;
				TaxStatusLocked = recur_ar_head.TaxStatusLocked;
				OrderType = recur_ar_head.OrderType;
				ServiceType = recur_ar_head.ServiceType;
				ContractType = recur_ar_head.ContractType;
				ShipToLocked = recur_ar_head.ShipToLocked;
				CommSplitPerc = recur_ar_head.CommSplitPerc;
				CC_BillAddr1 = recur_ar_head.CC_BillAddr1;
				CC_Zip = recur_ar_head.CC_Zip;
				InsertedBy = recur_ar_head.InsertedBy;
				InsertedDateTime = recur_ar_head.InsertedDateTime;
				LastChangedBy = recur_ar_head.LastChangedBy;
				LastChangedDateTime = recur_ar_head.LastChangedDateTime;
				TokenSeqNum = recur_ar_head.TokenSeqNum;
				IHF_UseInHouseFinance = recur_ar_head.IHF_UseInHouseFinance;
				IHF_Inv_Num = recur_ar_head.IHF_Inv_Num;
				IHF_NumOfPayments = recur_ar_head.IHF_NumOfPayments;
				IHF_PaymentsRemaining = recur_ar_head.IHF_PaymentsRemaining;
				IHF_Amount = recur_ar_head.IHF_Amount;
				LockTax = recur_ar_head.LockTax;
			}
		}

		/// <summary>
		/// SeqNum is the identity of this object. Equals and GetHashCode compare only this value,
		/// and GenerateModel passes it to Recur_AR_Head.Get to find the record to update.
		/// </summary>
		[JsonProperty]
		public int SeqNum
		{
			get;
			set;
		}

		[JsonProperty]
		public string Inv_Num
		{
			get;
			set;
		}

		[JsonProperty]
		public string Inv_Type
		{
			get;
			set;
		}

		/// <summary>
		/// Every property of type Date carries ZenlavoDateConverter, so its JSON text is produced
		/// and parsed by that converter rather than by Newtonsoft.Json's defaults. Date accepts
		/// null in the constructor, so these values may be absent.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Inv_Date
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Del_Date
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Billing_Date
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Exp_Date
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Date_Paid
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateEntered
		{
			get;
			set;
		}

		[JsonProperty]
		public string Cust_Name
		{
			get;
			set;
		}

		[JsonProperty]
		public string Cust_Addr1
		{
			get;
			set;
		}

		[JsonProperty]
		public string Cust_Addr2
		{
			get;
			set;
		}

		[JsonProperty]
		public string Cust_City
		{
			get;
			set;
		}

		[JsonProperty]
		public string Cust_State
		{
			get;
			set;
		}

		[JsonProperty]
		public string Cust_Zip
		{
			get;
			set;
		}

		[JsonProperty]
		public string Cust_County
		{
			get;
			set;
		}

		[JsonProperty]
		public string CustPONum
		{
			get;
			set;
		}

		/// <summary>
		/// This holds the output of JsonHelper.TelephoneToJson rather than the model's raw
		/// Telephone1 value.
		/// </summary>
		[JsonProperty]
		public string Telephone1
		{
			get;
			set;
		}

		[JsonProperty]
		public string Job_Name
		{
			get;
			set;
		}

		[JsonProperty]
		public string JobAddr1
		{
			get;
			set;
		}

		[JsonProperty]
		public string JobAddr2
		{
			get;
			set;
		}

		[JsonProperty]
		public string Job_City
		{
			get;
			set;
		}

		[JsonProperty]
		public string Job_State
		{
			get;
			set;
		}

		[JsonProperty]
		public string Job_Zip
		{
			get;
			set;
		}

		[JsonProperty]
		public string Job_County
		{
			get;
			set;
		}

		[JsonProperty]
		public string Telephone2
		{
			get;
			set;
		}

		[JsonProperty]
		public string JobNumber
		{
			get;
			set;
		}

		[JsonProperty]
		public int Job_Type
		{
			get;
			set;
		}

		[JsonProperty]
		public double Mat_Only
		{
			get;
			set;
		}

		[JsonProperty]
		public double Labor
		{
			get;
			set;
		}

		[JsonProperty]
		public double MiscCharge
		{
			get;
			set;
		}

		[JsonProperty]
		public double CC_Tax
		{
			get;
			set;
		}

		[JsonProperty]
		public double MiscTax
		{
			get;
			set;
		}

		[JsonProperty]
		public double Inv_Total
		{
			get;
			set;
		}

		[JsonProperty]
		public double Grand_Inv_Total
		{
			get;
			set;
		}

		[JsonProperty]
		public double Disc_Rate
		{
			get;
			set;
		}

		[JsonProperty]
		public double Disc_Amt
		{
			get;
			set;
		}

		[JsonProperty]
		public double Tot_FC_Charge
		{
			get;
			set;
		}

		[JsonProperty]
		public double FC_Current
		{
			get;
			set;
		}

		[JsonProperty]
		public double Tot_Pay
		{
			get;
			set;
		}

		[JsonProperty]
		public double Balance
		{
			get;
			set;
		}

		[JsonProperty]
		public string Control_Num
		{
			get;
			set;
		}

		[JsonProperty]
		public string Orig_Inv_Type
		{
			get;
			set;
		}

		/// <summary>
		/// PrevHead and NextHead are copied as plain integers in both directions; nothing here
		/// looks up or checks the records they refer to.
		/// </summary>
		[JsonProperty]
		public int PrevHead
		{
			get;
			set;
		}

		[JsonProperty]
		public int NextHead
		{
			get;
			set;
		}

		[JsonProperty]
		public bool Incl_CM
		{
			get;
			set;
		}

		[JsonProperty]
		public bool Incl_Add_On
		{
			get;
			set;
		}

		[JsonProperty]
		public string Terms
		{
			get;
			set;
		}

		[JsonProperty]
		public string Tax_Status
		{
			get;
			set;
		}

		[JsonProperty]
		public bool PartialBill
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date OrigPBDate
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PBDate
		{
			get;
			set;
		}

		[JsonProperty]
		public int PBSeqNum
		{
			get;
			set;
		}

		[JsonProperty]
		public double PerRetainage
		{
			get;
			set;
		}

		[JsonProperty]
		public int RetainageTerms
		{
			get;
			set;
		}

		[JsonProperty]
		public bool RetainageBilled
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date InvPrtDate
		{
			get;
			set;
		}

		[JsonProperty]
		public int CustSeqNum
		{
			get;
			set;
		}

		[JsonProperty]
		public string Salesman1
		{
			get;
			set;
		}

		[JsonProperty]
		public string Salesman2
		{
			get;
			set;
		}

		[JsonProperty]
		public bool Hold
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date MeasureDate
		{
			get;
			set;
		}

		[JsonProperty]
		public int RecDescSeq
		{
			get;
			set;
		}

		[JsonProperty]
		public int Store
		{
			get;
			set;
		}

		[JsonProperty]
		public string CC_RefNo
		{
			get;
			set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date CC_ExpDate
		{
			get;
			set;
		}

		[JsonProperty]
		public string CC_CVV
		{
			get;
			set;
		}

		[JsonProperty]
		public bool SalesRepLocked
		{
			get;
			set;
		}

		[JsonProperty]
		public string Phase
		{
			get;
			set;
		}

		[JsonProperty]
		public string Tract
		{
			get;
			set;
		}

		[JsonProperty]
		public string Block
		{
			get;
			set;
		}

		[JsonProperty]
		public string Lot
		{
			get;
			set;
		}

		[JsonProperty]
		public string Email
		{
			get;
			set;
		}

		[JsonProperty]
		public int AdSource
		{
			get;
			set;
		}

		[JsonProperty]
		public bool TaxStatusLocked
		{
			get;
			set;
		}

		[JsonProperty]
		public int OrderType
		{
			get;
			set;
		}

		[JsonProperty]
		public int ServiceType
		{
			get;
			set;
		}

		[JsonProperty]
		public int ContractType
		{
			get;
			set;
		}

		[JsonProperty]
		public bool ShipToLocked
		{
			get;
			set;
		}

		[JsonProperty]
		public double CommSplitPerc
		{
			get;
			set;
		}

		[JsonProperty]
		public string CC_BillAddr1
		{
			get;
			set;
		}

		[JsonProperty]
		public string CC_Zip
		{
			get;
			set;
		}

		[JsonProperty]
		public string InsertedBy
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike the Date properties, this one has no JsonConverter attribute.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime
		{
			get;
			set;
		}

		[JsonProperty]
		public string LastChangedBy
		{
			get;
			set;
		}

		[JsonProperty]
		public DateTime? LastChangedDateTime
		{
			get;
			set;
		}

		[JsonProperty]
		public int TokenSeqNum
		{
			get;
			set;
		}

		[JsonProperty]
		public bool IHF_UseInHouseFinance
		{
			get;
			set;
		}

		[JsonProperty]
		public string IHF_Inv_Num
		{
			get;
			set;
		}

		[JsonProperty]
		public int IHF_NumOfPayments
		{
			get;
			set;
		}

		[JsonProperty]
		public int IHF_PaymentsRemaining
		{
			get;
			set;
		}

		[JsonProperty]
		public double IHF_Amount
		{
			get;
			set;
		}

		[JsonProperty]
		public bool LockTax
		{
			get;
			set;
		}

		/// <summary>
		/// This method turns the JSON shape back into a model. It first asks Recur_AR_Head.Get for
		/// the record with this SeqNum, and if none comes back it creates a new instance. It then
		/// assigns every property from this object, so stored values are fully replaced rather than
		/// merged. For example, if the incoming JSON omitted Email, the constructor default ""
		/// overwrites whatever Email the stored record held. The audit fields InsertedBy and
		/// LastChangedBy are overwritten the same way.
		/// </summary>
		public Zenlavo.Model.Common.Recur_AR_Head GenerateModel()
		{
			Zenlavo.Model.Common.Recur_AR_Head recur_ar_head = Zenlavo.Model.Common.Recur_AR_Head.Get(SeqNum);

			// A null result from Get is the only case that creates a fresh Recur_AR_Head;
			// otherwise the loaded instance is modified in place.
			if(recur_ar_head == null)
			{
				recur_ar_head = new Zenlavo.Model.Common.Recur_AR_Head();
			}

			// SeqNum is assigned even on a freshly created instance, so the new object carries the
			// key that was looked up.
			recur_ar_head.SeqNum = SeqNum;
			recur_ar_head.Inv_Num = Inv_Num;
			recur_ar_head.Inv_Type = Inv_Type;
			recur_ar_head.Inv_Date = Inv_Date;
			recur_ar_head.Del_Date = Del_Date;
			recur_ar_head.Billing_Date = Billing_Date;
			recur_ar_head.Exp_Date = Exp_Date;
			recur_ar_head.Date_Paid = Date_Paid;
			recur_ar_head.DateEntered = DateEntered;
			recur_ar_head.Cust_Name = Cust_Name;
			recur_ar_head.Cust_Addr1 = Cust_Addr1;
			recur_ar_head.Cust_Addr2 = Cust_Addr2;
			recur_ar_head.Cust_City = Cust_City;
			recur_ar_head.Cust_State = Cust_State;
			recur_ar_head.Cust_Zip = Cust_Zip;
			recur_ar_head.Cust_County = Cust_County;
			recur_ar_head.CustPONum = CustPONum;
			// This reverses the TelephoneToJson conversion done in the model-based constructor.
			recur_ar_head.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
			recur_ar_head.Job_Name = Job_Name;
			recur_ar_head.JobAddr1 = JobAddr1;
			recur_ar_head.JobAddr2 = JobAddr2;
			recur_ar_head.Job_City = Job_City;
			recur_ar_head.Job_State = Job_State;
			recur_ar_head.Job_Zip = Job_Zip;
			recur_ar_head.Job_County = Job_County;
			recur_ar_head.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
			recur_ar_head.JobNumber = JobNumber;
			recur_ar_head.Job_Type = Job_Type;
			recur_ar_head.Mat_Only = Mat_Only;
			recur_ar_head.Labor = Labor;
			recur_ar_head.MiscCharge = MiscCharge;
			recur_ar_head.CC_Tax = CC_Tax;
			recur_ar_head.MiscTax = MiscTax;
			recur_ar_head.Inv_Total = Inv_Total;
			recur_ar_head.Grand_Inv_Total = Grand_Inv_Total;
			recur_ar_head.Disc_Rate = Disc_Rate;
			recur_ar_head.Disc_Amt = Disc_Amt;
			recur_ar_head.Tot_FC_Charge = Tot_FC_Charge;
			recur_ar_head.FC_Current = FC_Current;
			recur_ar_head.Tot_Pay = Tot_Pay;
			recur_ar_head.Balance = Balance;
			recur_ar_head.Control_Num = Control_Num;
			recur_ar_head.Orig_Inv_Type = Orig_Inv_Type;
			recur_ar_head.PrevHead = PrevHead;
			recur_ar_head.NextHead = NextHead;
			recur_ar_head.Incl_CM = Incl_CM;
			recur_ar_head.Incl_Add_On = Incl_Add_On;
			recur_ar_head.Terms = Terms;
			recur_ar_head.Tax_Status = Tax_Status;
			recur_ar_head.PartialBill = PartialBill;
			recur_ar_head.OrigPBDate = OrigPBDate;
			recur_ar_head.PBDate = PBDate;
			recur_ar_head.PBSeqNum = PBSeqNum;
			recur_ar_head.PerRetainage = PerRetainage;
			recur_ar_head.RetainageTerms = RetainageTerms;
			recur_ar_head.RetainageBilled = RetainageBilled;
			recur_ar_head.InvPrtDate = InvPrtDate;
			recur_ar_head.CustSeqNum = CustSeqNum;
			recur_ar_head.Salesman1 = Salesman1;
			recur_ar_head.Salesman2 = Salesman2;
			recur_ar_head.Hold = Hold;
			recur_ar_head.MeasureDate = MeasureDate;
			recur_ar_head.RecDescSeq = RecDescSeq;
			recur_ar_head.Store = Store;
			recur_ar_head.CC_RefNo = CC_RefNo;
			recur_ar_head.CC_ExpDate = CC_ExpDate;
			recur_ar_head.CC_CVV = CC_CVV;
			recur_ar_head.SalesRepLocked = SalesRepLocked;
			recur_ar_head.Phase = Phase;
			recur_ar_head.Tract = Tract;
			recur_ar_head.Block = Block;
			recur_ar_head.Lot = Lot;
			recur_ar_head.Email = Email;
			recur_ar_head.AdSource = AdSource;
			recur_ar_head.TaxStatusLocked = TaxStatusLocked;
			recur_ar_head.OrderType = OrderType;
			recur_ar_head.ServiceType = ServiceType;
			recur_ar_head.ContractType = ContractType;
			recur_ar_head.ShipToLocked = ShipToLocked;
			recur_ar_head.CommSplitPerc = CommSplitPerc;
			recur_ar_head.CC_BillAddr1 = CC_BillAddr1;
			recur_ar_head.CC_Zip = CC_Zip;
			recur_ar_head.InsertedBy = InsertedBy;
			recur_ar_head.InsertedDateTime = InsertedDateTime;
			recur_ar_head.LastChangedBy = LastChangedBy;
			recur_ar_head.LastChangedDateTime = LastChangedDateTime;
			recur_ar_head.TokenSeqNum = TokenSeqNum;
			recur_ar_head.IHF_UseInHouseFinance = IHF_UseInHouseFinance;
			recur_ar_head.IHF_Inv_Num = IHF_Inv_Num;
			recur_ar_head.IHF_NumOfPayments = IHF_NumOfPayments;
			recur_ar_head.IHF_PaymentsRemaining = IHF_PaymentsRemaining;
			recur_ar_head.IHF_Amount = IHF_Amount;
			recur_ar_head.LockTax = LockTax;

			// The object is returned without being saved here, so persisting the changes is left
			// to the caller.
			return recur_ar_head;
		}

		/// <summary>
		/// This returns a fixed type name rather than any field values, so logging an instance
		/// shows none of its contents.
		/// </summary>
		public override string ToString()
		{
			return "Recur_AR_HeadJsonModel";
		}

		/// <summary>
		/// Two instances are equal when the other object is a Recur_AR_HeadJsonModel, including a
		/// subclass, and has the same SeqNum; every other property is ignored. For example, two
		/// unsaved objects that both have SeqNum 0 compare equal, even if their customer names
		/// differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is Recur_AR_HeadJsonModel && ((Recur_AR_HeadJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// The hash uses only SeqNum, which keeps it consistent with Equals. If SeqNum changes
		/// while an instance sits in a hash-based collection, the collection can no longer find
		/// that instance.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// This converts a list of models into JSON shapes in the same order, one per element.
		/// </summary>
		public static List<Recur_AR_HeadJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Recur_AR_Head> models)
		{
			List<Recur_AR_HeadJsonModel> jsonModels = new List<Recur_AR_HeadJsonModel>();

			// A null input list yields an empty list rather than null, so callers can always
			// iterate the result.
			if(models != null)
			{
				foreach(Zenlavo.Model.Common.Recur_AR_Head recur_ar_head in models)
				{
					// A null element in the list still adds an entry, because the constructor's
					// null guard leaves that entry at its defaults with SeqNum 0.
					jsonModels.Add(new Recur_AR_HeadJsonModel(recur_ar_head));
				}
			}

			return jsonModels;
		}
	}
}
