/*
 * Maps one row of the [dbo].[ProdCost] table to an object that reads, saves and deletes that row
 * itself. Each column has a public property and a private backing field. Init fills both from a
 * reader in BASE_QUERY's column order, and Save compares them to send an UPDATE that sets only the
 * changed columns, or an INSERT when SeqNum is 0. On both paths PreSave runs before validation and
 * adjusts dates and flags, and a successful write ends with Refresh so the backing fields match
 * the stored row again. Static methods load instances by SeqNum or by price list, and
 * GetForPriceListSeqNum then uses GetActive and SetActive to mark in memory which rows count as
 * current for their cost type.
 */
using NLog;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Model.Query;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
    ///<summary>
    /// This object represents the properties and methods of a ProdCost.
    ///</summary>
    public class ProdCost
        : AbstractModel
    {
        #region Cached Values

        /// <summary>
        /// Each backing field holds its column's value as last set by Init, a constructor or
        /// Delete. Save compares it with the matching property to decide which columns an UPDATE
        /// sets, and ResetFromCached copies it back. Setting a property alone creates a pending
        /// change; setting both the property and its field creates none.
        /// </summary>
        private int _seqNum;
        private int _priceListSeqNum;
        private int _colorSeqNum;
        private byte _costType;
        private double _cost;
        private double _minQty;
        private Types.Date _dateFrom;
        private Types.Date _dateTo;
        private string _packageType;
        private string _packageUOM;
        private int _storeCode;
        private bool _active;
        private string _comment;
        private DateTime? _insertDateTime;
        private DateTime? _modifyDateTime;
        private double _packageQTY;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private bool _xUseThisCost;
        private int _deleted;
        private string _lastModifiedBy;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an unsaved instance: SeqNum 0 makes ExistsInDatabase false, so the first Save
        /// inserts. Each property and its field get the same default, so a fresh object starts with
        /// no pending changes; strings start empty, and the nullable dates and both Types.Date
        /// values start null.
        /// </summary>
        public ProdCost()
            : base()
        {
            _seqNum = SeqNum = 0;
            _priceListSeqNum = PriceListSeqNum = 0;
            _colorSeqNum = ColorSeqNum = 0;
            _costType = CostType = (byte)0;
            // 0l is a long literal that is implicitly converted to the double 0.0; MinQty and
            // PackageQTY use the same form.
            _cost = Cost = 0l;
            _minQty = MinQty = 0l;
            _dateFrom = DateFrom = null;
            _dateTo = DateTo = null;
            _packageType = PackageType = "";
            _packageUOM = PackageUOM = "";
            _storeCode = StoreCode = 0;
            _active = Active = false;
            _comment = Comment = "";
            _insertDateTime = InsertDateTime = null;
            _modifyDateTime = ModifyDateTime = null;
            _packageQTY = PackageQTY = 0l;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            _xUseThisCost = XUseThisCost = false;
            _deleted = Deleted = 0;
            _lastModifiedBy = LastModifiedBy = "";

            // virtual method for derived classes to fill in their defaults
            AddOnInit(true);
        }

        // This used for cloning purposes
        public ProdCost(ProdCost prodcost, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from the parameterless constructor, and
            // AddOnInit(false) is not reached; only the AddOnInit(true) call made through this()
            // has run.
            if (prodcost == null) return;

            // With clearPrimaryKey left true, SeqNum stays 0, so the copy counts as new and its
            // Save inserts another row with the copied values. Passing false keeps the source's
            // SeqNum, so the copy updates the same row and compares equal to the source.
            if (!clearPrimaryKey) SeqNum = _seqNum = prodcost.SeqNum;

            // Each value goes into both the property and the field, so the copy starts with no
            // pending changes; with the key kept, an immediate Save finds nothing to put in the
            // UPDATE. The audit values are copied too, including the LastChangedDateTime that Save
            // tests in its WHERE clause.
            PriceListSeqNum = _priceListSeqNum = prodcost.PriceListSeqNum;
            ColorSeqNum = _colorSeqNum = prodcost.ColorSeqNum;
            CostType = _costType = prodcost.CostType;
            Cost = _cost = prodcost.Cost;
            MinQty = _minQty = prodcost.MinQty;
            DateFrom = _dateFrom = prodcost.DateFrom;
            DateTo = _dateTo = prodcost.DateTo;
            PackageType = _packageType = prodcost.PackageType;
            PackageUOM = _packageUOM = prodcost.PackageUOM;
            StoreCode = _storeCode = prodcost.StoreCode;
            Active = _active = prodcost.Active;
            Comment = _comment = prodcost.Comment;
            InsertDateTime = _insertDateTime = prodcost.InsertDateTime;
            ModifyDateTime = _modifyDateTime = prodcost.ModifyDateTime;
            PackageQTY = _packageQTY = prodcost.PackageQTY;
            InsertedBy = _insertedBy = prodcost.InsertedBy;
            InsertedDateTime = _insertedDateTime = prodcost.InsertedDateTime;
            LastChangedBy = _lastChangedBy = prodcost.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = prodcost.LastChangedDateTime;
            XUseThisCost = _xUseThisCost = prodcost.XUseThisCost;
            Deleted = _deleted = prodcost.Deleted;
            LastModifiedBy = _lastModifiedBy = prodcost.LastModifiedBy;

            // virtual method for derived classes to fill in their defaults
            AddOnInit(false);
        }

        /// <summary>
        /// Used for each row read by Get, Get(List) and GetForPriceListSeqNum. Defaults are applied
        /// first and then overwritten from the reader's current row, so the caller must already
        /// have called Read and the columns must be in BASE_QUERY order.
        /// </summary>
        internal ProdCost(SqlDataReader rs)
            : this()
        {
            Init(rs);
            // virtual method for derived classes to fill in their defaults
            AddOnInit(false);
        }

        // This method retrieves the database information from
        // the passed in SqlDataReader Object
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 22 follow BASE_QUERY's column order exactly; adding, removing or
            // reordering a column there means changing every index here. Setting both the property
            // and the field marks the object as matching the database, and that is how Refresh
            // clears pending edits.
            SeqNum = _seqNum = rs.GetInt32(0);
            PriceListSeqNum = _priceListSeqNum = rs.GetInt32(1);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
            // GetByte is used, so the CostType column must come back as a byte-sized type or the
            // read throws.
            CostType = _costType = rs.GetByte(3);
            Cost = _cost = rs.GetDouble(4);
            MinQty = _minQty = rs.GetDouble(5);
            // DateFrom and DateTo are read as text and parsed by Types.Date.DateFromString.
            // GetString, like GetInt32, throws on a database NULL, so these columns must hold
            // values; only the four nullable date columns go through SqlHelper.GetNullableDate.
            DateFrom = _dateFrom = Types.Date.DateFromString(rs.GetString(6));
            DateTo = _dateTo = Types.Date.DateFromString(rs.GetString(7));
            PackageType = _packageType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            PackageUOM = _packageUOM = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
            StoreCode = _storeCode = rs.GetInt32(10);
            // Active and XUseThisCost are stored as bytes and turned into bool by ConvertType,
            // with false as the fallback value.
            Active = _active = Utilities.ConvertType<bool>(rs.GetByte(11), false);
            Comment = _comment = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            InsertDateTime = _insertDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 13);
            ModifyDateTime = _modifyDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 14);
            PackageQTY = _packageQTY = rs.GetDouble(15);
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 17);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));
            LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 19);
            XUseThisCost = _xUseThisCost = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            Deleted = _deleted = rs.GetInt32(21);
            LastModifiedBy = _lastModifiedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22));
        }

        /// <summary>
        /// Copies every editable value from another instance into the properties only, leaving
        /// SeqNum and all backing fields as they were. The merged values therefore become pending
        /// changes, and a later Save writes just those that differ from what this object last
        /// loaded. AddOnInit(false) runs even when the argument is null, and in that case nothing
        /// else changes.
        /// </summary>
        public void Merge(ProdCost prodcost)
        {
            if (prodcost != null)
            {
                PriceListSeqNum = prodcost.PriceListSeqNum;
                ColorSeqNum = prodcost.ColorSeqNum;
                CostType = prodcost.CostType;
                Cost = prodcost.Cost;
                MinQty = prodcost.MinQty;
                DateFrom = prodcost.DateFrom;
                DateTo = prodcost.DateTo;
                PackageType = prodcost.PackageType;
                PackageUOM = prodcost.PackageUOM;
                StoreCode = prodcost.StoreCode;
                Active = prodcost.Active;
                Comment = prodcost.Comment;
                InsertDateTime = prodcost.InsertDateTime;
                ModifyDateTime = prodcost.ModifyDateTime;
                PackageQTY = prodcost.PackageQTY;
                // InsertedBy, InsertedDateTime and LastChangedBy are copied here, but Save never
                // writes them. LastChangedDateTime is copied too and feeds the test in Save's
                // WHERE clause, so merging from an instance read at another time changes which
                // stored value that test expects.
                InsertedBy = prodcost.InsertedBy;
                InsertedDateTime = prodcost.InsertedDateTime;
                LastChangedBy = prodcost.LastChangedBy;
                LastChangedDateTime = prodcost.LastChangedDateTime;
                XUseThisCost = prodcost.XUseThisCost;
                Deleted = prodcost.Deleted;
                LastModifiedBy = prodcost.LastModifiedBy;
            }

            AddOnInit(false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// SeqNum is the row key, and 0 means not stored yet. It is set from the reader or from the
        /// insert's identity in Save, and Delete clears it; outside this assembly it is read-only.
        /// </summary>
        public int SeqNum { get; internal set; }
        
        public int PriceListSeqNum { get; set; }
        
        public int ColorSeqNum { get; set; }
        
        public byte CostType { get; set; }
        
        public double Cost { get; set; }
        
        public double MinQty { get; set; }
        
        public Types.Date DateFrom { get; set; }
        
        public Types.Date DateTo { get; set; }
        
        public string PackageType { get; set; }
        
        public string PackageUOM { get; set; }
        
        public int StoreCode { get; set; }
        
        public bool Active { get; set; }
        
        public string Comment { get; set; }
        
        public DateTime? InsertDateTime { get; set; }
        
        public DateTime? ModifyDateTime { get; set; }
        
        public double PackageQTY { get; set; }
        
        /// <summary>
        /// These four audit properties with internal setters are filled from the database through
        /// Init and copied by the clone constructor and Merge. Save's INSERT and UPDATE never
        /// include them, so values set in code are not stored.
        /// </summary>
        public string InsertedBy { get; internal set; }
        
        public DateTime? InsertedDateTime { get; internal set; }
        
        public string LastChangedBy { get; internal set; }
        
        public DateTime? LastChangedDateTime { get; internal set; }
        
        public bool XUseThisCost { get; set; }
        
        /// <summary>
        /// Deleted is an int flag. DeletedBool maps 1 to true and every other value to false, and
        /// GetForPriceListSeqNum and GetActive both filter on its exact value.
        /// </summary>
        public int Deleted { get; set; }
        
        public string LastModifiedBy { get; set; }
        

        #endregion

        #region Base Method Implementations

        /// <summary>
        /// Returns true if a matching record has been inserted in the database, false otherwise.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Becomes true once the object carries a non-zero SeqNum: after a load, an insert, or
            // a clone that kept the key. Save branches on it, and a successful Delete sets SeqNum
            // back to 0 to make it false again.
            get { return (SeqNum != 0); }
        }

        public override bool IsInsert
        {
            // Plain negation; Save itself tests ExistsInDatabase directly.
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Returns a friendly identity for this object, used for logging purposes
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved object reports "0".
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns a friendly name for this model type, used for logging purposes
        /// IE: for Matter, it might be "Service" or "Task"
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Inserts or Updates this table depending on whether or not the object exists in the database already.
        /// If skipValidation is false (default), an error will be thrown if the data does not pass validation.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The list is created inside the branch once the operation is known. It stays null
            // only if an exception comes first, and the catch block then builds one.
            OperationResponseList operationResponseList = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)  // This is an Update situation
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation. For a row loaded as deleted it refreshes
                        // from the database, so no pending edit of that row differs from the
                        // backing fields; any other row keeps its pending edits.
                        PreSave(operationResponseList, skipValidation);
                        
                        // first validate the data
                        if (!skipValidation)
                        {
                            // The validator is built only when validation is wanted. Its result is
                            // stored on the list and IsError reflects it, so a failed validation
                            // skips the SQL and PostSave, and the list comes back with the
                            // validation errors.
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!operationResponseList.IsError)
                        {
                            // firstComma records whether any SET item has been written, so a comma
                            // goes only between items; needsUpdate records whether any column
                            // changed. Example: if only Cost and Comment differ from _cost and
                            // _comment, the text becomes UPDATE [dbo].[ProdCost] SET
                            // [Cost]=@Cost,[Comment]=@Comment followed by the WHERE clause below.
                            bool firstComma = true;
                            bool needsUpdate = false;
                            // SeqNum and the four audit columns never appear in the SET list.
                            // Every other column is added only when its property differs from its
                            // backing field.
                            cmd.CommandText = "UPDATE [dbo].[ProdCost] SET ";
                            if (PriceListSeqNum != _priceListSeqNum)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[PriceListSeqNum]=@PriceListSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (ColorSeqNum != _colorSeqNum)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (CostType != _costType)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[CostType]=@CostType";
                                SqlHelper.AddWithValue(cmd, "@CostType", CostType);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (Cost != _cost)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[Cost]=@Cost";
                                SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (MinQty != _minQty)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[MinQty]=@MinQty";
                                SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            // DateFrom and DateTo are compared with != on Types.Date, so whether
                            // an unchanged date counts as a change depends on how that type
                            // defines the operator.
                            if (DateFrom != _dateFrom)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[DateFrom]=@DateFrom";
                                SqlHelper.AddWithValue(cmd, "@DateFrom", DateFrom);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (DateTo != _dateTo)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[DateTo]=@DateTo";
                                SqlHelper.AddWithValue(cmd, "@DateTo", DateTo);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (PackageType != _packageType)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[PackageType]=@PackageType";
                                // PackageType and PackageUOM go through EvalSqlString and are sent
                                // as Char(2); Comment and LastModifiedBy are sent as VarChar with
                                // the sizes from the metadata region. The other columns use the
                                // overload without an explicit SQL type.
                                SqlHelper.AddWithValue(cmd, "@PackageType", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, PackageType));
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (PackageUOM != _packageUOM)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[PackageUOM]=@PackageUOM";
                                SqlHelper.AddWithValue(cmd, "@PackageUOM", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, PackageUOM));
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (StoreCode != _storeCode)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[StoreCode]=@StoreCode";
                                SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (Active != _active)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[Active]=@Active";
                                SqlHelper.AddWithValue(cmd, "@Active", Active);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (Comment != _comment)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[Comment]=@Comment";
                                SqlHelper.AddWithValue(cmd, "@Comment", System.Data.SqlDbType.VarChar, COMMENT_SIZE, AbstractBaseModel.EvalSqlString(false, true, Comment));
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (InsertDateTime != _insertDateTime)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[InsertDateTime]=@InsertDateTime";
                                SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (ModifyDateTime != _modifyDateTime)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[ModifyDateTime]=@ModifyDateTime";
                                SqlHelper.AddWithValue(cmd, "@ModifyDateTime", ModifyDateTime);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (PackageQTY != _packageQTY)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[PackageQTY]=@PackageQTY";
                                SqlHelper.AddWithValue(cmd, "@PackageQTY", PackageQTY);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (XUseThisCost != _xUseThisCost)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[XUseThisCost]=@XUseThisCost";
                                SqlHelper.AddWithValue(cmd, "@XUseThisCost", XUseThisCost);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (Deleted != _deleted)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[Deleted]=@Deleted";
                                SqlHelper.AddWithValue(cmd, "@Deleted", Deleted);
                                needsUpdate = true;
                                firstComma = false;
                            }
                            if (LastModifiedBy != _lastModifiedBy)
                            {
                                cmd.CommandText += (!firstComma ? "," : "") + "[LastModifiedBy]=@LastModifiedBy";
                                SqlHelper.AddWithValue(cmd, "@LastModifiedBy", System.Data.SqlDbType.VarChar, LASTMODIFIEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, LastModifiedBy));
                                needsUpdate = true;
                                firstComma = false;
                            }
                            
                            // The key condition comes after the SET list. SeqNum is added as a
                            // parameter even when nothing changed, because the command runs only
                            // when needsUpdate is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // The row matches only if its LastChangedDateTime still equals the
                            // value this object last read, so a row changed by another writer in
                            // the meantime is not updated. A null value needs IS NULL, because =
                            // NULL never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            
                            // If nothing changed, the command never runs and no Save result is
                            // added, but PostSave still runs.
                            if (needsUpdate)
                            {
                                // The result is recorded under Save. On success Refresh reloads
                                // the row and resets every backing field, so the next Save
                                // compares against, and tests for, the values now stored.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    Refresh();
                                }
                            }

                            // PostSave runs whenever validation passed, whether or not the UPDATE
                            // succeeded.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else // This is an Insert situation
                    {
                        // On the insert path PreSave stamps InsertDateTime and ModifyDateTime
                        // before validation sees them.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);                       

                        // first validate the data
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {
                            // The INSERT names 18 columns: every column except SeqNum, whose new
                            // value is read back from the response, and the four audit columns.
                            cmd.CommandText = "INSERT INTO [dbo].[ProdCost] ([PriceListSeqNum],[ColorSeqNum],[CostType],[Cost],[MinQty],[DateFrom],[DateTo],[PackageType],[PackageUOM],[StoreCode],[Active],[Comment],[InsertDateTime],[ModifyDateTime],[PackageQTY],[XUseThisCost],[Deleted],[LastModifiedBy]) VALUES (@PriceListSeqNum,@ColorSeqNum,@CostType,@Cost,@MinQty,@DateFrom,@DateTo,@PackageType,@PackageUOM,@StoreCode,@Active,@Comment,@InsertDateTime,@ModifyDateTime,@PackageQTY,@XUseThisCost,@Deleted,@LastModifiedBy)";
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CostType", CostType);
                            SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                            SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
                            SqlHelper.AddWithValue(cmd, "@DateFrom", DateFrom);
                            SqlHelper.AddWithValue(cmd, "@DateTo", DateTo);
                            SqlHelper.AddWithValue(cmd, "@PackageType", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, PackageType));
                            SqlHelper.AddWithValue(cmd, "@PackageUOM", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, PackageUOM));
                            SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);
                            SqlHelper.AddWithValue(cmd, "@Active", Active);
                            SqlHelper.AddWithValue(cmd, "@Comment", System.Data.SqlDbType.VarChar, COMMENT_SIZE, AbstractBaseModel.EvalSqlString(false, true, Comment));
                            SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
                            SqlHelper.AddWithValue(cmd, "@ModifyDateTime", ModifyDateTime);
                            SqlHelper.AddWithValue(cmd, "@PackageQTY", PackageQTY);
                            SqlHelper.AddWithValue(cmd, "@XUseThisCost", XUseThisCost);
                            SqlHelper.AddWithValue(cmd, "@Deleted", Deleted);
                            SqlHelper.AddWithValue(cmd, "@LastModifiedBy", System.Data.SqlDbType.VarChar, LASTMODIFIEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, LastModifiedBy));
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // Setting SeqNum makes ExistsInDatabase true. Refresh then reads
                                // the stored row back and sets the backing fields, including
                                // _seqNum, and the audit values, so the object reports no pending
                                // changes. If the INSERT failed, SeqNum stays 0 and a retry
                                // inserts again.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from PreSave, the validator, the SQL helpers or PostSave is logged
                // and added to the list under Save instead of propagating.
                LOG.Error(ex);
                // If the exception came before a list existed, one is built here and labelled
                // Update or Insert from the current ExistsInDatabase value.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }
            
            return operationResponseList;
        }

        /// <summary>
        /// Reloads this object from the database, overwritting in-memory changes if any
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only a row that is actually read goes through Init and returns true.
                        // With no matching row every property and field is left untouched.
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false, never thrown, so callers cannot tell a
                // missing row from a failed query.
                LOG.Error(ex);
                success = false;
            }
            
            return success;
        }
        
        /// <summary>
        /// Allows for the direct retrieval of a single ProdCost object
        /// </summary>
        public static ProdCost Get(int SeqNum)
        {
            // Returns null both when no row has this SeqNum and when the query throws, after
            // logging. A found row is built through the reader constructor and starts with no
            // pending changes.
            ProdCost prodcost = null;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            prodcost = new ProdCost(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                prodcost = null;
            }
            
            return prodcost;
        }

        public static List<ProdCost> Get(List<int> SeqNum)
        {
            List<ProdCost> prodcost = new List<ProdCost>();

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            prodcost.Add(new ProdCost(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                prodcost = new List<ProdCost>();
            }
            
            return prodcost;
        }

        /// <summary>
        /// Resets the object to the state it was in before changes were made
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every backing field back into its property, SeqNum included, discarding all
            // edits since the last load, save, clone or Delete. A Save on the update path
            // afterwards finds no difference and runs no UPDATE.
            SeqNum = _seqNum;
            PriceListSeqNum = _priceListSeqNum;
            ColorSeqNum = _colorSeqNum;
            CostType = _costType;
            Cost = _cost;
            MinQty = _minQty;
            DateFrom = _dateFrom;
            DateTo = _dateTo;
            PackageType = _packageType;
            PackageUOM = _packageUOM;
            StoreCode = _storeCode;
            Active = _active;
            Comment = _comment;
            InsertDateTime = _insertDateTime;
            ModifyDateTime = _modifyDateTime;
            PackageQTY = _packageQTY;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            XUseThisCost = _xUseThisCost;
            Deleted = _deleted;
            LastModifiedBy = _lastModifiedBy;
        }

        /// <summary>
        /// Deletes the object from the database if it exists within the database
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The list exists from the start, so the catch block can always add to it.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // first validate the data
                    if (!skipValidation)
                    {
                        // Validation runs with ModelOperation.Delete unless skipped; a failed
                        // validation skips both the DELETE and PostDelete.
                        validator = GetDataValidator();
                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError)
                    {
                        // Removes the row by SeqNum alone; unlike Save's UPDATE, there is no
                        // LastChangedDateTime test.
                        cmd.CommandText = "DELETE FROM [dbo].[ProdCost] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", response);

                        // PostDelete runs before the success check, so it runs whether or not the
                        // DELETE failed, and while SeqNum still holds the key.
                        PostDelete(operationResponseList);

                        if (!response.IsError)
                        {
                            // On success SeqNum and _seqNum drop to 0, so the object counts as
                            // new, and the audit values are cleared. The other properties keep
                            // their values, so a later Save inserts them as a new row with a new
                            // SeqNum.
                            SeqNum = _seqNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and added under Delete, and SeqNum keeps its
                // value.
                LOG.Error(ex);
                operationResponseList.AddResult("Delete", ex);
            }
            
            return operationResponseList;
        }

        /// <summary>
        /// Returns the fixed text ProdCost whatever the values; DefaultFriendlyIdentity gives the
        /// key.
        /// </summary>
        public override string ToString()
        {
            return "ProdCost";
        }

        public override bool Equals(object obj)
        {
            // Equality uses SeqNum alone: two instances with the same key are equal even when
            // their other values differ, and every unsaved instance (SeqNum 0) equals every other.
            // GetHashCode uses the same key, so an instance's hash changes when Save inserts it or
            // Delete clears it, which matters if it is in a hash-based collection at the time.
            return (obj != null &&
                    obj is ProdCost &&
                    ((ProdCost)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        #region Helper Properties
        /// <summary>
        /// Exposes ColorSeqNum as a CostSourceFlag, converting with CostSourceHelper.Get in each
        /// direction. Setting it changes ColorSeqNum, which becomes a pending change for Save.
        /// </summary>
        public Model.Flags.CostSourceFlag CostSourceFlag
        {
            get { return Flags.CostSourceHelper.Get(ColorSeqNum); }
            set { ColorSeqNum = Flags.CostSourceHelper.Get(value); }
        }

        /// <summary>
        /// Same pattern over the CostType byte, through CostTypeHelper.
        /// </summary>
        public Model.Flags.CostTypeFlag CostTypeFlag
        {
            get { return Flags.CostTypeHelper.Get(CostType); }
            set { CostType = Flags.CostTypeHelper.Get(value); }
        }

        /// <summary>
        /// Reads true only when Deleted is exactly 1, so a stored 2 reads as false; setting it
        /// writes 1 or 0.
        /// </summary>
        public bool DeletedBool
        {
            get { return Deleted == 1; }
            set { if (value == true) { Deleted = 1; } else { Deleted = 0; } }
        }

        /// <summary>
        /// Shared SELECT for Refresh, both Get overloads and GetForPriceListSeqNum. Its 23 columns
        /// must stay in the order Init reads them (SeqNum at 0 through LastModifiedBy at 22), and
        /// the trailing space lets callers append WHERE directly. WITH(NOLOCK) reads without taking
        /// shared locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ProdCost].[SeqNum],[ProdCost].[PriceListSeqNum],[ProdCost].[ColorSeqNum],[ProdCost].[CostType],[ProdCost].[Cost],[ProdCost].[MinQty],[ProdCost].[DateFrom],[ProdCost].[DateTo],[ProdCost].[PackageType],[ProdCost].[PackageUOM],[ProdCost].[StoreCode],[ProdCost].[Active],[ProdCost].[Comment],[ProdCost].[InsertDateTime],[ProdCost].[ModifyDateTime],[ProdCost].[PackageQTY],[ProdCost].[InsertedBy],[ProdCost].[InsertedDateTime],[ProdCost].[LastChangedBy],[ProdCost].[LastChangedDateTime],[ProdCost].[XUseThisCost],[ProdCost].[Deleted],[ProdCost].[LastModifiedBy] FROM [dbo].[ProdCost] WITH(NOLOCK) ";
        #endregion

        #region Metadata

        /// <summary>
        /// Used by every catch block in the class except GetActive's, which does not log.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ProdCost).FullName);
        

        /// <summary>
        /// TABLE also serves as DefaultFriendlyName; each CN_ constant holds a column's name as
        /// text.
        /// </summary>
        public static readonly string TABLE = "ProdCost";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        public static readonly string CN_CostType = "CostType";
        public static readonly string CN_Cost = "Cost";
        public static readonly string CN_MinQty = "MinQty";
        public static readonly string CN_DateFrom = "DateFrom";
        public static readonly string CN_DateTo = "DateTo";
        public static readonly string CN_PackageType = "PackageType";
        public static readonly string CN_PackageUOM = "PackageUOM";
        public static readonly string CN_StoreCode = "StoreCode";
        public static readonly string CN_Active = "Active";
        public static readonly string CN_Comment = "Comment";
        public static readonly string CN_InsertDateTime = "InsertDateTime";
        public static readonly string CN_ModifyDateTime = "ModifyDateTime";
        public static readonly string CN_PackageQTY = "PackageQTY";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_XUseThisCost = "XUseThisCost";
        public static readonly string CN_Deleted = "Deleted";
        public static readonly string CN_LastModifiedBy = "LastModifiedBy";

        /// <summary>
        /// These sizes appear to be the column lengths. Save passes COMMENT_SIZE and
        /// LASTMODIFIEDBY_SIZE as the Comment and LastModifiedBy parameter lengths.
        /// </summary>
        public static readonly int DATEFROM_SIZE = 9;
        public static readonly int DATETO_SIZE = 9;
        public static readonly int COMMENT_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int LASTMODIFIEDBY_SIZE = 100;
        #endregion

        #region Data Validator

        /// <summary>
        /// A new ProdCostValidator is built around this instance on each call; Save and Delete ask
        /// for one only when validation is not skipped.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new Model.Validation.Common.ProdCostValidator(this);
        }
        #endregion

        #region Professor Code

        /// <summary>
        /// Loads the rows of one price list filtered on an exact Deleted value: includeDeleted
        /// false selects Deleted = 0 and true selects Deleted = 1. So neither setting returns both,
        /// and rows with any other Deleted value never appear. The rows then pass through
        /// SetActive, which may change Active in memory.
        /// </summary>
        public static List<ProdCost> GetForPriceListSeqNum(int priceListSeqnum, bool includeDeleted = false)
        {
            List<ProdCost> prodcost = new List<ProdCost>();
            int delete_param = 0;
            if (includeDeleted)
            {
                delete_param = 1;
            }

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Here @SeqNum carries the price list key, not a row key, and there is no
                    // ORDER BY.
                    cmd.CommandText = BASE_QUERY + "WHERE [PriceListSeqNum]=@SeqNum" + " and [Deleted] = @Deleted";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", priceListSeqnum);
                    SqlHelper.AddWithValue(cmd, "@Deleted", delete_param);
                    SqlHelper.DumpSqlCommand(cmd, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            prodcost.Add(new ProdCost(rs));
                        }
                    }
                }
                // SetActive runs inside the same try, so an exception from it, including one from
                // the inventory-type lookup, is logged and the whole result is replaced by an
                // empty list.
                SetActive(priceListSeqnum, prodcost);
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                prodcost = new List<ProdCost>();
            }

            return prodcost;
        }

        /// <summary>
        /// Save calls this before validation on both paths; Update may reload the row and adjust
        /// Active and ModifyDateTime, while Insert only stamps dates.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // If we are updating, check to see if anything in the database has changed...
            if (operationResponseList.Operation == ModelOperation.Update)
            {
                // The backing field holds the value as loaded, before the caller's edits, and the
                // current values are captured before Refresh could overwrite them. Only a row loaded
                // as deleted is reloaded, so none of its edits are written; any other row keeps them.
                int dirtyDeleted = GetBackingFieldValue<int>("Deleted", 0); 
                // Both values are read through GetBackingFieldValue under the names Deleted and
                // Active, with 0 and false as the defaults.
                bool dirtyActive = GetBackingFieldValue<bool>("Active", false);  
                var currentDeleted = Deleted;
                var currentActive = Active;
                // If Refresh returns false, nothing is reloaded and the edits reach Save's change
                // test as they were.
                if (dirtyDeleted == 1) Refresh();

                // Don't overwrite the deleted flag.
                // Don't set ModifyDateTime if the deleted flag was being changed.
                if (dirtyDeleted != 1)
                {
                    // No reload happened on this branch, so these assignments put back the same
                    // values captured above.
                    Deleted = currentDeleted;
                    Active = currentActive;
                    // A row marked deleted is never left active: Deleted 1 with Active true is
                    // saved as Active false.
                    if (Active == true && Deleted == 1) Active = false;
                    
                    // ModifyDateTime is stamped only when Deleted or Active differs from the value
                    // read through GetBackingFieldValue; edits to other columns alone leave it as
                    // it is. Example: if those give Deleted 0 and Active true and the caller sets
                    // Deleted to 1, Active is forced to false and the Deleted difference sets the
                    // stamp; the test uses the captured currentActive, not the forced value.
                    if (dirtyDeleted != currentDeleted || dirtyActive != currentActive)
                    {
                        ModifyDateTime = DateTime.Now;
                    }
                }
            }
            else if (operationResponseList.Operation == ModelOperation.Insert)
            {
                // On insert both stamps come from DateTime.Now in local time and override whatever
                // the caller set.
                InsertDateTime = DateTime.Now;
                ModifyDateTime = DateTime.Now;
            }
        }

        public static int GetActive(Flags.CostTypeFlag costTypeFlag, int priceListSeqNum)
        {
            int active = 0;
            // now is the Types.Date from the parameterless constructor and is compared with the
            // stored DateFrom and DateTo text through @date.
            Types.Date now = new Types.Date();
            var cost_type = Flags.CostTypeHelper.Get(costTypeFlag);
            string blank_date = "";
            // Both passes consider only rows with Deleted = 0.
            int delete = 0;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Example: a row dated from last month to next month and an open-ended row
                    // starting yesterday; the first pass returns the dated row, and the open-ended
                    // row is never looked at even though its DateFrom is later.
                    cmd.CommandText = 
                        " SELECT Top 1 Seqnum" +
                        " FROM ProdCost WITH(NOLOCK)" +
                        " WHERE Deleted = @delete" +
                        " AND PricelistSeqNum = @psn" +
                        " AND CostType = @ct" +
                        " AND DateFrom <= @date " +
                        " AND DateTo <> @blank" +
                        " AND DateTo >= @date " +
                        " ORDER BY PriceListSeqNum DESC, DateFrom DESC, ModifyDateTime DESC, Seqnum DESC";
                    SqlHelper.AddWithValue(cmd, "@delete", System.Data.SqlDbType.Int, delete);
                    SqlHelper.AddWithValue(cmd, "@psn", priceListSeqNum);
                    SqlHelper.AddWithValue(cmd, "@ct", cost_type);
                    SqlHelper.AddWithValue(cmd, "@date", now);
                    SqlHelper.AddWithValue(cmd, "@blank", blank_date);
                    SqlHelper.DumpSqlCommand(cmd, false);

                    // ExecuteScalar is given 0 as its second argument, and a result of 0 is what
                    // triggers the second pass.
                    active = SqlHelper.ExecuteScalar(cmd, 0);

                    if (active == 0)
                    {
                        // The parameters are cleared because the second command adds the same five
                        // names again.
                        cmd.Parameters.Clear();
                        cmd.CommandText = 
                            " SELECT Top 1 SeqNum " +
                            " FROM ProdCost WITH (NOLOCK) " +
                            " WHERE Deleted = @delete" +
                            " AND PricelistSeqNum = @psn" +
                            " AND CostType = @ct" +
                            " AND DateFrom <= @date " +
                            " AND DateTo = @blank" +
                            "   ORDER BY PriceListSeqNum DESC, DateFrom DESC, ModifyDateTime DESC, Seqnum DESC";
                        SqlHelper.AddWithValue(cmd, "@delete", System.Data.SqlDbType.Int, delete);
                        SqlHelper.AddWithValue(cmd, "@psn", priceListSeqNum);
                        SqlHelper.AddWithValue(cmd, "@ct", cost_type);
                        SqlHelper.AddWithValue(cmd, "@date", now);
                        SqlHelper.AddWithValue(cmd, "@blank", blank_date);
                        SqlHelper.DumpSqlCommand(cmd, false);

                        active = SqlHelper.ExecuteScalar(cmd, 0);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception is swallowed without logging and reported as 0, the same as
                // finding nothing.
                active = 0;
            }

            return active;
        }

        /// <summary>
        /// Sets Active on already-loaded rows, in memory only, to mark the ones GetActive picks as
        /// current. Roll inventory looks up the Roll and Cut winners; every other inventory type
        /// looks up Unit only.
        /// </summary>
        private static void SetActive(int priceListSeqNum, List<ProdCost> prodCosts)
        {
            Model.Flags.InventoryType type = Model.Composite.Product.GetInventoryType(priceListSeqNum);

            // -99 marks a cost type that is not looked up for this inventory type, and GetActive
            // returns 0 when it finds none; neither value counts as found in the test below.
            int unit_active = -99;
            int cut_active = -99;
            int roll_active = -99;

            if (type == Flags.InventoryType.Roll)
            {
                roll_active = GetActive(Flags.CostTypeFlag.Roll, priceListSeqNum);
                cut_active = GetActive(Flags.CostTypeFlag.Cut, priceListSeqNum);
            }
            else 
            {
                unit_active = GetActive(Flags.CostTypeFlag.Unit, priceListSeqNum);
            }

            // If no lookup found a row, every item keeps the Active it was loaded with; otherwise
            // an item is active only if its SeqNum is one of the winners. Example: Roll type with
            // roll_active 15 and cut_active 0 makes the item with SeqNum 15 active and every other
            // item inactive. GetActive considers only Deleted = 0 rows, so a list loaded with
            // includeDeleted true contains no winner and all its items end up inactive whenever a
            // winner exists.
            if (unit_active > 0 || roll_active > 0 || cut_active > 0)
            {
                foreach (var item in prodCosts)
                {
                    if (item.SeqNum == unit_active || item.SeqNum == roll_active || item.SeqNum == cut_active)
                    {
                        // Only the Active property changes, not _active, so a later Save of such
                        // an item puts Active in its UPDATE unless PreSave reloads the row first.
                        item.Active = true;
                    }
                    else
                    {
                        item.Active = false;
                    }
                }
            }
        }
        #endregion
    }
}
