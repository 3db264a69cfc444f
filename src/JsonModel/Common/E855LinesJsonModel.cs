/*
 * Converts one E855Lines record to and from a JSON-serializable shape. The public constructor
 * copies a record's values into renamed properties, Json.NET builds instances through the private
 * constructor, and GenerateModel copies the properties back onto the stored record with the same
 * SeqNum, or onto a new record if none is found. ToJsonModel maps a whole list the same way.
 * SeqNum is the only value used for lookup, equality and hashing, so two models with the same
 * SeqNum count as equal whatever their other contents. Properties of type Date use
 * ZenlavoDateConverter, and the DateTime? timestamps use Json.NET's default handling.
 */
namespace Zenlavo.JsonModel.Common
{
	using System.Collections.Generic;

	using Newtonsoft.Json;

	using Zenlavo.JsonModel.Converters;
	using Zenlavo.Model.Common;
	using Zenlavo.Model.Types;
	
	/// <summary>
	/// Json.NET takes each JSON key from the property name declared here, not from the E855Lines
	/// member it maps to, so renaming a property here changes the wire format that clients send and
	/// receive.
	/// </summary>
	[JsonObject]
	public class E855LinesJsonModel
	{
		/// <summary>
		/// Json.NET uses this private constructor because of the attribute, then overwrites
		/// whatever keys the JSON contains. A key missing from the JSON therefore keeps the value
		/// set here: "" for strings, 0 for numbers and null for dates. A key sent with an explicit
		/// null value still sets the property to null.
		/// </summary>
		[JsonConstructor]
		private E855LinesJsonModel()
		{	
			this.SeqNum = 0;
			this.PoNumber = "";
			this.PoLine = 0;
			this.ControlNumber = 0;
			// Dates start as null rather than as some default date, so an absent date key stays
			// absent when the model is turned back into a record.
			this.DateReceived = null;
			this.DunsNumber = "";
			this.VendorAcountNumber = "";
			this.VendorNumber = "";
			this.StoreName = "";
			this.StoreAddress1 = "";
			this.StoreAddress2 = "";
			this.StoreCity = "";
			this.StoreState = "";
			this.StoreZip = "";
			this.StoreTelephone = "";
			this.StoreFax = "";
			this.BillToName = "";
			this.BillToAddress1 = "";
			this.BillToAddress2 = "";
			this.BillToCity = "";
			this.BillToState = "";
			this.BillToZip = "";
			this.Supplier = "";
			this.SupplierAddress1 = "";
			this.SupplierAddress2 = "";
			this.SupplierCity = "";
			this.SupplierState = "";
			this.SupplierZip = "";
			this.SupplierTelephone = "";
			this.SupplierFax = "";
			this.DepartmentNumber = "";
			this.PurchaseOrderDate = null;
			this.PromisedShippingDate = null;
			this.PromisedDeliveryDate = null;
			this.ShipOrderComplete = "";
			this.ShipViaDefault = "";
			this.Acknowledgment = "";
			this.ClassOfContract = "";
			this.SellerRefNum = "";
			this.TotalLines = 0;
			this.ShipToName = "";
			this.ShipToAddress1 = "";
			this.ShipToAddress2 = "";
			this.ShipToCity = "";
			this.ShipToState = "";
			this.ShipToZip = "";
			this.FOBShipPoint = "";
			this.SupplierStyleItem = "";
			this.SupplierStyleItemNumber = "";
			this.SupplierColorDescription = "";
			this.SupplierColorDescriptionNumber = "";
			this.PrivateStyleItem = "";
			this.PrivateStyleItemNumber = "";
			this.PrivateColorDescription = "";
			this.PrivateColorDescriptionNumber = "";
			this.RollNumber = "";
			this.DyeLot = "";
			this.UPC = "";
			this.Manufacturer = "";
			this.AmountShipped = 0;
			this.AmountPending = 0;
			this.UnitCode = "";
			this.Width = 0;
			this.Length = 0;
			this.MaterialType = "";
			this.OrderedBy = "";
			this.Sidemark = "";
			this.Comments = "";
			this.LineItemAcknowledgment = "";
			this.ScacCode = "";
			this.ShipLineVia = "";
			this.UnitPrice = 0;
			this.BasisOfUnitPrice = "";
			this.StatusCode = "";
			this.StatusDescription = "";
			this.SKU = "";
			this.ContractNumber = "";
			this.MethodOfPayment = "";
			this.TermsDescription = "";
			this.ChainNumber = "";
			this.Salesperson = "";
			this.DeliveryTelephone = "";
			this.OrderQuantity = 0;
			this.MaxPieces = "";
			this.InsertDateTime = null;
			this.DLFileName = "";
			this.BAKPurposeCode = "";
			this.PO1ExistReserveNumber = "";
			this.PO1SameDyeLot = "";
			this.PO1PoLineOrg850 = "";
			this.ACKProductionDate = null;
			this.ACKAllocationDate = null;
			this.DTMShipDate = null;
			this.ACKEstDeliveryDate = null;
			this.InsertedBy = "";	
			this.InsertedDateTime = null;	
			this.LastChangedBy = "";	
			this.LastChangedDateTime = null;
		}
		
		/// <summary>
		/// Chaining to the private constructor first means that a null argument yields a fully
		/// defaulted model instead of throwing. For example, ToJsonModel given a list with one null
		/// entry returns one model with SeqNum 0 and empty strings.
		/// </summary>
		public E855LinesJsonModel(E855Lines e855lines)
		    : this()
		{
			if (e855lines != null)
			{
			    // Values are copied as they are, with no conversion. A null string on the source
			    // record replaces the "" default, so the empty-string defaults hold only when the
			    // whole argument is null.
			    this.SeqNum = e855lines.SeqNum;
				this.PoNumber = e855lines.PONum;
				this.PoLine = e855lines.POLine;
				this.ControlNumber = e855lines.Control_Number;
				this.DateReceived = e855lines.Date_Rcvd;
				this.DunsNumber = e855lines.Duns_Number;
				this.VendorAcountNumber = e855lines.AcctNum_with_Vendor;
				this.VendorNumber = e855lines.Vendors_Number;
				this.StoreName = e855lines.Store_Name;
				this.StoreAddress1 = e855lines.Store_Address_1;
				this.StoreAddress2 = e855lines.Store_Address_2;
				this.StoreCity = e855lines.Store_City;
				this.StoreState = e855lines.Store_State;
				this.StoreZip = e855lines.Store_Zip;
				this.StoreTelephone = e855lines.Store_Telephone;
				this.StoreFax = e855lines.Store_Fax;
				this.BillToName = e855lines.BillTo_Name;
				this.BillToAddress1 = e855lines.BillTo_Address_1;
				this.BillToAddress2 = e855lines.BillTo_Address_2;
				this.BillToCity = e855lines.BillTo_City;
				this.BillToState = e855lines.BillTo_State;
				this.BillToZip = e855lines.BillTo_Zip;
				this.Supplier = e855lines.Supplier;
				this.SupplierAddress1 = e855lines.Supplier_Add_1;
				this.SupplierAddress2 = e855lines.Supplier_Add_2;
				this.SupplierCity = e855lines.Supplier_City;
				this.SupplierState = e855lines.Supplier_State;
				this.SupplierZip = e855lines.Supplier_Zip;
				this.SupplierTelephone = e855lines.Supplier_Telephone;
				this.SupplierFax = e855lines.Supplier_Fax;
				this.DepartmentNumber = e855lines.Department_Number;
				this.PurchaseOrderDate = e855lines.PO_Date;
				this.PromisedShippingDate = e855lines.Promised_Shipping_Date;
				this.PromisedDeliveryDate = e855lines.Promised_Delivery_Date;
				this.ShipOrderComplete = e855lines.Ship_Order_Complete;
				this.ShipViaDefault = e855lines.Ship_Via_Default;
				this.Acknowledgment = e855lines.Acknowledgment;
				this.ClassOfContract = e855lines.Class_of_Contract;
				this.SellerRefNum = e855lines.SellerRefNum;
				this.TotalLines = e855lines.Total_Lines;
				this.ShipToName = e855lines.ShipTo_Name;
				this.ShipToAddress1 = e855lines.ShipTo_Address_1;
				this.ShipToAddress2 = e855lines.ShipTo_Address_2;
				this.ShipToCity = e855lines.ShipTo_City;
				this.ShipToState = e855lines.ShipTo_State;
				this.ShipToZip = e855lines.ShipTo_Zip;
				this.FOBShipPoint = e855lines.FOB_Ship_Point;
				this.SupplierStyleItem = e855lines.SupStyleItem;
				this.SupplierStyleItemNumber = e855lines.SupStyleItemNum;
				this.SupplierColorDescription = e855lines.SuppColorDesc;
				this.SupplierColorDescriptionNumber = e855lines.SupColorDescNum;
				this.PrivateStyleItem = e855lines.PrivStyleItem;
				this.PrivateStyleItemNumber = e855lines.PrivStyleItemNum;
				this.PrivateColorDescription = e855lines.PrivColorDesc;
				this.PrivateColorDescriptionNumber = e855lines.PrivColorDescNum;
				this.RollNumber = e855lines.RollNum;
				this.DyeLot = e855lines.DyeLot;
				this.UPC = e855lines.UPC;
				this.Manufacturer = e855lines.Manufacturer;
				this.AmountShipped = e855lines.Amt_Shipped;
				this.AmountPending = e855lines.Amt_Pending;
				this.UnitCode = e855lines.Unit_Code;
				this.Width = e855lines.Width;
				this.Length = e855lines.Length;
				this.MaterialType = e855lines.Material_Type;
				this.OrderedBy = e855lines.Ordered_By;
				this.Sidemark = e855lines.Sidemark;
				this.Comments = e855lines.Comments;
				this.LineItemAcknowledgment = e855lines.Line_Item_Acknowledgment;
				this.ScacCode = e855lines.SCAC_Code;
				this.ShipLineVia = e855lines.Ship_Line_Via;
				this.UnitPrice = e855lines.Unit_Price;
				this.BasisOfUnitPrice = e855lines.Basis_of_Unit_Price;
				this.StatusCode = e855lines.Status_Code;
				this.StatusDescription = e855lines.Status_Desc;
				this.SKU = e855lines.SKU;
				this.ContractNumber = e855lines.Contract_Num;
				this.MethodOfPayment = e855lines.Method_of_Payment;
				this.TermsDescription = e855lines.Terms_Desc;
				this.ChainNumber = e855lines.ChainNum;
				this.Salesperson = e855lines.Salesperson;
				this.DeliveryTelephone = e855lines.Delivery_Tel;
				this.OrderQuantity = e855lines.Order_Qty;
				this.MaxPieces = e855lines.Max_Pieces;
				this.InsertDateTime = e855lines.InsertDateTime;
				this.DLFileName = e855lines.DLFileName;
				this.BAKPurposeCode = e855lines.BAK_PurposeCode;
				this.PO1ExistReserveNumber = e855lines.PO1_ExistResvNum;
				this.PO1SameDyeLot = e855lines.PO1_SameDyeLot;
				this.PO1PoLineOrg850 = e855lines.PO1_PoLine_Org850;
				this.ACKProductionDate = e855lines.ACK_ProductionDate;
				this.ACKAllocationDate = e855lines.ACK_AllocationDate;
				this.DTMShipDate = e855lines.DTM_ShipDate;
				this.ACKEstDeliveryDate = e855lines.ACK_EstDeliveryDate;
				this.InsertedBy = e855lines.InsertedBy;	
				this.InsertedDateTime = e855lines.InsertedDateTime;	
				this.LastChangedBy = e855lines.LastChangedBy;	
				this.LastChangedDateTime = e855lines.LastChangedDateTime;
			}
		}
		
		/// <summary>
		/// SeqNum is the record's identity within this class. GenerateModel looks the stored record
		/// up by it, and Equals and GetHashCode compare and hash nothing else.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public string PoNumber { get; set; }
		
		[JsonProperty]
		public int PoLine { get; set; }
		
		[JsonProperty]
		public int ControlNumber { get; set; }
		
		/// <summary>
		/// Date-typed properties go through ZenlavoDateConverter. The DateTime? timestamps below
		/// use Json.NET's default date handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateReceived { get; set; }
		
		[JsonProperty]
		public string DunsNumber { get; set; }
		
		[JsonProperty]
		public string VendorAcountNumber { get; set; }
		
		[JsonProperty]
		public string VendorNumber { get; set; }
		
		[JsonProperty]
		public string StoreName { get; set; }
		
		[JsonProperty]
		public string StoreAddress1 { get; set; }
		
		[JsonProperty]
		public string StoreAddress2 { get; set; }
		
		[JsonProperty]
		public string StoreCity { get; set; }
		
		[JsonProperty]
		public string StoreState { get; set; }
		
		[JsonProperty]
		public string StoreZip { get; set; }
		
		[JsonProperty]
		public string StoreTelephone { get; set; }
		
		[JsonProperty]
		public string StoreFax { get; set; }
		
		[JsonProperty]
		public string BillToName { get; set; }
		
		[JsonProperty]
		public string BillToAddress1 { get; set; }
		
		[JsonProperty]
		public string BillToAddress2 { get; set; }
		
		[JsonProperty]
		public string BillToCity { get; set; }
		
		[JsonProperty]
		public string BillToState { get; set; }
		
		[JsonProperty]
		public string BillToZip { get; set; }
		
		[JsonProperty]
		public string Supplier { get; set; }
		
		[JsonProperty]
		public string SupplierAddress1 { get; set; }
		
		[JsonProperty]
		public string SupplierAddress2 { get; set; }
		
		[JsonProperty]
		public string SupplierCity { get; set; }
		
		[JsonProperty]
		public string SupplierState { get; set; }
		
		[JsonProperty]
		public string SupplierZip { get; set; }
		
		[JsonProperty]
		public string SupplierTelephone { get; set; }
		
		[JsonProperty]
		public string SupplierFax { get; set; }
		
		[JsonProperty]
		public string DepartmentNumber { get; set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PurchaseOrderDate { get; set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PromisedShippingDate { get; set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PromisedDeliveryDate { get; set; }
		
		[JsonProperty]
		public string ShipOrderComplete { get; set; }
		
		[JsonProperty]
		public string ShipViaDefault { get; set; }
		
		[JsonProperty]
		public string Acknowledgment { get; set; }
		
		[JsonProperty]
		public string ClassOfContract { get; set; }
		
		[JsonProperty]
		public string SellerRefNum { get; set; }
		
		[JsonProperty]
		public int TotalLines { get; set; }
		
		[JsonProperty]
		public string ShipToName { get; set; }
		
		[JsonProperty]
		public string ShipToAddress1 { get; set; }
		
		[JsonProperty]
		public string ShipToAddress2 { get; set; }
		
		[JsonProperty]
		public string ShipToCity { get; set; }
		
		[JsonProperty]
		public string ShipToState { get; set; }
		
		[JsonProperty]
		public string ShipToZip { get; set; }
		
		[JsonProperty]
		public string FOBShipPoint { get; set; }
		
		[JsonProperty]
		public string SupplierStyleItem { get; set; }
		
		[JsonProperty]
		public string SupplierStyleItemNumber { get; set; }
		
		[JsonProperty]
		public string SupplierColorDescription { get; set; }
		
		[JsonProperty]
		public string SupplierColorDescriptionNumber { get; set; }
		
		[JsonProperty]
		public string PrivateStyleItem { get; set; }
		
		[JsonProperty]
		public string PrivateStyleItemNumber { get; set; }
		
		[JsonProperty]
		public string PrivateColorDescription { get; set; }
		
		[JsonProperty]
		public string PrivateColorDescriptionNumber { get; set; }
		
		[JsonProperty]
		public string RollNumber { get; set; }
		
		[JsonProperty]
		public string DyeLot { get; set; }
		
		[JsonProperty]
		public string UPC { get; set; }
		
		[JsonProperty]
		public string Manufacturer { get; set; }
		
		[JsonProperty]
		public double AmountShipped { get; set; }
		
		[JsonProperty]
		public double AmountPending { get; set; }
		
		[JsonProperty]
		public string UnitCode { get; set; }
		
		[JsonProperty]
		public double Width { get; set; }
		
		[JsonProperty]
		public double Length { get; set; }
		
		[JsonProperty]
		public string MaterialType { get; set; }
		
		[JsonProperty]
		public string OrderedBy { get; set; }
		
		[JsonProperty]
		public string Sidemark { get; set; }
		
		[JsonProperty]
		public string Comments { get; set; }
		
		[JsonProperty]
		public string LineItemAcknowledgment { get; set; }
		
		[JsonProperty]
		public string ScacCode { get; set; }
		
		[JsonProperty]
		public string ShipLineVia { get; set; }
		
		[JsonProperty]
		public double UnitPrice { get; set; }
		
		[JsonProperty]
		public string BasisOfUnitPrice { get; set; }
		
		[JsonProperty]
		public string StatusCode { get; set; }
		
		[JsonProperty]
		public string StatusDescription { get; set; }
		
		[JsonProperty]
		public string SKU { get; set; }
		
		[JsonProperty]
		public string ContractNumber { get; set; }
		
		[JsonProperty]
		public string MethodOfPayment { get; set; }
		
		[JsonProperty]
		public string TermsDescription { get; set; }
		
		[JsonProperty]
		public string ChainNumber { get; set; }
		
		[JsonProperty]
		public string Salesperson { get; set; }
		
		[JsonProperty]
		public string DeliveryTelephone { get; set; }
		
		[JsonProperty]
		public double OrderQuantity { get; set; }
		
		[JsonProperty]
		public string MaxPieces { get; set; }
		
		/// <summary>
		/// InsertDateTime and InsertedDateTime are separate properties, each mapped to its own
		/// E855Lines member, and neither is derived from the other.
		/// </summary>
		[JsonProperty]
		public System.DateTime? InsertDateTime { get; set; }
		
		[JsonProperty]
		public string DLFileName { get; set; }
		
		[JsonProperty]
		public string BAKPurposeCode { get; set; }
		
		[JsonProperty]
		public string PO1ExistReserveNumber { get; set; }
		
		[JsonProperty]
		public string PO1SameDyeLot { get; set; }
		
		[JsonProperty]
		public string PO1PoLineOrg850 { get; set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ACKProductionDate { get; set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ACKAllocationDate { get; set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DTMShipDate { get; set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ACKEstDeliveryDate { get; set; }
		
		/// <summary>
		/// The audit values InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime go
		/// through the same round trip as the business fields, so whatever the JSON carries for
		/// them is written back by GenerateModel.
		/// </summary>
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }
		
		/// <summary>
		/// Returns a record whose fields all come from this model. The target is the object
		/// E855Lines.Get returns for SeqNum, or a new E855Lines if that lookup gives null. This
		/// method makes no save call of its own, so the caller must persist the result.
		/// </summary>
		public E855Lines GenerateModel()
		{
			// The lookup has to come before the assignments below, because each assignment writes
			// onto the object returned here. A record that is found is updated in place, so any
			// other holder of that same object sees the new values.
			E855Lines e855lines = E855Lines.Get(this.SeqNum);
			
			if (e855lines == null)
			{
				// A new record is used when no stored record matches. For example, JSON with
				// SeqNum 42 and no stored row 42 produces a new E855Lines that carries 42 once the
				// assignments below have run.
				e855lines = new E855Lines();
			}
			
			// Each field is overwritten unconditionally, including on a record that was found, so
			// this is a full replace and not a merge. If a client omits StoreCity and DateReceived
			// from the JSON, the stored record ends up with StoreCity "" and Date_Rcvd null.
			// SeqNum is written too, so a new record takes the JSON's key.
			e855lines.SeqNum = this.SeqNum; 
			e855lines.PONum = this.PoNumber; 
			e855lines.POLine = this.PoLine; 
			e855lines.Control_Number = this.ControlNumber; 
			// Date values move across as they are. ZenlavoDateConverter acts only during JSON
			// reading and writing, not here.
			e855lines.Date_Rcvd = this.DateReceived; 
			e855lines.Duns_Number = this.DunsNumber; 
			e855lines.AcctNum_with_Vendor = this.VendorAcountNumber; 
			e855lines.Vendors_Number = this.VendorNumber; 
			e855lines.Store_Name = this.StoreName; 
			e855lines.Store_Address_1 = this.StoreAddress1; 
			e855lines.Store_Address_2 = this.StoreAddress2; 
			e855lines.Store_City = this.StoreCity; 
			e855lines.Store_State = this.StoreState; 
			e855lines.Store_Zip = this.StoreZip; 
			e855lines.Store_Telephone = this.StoreTelephone; 
			e855lines.Store_Fax = this.StoreFax; 
			e855lines.BillTo_Name = this.BillToName; 
			e855lines.BillTo_Address_1 = this.BillToAddress1; 
			e855lines.BillTo_Address_2 = this.BillToAddress2; 
			e855lines.BillTo_City = this.BillToCity; 
			e855lines.BillTo_State = this.BillToState; 
			e855lines.BillTo_Zip = this.BillToZip; 
			e855lines.Supplier = this.Supplier; 
			e855lines.Supplier_Add_1 = this.SupplierAddress1; 
			e855lines.Supplier_Add_2 = this.SupplierAddress2; 
			e855lines.Supplier_City = this.SupplierCity; 
			e855lines.Supplier_State = this.SupplierState; 
			e855lines.Supplier_Zip = this.SupplierZip; 
			e855lines.Supplier_Telephone = this.SupplierTelephone; 
			e855lines.Supplier_Fax = this.SupplierFax; 
			e855lines.Department_Number = this.DepartmentNumber; 
			e855lines.PO_Date = this.PurchaseOrderDate; 
			e855lines.Promised_Shipping_Date = this.PromisedShippingDate; 
			e855lines.Promised_Delivery_Date = this.PromisedDeliveryDate; 
			e855lines.Ship_Order_Complete = this.ShipOrderComplete; 
			e855lines.Ship_Via_Default = this.ShipViaDefault; 
			e855lines.Acknowledgment = this.Acknowledgment; 
			e855lines.Class_of_Contract = this.ClassOfContract; 
			e855lines.SellerRefNum = this.SellerRefNum; 
			e855lines.Total_Lines = this.TotalLines; 
			e855lines.ShipTo_Name = this.ShipToName; 
			e855lines.ShipTo_Address_1 = this.ShipToAddress1; 
			e855lines.ShipTo_Address_2 = this.ShipToAddress2; 
			e855lines.ShipTo_City = this.ShipToCity; 
			e855lines.ShipTo_State = this.ShipToState; 
			e855lines.ShipTo_Zip = this.ShipToZip; 
			e855lines.FOB_Ship_Point = this.FOBShipPoint; 
			e855lines.SupStyleItem = this.SupplierStyleItem; 
			e855lines.SupStyleItemNum = this.SupplierStyleItemNumber; 
			e855lines.SuppColorDesc = this.SupplierColorDescription; 
			e855lines.SupColorDescNum = this.SupplierColorDescriptionNumber; 
			e855lines.PrivStyleItem = this.PrivateStyleItem; 
			e855lines.PrivStyleItemNum = this.PrivateStyleItemNumber; 
			e855lines.PrivColorDesc = this.PrivateColorDescription; 
			e855lines.PrivColorDescNum = this.PrivateColorDescriptionNumber; 
			e855lines.RollNum = this.RollNumber; 
			e855lines.DyeLot = this.DyeLot; 
			e855lines.UPC = this.UPC; 
			e855lines.Manufacturer = this.Manufacturer; 
			// AmountShipped, AmountPending, Width, Length, UnitPrice and OrderQuantity are double
			// on this side, and an omitted key lands here as 0.
			e855lines.Amt_Shipped = this.AmountShipped; 
			e855lines.Amt_Pending = this.AmountPending; 
			e855lines.Unit_Code = this.UnitCode; 
			e855lines.Width = this.Width; 
			e855lines.Length = this.Length; 
			e855lines.Material_Type = this.MaterialType; 
			e855lines.Ordered_By = this.OrderedBy; 
			e855lines.Sidemark = this.Sidemark; 
			e855lines.Comments = this.Comments; 
			e855lines.Line_Item_Acknowledgment = this.LineItemAcknowledgment; 
			e855lines.SCAC_Code = this.ScacCode; 
			e855lines.Ship_Line_Via = this.ShipLineVia; 
			e855lines.Unit_Price = this.UnitPrice; 
			e855lines.Basis_of_Unit_Price = this.BasisOfUnitPrice; 
			e855lines.Status_Code = this.StatusCode; 
			e855lines.Status_Desc = this.StatusDescription; 
			e855lines.SKU = this.SKU; 
			e855lines.Contract_Num = this.ContractNumber; 
			e855lines.Method_of_Payment = this.MethodOfPayment; 
			e855lines.Terms_Desc = this.TermsDescription; 
			e855lines.ChainNum = this.ChainNumber; 
			e855lines.Salesperson = this.Salesperson; 
			e855lines.Delivery_Tel = this.DeliveryTelephone; 
			e855lines.Order_Qty = this.OrderQuantity; 
			e855lines.Max_Pieces = this.MaxPieces; 
			// The JSON's timestamp replaces the stored one, so a payload without InsertDateTime
			// sets the record's value to null.
			e855lines.InsertDateTime = this.InsertDateTime; 
			e855lines.DLFileName = this.DLFileName; 
			e855lines.BAK_PurposeCode = this.BAKPurposeCode; 
			e855lines.PO1_ExistResvNum = this.PO1ExistReserveNumber; 
			e855lines.PO1_SameDyeLot = this.PO1SameDyeLot; 
			e855lines.PO1_PoLine_Org850 = this.PO1PoLineOrg850; 
			e855lines.ACK_ProductionDate = this.ACKProductionDate; 
			e855lines.ACK_AllocationDate = this.ACKAllocationDate; 
			e855lines.DTM_ShipDate = this.DTMShipDate; 
			e855lines.ACK_EstDeliveryDate = this.ACKEstDeliveryDate; 
			// Audit columns are taken from the model like every other field, so a caller that
			// wants them kept must send back the values it received.
			e855lines.InsertedBy = this.InsertedBy;
			e855lines.InsertedDateTime = this.InsertedDateTime;
			e855lines.LastChangedBy = this.LastChangedBy;
			e855lines.LastChangedDateTime = this.LastChangedDateTime;
			
			return e855lines;
		}
		
		/// <summary>
		/// Returns a fixed type label and none of the field values, so log output from this method
		/// cannot tell two instances apart.
		/// </summary>
		public override string ToString()
		{
			return "E855LinesJsonModel";
		}

		/// <summary>
		/// Equality rests only on SeqNum: two models with SeqNum 7 are equal even if every other
		/// property differs. Any two freshly deserialized models that lack a SeqNum key are also
		/// equal, because both keep the default 0. Because of the is check, an instance of a
		/// derived type also compares equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is E855LinesJsonModel) && ((E855LinesJsonModel)obj).SeqNum == this.SeqNum);
		}
	
		/// <summary>
		/// Hashing uses the same key as Equals, so equal models share a hash code. SeqNum has a
		/// public setter, so changing it after a model is placed in a HashSet or used as a
		/// Dictionary key leaves it filed under its old hash, and later lookups will miss it.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		
		/// <summary>
		/// Builds one model per input element in the same order, keeping duplicates. A null list
		/// gives an empty list rather than null, and null elements become defaulted models through
		/// the constructor's null check.
		/// </summary>
		public static List<E855LinesJsonModel> ToJsonModel(List<E855Lines> models)
		{
			List<E855LinesJsonModel> jsonModels = new List<E855LinesJsonModel>();
			
			if (models != null)
			{
				foreach (E855Lines model in models)
				{
					jsonModels.Add(new E855LinesJsonModel(model));
				}
			}
			
			return jsonModels;
		}
	} 
} 
