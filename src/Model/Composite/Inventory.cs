using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Locking;
using Zenlavo.BusinessLogic.Receiving.V2;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Database;

namespace Zenlavo.Model.Composite
{
	/// <summary>
	/// This class encapsulates both roll inventory and item inventory.
	/// Integers
	/// rollinventory.warhouse (store)
	/// </summary>
	public class Inventory : ICommentRecSeqnumProvider, IAttachmentParameterProvider, ILockable
	{
        #region Private Members

        private RollInventory _rollInventory = null;
        private ItemInventory _itemInventory = null;
        private Inv_SKU _invSku = null;
        private double _softReserveAmount = 0.0;

        /// <summary>
        /// Private constructor should not be used under normal operation.
        /// </summary>
        private Inventory()
		{
            _rollInventory = null;
            _itemInventory = null;
            _invSku = null;
            _softReserveAmount = 0.0;
            Note = null;
            Attachments = new List<Attachment>();
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor that takes in a Roll inventory object.
		/// </summary>
		/// <param name="rollInventory"></param>
		/// <param name="includeHistory"></param>
		/// <param name="includeComments"></param>
        /// <param name="includeAttachments"></param>
		public Inventory(RollInventory rollInventory, bool includeHistory = false, bool includeComments = false, bool includeAttachments = false) : this()
		{
            // A null argument leaves the wrapper empty. Most delegating members then fall to the
            // item branch and throw NullReferenceException, so callers must pass a real record.
            if (rollInventory != null)
            {
                _rollInventory = rollInventory;
                // A roll's SKU row is keyed by the roll number with sequence 0. The item
                // constructor instead uses the item's own SeqNum, which keeps the two kinds apart
                // in the same SKU table.
                _invSku = Inv_SKU.Get(rollInventory.Roll_Num, 0);
                // When no SKU row exists yet, an unsaved SKU is built from the inventory's price
                // list, color and number. SKU-backed properties and Save therefore always have an
                // object to work with.
                if (_invSku == null)
                {
                    _invSku = new Inv_SKU();
                    _invSku.PricelistSeqNum = _rollInventory.PriceListSeqNum;
                    _invSku.ColorSeqNum = _rollInventory.ColorSeqNum;
                    _invSku.Item_Num = _rollInventory.Roll_Num;
                    _invSku.Seq_Num = 0;
                }

                // Every soft reservation for this product code and roll number (sequence 0) is
                // summed into one amount. That amount is deducted from QuantityLengthAvailable but
                // is not written back to the roll record.
                foreach (SoftResv reservation in SoftResv.Get(_rollInventory.Pr_Code, _rollInventory.Roll_Num, 0))
                {
                    _softReserveAmount += reservation.Amt_Resv;
                }
                // For rolls, the summed reservation is converted to a length using the product
                // code and this roll's Width. This must run after _rollInventory is assigned,
                // because ProductCode and Width read from it. Item reservations are kept as
                // summed, with no conversion.
                _softReserveAmount = UnitQuantityConversionHelper.GetLength(ProductCode, _softReserveAmount, Width);
                
                // History, comments and attachments are loaded only after the inner record is set,
                // because each is handed this wrapper. They read its lock values, comment record
                // number and attachment parameters, which all delegate to the inner record.
                if (includeHistory)
                {
                    History = InventoryHistory.Get(this);
                }
                if (includeComments)
                {
                    // Roll and item notes use different comment types, so the same record number
                    // cannot pick up the other kind's comments.
                    Note = new CommentsBuffer(CommentType.RollInventoryNote, this);
                }
                if (includeAttachments)
                {
                    Attachments = Attachment.List(this);
                }
            }
        }

        /// <summary>
        /// Constructor that takes in an Item inventory object.
        /// </summary>
        /// <param name="itemInventory"></param>
        public Inventory(ItemInventory itemInventory, bool includeHistory = false, bool includeComments = false, bool includeAttachments = false) : this()
        {
            // Same rules as the roll constructor. The item SKU is keyed by item number plus
            // SeqNum, and the soft reservation total is used as summed.
            if (itemInventory != null)
            {
                _itemInventory = itemInventory;
                _invSku = Inv_SKU.Get(itemInventory.Item_Num, itemInventory.SeqNum);
                if (_invSku == null)
                {
                    _invSku = new Inv_SKU();
                    _invSku.PricelistSeqNum = _itemInventory.PriceListSeqNum;
                    _invSku.ColorSeqNum = _itemInventory.ColorSeqNum;
                    _invSku.Item_Num = _itemInventory.Item_Num;
                    _invSku.Seq_Num = _itemInventory.SeqNum;
                }

                // Reservations are matched on product code, item number and item sequence.
                // Different sequences of the same item number each keep their own reserve.
                foreach (SoftResv reservation in SoftResv.Get(_itemInventory.Pr_Code, _itemInventory.Item_Num, _itemInventory.SeqNum))
                {
                    _softReserveAmount += reservation.Amt_Resv;
                }

                if (includeHistory)
                {
                    History = InventoryHistory.Get(this);
                }
                if (includeComments)
                {
                    Note = new CommentsBuffer(CommentType.ItemInventroyNote, this);
                }
                if (includeAttachments)
                {
                    Attachments = Attachment.List(this);
                }
            }
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// This is the CommemntRecordSeqNum
        /// </summary>
        public int CommentRecordSeqNum
        {
            get
            {
                if(_rollInventory != null)
                    return _rollInventory.CommentRecordSeqNum;
                return _itemInventory.CommentRecordSeqNum;
            }
        }

        /// <summary>
        /// This is the picture group for attachments
        /// </summary>
        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.AttachmentPictureGroup;
                return _itemInventory.AttachmentPictureGroup;
            }
        }

        /// <summary>
        /// Returns true if there's data in the attachment msgs field
        /// </summary>
        public bool HasValidParams
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.HasValidParams;
                return _itemInventory.HasValidParams;
            }
        }

        /// <summary>
        /// This is the message 1 for attachments
        /// </summary>
        public string AttachmentParam1
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.AttachmentParam1;
                return _itemInventory.AttachmentParam1;
            }
        }

        /// <summary>
        /// This is the message 2 for attachments
        /// </summary>
        public string AttachmentParam2
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.AttachmentParam2;
                return _itemInventory.AttachmentParam2;
            }
        }

        /// <summary>
        /// This is the message 3 for attachments
        /// </summary>
        public string AttachmentParam3
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.AttachmentParam3;
                return _itemInventory.AttachmentParam3;
            }
        }

        /// <summary>
        /// This is the type of the lock
        /// </summary>
        public LockType LockType
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.LockType;
                return _itemInventory.LockType;
            }
        }

        /// <summary>
        /// This is the first value that uniquely identifies the lock,
        /// either record seq num
        /// </summary>
        public object LockValue1
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.LockValue1;
                return _itemInventory.LockValue1;
            }
        }

        /// <summary>
        /// This is the second value that uniquely identifies the lock,
        /// either unused or the item_num
        /// </summary>
        public object LockValue2
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.LockValue2;
                return _itemInventory.LockValue2;
            }
        }

        /// <summary>
        /// This is the 3rd value that uniquely identifies the lock,
        /// either unused or the seq_num
        /// </summary>
        public object LockValue3
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.LockValue3;
                return _itemInventory.LockValue3;
            }
        }

        #endregion

        /// <summary>
        /// Identifier for this current record. Only used within this process. It is not saved to the database.
        /// For Roll inventory, it is the PrimaryKey1. For item inventory, it is the record SeqNum.
        /// </summary>
        public int SeqNum
        {
            get
            {
                if (_rollInventory != null)
                {
                    return _rollInventory.SeqNum;
                }
                return _itemInventory.SystemRefNum;
            }
            internal set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.SeqNum = value;
                }
                else
                {
                    _itemInventory.SystemRefNum = value;
                }
            }
        }
        #region rollinventory(Left)/iteminventory(Right)
        /// <summary>
        /// Identifies the roll number or item number.
        /// A unique identifier along with SeqNum (for ItemInventory).
        /// </summary>
        /// <returns></returns>
        public string Roll_Item_Number
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Roll_Num;
                return _itemInventory.Item_Num;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Roll_Num = value;
                }
                else
                {
                    _itemInventory.Item_Num = value;
                }
            }
        }
        /// <summary>
        /// Identifies if this Inventory is Roll.
        /// If not then it is item.
        /// </summary>
        public bool IsRollGoods
        {
            get { return _rollInventory != null; }
        }
        /// <summary>
        /// Product Code for this Inventory.
        /// </summary>
        public string ProductCode
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Pr_Code;
                return _itemInventory.Pr_Code;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Pr_Code = value;
                }
                else
                {
                    _itemInventory.Pr_Code = value;
                }
            }
        }

        /// <summary>
        /// Quantity type i.e. (Square Feet, Cartons, Feet, etc)
        /// Roll is SY -- There is no passible way to change it to Square Feet.
        /// </summary>
        public string Units
        {
            get
            {
                if (_rollInventory != null)
                    return "SY";
                return _itemInventory.Units;
            }
            // Writes are ignored for rolls. Any roll-only or item-only setter in this class
            // silently does nothing for the other kind.
            set { if (_itemInventory != null) { _itemInventory.Units = value; } }
        }
        /// <summary>
        /// Manufacturer
        /// </summary>
        public string Manufacturer
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Manf;
                return _itemInventory.Manf;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Manf = value;
                }
                else
                {
                    _itemInventory.Manf = value;
                }
            }
        }

        /// <summary>
        /// Vendor (supplier)
        /// </summary>
        public string Supplier
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Supplier;
                return _itemInventory.Supplier;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Supplier = value;
                }
                else
                {
                    _itemInventory.Supplier = value;
                }
            }
        }

        /// <summary>
        /// Private Label Manufacturer
        /// </summary>
        public string PrivateSupplier
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.PrivLabelCo;
                return _itemInventory.PrivLabelCo;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.PrivLabelCo = value;
                }
                else
                {
                    _itemInventory.PrivLabelCo = value;
                }
            }
        }

        /// <summary>
        /// Private Label SKU for this Inventory
        /// Identifies the style or item number 
        /// </summary>
        public string PrivateStyleItemNumber
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Style_Num;
                return _itemInventory.Item_Num;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Style_Num = value;
                }
                else
                {
                    _itemInventory.Item_Num = value;
                }
            }
        }

        /// <summary>
        /// Style number or Item Description
        /// </summary>
        public string Style
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Style;
                return _itemInventory.Style;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Style = value;
                }
                else
                {
                    _itemInventory.Style = value;
                }
            }
        }
        /// <summary>
        /// Private Label Color SKU
        /// </summary>
        public string PrivateColorNumber
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.ColorNum;
                return _itemInventory.ColorNum;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.ColorNum = value;
                }
                else
                {
                    _itemInventory.ColorNum = value;
                }
            }
        }
        /// <summary>
        /// Private label color number
        /// Color Description
        /// </summary>
        public string PrivateColor
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Color;
                return _itemInventory.Color;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Color = value;
                }
                else
                {
                    _itemInventory.Color = value;
                }
            }
        }
        /// <summary>
        /// Unique identifier combined with Item_Num (Roll_Item_Number)
        /// </summary>
        public int ItemSeqNum
        {
            get
            {
                if (_rollInventory != null)
                    return 0;
                return _itemInventory.SeqNum;
            }
            // Setting an item's sequence also moves its SKU row's Seq_Num, so the SKU stays keyed
            // to the same item and sequence. For rolls the setter does nothing.
            set
            {
                if (_itemInventory != null)
                {
                    _itemInventory.SeqNum = value;
                }
                if (_invSku != null && _itemInventory != null)
                {
                    _invSku.Seq_Num = _itemInventory.SeqNum;
                }
            }
        }
        /// <summary>
        /// Backing Number
        /// </summary>
        public int Backing
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Backing;
                return 0;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Backing = value;
                }
            }
        }
        /// <summary>
        /// Unused
        /// </summary>
        public string NotUsed1
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.NotUsed_1;
                return "";
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.NotUsed_1 = value;
                }
            }
        }
        /// <summary>
        /// Roll Lading Number
        /// </summary>
        public string RollLadingNumber
        {
            get
            {
                string val = "";
                if (_itemInventory != null) { val = _itemInventory.LadingNum; }
                return val;
            }
            set
            {
                if (_itemInventory != null) { _itemInventory.LadingNum = value; }
            }
        }
        /// <summary>
        /// Dye lot number or Run lot number (for items)
        /// </summary>
        public string DyeRunLot
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Dye_Lot;
                return _itemInventory.RunLot;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Dye_Lot = value;
                }
                else
                {
                    _itemInventory.RunLot = value;
                }
            }
        }
        /// <summary>
        /// Item Quality or Roll Quality
        /// </summary>
        public int Quality
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Quality;
                return 0;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Quality = value;
                }
            }
        }
        /// <summary>
        /// Roll Width
        /// </summary>
        public double Width
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Width;
                return Utilities.ConvertType<double>(_itemInventory.ItemWidth, 0);
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Width = value;
                }
                else
                {
                    _itemInventory.ItemWidth = Utilities.ConvertType<string>(value, "");
                }
            }
        }
        /// <summary>
        /// Item Length
        /// This isn't used for Rolley Goods
        /// </summary>
        public double Length
        {
            get
            {
                if (_rollInventory != null)
                    return 0.0;
                return Utilities.ConvertType<double>(_itemInventory.ItemLength, 0);
            }
            set
            {
                if (_rollInventory == null)
                {
                    _itemInventory.ItemLength = Utilities.ConvertType<string>(value, "");
                }
            }
        }
        /// <summary>
        /// Beginning Length at Time of Recieval
        /// </summary>
        public double QuantityLengthReceived
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Beg_Length;
                return _itemInventory.Qty_Rcvd;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Beg_Length = value;
                }
                else
                {
                    _itemInventory.Qty_Rcvd = value;
                }
            }
        }
        /// <summary>
        /// Amount of Material Used.
        /// </summary>
        public double QuantityLengthUsed
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Amt_Used;
                return _itemInventory.Qty_Used;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Amt_Used = value;
                }
                else
                {
                    _itemInventory.Qty_Used = value;
                }
            }
        }
        /// <summary>
        /// Amount of material reserved.  An Order has been created and this material reserved.
        /// </summary>
        public double QuantityLengthReserved
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Amt_Resv;
                return _itemInventory.Qty_Resv;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Amt_Resv = value;
                }
                else
                {
                    _itemInventory.Qty_Resv = value;
                }
            }
        }
        /// <summary>
        /// Amount available at this point in time.
        /// This takes soft reserves into account.
        /// </summary>
        public double QuantityLengthAvailable
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Amt_Avail - _softReserveAmount;
                return _itemInventory.Qty_Avail - _softReserveAmount;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Amt_Avail = value;
                }
                else
                {
                    _itemInventory.Qty_Avail = value;
                }
            }
        }
        /// <summary>
        /// Cost of the Inventory
        /// </summary>
        public double GrossCost
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Grs_Cost;
                return _itemInventory.Grs_Cost;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Grs_Cost = value;
                }
                else
                {
                    _itemInventory.Grs_Cost = value;
                }
            }
        }
        /// <summary>
        /// Cost x Quantity
        /// </summary>
        public double NetCost
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Net_Cost;
                return _itemInventory.Net_Cost;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Net_Cost = value;
                }
                else
                {
                    _itemInventory.Net_Cost = value;
                }
            }
        }
        /// <summary>
        /// Markup Code (free text)
        /// </summary>
        public string PriceCode
        {
            get
            {
                if (_rollInventory != null)
                    return "";
                return _itemInventory.PriceCode;
            }
            set
            {
                if (_itemInventory != null)
                {
                    _itemInventory.PriceCode = value;
                }
            }
        }
        /// <summary>
        /// Freight Cost
        /// </summary>
        public double Freight
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Freight;
                return _itemInventory.Freight;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Freight = value;
                }
                else
                {
                    _itemInventory.Freight = value;
                }
            }
        }
        /// <summary>
        /// Freight Units
        /// </summary>
        public string FreightCode
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Frt_Code;
                return "";
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Frt_Code = value;
                }
            }
        }
        /// <summary>
        /// Received Invoice Date
        /// </summary>
        public Date InvoiceDate
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Inv_Date;
                return _itemInventory.Inv_Date;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Inv_Date = value;
                }
                else
                {
                    _itemInventory.Inv_Date = value;
                }
            }
        }
        /// <summary>
        /// Holds the project name or code.
        /// </summary>
        public string Sidemark
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Sidemark;
                return _itemInventory.Sidemark;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Sidemark = value;
                }
                else
                {
                    _itemInventory.Sidemark = value;
                }
            }
        }
        /// <summary>
        /// Received Date
        /// </summary>
        public Date DateReceived
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Date_Rcvd;
                return _itemInventory.Date_Rcvd;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Date_Rcvd = value;
                }
                else
                {
                    _itemInventory.Date_Rcvd = value;
                }
            }
        }
        /// <summary>
        /// Received Invoice Number
        /// </summary>
        public string InvoiceNumber
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Inv_Num;
                return _itemInventory.Inv_Num;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Inv_Num = value;
                }
                else
                {
                    _itemInventory.Inv_Num = value;
                }
            }
        }
        /// <summary>
        /// Roll Number of Roll Cut
        /// </summary>
        public string RollCut
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Roll_Cut;
                return "";
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Roll_Cut = value;
                }
            }
        }
        /// <summary>
        /// Fiber Type
        /// </summary>
        public int FiberType
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.FiberType;
                return _itemInventory.FiberType;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.FiberType = value;
                }
                else
                {
                    _itemInventory.FiberType = value;
                }
            }
        }
        /// <summary>
        /// Style Type (Fiber Type, Construction Type or Style Type)
        /// </summary>
        public int StyleType
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.StyleType;
                return 0;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.StyleType = value;
                }
            }
        }
        /// <summary>
        /// Country Of Origin
        /// </summary>
        public int CountryOfOrigin
        {
            get
            {
                if (_rollInventory != null)
                    return 0;
                return _itemInventory.CountryofOrigin;
            }
            set
            {
                if (_itemInventory != null)
                {
                    _itemInventory.CountryofOrigin = value;
                }
            }
        }
        /// <summary>
        /// Batch Number
        /// </summary>
        public int BatchNumber
        {
            get
            {
                if (_rollInventory != null)
                    return 0;
                return _itemInventory.BatchNum;
            }
            set { if (_itemInventory != null) { _itemInventory.BatchNum = value; } }
        }

        /// <summary>
        /// Not Used
        /// </summary>
        public string NotUsed2
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.NotUsed_2;
                return "";
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.NotUsed_2 = value;
                }
            }
        }
        /// <summary>
        /// Inventory Location
        /// </summary>
        public string Location
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Location;
                return _itemInventory.Location;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Location = value;
                }
                else
                {
                    _itemInventory.Location = value;
                }
            }
        }

        /// <summary>
        /// Full purchase order number. Derived from by PONumber
        /// </summary>
        public string FullPurchaseOrderNumber
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.PONumber;
                return _itemInventory.PONumber;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.PONumber = value;
                }
                else
                {
                    _itemInventory.PONumber = value;
                }
                // The split runs for both kinds after the inner record is updated, so both parts
                // always reflect the last full number set here.
                Tuple<string, int> po = PurOrder.DeformatPurchaseOrderNumber(value);
                PurchaseOrderNumber = po.Item1;
                PurchaseOrderLine = po.Item2;
            }
        }

        /// <summary>
        /// It is provided by the database but is not used directly. Abstracted away behind Full PO
        /// number.
        /// </summary>
        public string PurchaseOrderNumber { get; private set; }

        /// <summary>
        /// It is provided by the database but is not used directly. Abstracted away behind Full PO
        /// number.
        /// </summary>
        public int PurchaseOrderLine { get; private set; }

        /// <summary>
        /// Reservation. Deduct this from the Amt_Avail.
        /// </summary>
        public double SoftReserve
        {
            get { return _softReserveAmount; }
            internal set { }
        }
        /// <summary>
        /// Unit Price (Retail) for items
        /// </summary>
        public double UnitPrice
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Unit_Price;
                return _itemInventory.Unit_Price;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Unit_Price = value;
                }
                else
                {
                    _itemInventory.Unit_Price = value;
                }
            }
        }

        /// <summary>
        /// This is used with Items
        /// multiple item purchased per unit.
        /// </summary>
        public double BuyQuantity
        {
            get
            {
                if (_rollInventory != null)
                    return 0.0;
                return _itemInventory.BuyQty;
            }
            set { if (_itemInventory != null) { _itemInventory.BuyQty = value; } }
        }

        /// <summary>
        /// Item per unit (Quantity)
        /// </summary>
        public string BuyUnits
        {
            get
            {
                if (_rollInventory != null)
                    return "";
                return _itemInventory.BuyQtyUnit;
            }
            set { if (_itemInventory != null) { _itemInventory.BuyQtyUnit = value; } }
        }
        public int ColorType
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.ColorType;
                return 0;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.ColorType = value;
                }
            }
        }
        /// <summary>
        /// Construction Type
        /// </summary>
        public string Construction
        {
            get
            {
                if (_rollInventory != null)
                    return "";
                return _itemInventory.Construction;
            }
            set { if (_itemInventory != null) { _itemInventory.Construction = value; } }
        }
        /// <summary>
        /// Pile Weight
        /// </summary>
        public double PileWeight
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Weight;
                return 0.0;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Weight = value;
                }
            }
        }
        /// <summary>
        /// Pile Height
        /// </summary>
        public double PileHeight
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Pile;
                return 0.0;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Pile = value;
                }
            }
        }
        /// <summary>
        /// Toxicity Number
        /// </summary>
        public string ToxcityNumber
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.ToxicityNum;
                return "";
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.ToxicityNum = value;
                }
            }
        }
        /// <summary>
        /// Load Index
        /// </summary>
        public double Load
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Load;
                return _itemInventory.Load;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Load = value;
                }
                else
                {
                    _itemInventory.Load = value;
                }
            }
        }
        /// <summary>
        /// Comments
        /// </summary>
        public string Comments
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Comments;
                return _itemInventory.Comments;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Comments = value;
                }
                else
                {
                    _itemInventory.Comments = value;
                }
            }
        }
        /// <summary>
        /// Warehouse Store Number
        /// </summary>
        public int Store
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Store;
                return _itemInventory.Store;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Store = value;
                }
                else
                {
                    _itemInventory.Store = value;
                }
            }
        }
        /// <summary>
        /// Stock Flag
        /// </summary>
        public bool Stock
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Stock;
                return _itemInventory.Stock;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Stock = value;
                }
                else
                {
                    _itemInventory.Stock = value;
                }
            }
        }
        /// <summary>
        ///Enhanced Roll Retail Margin (Margin Marker)
        ///  If this is true, the ETC.ROLL will be generated when the receiving screen is closed.
        /// </summary>
        public bool ERRM
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.ERRM;
                return _itemInventory.ERRM;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.ERRM = value;
                }
                else
                {
                    _itemInventory.ERRM = value;
                }
            }
        }

        /// <summary>
        /// Serial Number -- This is not zenlavo serial number. This is like the manufactures serial number or 
        /// barcode
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.SerialNo;
                return _itemInventory.SerialNo;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.SerialNo = value;
                }
                else
                {
                    _itemInventory.SerialNo = value;
                }
            }
        }
        /// <summary>
        /// Link to the PriceListSeqNum (6.5) format which is used when adding new 
        /// items
        /// </summary>
        public int PriceListSeqNum
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.PriceListSeqNum;
                return _itemInventory.PriceListSeqNum;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.PriceListSeqNum = value;
                }
                else
                {
                    _itemInventory.PriceListSeqNum = value;
                }
            }
        }
        /// <summary>
        /// Used as link for color sku (6.5)
        /// </summary>
        public int ColorSeqNum
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.ColorSeqNum;
                return _itemInventory.ColorSeqNum;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.ColorSeqNum = value;
                }
                else
                {
                    _itemInventory.ColorSeqNum = value;
                }
            }
        }
        /// <summary>
        /// Tracking String (31 Chars)
        /// </summary>
        public string InsertedBy
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.InsertedBy;
                return _itemInventory.InsertedBy;
            }
            internal set { }
        }
        /// <summary>
        /// Tracking Date Time
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.InsertedDateTime;
                return _itemInventory.InsertedDateTime;
            }
            internal set { } 
        }
        /// <summary>
        /// Tracking String (8 Chars) 4.8 Limit
        /// </summary>
        public string LastChangedBy
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.LastChangedBy;
                return _itemInventory.LastChangedBy;
            }
            internal set { } 
        }
        /// <summary>
        /// Tracking Date Time
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.LastChangedDateTime;
                return _itemInventory.LastChangedDateTime;
            }
            internal set { } 
        }
        /// <summary>
        /// Source String (not used yet)
        /// </summary>
        public string Source
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Source;
                return _itemInventory.Source;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Source = value;
                }
                else
                {
                    _itemInventory.Source = value;
                }
            }
        }
        /// <summary>
        /// If true, then the AP is voided for this item
        /// </summary>
        public bool APVoided
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.AP_Voided;
                return _itemInventory.AP_Voided;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.AP_Voided = value;
                }
                else
                {
                    _itemInventory.AP_Voided = value;
                }
            }
        }
        /// <summary>
        /// user defined number
        /// </summary>
        public double UserNumber
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.UserReal1;
                return _itemInventory.UserReal1;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.UserReal1 = value;
                }
                else
                {
                    _itemInventory.UserReal1 = value;
                }
            }
        }
        /// <summary>
        /// Transaction date (not used?)
        /// </summary>
        public DateTime? TransactionDate
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Trans_Date;
                return _itemInventory.Trans_Date;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Trans_Date = value;
                }
                else
                {
                    _itemInventory.Trans_Date = value;
                }
            }
        }
        /// <summary>
        /// Use the Extended History table when recording history (>255 char comments)
        /// </summary>
        public bool UseExtendedHistory
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.UseExtendedHistory;
                return _itemInventory.UseExtendedHistory;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.UseExtendedHistory = value;
                }
                else
                {
                    _itemInventory.UseExtendedHistory = value;
                }
            }
        }
        /// <summary>
        /// Item Color for Rolley Goods
        /// </summary>
        public string Collection
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Collection;
                return _itemInventory.Collection;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Collection = value;
                }
                else
                {
                    _itemInventory.Collection = value;
                }
            }
        }
        /// <summary>
        /// Private Label Color for Rolley Goods
        /// </summary>
        public string PrivateCollection
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.PrivCollection;
                return _itemInventory.PrivCollection;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.PrivCollection = value;
                }
                else
                {
                    _itemInventory.PrivCollection = value;
                }
            }
        }
        /// <summary>
        /// If UseTotalValueEntered is true, this is the value of Qty_Rcvd
        /// </summary>
        public double InitialValue
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.InitalValue;
                return _itemInventory.InitalValue;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.InitalValue = value;
                }
                else
                {
                    _itemInventory.InitalValue = value;
                }
            }
        }
        /// <summary>
        /// True if the Inventory is New In-State; False if it's shipped in out of state
        /// </summary>
        public bool InState
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Instate;
                return _itemInventory.Instate;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Instate = value;
                }
                else
                {
                    _itemInventory.Instate = value;
                }
            }
        }
        /// <summary>
        /// More or less determines if the Received_Cost is used during receiving
        /// instead of Grs_Cost.
        /// </summary>
        public bool UseTotalValueEntered
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.UseTotalValueEntered;
                return _itemInventory.UseTotalValueEntered;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.UseTotalValueEntered = value;
                }
                else
                {
                    _itemInventory.UseTotalValueEntered = value;
                }
            }
        }
        /// <summary>
        /// Received by
        /// </summary>
        public string ReceivedBy
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.ReceivedBy;
                return _itemInventory.ReceivedBy;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.ReceivedBy = value;
                }
                else
                {
                    _itemInventory.ReceivedBy = value;
                }
            }
        }
        /// <summary>
        /// Value Entered during receiving for InitialValue and Received_Cost
        /// </summary>
        public double ReceivedCost
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.Received_Cost;
                return _itemInventory.Received_Cost;
            }
            set
            {
                if (_rollInventory != null)
                {
                    _rollInventory.Received_Cost = value;
                }
                else
                {
                    _itemInventory.Received_Cost = value;
                }
            }
        }
        /// <summary>
        /// The item or roll number associated with this SKU
        /// </summary>
        public string SKU_Item_Num
        {
            get { return _invSku.Item_Num; }
            set { _invSku.Item_Num = value; }
        }
        /// <summary>
        /// If this is 0, it's roll
        /// </summary>
        public int SKU_Seq_Num
        {
            get { return _invSku.Seq_Num; }
            private set { }
        }
        /// <summary>
        /// Identifier for the color of this item/roll
        /// </summary>
        public int SKU_ColorSeqNum
        {
            get { return _invSku.ColorSeqNum; }
            set { _invSku.ColorSeqNum = value; }
        }

        /// <summary>
        /// A label value that should identify the style and color of this item/roll.
        /// This is the label value of the SKU
        /// </summary>
        public string SKU
        {
            get { return _invSku.SKU; }
            set { _invSku.SKU = value; }
        }
        /// <summary>
        /// A label value that should identify the style and color of this item/roll for bar printing for receiveing
        /// This is the UPC value of the SKU
        /// </summary>
        public string UPC
        {
            get { return _invSku.UPC; }
            set { _invSku.UPC = value; }
        }
        /// <summary>
        /// The identifier of the PriceList that this SKU is associated with
        /// </summary>
        public int SKU_PricelistSeqNum
        {
            get { return _invSku.PricelistSeqNum; }
            set { _invSku.PricelistSeqNum = value; }
        }
        /// <summary>
        /// Maps to the FILE_XX.SEQ_NUM where FILE_XX is the specific EDI file in
        /// the EDI history
        /// </summary>
        public int File_SeqNum
        {
            get { return _invSku.File_SeqNum; }
            set { _invSku.File_SeqNum = value; }
        }
        /// <summary>
        /// EDI number of the roll supplier.
        /// </summary>
        public string SenderID
        {
            get { return _invSku.SenderID; }
            set { _invSku.SenderID = value; }
        }
        /// <summary>
        /// The EDI Qualifier for the SenderID
        /// </summary>
        public string IdQualifier
        {
            get { return _invSku.IdQualifier; }
            set { _invSku.IdQualifier = value; }
        }
        //Inv_SKU
        /// <summary>
        /// If provided on an EDI roll line or Sku, this identifies the period of time required to
        /// ship said SKU.
        /// </summary>
        public Date ReqShipDate
        {
            get { return _invSku.ReqShipDate; }
            set { _invSku.ReqShipDate = value; }
        }
        /// <summary>
        /// This value should not be populated by ZENLAVO unless this is part of an EDI inbound roll where this is a valid flag
        /// to determine where this roll or part of it comes from.
        /// </summary>
        public string Builder
        {
            get { return _invSku.Builder; }
            set { _invSku.Builder = value; }
        }
        /// <summary>
        /// This value should not be populated by ZENLAVO unless this is part of an EDI inbound roll where this is a valid flag
        /// to determine where this roll or part of it comes from.
        /// </summary>
        public string Subdivision
        {
            get { return _invSku.Subdivision; }
            set { _invSku.Subdivision = value; }
        }
        /// <summary>
        /// This value should not be populated by ZENLAVO unless this is part of an EDI inbound roll where this is a valid flag
        /// to determine where this roll or part of it comes from.
        /// </summary>
        public string Block
        {
            get { return _invSku.Block; }
            set { _invSku.Block = value; }
        }
        /// <summary>
        /// This value should not be populated by ZENLAVO unless this is part of an EDI inbound roll where this is a valid flag
        /// to determine where this roll or part of it comes from.
        /// </summary>
        public string Lot
        {
            get { return _invSku.Lot; }
            set { _invSku.Lot = value; }
        }
        /// <summary>
        /// This value should not be populated by ZENLAVO unless this is part of an EDI inbound roll where this is a valid flag
        /// to determine where this roll or part of it comes from.
        /// </summary>
        public string DyeLot
        {
            get { return _invSku.DyeLot; }
            set { _invSku.DyeLot = value; }
        }
        /// <summary>
        /// The minimum size of a roll cut of this SKU
        /// </summary>
        public double RollMin
        {
            get { return _invSku.RollMin; }
            set { _invSku.RollMin = value; }
        }
        /// <summary>
        /// The maximum size of a roll cut of this SKU
        /// </summary>
        public double RollMax
        {
            get { return _invSku.RollMax; }
            set { _invSku.RollMax = value; }
        }
        /// <summary>
        /// Not implemented.
        /// </summary>
        public double MaxPieces
        {
            get { return _invSku.MaxPieces; }
            set { _invSku.MaxPieces = value; }
        }
        /// <summary>
        /// V5 value
        /// </summary>
        public string FOBPoint
        {
            get { return _invSku.FOBPoint; }
            set { _invSku.FOBPoint = value; }
        }
        /// <summary>
        /// V5 value
        /// </summary>
        public string Manf_SKU
        {
            get { return _invSku.Manf_SKU; }
            set { _invSku.Manf_SKU = value; }
        }
        /// <summary>
        /// PO supplied roll order type
        /// Value is from RollOrderType flag.
        /// </summary>
        public RollFootToggleFlag RollOrderType
        {
            get { return _invSku.RollOrderType; }
            set { _invSku.RollOrderType = value; }
        }
        /// <summary>
        /// If true, then the rolls cut from this customer sale roll are
        /// required to have identical dye lots as the sale roll.
        /// </summary>
        public bool SameDLReq
        {
            get { return _invSku.SameDLReq; }
            set { _invSku.SameDLReq = value; }
        }
        /// <summary>
        /// The quantity of this roll in stock.
        /// </summary>
        public byte RollQty
        {
            get { return _invSku.RollQty; }
            set { _invSku.RollQty = value; }
        }
        /// <summary>
        /// Not sure what this is used for.
        /// </summary>
        public string Reserve_Num
        {
            get { return _invSku.Reserve_Num; }
            set { _invSku.Reserve_Num = value; }
        }
        /// <summary>
        /// V-5 
        /// Not sure what this is used for.
        /// </summary>
        public string ExtraSpace
        {
            get { return _invSku.ExtraSpace; }
            set { _invSku.ExtraSpace = value; }
        }
        /// <summary>
        /// Populated on an EDI purchase order to identify it as a promotion buy.
        /// If not populated by EDI, this is deprecated for the warehouse type flag.
        /// </summary>
        public string PromoBuy
        {
            get { return _invSku.PromoBuy; }
            set { _invSku.PromoBuy = value; }
        }
        /// <summary>
        /// V-5
        /// Not sure what this is used for.
        /// </summary>
        public string RollLimitCodes
        {
            get { return _invSku.RollLimitCodes; }
            set { _invSku.RollLimitCodes = value; }
        }
        /// <summary>
        /// V-5
        /// </summary>
        public string Rush
        {
            get { return _invSku.Rush; }
            set { _invSku.Rush = value; }
        }

        /// <summary>
        /// Tracking string
        /// </summary>
        public string SKU_InsertedBy
        {
            get { return _invSku.InsertedBy; }
            internal set { _invSku.InsertedBy = value; }
        }
        /// <summary>
        /// Tracking string
        /// </summary>
        public string SKU_LastChangedBy
        {
            get { return _invSku.LastChangedBy; }
            internal set { _invSku.LastChangedBy = value; }
        }

        /// <summary>
        /// Tracking DateTime
        /// </summary>
        public DateTime? SKU_InsertedDateTime
        {
            get { return _invSku.InsertedDateTime; }
            internal set { _invSku.InsertedDateTime = value; }
        }
        /// <summary>
        /// Tracking DateTime
        /// </summary>
        public DateTime? SKU_LastChangedDateTime
        {
            get { return _invSku.LastChangedDateTime; }
            internal set { _invSku.LastChangedDateTime = value; }
        }

        #endregion
        /// <summary>
        /// Determines if this Inventory object exists in the database
        /// </summary>
        public bool ExistsInDatabase
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.ExistsInDatabase;
                return _itemInventory.ExistsInDatabase;
            }
        }

        /// <summary>
        /// Determines if this Inventory object is an INSERT operation.
        /// If this returns False, then it will be an UPDATE instead.
        /// </summary>
        public bool IsInsert
        {
            get
            {
                if (_rollInventory != null)
                    return _rollInventory.IsInsert;
                return _itemInventory.IsInsert;
            }
        }


        #region Working Records
        /// <summary>
        /// Will be populated with the comments, if requested.
        /// </summary>
        public Zenlavo.Model.Common.CommentsBuffer Note { get; set; }

        /// <summary>
        /// The Attachment list object. will be populated with images, if requested.
        /// </summary>
        public List<Attachment> Attachments { get; private set; }

        /// <summary>
        /// The Inventory history list.  Will be populated with history, if requested.
        /// </summary>
        public List<InventoryHistory> History { get; private set; }
        #endregion

        #region Composite Data Access Methods

        /// <summary>
        /// Get a list of cuts that have been cut on the specified Roll_Num, and including the provided sequence number.
        /// </summary>
        /// <returns></returns>
        public List<AvailableLineCuts> GetAvailableCuts()
        {
            // Rolls look up cuts by roll number alone. Items also pass their sequence so that only
            // cuts from this sequence are returned.
            List<AvailableLineCuts> result;
            if (IsRollGoods)
            {
                result = AvailableLineCuts.Get(this.Roll_Item_Number);
            }
            else
            {
                result = AvailableLineCuts.Get(this.PrivateStyleItemNumber, this.ItemSeqNum);
            }
            return result;
        }

        /// <summary>
        /// Calls the save routine on the child types.
        /// </summary>
        /// <returns></returns>
        public OperationResponseList  Save(bool skipValidation)
        {
            // The operation is reported as Update or Insert according to whether the record exists
            // before any saving starts.
            var result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);

            // The inventory row is saved first. The SKU and note are written only if it succeeded,
            // so a failed row save never leaves an orphaned SKU or note.
            if (IsRollGoods)
            {
                result.AddResults(_rollInventory.Save(skipValidation));
            }
            else
            {
                result.AddResults(_itemInventory.Save(skipValidation));
            }
            if (!result.IsError)
            {
                result.AddResults(_invSku.Save(skipValidation));
            }

            // Comments are saved only when they were loaded or assigned. A null Note leaves stored
            // comments as they are.
            if (!result.IsError && Note != null)
            {
                result.AddResults(Note.Save(skipValidation));
            }
            return result;
        }

        /// <summary>
        /// Deletes the parent and child records from the database.
        /// </summary>
        /// <returns></returns>
        public OperationResponseList Delete(bool skipValidation)
        {
            // Delete follows the same order as Save: the inventory row first, then the SKU and
            // note only if no error has been recorded so far.
            var result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (IsRollGoods)
            {
                result.AddResults(_rollInventory.Delete(skipValidation));
            }
            else
            {
                result.AddResults(_itemInventory.Delete(skipValidation));
            }

            if (!result.IsError)
            {
                result.AddResults(_invSku.Delete(skipValidation));
            }
            // A null Note means comments were never loaded, so stored comments are not deleted
            // with the record.
            if (!result.IsError && Note != null)
            {
                result.AddResults(Note.Delete(skipValidation));
            }
            return result;
        }

        /// <summary>
        /// Refreah the contents of this object with the values from the database.
        /// </summary>
        /// <returns></returns>
        public bool Refresh()
        {
            // Reloads the inner record and the SKU, then the note and history when both
            // refreshes report success. The value returned is true only when the inner record, the
            // SKU and, when present, the note all reloaded.
            bool result = false;
            if (IsRollGoods)
            {
                result = _rollInventory.Refresh();
            }
            else
            {
                result = _itemInventory.Refresh();
            }
            result &= _invSku.Refresh();
            if (result)
            {
                if (Note != null)
                {
                    result &= Note.Refresh();
                }
                // History is reloaded on every successful refresh, even if it was not requested at
                // construction, so History is non-null afterward.
                History = InventoryHistory.Get(this);
            }

            return result;
        }
        /// <summary>
        /// Get an inventory based on the roll_num and optional itemsequnce number.
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="rollItemNumber"></param>
        /// <param name="itemSeqNum"></param>
        /// <param name="includeHistory"></param>
        /// <param name="includeComments"></param>
        /// <param name="includeAttachments"></param>
        /// <returns></returns>
        public static Inventory Get(string productCode, string rollItemNumber, int itemSeqNum = 0, bool includeHistory = false, bool includeComments = false, bool includeAttachments = false)
        {
            // Returns null when no row is found, so callers must check before use.
            Inventory result = null;

            // The product code alone decides which table is read. For roll goods itemSeqNum is
            // ignored and only the roll number is used.
            if (UnitQuantityConversionHelper.IsRollGoods(productCode))
            {
                RollInventory rinv = RollInventory.Get(rollItemNumber);
                if (rinv != null)
                {
                    result = new Inventory(rinv, includeHistory, includeComments, includeAttachments);
                }
            }
            else
            {
                ItemInventory iinv = ItemInventory.Get(rollItemNumber, itemSeqNum);
                if (iinv != null)
                {
                    result = new Inventory(iinv, includeHistory, includeComments, includeAttachments);
                }
            }
            return result;
        }
        /// <summary>
        /// Determines whether an inventory exists based on the roll_num and optional itemsequnce number.
        /// </summary>
        /// <param name="productCode"></param>
        /// <param name="rollItemNumber"></param>
        /// <param name="itemSeqNum"></param>
        /// <returns></returns>
        public static bool Exists(string productCode, string rollItemNumber, int itemSeqNum = 0)
        {
            bool result = false;
            // Uses the same roll-or-item rule as Get, so Exists and Get agree on which table holds
            // a given product code.
            if (UnitQuantityConversionHelper.IsRollGoods(productCode))
            {
                result = RollInventory.Exists(rollItemNumber);
            }
            else
            {
                result = ItemInventory.Exists(rollItemNumber, itemSeqNum);
            }
            return result;
        }
        /// <summary>
        /// Provides a Copy of the provided Inventory.  The result doesn't 
        /// exist in the database, has no comments, attachments, or history.
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        public static Inventory Copy(Inventory original)
        {
            // The copy wraps a fresh inner record, so it reports not in the database and has no
            // note, history or attachments. Its SKU is a new unsaved object unless a row already
            // exists for that number, in which case the constructor has loaded that one.
            Inventory inv = null;

            // The copy is the same kind as the original. Roll-only and item-only values are copied
            // only where the new record's kind has a field for them.
            if (original.IsRollGoods)
            {
                inv = new Inventory(new RollInventory());
            }
            else
            {
                inv = new Inventory(new ItemInventory());
            }

            // The number is set first so later SKU and sequence assignments apply to a record that
            // already carries its identity.
            inv.Roll_Item_Number = original.Roll_Item_Number;
            inv.ProductCode = original.ProductCode;
            inv.Units = original.Units;
            inv.Manufacturer = original.Manufacturer;
            inv.Supplier = original.Supplier;
            inv.PrivateSupplier = original.PrivateSupplier;
            inv.PrivateStyleItemNumber = original.PrivateStyleItemNumber;
            inv.Style = original.Style;
            inv.PrivateColorNumber = original.PrivateColorNumber;
            inv.PrivateColor = original.PrivateColor;
            // For items this also sets the new SKU's sequence. For rolls it leaves both at 0.
            inv.ItemSeqNum = original.ItemSeqNum;
            inv.Backing = original.Backing;
            inv.NotUsed1 = original.NotUsed1;
            inv.RollLadingNumber = original.RollLadingNumber;
            inv.DyeRunLot = original.DyeRunLot;
            inv.Quality = original.Quality;
            inv.Width = original.Width;
            inv.Length = original.Length;
            inv.QuantityLengthReceived = original.QuantityLengthReceived;
            inv.QuantityLengthUsed = original.QuantityLengthUsed;
            inv.QuantityLengthReserved = original.QuantityLengthReserved;
            // The stored amount is copied, not the getter's, which has the soft reserve taken off.
            inv.QuantityLengthAvailable = original._rollInventory != null ? original._rollInventory.Amt_Avail : original._itemInventory.Qty_Avail;
            inv.GrossCost = original.GrossCost;
            inv.NetCost = original.NetCost;
            inv.PriceCode = original.PriceCode;
            inv.Freight = original.Freight;
            inv.FreightCode = original.FreightCode;
            inv.InvoiceDate = original.InvoiceDate;
            inv.Sidemark = original.Sidemark;
            inv.DateReceived = original.DateReceived;
            inv.InvoiceNumber = original.InvoiceNumber;
            inv.RollCut = original.RollCut;
            inv.FiberType = original.FiberType;
            inv.StyleType = original.StyleType;
            inv.CountryOfOrigin = original.CountryOfOrigin;
            inv.BatchNumber = original.BatchNumber;
            inv.NotUsed2 = original.NotUsed2;
            inv.Location = original.Location;
            inv.SoftReserve = original.SoftReserve;
            inv.PrivateColor = original.PrivateColor;
            // This also sets the copy's split PO number and line from the full number.
            inv.FullPurchaseOrderNumber = original.FullPurchaseOrderNumber;
            inv.UnitPrice = original.UnitPrice;
            inv.BuyQuantity = original.BuyQuantity;
            inv.BuyUnits = original.BuyUnits;
            inv.ColorType = original.ColorType;
            inv.Construction = original.Construction;
            inv.PileWeight = original.PileWeight;
            inv.PileHeight = original.PileHeight;
            inv.ToxcityNumber = original.ToxcityNumber;
            inv.Load = original.Load;
            inv.Comments = original.Comments;
            inv.Store = original.Store;
            inv.Stock = original.Stock;
            inv.ERRM = original.ERRM;
            inv.SerialNumber = original.SerialNumber;
            inv.PriceListSeqNum = original.PriceListSeqNum;
            inv.ColorSeqNum = original.ColorSeqNum;
            inv.Source = original.Source;
            inv.APVoided = original.APVoided;
            inv.UserNumber = original.UserNumber;
            inv.TransactionDate = original.TransactionDate;
            inv.UseExtendedHistory = original.UseExtendedHistory;
            inv.Collection = original.Collection;
            inv.PrivateCollection = original.PrivateCollection;
            inv.InitialValue = original.InitialValue;
            inv.InState = original.InState;
            inv.UseTotalValueEntered = original.UseTotalValueEntered;
            inv.ReceivedBy = original.ReceivedBy;
            inv.ReceivedCost = original.ReceivedCost;
            inv.SKU = original.SKU;
            inv.UPC = original.UPC;
            inv.SenderID = original.SenderID;
            inv.IdQualifier = original.IdQualifier;
            inv.ReqShipDate = original.ReqShipDate;
            inv.Builder = original.Builder;
            inv.Subdivision = original.Subdivision;
            inv.Block = original.Block;
            inv.Lot = original.Lot;
            inv.DyeLot = original.DyeLot;
            inv.RollMin = original.RollMin;
            inv.RollMax = original.RollMax;
            inv.MaxPieces = original.MaxPieces;
            inv.FOBPoint = original.FOBPoint;
            inv.Manf_SKU = original.Manf_SKU;
            inv.RollOrderType = original.RollOrderType;
            inv.SameDLReq = original.SameDLReq;
            inv.RollQty = original.RollQty;
            inv.Reserve_Num = original.Reserve_Num;
            inv.PromoBuy = original.PromoBuy;
            inv.RollLimitCodes = original.RollLimitCodes;
            inv.Rush = original.Rush;
            // Assignments to the inner audit fields and to SKU_Seq_Num go through setters that
            // discard the value. The copy keeps the values its new records started with.
            inv.LastChangedBy = original.LastChangedBy;
            inv.LastChangedDateTime = original.LastChangedDateTime;
            // The SKU audit setters do store their values, so the copy carries the original SKU's
            // tracking stamps.
            inv.SKU_InsertedDateTime = original.SKU_InsertedDateTime;
            inv.SKU_LastChangedDateTime = original.SKU_LastChangedDateTime;
            inv.SKU_InsertedBy = original.SKU_InsertedBy;
            inv.InsertedBy = original.InsertedBy;
            inv.SKU_LastChangedBy = original.SKU_LastChangedBy;
            inv.InsertedDateTime = original.InsertedDateTime;
            inv.ExtraSpace = original.ExtraSpace;
            inv.SKU_Seq_Num = original.SKU_Seq_Num;
            inv.SKU_ColorSeqNum = original.SKU_ColorSeqNum;
            inv.SKU_Item_Num = original.SKU_Item_Num;
            inv.SKU_PricelistSeqNum = original.SKU_PricelistSeqNum;
            inv.PurchaseOrderNumber = original.PurchaseOrderNumber;
            return inv;
        }
        /// <summary>
        /// Returns the sum of inventory values (a) and on order values (b)
        /// </summary>
        /// <returns></returns>
        public static Tuple<double, double> GetInventoryMoneyTotals()
        {
            // Both totals start at 0.0, so a reader that returns no row still produces a (0, 0)
            // tuple.
            double a = 0.0;
            double b = 0.0;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The query returns one row with two columns. Column 0 is the value of received
                // stock and column 1 is the value still on open purchase orders. A row counts
                // toward stock value only when Date_Rcvd is not blank. For item rows the value is
                // Grs_Cost times (Qty_Avail + Qty_Resv). For roll rows the cost is divided by 9
                // and multiplied by the reserved-plus-available length times width. For example,
                // Grs_Cost 18, Amt_Avail 10, Amt_Resv 2 and width 12 give (18 / 9) * (12 * 12) =
                // 288. For purchase orders, only status O, B or P counts, as (AmtOrdered -
                // AmtRecevied) * QuotedPrice. For example, 100 ordered, 40 received at 3 each
                // gives 180.
                cmd.CommandText = " select " +
                    " (" +
                    "  select " +
                    " (" +
                    "  select Sum(case when[Date_Rcvd] <> '' Then[Grs_Cost] * ([Qty_Avail] + [Qty_Resv]) Else 0 End) Value " +
                    "from[ItemInventory]" +
                    "  )" +

                    "  +" +

                    "  (" +
                    "  select Sum(case when[Date_Rcvd] <> '' Then([Grs_Cost] / 9) * (([Amt_Avail] + [Amt_Resv]) * width) Else 0 End) Value " +
                    "from[RollInventory]" +
                    "  )" +
                    "  ) [Value]," +
                    "  (" +
                    "  Select Sum(Case When [Status] in ('O','B','P') Then ([AmtOrdered] - [AmtRecevied]) * [QuotedPrice] Else 0 End) From PurOrder" +
                    " ) [OnOrder] ";

                // The query always yields exactly one row, so the loop body runs once and a and b
                // hold that row's totals.
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // SUM over no qualifying rows yields NULL, so an empty table or no
                        // matching rows reads as 0.0 rather than throwing on GetDouble.
                        a = rdr.IsDBNull(0) ? 0.0 : rdr.GetDouble(0);
                        b = rdr.IsDBNull(1) ? 0.0 : rdr.GetDouble(1);
                        var test = DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations;
                    }
                }
            }
            return new Tuple<double, double>(a, b);
        }
        #endregion
    }
}
