using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// One view over either a roll history row or an item history row; exactly one of the two
    /// fields is set by each public constructor.
    /// </summary>
    public class InventoryHistory
    {
        private ItemHst _itemHistory;
        private RollHst _rollHistory;

        #region Constructors

        private InventoryHistory()
        {
            _itemHistory = null;
            _rollHistory = null;
            // Each public constructor sets the flag again after this, so the value here is only a
            // default.
            IsRollGoods = false;
        }

        public InventoryHistory(ItemHst itemHistory) : this()
        {
            _itemHistory = itemHistory;
            IsRollGoods = false;
        }

        public InventoryHistory(RollHst rollHistory) : this()
        {
            _rollHistory = rollHistory;
            IsRollGoods = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The roll side takes priority: when a roll record is present it is used and the item
        /// record is ignored.
        /// </summary>
        public int SeqNum { get { return _rollHistory != null ? _rollHistory.SeqNum : _itemHistory.SysID; } set { if (_rollHistory != null) { _rollHistory.SeqNum = value; } else { _itemHistory.SysID = value; } } }

        /// <summary>
        /// Boolean to indicate if this inventory is roll goods or not, if so it will be using the Roll_History table.
        ///  Otherwise it will use the ITEM_Hist table. 
        ///  NOTE: This flag can only be set in the constructor.  If set after, it will not change the item
        /// history to a roll history.
        /// </summary>
        public Boolean IsRollGoods { get; private set; }

        /// <summary>
        /// Get or set the Type of transaction
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string TransactionType { get { return _rollHistory != null ? _rollHistory.Status : _itemHistory.Trans_Type; } set { if (_rollHistory != null) { _rollHistory.Status = value; } else { _itemHistory.Trans_Type = value; } } }

        /// <summary>
        /// Get or set the Delivery Date
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public Date DeliveryDate { get { return _rollHistory != null ? _rollHistory.Del_Date : _itemHistory.Del_Date; } set { if (_rollHistory != null) { _rollHistory.Del_Date = value; } else { _itemHistory.Del_Date = value; } } }

        /// <summary>
        /// Get or set the Received date. THIS ISN'T APPLICABLE TO ITEM GOODS, only to roll goods
        /// </summary>
        public Date DateReceived { get { return _rollHistory != null ? _rollHistory.Date_Rcvd : null; } set { if (_rollHistory != null) { _rollHistory.Date_Rcvd = value; } } }

        /// <summary>
        /// Get or set the POSequence number
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.  THIS ISN'T APPLICABLE TO ROLL GOODS, only for item goods.
        /// </summary>
        public string PONumber { get { return _rollHistory != null ? "" : _itemHistory.PoNumber; } set { if (_itemHistory != null) { _itemHistory.PoNumber = value; } } }

        /// <summary>
        /// Get or set the BatchNumber
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public int BatchNumber { get { return _rollHistory != null ? 0 : _itemHistory.BatchNum; } set { if (_itemHistory != null) { _itemHistory.BatchNum = value; } } }

        /// <summary>
        /// Get or set the Invoice Number
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string InvoiceNumber
        {
            get
            {
                return _rollHistory != null ? _rollHistory.Inv_Num : _itemHistory.Inv_Number;
            }
            set
            {
                if (_rollHistory != null)
                {
                    _rollHistory.Inv_Num = value;
                }
                else
                {
                    _itemHistory.Inv_Number = value;
                }
            }
        }

        /// <summary>
        /// Get or set the Line Number for the invoice
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public Int16 LineNumber
        {
            get
            {
                return _rollHistory != null ? _rollHistory.Line_Num : _itemHistory.InvLineNum;
            }
            set
            {
                if (_rollHistory != null)
                {
                    _rollHistory.Line_Num = value;
                }
                else
                {
                    _itemHistory.InvLineNum = value;
                }
            }
        }

        /// <summary>
        /// Get or set the Roll/Item Number
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string RollItemNumber
        {
            get
            {
                return _rollHistory != null ? _rollHistory.Roll_Num : _itemHistory.Item_Num;
            }
            set
            {
                if (_rollHistory != null)
                {
                    _rollHistory.Roll_Num = value;
                }
                else
                {
                    _itemHistory.Item_Num = value;
                }
            }
        }

        /// <summary>
        /// Get or set the Item SeqNum
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.  This is not applicable to 
        ///  roll goods.
        /// </summary>
        public int ItemSeqNum { get { return _rollHistory != null ? 0 : _itemHistory.SeqNum; } set { if (_itemHistory != null) { _itemHistory.SeqNum = value; } } }

        /// <summary>
        /// Get or set the Job Name
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string JobName { get { return _rollHistory != null ? _rollHistory.Job_Name : ""; } set { if (_rollHistory != null) { _rollHistory.Job_Name = value; } } }

        /// <summary>
        /// Get or set the Customer Name
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string CustomerName { get { return _rollHistory != null ? _rollHistory.Cust_Name : ""; } set { if (_rollHistory != null) { _rollHistory.Cust_Name = value; } } }

        /// <summary>
        /// Get or set the Supplier External ID
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string Supplier { get { return _rollHistory != null ? "" : _itemHistory.Supplier; } set { if (_itemHistory != null) { _itemHistory.Supplier = value; } } }

        /// <summary>
        /// Get or set the Amount Length
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public double AmountLength { get { return _rollHistory != null ? _rollHistory.Amt_Used : _itemHistory.Qty; } set { if (_rollHistory != null) { _rollHistory.Amt_Used = value; } else { _itemHistory.Qty = value; } } }

        /// <summary>
        /// Get or set the Amount Length Available
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public double AmountLengthAvailable { get { return _rollHistory != null ? _rollHistory.Beg_Length - _rollHistory.Amt_Used : _itemHistory.Qty_Avail; } set { if (_rollHistory != null) { _rollHistory.Beg_Length = value + _rollHistory.Amt_Used; } else { _itemHistory.Qty_Avail = value; } } }

        /// <summary>
        /// Get or set the Customer Line Seq Number
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public int CustLineSeqNum { get { return _rollHistory != null ? _rollHistory.CustLineSeqNum : _itemHistory.CustLineSeqNum; } set { if (_rollHistory != null) { _rollHistory.CustLineSeqNum = value; } else { _itemHistory.CustLineSeqNum = value; } } }

        /// <summary>
        /// Get or set the Delivery Ticket Date
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public Date DeliveryTicketDate { get { return _rollHistory != null ? _rollHistory.DelTktDate : _itemHistory.DelTktDate; } set { if (_rollHistory != null) { _rollHistory.DelTktDate = value; } else { _itemHistory.DelTktDate = value; } } }

        /// <summary>
        /// Get or set the Remarks
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string Remarks { get { return _rollHistory != null ? _rollHistory.Remarks : _itemHistory.Remarks; } set { if (_rollHistory != null) { _rollHistory.Remarks = value; } else { _itemHistory.Remarks = value; } } }

        /// <summary>
        /// Get or set the Transaction Date
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public Date TransactionDate { get { return _rollHistory != null ? _rollHistory.Trans_Date : _itemHistory.Trans_Date; } set { if (_rollHistory != null) { _rollHistory.Trans_Date = value; } else { _itemHistory.Trans_Date = value; } } }

        /// <summary>
        /// Get or set the Gross Cost
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public double GrossCost { get { return _rollHistory != null ? _rollHistory.Grs_Cost : _itemHistory.Grs_Cost; } set { if (_rollHistory != null) { _rollHistory.Grs_Cost = value; } else { _itemHistory.Grs_Cost = value; } } }

        /// <summary>
        /// Get or set the Current Value
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.  This is not applicable to
        ///  roll goods.
        /// </summary>
        public double CurrentValue { get { return _rollHistory != null ? 0 : _itemHistory.CurrentValue; } set { if (_itemHistory != null) { _itemHistory.CurrentValue = value; } } }

        /// <summary>
        /// Get or set the AdjustmentID Value
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public int AdjustmentId { get { return _rollHistory != null ? _rollHistory.AdjustmentID : _itemHistory.AdjustmentID; } set { if (_rollHistory != null) { _rollHistory.AdjustmentID = value; } else { _itemHistory.AdjustmentID = value; } } }

        /// <summary>
        /// Get the InsertedBy value of this object
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string InsertedBy { get { return _rollHistory != null ? _rollHistory.InsertedBy : _itemHistory.InsertedBy; } }

        /// <summary>
        /// Get the InsertDateTime value of this object
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public DateTime? InsertedDateTime { get { return _rollHistory != null ? _rollHistory.InsertedDateTime : _itemHistory.InsertedDateTime; } }
        /// <summary>
        /// Get the LastChangedBy value of this object
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public string LastChangedBy { get { return _rollHistory != null ? _rollHistory.LastChangedBy : _itemHistory.LastChangedBy; } }

        /// <summary>
        /// Get the LastChangedDateTime value of this object
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public DateTime? LastChangedDateTime { get { return _rollHistory != null ? _rollHistory.LastChangedDateTime : _itemHistory.LastChangedDateTime; } }



        /// <summary>
        /// This flag indicates if the object exists in the database. 
        ///  NOTE: If the item or roll history object has not been
        ///  initialized, this will error.
        /// </summary>
        public Boolean ExistsInDatabase { get { return _rollHistory != null ? _rollHistory.ExistsInDatabase : _itemHistory.ExistsInDatabase; } }
        /// <summary>
        /// Flag to determine if this object will be inserted into the database
        /// or updated.  Compares the data in the main object to determine this.
        /// ExistsInDatabase cannot be used as it is never filled on a new composite
        /// for ease with working with the operation results.  If it existed in the
        /// database to start with the insertedBy would be the user which last modified it
        /// and we know that we don't want and update but an insert.
        /// </summary>
        public Boolean IsInsert { get { return _rollHistory != null ? _rollHistory.IsInsert : _itemHistory.IsInsert; } }

        /// <summary>
        /// Get the Inventory Type - Roll or ITem
        /// </summary>
        public InventoryType InventoryType { get { return _rollHistory != null ? ProdCode.InvType("01") : ProdCode.InvType("03"); } }

        /// <summary>
        /// Get the Beginning Length for this inventory
        /// </summary>
        public double BeginningLength { get { return _rollHistory != null ? _rollHistory.Beg_Length : _itemHistory.Qty; } }
        #endregion

        #region Methods
        /// <summary>
        /// Method to Save the object to the database, which ever type is currently set
        /// </summary>
        public OperationResponseList Save(Boolean skipValidation)
        {
            OperationResponseList retVal = null;

            // These methods branch on IsRollGoods while the properties branch on which field is
            // null; both agree only because each constructor sets both together.
            if (IsRollGoods)
            {
                retVal = _rollHistory.Save(skipValidation);
            }
            else
            {
                retVal = _itemHistory.Save(skipValidation);
            }
            return retVal;
        }
        /// <summary>
        /// Method to delete the current history object, which ever type is currently set
        /// </summary>
        public OperationResponseList Delete(Boolean skipValidation)
        {
            OperationResponseList retVal = null;
            if (IsRollGoods)
            {
                retVal = _rollHistory.Delete(skipValidation);
            }
            else
            {
                retVal = _itemHistory.Delete(skipValidation);
            }
            return retVal;
        }

        public Boolean Refresh()
        {
            Boolean retVal = false;
            if (IsRollGoods)
            {
                retVal = _rollHistory.Refresh();
            }
            else
            {
                retVal = _itemHistory.Refresh();
            }
            return retVal;
        }

        public static List<InventoryHistory> Get(Inventory inventory)
        {
            List<InventoryHistory> retval = new List<InventoryHistory>();
            // A null inventory gives an empty list, not null.
            if (inventory != null)
            {
                if (inventory.IsRollGoods)
                {
                    foreach (RollHst rollHst in RollHst.Get(inventory.Roll_Item_Number))
                    {
                        retval.Add(new InventoryHistory(rollHst));
                    }
                }
                else
                {
                    // Item history is looked up by the private style item number together with the
                    // item sequence number; roll history by the roll number alone.
                    foreach (ItemHst itemHst in ItemHst.Get(inventory.PrivateStyleItemNumber, inventory.ItemSeqNum))
                    {
                        retval.Add(new InventoryHistory(itemHst));
                    }
                }
            }
            return retval;
        }

        #endregion

    }
}
