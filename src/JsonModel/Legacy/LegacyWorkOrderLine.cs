/*
 * Carries a work order line between the domain model and JSON. The public constructor copies a
 * WorkOrderLine into serializable properties and converts quantity, units and rate to their
 * display form by product code. GetModel goes the other way: it loads the quote or order record by
 * SeqNum, or creates one, writes fields back through the inverse conversions and wraps the record
 * in a WorkOrderLine. ActionFlag stays None when built from the model, so it comes only from
 * deserialized JSON. It decides whether the note is copied and whether the line is marked for
 * deletion.
 */
using System;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{
	[JsonObject]
	public class LegacyWorkOrderLine
	{
		#region Constructors

		/// <summary>
		/// Json.NET builds instances through this constructor, and the defaults mean any property
		/// missing from the JSON ends up zero or empty instead of null.
		/// </summary>
		[JsonConstructor]
		private LegacyWorkOrderLine()
		{
			SeqNum = 0;
			ActionFlag = Zenlavo.Model.Flags.ActionFlag.None;
			InvoiceNumber = "";
			LineNumber = 0;
			WoLineNumber = 0;
			AreaName = "";
			ProductCode = "";
			Style = "";
			Color = "";
			Quantity = 0;
			Units = "";
			Rate = 0;
			InventNumber = "";
			Note = "";
			Length = 0;
			Width = 0;
		}
		/// <summary>
		/// A null workOrderLine yields a line holding only the defaults.
		/// </summary>
		public LegacyWorkOrderLine(Zenlavo.Model.Composite.WorkOrderLine workOrderLine) : this()
		{
			if (workOrderLine != null)
			{
				this.SeqNum = workOrderLine.SeqNum;
				this.InvoiceNumber = workOrderLine.Inv_Num;
				this.LineNumber = workOrderLine.Line_Num;
				this.WoLineNumber = workOrderLine.WoLineNum;
				this.AreaName = workOrderLine.Area;
				this.ProductCode = workOrderLine.Pr_Code;
				this.Style = workOrderLine.Style;
				this.Color = workOrderLine.Color;
				// Quantity, units and rate all pass through the display conversions keyed by
				// Pr_Code, and GetModel reverses them with the same code.
				this.Quantity = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityToDisplay(workOrderLine.Pr_Code, workOrderLine.Qty);
				this.Units = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustUnitsToDisplay(workOrderLine.Pr_Code, workOrderLine.Units);
				this.Rate = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(workOrderLine.Pr_Code, workOrderLine.Rate);
				this.InventNumber = workOrderLine.InventNum;
				// Only the note's HTML is kept, and a missing note becomes an empty string.
				this.Note = (workOrderLine.Note != null) ? workOrderLine.Note.Html : "";
				this.Length = workOrderLine.Length;
				this.Width = workOrderLine.Width;
			}
		}

		#endregion Constructors

		#region JSON Properties

		[JsonProperty]
		public int SeqNum { get; private set; }

		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Zenlavo.Model.Flags.ActionFlag.None)]
		public Zenlavo.Model.Flags.ActionFlag ActionFlag { get; private set; }

		[JsonProperty]
		public string InvoiceNumber { get; private set; }

		[JsonProperty]
		public short LineNumber { get; private set; }

		[JsonProperty]
		public short WoLineNumber { get; private set; }

		[JsonProperty]
		public string AreaName { get; private set; }

		[JsonProperty]
		public string ProductCode { get; private set; }

		[JsonProperty]
		public string Style { get; private set; }

		[JsonProperty]
		public string Color { get; private set; }

		[JsonProperty]
		public double Quantity { get; private set; }

		[JsonProperty]
		public string Units { get; private set; }

		[JsonProperty]
		public double Rate { get; private set; }

		[JsonProperty]
		public string InventNumber { get; private set; }

		[JsonProperty]
		public string Note { get; private set; }

		/// <summary>
		/// Length and Width are copied out but never written back in GetModel.
		/// </summary>
		[JsonProperty]
		public double Length { get; internal set; }

		[JsonProperty]
		public double Width { get; internal set; }

		#endregion JSON Properties

		public Zenlavo.Model.Composite.WorkOrderLine GetModel(Zenlavo.Model.Composite.Order order, Zenlavo.Model.Composite.OrderLine orderLine)
		{
			// dynamic lets one variable hold either WOLineQ or WoLine, since both are assigned the
			// same members below. If Get returns null, a new empty record is used instead.
			dynamic workOrderLine;
			if (order.IsQuote)
			{
				workOrderLine = Zenlavo.Model.Common.WOLineQ.Get(this.SeqNum);
				if (workOrderLine == null)
					workOrderLine = new Zenlavo.Model.Common.WOLineQ();
			}
			else
			{
				workOrderLine = Zenlavo.Model.Common.WoLine.Get(this.SeqNum);
				if (workOrderLine == null)
					workOrderLine = new Zenlavo.Model.Common.WoLine();
			}

			// If the order is in production, we'll want to preserve the original invoice number and line number
			if (!order.IsBookedOrJobcosted)
			{
				workOrderLine.Inv_Num = this.InvoiceNumber;
				workOrderLine.Line_Num = this.LineNumber;
				workOrderLine.Area = this.AreaName;
				workOrderLine.WoLineNum = this.WoLineNumber;
				workOrderLine.Pr_Code = this.ProductCode;
				// Quantity, units and rate are converted back using this line's ProductCode,
				// the same code used when they were converted for display.
				workOrderLine.Qty = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustQuantityFromDisplay(this.ProductCode, this.Quantity);
				workOrderLine.Style = this.Style;
				workOrderLine.Units = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustUnitsFromDisplay(this.ProductCode, this.Units);
				workOrderLine.Rate = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustPriceFromDisplay(this.ProductCode, this.Rate);
				workOrderLine.Color = this.Color;
				workOrderLine.InventNum = this.InventNumber;
				workOrderLine.SeqNum = this.SeqNum;
			}
			else
			{
				// For booked or jobcosted orders, Area is the only field written back.
				workOrderLine.Area = this.AreaName;
			}
			var wolNote = new Zenlavo.Model.Composite.WorkOrderLine(workOrderLine);
			// With ActionFlag None, the note keeps whatever the wrapped record already holds. Any
			// other flag overwrites it with this line's HTML.
			if (ActionFlag != Zenlavo.Model.Flags.ActionFlag.None)
			{
				wolNote.Note.Html = this.Note;
			}
			// A Delete line still has its fields and note written above before DeleteLine is set.
			if(ActionFlag == Zenlavo.Model.Flags.ActionFlag.Delete)
			{
				wolNote.DeleteLine = true;
			}
			
			return wolNote;
		}

		public override string ToString()
		{
			// ToString gives only the work order line number.
			return WoLineNumber.ToString();
		}

		public override bool Equals(object obj)
		{
			// Equality uses SeqNum alone. For example, two unsaved lines that both have SeqNum 0
			// compare equal.
			return (obj != null && obj is LegacyWorkOrderLine && ((LegacyWorkOrderLine)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			// The hash uses SeqNum so it stays consistent with Equals.
			return this.SeqNum.GetHashCode();
		}

	}
}
