/*
 * Wraps one invoice detail record (ECInvoiceD) together with its match records (ECInvoice_Match)
 * and an in-memory list of inventory costing rows, exposing the record's columns as pass-through
 * properties. Constructors either accept a record or load one by sequence number, and then Init
 * fills the match list, querying only when the record already has a non-zero Seq_Num. Save writes
 * the record first and then each match inside one transaction, stamping every match with the
 * record's Seq_Num so that matches of a newly inserted line point at its new key. Delete and
 * Refresh walk the same record-then-matches pair, and the static List reads every line for one
 * header and wraps each one. Costing rows and their total exist only in memory and are not written
 * by Save.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using Zenlavo.Model.GridDataSources;

namespace Zenlavo.Model.Composite
{
    public class ECInvoiceDetail : AbstractCompositeModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECInvoiceDetail).FullName);
		/// <summary>
		/// The underlying detail record. Every pass-through property reads and writes it directly,
		/// so it must be non-null once construction finishes, which Init ensures.
		/// </summary>
		private ECInvoiceD _line;
		/// <summary>
		/// Match records for this line. Init fills it, and it stays null only during construction
		/// unless a caller assigns null through the Matches setter.
		/// </summary>
		private List<ECInvoice_Match> _matches;
		/// <summary>
		/// Inventory rows used for costing. The list starts null and is created on first use by
		/// AddInventoryDatarowCosting; nothing here loads or saves it.
		/// </summary>
		private List<InventoryDataRow> _costingMatchs;
		/// <summary>
		/// Set only by callers through CostingMatchTotal; nothing in this class computes it from
		/// CostingMatches.
		/// </summary>
		private double _costingMatchTotal;

        public ECInvoiceD DetailObject { get { return _line; } }

		public string Detail { get { return _line.Detail; } set { _line.Detail = value; } }
		public string POLine_Num { get { return _line.POLine_Num; } set { _line.POLine_Num = value; } }
		public double Qty { get { return _line.Qty; } set { _line.Qty = value; } }
		public string UOM { get { return _line.UOM; } set { _line.UOM = value; } }
		public double Unit_Price { get { return _line.Unit_Price; } set { _line.Unit_Price = value; } }
		public string SuppStyleNum { get { return _line.SuppStyleNum; } set { _line.SuppStyleNum = value; } }
		public string SuppStyleName { get { return _line.SuppStyleName; } set { _line.SuppStyleName = value; } }
		public string SuppColorNum { get { return _line.SuppColorNum; } set { _line.SuppColorNum = value; } }
		public string SuppColorName { get { return _line.SuppColorName; } set { _line.SuppColorName = value; } }
		public string Store_ItemNum { get { return _line.Store_ItemNum; } set { _line.Store_ItemNum = value; } }
		public double Length { get { return _line.Length; } set { _line.Length = value; } }
		public double Width { get { return _line.Width; } set { _line.Width = value; } }
		public string UOM_Roll { get { return _line.UOM_Roll; } set { _line.UOM_Roll = value; } }
		public string UPC { get { return _line.UPC; } set { _line.UPC = value; } }
		public double Rebate_Amt { get { return _line.Rebate_Amt; } set { _line.Rebate_Amt = value; } }
		public double Rebate_Perc { get { return _line.Rebate_Perc; } set { _line.Rebate_Perc = value; } }
		public double Margin_Amt { get { return _line.Margin_Amt; } set { _line.Margin_Amt = value; } }
		public double Margin_Perc { get { return _line.Margin_Perc; } set { _line.Margin_Perc = value; } }
		public string Sales_Rep { get { return _line.Sales_Rep; } set { _line.Sales_Rep = value; } }
		public string Resv_Num { get { return _line.Resv_Num; } set { _line.Resv_Num = value; } }
		public string SideMark { get { return _line.SideMark; } set { _line.SideMark = value; } }
		public string Manf { get { return _line.Manf; } set { _line.Manf = value; } }
		public string SuppRoll_Num { get { return _line.SuppRoll_Num; } set { _line.SuppRoll_Num = value; } }
		public string Dye_Lot { get { return _line.Dye_Lot; } set { _line.Dye_Lot = value; } }
		public string Prod_Type { get { return _line.Prod_Type; } set { _line.Prod_Type = value; } }
		public string Item_Desc { get { return _line.Item_Desc; } set { _line.Item_Desc = value; } }
		public string SCAC { get { return _line.SCAC; } set { _line.SCAC = value; } }
		public string Carrier_Name { get { return _line.Carrier_Name; } set { _line.Carrier_Name = value; } }
		public string BOL_Num { get { return _line.BOL_Num; } set { _line.BOL_Num = value; } }
		public string Add_Item_Info { get { return _line.Add_Item_Info; } set { _line.Add_Item_Info = value; } }
		public double Ship_Charge { get { return _line.Ship_Charge; } set { _line.Ship_Charge = value; } }
		public double Delivery_Charge { get { return _line.Delivery_Charge; } set { _line.Delivery_Charge = value; } }
		public double Sales_Material { get { return _line.Sales_Material; } set { _line.Sales_Material = value; } }
		public double Cutting_Charge { get { return _line.Cutting_Charge; } set { _line.Cutting_Charge = value; } }
		public double Material_Charge { get { return _line.Material_Charge; } set { _line.Material_Charge = value; } }
		public double Labor_Charge { get { return _line.Labor_Charge; } set { _line.Labor_Charge = value; } }
		public double Pallet_Charge { get { return _line.Pallet_Charge; } set { _line.Pallet_Charge = value; } }
		public double Discount { get { return _line.Discount; } set { _line.Discount = value; } }
		public double Misc_Charge { get { return _line.Misc_Charge; } set { _line.Misc_Charge = value; } }
		public int Header_Seq_Num { get { return _line.Header_Seq_Num; } set { _line.Header_Seq_Num = value; } }
		public int Seq_Num { get { return _line.Seq_Num; } set { _line.Seq_Num = value; } }
		public string Status { get { return _line.Status; } set { _line.Status = value; } }
		public string Matched_PO_Num { get { return _line.Matched_PO_Num; } set { _line.Matched_PO_Num = value; } }
		public int Matched_PO_Line { get { return _line.Matched_PO_Line; } set { _line.Matched_PO_Line = value; } }
		public double Paid_Unit_Price { get { return _line.Paid_Unit_Price; } set { _line.Paid_Unit_Price = value; } }
		public double Paid_Qty { get { return _line.Paid_Qty; } set { _line.Paid_Qty = value; } }
		public string Detail_Note { get { return _line.Detail_Note; } set { _line.Detail_Note = value; } }
		public string SKU { get { return _line.SKU; } set { _line.SKU = value; } }
		public string Filler { get { return _line.Filler; } set { _line.Filler = value; } }
		public string Add_SideMark { get { return _line.Add_SideMark; } set { _line.Add_SideMark = value; } }
		public string InsertedBy { get { return _line.InsertedBy; } set { _line.InsertedBy = value; } }
		public DateTime? InsertedDateTime { get { return _line.InsertedDateTime; } set { _line.InsertedDateTime = value; } }
		public string LastChangedBy { get { return _line.LastChangedBy; } set { _line.LastChangedBy = value; } }
		public DateTime? LastChangedDateTime { get { return _line.LastChangedDateTime; } set { _line.LastChangedDateTime = value; } }
		public double Recycle_Charge { get { return _line.Recycle_Charge; } set { _line.Recycle_Charge = value; } }
		public List<ECInvoice_Match> Matches { get { return _matches; } set { _matches = value; } }
		public List<InventoryDataRow> CostingMatches { get { return _costingMatchs; } set { _costingMatchs = value; } }
		public double CostingMatchTotal { get { return _costingMatchTotal; } set { _costingMatchTotal = value; } }
		/// <summary>
		/// Qty times Unit_Price plus the shipping, delivery, sales material, cutting, material,
		/// labor, pallet and misc charges, minus Discount, rounded to two places; Recycle_Charge is
		/// not part of the sum. Example: Qty 10, Unit_Price 2.5, Ship_Charge 5, Discount 1 and all
		/// other charges 0 gives 25 + 5 - 1 = 29.
		/// </summary>
		public double LineTotal { get { return MathHelper.Round(_line.Qty*_line.Unit_Price + _line.Ship_Charge + _line.Delivery_Charge + _line.Sales_Material + _line.Cutting_Charge + _line.Material_Charge + _line.Labor_Charge + _line.Pallet_Charge - _line.Discount + _line.Misc_Charge, 2); } }
		
        public override string DefaultFriendlyName
        {
            get { return "ECInvoiceDetail"; }
        }

        public override string DefaultFriendlyIdentity
        {
            get 
            {
                // The sequence number, which is 0 for a line that has not been inserted.
                return Seq_Num.ToString();
            }
        }

        #region Constructors

        /// <summary>
        /// The public constructors chain here to clear every field, then set _line and call Init.
        /// </summary>
        private ECInvoiceDetail()
        {
            _line = null;
            _matches = null;
            _costingMatchs = null;
            _costingMatchTotal = 0;
        }

        public ECInvoiceDetail(ECInvoiceD inDetail)
			: this()
        {
            // inDetail may be null; Init then substitutes a new empty record.
            _line = inDetail;
            Init();
        }

        public ECInvoiceDetail(int inSeqNum) 
			: this()
        {
            // If Get returns null, Init substitutes a new empty record, so the wrapper always
            // holds one.
            _line = ECInvoiceD.Get(inSeqNum);
            Init(); 
        }

        /// <summary>
        /// Must run after _line is assigned. The null check comes first because Seq_Num reads
        /// through _line. A Seq_Num of 0 means the line is unsaved, so an empty match list is used
        /// instead of calling GetForDetail.
        /// </summary>
        private void Init()
        {
            if (_line == null)
            {
                _line = new ECInvoiceD();
            }
            if (Seq_Num == 0)
            {
                _matches = new List<ECInvoice_Match>();
            }
            else
            {
                _matches = ECInvoice_Match.GetForDetail(Seq_Num);
            }
        }
        #endregion

        #region Statics

        public static ECInvoiceDetail Get(ECInvoiceD inDetail)
        {
            return new ECInvoiceDetail(inDetail); 
        }

        public static ECInvoiceDetail Get(int inSeqNum)
        {
            return new ECInvoiceDetail(inSeqNum);
        }

        /// <summary>
        /// Appends a header filter to ECInvoiceD.BASE_QUERY and wraps each returned row; each
        /// wrapped line runs Init, which calls ECInvoice_Match.GetForDetail for every row with a
        /// non-zero Seq_Num. Any exception is logged and the lines read so far are returned, so a
        /// failure yields a partial or empty list rather than an exception.
        /// </summary>
        public static List<ECInvoiceDetail> List(int inHeaderSeqNum)
        {
            List<ECInvoiceDetail> output = new List<ECInvoiceDetail>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {

                    command.CommandText = ECInvoiceD.BASE_QUERY;
                    command.CommandText += " WHERE Header_Seq_Num = @HeaderSeqNum";
                    SqlHelper.AddWithValue(command, "@HeaderSeqNum", inHeaderSeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ECInvoiceD record = new ECInvoiceD(reader);
                            ECInvoiceDetail detail = new ECInvoiceDetail(record);
                            output.Add(detail);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
            }

            return output;
        }


        /// <summary>
        /// Linear search of Matches by each match's own Seq_Num, not by Detail_SeqNum. Returns the
        /// first hit, or null when none matches.
        /// </summary>
        public ECInvoice_Match GetMatchByPrimarySeqNum(int inSeqNum)
        {
            ECInvoice_Match result = null;
            foreach (ECInvoice_Match match in this.Matches)
            {
                if (match.Seq_Num == inSeqNum)
                {
                    result = match;
                    break;
                }
            }

            return result;
        }

        #endregion

        #region Persistence

        #region ExistsInDatabase

        public override bool ExistsInDatabase
        {
            get 
            {
                // A missing record counts as not stored instead of throwing.
                return _line != null ? _line.ExistsInDatabase : false;
            }
        }
        #endregion

        #region IsInsert

        public override bool IsInsert 
        {
            get
            {
                // A zero Seq_Num on the record counts as not yet inserted.
                return (_line.Seq_Num == 0);
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Deletes the line record before its matches, with no transaction opened here. The match
        /// deletes run even when the line delete reported errors, and all results are gathered in
        /// one response.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            response.AddResults(_line.Delete(skipValidation));

            if (Matches != null)
            {
                foreach (ECInvoice_Match match in Matches)
                {
                    response.AddResults(match.Delete(skipValidation));
                }
            }

            return response;
        }

        #endregion
        #region Refresh

        /// <summary>
        /// Returns true only when the record and every match refresh successfully. Because &amp;=
        /// does not short-circuit, every match is still refreshed after an earlier failure.
        /// </summary>
        public override bool Refresh()
        {
            bool output = true;

            output &= _line.Refresh();

            if (Matches != null)
            {
                foreach (ECInvoice_Match match in Matches)
                {
                    output &= match.Refresh();
                }
            }
            return output;
        }

        #endregion
        #region Save

        /// <summary>
        /// Chooses Insert or Update from ExistsInDatabase and records that choice in the response.
        /// No validator is run here before the check on response.IsError.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation)
        {
            ModelOperation operation;
            if (this.ExistsInDatabase == false)
            {
                operation = ModelOperation.Insert;
            }
            else
            {
                operation = ModelOperation.Update;
            }

            OperationResponseList response = new OperationResponseList(operation, skipValidation, this);
            if (response.IsError == false)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {

                    // The line is saved before its matches because each match takes the line's
                    // Seq_Num, which a new line only has after its insert.
                    DbLogon.BeginTransation(command);
                    response.AddResults(_line.Save(skipValidation));
                    if (Matches != null)
                    {
                        foreach (ECInvoice_Match match in Matches)
                        {
                            // Re-points each match at this line, so a new line's key reaches its
                            // matches before they are saved.
                            match.Detail_SeqNum = _line.Seq_Num;
                            response.AddResults(match.Save(skipValidation));
                        }
                    }
                    try
                    {
                        // Commits only when neither the line save nor any match save reported an
                        // error; otherwise everything is rolled back.
                        if (response.IsError == false)
                        {
                            DbLogon.Commit(command);
                        }
                        else
                        {
                            DbLogon.RollBack(command);
                        }
                    }
                    catch (Exception exc)
                    {
                        // Only commit and rollback failures are caught here. They are logged,
                        // added to the response and followed by a rollback attempt, while an
                        // exception thrown by a save call propagates to the caller.
                        LOG.Error(exc);
                        response.AddResult("Save", exc);
                        DbLogon.RollBack(command);
                    }
                }
            }
            return response;
        }

        #endregion

        #endregion

        #region Inherits

        public override string ToString()
        {
            return Seq_Num.ToString();
        }

        public override bool Equals(object obj)
        {
            // Equality compares Seq_Num only, so any two unsaved lines, both with Seq_Num 0,
            // compare equal.
            return (obj != null && obj is ECInvoiceDetail && ((ECInvoiceDetail)obj).Seq_Num == Seq_Num);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        #endregion

        /// <summary>
        /// Appends every given row to CostingMatches and creates the list on first use. Duplicates
        /// are not filtered, and CostingMatchTotal is left unchanged.
        /// </summary>
        public void AddInventoryDatarowCosting(List<InventoryDataRow> inventorys)
        {
            if (this._costingMatchs == null)
            {
                this.CostingMatches = new List<InventoryDataRow>();
            }
            foreach (InventoryDataRow row in inventorys)
            {
                this.CostingMatches.Add(row);
            }
        }

    }
}
