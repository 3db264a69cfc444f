/*
 * Maps one row of the Inv_SKU table to an object and reads and writes it through SQL Server
 * commands. Each column has a public property and a private snapshot field that holds the value
 * last loaded or saved. Save compares the two so that an UPDATE sets only the columns that
 * changed, and it issues an INSERT while File_SeqNum is still 0. Every read goes through
 * BASE_QUERY and Init, which rely on the same column order. A successful Save calls Refresh, so
 * the snapshot, the identity and the audit columns then match the stored row. The custom section
 * looks rows up by item number and sequence number, builds rows from purchase orders and creates
 * rows for received roll and item inventory.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// The row key is File_SeqNum. A value of 0 means the object has not been inserted yet; any
    /// other value is the key that Save, Refresh, Delete, Equals and GetHashCode use.
    /// </summary>
    public class Inv_SKU : AbstractModel
    {
        /// <summary>
        /// Save, Refresh, both key-based Get overloads and Delete log caught exceptions here.
        /// Get(string, int) catches without logging, and Exists does not catch at all.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Inv_SKU).FullName);

        #region constant
        /// <summary>
        /// Returned by DefaultFriendlyName and ToString only. The SQL strings in this class spell
        /// the table name out literally, so changing this value does not point any query at another
        /// table.
        /// </summary>
        public static readonly string TABLE = "Inv_SKU";

        /// <summary>
        /// Column-name constants for callers. The SQL text in this class writes the column names
        /// literally instead of using these, so renaming a column means editing the constant and
        /// every query string.
        /// </summary>
        public static readonly string CN_Item_Num = "Item_Num";
        public static readonly string CN_Seq_Num = "Seq_Num";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_UPC = "UPC";
        public static readonly string CN_PricelistSeqNum = "PricelistSeqNum";
        public static readonly string CN_File_SeqNum = "File_SeqNum";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_IdQualifier = "IdQualifier";
        public static readonly string CN_ReqShipDate = "ReqShipDate";
        public static readonly string CN_Builder = "Builder";
        public static readonly string CN_Subdivision = "Subdivision";
        public static readonly string CN_Block = "Block";
        public static readonly string CN_Lot = "Lot";
        public static readonly string CN_DyeLot = "DyeLot";
        public static readonly string CN_RollMin = "RollMin";
        public static readonly string CN_RollMax = "RollMax";
        public static readonly string CN_MaxPieces = "MaxPieces";
        public static readonly string CN_FOBPoint = "FOBPoint";
        public static readonly string CN_Manf_SKU = "Manf_SKU";
        public static readonly string CN_Roll_Foot_Toggle = "Roll_Foot_Toggle";
        public static readonly string CN_SameDLReq = "SameDLReq";
        public static readonly string CN_RollQty = "RollQty";
        public static readonly string CN_Reserve_Num = "Reserve_Num";
        public static readonly string CN_ExtraSpace = "ExtraSpace";
        public static readonly string CN_PromoBuy = "PromoBuy";
        public static readonly string CN_RollLimitCodes = "RollLimitCodes";
        public static readonly string CN_Rush = "Rush";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region constant with size
        /// <summary>
        /// These lengths are the VarChar parameter sizes Save uses for the same columns. A value
        /// longer than its size does not fit the column.
        /// </summary>
        public static readonly int ITEM_NUM_SIZE = 48;
        public static readonly int SKU_SIZE = 48;
        public static readonly int UPC_SIZE = 48;
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int IDQUALIFIER_SIZE = 2;
        public static readonly int BUILDER_SIZE = 60;
        public static readonly int SUBDIVISION_SIZE = 60;
        public static readonly int BLOCK_SIZE = 30;
        public static readonly int LOT_SIZE = 30;
        public static readonly int MANF_SKU_SIZE = 48;
        public static readonly int EXTRASPACE_SIZE = 2;
        public static readonly int PROMOBUY_SIZE = 30;
        public static readonly int ROLLLIMITCODES_SIZE = 2;
        public static readonly int RUSH_SIZE = 30;
        /// <summary>
        /// Save never writes InsertedBy or LastChangedBy, so neither this size nor
        /// LASTCHANGEDBY_SIZE is used as a parameter size in this class.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region variables
        /// <summary>
        /// Snapshot fields. Each one holds the column value as last read from the database or set
        /// by a constructor. Save's UPDATE branch compares each property against its snapshot to
        /// decide which columns to write, and ResetFromCached copies the snapshots back into the
        /// properties. Only the constructors, Init (through Refresh) and Delete change them; plain
        /// property setters never do.
        /// </summary>
        private string _item_Num;
        private int _seq_Num;
        private int _colorSeqNum;
        private string _sKU;
        private string _uPC;
        private int _pricelistSeqNum;
        private int _file_SeqNum;
        private string _senderID;
        private string _idQualifier;
        /// <summary>
        /// Stored in the table as an integer and turned into a Date by Date.DateFromInt in Init; it
        /// is null on a freshly built object.
        /// </summary>
        private Types.Date _reqShipDate;
        private string _builder;
        private string _subdivision;
        private string _block;
        private string _lot;
        private string _dyeLot;
        private double _rollMin;
        private double _rollMax;
        private double _maxPieces;
        private string _fOBPoint;
        private string _manf_SKU;
        /// <summary>
        /// Raw byte column; the RollOrderType property in the custom region reads and writes it
        /// through RollFootToggleFlagHelper.
        /// </summary>
        private byte _roll_Foot_Toggle;
        /// <summary>
        /// Read from a byte column and converted to bool in Init; Save passes it back as a bool
        /// parameter.
        /// </summary>
        private bool _sameDLReq;
        private byte _rollQty;
        private string _reserve_Num;
        private string _extraSpace;
        private string _promoBuy;
        private string _rollLimitCodes;
        private string _rush;
        private string _insertedBy;
        /// <summary>
        /// Nullable because Init reads it with GetNullableDate. The LastChangedDateTime twin below
        /// also takes part in Save's concurrency check, where null becomes an IS NULL test.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region constructor
        /// <summary>
        /// Starts every other constructor. Each property and its snapshot get the same default, so
        /// a new object has no pending differences. Its File_SeqNum of 0 sends the first Save down
        /// the INSERT branch.
        /// </summary>
        public Inv_SKU()
            : base()
        {
            // The chained assignment sets the snapshot field first and then the property to the
            // same value; the other constructors and Init use the same pattern to keep both in
            // step.
            Item_Num = _item_Num = "";
            Seq_Num = _seq_Num = 0;
            ColorSeqNum = _colorSeqNum = 0;
            SKU = _sKU = "";
            UPC = _uPC = "";
            PricelistSeqNum = _pricelistSeqNum = 0;
            File_SeqNum = _file_SeqNum = 0;
            SenderID = _senderID = "";
            IdQualifier = _idQualifier = "";
            ReqShipDate = _reqShipDate = null;
            Builder = _builder = "";
            Subdivision = _subdivision = "";
            Block = _block = "";
            Lot = _lot = "";
            DyeLot = _dyeLot = "";
            RollMin = _rollMin = 0;
            RollMax = _rollMax = 0;
            MaxPieces = _maxPieces = 0;
            FOBPoint = _fOBPoint = "";
            Manf_SKU = _manf_SKU = "";
            Roll_Foot_Toggle = _roll_Foot_Toggle = 0;
            SameDLReq = _sameDLReq = false;
            RollQty = _rollQty = 0;
            Reserve_Num = _reserve_Num = "";
            ExtraSpace = _extraSpace = "";
            PromoBuy = _promoBuy = "";
            RollLimitCodes = _rollLimitCodes = "";
            Rush = _rush = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Called with true only here. The reader constructor, and the copy constructor when
            // its source is non-null, call it again with false after this call has run.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies every column from another instance into both the properties and the snapshots.
        /// The source's current property values, including any unsaved edits, become the copy's
        /// baseline, so an UPDATE Save of a copy that keeps its key writes only changes made after
        /// copying. A null source leaves the defaults from the default constructor.
        /// </summary>
        public Inv_SKU(Inv_SKU inv_sku, bool clearPrimaryKey = true)
            : this()
        {
            if (inv_sku != null)
            {
                Item_Num = _item_Num = inv_sku.Item_Num;
                Seq_Num = _seq_Num = inv_sku.Seq_Num;
                ColorSeqNum = _colorSeqNum = inv_sku.ColorSeqNum;
                SKU = _sKU = inv_sku.SKU;
                UPC = _uPC = inv_sku.UPC;
                PricelistSeqNum = _pricelistSeqNum = inv_sku.PricelistSeqNum;
                // With the default clearPrimaryKey of true, File_SeqNum stays 0, so
                // ExistsInDatabase is false and saving the copy inserts a new row with a new
                // identity instead of updating the source row.
                if (!clearPrimaryKey)
                {
                    File_SeqNum = _file_SeqNum = inv_sku.File_SeqNum;
                }
                SenderID = _senderID = inv_sku.SenderID;
                IdQualifier = _idQualifier = inv_sku.IdQualifier;
                ReqShipDate = _reqShipDate = inv_sku.ReqShipDate;
                Builder = _builder = inv_sku.Builder;
                Subdivision = _subdivision = inv_sku.Subdivision;
                Block = _block = inv_sku.Block;
                Lot = _lot = inv_sku.Lot;
                DyeLot = _dyeLot = inv_sku.DyeLot;
                RollMin = _rollMin = inv_sku.RollMin;
                RollMax = _rollMax = inv_sku.RollMax;
                MaxPieces = _maxPieces = inv_sku.MaxPieces;
                FOBPoint = _fOBPoint = inv_sku.FOBPoint;
                Manf_SKU = _manf_SKU = inv_sku.Manf_SKU;
                Roll_Foot_Toggle = _roll_Foot_Toggle = inv_sku.Roll_Foot_Toggle;
                SameDLReq = _sameDLReq = inv_sku.SameDLReq;
                RollQty = _rollQty = inv_sku.RollQty;
                Reserve_Num = _reserve_Num = inv_sku.Reserve_Num;
                ExtraSpace = _extraSpace = inv_sku.ExtraSpace;
                PromoBuy = _promoBuy = inv_sku.PromoBuy;
                RollLimitCodes = _rollLimitCodes = inv_sku.RollLimitCodes;
                Rush = _rush = inv_sku.Rush;
                // The audit values are copied even when the key is cleared. An INSERT does not
                // write them, and the Refresh after a successful insert replaces them with what
                // the database stored.
                InsertedBy = _insertedBy = inv_sku.InsertedBy;
                InsertedDateTime = _insertedDateTime = inv_sku.InsertedDateTime;
                LastChangedBy = _lastChangedBy = inv_sku.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = inv_sku.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be on a row whose columns are in BASE_QUERY order, as Get and
        /// Get(List&lt;int&gt;) arrange. Init fills both the properties and the snapshots, so the
        /// new object starts with no pending changes.
        /// </summary>
        internal Inv_SKU(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal, 0 through 31, in exactly the order of BASE_QUERY's SELECT
        /// list. Inserting or reordering a column there without renumbering here shifts every later
        /// read onto the wrong column or type. SqlDataReader's typed getters throw on a database
        /// NULL, so only the two timestamp columns read through GetNullableDate may hold NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            Item_Num = _item_Num = rs.GetString(0).EvalStringIgnoreTab();
            Seq_Num = _seq_Num = rs.GetInt32(1);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
            SKU = _sKU = rs.GetString(3).EvalStringIgnoreTab();
            UPC = _uPC = rs.GetString(4).EvalStringIgnoreTab();
            PricelistSeqNum = _pricelistSeqNum = rs.GetInt32(5);
            // Refresh also calls Init, so the key is overwritten with the stored value here too.
            File_SeqNum = _file_SeqNum = rs.GetInt32(6);
            SenderID = _senderID = rs.GetString(7).EvalStringIgnoreTab();
            IdQualifier = _idQualifier = rs.GetString(8).EvalStringIgnoreTab();
            // The stored integer is converted into a Date object; Save writes it back through the
            // SqlHelper.AddWithValue overload that takes a Date and a flag.
            ReqShipDate = _reqShipDate = Zenlavo.Model.Types.Date.DateFromInt(rs.GetInt32(9), true);
            Builder = _builder = rs.GetString(10).EvalStringIgnoreTab();
            Subdivision = _subdivision = rs.GetString(11).EvalStringIgnoreTab();
            Block = _block = rs.GetString(12).EvalStringIgnoreTab();
            Lot = _lot = rs.GetString(13).EvalStringIgnoreTab();
            DyeLot = _dyeLot = rs.GetString(14).EvalStringIgnoreTab();
            RollMin = _rollMin = rs.GetDouble(15);
            RollMax = _rollMax = rs.GetDouble(16);
            MaxPieces = _maxPieces = rs.GetDouble(17);
            FOBPoint = _fOBPoint = rs.GetString(18).EvalStringIgnoreTab();
            Manf_SKU = _manf_SKU = rs.GetString(19).EvalStringIgnoreTab();
            Roll_Foot_Toggle = _roll_Foot_Toggle = rs.GetByte(20);
            // The byte column is converted to the bool property through ConvertType<bool> with
            // false as its second argument.
            SameDLReq = _sameDLReq = rs.GetByte(21).ConvertType<bool>(false);
            RollQty = _rollQty = rs.GetByte(22);
            Reserve_Num = _reserve_Num = rs.GetString(23).EvalStringIgnoreTab();
            ExtraSpace = _extraSpace = rs.GetString(24).EvalStringIgnoreTab();
            PromoBuy = _promoBuy = rs.GetString(25).EvalStringIgnoreTab();
            RollLimitCodes = _rollLimitCodes = rs.GetString(26).EvalStringIgnoreTab();
            Rush = _rush = rs.GetString(27).EvalStringIgnoreTab();
            InsertedBy = _insertedBy = rs.GetString(28).EvalStringIgnoreTab();
            // The audit columns are read here but never written by Save, so their values come only
            // from the database.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(29);
            LastChangedBy = _lastChangedBy = rs.GetString(30).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(31);
        }

        /// <summary>
        /// Copies the other instance's properties into this one's properties but leaves the
        /// snapshot fields untouched. Every merged value that differs from the snapshot therefore
        /// becomes a pending change that the next UPDATE Save writes. File_SeqNum is not merged, so
        /// this object keeps its own row identity. The audit values are merged but Save never
        /// writes them.
        /// </summary>
        public void Merge(Inv_SKU inv_sku)
        {
            if (inv_sku != null)
            {
                Item_Num = inv_sku.Item_Num;
                Seq_Num = inv_sku.Seq_Num;
                ColorSeqNum = inv_sku.ColorSeqNum;
                SKU = inv_sku.SKU;
                UPC = inv_sku.UPC;
                PricelistSeqNum = inv_sku.PricelistSeqNum;
                SenderID = inv_sku.SenderID;
                IdQualifier = inv_sku.IdQualifier;
                ReqShipDate = inv_sku.ReqShipDate;
                Builder = inv_sku.Builder;
                Subdivision = inv_sku.Subdivision;
                Block = inv_sku.Block;
                Lot = inv_sku.Lot;
                DyeLot = inv_sku.DyeLot;
                RollMin = inv_sku.RollMin;
                RollMax = inv_sku.RollMax;
                MaxPieces = inv_sku.MaxPieces;
                FOBPoint = inv_sku.FOBPoint;
                Manf_SKU = inv_sku.Manf_SKU;
                Roll_Foot_Toggle = inv_sku.Roll_Foot_Toggle;
                SameDLReq = inv_sku.SameDLReq;
                RollQty = inv_sku.RollQty;
                Reserve_Num = inv_sku.Reserve_Num;
                ExtraSpace = inv_sku.ExtraSpace;
                PromoBuy = inv_sku.PromoBuy;
                RollLimitCodes = inv_sku.RollLimitCodes;
                Rush = inv_sku.Rush;
                InsertedBy = inv_sku.InsertedBy;
                InsertedDateTime = inv_sku.InsertedDateTime;
                LastChangedBy = inv_sku.LastChangedBy;
                LastChangedDateTime = inv_sku.LastChangedDateTime;
            }
            // Runs even when the argument is null, in which case nothing else changes.
            AddOnInit(false);
        }
        #endregion


        #region properties
        /// <summary>
        /// Plain auto-properties. The snapshot fields above, not these setters, record what the
        /// database holds, so setting a property only makes it differ from its snapshot until Save
        /// or ResetFromCached.
        /// </summary>
        public string Item_Num { get; set; }
        public int Seq_Num { get; set; }
        public int ColorSeqNum { get; set; }
        public string SKU { get; set; }
        public string UPC { get; set; }
        public int PricelistSeqNum { get; set; }
        /// <summary>
        /// Internal setter: outside this assembly the key can only come from Init, the copy
        /// constructor with clearPrimaryKey false, an INSERT's identity or Delete resetting it to
        /// 0.
        /// </summary>
        public int File_SeqNum { get; internal set; }
        public string SenderID { get; set; }
        public string IdQualifier { get; set; }
        public Zenlavo.Model.Types.Date ReqShipDate { get; set; }
        public string Builder { get; set; }
        public string Subdivision { get; set; }
        public string Block { get; set; }
        public string Lot { get; set; }
        public string DyeLot { get; set; }
        public double RollMin { get; set; }
        public double RollMax { get; set; }
        public double MaxPieces { get; set; }
        public string FOBPoint { get; set; }
        public string Manf_SKU { get; set; }
        public byte Roll_Foot_Toggle { get; set; }
        public bool SameDLReq { get; set; }
        public byte RollQty { get; set; }
        public string Reserve_Num { get; set; }
        public string ExtraSpace { get; set; }
        public string PromoBuy { get; set; }
        public string RollLimitCodes { get; set; }
        public string Rush { get; set; }
        /// <summary>
        /// These four audit properties have internal setters and are excluded from both SQL writes,
        /// so their values come from reads of the stored row.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region AbstractModel implementation
        /// <summary>
        /// Decides between UPDATE and INSERT in Save. It relies on the key being 0 until an INSERT
        /// assigns it and on Delete resetting it to 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return this.File_SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Yields "0" for an object that has not been inserted, and the key as text afterwards.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get 
            {
            	return this.File_SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Returns the response list and does not throw. It runs PreSave, then validation unless
        /// skipValidation is true, then the SQL and then PostSave. When PreSave or validation
        /// leaves responseList in error, no SQL runs and PostSave is not called. Exceptions are
        /// logged and added to the list as a "Save" result.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responseList = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                // The command comes from DbLogon and is disposed when the block ends, whichever
                // branch runs.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen once from File_SeqNum; the catch block below checks
                    // ExistsInDatabase again to choose the operation for its fallback list.
                    if (ExistsInDatabase) // UPDATE =================================================================
                    {
                        const bool isInsert = false;
                        const bool isUpdate = true;
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and gets the same response list, so any
                        // errors it adds also stop the save.
                        PreSave(responseList, skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!responseList.IsError)
                        {
                            // first decides whether a comma goes before the next assignment;
                            // madeChanges records whether any column differed, since an UPDATE
                            // with an empty SET list is not valid SQL.
                            bool first = true;
                            bool madeChanges = false;
                            cmd.CommandText = "UPDATE [dbo].[Inv_SKU] SET ";

                            // Each line below follows the same pattern: when the property differs
                            // from its snapshot, it appends the assignment and adds the matching
                            // parameter. For example, if only SKU and Rush changed, the text
                            // becomes "UPDATE [dbo].[Inv_SKU] SET [SKU]=@SKU,[Rush]=@Rush" before
                            // the WHERE clause is added.
                            if (this.Item_Num != _item_Num){ cmd.CommandText += ((!first) ? "," : "") + "[Item_Num]=@Item_Num"; SqlHelper.AddWithValue(cmd, "@Item_Num", System.Data.SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(isInsert, isUpdate, this.Item_Num)); madeChanges = true; first = false;}
                            if (this.Seq_Num != _seq_Num){ cmd.CommandText += ((!first) ? "," : "") + "[Seq_Num]=@Seq_Num"; SqlHelper.AddWithValue(cmd, "@Seq_Num", this.Seq_Num); madeChanges = true; first = false;}
                            if (this.ColorSeqNum != _colorSeqNum){ cmd.CommandText += ((!first) ? "," : "") + "[ColorSeqNum]=@ColorSeqNum"; SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum); madeChanges = true; first = false;}
                            if (this.SKU != _sKU){ cmd.CommandText += ((!first) ? "," : "") + "[SKU]=@SKU"; SqlHelper.AddWithValue(cmd, "@SKU", System.Data.SqlDbType.VarChar, SKU_SIZE, EvalSqlString(isInsert, isUpdate, this.SKU)); madeChanges = true; first = false;}
                            if (this.UPC != _uPC){ cmd.CommandText += ((!first) ? "," : "") + "[UPC]=@UPC"; SqlHelper.AddWithValue(cmd, "@UPC", System.Data.SqlDbType.VarChar, UPC_SIZE, EvalSqlString(isInsert, isUpdate, this.UPC)); madeChanges = true; first = false;}
                            if (this.PricelistSeqNum != _pricelistSeqNum){ cmd.CommandText += ((!first) ? "," : "") + "[PricelistSeqNum]=@PricelistSeqNum"; SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", this.PricelistSeqNum); madeChanges = true; first = false;}
                            if (this.SenderID != _senderID){ cmd.CommandText += ((!first) ? "," : "") + "[SenderID]=@SenderID"; SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(isInsert, isUpdate, this.SenderID)); madeChanges = true; first = false;}
                            if (this.IdQualifier != _idQualifier){ cmd.CommandText += ((!first) ? "," : "") + "[IdQualifier]=@IdQualifier"; SqlHelper.AddWithValue(cmd, "@IdQualifier", System.Data.SqlDbType.VarChar, IDQUALIFIER_SIZE, EvalSqlString(isInsert, isUpdate, this.IdQualifier)); madeChanges = true; first = false;}
                            // ReqShipDate uses the Date overload of AddWithValue with a true flag,
                            // the same call the INSERT branch makes.
                            if (this.ReqShipDate != _reqShipDate) 
                            { 
                                cmd.CommandText += ((!first) ? "," : "") + "[ReqShipDate]=@ReqShipDate"; 
                                SqlHelper.AddWithValue(cmd, "@ReqShipDate", this.ReqShipDate, true);
                                madeChanges = true; first = false;
                            }
                            if (this.Builder != _builder){ cmd.CommandText += ((!first) ? "," : "") + "[Builder]=@Builder"; SqlHelper.AddWithValue(cmd, "@Builder", System.Data.SqlDbType.VarChar, BUILDER_SIZE, EvalSqlString(isInsert, isUpdate, this.Builder)); madeChanges = true; first = false;}
                            if (this.Subdivision != _subdivision){ cmd.CommandText += ((!first) ? "," : "") + "[Subdivision]=@Subdivision"; SqlHelper.AddWithValue(cmd, "@Subdivision", System.Data.SqlDbType.VarChar, SUBDIVISION_SIZE, EvalSqlString(isInsert, isUpdate, this.Subdivision)); madeChanges = true; first = false;}
                            if (this.Block != _block){ cmd.CommandText += ((!first) ? "," : "") + "[Block]=@Block"; SqlHelper.AddWithValue(cmd, "@Block", System.Data.SqlDbType.VarChar, BLOCK_SIZE, EvalSqlString(isInsert, isUpdate, this.Block)); madeChanges = true; first = false;}
                            if (this.Lot != _lot){ cmd.CommandText += ((!first) ? "," : "") + "[Lot]=@Lot"; SqlHelper.AddWithValue(cmd, "@Lot", System.Data.SqlDbType.VarChar, LOT_SIZE, EvalSqlString(isInsert, isUpdate, this.Lot)); madeChanges = true; first = false;}
                            // DyeLot, FOBPoint and Reserve_Num are sent as fixed-length Char
                            // parameters with literal sizes 48, 80 and 12 rather than through the
                            // size constants.
                            if (this.DyeLot != _dyeLot){ cmd.CommandText += ((!first) ? "," : "") + "[DyeLot]=@DyeLot"; SqlHelper.AddWithValue(cmd, "@DyeLot", System.Data.SqlDbType.Char, 48, EvalSqlString(isInsert, isUpdate, this.DyeLot)); madeChanges = true; first = false;}
                            if (this.RollMin != _rollMin){ cmd.CommandText += ((!first) ? "," : "") + "[RollMin]=@RollMin"; SqlHelper.AddWithValue(cmd, "@RollMin", this.RollMin); madeChanges = true; first = false;}
                            if (this.RollMax != _rollMax){ cmd.CommandText += ((!first) ? "," : "") + "[RollMax]=@RollMax"; SqlHelper.AddWithValue(cmd, "@RollMax", this.RollMax); madeChanges = true; first = false;}
                            if (this.MaxPieces != _maxPieces){ cmd.CommandText += ((!first) ? "," : "") + "[MaxPieces]=@MaxPieces"; SqlHelper.AddWithValue(cmd, "@MaxPieces", this.MaxPieces); madeChanges = true; first = false;}
                            if (this.FOBPoint != _fOBPoint){ cmd.CommandText += ((!first) ? "," : "") + "[FOBPoint]=@FOBPoint"; SqlHelper.AddWithValue(cmd, "@FOBPoint", System.Data.SqlDbType.Char, 80, EvalSqlString(isInsert, isUpdate, this.FOBPoint)); madeChanges = true; first = false;}
                            if (this.Manf_SKU != _manf_SKU){ cmd.CommandText += ((!first) ? "," : "") + "[Manf_SKU]=@Manf_SKU"; SqlHelper.AddWithValue(cmd, "@Manf_SKU", System.Data.SqlDbType.VarChar, MANF_SKU_SIZE, EvalSqlString(isInsert, isUpdate, this.Manf_SKU)); madeChanges = true; first = false;}
                            if (this.Roll_Foot_Toggle != _roll_Foot_Toggle){ cmd.CommandText += ((!first) ? "," : "") + "[Roll_Foot_Toggle]=@Roll_Foot_Toggle"; SqlHelper.AddWithValue(cmd, "@Roll_Foot_Toggle", this.Roll_Foot_Toggle); madeChanges = true; first = false;}
                            if (this.SameDLReq != _sameDLReq){ cmd.CommandText += ((!first) ? "," : "") + "[SameDLReq]=@SameDLReq"; SqlHelper.AddWithValue(cmd, "@SameDLReq", this.SameDLReq); madeChanges = true; first = false;}
                            if (this.RollQty != _rollQty){ cmd.CommandText += ((!first) ? "," : "") + "[RollQty]=@RollQty"; SqlHelper.AddWithValue(cmd, "@RollQty", this.RollQty); madeChanges = true; first = false;}
                            if (this.Reserve_Num != _reserve_Num){ cmd.CommandText += ((!first) ? "," : "") + "[Reserve_Num]=@Reserve_Num"; SqlHelper.AddWithValue(cmd, "@Reserve_Num", System.Data.SqlDbType.Char, 12, EvalSqlString(isInsert, isUpdate, this.Reserve_Num)); madeChanges = true; first = false;}
                            if (this.ExtraSpace != _extraSpace){ cmd.CommandText += ((!first) ? "," : "") + "[ExtraSpace]=@ExtraSpace"; SqlHelper.AddWithValue(cmd, "@ExtraSpace", System.Data.SqlDbType.VarChar, EXTRASPACE_SIZE, EvalSqlString(isInsert, isUpdate, this.ExtraSpace)); madeChanges = true; first = false;}
                            if (this.PromoBuy != _promoBuy){ cmd.CommandText += ((!first) ? "," : "") + "[PromoBuy]=@PromoBuy"; SqlHelper.AddWithValue(cmd, "@PromoBuy", System.Data.SqlDbType.VarChar, PROMOBUY_SIZE, EvalSqlString(isInsert, isUpdate, this.PromoBuy)); madeChanges = true; first = false;}
                            if (this.RollLimitCodes != _rollLimitCodes){ cmd.CommandText += ((!first) ? "," : "") + "[RollLimitCodes]=@RollLimitCodes"; SqlHelper.AddWithValue(cmd, "@RollLimitCodes", System.Data.SqlDbType.VarChar, ROLLLIMITCODES_SIZE, EvalSqlString(isInsert, isUpdate, this.RollLimitCodes)); madeChanges = true; first = false;}
                            // The SET list stops here: File_SeqNum and the four audit columns are
                            // never assigned by this statement.
                            if (this.Rush != _rush){ cmd.CommandText += ((!first) ? "," : "") + "[Rush]=@Rush"; SqlHelper.AddWithValue(cmd, "@Rush", System.Data.SqlDbType.VarChar, RUSH_SIZE, EvalSqlString(isInsert, isUpdate, this.Rush)); madeChanges = true; first = false;}

                            // The WHERE clause is appended even when nothing changed; in that case
                            // the command is simply never executed.
                            cmd.CommandText += " WHERE [File_SeqNum]=@File_SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@File_SeqNum", this.File_SeqNum);

                            // The row must still carry the LastChangedDateTime this object holds.
                            // If the row has been changed since it was read, the statement matches
                            // no row. A null value is tested with IS NULL because an equality test
                            // against NULL never matches.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns, no statement runs, no "Save" result is
                            // added and the object is not refreshed, but PostSave still runs.
                            if (madeChanges)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", response);

                                if (!response.IsError)
                                {
                                    // Reloading through Init resets every snapshot to the stored
                                    // values, so a second Save straight after finds no changes;
                                    // Refresh's boolean result is not checked here.
                                    Refresh();
                                }
                            }

                            PostSave(responseList, skipValidation);
                        }
                    }
                    else // INSERT ===============================================================================
                    {
                        const bool isInsert = false;
                        const bool isUpdate = true;
                        // The INSERT branch goes through the same PreSave, validation and error
                        // gate as the UPDATE branch, with ModelOperation.Insert.
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responseList, skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responseList.IsError)
                        {
                            // Every writable column is inserted whether or not it was set.
                            // File_SeqNum is left for the database to assign, and the audit
                            // columns are not listed. The parameters are bound by name, so their
                            // order below does not have to match the column list.
                            cmd.CommandText = "INSERT INTO [dbo].[Inv_SKU] ([Item_Num],[Seq_Num],[ColorSeqNum],[SKU],[UPC],[PricelistSeqNum],[SenderID],[IdQualifier],[ReqShipDate],[Builder],[Subdivision],[Block],[Lot],[DyeLot],[RollMin],[RollMax],[MaxPieces],[FOBPoint],[Manf_SKU],[Roll_Foot_Toggle],[SameDLReq],[RollQty],[Reserve_Num],[ExtraSpace],[PromoBuy],[RollLimitCodes],[Rush]) VALUES (@Item_Num,@Seq_Num,@ColorSeqNum,@SKU,@UPC,@PricelistSeqNum,@SenderID,@IdQualifier,@ReqShipDate,@Builder,@Subdivision,@Block,@Lot,@DyeLot,@RollMin,@RollMax,@MaxPieces,@FOBPoint,@Manf_SKU,@Roll_Foot_Toggle,@SameDLReq,@RollQty,@Reserve_Num,@ExtraSpace,@PromoBuy,@RollLimitCodes,@Rush)";
                            SqlHelper.AddWithValue(cmd, "@Item_Num", System.Data.SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(isInsert, isUpdate, this.Item_Num));
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", this.Seq_Num);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@SKU", System.Data.SqlDbType.VarChar, SKU_SIZE, EvalSqlString(isInsert, isUpdate, this.SKU));
                            SqlHelper.AddWithValue(cmd, "@UPC", System.Data.SqlDbType.VarChar, UPC_SIZE, EvalSqlString(isInsert, isUpdate, this.UPC));
                            SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", this.PricelistSeqNum);
                            SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(isInsert, isUpdate, this.SenderID));
                            SqlHelper.AddWithValue(cmd, "@IdQualifier", System.Data.SqlDbType.VarChar, IDQUALIFIER_SIZE, EvalSqlString(isInsert, isUpdate, this.IdQualifier));
                            SqlHelper.AddWithValue(cmd, "@ReqShipDate", this.ReqShipDate, true);
                            SqlHelper.AddWithValue(cmd, "@Builder", System.Data.SqlDbType.VarChar, BUILDER_SIZE, EvalSqlString(isInsert, isUpdate, this.Builder));
                            SqlHelper.AddWithValue(cmd, "@Subdivision", System.Data.SqlDbType.VarChar, SUBDIVISION_SIZE, EvalSqlString(isInsert, isUpdate, this.Subdivision));
                            SqlHelper.AddWithValue(cmd, "@Block", System.Data.SqlDbType.VarChar, BLOCK_SIZE, EvalSqlString(isInsert, isUpdate, this.Block));
                            SqlHelper.AddWithValue(cmd, "@Lot", System.Data.SqlDbType.VarChar, LOT_SIZE, EvalSqlString(isInsert, isUpdate, this.Lot));
                            SqlHelper.AddWithValue(cmd, "@DyeLot", System.Data.SqlDbType.Char, 48, EvalSqlString(isInsert, isUpdate, this.DyeLot));
                            SqlHelper.AddWithValue(cmd, "@RollMin", this.RollMin);
                            SqlHelper.AddWithValue(cmd, "@RollMax", this.RollMax);
                            SqlHelper.AddWithValue(cmd, "@MaxPieces", this.MaxPieces);
                            SqlHelper.AddWithValue(cmd, "@FOBPoint", System.Data.SqlDbType.Char, 80, EvalSqlString(isInsert, isUpdate, this.FOBPoint));
                            SqlHelper.AddWithValue(cmd, "@Manf_SKU", System.Data.SqlDbType.VarChar, MANF_SKU_SIZE, EvalSqlString(isInsert, isUpdate, this.Manf_SKU));
                            SqlHelper.AddWithValue(cmd, "@Roll_Foot_Toggle", this.Roll_Foot_Toggle);
                            SqlHelper.AddWithValue(cmd, "@SameDLReq", this.SameDLReq);
                            SqlHelper.AddWithValue(cmd, "@RollQty", this.RollQty);
                            SqlHelper.AddWithValue(cmd, "@Reserve_Num", System.Data.SqlDbType.Char, 12, EvalSqlString(isInsert, isUpdate, this.Reserve_Num));
                            SqlHelper.AddWithValue(cmd, "@ExtraSpace", System.Data.SqlDbType.VarChar, EXTRASPACE_SIZE, EvalSqlString(isInsert, isUpdate, this.ExtraSpace));
                            SqlHelper.AddWithValue(cmd, "@PromoBuy", System.Data.SqlDbType.VarChar, PROMOBUY_SIZE, EvalSqlString(isInsert, isUpdate, this.PromoBuy));
                            SqlHelper.AddWithValue(cmd, "@RollLimitCodes", System.Data.SqlDbType.VarChar, ROLLLIMITCODES_SIZE, EvalSqlString(isInsert, isUpdate, this.RollLimitCodes));
                            SqlHelper.AddWithValue(cmd, "@Rush", System.Data.SqlDbType.VarChar, RUSH_SIZE, EvalSqlString(isInsert, isUpdate, this.Rush));
                            // The identity the database generated for the new row comes back as
                            // response.Identity.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // The key must be set before Refresh, because Refresh selects the
                                // row by File_SeqNum; with the old value of 0 it would find
                                // nothing.
                                this.File_SeqNum = response.Identity;
                                Refresh();
                            }

                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An exception can occur before responseList exists, for example while getting the
                // command, so a list is created here to carry the exception.
                if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", ex);
            }
            return responseList;
        }

        /// <summary>
        /// Reloads the row with this object's File_SeqNum and overwrites both properties and
        /// snapshots, discarding unsaved edits. It returns false when no row matches, leaving the
        /// object unchanged, and also returns false after logging any exception.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [File_SeqNum]=@File_SeqNum";
                    SqlHelper.AddWithValue(cmd, "@File_SeqNum", this.File_SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query throws; the two cases can
        /// be told apart only through the log.
        /// </summary>
        public static Inv_SKU Get(int File_SeqNum)
        {
            Inv_SKU obj = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [File_SeqNum]=@File_SeqNum";
                    SqlHelper.AddWithValue(cmd, "@File_SeqNum", File_SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            obj = new Inv_SKU(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                obj = null;
            }
            return obj;
        }

        /// <summary>
        /// Loads every row whose key is in the list, in whatever order the reader returns them.
        /// Keys with no row are simply absent from the result.
        /// </summary>
        public static List<Inv_SKU> Get(List<int> File_SeqNum)
        {
            List<Inv_SKU> list = new List<Inv_SKU>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause adds the IN condition on [File_SeqNum] and its
                    // parameters after the "WHERE " already in the text.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[File_SeqNum]", File_SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new Inv_SKU(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On an exception, any rows already read are dropped and an empty list is
                // returned, so callers get either the full result or nothing.
                list = new List<Inv_SKU>();
            }
            return list;
        }
        #endregion

        #region resetCached
        /// <summary>
        /// Discards unsaved edits by copying every snapshot back into its property, the key and
        /// audit fields included. For example, after Merge changes SKU, calling this restores the
        /// SKU last loaded and leaves Save nothing to write.
        /// </summary>
        public void ResetFromCached()
        {
            Item_Num = _item_Num;
            Seq_Num = _seq_Num;
            ColorSeqNum = _colorSeqNum;
            SKU = _sKU;
            UPC = _uPC;
            PricelistSeqNum = _pricelistSeqNum;
            File_SeqNum = _file_SeqNum;
            SenderID = _senderID;
            IdQualifier = _idQualifier;
            ReqShipDate = _reqShipDate;
            Builder = _builder;
            Subdivision = _subdivision;
            Block = _block;
            Lot = _lot;
            DyeLot = _dyeLot;
            RollMin = _rollMin;
            RollMax = _rollMax;
            MaxPieces = _maxPieces;
            FOBPoint = _fOBPoint;
            Manf_SKU = _manf_SKU;
            Roll_Foot_Toggle = _roll_Foot_Toggle;
            SameDLReq = _sameDLReq;
            RollQty = _rollQty;
            Reserve_Num = _reserve_Num;
            ExtraSpace = _extraSpace;
            PromoBuy = _promoBuy;
            RollLimitCodes = _rollLimitCodes;
            Rush = _rush;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Validates unless skipValidation is true, then deletes by File_SeqNum. Like Save, it
        /// returns the response list and adds exceptions to it instead of throwing.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The list is created before the try block, so the catch block can always add the
            // exception to it.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!responseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Inv_SKU] WHERE [File_SeqNum]=@File_SeqNum";
                        SqlHelper.AddWithValue(cmd, "@File_SeqNum", this.File_SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responseList.AddResult("Delete", response);
                        // PostDelete is called whether or not the delete itself reported an error.
                        PostDelete(responseList);

                        if (!response.IsError)
                        {
                            // After a successful delete, the key and audit fields are cleared in
                            // both properties and snapshots. ExistsInDatabase becomes false, while
                            // the other columns keep their values, so a later Save inserts them as
                            // a new row with a new identity.
                            File_SeqNum = _file_SeqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                responseList.AddResult("Delete", ex);
            }
            return responseList;
        }
        #endregion

        #region toString
        /// <summary>
        /// Returns only the table name, the same for every instance, rather than anything that
        /// identifies the row.
        /// </summary>
        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Equality depends on the key alone. Two different objects that have never been inserted
        /// both have File_SeqNum 0, so they compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null && obj is Inv_SKU) && ((Inv_SKU)obj).File_SeqNum == this.File_SeqNum);
        }

        /// <summary>
        /// Matches Equals by hashing only the key. An INSERT Save or a successful Delete changes
        /// the key, and with it the hash code, so an object kept in a hash-based collection must
        /// not be saved or deleted while stored there.
        /// </summary>
        public override int GetHashCode()
        {
            return File_SeqNum.GetHashCode();
        }
        #endregion

        #region custom
        /// <summary>
        /// Builds an unsaved row from a purchase order. Only Item_Num, Seq_Num and, for rolls and
        /// items, ColorSeqNum are set, and only the properties change, not the snapshots. The
        /// inventory type of the order's product code decides which values are used.
        /// </summary>
        public Inv_SKU(PurOrder purchaseOrder)
            : this()
        {
            if(purchaseOrder!=null)
            {
                // ProdCode.InvType maps the order's Pr_Code to an InventoryType value; the switch
                // below handles Roll, Item and Service.
                var prodType = ProdCode.InvType(purchaseOrder.Pr_Code);
                switch(prodType)
                {
                    case Zenlavo.Model.Flags.InventoryType.Roll:
                        Item_Num = purchaseOrder.ItemNum;
                        // Roll rows use sequence number 0, the same value that Get(string) and the
                        // roll overload of UpdateSKUInfo use for rolls.
                        Seq_Num = 0;
                        ColorSeqNum = purchaseOrder.ColorSeqNum;
                        break;
                    case Zenlavo.Model.Flags.InventoryType.Item:
                        Item_Num = purchaseOrder.ItemNum;
                        Seq_Num = purchaseOrder.ItemSeqNum;
                        ColorSeqNum = purchaseOrder.ColorSeqNum;
                        break;
                    case Zenlavo.Model.Flags.InventoryType.Service:
                        // A service row's Item_Num is built from the order number and line by
                        // PurOrder.FormatPurchaseOrderNumber; ColorSeqNum keeps its default of 0.
                        Item_Num = PurOrder.FormatPurchaseOrderNumber(purchaseOrder.PoNum, purchaseOrder.PoLine);
                        Seq_Num = 0;
                        break;
                    // Any other inventory type leaves every value from the default constructor.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Typed view of the Roll_Foot_Toggle byte. Setting it changes only Roll_Foot_Toggle, so
        /// the change is written by the next Save like any direct edit.
        /// </summary>
        public Zenlavo.Model.Flags.RollFootToggleFlag RollOrderType
        {
            get
            {
                return Flags.RollFootToggleFlagHelper.Get(Roll_Foot_Toggle);
            }
            set
            {
                Roll_Foot_Toggle = Zenlavo.Model.Flags.RollFootToggleFlagHelper.Get(value);
            }
        }

        /// <summary>
        /// Counts the rows that have this item number and sequence number. Exceptions from the
        /// command are not caught here and reach the caller. The NOLOCK hint lets the count read
        /// rows from transactions that have not committed.
        /// </summary>
        public static bool Exists(string itemNumber, int seqnum)
        {
            bool result = false;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) " +
                                "FROM [dbo].[Inv_SKU] WITH(NOLOCK) " +
                                "WHERE [Item_Num]=@ItemNum AND [Seq_Num]=@SeqNum";

                SqlHelper.AddWithValue(cmd, "@ItemNum", itemNumber);
                SqlHelper.AddWithValue(cmd, "@SeqNum", seqnum);
                // Any count above zero means true, so duplicate rows for the same pair still
                // report true.
                result = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
            }
            return result;
        }

        /// <summary>
        /// Rolls are stored with Seq_Num 0, so this looks a roll up by its number alone.
        /// </summary>
        public static Inv_SKU Get(string rollNumber)
        {
            return Get(rollNumber, 0);
        }

        /// <summary>
        /// Picks the lookup key from the order's inventory type. Roll orders use ItemNum with
        /// sequence 0, item orders use PrivStyleNum with ItemSeqNum, and service orders use
        /// SupColorNum with sequence 0. Other types, or a null order, return null.
        /// </summary>
        public static Inv_SKU Get(PurOrder purOrder)
        {
            Inv_SKU result = null;
            if(purOrder!=null)
            {
                var prodType = ProdCode.InvType(purOrder.Pr_Code);
                if (prodType == Zenlavo.Model.Flags.InventoryType.Roll)
                {
                    result = Get(purOrder.ItemNum);
                }
                else if (prodType == Zenlavo.Model.Flags.InventoryType.Item)
                {
                    result = Get(purOrder.PrivStyleNum, purOrder.ItemSeqNum);
                }
                else if (prodType == Zenlavo.Model.Flags.InventoryType.Service)
                {
                    result = Get(purOrder.SupColorNum);
                }
            }
            return result;
        }


        /// <summary>
        /// An empty item number returns null without querying. A query failure is swallowed without
        /// logging and also returns null, so callers cannot tell it from a missing row.
        /// </summary>
        public static Inv_SKU Get(string itemNumber, int seqnum)
        {
            Inv_SKU result = null;
            if(itemNumber!="")
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The extra space leaves two spaces before WHERE, which SQL Server
                        // ignores.
                        cmd.CommandText = BASE_QUERY + " "+
                                        "WHERE [Item_Num]=@ItemNum AND [Seq_Num]=@SeqNum";

                        SqlHelper.AddWithValue(cmd, "@ItemNum", System.Data.SqlDbType.VarChar, 48, itemNumber);
                        SqlHelper.AddWithValue(cmd, "@SeqNum", seqnum);

                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            // Only the first matching row is returned if several share the same
                            // item number and sequence number.
                            if (rs.Read())
                            {
                                result = new Inv_SKU(rs);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds a roll row keyed by the roll number with sequence 0 when none exists yet, taking
        /// the SKU, UPC, price list and color values from the received item. It returns true
        /// without writing when the row already exists, and otherwise returns whether the INSERT
        /// reported no error.
        /// </summary>
        public static bool UpdateSKUInfo(Zenlavo.Model.BusinessLogic.Receiving.ReceivedRollItem receivedRollItem, RollInventory rollInventory)
        {
            bool result = true;
            if (!Exists(rollInventory.Roll_Num, 0))
            {
                Inv_SKU sku = new Inv_SKU();
                sku.Item_Num = rollInventory.Roll_Num;
                sku.Seq_Num = 0;
                sku.ColorSeqNum = receivedRollItem.ColorSeqNum;
                sku.SKU = receivedRollItem.SKU;
                sku.Manf_SKU = receivedRollItem.ManfacturerSKU;
                sku.UPC = receivedRollItem.UPC;
                sku.PricelistSeqNum = receivedRollItem.PriceListSeqNum;
                // Set explicitly even though the default constructor already leaves it as an empty
                // string.
                sku.ExtraSpace = "";
                result = !(sku.Save().IsError);
            }
            return result;
        }

        /// <summary>
        /// Adds a row for the item inventory's own sequence number when none exists. A sequence
        /// number of 0 or less does nothing and returns true. The row passed as seqNum serves as a
        /// template: its site and shipping fields are copied when it exists.
        /// </summary>
        public static bool UpdateSKUInfo(Zenlavo.Model.BusinessLogic.Receiving.ReceivedRollItem receivedRollItem, ItemInventory itemInventory, int seqNum = 0)
        {
            bool result = true;
            // Example: Item_Num "X" with SeqNum 3 and seqNum 1. When no row (X, 3) exists, the
            // code reads (X, 1) and saves a new (X, 3) with values from the received item plus
            // fields from (X, 1).
            if(!Exists(itemInventory.Item_Num, itemInventory.SeqNum) && seqNum > 0)
            {
                // The template row comes from the same item number, at the sequence number passed
                // in rather than the inventory's own.
                Inv_SKU purSKU = Inv_SKU.Get(itemInventory.Item_Num, seqNum);
                if(purSKU != null)
                {
                    Inv_SKU sku = new Inv_SKU();
                    sku.Item_Num = itemInventory.Item_Num;
                    sku.Seq_Num = itemInventory.SeqNum;
                    sku.ColorSeqNum = receivedRollItem.ColorSeqNum;
                    sku.SKU = receivedRollItem.SKU;
                    sku.Manf_SKU = receivedRollItem.ManfacturerSKU;
                    sku.UPC = receivedRollItem.UPC;
                    sku.PricelistSeqNum = receivedRollItem.PriceListSeqNum;
                    sku.ExtraSpace = "";
                    // SenderID, ReqShipDate, Builder, Subdivision, Block, Lot and FOBPoint come
                    // from the template; IdQualifier, DyeLot and the roll limits stay at their
                    // defaults.
                    sku.SenderID = purSKU.SenderID;
                    sku.ReqShipDate = purSKU.ReqShipDate;
                    sku.Builder = purSKU.Builder;
                    sku.Subdivision = purSKU.Subdivision;
                    sku.Block = purSKU.Block;
                    sku.Lot = purSKU.Lot;
                    sku.FOBPoint = purSKU.FOBPoint;

                    result = !(sku.Save().IsError);
                }
                else
                {
                    // Without a template row, the new row carries only the values from the
                    // received item, as the roll overload does.
                    Inv_SKU sku = new Inv_SKU();
                    sku.Item_Num = itemInventory.Item_Num;
                    sku.Seq_Num = itemInventory.SeqNum;
                    sku.ColorSeqNum = receivedRollItem.ColorSeqNum;
                    sku.SKU = receivedRollItem.SKU;
                    sku.Manf_SKU = receivedRollItem.ManfacturerSKU;
                    sku.UPC = receivedRollItem.UPC;
                    sku.PricelistSeqNum = receivedRollItem.PriceListSeqNum;
                    sku.ExtraSpace = "";
                    result = !(sku.Save().IsError);
                }
            }
            return result;
        }
        #endregion

        #region BASE_QUERY
        /// <summary>
        /// The column order here is the ordinal order Init reads, so the two must change together.
        /// The trailing space lets callers append a WHERE clause directly. The NOLOCK hint applies
        /// to every read that uses this query, so Refresh and the Get methods can see rows that are
        /// not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Inv_SKU].[Item_Num],[Inv_SKU].[Seq_Num],[Inv_SKU].[ColorSeqNum],[Inv_SKU].[SKU],[Inv_SKU].[UPC],[Inv_SKU].[PricelistSeqNum],[Inv_SKU].[File_SeqNum],[Inv_SKU].[SenderID],[Inv_SKU].[IdQualifier],[Inv_SKU].[ReqShipDate],[Inv_SKU].[Builder],[Inv_SKU].[Subdivision],[Inv_SKU].[Block],[Inv_SKU].[Lot],[Inv_SKU].[DyeLot],[Inv_SKU].[RollMin],[Inv_SKU].[RollMax],[Inv_SKU].[MaxPieces],[Inv_SKU].[FOBPoint],[Inv_SKU].[Manf_SKU],[Inv_SKU].[Roll_Foot_Toggle],[Inv_SKU].[SameDLReq],[Inv_SKU].[RollQty],[Inv_SKU].[Reserve_Num],[Inv_SKU].[ExtraSpace],[Inv_SKU].[PromoBuy],[Inv_SKU].[RollLimitCodes],[Inv_SKU].[Rush],[Inv_SKU].[InsertedBy],[Inv_SKU].[InsertedDateTime],[Inv_SKU].[LastChangedBy],[Inv_SKU].[LastChangedDateTime] FROM [dbo].[Inv_SKU] WITH(NOLOCK) ";
        #endregion
    }
}
