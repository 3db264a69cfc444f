/*
 * Converts a JeDtlWin domain record into a flat object for Json.NET and back again. The private
 * constructor sets defaults, and Json.NET uses it when reading JSON. The public constructor chains
 * to it and then copies the properties from a JeDtlWin. GenerateModel works the other way: it
 * loads the stored record whose SeqNum matches, or creates a new one, and writes this object's
 * values onto it. Equality, hashing and the lookup in GenerateModel all depend on SeqNum alone,
 * and ToJsonModel maps whole lists through the public constructor.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Newtonsoft.Json;


namespace Zenlavo.JsonModel.Common {
	[JsonObject]
	public class JeDtlWinJsonModel {

		/// <summary>
		/// Json.NET calls this private parameterless constructor when deserializing. Any member
		/// missing from the incoming JSON therefore keeps the value set here ("", 0, false or null)
		/// rather than the CLR default, which would leave strings null. The public constructor also
		/// chains here, so a null source still produces a fully defaulted object.
		/// </summary>
		[JsonConstructor]
		private JeDtlWinJsonModel() {
			EstNum = "";
			SubNum = 0;
			LineNum = 0;
			Area = "";
			Pr_Code = "";
			Style = "";
			Color = "";
			Item_Num = "";
			Alength = 0;
			AWidth = 0;
			AQty = 0;
			APrice = 0;
			AGp = 0;
			ATotal = 0;
			Acost = 0;
			OLength = 0;
			OWidth = 0;
			OQty = 0;
			OPrice = 0;
			OGp = 0;
			OTotal = 0;
			OCost = 0;
			Imported = false;
			Units = "";
			UseTaxLine = false;
			AFrt = 0;
			ADiscPrct = 0;
			ANet = 0;
			AUseTax = 0;
			AOverHeadPrct = 0;
			AOverHead = 0;
			OFrt = 0;
			ODiscPrct = 0;
			ONet = 0;
			OUseTax = 0;
			OOverHeadPrct = 0;
			OOverHead = 0;
			SerialNo = "";
			Supplier = "";
			TMPEventName = "";
			ABiasLock = 0;
			OBiasLock = 0;
			// The Date-typed members start as null, so JSON that omits them leaves them null. When
			// they are present, ZenlavoDateConverter reads them.
			EstStartDate = null;
			EstCompDate = null;
			TemplateNum = "";
			TemplateSubNum = 0;
			TemplateLine = "";
			ActualOnly = false;
			HeaSeqNum = 0;
			DateExp = null;
			Status = "";
			InventoryType = "";
			ImportedFrom = "";
			InvSystemRefNum = 0;
			SupplierSeqNum = 0;
			Manufacturer = "";
			ManfSeqNum = 0;
			nstallerFirstName = "";
			nstallerLastName = "";
			PostedByProgram = "";
			User1 = "";
			User2 = "";
			ColorSequenceNumber = 0;
			ForceZeroTotal = false;
			Bundled = 0;
			BundleName = "";
			BundleMaster = false;
			Reserved = "";
			Store = 0;
			SeqNum = 0;
			OLoad = 0;
			ALoad = 0;
			OrigActualCost = 0;
			OrigAllowedCost = 0;
			CurrentActualCost = 0;
			CurrentAllowedCost = 0;
			OrigPR_Code = "";
			OrigStyle = "";
			OrigColor = "";
			OrigItem_Num = "";
			OrigSerialNo = "";
			OrigSupplier = "";
			OrigManufacturer = "";
			OrigColorSequenceNumber = 0;
			OrigPricelistSequenceNumber = 0;
			OverheadFixed = false;
			OrigUnit = "";
			PriceLocked = false;
			PriceOverridden = false;
			IsContractProduct = 0;
			AGSTIncl = 0;
			OGSTIncl = 0;
			UseBillQty = false;
			ABillQty = 0;
			ABillLength = 0;
			OBillQty = 0;
			OBillLength = 0;
			InsertedBy = "";
			// The two audit timestamps also start null and are left that way if the JSON has no
			// value for them.
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			LockActualTotal = false;
			LockAllowedTotal = false;
			TBD_Color = false;
			Special_POCost_Ref = "";
		}

		/// <summary>
		/// Builds the JSON shape from a domain record. Because this() runs first, passing null
		/// gives the same defaults a deserializer would produce. Passing null does not throw.
		/// </summary>
		public JeDtlWinJsonModel(JeDtlWin jedtlwin) : this () {
			// When the source is null, the copy is skipped and every member keeps its value from
			// the private constructor.
			if (jedtlwin != null) {
				EstNum = jedtlwin.EstNum;
				SubNum = jedtlwin.SubNum;
				LineNum = jedtlwin.LineNum;
				Area = jedtlwin.Area;
				Pr_Code = jedtlwin.Pr_Code;
				Style = jedtlwin.Style;
				Color = jedtlwin.Color;
				Item_Num = jedtlwin.Item_Num;
				// The A-prefixed and O-prefixed members form matching sets: length, width, qty,
				// price, gp, total, cost and later freight, discount, net, use tax, overhead, bill
				// qty and bill length. A new member must be added here, as a property below, and
				// in GenerateModel, or it will be lost in one direction of the round trip.
				Alength = jedtlwin.Alength;
				AWidth = jedtlwin.AWidth;
				AQty = jedtlwin.AQty;
				APrice = jedtlwin.APrice;
				AGp = jedtlwin.AGp;
				ATotal = jedtlwin.ATotal;
				Acost = jedtlwin.Acost;
				OLength = jedtlwin.OLength;
				OWidth = jedtlwin.OWidth;
				OQty = jedtlwin.OQty;
				OPrice = jedtlwin.OPrice;
				OGp = jedtlwin.OGp;
				OTotal = jedtlwin.OTotal;
				OCost = jedtlwin.OCost;
				Imported = jedtlwin.Imported;
				Units = jedtlwin.Units;
				UseTaxLine = jedtlwin.UseTaxLine;
				AFrt = jedtlwin.AFrt;
				ADiscPrct = jedtlwin.ADiscPrct;
				ANet = jedtlwin.ANet;
				AUseTax = jedtlwin.AUseTax;
				AOverHeadPrct = jedtlwin.AOverHeadPrct;
				AOverHead = jedtlwin.AOverHead;
				OFrt = jedtlwin.OFrt;
				ODiscPrct = jedtlwin.ODiscPrct;
				ONet = jedtlwin.ONet;
				OUseTax = jedtlwin.OUseTax;
				OOverHeadPrct = jedtlwin.OOverHeadPrct;
				OOverHead = jedtlwin.OOverHead;
				SerialNo = jedtlwin.SerialNo;
				Supplier = jedtlwin.Supplier;
				TMPEventName = jedtlwin.TMPEventName;
				ABiasLock = jedtlwin.ABiasLock;
				OBiasLock = jedtlwin.OBiasLock;
				// Dates are assigned as they are. ZenlavoDateConverter is applied only when this
				// object is written to or read from JSON, not during this copy.
				EstStartDate = jedtlwin.EstStartDate;
				EstCompDate = jedtlwin.EstCompDate;
				TemplateNum = jedtlwin.TemplateNum;
				TemplateSubNum = jedtlwin.TemplateSubNum;
				TemplateLine = jedtlwin.TemplateLine;
				ActualOnly = jedtlwin.ActualOnly;
				HeaSeqNum = jedtlwin.HeaSeqNum;
				DateExp = jedtlwin.DateExp;
				Status = jedtlwin.Status;
				InventoryType = jedtlwin.InventoryType;
				ImportedFrom = jedtlwin.ImportedFrom;
				InvSystemRefNum = jedtlwin.InvSystemRefNum;
				SupplierSeqNum = jedtlwin.SupplierSeqNum;
				Manufacturer = jedtlwin.Manufacturer;
				ManfSeqNum = jedtlwin.ManfSeqNum;
				// The nstaller spelling has to match the members of JeDtlWin on both sides of the
				// copy.
				nstallerFirstName = jedtlwin.nstallerFirstName;
				nstallerLastName = jedtlwin.nstallerLastName;
				PostedByProgram = jedtlwin.PostedByProgram;
				User1 = jedtlwin.User1;
				User2 = jedtlwin.User2;
				ColorSequenceNumber = jedtlwin.ColorSequenceNumber;
				ForceZeroTotal = jedtlwin.ForceZeroTotal;
				Bundled = jedtlwin.Bundled;
				BundleName = jedtlwin.BundleName;
				BundleMaster = jedtlwin.BundleMaster;
				Reserved = jedtlwin.Reserved;
				Store = jedtlwin.Store;
				// SeqNum is copied like the other members, but it is the member that
				// GenerateModel, Equals and GetHashCode depend on, so a wrong value here changes
				// which stored record a later GenerateModel call updates.
				SeqNum = jedtlwin.SeqNum;
				OLoad = jedtlwin.OLoad;
				ALoad = jedtlwin.ALoad;
				OrigActualCost = jedtlwin.OrigActualCost;
				OrigAllowedCost = jedtlwin.OrigAllowedCost;
				CurrentActualCost = jedtlwin.CurrentActualCost;
				CurrentAllowedCost = jedtlwin.CurrentAllowedCost;
				OrigPR_Code = jedtlwin.OrigPR_Code;
				OrigStyle = jedtlwin.OrigStyle;
				OrigColor = jedtlwin.OrigColor;
				OrigItem_Num = jedtlwin.OrigItem_Num;
				OrigSerialNo = jedtlwin.OrigSerialNo;
				OrigSupplier = jedtlwin.OrigSupplier;
				OrigManufacturer = jedtlwin.OrigManufacturer;
				OrigColorSequenceNumber = jedtlwin.OrigColorSequenceNumber;
				OrigPricelistSequenceNumber = jedtlwin.OrigPricelistSequenceNumber;
				OverheadFixed = jedtlwin.OverheadFixed;
				OrigUnit = jedtlwin.OrigUnit;
				PriceLocked = jedtlwin.PriceLocked;
				PriceOverridden = jedtlwin.PriceOverridden;
				IsContractProduct = jedtlwin.IsContractProduct;
				AGSTIncl = jedtlwin.AGSTIncl;
				OGSTIncl = jedtlwin.OGSTIncl;
				UseBillQty = jedtlwin.UseBillQty;
				ABillQty = jedtlwin.ABillQty;
				ABillLength = jedtlwin.ABillLength;
				OBillQty = jedtlwin.OBillQty;
				OBillLength = jedtlwin.OBillLength;
				InsertedBy = jedtlwin.InsertedBy;
				InsertedDateTime = jedtlwin.InsertedDateTime;
				LastChangedBy = jedtlwin.LastChangedBy;
				LastChangedDateTime = jedtlwin.LastChangedDateTime;
				LockActualTotal = jedtlwin.LockActualTotal;
				LockAllowedTotal = jedtlwin.LockAllowedTotal;
				TBD_Color = jedtlwin.TBD_Color;
				Special_POCost_Ref = jedtlwin.Special_POCost_Ref;
			}
		}


		/// <summary>
		/// [JsonProperty] without a name makes the JSON key the property name exactly. Renaming any
		/// property here changes the wire format that clients send and receive.
		/// </summary>
		[JsonProperty]
		public string EstNum {
			get;
			set;
		}

		/// <summary>
		/// This property is a byte, so the JSON value must be an integer from 0 to 255. Json.NET
		/// fails to deserialize a value outside that range, for example 300, rather than truncating
		/// it.
		/// </summary>
		[JsonProperty]
		public byte SubNum {
			get;
			set;
		}

		[JsonProperty]
		public int LineNum {
			get;
			set;
		}

		[JsonProperty]
		public string Area {
			get;
			set;
		}

		[JsonProperty]
		public string Pr_Code {
			get;
			set;
		}

		[JsonProperty]
		public string Style {
			get;
			set;
		}

		[JsonProperty]
		public string Color {
			get;
			set;
		}

		[JsonProperty]
		public string Item_Num {
			get;
			set;
		}

		/// <summary>
		/// The measurement, price and cost members are doubles, so values such as 12.5 travel
		/// through JSON without rounding to an integer.
		/// </summary>
		[JsonProperty]
		public double Alength {
			get;
			set;
		}

		[JsonProperty]
		public double AWidth {
			get;
			set;
		}

		[JsonProperty]
		public double AQty {
			get;
			set;
		}

		[JsonProperty]
		public double APrice {
			get;
			set;
		}

		[JsonProperty]
		public double AGp {
			get;
			set;
		}

		[JsonProperty]
		public double ATotal {
			get;
			set;
		}

		[JsonProperty]
		public double Acost {
			get;
			set;
		}

		[JsonProperty]
		public double OLength {
			get;
			set;
		}

		[JsonProperty]
		public double OWidth {
			get;
			set;
		}

		[JsonProperty]
		public double OQty {
			get;
			set;
		}

		[JsonProperty]
		public double OPrice {
			get;
			set;
		}

		[JsonProperty]
		public double OGp {
			get;
			set;
		}

		[JsonProperty]
		public double OTotal {
			get;
			set;
		}

		[JsonProperty]
		public double OCost {
			get;
			set;
		}

		[JsonProperty]
		public bool Imported {
			get;
			set;
		}

		[JsonProperty]
		public string Units {
			get;
			set;
		}

		[JsonProperty]
		public bool UseTaxLine {
			get;
			set;
		}

		[JsonProperty]
		public double AFrt {
			get;
			set;
		}

		[JsonProperty]
		public double ADiscPrct {
			get;
			set;
		}

		[JsonProperty]
		public double ANet {
			get;
			set;
		}

		[JsonProperty]
		public double AUseTax {
			get;
			set;
		}

		[JsonProperty]
		public double AOverHeadPrct {
			get;
			set;
		}

		[JsonProperty]
		public double AOverHead {
			get;
			set;
		}

		[JsonProperty]
		public double OFrt {
			get;
			set;
		}

		[JsonProperty]
		public double ODiscPrct {
			get;
			set;
		}

		[JsonProperty]
		public double ONet {
			get;
			set;
		}

		[JsonProperty]
		public double OUseTax {
			get;
			set;
		}

		[JsonProperty]
		public double OOverHeadPrct {
			get;
			set;
		}

		[JsonProperty]
		public double OOverHead {
			get;
			set;
		}

		[JsonProperty]
		public string SerialNo {
			get;
			set;
		}

		[JsonProperty]
		public string Supplier {
			get;
			set;
		}

		[JsonProperty]
		public string TMPEventName {
			get;
			set;
		}

		/// <summary>
		/// ABiasLock and OBiasLock are bytes, not bools, so JSON carries them as small integers (0
		/// to 255), not true or false.
		/// </summary>
		[JsonProperty]
		public byte ABiasLock {
			get;
			set;
		}

		[JsonProperty]
		public byte OBiasLock {
			get;
			set;
		}

		/// <summary>
		/// The JSON form of this value comes from ZenlavoDateConverter and not from the default
		/// Json.NET date handling. The same converter must be used on both ends.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date EstStartDate {
			get;
			set;
		}

		/// <summary>
		/// EstCompDate uses the same converter as EstStartDate. Both ends must agree on that
		/// converter's format for the value to round-trip.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date EstCompDate {
			get;
			set;
		}

		[JsonProperty]
		public string TemplateNum {
			get;
			set;
		}

		[JsonProperty]
		public byte TemplateSubNum {
			get;
			set;
		}

		[JsonProperty]
		public string TemplateLine {
			get;
			set;
		}

		[JsonProperty]
		public bool ActualOnly {
			get;
			set;
		}

		[JsonProperty]
		public int HeaSeqNum {
			get;
			set;
		}

		/// <summary>
		/// DateExp also goes through ZenlavoDateConverter, unlike InsertedDateTime and
		/// LastChangedDateTime, which use the default Json.NET DateTime? handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DateExp {
			get;
			set;
		}

		[JsonProperty]
		public string Status {
			get;
			set;
		}

		[JsonProperty]
		public string InventoryType {
			get;
			set;
		}

		[JsonProperty]
		public string ImportedFrom {
			get;
			set;
		}

		[JsonProperty]
		public int InvSystemRefNum {
			get;
			set;
		}

		[JsonProperty]
		public int SupplierSeqNum {
			get;
			set;
		}

		[JsonProperty]
		public string Manufacturer {
			get;
			set;
		}

		[JsonProperty]
		public int ManfSeqNum {
			get;
			set;
		}

		/// <summary>
		/// The JSON key is literally nstallerFirstName, so clients must use this spelling.
		/// </summary>
		[JsonProperty]
		public string nstallerFirstName {
			get;
			set;
		}

		[JsonProperty]
		public string nstallerLastName {
			get;
			set;
		}

		[JsonProperty]
		public string PostedByProgram {
			get;
			set;
		}

		[JsonProperty]
		public string User1 {
			get;
			set;
		}

		[JsonProperty]
		public string User2 {
			get;
			set;
		}

		[JsonProperty]
		public int ColorSequenceNumber {
			get;
			set;
		}

		[JsonProperty]
		public bool ForceZeroTotal {
			get;
			set;
		}

		/// <summary>
		/// Bundled is a byte count or code, while BundleMaster is a bool. Both are sent separately
		/// and not derived from each other here.
		/// </summary>
		[JsonProperty]
		public byte Bundled {
			get;
			set;
		}

		[JsonProperty]
		public string BundleName {
			get;
			set;
		}

		[JsonProperty]
		public bool BundleMaster {
			get;
			set;
		}

		[JsonProperty]
		public string Reserved {
			get;
			set;
		}

		[JsonProperty]
		public int Store {
			get;
			set;
		}

		/// <summary>
		/// SeqNum identifies the record. GenerateModel uses it to fetch the stored row, and Equals
		/// and GetHashCode compare only this value. Changing it while the object is in a HashSet or
		/// used as a Dictionary key makes it unreachable there.
		/// </summary>
		[JsonProperty]
		public int SeqNum {
			get;
			set;
		}

		[JsonProperty]
		public double OLoad {
			get;
			set;
		}

		[JsonProperty]
		public double ALoad {
			get;
			set;
		}

		[JsonProperty]
		public double OrigActualCost {
			get;
			set;
		}

		[JsonProperty]
		public double OrigAllowedCost {
			get;
			set;
		}

		[JsonProperty]
		public double CurrentActualCost {
			get;
			set;
		}

		[JsonProperty]
		public double CurrentAllowedCost {
			get;
			set;
		}

		[JsonProperty]
		public string OrigPR_Code {
			get;
			set;
		}

		[JsonProperty]
		public string OrigStyle {
			get;
			set;
		}

		[JsonProperty]
		public string OrigColor {
			get;
			set;
		}

		[JsonProperty]
		public string OrigItem_Num {
			get;
			set;
		}

		[JsonProperty]
		public string OrigSerialNo {
			get;
			set;
		}

		[JsonProperty]
		public string OrigSupplier {
			get;
			set;
		}

		[JsonProperty]
		public string OrigManufacturer {
			get;
			set;
		}

		[JsonProperty]
		public int OrigColorSequenceNumber {
			get;
			set;
		}

		[JsonProperty]
		public int OrigPricelistSequenceNumber {
			get;
			set;
		}

		[JsonProperty]
		public bool OverheadFixed {
			get;
			set;
		}

		[JsonProperty]
		public string OrigUnit {
			get;
			set;
		}

		[JsonProperty]
		public bool PriceLocked {
			get;
			set;
		}

		[JsonProperty]
		public bool PriceOverridden {
			get;
			set;
		}

		/// <summary>
		/// IsContractProduct is an int, so JSON carries it as a number, not true or false, unlike
		/// the bool flags around it.
		/// </summary>
		[JsonProperty]
		public int IsContractProduct {
			get;
			set;
		}

		/// <summary>
		/// AGSTIncl and OGSTIncl are doubles, not flags, and are copied like the other A and O
		/// amounts.
		/// </summary>
		[JsonProperty]
		public double AGSTIncl {
			get;
			set;
		}

		[JsonProperty]
		public double OGSTIncl {
			get;
			set;
		}

		[JsonProperty]
		public bool UseBillQty {
			get;
			set;
		}

		[JsonProperty]
		public double ABillQty {
			get;
			set;
		}

		[JsonProperty]
		public double ABillLength {
			get;
			set;
		}

		[JsonProperty]
		public double OBillQty {
			get;
			set;
		}

		[JsonProperty]
		public double OBillLength {
			get;
			set;
		}

		[JsonProperty]
		public string InsertedBy {
			get;
			set;
		}

		/// <summary>
		/// InsertedDateTime and LastChangedDateTime use Json.NET's standard nullable DateTime
		/// handling instead of ZenlavoDateConverter, so their JSON format differs from the
		/// Date-typed members above.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime {
			get;
			set;
		}

		[JsonProperty]
		public string LastChangedBy {
			get;
			set;
		}

		[JsonProperty]
		public DateTime? LastChangedDateTime {
			get;
			set;
		}

		[JsonProperty]
		public bool LockActualTotal {
			get;
			set;
		}

		[JsonProperty]
		public bool LockAllowedTotal {
			get;
			set;
		}

		[JsonProperty]
		public bool TBD_Color {
			get;
			set;
		}

		[JsonProperty]
		public string Special_POCost_Ref {
			get;
			set;
		}


		/// <summary>
		/// Turns the JSON shape back into a domain record. It first asks JeDtlWin.Get for the row
		/// with this SeqNum so that an existing record is updated in place. Every member listed
		/// below is then overwritten from this object, including SeqNum.
		/// </summary>
		public JeDtlWin GenerateModel() {
			JeDtlWin returned = JeDtlWin.Get(SeqNum);
			// When Get finds nothing, a fresh JeDtlWin is used. For example, JSON with SeqNum 42
			// and no stored row 42 produces a new record whose SeqNum is set to 42 further down.
			// Any JeDtlWin member not assigned here keeps its constructor default in that case, or
			// its stored value when a row was found.
			if (returned == null ) {
				returned = new JeDtlWin();
			}

			// These assignments replace stored values with whatever the JSON carried, including
			// the "" and 0 defaults for members the client left out. A partial JSON document
			// therefore blanks those members instead of leaving them unchanged.
			returned.EstNum = EstNum;
			returned.SubNum = SubNum;
			returned.LineNum = LineNum;
			returned.Area = Area;
			returned.Pr_Code = Pr_Code;
			returned.Style = Style;
			returned.Color = Color;
			returned.Item_Num = Item_Num;
			returned.Alength = Alength;
			returned.AWidth = AWidth;
			returned.AQty = AQty;
			returned.APrice = APrice;
			returned.AGp = AGp;
			returned.ATotal = ATotal;
			returned.Acost = Acost;
			returned.OLength = OLength;
			returned.OWidth = OWidth;
			returned.OQty = OQty;
			returned.OPrice = OPrice;
			returned.OGp = OGp;
			returned.OTotal = OTotal;
			returned.OCost = OCost;
			returned.Imported = Imported;
			returned.Units = Units;
			returned.UseTaxLine = UseTaxLine;
			returned.AFrt = AFrt;
			returned.ADiscPrct = ADiscPrct;
			returned.ANet = ANet;
			returned.AUseTax = AUseTax;
			returned.AOverHeadPrct = AOverHeadPrct;
			returned.AOverHead = AOverHead;
			returned.OFrt = OFrt;
			returned.ODiscPrct = ODiscPrct;
			returned.ONet = ONet;
			returned.OUseTax = OUseTax;
			returned.OOverHeadPrct = OOverHeadPrct;
			returned.OOverHead = OOverHead;
			returned.SerialNo = SerialNo;
			returned.Supplier = Supplier;
			returned.TMPEventName = TMPEventName;
			returned.ABiasLock = ABiasLock;
			returned.OBiasLock = OBiasLock;
			// Date values pass straight through. Any conversion from text already happened in
			// ZenlavoDateConverter during deserialization.
			returned.EstStartDate = EstStartDate;
			returned.EstCompDate = EstCompDate;
			returned.TemplateNum = TemplateNum;
			returned.TemplateSubNum = TemplateSubNum;
			returned.TemplateLine = TemplateLine;
			returned.ActualOnly = ActualOnly;
			returned.HeaSeqNum = HeaSeqNum;
			returned.DateExp = DateExp;
			returned.Status = Status;
			returned.InventoryType = InventoryType;
			returned.ImportedFrom = ImportedFrom;
			returned.InvSystemRefNum = InvSystemRefNum;
			returned.SupplierSeqNum = SupplierSeqNum;
			returned.Manufacturer = Manufacturer;
			returned.ManfSeqNum = ManfSeqNum;
			returned.nstallerFirstName = nstallerFirstName;
			returned.nstallerLastName = nstallerLastName;
			returned.PostedByProgram = PostedByProgram;
			returned.User1 = User1;
			returned.User2 = User2;
			returned.ColorSequenceNumber = ColorSequenceNumber;
			returned.ForceZeroTotal = ForceZeroTotal;
			returned.Bundled = Bundled;
			returned.BundleName = BundleName;
			returned.BundleMaster = BundleMaster;
			returned.Reserved = Reserved;
			returned.Store = Store;
			// Writing SeqNum back is redundant for a fetched row, which already has that key, but
			// it is what gives a newly created record its key.
			returned.SeqNum = SeqNum;
			returned.OLoad = OLoad;
			returned.ALoad = ALoad;
			returned.OrigActualCost = OrigActualCost;
			returned.OrigAllowedCost = OrigAllowedCost;
			returned.CurrentActualCost = CurrentActualCost;
			returned.CurrentAllowedCost = CurrentAllowedCost;
			returned.OrigPR_Code = OrigPR_Code;
			returned.OrigStyle = OrigStyle;
			returned.OrigColor = OrigColor;
			returned.OrigItem_Num = OrigItem_Num;
			returned.OrigSerialNo = OrigSerialNo;
			returned.OrigSupplier = OrigSupplier;
			returned.OrigManufacturer = OrigManufacturer;
			returned.OrigColorSequenceNumber = OrigColorSequenceNumber;
			returned.OrigPricelistSequenceNumber = OrigPricelistSequenceNumber;
			returned.OverheadFixed = OverheadFixed;
			returned.OrigUnit = OrigUnit;
			returned.PriceLocked = PriceLocked;
			returned.PriceOverridden = PriceOverridden;
			returned.IsContractProduct = IsContractProduct;
			returned.AGSTIncl = AGSTIncl;
			returned.OGSTIncl = OGSTIncl;
			returned.UseBillQty = UseBillQty;
			returned.ABillQty = ABillQty;
			returned.ABillLength = ABillLength;
			returned.OBillQty = OBillQty;
			returned.OBillLength = OBillLength;
			returned.InsertedBy = InsertedBy;
			returned.InsertedDateTime = InsertedDateTime;
			returned.LastChangedBy = LastChangedBy;
			// The audit members are copied from the JSON like the others, so the values a client
			// sends replace the stored ones.
			returned.LastChangedDateTime = LastChangedDateTime;
			returned.LockActualTotal = LockActualTotal;
			returned.LockAllowedTotal = LockAllowedTotal;
			returned.TBD_Color = TBD_Color;
			returned.Special_POCost_Ref = Special_POCost_Ref;
			return returned;
		}

		/// <summary>
		/// Returns only the type name, without SeqNum or any other member, so log output cannot
		/// tell two instances apart.
		/// </summary>
		public override string ToString() {
			return "JeDtlWinJsonModel";
		}

		/// <summary>
		/// Two models are equal when their SeqNum values match, whatever their other members hold.
		/// For example, two objects both with SeqNum 7 but different Area values compare equal. The
		/// is test returns false for null and for unrelated types.
		/// </summary>
		public override bool Equals(object obj) {
			return obj is JeDtlWinJsonModel && ((JeDtlWinJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// The hash is taken from SeqNum only, matching Equals, so equal objects always produce the
		/// same hash code.
		/// </summary>
		public override int GetHashCode() {
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Maps a list of domain records to JSON models in the same order. A null list gives an
		/// empty list, never null, and a null element becomes a default-valued model because the
		/// public constructor accepts null.
		/// </summary>
		public static List<JeDtlWinJsonModel> ToJsonModel(List<JeDtlWin> models) {
			List<JeDtlWinJsonModel> returned = new List<JeDtlWinJsonModel>();
			if (models != null) {
				foreach (JeDtlWin model in models) {
					returned.Add(new JeDtlWinJsonModel(model));
				}
			}
			// A new list is returned each time, so the caller can change it without affecting the
			// input list.
			return returned;
		}
	}
}
