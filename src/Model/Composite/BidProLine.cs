/*
 * Wraps one estimate-detail row, a JeDtlWin, so an estimate line can be read, edited, priced,
 * saved and exported to an order. Almost every property reads and writes straight through to that
 * row, so the row holds the line's state. Template colors, notes, attachments, the delete flag and
 * product info are kept on the wrapper instead. The internal constructor sets up the row and, if
 * asked, loads template colors, notes and attachments. Merge fills the line from a legacy JSON
 * line, and Save numbers the line, clears overhead percent according to configuration, then saves
 * the row and notes. CreateOrderLine copies the line onto a new order line and a work order line.
 */
using Zenlavo.BusinessLogic.BidPro;
using Zenlavo.Database;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
namespace Zenlavo.Model.Composite
{
	/// <summary>
	/// An estimate line that gives the wrapped row readable names and also serves as the comment,
	/// attachment and product-reference provider for that row.
	/// </summary>
	public class BidProLine : AbstractCompositeModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, IProductReference
	{
		/// <summary>
		/// The wrapped row that nearly every property below reads and writes. After the internal
		/// constructor it is never null, because a null argument is replaced with a new JeDtlWin.
		/// </summary>
		private JeDtlWin _line;

		/// <summary>
		/// Read-only, and passed through from the row. The notes built in the constructor receive
		/// this object as their provider, so they key off this value.
		/// </summary>
		public int CommentRecordSeqNum
		{
			get
			{
				return this._line.CommentRecordSeqNum;
			}
		}

		/// <summary>
		/// The attachment group and the three parameters below are read-only pass-throughs, so
		/// Attachment.List in the constructor can locate this line's attachments.
		/// </summary>
		public PictureGroups AttachmentPictureGroup
		{
			get
			{
				return this._line.AttachmentPictureGroup;
			}
		}

		public bool HasValidParams
		{
			get
			{
				return this._line.HasValidParams;
			}
		}

		public string AttachmentParam1
		{
			get
			{
				return this._line.AttachmentParam1;
			}
		}

		public string AttachmentParam2
		{
			get
			{
				return this._line.AttachmentParam2;
			}
		}

		public string AttachmentParam3
		{
			get
			{
				return this._line.AttachmentParam3;
			}
		}

		/// <summary>
		/// EstimateNumber and SubNumber together scope the line numbers that GetNextLineNum
		/// searches.
		/// </summary>
		public string EstimateNumber
		{
			get
			{
				return this._line.EstNum;
			}
			set
			{
				this._line.EstNum = value;
			}
		}

		public byte SubNumber
		{
			get
			{
				return this._line.SubNum;
			}
			set
			{
				this._line.SubNum = value;
			}
		}

		/// <summary>
		/// A LineNumber of zero means no number has been assigned yet. Save then replaces it with
		/// the next free number for the estimate and sub number.
		/// </summary>
		public int LineNumber
		{
			get
			{
				return this._line.LineNum;
			}
			set
			{
				this._line.LineNum = value;
			}
		}

		public string Area
		{
			get
			{
				return this._line.Area;
			}
			set
			{
				this._line.Area = value;
			}
		}

		public string ProductCode
		{
			get
			{
				return this._line.Pr_Code;
			}
			set
			{
				this._line.Pr_Code = value;
			}
		}

		public string Style
		{
			get
			{
				return this._line.Style;
			}
			set
			{
				this._line.Style = value;
			}
		}

		public string Color
		{
			get
			{
				return this._line.Color;
			}
			set
			{
				this._line.Color = value;
			}
		}

		public string ItemNumber
		{
			get
			{
				return this._line.Item_Num;
			}
			set
			{
				this._line.Item_Num = value;
			}
		}

		/// <summary>
		/// The Allowed group maps onto the row's A-prefixed columns, and the Actual group further
		/// down maps onto the O-prefixed ones. CalculateCost and CreateOrderLine pick one group or
		/// the other from a flag.
		/// </summary>
		public double AllowedLength
		{
			get
			{
				return this._line.Alength;
			}
			set
			{
				this._line.Alength = value;
			}
		}

		public double AllowedWidth
		{
			get
			{
				return this._line.AWidth;
			}
			set
			{
				this._line.AWidth = value;
			}
		}

		public double AllowedQuantity
		{
			get
			{
				return this._line.AQty;
			}
			set
			{
				this._line.AQty = value;
			}
		}

		public double AllowedPrice
		{
			get
			{
				return this._line.APrice;
			}
			set
			{
				this._line.APrice = value;
			}
		}

		public double AllowedGrossProfit
		{
			get
			{
				return this._line.AGp;
			}
			set
			{
				this._line.AGp = value;
			}
		}

		public double AllowedTotal
		{
			get
			{
				return this._line.ATotal;
			}
			set
			{
				this._line.ATotal = value;
			}
		}

		public double AllowedCost
		{
			get
			{
				return this._line.Acost;
			}
			set
			{
				this._line.Acost = value;
			}
		}

		/// <summary>
		/// The Actual counterparts to the Allowed values above. Merge copies each Allowed value
		/// into its Actual counterpart, so after a merge the two groups hold the same values.
		/// </summary>
		public double ActualLength
		{
			get
			{
				return this._line.OLength;
			}
			set
			{
				this._line.OLength = value;
			}
		}

		public double ActualWidth
		{
			get
			{
				return this._line.OWidth;
			}
			set
			{
				this._line.OWidth = value;
			}
		}

		public double ActualQuantity
		{
			get
			{
				return this._line.OQty;
			}
			set
			{
				this._line.OQty = value;
			}
		}

		public double ActualPrice
		{
			get
			{
				return this._line.OPrice;
			}
			set
			{
				this._line.OPrice = value;
			}
		}

		public double ActualGrossProfit
		{
			get
			{
				return this._line.OGp;
			}
			set
			{
				this._line.OGp = value;
			}
		}

		public double ActualTotal
		{
			get
			{
				return this._line.OTotal;
			}
			set
			{
				this._line.OTotal = value;
			}
		}

		public double ActualCost
		{
			get
			{
				return this._line.OCost;
			}
			set
			{
				this._line.OCost = value;
			}
		}

		public bool Imported
		{
			get
			{
				return this._line.Imported;
			}
			set
			{
				this._line.Imported = value;
			}
		}

		public string Units
		{
			get
			{
				return this._line.Units;
			}
			set
			{
				this._line.Units = value;
			}
		}

		public bool UseTaxLine
		{
			get
			{
				return this._line.UseTaxLine;
			}
			set
			{
				this._line.UseTaxLine = value;
			}
		}

		public double AllowedFreight
		{
			get
			{
				return this._line.AFrt;
			}
			set
			{
				this._line.AFrt = value;
			}
		}

		public double AllowedDiscountPercent
		{
			get
			{
				return this._line.ADiscPrct;
			}
			set
			{
				this._line.ADiscPrct = value;
			}
		}

		public double AllowedNet
		{
			get
			{
				return this._line.ANet;
			}
			set
			{
				this._line.ANet = value;
			}
		}

		public double AllowedUseTax
		{
			get
			{
				return this._line.AUseTax;
			}
			set
			{
				this._line.AUseTax = value;
			}
		}

		public double AllowedOverheadPercent
		{
			get
			{
				return this._line.AOverHeadPrct;
			}
			set
			{
				this._line.AOverHeadPrct = value;
			}
		}

		public double AllowedOverhead
		{
			get
			{
				return this._line.AOverHead;
			}
			set
			{
				this._line.AOverHead = value;
			}
		}

		public double ActualFreight
		{
			get
			{
				return this._line.OFrt;
			}
			set
			{
				this._line.OFrt = value;
			}
		}

		public double ActualDiscountPercent
		{
			get
			{
				return this._line.ODiscPrct;
			}
			set
			{
				this._line.ODiscPrct = value;
			}
		}

		public double ActualNet
		{
			get
			{
				return this._line.ONet;
			}
			set
			{
				this._line.ONet = value;
			}
		}

		public double ActualUseTax
		{
			get
			{
				return this._line.OUseTax;
			}
			set
			{
				this._line.OUseTax = value;
			}
		}

		public double ActualOverheadPercent
		{
			get
			{
				return this._line.OOverHeadPrct;
			}
			set
			{
				this._line.OOverHeadPrct = value;
			}
		}

		public double ActualOverhead
		{
			get
			{
				return this._line.OOverHead;
			}
			set
			{
				this._line.OOverHead = value;
			}
		}

		public string SerialNo
		{
			get
			{
				return this._line.SerialNo;
			}
			set
			{
				this._line.SerialNo = value;
			}
		}

		public string Supplier
		{
			get
			{
				return this._line.Supplier;
			}
			set
			{
				this._line.Supplier = value;
			}
		}

		public string TMPEventName
		{
			get
			{
				return this._line.TMPEventName;
			}
			set
			{
				this._line.TMPEventName = value;
			}
		}

		/// <summary>
		/// Merge sets both bias-lock bytes to 3.
		/// </summary>
		public byte AllowedBiasLock
		{
			get
			{
				return this._line.ABiasLock;
			}
			set
			{
				this._line.ABiasLock = value;
			}
		}

		public byte ActualBiasLock
		{
			get
			{
				return this._line.OBiasLock;
			}
			set
			{
				this._line.OBiasLock = value;
			}
		}

		public Date EstimatedStartDate
		{
			get
			{
				return this._line.EstStartDate;
			}
			set
			{
				this._line.EstStartDate = value;
			}
		}

		public Date EstimatedCompDate
		{
			get
			{
				return this._line.EstCompDate;
			}
			set
			{
				this._line.EstCompDate = value;
			}
		}

		public string TemplateNumber
		{
			get
			{
				return this._line.TemplateNum;
			}
			set
			{
				this._line.TemplateNum = value;
			}
		}

		public byte TemplateSubNumber
		{
			get
			{
				return this._line.TemplateSubNum;
			}
			set
			{
				this._line.TemplateSubNum = value;
			}
		}

		public string TemplateLine
		{
			get
			{
				return this._line.TemplateLine;
			}
			set
			{
				this._line.TemplateLine = value;
			}
		}

		public bool ActualOnly
		{
			get
			{
				return this._line.ActualOnly;
			}
			set
			{
				this._line.ActualOnly = value;
			}
		}

		/// <summary>
		/// Backed by the row's HeaSeqNum column. Together with the customer sequence number, it
		/// selects which template colors the constructor loads.
		/// </summary>
		public int PriceListSeqNum
		{
			get
			{
				return this._line.HeaSeqNum;
			}
			set
			{
				this._line.HeaSeqNum = value;
			}
		}

		public Date DateExp
		{
			get
			{
				return this._line.DateExp;
			}
			set
			{
				this._line.DateExp = value;
			}
		}

		public string Status
		{
			get
			{
				return this._line.Status;
			}
			set
			{
				this._line.Status = value;
			}
		}

		public string InventoryType
		{
			get
			{
				return this._line.InventoryType;
			}
			set
			{
				this._line.InventoryType = value;
			}
		}

		public string ImportedFrom
		{
			get
			{
				return this._line.ImportedFrom;
			}
			set
			{
				this._line.ImportedFrom = value;
			}
		}

		public int InvSystemRefNum
		{
			get
			{
				return this._line.InvSystemRefNum;
			}
			set
			{
				this._line.InvSystemRefNum = value;
			}
		}

		public int SupplierSeqNum
		{
			get
			{
				return this._line.SupplierSeqNum;
			}
			set
			{
				this._line.SupplierSeqNum = value;
			}
		}

		public string Manufacturer
		{
			get
			{
				return this._line.Manufacturer;
			}
			set
			{
				this._line.Manufacturer = value;
			}
		}

		public int ManfufacturerSeqNum
		{
			get
			{
				return this._line.ManfSeqNum;
			}
			set
			{
				this._line.ManfSeqNum = value;
			}
		}

		public string InstallerFirstName
		{
			get
			{
				return this._line.nstallerFirstName;
			}
			set
			{
				this._line.nstallerFirstName = value;
			}
		}

		public string InstallerLastName
		{
			get
			{
				return this._line.nstallerLastName;
			}
			set
			{
				this._line.nstallerLastName = value;
			}
		}

		public string PostedByProgram
		{
			get
			{
				return this._line.PostedByProgram;
			}
			set
			{
				this._line.PostedByProgram = value;
			}
		}

		public string UserLabel1
		{
			get
			{
				return this._line.User1;
			}
			set
			{
				this._line.User1 = value;
			}
		}

		public string UserLabel2
		{
			get
			{
				return this._line.User2;
			}
			set
			{
				this._line.User2 = value;
			}
		}

		public int ColorSequenceNumber
		{
			get
			{
				return this._line.ColorSequenceNumber;
			}
			set
			{
				this._line.ColorSequenceNumber = value;
			}
		}

		public bool ForceZeroTotal
		{
			get
			{
				return this._line.ForceZeroTotal;
			}
			set
			{
				this._line.ForceZeroTotal = value;
			}
		}

		public byte Bundled
		{
			get
			{
				return this._line.Bundled;
			}
			set
			{
				this._line.Bundled = value;
			}
		}

		public string BundleName
		{
			get
			{
				return this._line.BundleName;
			}
			set
			{
				this._line.BundleName = value;
			}
		}

		public bool BundleMaster
		{
			get
			{
				return this._line.BundleMaster;
			}
			set
			{
				this._line.BundleMaster = value;
			}
		}

		public string Reserved
		{
			get
			{
				return this._line.Reserved;
			}
			set
			{
				this._line.Reserved = value;
			}
		}

		public int Store
		{
			get
			{
				return this._line.Store;
			}
			set
			{
				this._line.Store = value;
			}
		}

		public int SeqNum
		{
			get
			{
				return this._line.SeqNum;
			}
			set
			{
				this._line.SeqNum = value;
			}
		}

		public double ActualLoad
		{
			get
			{
				return this._line.OLoad;
			}
			set
			{
				this._line.OLoad = value;
			}
		}

		public double AllowedLoad
		{
			get
			{
				return this._line.ALoad;
			}
			set
			{
				this._line.ALoad = value;
			}
		}

		/// <summary>
		/// The Orig and Current cost values are plain pass-throughs and nothing in this class
		/// computes them.
		/// </summary>
		public double OrigActualCost
		{
			get
			{
				return this._line.OrigActualCost;
			}
			set
			{
				this._line.OrigActualCost = value;
			}
		}

		public double OrigAllowedCost
		{
			get
			{
				return this._line.OrigAllowedCost;
			}
			set
			{
				this._line.OrigAllowedCost = value;
			}
		}

		public double CurrentActualCost
		{
			get
			{
				return this._line.CurrentActualCost;
			}
			set
			{
				this._line.CurrentActualCost = value;
			}
		}

		public double CurrentAllowedCost
		{
			get
			{
				return this._line.CurrentAllowedCost;
			}
			set
			{
				this._line.CurrentAllowedCost = value;
			}
		}

		/// <summary>
		/// Merge fills these Original fields from the legacy line, so they keep the product
		/// identity as it was imported.
		/// </summary>
		public string OriginalProductCode
		{
			get
			{
				return this._line.OrigPR_Code;
			}
			set
			{
				this._line.OrigPR_Code = value;
			}
		}

		public string OriginalStyle
		{
			get
			{
				return this._line.OrigStyle;
			}
			set
			{
				this._line.OrigStyle = value;
			}
		}

		public string OriginalColor
		{
			get
			{
				return this._line.OrigColor;
			}
			set
			{
				this._line.OrigColor = value;
			}
		}

		public string OriginalItemNumber
		{
			get
			{
				return this._line.OrigItem_Num;
			}
			set
			{
				this._line.OrigItem_Num = value;
			}
		}

		public string OriginalSerialNumber
		{
			get
			{
				return this._line.OrigSerialNo;
			}
			set
			{
				this._line.OrigSerialNo = value;
			}
		}

		public string OriginalSupplier
		{
			get
			{
				return this._line.OrigSupplier;
			}
			set
			{
				this._line.OrigSupplier = value;
			}
		}

		public string OriginalManufacturer
		{
			get
			{
				return this._line.OrigManufacturer;
			}
			set
			{
				this._line.OrigManufacturer = value;
			}
		}

		public int OriginalColorSequenceNumber
		{
			get
			{
				return this._line.OrigColorSequenceNumber;
			}
			set
			{
				this._line.OrigColorSequenceNumber = value;
			}
		}

		public int OriginalPricelistSequenceNumber
		{
			get
			{
				return this._line.OrigPricelistSequenceNumber;
			}
			set
			{
				this._line.OrigPricelistSequenceNumber = value;
			}
		}

		public bool OverheadFixed
		{
			get
			{
				return this._line.OverheadFixed;
			}
			set
			{
				this._line.OverheadFixed = value;
			}
		}

		public string OriginalUnit
		{
			get
			{
				return this._line.OrigUnit;
			}
			set
			{
				this._line.OrigUnit = value;
			}
		}

		public bool PriceLocked
		{
			get
			{
				return this._line.PriceLocked;
			}
			set
			{
				this._line.PriceLocked = value;
			}
		}

		public bool PriceOverridden
		{
			get
			{
				return this._line.PriceOverridden;
			}
			set
			{
				this._line.PriceOverridden = value;
			}
		}

		public int IsContractProduct
		{
			get
			{
				return this._line.IsContractProduct;
			}
			set
			{
				this._line.IsContractProduct = value;
			}
		}

		public double AllowedGSTIncluded
		{
			get
			{
				return this._line.AGSTIncl;
			}
			set
			{
				this._line.AGSTIncl = value;
			}
		}

		public double ActualGSTIncluded
		{
			get
			{
				return this._line.OGSTIncl;
			}
			set
			{
				this._line.OGSTIncl = value;
			}
		}

		public bool UseBillQty
		{
			get
			{
				return this._line.UseBillQty;
			}
			set
			{
				this._line.UseBillQty = value;
			}
		}

		public double AllowedBillQuantity
		{
			get
			{
				return this._line.ABillQty;
			}
			set
			{
				this._line.ABillQty = value;
			}
		}

		public double AllowedBillLength
		{
			get
			{
				return this._line.ABillLength;
			}
			set
			{
				this._line.ABillLength = value;
			}
		}

		public double ActualBillQuantity
		{
			get
			{
				return this._line.OBillQty;
			}
			set
			{
				this._line.OBillQty = value;
			}
		}

		public double ActualBillLength
		{
			get
			{
				return this._line.OBillLength;
			}
			set
			{
				this._line.OBillLength = value;
			}
		}

		/// <summary>
		/// The audit fields have getters only, so this class can read them but cannot change them.
		/// </summary>
		public string InsertedBy
		{
			get
			{
				return this._line.InsertedBy;
			}
		}

		public DateTime? InsertedDateTime
		{
			get
			{
				return this._line.InsertedDateTime;
			}
		}

		public string LastChangedBy
		{
			get
			{
				return this._line.LastChangedBy;
			}
		}

		public DateTime? LastChangedDateTime
		{
			get
			{
				return this._line.LastChangedDateTime;
			}
		}

		/// <summary>
		/// CreateOrderLine reads LockActualTotal under the two lock-if-locked export settings.
		/// </summary>
		public bool LockActualTotal
		{
			get
			{
				return this._line.LockActualTotal;
			}
			set
			{
				this._line.LockActualTotal = value;
			}
		}

		public bool LockAllowedTotal
		{
			get
			{
				return this._line.LockAllowedTotal;
			}
			set
			{
				this._line.LockAllowedTotal = value;
			}
		}

		public bool ToBeDeterminedColor
		{
			get
			{
				return this._line.TBD_Color;
			}
			set
			{
				this._line.TBD_Color = value;
			}
		}

		public string SpecialPOCostReference
		{
			get
			{
				return this._line.Special_POCost_Ref;
			}
			set
			{
				this._line.Special_POCost_Ref = value;
			}
		}

		/// <summary>
		/// Starts as an empty list. The constructor fills it only when the row's color is "?".
		/// </summary>
		public List<BidProLineColor> TemplateColors { get; private set; }

		/// <summary>
		/// Set to 0 by the private constructor, and only this class can change it. CreateOrderLine
		/// checks it against the TemplateColors bounds before indexing.
		/// </summary>
		public int SelectedTemplateColorIndex { get; private set; }

		/// <summary>
		/// Merge sets this when the legacy line's action flag is Delete.
		/// </summary>
		public bool DeleteLine { get; set; }

		/// <summary>
		/// Stays null unless the line was built with loadNotes. Save, Refresh and CreateOrderLine
		/// check for null before using it.
		/// </summary>
		public CommentsBuffer CustomNote { get; internal set; }

		public CommentsBuffer InternalNote { get; internal set; }

		/// <summary>
		/// An empty list unless the line was built with loadAttachments, so callers can iterate it
		/// without a null check.
		/// </summary>
		public List<Attachment> Attachments { get; internal set; }

		public LineProductInfo LineProductInfo { get; set; }

		/// <summary>
		/// A line with no LineProductInfo counts as unreferenced. CreateOrderLine then replaces the
		/// exported supplier with a marker string.
		/// </summary>
		public bool IsUnreferenced
		{
			get
			{
				return this.LineProductInfo == null;
			}
		}

		/// <summary>
		/// All three classifications are computed from the current product code through ProdCode,
		/// so they change whenever ProductCode changes. Save reads the material and labor checks to
		/// decide about overhead.
		/// </summary>
		public bool IsLaborLine
		{
			get
			{
				return ProdCode.IsLaborCode(this._line.Pr_Code);
			}
		}

		public bool IsServiceLine
		{
			get
			{
				return ProdCode.IsService(this._line.Pr_Code);
			}
		}

		public bool IsMaterialLine
		{
			get
			{
				return ProdCode.IsMaterialCode(this._line.Pr_Code);
			}
		}

		/// <summary>
		/// Comes from the row. Save uses it to choose between Update and Insert, and IsInsert is
		/// simply its negation.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return this._line.ExistsInDatabase;
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return "Estimate Line";
			}
		}

		/// <summary>
		/// Identifies the line by its number, so a line that has not been numbered yet shows "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.LineNumber.ToString();
			}
		}

		/// <summary>
		/// Set to false at construction, and only the assembly can set it.
		/// </summary>
		public bool AlreadyTotaled { get; internal set; }

		/// <summary>
		/// The aliases from here to Roll_Item_Num expose the same storage under a second name, so
		/// writing either name changes the same row field.
		/// </summary>
		public int ColorSeqNum
		{
			get
			{
				return this.ColorSequenceNumber;
			}
			set
			{
				this.ColorSequenceNumber = value;
			}
		}

		/// <summary>
		/// Derived from the product code each time it is read. It does not read the stored
		/// InventoryType string.
		/// </summary>
		public InventoryType InventoryTypeFlag
		{
			get
			{
				return ProdCode.InvType(this.Pr_Code);
			}
		}

		/// <summary>
		/// Always returns None, and the setter discards whatever is assigned.
		/// </summary>
		public OrderLineStatus StatusFlag
		{
			get
			{
				return OrderLineStatus.None;
			}
			set
			{
			}
		}

		public bool TBD_Color
		{
			get
			{
				return this.ToBeDeterminedColor;
			}
			set
			{
				this.ToBeDeterminedColor = value;
			}
		}

		public string Pr_Code
		{
			get
			{
				return this.ProductCode;
			}
			set
			{
				this.ProductCode = value;
			}
		}

		/// <summary>
		/// Width aliases only the Allowed width. ActualWidth is not affected by it.
		/// </summary>
		public double Width
		{
			get
			{
				return this.AllowedWidth;
			}
			set
			{
				this.AllowedWidth = value;
			}
		}

		public string Roll_Item_Num
		{
			get
			{
				return this.ItemNumber;
			}
			set
			{
				this.ItemNumber = value;
			}
		}

		public Dictionary<string, string> UnReferenceReason { get; set; }

		/// <summary>
		/// Gives every field a default before the public-facing constructor runs, so TemplateColors
		/// and Attachments are never null.
		/// </summary>
		private BidProLine()
		{
			this._line = null;
			this.AlreadyTotaled = false;
			this.TemplateColors = new List<BidProLineColor>();
			this.SelectedTemplateColorIndex = 0;
			this.DeleteLine = false;
			this.CustomNote = null;
			this.InternalNote = null;
			this.Attachments = new List<Attachment>();
		}

		/// <summary>
		/// Calling this() first guarantees the collections exist even when nothing is loaded. The
		/// null check means a missing row becomes a new empty one.
		/// </summary>
		internal BidProLine(JeDtlWin line, int customerSeqNum, bool loadAttachments, bool loadNotes)
			: this()
		{
			this._line = line;
			if (this._line == null)
			{
				this._line = new JeDtlWin();
			}
			// The row is assigned before this test, so PriceListSeqNum below already reads the
			// row's HeaSeqNum. Any other color leaves TemplateColors empty.
			if (this._line.Color == "?")
			{
				this.TemplateColors = BidProLineColor.GetTemplateColors(customerSeqNum, this.PriceListSeqNum);
			}
			if (loadNotes)
			{
				// Each note takes this line as its provider, so the row has to be in place before
				// the notes are created.
				this.CustomNote = new CommentsBuffer(CommentType.BidProCustomLineNote, this);
				this.InternalNote = new CommentsBuffer(CommentType.BidProInternalLineNote, this);
			}
			if (loadAttachments)
			{
				this.Attachments = Attachment.List(this);
			}
		}

		/// <summary>
		/// Builds a composite validator: the line's own BidProLineValidator, with the row's
		/// validator added to it, so checks at both levels run.
		/// </summary>
		public override IDataValidator GetDataValidator()
		{
			BidProLineValidator bidProLineValidator = new BidProLineValidator(this);
			bidProLineValidator.AddValidator(this._line.GetDataValidator());
			return bidProLineValidator;
		}

		/// <summary>
		/// Sums the per-unit cost, freight, load, overhead and use tax, each multiplied by quantity
		/// and rounded on its own. Overhead is rounded to 3 decimals and the rest to 2. For
		/// example, quantity 10, cost 1.234, freight 0.111 and overhead 0.0555, with load and use
		/// tax at 0, gives 12.34 + 1.11 + 0.555 = 14.005. Price is not part of the sum.
		/// </summary>
		public double CalculateCost(bool useAcutal)
		{
			double quantity = (useAcutal ? this.ActualQuantity : this.AllowedQuantity);
			double cost = (useAcutal ? this.ActualCost : this.AllowedCost);
			double freight = (useAcutal ? this.ActualFreight : this.AllowedFreight);
			double load = (useAcutal ? this.ActualLoad : this.AllowedLoad);
			double overhead = (useAcutal ? this.ActualOverhead : this.AllowedOverhead);
			double useTax = (useAcutal ? this.ActualUseTax : this.AllowedUseTax);
			return MathHelper.Round(cost * quantity, 2) + MathHelper.Round(freight * quantity, 2) + MathHelper.Round(load * quantity, 2) + MathHelper.Round(overhead * quantity, 3) + MathHelper.Round(useTax * quantity, 2);
		}

		/// <summary>
		/// Returns null and changes nothing when order is null. Note that this flag selects Allowed
		/// when true, the opposite of CalculateCost's flag.
		/// </summary>
		public OrderLine CreateOrderLine(BidProEstimate estmate, Order order, ExportParameters exportParameters, bool useAllowed)
		{
			OrderLine orderLine = null;
			if (order != null)
			{
				orderLine = order.AddOrderLine();
				// The order line keeps its line number as a short, so LineNumber is narrowed here.
				orderLine.Line_Num = (short)this.LineNumber;
				orderLine.InitalLineStatus = OrderLineStatus.None;
				orderLine.StatusFlag = OrderLineStatus.None;
				orderLine.Pr_Code = this.ProductCode;
				orderLine.Style = this.Style;
				orderLine.Supplier = this.Supplier;
				// The install date comes from the estimate's start date, not from this line's
				// EstimatedStartDate.
				orderLine.InstallDate = estmate.StartDate;
				orderLine.Special_POCost_Ref = this.SpecialPOCostReference;
				// Roll goods always export in "SY" units and leave Roll_Item_Num unset. Every
				// other product keeps its own units and item number.
				if (ProdCode.IsRollGoods(this.ProductCode))
				{
					orderLine.Units = "SY";
				}
				else
				{
					orderLine.Units = this.Units;
				}
				orderLine.Width = (useAllowed ? this.AllowedWidth : this.ActualWidth);
				orderLine.Qty = (useAllowed ? this.AllowedQuantity : this.ActualQuantity);
				orderLine.Grs_Cost = (useAllowed ? this.AllowedCost : this.ActualCost);
				orderLine.Net_Cost = (useAllowed ? this.AllowedNet : this.ActualNet);
				orderLine.Freight = (useAllowed ? this.AllowedFreight : this.ActualFreight);
				orderLine.Load = (useAllowed ? this.AllowedLoad : this.ActualLoad);
				orderLine.Price = (useAllowed ? this.AllowedPrice : this.ActualPrice);
				orderLine.Line_Tot = (useAllowed ? this.AllowedTotal : this.ActualTotal);
				// The line stores overhead as a percent, while the order line takes a fraction, so
				// 12.5 becomes 0.125.
				orderLine.OverheadMarginPercent = (useAllowed ? this.AllowedOverheadPercent : this.ActualOverheadPercent) / 100.0;
				if (!ProdCode.IsRollGoods(this.ProductCode))
				{
					orderLine.Roll_Item_Num = this.ItemNumber;
				}
				// Runs after the supplier was copied above, so for unreferenced lines the marker
				// replaces the real supplier.
				if (this.IsUnreferenced)
				{
					orderLine.Supplier = "**** FROM BIDPRO**";
				}
				// The system-wide export setting decides the lock. Under either lock-if-locked
				// option, a line whose actual total is not locked keeps whatever flag AddOrderLine
				// gave it.
				switch (DbLogon.SystemConfiguration.BidProSettings.BidProExportLineLock)
				{
				case BidProExportLineLock.NeverLock:
					orderLine.LineExtra.TotalLockedFlag = OrderLineLocked.Unlocked;
					break;
				case BidProExportLineLock.AlwaysLockTotal:
					orderLine.LineExtra.TotalLockedFlag = OrderLineLocked.TotalLockedInitialSave;
					break;
				case BidProExportLineLock.AlwaysLockPrice:
					orderLine.LineExtra.TotalLockedFlag = OrderLineLocked.UnitPriceLockedInitialSave;
					break;
				case BidProExportLineLock.LockTotalIfBidProLineTotalLocked:
					if (this.LockActualTotal)
					{
						orderLine.LineExtra.TotalLockedFlag = OrderLineLocked.TotalLockedInitialSave;
					}
					break;
				case BidProExportLineLock.LockPriceIfBidProLineTotalLocked:
					if (this.LockActualTotal)
					{
						orderLine.LineExtra.TotalLockedFlag = OrderLineLocked.UnitPriceLockedInitialSave;
					}
					break;
				}
				orderLine.LineExtra.LineArea = this.Area;
				// Each note is copied only when its own setting allows it and the note was loaded.
				// Notes are null for lines built without loadNotes.
				if (exportParameters.ExportInternalLineNotesToOrderLines && this.CustomNote != null)
				{
					orderLine.CustomNote.Html = this.CustomNote.Html;
				}
				if (DbLogon.SystemConfiguration.BidProSettings.ExportLineNotesToOrderEntryLine && this.InternalNote != null)
				{
					orderLine.InternalNote.Html = this.InternalNote.Html;
				}
				// These defaults are used unless a template color applies. For example, with Color
				// "?", three template colors and index 0, the first template's private color,
				// color sequence and price-list sequence replace all three values.
				orderLine.Color = this.Color;
				orderLine.ColorSeqNum = this.ColorSequenceNumber;
				orderLine.PriceListSeqNum = this.PriceListSeqNum;
				if (this.TemplateColors.Count != 0 && this.SelectedTemplateColorIndex >= 0 && this.SelectedTemplateColorIndex < this.TemplateColors.Count && (this.Color == "?" || this.ColorSequenceNumber != 0))
				{
					orderLine.Color = this.TemplateColors[this.SelectedTemplateColorIndex].PrivateColor;
					orderLine.ColorSeqNum = this.TemplateColors[this.SelectedTemplateColorIndex].ColorSeqNum;
					orderLine.PriceListSeqNum = this.TemplateColors[this.SelectedTemplateColorIndex].PriceListSeqNum;
				}
				// Quantity and rate come from the order line that was just filled in, so they
				// follow the same Allowed or Actual choice.
				WorkOrderLine workOrderLine = orderLine.AddWorkOrderLine();
				workOrderLine.Area = this.Area;
				workOrderLine.Pr_Code = this.ProductCode;
				workOrderLine.Qty = orderLine.Qty;
				workOrderLine.Rate = orderLine.Grs_Cost;
				if (exportParameters.ExportLineNotesToWorkOrderLines && this.CustomNote != null)
				{
					workOrderLine.Note.Html = this.CustomNote.Html;
				}
			}
			return orderLine;
		}

		/// <summary>
		/// Queries the row table for the highest line number within this estimate and sub number,
		/// plus one. For existing lines numbered 1, 2 and 5 it returns 6, so gaps are never reused.
		/// The keys are passed as parameters.
		/// </summary>
		private int GetNextLineNum()
		{
			int result = 0;
			using (SqlCommand sqlCommand = DbLogon.SqlCommand)
			{
				sqlCommand.CommandText = "SELECT MAX(LineNum)+1 FROM " + JeDtlWin.TABLE + " WHERE [EstNum]=@P1 AND [SubNum]=@P2";
				SqlHelper.AddWithValue(sqlCommand, "@P1", this.EstimateNumber);
				SqlHelper.AddWithValue(sqlCommand, "@P2", this.SubNumber);
				result = SqlHelper.ExecuteScalar<int>(sqlCommand, 1);
			}
			return result;
		}

		/// <summary>
		/// Copies a legacy line in. Its actual figures become both the Allowed and the Actual
		/// values, converted from display units per product code. Cost and freight go through the
		/// cost conversion, while load and price go through the price conversion.
		/// </summary>
		internal void Merge(LegacyEstimateLine legacyEstLine)
		{
			if (legacyEstLine.ActionFlag == ActionFlag.Delete)
			{
				this.DeleteLine = true;
			}
			this.SeqNum = legacyEstLine.SeqNum;
			this.EstimateNumber = legacyEstLine.EstimateNumber;
			this.SubNumber = legacyEstLine.SubEstimateNumber;
			this.LineNumber = legacyEstLine.LineNumber;
			// With included sales tax on, the legacy price and total carry the included amount,
			// so it is taken off again here.
			double gstIncluded = DbLogon.SystemConfiguration.BidProSettings.ISBidProGSTIncluded ? legacyEstLine.ActualGSTInclude : 0.0;
			// For example, with the setting on, a legacy price of 11, quantity 10, total 110 and
			// included amount 10 give a price of 11 − 1 = 10 before conversion and a total of 100.
			// When quantity is not above zero, the whole included amount is taken off the price.
			this.AllowedCost = UnitQuantityConversionHelper.AdjustCostFromDisplay(legacyEstLine.ProductCode, legacyEstLine.ActualCost);
			this.AllowedDiscountPercent = legacyEstLine.ActualDiscountPercent;
			this.AllowedFreight = UnitQuantityConversionHelper.AdjustCostFromDisplay(legacyEstLine.ProductCode, legacyEstLine.ActualFreight);
			this.AllowedGrossProfit = legacyEstLine.ActualGrossProfit;
			this.AllowedLoad = UnitQuantityConversionHelper.AdjustPriceFromDisplay(legacyEstLine.ProductCode, legacyEstLine.ActualLoad);
			// Overhead percent comes from the system's standard margin, not from the legacy line.
			this.AllowedOverheadPercent = DbLogon.SystemConfiguration.OrderEntry.StandardOverheadMargin;
			this.AllowedPrice = UnitQuantityConversionHelper.AdjustPriceFromDisplay(legacyEstLine.ProductCode, legacyEstLine.ActualPrice - (legacyEstLine.ActualQuantity > 0.0 ? gstIncluded / legacyEstLine.ActualQuantity : gstIncluded));
			this.AllowedQuantity = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(legacyEstLine.ProductCode, legacyEstLine.ActualQuantity);
			this.AllowedTotal = legacyEstLine.ActualTotal - gstIncluded;
			this.AllowedWidth = legacyEstLine.ActualWidth;
			this.AllowedLength = legacyEstLine.ActualLength;
			// The Actual values are copied from the Allowed values only after those have been
			// converted, so both groups hold converted numbers.
			this.ActualCost = this.AllowedCost;
			this.ActualDiscountPercent = this.AllowedDiscountPercent;
			this.ActualFreight = this.AllowedFreight;
			this.ActualGrossProfit = this.AllowedGrossProfit;
			this.ActualLoad = this.AllowedLoad;
			this.ActualOverheadPercent = this.AllowedOverheadPercent;
			this.ActualPrice = this.AllowedPrice;
			this.ActualQuantity = this.AllowedQuantity;
			this.ActualTotal = this.AllowedTotal;
			this.ActualWidth = this.AllowedWidth;
			this.ActualLength = this.AllowedLength;
			// The fixed values that follow mark a merged line: bias locks of 3, ActualOnly set,
			// PostedByProgram "A", and both totals locked.
			this.AllowedBiasLock = 3;
			this.ActualBiasLock = 3;
			this.ActualOnly = true;
			this.InventoryType = InventoryTypeHelper.ToInvTypeString(ProdCode.InvType(legacyEstLine.ProductCode));
			this.PostedByProgram = "A";
			this.OriginalProductCode = legacyEstLine.ProductCode;
			this.OriginalUnit = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(legacyEstLine.ProductCode, legacyEstLine.Units);
			this.OriginalStyle = legacyEstLine.Style;
			this.OriginalColor = legacyEstLine.Color;
			this.OriginalSupplier = legacyEstLine.Supplier;
			this.OriginalPricelistSequenceNumber = legacyEstLine.HeaderSeqNum;
			this.OriginalColorSequenceNumber = legacyEstLine.ColorSeqNum;
			this.LockActualTotal = true;
			this.LockAllowedTotal = true;
			this.Area = legacyEstLine.Area;
			this.Color = legacyEstLine.Color;
			this.ColorSequenceNumber = legacyEstLine.ColorSeqNum;
			this.PriceListSeqNum = legacyEstLine.HeaderSeqNum;
			// The legacy start date arrives as a string and is parsed by Date.DateFromString.
			this.EstimatedStartDate = Date.DateFromString(legacyEstLine.EstimatedStartDate);
			this.InvSystemRefNum = legacyEstLine.InventorySystemRefNumber;
			this.ItemNumber = legacyEstLine.ItemNumber;
			this.ProductCode = legacyEstLine.ProductCode;
			this.SerialNo = legacyEstLine.SerialNumber;
			this.Store = legacyEstLine.Store;
			this.Style = legacyEstLine.Style;
			this.Supplier = legacyEstLine.Supplier;
			this.Units = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(legacyEstLine.ProductCode, legacyEstLine.Units);
			this.UseTaxLine = legacyEstLine.UseTaxLine;
			this.UserLabel1 = legacyEstLine.User1;
			this.UserLabel2 = legacyEstLine.User2;
			// CustomNote is written directly, so the line must have been built with loadNotes
			// before Merge is called.
			this.CustomNote.Html = legacyEstLine.Note;
			this.SpecialPOCostReference = legacyEstLine.SpecialPOCostRef;
			this.ToBeDeterminedColor = legacyEstLine.ColorToBeDetermined;
		}

		public override OperationResponseList Save(bool skipValidation)
		{
			// The operation kind is captured before anything is saved, from whether the row
			// already exists.
			OperationResponseList operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
			// The line number is assigned before the row is saved, so the row is stored with it.
			if (this.LineNumber == 0)
			{
				this.LineNumber = this.GetNextLineNum();
			}
			// When overhead is based on material, non-material lines get both overhead percents
			// set to zero. When it is based on labor, non-labor lines do. Any other setup leaves
			// the percents as they are.
			switch (DbLogon.SystemConfiguration.OrderEntry.OverheadSetup)
			{
			case OverheadMarginBase.Material:
				if (!ProdCode.IsMaterialCode(this.ProductCode))
				{
					this.ActualOverheadPercent = 0.0;
					this.AllowedOverheadPercent = 0.0;
				}
				break;
			case OverheadMarginBase.Labor:
				if (!ProdCode.IsLaborCode(this.ProductCode))
				{
					this.ActualOverheadPercent = 0.0;
					this.AllowedOverheadPercent = 0.0;
				}
				break;
			}
			// The row is saved before the notes, and every result is collected into one list that
			// is returned.
			operationResponseList.AddResults(this._line.Save(skipValidation));
			if (this.InternalNote != null)
			{
				operationResponseList.AddResults(this.InternalNote.Save(skipValidation));
			}
			if (this.CustomNote != null)
			{
				operationResponseList.AddResults(this.CustomNote.Save(skipValidation));
			}
			if (this.InternalNote != null)
			{
				operationResponseList.AddResults(this.InternalNote.Save(skipValidation));
			}
			return operationResponseList;
		}

		public override OperationResponseList Delete(bool skipValidation)
		{
			// Only the row is deleted here. Notes and attachments are not touched by this method.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			operationResponseList.AddResults(this._line.Delete(skipValidation));
			return operationResponseList;
		}

		public override bool Refresh()
		{
			// The single & makes all three refreshes run even when an earlier one fails. A note
			// that was never loaded counts as a successful refresh.
			return this._line.Refresh() & (this.CustomNote == null || this.CustomNote.Refresh()) & (this.InternalNote == null || this.InternalNote.Refresh());
		}

		/// <summary>
		/// Uses the row's text form, so a line prints the same way its row does.
		/// </summary>
		public override string ToString()
		{
			return this._line.ToString();
		}

		/// <summary>
		/// Equality and hashing are handed to the stored line. A comparison with another BidProLine
		/// compares the two stored lines.
		/// </summary>
		public override bool Equals(object obj)
		{
			BidProLine other = obj as BidProLine;
			if (other != null)
			{
				return this._line.Equals(other._line);
			}
			// Any object other than a BidProLine is compared directly with the row. A line can
			// therefore equal a bare JeDtlWin whenever the row's own Equals accepts it.
			return this._line.Equals(obj);
		}

		/// <summary>
		/// Uses the row's hash, which keeps hashing consistent with the Equals above.
		/// </summary>
		public override int GetHashCode()
		{
			return this._line.GetHashCode();
		}
	}
}
