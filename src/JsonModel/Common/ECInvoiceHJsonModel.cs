/*
 * Carries an invoice header record (ECInvoiceH) to and from a flat JSON shape for Newtonsoft.Json,
 * one property per stored column. Going out, the public constructor copies a model into a new
 * instance, and ToJsonModel does this for a whole list. Coming in, Newtonsoft builds an instance
 * through the private constructor and fills the properties found in the JSON. GenerateModel then
 * copies every property onto the stored record that has the same Seq_Num, or onto a new record if
 * none is found. Seq_Num is the one shared key: it drives that lookup and also equality and
 * hashing, so it must be set before GenerateModel is called.
 */
using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// With JsonObject left at its default member serialization, every public property is
    /// serialized. Each property also carries JsonProperty and has no PropertyName, so the C#
    /// property name is the JSON key, and renaming a property changes the wire format.
    /// </summary>
    [JsonObject]
    public class ECInvoiceHJsonModel
    {
        #region --JsonConstructor-- "device auto generated code"
        /// <summary>
        /// Newtonsoft calls this constructor because of JsonConstructor, and it runs before any
        /// JSON value is applied. Any property missing from the JSON therefore keeps the value set
        /// here: strings become "" rather than null, numbers 0, bools false, Date and DateTime?
        /// null, and Terms_to_Use 1. For example, deserializing {"Seq_Num":5} gives Invoice_Num "",
        /// Inv_Tot 0, Invoice_Date null and Terms_to_Use 1. An explicit JSON null for a string
        /// property still replaces the "" with null.
        /// </summary>
        [JsonConstructor]
        private ECInvoiceHJsonModel()
        {
			// String type field handle
			Header = "";
			SenderID = "";
			ReceiverID = "";
			// ---------
			// Number Field handle
			Control_Num = 0;
			// ---------
		    Test_Prod = "";
			// ---------
		    TransDate = null;
			// ---------
		    Invoice_Date = null;
			// ---------
		    PurOrder_Date = null;
			// ---------
			// String type field handle
			Invoice_Num = "";
			PurOrder_Num = "";
			OrderedBy = "";
			Division = "";
			// ---------
			// Boolean Type define handle
			Trans_Type = false;
			// ---------
			// String type field handle
			CurrencyCode = "";
			Account_Num = "";
			Pay_Meth = "";
			Ship_From = "";
			Res_Num = "";
			Sidemark = "";
			Supp_Name = "";
			Supp_Add1 = "";
			Supp_Add2 = "";
			Supp_City = "";
			Supp_State = "";
			Supp_Zip = "";
			Supp_Country = "";
			Store_Name = "";
			Store_Add1 = "";
			Store_Add2 = "";
			Store_City = "";
			Store_State = "";
			Store_Zip = "";
			Store_Country = "";
			ShipTo_Name = "";
			ShipTo_Add1 = "";
			ShipTo_Add2 = "";
			ShipTo_City = "";
			ShipTo_State = "";
			ShipTo_Zip = "";
			ShipTo_Country = "";
			ShipTo_Telephone = "";
			BillTo_Name = "";
			BillTo_Add1 = "";
			BillTo_Add2 = "";
			BillTo_City = "";
			BillTo_State = "";
			BillTo_Zip = "";
			BillTo_Country = "";
			BillTo_ChainStoreNum = "";
			BillTo_Telephone = "";
			Header_Notes = "";
			// ---------
		    Net_Due_Date = null;
			// ---------
			// String type field handle
			Terms_Type_Code1 = "";
		    // Number Field handle
			Disc_Percent1 = 0;
			// ---------
		    Disc_Due_Date1 = null;
			// ---------
			// Number Field handle
			Days_Due1 = 0;
			// ---------
			// Number Field handle
			Terms_Net_Days1 = 0;
			// ---------
			// Number Field handle
			Disc_Amount1 = 0;
			// ---------
		    Deferred_Due_Date1 = null;
			// ---------
		    // Number Field handle
			Deferred_Amt_Due1 = 0;
			// ---------
			// String type field handle
			Terms_Type_Code2 = "";
		    // Number Field handle
			Disc_Percent2 = 0;
			// ---------
		    Disc_Due_Date2 = null;
			// ---------
			// Number Field handle
			Days_Due2 = 0;
			// ---------
			// Number Field handle
			Terms_Net_Days2 = 0;
			// ---------
			// Number Field handle
			Disc_Amount2 = 0;
			// ---------
		    Deferred_Due_Date2 = null;
			// ---------
		    // Number Field handle
			Deferred_Amt_Due2 = 0;
			// ---------
			// String type field handle
			Terms_Type_Code3 = "";
		    // Number Field handle
			Disc_Percent3 = 0;
			// ---------
		    Disc_Due_Date3 = null;
			// ---------
			// Number Field handle
			Days_Due3 = 0;
			// ---------
			// Number Field handle
			Terms_Net_Days3 = 0;
			// ---------
			// Number Field handle
			Disc_Amount3 = 0;
			// ---------
		    Deferred_Due_Date3 = null;
			// ---------
		    // Number Field handle
			Deferred_Amt_Due3 = 0;
			// ---------
			// String type field handle
			Terms_Type_Code4 = "";
		    // Number Field handle
			Disc_Percent4 = 0;
			// ---------
		    Disc_Due_Date4 = null;
			// ---------
			// Number Field handle
			Days_Due4 = 0;
			// ---------
			// Number Field handle
			Terms_Net_Days4 = 0;
			// ---------
			// Number Field handle
			Disc_Amount4 = 0;
			// ---------
		    Deferred_Due_Date4 = null;
			// ---------
		    // Number Field handle
			Deferred_Amt_Due4 = 0;
			// ---------
			// String type field handle
			Terms_Type_Code5 = "";
		    // Number Field handle
			Disc_Percent5 = 0;
			// ---------
		    Disc_Due_Date5 = null;
			// ---------
			// Number Field handle
			Days_Due5 = 0;
			// ---------
			// Number Field handle
			Terms_Net_Days5 = 0;
			// ---------
			// Number Field handle
			Disc_Amount5 = 0;
			// ---------
		    Deferred_Due_Date5 = null;
			// ---------
		    // Number Field handle
			Deferred_Amt_Due5 = 0;
			// ---------
			// String type field handle
			Terms_Type_Code6 = "";
		    // Number Field handle
			Disc_Percent6 = 0;
			// ---------
		    Disc_Due_Date6 = null;
			// ---------
			// Number Field handle
			Days_Due6 = 0;
			// ---------
			// Number Field handle
			Terms_Net_Days6 = 0;
			// ---------
			// Number Field handle
			Disc_Amount6 = 0;
			// ---------
		    Deferred_Due_Date6 = null;
			// ---------
		    // Number Field handle
			Deferred_Amt_Due6 = 0;
			// ---------
			// String type field handle
			Terms_Desc = "";
		    // Number Field handle
			Inv_Tot = 0;
			Disc_Amt = 0;
			// ---------
		    Ship_Date = null;
			// ---------
		    // Number Field handle
			Ship_Charge = 0;
			Delivery_Charge = 0;
			Fuel_Charge = 0;
			Tax_Charge = 0;
			Freight = 0;
			Special_Finish = 0;
			Pallet_Charge = 0;
			Discount = 0;
			Advertising_Charge = 0;
			// ---------
			// String type field handle
			SCAC = "";
			Carrier_Name = "";
			BOL_Num = "";
			Fill = "";
		    // Number Field handle
			Seq_Num = 0;
			// ---------
			// String type field handle
			Status = "";
		    // Number Field handle
			Terms_to_Use = 1; // Old Tinyint type
			Total_Lines = 0;
			Tot_Paid_Amt = 0;
			// String type field handle
			Header_Note = "";
			// ---------
		    Date_Prepared = null;
			// ---------
		    Date_Processed = null;
			// ---------
			// String type field handle
			ZENLAVO_Invoice_Num = "";
			ZENLAVO_Supplier = "";
			Original_FileName = "";
		    // Number Field handle
			SeqNum_997 = 0;
			// ---------
			// String type field handle
			Child_Acct_Num = "";
			Filler = "";
			// The three DateTime? audit stamps start as null, not as a default date. When no value
			// is supplied, null is what is serialized and what GenerateModel later copies onto the
			// model.
			InsertDateTime = null;
			// String type field handle
			DLFileName = "";
			SendDelNum = "";
			// ---------
			// Boolean Type define handle
			CreditInv = false;
			// ---------
			// String type field handle
			Orginal_InvNum = "";
			// ---------
		    Orginal_InvDate = null;
			// ---------
		    // Number Field handle
			Recycle_Charge = 0;
			// String type field handle
			InsertedBy = "";
			// ---------
			InsertedDateTime = null;
			// ---------
			// String type field handle
			LastChangedBy = "";
			// ---------
			LastChangedDateTime = null;
			// ---------
		}

		/// <summary>
		/// Chains to the private constructor first, so a null argument still yields a fully
		/// defaulted instance with Seq_Num 0, and ToJsonModel relies on this for null list entries.
		/// For a non-null model, each column is copied one-for-one, except the two telephone
		/// columns, which go through JsonHelper.
		/// </summary>
		public ECInvoiceHJsonModel(ECInvoiceH ecinvoiceh):this()
		{
			// Only the null case is guarded. Any field the model leaves null, such as a string, is
			// copied as null and replaces the "" default from the chained constructor.
			if (ecinvoiceh != null)
			{
				Header = ecinvoiceh.Header; 
				SenderID = ecinvoiceh.SenderID; 
				ReceiverID = ecinvoiceh.ReceiverID; 
				TransDate = ecinvoiceh.TransDate; 
				Control_Num = ecinvoiceh.Control_Num; 
				Test_Prod = ecinvoiceh.Test_Prod; 
				Invoice_Date = ecinvoiceh.Invoice_Date; 
				Invoice_Num = ecinvoiceh.Invoice_Num; 
				PurOrder_Date = ecinvoiceh.PurOrder_Date; 
				PurOrder_Num = ecinvoiceh.PurOrder_Num; 
				OrderedBy = ecinvoiceh.OrderedBy; 
				Division = ecinvoiceh.Division; 
				Trans_Type = ecinvoiceh.Trans_Type; 
				CurrencyCode = ecinvoiceh.CurrencyCode; 
				Account_Num = ecinvoiceh.Account_Num; 
				Pay_Meth = ecinvoiceh.Pay_Meth; 
				Ship_From = ecinvoiceh.Ship_From; 
				Res_Num = ecinvoiceh.Res_Num; 
				Sidemark = ecinvoiceh.Sidemark; 
				Supp_Name = ecinvoiceh.Supp_Name; 
				Supp_Add1 = ecinvoiceh.Supp_Add1; 
				Supp_Add2 = ecinvoiceh.Supp_Add2; 
				Supp_City = ecinvoiceh.Supp_City; 
				Supp_State = ecinvoiceh.Supp_State; 
				Supp_Zip = ecinvoiceh.Supp_Zip; 
				Supp_Country = ecinvoiceh.Supp_Country; 
				Store_Name = ecinvoiceh.Store_Name; 
				Store_Add1 = ecinvoiceh.Store_Add1; 
				Store_Add2 = ecinvoiceh.Store_Add2; 
				Store_City = ecinvoiceh.Store_City; 
				Store_State = ecinvoiceh.Store_State; 
				Store_Zip = ecinvoiceh.Store_Zip; 
				Store_Country = ecinvoiceh.Store_Country; 
				ShipTo_Name = ecinvoiceh.ShipTo_Name; 
				ShipTo_Add1 = ecinvoiceh.ShipTo_Add1; 
				ShipTo_Add2 = ecinvoiceh.ShipTo_Add2; 
				ShipTo_City = ecinvoiceh.ShipTo_City; 
				ShipTo_State = ecinvoiceh.ShipTo_State; 
				ShipTo_Zip = ecinvoiceh.ShipTo_Zip; 
				ShipTo_Country = ecinvoiceh.ShipTo_Country;
				// ShipTo_Telephone and BillTo_Telephone are the only columns converted through
				// JsonHelper on the way out. GenerateModel uses JsonHelper.TelephoneFromJson on
				// the way back, so any change to one direction must be matched in the other, or a
				// round trip will not give back the model's value.
				ShipTo_Telephone = JsonHelper.TelephoneToJson(ecinvoiceh.ShipTo_Telephone); 
				BillTo_Name = ecinvoiceh.BillTo_Name; 
				BillTo_Add1 = ecinvoiceh.BillTo_Add1; 
				BillTo_Add2 = ecinvoiceh.BillTo_Add2; 
				BillTo_City = ecinvoiceh.BillTo_City; 
				BillTo_State = ecinvoiceh.BillTo_State; 
				BillTo_Zip = ecinvoiceh.BillTo_Zip; 
				BillTo_Country = ecinvoiceh.BillTo_Country; 
				BillTo_ChainStoreNum = ecinvoiceh.BillTo_ChainStoreNum;
				BillTo_Telephone = JsonHelper.TelephoneToJson(ecinvoiceh.BillTo_Telephone); 
				Header_Notes = ecinvoiceh.Header_Notes; 
				Net_Due_Date = ecinvoiceh.Net_Due_Date; 
				// The payment terms come in six numbered groups, each copied in the same fixed
				// order of eight columns. A column added to one group has to be added to all six,
				// and to the matching assignments in GenerateModel.
				Terms_Type_Code1 = ecinvoiceh.Terms_Type_Code1; 
				Disc_Percent1 = ecinvoiceh.Disc_Percent1; 
				Disc_Due_Date1 = ecinvoiceh.Disc_Due_Date1; 
				Days_Due1 = ecinvoiceh.Days_Due1; 
				Terms_Net_Days1 = ecinvoiceh.Terms_Net_Days1; 
				Disc_Amount1 = ecinvoiceh.Disc_Amount1; 
				Deferred_Due_Date1 = ecinvoiceh.Deferred_Due_Date1; 
				Deferred_Amt_Due1 = ecinvoiceh.Deferred_Amt_Due1; 
				Terms_Type_Code2 = ecinvoiceh.Terms_Type_Code2; 
				Disc_Percent2 = ecinvoiceh.Disc_Percent2; 
				Disc_Due_Date2 = ecinvoiceh.Disc_Due_Date2; 
				Days_Due2 = ecinvoiceh.Days_Due2; 
				Terms_Net_Days2 = ecinvoiceh.Terms_Net_Days2; 
				Disc_Amount2 = ecinvoiceh.Disc_Amount2; 
				Deferred_Due_Date2 = ecinvoiceh.Deferred_Due_Date2; 
				Deferred_Amt_Due2 = ecinvoiceh.Deferred_Amt_Due2; 
				Terms_Type_Code3 = ecinvoiceh.Terms_Type_Code3; 
				Disc_Percent3 = ecinvoiceh.Disc_Percent3; 
				Disc_Due_Date3 = ecinvoiceh.Disc_Due_Date3; 
				Days_Due3 = ecinvoiceh.Days_Due3; 
				Terms_Net_Days3 = ecinvoiceh.Terms_Net_Days3; 
				Disc_Amount3 = ecinvoiceh.Disc_Amount3; 
				Deferred_Due_Date3 = ecinvoiceh.Deferred_Due_Date3; 
				Deferred_Amt_Due3 = ecinvoiceh.Deferred_Amt_Due3; 
				Terms_Type_Code4 = ecinvoiceh.Terms_Type_Code4; 
				Disc_Percent4 = ecinvoiceh.Disc_Percent4; 
				Disc_Due_Date4 = ecinvoiceh.Disc_Due_Date4; 
				Days_Due4 = ecinvoiceh.Days_Due4; 
				Terms_Net_Days4 = ecinvoiceh.Terms_Net_Days4; 
				Disc_Amount4 = ecinvoiceh.Disc_Amount4; 
				Deferred_Due_Date4 = ecinvoiceh.Deferred_Due_Date4; 
				Deferred_Amt_Due4 = ecinvoiceh.Deferred_Amt_Due4; 
				Terms_Type_Code5 = ecinvoiceh.Terms_Type_Code5; 
				Disc_Percent5 = ecinvoiceh.Disc_Percent5; 
				Disc_Due_Date5 = ecinvoiceh.Disc_Due_Date5; 
				Days_Due5 = ecinvoiceh.Days_Due5; 
				Terms_Net_Days5 = ecinvoiceh.Terms_Net_Days5; 
				Disc_Amount5 = ecinvoiceh.Disc_Amount5; 
				Deferred_Due_Date5 = ecinvoiceh.Deferred_Due_Date5; 
				Deferred_Amt_Due5 = ecinvoiceh.Deferred_Amt_Due5; 
				Terms_Type_Code6 = ecinvoiceh.Terms_Type_Code6; 
				Disc_Percent6 = ecinvoiceh.Disc_Percent6; 
				Disc_Due_Date6 = ecinvoiceh.Disc_Due_Date6; 
				Days_Due6 = ecinvoiceh.Days_Due6; 
				Terms_Net_Days6 = ecinvoiceh.Terms_Net_Days6; 
				Disc_Amount6 = ecinvoiceh.Disc_Amount6; 
				Deferred_Due_Date6 = ecinvoiceh.Deferred_Due_Date6; 
				Deferred_Amt_Due6 = ecinvoiceh.Deferred_Amt_Due6; 
				Terms_Desc = ecinvoiceh.Terms_Desc; 
				// Totals and charges are copied as double with no rounding, so the JSON shows
				// whatever binary value the model holds.
				Inv_Tot = ecinvoiceh.Inv_Tot; 
				Disc_Amt = ecinvoiceh.Disc_Amt; 
				Ship_Date = ecinvoiceh.Ship_Date; 
				Ship_Charge = ecinvoiceh.Ship_Charge; 
				Delivery_Charge = ecinvoiceh.Delivery_Charge; 
				Fuel_Charge = ecinvoiceh.Fuel_Charge; 
				Tax_Charge = ecinvoiceh.Tax_Charge; 
				Freight = ecinvoiceh.Freight; 
				Special_Finish = ecinvoiceh.Special_Finish; 
				Pallet_Charge = ecinvoiceh.Pallet_Charge; 
				Discount = ecinvoiceh.Discount; 
				Advertising_Charge = ecinvoiceh.Advertising_Charge; 
				SCAC = ecinvoiceh.SCAC; 
				Carrier_Name = ecinvoiceh.Carrier_Name; 
				BOL_Num = ecinvoiceh.BOL_Num; 
				Fill = ecinvoiceh.Fill; 
				Seq_Num = ecinvoiceh.Seq_Num; 
				Status = ecinvoiceh.Status; 
				// Terms_to_Use is a byte on both sides, so this copy involves no conversion or
				// range check.
				Terms_to_Use = ecinvoiceh.Terms_to_Use; 
				Total_Lines = ecinvoiceh.Total_Lines; 
				Tot_Paid_Amt = ecinvoiceh.Tot_Paid_Amt; 
				Header_Note = ecinvoiceh.Header_Note; 
				Date_Prepared = ecinvoiceh.Date_Prepared; 
				Date_Processed = ecinvoiceh.Date_Processed; 
				ZENLAVO_Invoice_Num = ecinvoiceh.ZENLAVO_Invoice_Num; 
				ZENLAVO_Supplier = ecinvoiceh.ZENLAVO_Supplier; 
				Original_FileName = ecinvoiceh.Original_FileName; 
				SeqNum_997 = ecinvoiceh.SeqNum_997; 
				Child_Acct_Num = ecinvoiceh.Child_Acct_Num; 
				Filler = ecinvoiceh.Filler; 
				InsertDateTime = ecinvoiceh.InsertDateTime; 
				DLFileName = ecinvoiceh.DLFileName; 
				SendDelNum = ecinvoiceh.SendDelNum; 
				CreditInv = ecinvoiceh.CreditInv; 
				Orginal_InvNum = ecinvoiceh.Orginal_InvNum; 
				Orginal_InvDate = ecinvoiceh.Orginal_InvDate; 
				Recycle_Charge = ecinvoiceh.Recycle_Charge; 
				InsertedBy = ecinvoiceh.InsertedBy; 
				InsertedDateTime = ecinvoiceh.InsertedDateTime; 
				LastChangedBy = ecinvoiceh.LastChangedBy; 
				// This is the last column copied. A new column must be added here, in the private
				// constructor's defaults, as a property, and in GenerateModel, or it will be
				// silently lost in one direction.
				LastChangedDateTime = ecinvoiceh.LastChangedDateTime; 
			}
		}
        #endregion

        #region DB Column (device generated)

        /// <summary>
        /// Each property in this region matches an ECInvoiceH column of the same name. Its JSON key
        /// is the property name exactly, including case and spellings such as Orginal_InvNum.
        /// </summary>
        [JsonProperty]
        public string Header { get; set; }
		[JsonProperty]
		public string SenderID { get; set; }
		[JsonProperty]
		public string ReceiverID { get; set; }
		/// <summary>
		/// Date columns are written and read through ZenlavoDateConverter. DateTime? columns such
		/// as InsertDateTime use Newtonsoft's default date handling, so the two kinds can appear in
		/// different formats in the same JSON object.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date TransDate { get; set; }
		/// <summary>
		/// Control_Num is an int, so a JSON value that is not an integer makes deserialization fail
		/// rather than being truncated.
		/// </summary>
		[JsonProperty]
		public int Control_Num { get; set; }
		[JsonProperty]
		public string Test_Prod { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Invoice_Date { get; set; }
		[JsonProperty]
		public string Invoice_Num { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PurOrder_Date { get; set; }
		[JsonProperty]
		public string PurOrder_Num { get; set; }
		[JsonProperty]
		public string OrderedBy { get; set; }
		[JsonProperty]
		public string Division { get; set; }
		/// <summary>
		/// Trans_Type is a bool, so the JSON carries true or false, and a missing value arrives as
		/// false from the constructor.
		/// </summary>
		[JsonProperty]
		public bool Trans_Type { get; set; }
		[JsonProperty]
		public string CurrencyCode { get; set; }
		[JsonProperty]
		public string Account_Num { get; set; }
		[JsonProperty]
		public string Pay_Meth { get; set; }
		[JsonProperty]
		public string Ship_From { get; set; }
		[JsonProperty]
		public string Res_Num { get; set; }
		[JsonProperty]
		public string Sidemark { get; set; }
		[JsonProperty]
		public string Supp_Name { get; set; }
		[JsonProperty]
		public string Supp_Add1 { get; set; }
		[JsonProperty]
		public string Supp_Add2 { get; set; }
		[JsonProperty]
		public string Supp_City { get; set; }
		[JsonProperty]
		public string Supp_State { get; set; }
		[JsonProperty]
		public string Supp_Zip { get; set; }
		[JsonProperty]
		public string Supp_Country { get; set; }
		[JsonProperty]
		public string Store_Name { get; set; }
		[JsonProperty]
		public string Store_Add1 { get; set; }
		[JsonProperty]
		public string Store_Add2 { get; set; }
		[JsonProperty]
		public string Store_City { get; set; }
		[JsonProperty]
		public string Store_State { get; set; }
		[JsonProperty]
		public string Store_Zip { get; set; }
		[JsonProperty]
		public string Store_Country { get; set; }
		[JsonProperty]
		public string ShipTo_Name { get; set; }
		[JsonProperty]
		public string ShipTo_Add1 { get; set; }
		[JsonProperty]
		public string ShipTo_Add2 { get; set; }
		[JsonProperty]
		public string ShipTo_City { get; set; }
		[JsonProperty]
		public string ShipTo_State { get; set; }
		[JsonProperty]
		public string ShipTo_Zip { get; set; }
		[JsonProperty]
		public string ShipTo_Country { get; set; }
		/// <summary>
		/// This stores the string form produced by JsonHelper.TelephoneToJson, not the model's own
		/// telephone value.
		/// </summary>
		[JsonProperty]
		public string ShipTo_Telephone { get; set; }
		[JsonProperty]
		public string BillTo_Name { get; set; }
		[JsonProperty]
		public string BillTo_Add1 { get; set; }
		[JsonProperty]
		public string BillTo_Add2 { get; set; }
		[JsonProperty]
		public string BillTo_City { get; set; }
		[JsonProperty]
		public string BillTo_State { get; set; }
		[JsonProperty]
		public string BillTo_Zip { get; set; }
		[JsonProperty]
		public string BillTo_Country { get; set; }
		[JsonProperty]
		public string BillTo_ChainStoreNum { get; set; }
		[JsonProperty]
		public string BillTo_Telephone { get; set; }
		[JsonProperty]
		public string Header_Notes { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Net_Due_Date { get; set; }
		/// <summary>
		/// Terms group 1 of six identical groups. Each group has a type code, discount percent,
		/// discount due date, days due, net days, discount amount, deferred due date and deferred
		/// amount, and groups 2 to 6 repeat the same eight columns with a different suffix.
		/// </summary>
		[JsonProperty]
		public string Terms_Type_Code1 { get; set; }
		[JsonProperty]
		public double Disc_Percent1 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Disc_Due_Date1 { get; set; }
		[JsonProperty]
		public int Days_Due1 { get; set; }
		[JsonProperty]
		public int Terms_Net_Days1 { get; set; }
		[JsonProperty]
		public double Disc_Amount1 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Deferred_Due_Date1 { get; set; }
		[JsonProperty]
		public double Deferred_Amt_Due1 { get; set; }
		[JsonProperty]
		public string Terms_Type_Code2 { get; set; }
		[JsonProperty]
		public double Disc_Percent2 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Disc_Due_Date2 { get; set; }
		[JsonProperty]
		public int Days_Due2 { get; set; }
		[JsonProperty]
		public int Terms_Net_Days2 { get; set; }
		[JsonProperty]
		public double Disc_Amount2 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Deferred_Due_Date2 { get; set; }
		[JsonProperty]
		public double Deferred_Amt_Due2 { get; set; }
		[JsonProperty]
		public string Terms_Type_Code3 { get; set; }
		[JsonProperty]
		public double Disc_Percent3 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Disc_Due_Date3 { get; set; }
		[JsonProperty]
		public int Days_Due3 { get; set; }
		[JsonProperty]
		public int Terms_Net_Days3 { get; set; }
		[JsonProperty]
		public double Disc_Amount3 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Deferred_Due_Date3 { get; set; }
		[JsonProperty]
		public double Deferred_Amt_Due3 { get; set; }
		[JsonProperty]
		public string Terms_Type_Code4 { get; set; }
		[JsonProperty]
		public double Disc_Percent4 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Disc_Due_Date4 { get; set; }
		[JsonProperty]
		public int Days_Due4 { get; set; }
		[JsonProperty]
		public int Terms_Net_Days4 { get; set; }
		[JsonProperty]
		public double Disc_Amount4 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Deferred_Due_Date4 { get; set; }
		[JsonProperty]
		public double Deferred_Amt_Due4 { get; set; }
		[JsonProperty]
		public string Terms_Type_Code5 { get; set; }
		[JsonProperty]
		public double Disc_Percent5 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Disc_Due_Date5 { get; set; }
		[JsonProperty]
		public int Days_Due5 { get; set; }
		[JsonProperty]
		public int Terms_Net_Days5 { get; set; }
		[JsonProperty]
		public double Disc_Amount5 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Deferred_Due_Date5 { get; set; }
		[JsonProperty]
		public double Deferred_Amt_Due5 { get; set; }
		[JsonProperty]
		public string Terms_Type_Code6 { get; set; }
		[JsonProperty]
		public double Disc_Percent6 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Disc_Due_Date6 { get; set; }
		[JsonProperty]
		public int Days_Due6 { get; set; }
		[JsonProperty]
		public int Terms_Net_Days6 { get; set; }
		[JsonProperty]
		public double Disc_Amount6 { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Deferred_Due_Date6 { get; set; }
		[JsonProperty]
		public double Deferred_Amt_Due6 { get; set; }
		[JsonProperty]
		public string Terms_Desc { get; set; }
		/// <summary>
		/// Inv_Tot and the other amount columns are double, so JSON numbers are read into double
		/// precision.
		/// </summary>
		[JsonProperty]
		public double Inv_Tot { get; set; }
		[JsonProperty]
		public double Disc_Amt { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Ship_Date { get; set; }
		[JsonProperty]
		public double Ship_Charge { get; set; }
		[JsonProperty]
		public double Delivery_Charge { get; set; }
		[JsonProperty]
		public double Fuel_Charge { get; set; }
		[JsonProperty]
		public double Tax_Charge { get; set; }
		[JsonProperty]
		public double Freight { get; set; }
		[JsonProperty]
		public double Special_Finish { get; set; }
		[JsonProperty]
		public double Pallet_Charge { get; set; }
		[JsonProperty]
		public double Discount { get; set; }
		[JsonProperty]
		public double Advertising_Charge { get; set; }
		[JsonProperty]
		public string SCAC { get; set; }
		[JsonProperty]
		public string Carrier_Name { get; set; }
		[JsonProperty]
		public string BOL_Num { get; set; }
		[JsonProperty]
		public string Fill { get; set; }
		/// <summary>
		/// Seq_Num is the record key: GenerateModel looks up the existing record by it, and Equals
		/// and GetHashCode use nothing else. Its default of 0 comes from the private constructor
		/// when the JSON omits it.
		/// </summary>
		[JsonProperty]
		public int Seq_Num { get; set; }
		[JsonProperty]
		public string Status { get; set; }
		/// <summary>
		/// Terms_to_Use is a byte, so only JSON integers from 0 to 255 can be read. A larger or
		/// negative value makes Newtonsoft fail to convert it, and the whole deserialization stops.
		/// </summary>
		[JsonProperty]
		public byte Terms_to_Use { get; set; }
		[JsonProperty]
		public int Total_Lines { get; set; }
		[JsonProperty]
		public double Tot_Paid_Amt { get; set; }
		[JsonProperty]
		public string Header_Note { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Date_Prepared { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Date_Processed { get; set; }
		[JsonProperty]
		public string ZENLAVO_Invoice_Num { get; set; }
		[JsonProperty]
		public string ZENLAVO_Supplier { get; set; }
		[JsonProperty]
		public string Original_FileName { get; set; }
		/// <summary>
		/// SeqNum_997 is a separate plain column. It plays no part in the lookup or in equality,
		/// which use only Seq_Num.
		/// </summary>
		[JsonProperty]
		public int SeqNum_997 { get; set; }
		[JsonProperty]
		public string Child_Acct_Num { get; set; }
		[JsonProperty]
		public string Filler { get; set; }
		[JsonProperty]
		public DateTime? InsertDateTime { get; set; }
		[JsonProperty]
		public string DLFileName { get; set; }
		[JsonProperty]
		public string SendDelNum { get; set; }
		/// <summary>
		/// CreditInv is a bool, and it arrives as false when the JSON omits it.
		/// </summary>
		[JsonProperty]
		public bool CreditInv { get; set; }
		[JsonProperty]
		public string Orginal_InvNum { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Orginal_InvDate { get; set; }
		[JsonProperty]
		public double Recycle_Charge { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion

		/// <summary>
		/// Builds the model from this instance. It first fetches the stored ECInvoiceH with the
		/// same Seq_Num and creates a new one if none is returned, then overwrites every column
		/// from this object. It only returns the model: nothing in this method saves it, so the
		/// caller decides whether it is inserted or updated.
		/// </summary>
		public Zenlavo.Model.Common.ECInvoiceH GenerateModel()
		{
			ECInvoiceH model;
			// The lookup uses whatever Seq_Num the JSON held, or 0 if the key was missing from the
			// JSON.
			model = ECInvoiceH.Get(Seq_Num);
			// A null result means no stored record matched. A new model is built instead, and it
			// receives Seq_Num from the full copy below.
			if ( model == null)
			{
				model = new ECInvoiceH();
			}
			// Every column is assigned, whether or not it was present in the JSON. An absent field
			// therefore writes its constructor default over the stored value. For example, if
			// record 5 exists and the JSON is {"Seq_Num":5,"Status":"X"}, the returned model keeps
			// Status X but also has Invoice_Num "", Inv_Tot 0 and Invoice_Date null.
			model.Header = Header;
			model.SenderID = SenderID;
			model.ReceiverID = ReceiverID;
			model.TransDate = TransDate;
			model.Control_Num = Control_Num;
			model.Test_Prod = Test_Prod;
			model.Invoice_Date = Invoice_Date;
			model.Invoice_Num = Invoice_Num;
			model.PurOrder_Date = PurOrder_Date;
			model.PurOrder_Num = PurOrder_Num;
			model.OrderedBy = OrderedBy;
			model.Division = Division;
			model.Trans_Type = Trans_Type;
			model.CurrencyCode = CurrencyCode;
			model.Account_Num = Account_Num;
			model.Pay_Meth = Pay_Meth;
			model.Ship_From = Ship_From;
			model.Res_Num = Res_Num;
			model.Sidemark = Sidemark;
			model.Supp_Name = Supp_Name;
			model.Supp_Add1 = Supp_Add1;
			model.Supp_Add2 = Supp_Add2;
			model.Supp_City = Supp_City;
			model.Supp_State = Supp_State;
			model.Supp_Zip = Supp_Zip;
			model.Supp_Country = Supp_Country;
			model.Store_Name = Store_Name;
			model.Store_Add1 = Store_Add1;
			model.Store_Add2 = Store_Add2;
			model.Store_City = Store_City;
			model.Store_State = Store_State;
			model.Store_Zip = Store_Zip;
			model.Store_Country = Store_Country;
			model.ShipTo_Name = ShipTo_Name;
			model.ShipTo_Add1 = ShipTo_Add1;
			model.ShipTo_Add2 = ShipTo_Add2;
			model.ShipTo_City = ShipTo_City;
			model.ShipTo_State = ShipTo_State;
			model.ShipTo_Zip = ShipTo_Zip;
			model.ShipTo_Country = ShipTo_Country;
			// This reverses the TelephoneToJson conversion done in the public constructor. The two
			// telephone columns are the only ones that do not come back as a direct copy.
			model.ShipTo_Telephone = JsonHelper.TelephoneFromJson(ShipTo_Telephone);
			model.BillTo_Name = BillTo_Name;
			model.BillTo_Add1 = BillTo_Add1;
			model.BillTo_Add2 = BillTo_Add2;
			model.BillTo_City = BillTo_City;
			model.BillTo_State = BillTo_State;
			model.BillTo_Zip = BillTo_Zip;
			model.BillTo_Country = BillTo_Country;
			model.BillTo_ChainStoreNum = BillTo_ChainStoreNum;
			model.BillTo_Telephone = JsonHelper.TelephoneFromJson(BillTo_Telephone);
			model.Header_Notes = Header_Notes;
			// Date values are assigned directly from the deserialized properties. Their format was
			// already handled by ZenlavoDateConverter during reading.
			model.Net_Due_Date = Net_Due_Date;
			model.Terms_Type_Code1 = Terms_Type_Code1;
			model.Disc_Percent1 = Disc_Percent1;
			model.Disc_Due_Date1 = Disc_Due_Date1;
			model.Days_Due1 = Days_Due1;
			model.Terms_Net_Days1 = Terms_Net_Days1;
			model.Disc_Amount1 = Disc_Amount1;
			model.Deferred_Due_Date1 = Deferred_Due_Date1;
			model.Deferred_Amt_Due1 = Deferred_Amt_Due1;
			model.Terms_Type_Code2 = Terms_Type_Code2;
			model.Disc_Percent2 = Disc_Percent2;
			model.Disc_Due_Date2 = Disc_Due_Date2;
			model.Days_Due2 = Days_Due2;
			model.Terms_Net_Days2 = Terms_Net_Days2;
			model.Disc_Amount2 = Disc_Amount2;
			model.Deferred_Due_Date2 = Deferred_Due_Date2;
			model.Deferred_Amt_Due2 = Deferred_Amt_Due2;
			model.Terms_Type_Code3 = Terms_Type_Code3;
			model.Disc_Percent3 = Disc_Percent3;
			model.Disc_Due_Date3 = Disc_Due_Date3;
			model.Days_Due3 = Days_Due3;
			model.Terms_Net_Days3 = Terms_Net_Days3;
			model.Disc_Amount3 = Disc_Amount3;
			model.Deferred_Due_Date3 = Deferred_Due_Date3;
			model.Deferred_Amt_Due3 = Deferred_Amt_Due3;
			model.Terms_Type_Code4 = Terms_Type_Code4;
			model.Disc_Percent4 = Disc_Percent4;
			model.Disc_Due_Date4 = Disc_Due_Date4;
			model.Days_Due4 = Days_Due4;
			model.Terms_Net_Days4 = Terms_Net_Days4;
			model.Disc_Amount4 = Disc_Amount4;
			model.Deferred_Due_Date4 = Deferred_Due_Date4;
			model.Deferred_Amt_Due4 = Deferred_Amt_Due4;
			model.Terms_Type_Code5 = Terms_Type_Code5;
			model.Disc_Percent5 = Disc_Percent5;
			model.Disc_Due_Date5 = Disc_Due_Date5;
			model.Days_Due5 = Days_Due5;
			model.Terms_Net_Days5 = Terms_Net_Days5;
			model.Disc_Amount5 = Disc_Amount5;
			model.Deferred_Due_Date5 = Deferred_Due_Date5;
			model.Deferred_Amt_Due5 = Deferred_Amt_Due5;
			model.Terms_Type_Code6 = Terms_Type_Code6;
			model.Disc_Percent6 = Disc_Percent6;
			model.Disc_Due_Date6 = Disc_Due_Date6;
			model.Days_Due6 = Days_Due6;
			model.Terms_Net_Days6 = Terms_Net_Days6;
			model.Disc_Amount6 = Disc_Amount6;
			model.Deferred_Due_Date6 = Deferred_Due_Date6;
			model.Deferred_Amt_Due6 = Deferred_Amt_Due6;
			model.Terms_Desc = Terms_Desc;
			model.Inv_Tot = Inv_Tot;
			model.Disc_Amt = Disc_Amt;
			model.Ship_Date = Ship_Date;
			model.Ship_Charge = Ship_Charge;
			model.Delivery_Charge = Delivery_Charge;
			model.Fuel_Charge = Fuel_Charge;
			model.Tax_Charge = Tax_Charge;
			model.Freight = Freight;
			model.Special_Finish = Special_Finish;
			model.Pallet_Charge = Pallet_Charge;
			model.Discount = Discount;
			model.Advertising_Charge = Advertising_Charge;
			model.SCAC = SCAC;
			model.Carrier_Name = Carrier_Name;
			model.BOL_Num = BOL_Num;
			model.Fill = Fill;
			// For a record found by the lookup, this writes back the same key. For a newly created
			// model, this is what gives it the Seq_Num from the JSON.
			model.Seq_Num = Seq_Num;
			model.Status = Status;
			model.Terms_to_Use = Terms_to_Use;
			model.Total_Lines = Total_Lines;
			model.Tot_Paid_Amt = Tot_Paid_Amt;
			model.Header_Note = Header_Note;
			model.Date_Prepared = Date_Prepared;
			model.Date_Processed = Date_Processed;
			model.ZENLAVO_Invoice_Num = ZENLAVO_Invoice_Num;
			model.ZENLAVO_Supplier = ZENLAVO_Supplier;
			model.Original_FileName = Original_FileName;
			model.SeqNum_997 = SeqNum_997;
			model.Child_Acct_Num = Child_Acct_Num;
			model.Filler = Filler;
			// The DateTime? audit stamps are copied unchanged, so a null in the JSON clears the
			// model's value.
			model.InsertDateTime = InsertDateTime;
			model.DLFileName = DLFileName;
			model.SendDelNum = SendDelNum;
			model.CreditInv = CreditInv;
			model.Orginal_InvNum = Orginal_InvNum;
			model.Orginal_InvDate = Orginal_InvDate;
			model.Recycle_Charge = Recycle_Charge;
			model.InsertedBy = InsertedBy;
			model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy;
			// This is the last column assigned. It must stay in step with the property list, or
			// the new column keeps its old stored value on an existing record.
			model.LastChangedDateTime = LastChangedDateTime;
			return model;
		}

        #region toString
        /// <summary>
        /// Returns a fixed type name and no field values, so logs that print an instance cannot
        /// tell two invoices apart.
        /// </summary>
        public override string ToString()
		{
			return "ECInvoiceHJsonModel";
		}
		#endregion

		#region equals and hashcode interface , comparing based Model
		/// <summary>
		/// Two instances are equal exactly when both are ECInvoiceHJsonModel and their Seq_Num
		/// values match, whatever their other fields hold. Two instances built from null models
		/// both have Seq_Num 0, so they compare equal, and a HashSet keeps only the first.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is ECInvoiceHJsonModel && ((ECInvoiceHJsonModel)obj).Seq_Num == Seq_Num;
		}

		/// <summary>
		/// The hash comes from Seq_Num alone, which matches Equals. Because Seq_Num has a public
		/// setter, changing it while the instance is a key in a hash-based collection makes the
		/// instance impossible to find there.
		/// </summary>
		public override int GetHashCode()
		{
			return Seq_Num.GetHashCode();
		}
		#endregion
		#region DaoUtil interface simplify

		/// <summary>
		/// Converts a list of models for serialization. The result is never null: a null list gives
		/// an empty list.
		/// </summary>
		public static List<ECInvoiceHJsonModel> ToJsonModel(List<ECInvoiceH> models)
        {
			List<ECInvoiceHJsonModel> resultList = new List<ECInvoiceHJsonModel>();
			if (models != null)
			{
				// Each element goes through the public constructor, so the output keeps the
				// input's order and count, and a null element becomes a defaulted instance with
				// Seq_Num 0 rather than being skipped.
				foreach (ECInvoiceH model in models)
				{
					resultList.Add(new ECInvoiceHJsonModel(model));
				}
			}
			return resultList;
		}
		#endregion

    }
}
