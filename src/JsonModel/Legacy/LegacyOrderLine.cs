/*
 * Converts an order line between the composite model and a flat JSON shape. The public constructor
 * reads an Order and its OrderLine. It turns units, quantities, costs and prices into display form
 * through UnitQuantityConversionHelper and turns dates into strings. GetModel reverses this: it
 * loads the stored estimate or customer line by SeqNum, or creates one, writes the values back,
 * and wraps the result in a composite OrderLine together with its work order lines. The public
 * constructor chains to the private one, so every property starts from a known default. Equality
 * and hashing use SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Legacy;

[JsonObject]
public class LegacyOrderLine
{
	/// <summary>
	/// Json.NET calls this private constructor before it fills properties from JSON, so any field
	/// absent from the payload keeps the default set here. Strings start empty, lists and the
	/// dictionary start empty, and ShipTo starts null. Because the lists are never null, the loops
	/// in the public constructor and in GetModel can add to them or walk them directly.
	/// </summary>
	[JsonConstructor]
	private LegacyOrderLine()
	{
		ActionFlag = Zenlavo.Model.Flags.ActionFlag.None;
		SeqNum = 0;
		InvoiceNumber = "";
		LineNumber = 0;
		InvType = Zenlavo.Model.Flags.InvoiceType.OriginalInvoice;
		Status = Zenlavo.Model.Flags.OrderLineStatus.None;
		InitialLineStatus = Zenlavo.Model.Flags.OrderLineStatus.None;
		ProductCode = "";
		Units = "";
		RollItemNumber = "";
		StyleName = "";
		ColorName = "";
		ColorToBeDetermined = false;
		Quantity = 0;
		BillQuantity = 0;
		NetCost = 0;
		GrossCost = 0;
		Freight = 0;
		LineTotal = 0;
		Length = 0;
		Width = 0;
		ProfitPercent = 0;
		CommissionPercent = 0;
		PBSeqNum = 0;
		ItemSeqNum = 0;
		JobCostDate = "";
		CutDate = "";
		Supplier = "";
		SerialNumber = "";
		UseLineTax = false;
		Change = 0;
		InstallDate = "";
		Load = 0;
		POCost = 0;
		GST = 0;
		DeliveryTicketDate = "";
		LineGroup = 0;
		Overhead = 0;
		OverheadMarginPercent = 0;
		PriceLevel = 0;
		Notified = false;
		InTransit = Zenlavo.Model.Flags.InTransit.Reserved;
		Note = "";
		InternalNote = "";
		LineSource = Zenlavo.Model.Flags.LineSource.OrderEntry;
		LineSourceSeqNum = 0;
		LineSourceLineNum = 0;
		StyleID = "";
		ColorSeqNumber = 0;
		PriceListSeqNum = 0;
		InventorySeqNum = 0;
		UnitPrice = 0;
		UnitPriceNoGst = 0;
		SampleTaken = false;
		SampleDueDate = "";
		POPromiseDate = "";
		LineLockFlag = Zenlavo.Model.Flags.OrderLineLocked.Unlocked;
		SpecialPOCost = 0;
		SpecialPOCostComment = "";
		InvoiceSystemReferenceNumberQuote = 0;
		UnReferenceReason = new Dictionary<string, string>();
		ShipTo = null;
		WorkOrderLines = new List<LegacyWorkOrderLine>();
		Attachements = new List<LegacyAttachmentDescriptor>();
		LoadPercent = 0;
	}

	/// <summary>
	/// If order or orderLine is null, the object keeps only the private constructor's defaults.
	/// </summary>
	public LegacyOrderLine(Zenlavo.Model.Composite.Order order, Zenlavo.Model.Composite.OrderLine orderLine) : this()
	{
		if (order != null && orderLine != null)
		{
			SeqNum = orderLine.SeqNum;
			InvoiceNumber = orderLine.Inv_Num;
			LineNumber = orderLine.Line_Num;

			// A quote always reports OriginalInvoice, whatever Inv_Type the order carries.
			// GetModel also writes OriginalInvoice back for every line.
			if (order.IsQuote)
				InvType = Zenlavo.Model.Flags.InvoiceType.OriginalInvoice;
			else
				InvType = order.Inv_Type;

			// Status is parsed from the model's status string first, because the Quantity and
			// promise-date branches below depend on it.
			Status = Zenlavo.Model.Flags.OrderLineStatusMethods.StringToOrderLineStatus(orderLine.Status);
			InitialLineStatus = Zenlavo.Model.Flags.OrderLineStatus.None;
			ProductCode = orderLine.Pr_Code;

			RollItemNumber = orderLine.Roll_Item_Num;
			StyleID = RollItemNumber;
			StyleName = orderLine.Style;
			ColorName = orderLine.Color;
			ColorToBeDetermined = orderLine.TBD_Color;
			Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(orderLine.Pr_Code, orderLine.Units);

			// A line in Billing status reports Quantity as -1 instead of its converted Qty.
			// BillQuantity still carries the converted billed quantity.
			if (Status == Zenlavo.Model.Flags.OrderLineStatus.Billing)
				Quantity = -1;
			else
				Quantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(orderLine.Pr_Code, orderLine.Qty);

			BillQuantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(orderLine.Pr_Code, orderLine.LineExtra.BillQty);

			//	Cost
			NetCost = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Net_Cost);
			GrossCost = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Grs_Cost);
			Freight = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Freight);
			// LineTotal includes tax. For example, Line_Tot 100 and GST 10 give LineTotal 110.
			LineTotal = orderLine.Line_Tot + orderLine.GST;

			ProfitPercent = orderLine.Prof_Perc;

			POCost = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.POCost);

			UnitPriceNoGst = UnitQuantityConversionHelper.AdjustPriceToDisplay(orderLine.Pr_Code, orderLine.Price);
			GST = orderLine.GST;

			// On a tax-inclusive order, UnitPrice is the tax-inclusive LineTotal divided by
			// BillQuantity, then by Quantity if BillQuantity is zero, then by 1. For example,
			// LineTotal 110 with BillQuantity 0 and Quantity 5 gives 22.
			if (!order.TaxInclusive)
				UnitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(orderLine.Pr_Code, orderLine.Price);
			else
				UnitPrice = this.LineTotal / ((this.BillQuantity != 0) ? this.BillQuantity : this.Quantity != 0 ? this.Quantity : 1);

			// Roll goods measured in "LM" take their width from FindLinearMeterWidth, using style,
			// colour and the stored width. This must run before the Length step, because GetLength
			// reads Width.
			if (UnitQuantityConversionHelper.IsRollGoods(orderLine.Pr_Code) && orderLine.Units == "LM")
				Width = UnitQuantityConversionHelper.FindLinearMeterWidth(orderLine.Style, orderLine.Color, orderLine.Width);
			else
				Width = orderLine.Width;

			// Only roll goods get a Length, computed from Qty and the width just chosen. Every
			// other product reports 0.
			if (UnitQuantityConversionHelper.IsRollGoods(orderLine.Pr_Code))
				this.Length = UnitQuantityConversionHelper.GetLength(orderLine.Pr_Code, orderLine.Qty, Width);
			else
				this.Length = 0;

			// When the LineCommDollars setting is on, the commission is treated as a money amount
			// and goes through price display conversion. GetModel undoes it with
			// AdjustCostFromDisplay under the same setting.
			if (Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.LineCommDollars)
				CommissionPercent = UnitQuantityConversionHelper.AdjustPriceToDisplay(orderLine.Pr_Code, orderLine.Commission_Perc);
			else
				CommissionPercent = orderLine.Commission_Perc;
			
			PBSeqNum = orderLine.PBSeqNum;
			ItemSeqNum = orderLine.ItemSeqNum;
			JobCostDate = Date.ToString(orderLine.JobCostDate);
			CutDate = Date.ToString(orderLine.CutDate);
			Supplier = orderLine.Supplier;
			SerialNumber = orderLine.SerialNo;
			UseLineTax = orderLine.UseTaxLine;
			Change = orderLine.Change;
			InstallDate = Date.ToString(orderLine.InstallDate);
			Load = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Load);
			this.LoadPercent = orderLine.LoadPercent;	
			DeliveryTicketDate = Date.ToString(orderLine.DelTktDate);
			LineGroup = orderLine.LineGroup;
			Overhead = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Overhead);
			OverheadMarginPercent = orderLine.OverheadMarginPercent;
			PriceLevel = orderLine.PriceLevel;
			Notified = orderLine.Notified;
			InTransit = orderLine.InTransit;
			// A null CustomNote gives an empty Note.
			Note = (orderLine.CustomNote != null) ? orderLine.CustomNote.Html : "";
			InternalNote = orderLine.InternalNote.Html;
			// The source fields always point back at this line's own SeqNum and Line_Num, with
			// source OrderEntry.
			LineSource = Zenlavo.Model.Flags.LineSource.OrderEntry;
			LineSourceSeqNum = orderLine.SeqNum;
			LineSourceLineNum = orderLine.Line_Num;

			ColorSeqNumber = orderLine.LineExtra.ColorSeqNum;
			PriceListSeqNum = orderLine.LineExtra.PriceListSeqNum;
			InventorySeqNum = 0;

			SampleTaken = false;
			SampleDueDate = "";

			// For a quote, a line counts as a sample when PBSeqNum is above zero, an install date
			// is set and no job cost date exists. SampleDueDate carries the install date for every
			// quote line, sample or not.
			if (order.IsQuote)
			{
				// if the PBSeqNum > 0 and Install Date != NULL
				//	it is a sample if the job cost date is empty
				if (PBSeqNum > 0 && orderLine.InstallDate != null && orderLine.JobCostDate == null)
					SampleTaken = true;

				SampleDueDate = Date.ToString(orderLine.InstallDate);
			}

			// A promise date is looked up only for non-quote, non-service lines whose status is
			// OnOrder. Roll goods query Roll inventory and other products query Item inventory,
			// both keyed by RollItemNumber and ItemSeqNum. In all other cases POPromiseDate stays
			// empty.
			if (!order.IsQuote && Status == Zenlavo.Model.Flags.OrderLineStatus.OnOrder && !Zenlavo.Model.Common.ProdCode.IsService(ProductCode))
			{
				if (Zenlavo.Model.Common.ProdCode.IsRollGoods(ProductCode))
				{
					POPromiseDate = Date.ToString(Zenlavo.Model.Common.PurOrder.GetPromiseDate(Zenlavo.Model.Flags.InventoryType.Roll, RollItemNumber, ItemSeqNum));
				}
				else
				{
					POPromiseDate = Date.ToString(Zenlavo.Model.Common.PurOrder.GetPromiseDate(Zenlavo.Model.Flags.InventoryType.Item, RollItemNumber, ItemSeqNum));
				}
			}

			LineLockFlag = orderLine.LineLockFlag;

			SpecialPOCost = UnitQuantityConversionHelper.AdjustCostToDisplay(orderLine.Pr_Code, orderLine.Special_POCost);
			SpecialPOCostComment = orderLine.Special_POCost_Ref;
			InvoiceSystemReferenceNumberQuote = orderLine.Inv_SysRefNum_Quote;
			UnReferenceReason = orderLine.UnReferenceReason;

			// With no model ship-to, ShipTo stays null.
			if (orderLine.ShipTo != null)
				ShipTo = new Common.LineShipJsonModel(orderLine.ShipTo);

			// get attachment
			foreach (Zenlavo.Model.Common.Attachments.Attachment attachment in orderLine.Attachments)
			{
				// Each model attachment is wrapped in a descriptor and added to the list created
				// by the private constructor.
				Attachements.Add(new LegacyAttachmentDescriptor(attachment));
			}

			// get workorderlines
			foreach (Zenlavo.Model.Composite.WorkOrderLine model in orderLine.WorkOrderLines)
			{
				// Work order lines are converted one by one, in the model's order.
				WorkOrderLines.Add(new LegacyWorkOrderLine(model));
			}
		}
	}

	//	Action flag
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoEnumConverter), ActionFlag.None)]
	public ActionFlag ActionFlag { get; private set; }

	//	Line Model Parameters
	[JsonProperty]
	public int SeqNum { get; private set; }

	[JsonProperty]
	[JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.None)]
	public OrderLineStatus Status { get; private set; }

	/// <summary>
	/// This constructor sets InitialLineStatus to None, so the value GetModel uses comes from the
	/// JSON payload. On Insert it becomes the model's status, and it is always copied to
	/// InitalLineStatus on the composite.
	/// </summary>
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.None)]
	public OrderLineStatus InitialLineStatus { get; private set; }

	[JsonProperty]
	public string ProductCode { get; private set; }

	[JsonProperty]
	public string Units { get; private set; }

	/// <summary>
	/// GetModel never reads InvType; it always writes OriginalInvoice.
	/// </summary>
	[JsonProperty]
	[JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
	public InvoiceType InvType { get; set; }

	[JsonProperty]
	public string InvoiceNumber { get; private set; }

	[JsonProperty]
	public string RollItemNumber { get; private set; }

	[JsonProperty]
	public string StyleName { get; private set; }

	[JsonProperty]
	public string ColorName { get; private set; }

	[JsonProperty]
	public bool ColorToBeDetermined { get; private set; }

	[JsonProperty]
	public short LineNumber { get; private set; }

	/// <summary>
	/// The quantity is in display units, and it is -1 for Billing lines.
	/// </summary>
	[JsonProperty]
	public double Quantity { get; private set; }

	[JsonProperty]
	public double BillQuantity { get; private set; }

	[JsonProperty]
	public double NetCost { get; private set; }

	[JsonProperty]
	public double GrossCost { get; private set; }

	[JsonProperty]
	public double Freight { get; private set; }

	/// <summary>
	/// This total includes GST (Line_Tot plus GST).
	/// </summary>
	[JsonProperty]
	public double LineTotal { get; private set; }

	[JsonProperty]
	public double Length { get; private set; }

	[JsonProperty]
	public double Width { get; private set; }

	[JsonProperty]
	public double ProfitPercent { get; private set; }

	/// <summary>
	/// This holds a money amount instead of a percent when LineCommDollars is set.
	/// </summary>
	[JsonProperty]
	public double CommissionPercent { get; private set; }

	[JsonProperty]
	public int PBSeqNum { get; private set; }

	[JsonProperty]
	public int ItemSeqNum { get; private set; }

	[JsonProperty]
	public string JobCostDate { get; private set; }

	[JsonProperty]
	public string CutDate { get; private set; }

	[JsonProperty]
	public string Supplier { get; private set; }

	[JsonProperty]
	public string SerialNumber { get; private set; }

	[JsonProperty]
	public bool UseLineTax { get; private set; }

	[JsonProperty]
	public double Change { get; private set; }

	[JsonProperty]
	public string InstallDate { get; private set; }

	[JsonProperty]
	public double Load { get; private set; }

	[JsonProperty]
	public double POCost { get; private set; }

	[JsonProperty]
	public double GST { get; private set; }

	[JsonProperty]
	public string DeliveryTicketDate { get; private set; }
		
	[JsonProperty]
	public int LineGroup { get; private set; }

	[JsonProperty]
	public double Overhead { get; private set; }

	[JsonProperty]
	public double OverheadMarginPercent { get; private set; }

	/// <summary>
	/// GetModel casts this to byte, so only values from 0 to 255 survive unchanged.
	/// </summary>
	[JsonProperty]
	public int PriceLevel { get; private set; }

	[JsonProperty]
	public bool Notified { get; private set; }

	[JsonProperty]
	[JsonConverter(typeof(ZenlavoEnumConverter), InTransit.Reserved)]
	public InTransit InTransit { get; private set; }

	[JsonProperty]
	public string Note { get; private set; }

	[JsonProperty]
	public string InternalNote { get; private set; }

	[JsonProperty]
	[JsonConverter(typeof(ZenlavoEnumConverter), LineSource.OrderEntry)]
	public LineSource LineSource { get; private set; }

	[JsonProperty]
	public int LineSourceSeqNum { get; private set; }

	[JsonProperty]
	public int LineSourceLineNum { get; private set; }

	[JsonProperty]
	public List<LegacyWorkOrderLine> WorkOrderLines { get; private set; }

	/// <summary>
	/// This list is filled by the constructor only; GetModel does not read it.
	/// </summary>
	[JsonProperty]
	public List<LegacyAttachmentDescriptor> Attachements { get; private set; }

	/// <summary>
	/// The constructor copies RollItemNumber into this property, and GetModel does not read it.
	/// </summary>
	[JsonProperty]
	public string StyleID { get; private set; }

	[JsonProperty]
	public int ColorSeqNumber { get; private set; }

	[JsonProperty]
	public int PriceListSeqNum { get; private set; }

	[JsonProperty]
	public int InventorySeqNum { get; private set; }

	/// <summary>
	/// This is the tax-inclusive per-unit figure on tax-inclusive orders, and otherwise the same as
	/// UnitPriceNoGst.
	/// </summary>
	[JsonProperty]
	public double UnitPrice { get; private set; }

	[JsonProperty]
	public double UnitPriceNoGst { get; private set; }

	/// <summary>
	/// GetModel reads this only for quotes, to stamp sample dates.
	/// </summary>
	[JsonProperty]
	public bool SampleTaken { get; private set; }

	[JsonProperty]
	public string SampleDueDate { get; private set; }

	/// <summary>
	/// This is output only; GetModel does not write it back.
	/// </summary>
	[JsonProperty]
	public string POPromiseDate { get; private set; }

	[JsonProperty]
	[JsonConverter(typeof(ZenlavoEnumConverter), OrderLineLocked.Unlocked)]
	public OrderLineLocked LineLockFlag { get; private set; }

	[JsonProperty]
	public double SpecialPOCost { get; private set; }

	[JsonProperty]
	public string SpecialPOCostComment { get; private set; }

	[JsonProperty]
	public int InvoiceSystemReferenceNumberQuote { get; private set; }

	[JsonProperty]
	public Dictionary<string, string> UnReferenceReason { get; private set; }

	[JsonProperty]
	public Zenlavo.JsonModel.Common.LineShipJsonModel ShipTo { get; private set; }

	[JsonProperty]
	public double LoadPercent { get; set; }

	/// <summary>
	/// The loaded or new estimate or customer line is held as dynamic, so the same member
	/// assignments apply to either type. Those members are bound at run time, so a misnamed member
	/// fails only when this code runs. Properties are written to that record first, tax is then
	/// separated out for tax-inclusive orders, and the rest is set on the composite wrapper.
	/// </summary>
	public Zenlavo.Model.Composite.OrderLine GetModel(Zenlavo.Model.Composite.Order order)
	{
		// Get existing object
		dynamic newModel;
		if (order.IsQuote)
		{
			newModel = Zenlavo.Model.Common.EstLine.Get(this.SeqNum);
			if (newModel == null)
				newModel = new Zenlavo.Model.Common.EstLine();
		}
		else
		{
			newModel = Zenlavo.Model.Common.CustLine.Get(this.SeqNum);
			if (newModel == null)
				newModel = new Zenlavo.Model.Common.CustLine();
		}

		// Set status to initial status, as there may be changes required to the line status after bill number is updated ( packing slip )
		if (this.ActionFlag == ActionFlag.Insert)
		{
			// Only inserted lines take their status from InitialLineStatus. Existing lines keep
			// the status loaded from storage.
			newModel.Status = this.InitialLineStatus.OrderLineStatusToString();
		}

		// Every line is written as an original invoice, including lines on quotes.
		newModel.Inv_Type = InvoiceType.OriginalInvoice.GetInvoiceTypeString();
		newModel.Pr_Code = ProductCode;
		newModel.Units = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustUnitsFromDisplay(ProductCode, Units);
		newModel.Inv_Num = InvoiceNumber;
		newModel.Roll_Item_Num = RollItemNumber;
		newModel.Style = StyleName;
		newModel.Color = ColorName;
		newModel.Line_Num = LineNumber;
		// Quantity and the money fields below pass through the From-display counterparts of the
		// conversions used in the constructor, keyed by ProductCode.
		newModel.Qty = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, Quantity);
		newModel.Net_Cost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, NetCost);
		newModel.Grs_Cost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, GrossCost);
		newModel.Freight = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, Freight);
		newModel.Width = Width;
		newModel.Prof_Perc = ProfitPercent;
		if (Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.LineCommDollars)
		{
			newModel.Commission_Perc = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, CommissionPercent);
		}
		else
		{
			newModel.Commission_Perc = CommissionPercent;
		}
		newModel.PBSeqNum = PBSeqNum;
		newModel.ItemSeqNum = ItemSeqNum;
		// Empty or unparsable date strings are handled by Date.DateFromString. JobCostDate is not
		// written back.
		newModel.CutDate = Date.DateFromString(CutDate);
		newModel.Supplier = Supplier;
		newModel.SerialNo = SerialNumber;
		newModel.UseTaxLine = UseLineTax;
		newModel.InstallDate = Date.DateFromString(InstallDate);
		newModel.Load = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, Load);
		newModel.SeqNum = SeqNum;
		newModel.POCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, POCost);
		newModel.DelTktDate = Date.DateFromString(DeliveryTicketDate);
		newModel.LineGroup = LineGroup;
		newModel.Overhead = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, Overhead);
		newModel.OverheadMarginPercent = OverheadMarginPercent;
		newModel.PriceLevel = (byte)PriceLevel;
		newModel.TBD_Color = ColorToBeDetermined;
		newModel.Special_POCost = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(ProductCode, SpecialPOCost);
		newModel.Special_POCost_Ref = SpecialPOCostComment;
		newModel.Inv_SysRefNum_Quote = InvoiceSystemReferenceNumberQuote;
		// UnitPrice is rounded to two places before conversion. The tax-inclusive branch below may
		// replace it.
		newModel.Price = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(ProductCode, Zenlavo.Utility.MathHelper.Round(UnitPrice, 2));
		newModel.Line_Tot = LineTotal;
		newModel.GST = GST;

		// On tax-inclusive orders, tax is removed from the line total for items, for rolls, and
		// for services when the store's tax base covers labour. For example, LineTotal 110 with
		// SalesTaxPerc 0.10 gives Line_Tot 100 and GST 10. If no store matches order.Store, the
		// values above stay as sent.
		if (order.TaxInclusive)
		{
			double inclusiveTotal = newModel.Line_Tot;
			var store = Zenlavo.Model.Common.Store.GetByStoreNumber(order.Store);
			if (store != null)
			{
				if (newModel.InventoryTypeFlag == Zenlavo.Model.Flags.InventoryType.Item
					|| newModel.InventoryTypeFlag == Zenlavo.Model.Flags.InventoryType.Roll
					|| (newModel.InventoryTypeFlag == Zenlavo.Model.Flags.InventoryType.Service
						&& ((Zenlavo.Model.Flags.TaxBaseHelper.GetTaxBase(store.SalesTaxBase) == Zenlavo.Model.Flags.TaxBase.MaterialLabor) || (Zenlavo.Model.Flags.TaxBaseHelper.GetTaxBase(store.SalesTaxBase) == Zenlavo.Model.Flags.TaxBase.MaterialLaborMiscCharges))))
				{
					newModel.Line_Tot = Zenlavo.Utility.MathHelper.Round(newModel.Line_Tot / (1.0 + store.SalesTaxPerc));
					// A zero model quantity gives a price of 0, which also keeps the division
					// below from using a zero divisor.
					if (newModel.Qty == 0)
					{
						newModel.Price = 0.0;
					}
					else
					{
						// The price divides the net total by the converted bill quantity, falling
						// back to Qty when that is zero. For example, 100 over a bill quantity of
						// 4 gives 25.0000.
						double tmpBillQty = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, BillQuantity);
						newModel.Price = Zenlavo.Utility.MathHelper.Round(newModel.Line_Tot / ((tmpBillQty == 0) ? newModel.Qty : tmpBillQty), 4);
					}
					newModel.GST = Zenlavo.Utility.MathHelper.Round(inclusiveTotal - newModel.Line_Tot);
				}
			}
		}

		// Everything from here on is set on the composite wrapper rather than on the stored
		// record.
		Zenlavo.Model.Composite.OrderLine orderLineModel = new Zenlavo.Model.Composite.OrderLine(order, newModel, true, true, true);

		// Delete line model
		if (ActionFlag == ActionFlag.Delete)
			orderLineModel.DeleteLine = true;

		// Save the old initial status and store it in the model for later save
		orderLineModel.InitalLineStatus = this.InitialLineStatus;

		// Save the unreference reason
		orderLineModel.UnReferenceReason = this.UnReferenceReason;
		orderLineModel.LineExtra.ColorSeqNum = ColorSeqNumber;
		orderLineModel.LineExtra.PriceListSeqNum = PriceListSeqNum;
		// BillQty is converted back from display units with the product code, as in the
		// constructor.
		orderLineModel.BillQty = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, BillQuantity);

		// Line Locking
		orderLineModel.LineLockFlag = LineLockFlag;

		//	Sample
		if (order.IsQuote && SampleTaken == true)
		{
			// Marking a sample sets PBSeqNum to 1 and CutDate to today. InstallDate comes from
			// SampleDueDate, or is today plus the DefaultSampleCheckout days when SampleDueDate is
			// blank.
			orderLineModel.PBSeqNum = 1;
			orderLineModel.CutDate = Date.Now;

			if (string.IsNullOrWhiteSpace(SampleDueDate))
				orderLineModel.InstallDate = Date.Now.AddDays(Zenlavo.Database.DbLogon.SystemConfiguration.ProductSettings.DefaultSampleCheckout);
			else
				orderLineModel.InstallDate = new Date(SampleDueDate);
		}

		//
		// Verify / Update WOL's
		//
		foreach (LegacyWorkOrderLine legacyWorkOrderLine in this.WorkOrderLines)
		{
			// Each child is built against the new composite. A Delete on either the child or this
			// line marks the child deleted. The child's product, style, colour, units and
			// inventory number are then overwritten from this line.
			Zenlavo.Model.Composite.WorkOrderLine newWorkOrderLine = legacyWorkOrderLine.GetModel(order, orderLineModel);

			if (legacyWorkOrderLine.ActionFlag == ActionFlag.Delete || this.ActionFlag == ActionFlag.Delete)
				newWorkOrderLine.DeleteLine = true;

			newWorkOrderLine.Pr_Code = this.ProductCode;
			newWorkOrderLine.Style = this.StyleName;
			newWorkOrderLine.Color = this.ColorName;
			newWorkOrderLine.Units = this.Units;
			newWorkOrderLine.InventNum = this.RollItemNumber;

			orderLineModel.WorkOrderLines.Add(newWorkOrderLine);
		}

		// save internal note
		if (orderLineModel.InternalNote != null)
			orderLineModel.InternalNote.Html = this.InternalNote;

		// save custom note
		if (orderLineModel.CustomNote != null)
			orderLineModel.CustomNote.Html = this.Note;

		// The composite's ship-to is replaced only when one was sent.
		if (this.ShipTo != null)
		{
			orderLineModel.ShipTo = ShipTo.GenerateModel();
		}

		// LoadPercent is set last and straight from the payload, with no unit conversion.
		orderLineModel.LoadPercent = LoadPercent;

		return orderLineModel;
	}


	/// <summary>
	/// The line number is the text shown for a line.
	/// </summary>
	public override string ToString()
	{
		return this.LineNumber.ToString();
	}


	/// <summary>
	/// Lines match on SeqNum alone, so any two lines with SeqNum 0 compare equal. GetHashCode uses
	/// the same key, which keeps dictionaries and sets consistent with this.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj != null && obj is LegacyOrderLine && ((LegacyOrderLine)obj).SeqNum == this.SeqNum)
			return true;
		return false;
	}

	public override int GetHashCode()
	{
		return this.SeqNum.GetHashCode();
	}
}
