/*
 * Maps one row of the EC_ASNItem table to an object and writes it back with plain SQL. The default
 * constructor sets blank values; the reader constructor fills the object from a row of BASE_QUERY
 * by column ordinal. Each column is held twice: the public property is the working value, and a
 * private field keeps the value as last read, so Save can build an UPDATE of only the changed
 * columns, guarded by the row's LastChangedDateTime. A SeqNum of zero means no row yet, so Save
 * inserts and takes the new identity instead. After any successful write Save calls Refresh, which
 * reloads the row through Init and resets both copies; Get and Query build objects from
 * BASE_QUERY, and Delete clears the key. Database errors inside Save, Delete, Refresh and Query
 * are caught and logged, then returned as results, false or a list rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one item line of an e-commerce advance ship notice.
    /// </summary>
    public class EC_ASNItem : AbstractModel
    {
        /// <summary>
        /// Logger for the exceptions caught in Save, Refresh, Query and Delete; each catch logs the
        /// exception before turning it into a result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_ASNItem).FullName);

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName; the SQL text in this class writes the
        /// name out literally rather than using this value.
        /// </summary>
        public static readonly string TABLE = "EC_ASNItem";
        /// <summary>
        /// Column name constants for code outside this class; the SQL built here spells the
        /// bracketed names out inline, so renaming a column means changing both.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
        public static readonly string CN_OrderSeqNum = "OrderSeqNum";
        public static readonly string CN_PackSeqNum = "PackSeqNum";
        public static readonly string CN_HL_IDNum = "HL_IDNum";
        public static readonly string CN_HL_ParentIDNum = "HL_ParentIDNum";
        public static readonly string CN_POLine = "POLine";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_ColorNum = "ColorNum";
        public static readonly string CN_RollNum = "RollNum";
        public static readonly string CN_DyeLot = "DyeLot";
        public static readonly string CN_SizeCode = "SizeCode";
        public static readonly string CN_ProdID = "ProdID";
        public static readonly string CN_StyleNum = "StyleNum";
        public static readonly string CN_PartNum = "PartNum";
        public static readonly string CN_UPC = "UPC";
        public static readonly string CN_Sidemark = "Sidemark";
        public static readonly string CN_SellerLineNum = "SellerLineNum";
        public static readonly string CN_NumShipped = "NumShipped";
        public static readonly string CN_UOMShip = "UOMShip";
        public static readonly string CN_Length = "Length";
        public static readonly string CN_Width = "Width";
        public static readonly string CN_UOMPhy = "UOMPhy";
        public static readonly string CN_ManufID = "ManufID";
        public static readonly string CN_ProdType = "ProdType";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_Barcode = "Barcode";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_ZENLAVOPoNum = "ZENLAVOPoNum";
        public static readonly string CN_ZENLAVOPoLine = "ZENLAVOPoLine";
        public static readonly string CN_RcvdStatus = "RcvdStatus";
        public static readonly string CN_ZENLAVOAmt = "ZENLAVOAmt";
        public static readonly string CN_NumOrdered = "NumOrdered";
        public static readonly string CN_UOMOrdered = "UOMOrdered";
        public static readonly string CN_Weight = "Weight";
        public static readonly string CN_UOMWeight = "UOMWeight";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Parameter sizes passed with each VarChar value in Save, so the size given to SQL Server
        /// matches these numbers and not the length of the string being sent.
        /// </summary>
        public static readonly int HL_IDNUM_SIZE = 50;
        public static readonly int HL_PARENTIDNUM_SIZE = 50;
        public static readonly int POLINE_SIZE = 50;
        public static readonly int SKU_SIZE = 50;
        public static readonly int COLORNUM_SIZE = 50;
        public static readonly int ROLLNUM_SIZE = 50;
        public static readonly int DYELOT_SIZE = 50;
        public static readonly int SIZECODE_SIZE = 50;
        public static readonly int PRODID_SIZE = 50;
        public static readonly int STYLENUM_SIZE = 50;
        public static readonly int PARTNUM_SIZE = 50;
        public static readonly int UPC_SIZE = 50;
        public static readonly int SIDEMARK_SIZE = 50;
        public static readonly int SELLERLINENUM_SIZE = 50;
        public static readonly int UOMSHIP_SIZE = 50;
        public static readonly int LENGTH_SIZE = 50;
        public static readonly int WIDTH_SIZE = 50;
        public static readonly int UOMPHY_SIZE = 50;
        public static readonly int MANUFID_SIZE = 50;
        public static readonly int PRODTYPE_SIZE = 50;
        public static readonly int STYLE_SIZE = 50;
        public static readonly int COLOR_SIZE = 50;
        public static readonly int BARCODE_SIZE = 50;
        public static readonly int ZENLAVOPONUM_SIZE = 50;
        public static readonly int UOMORDERED_SIZE = 50;
        public static readonly int UOMWEIGHT_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last read from the database, or the constructor default for a
        /// new object. Save compares every property with its field to decide what goes into an
        /// UPDATE, and only Init, the constructor and Delete assign them, so setting a property
        /// alone marks that column as changed.
        /// </summary>
        private int _seqNum;
        private int _headerSeqNum;
        private int _orderSeqNum;
        private int _packSeqNum;
        private string _hL_IDNum;
        private string _hL_ParentIDNum;
        private string _pOLine;
        private string _sKU;
        private string _colorNum;
        private string _rollNum;
        private string _dyeLot;
        private string _sizeCode;
        private string _prodID;
        private string _styleNum;
        private string _partNum;
        private string _uPC;
        private string _sidemark;
        private string _sellerLineNum;
        private float _numShipped;
        private string _uOMShip;
        private string _length;
        private string _width;
        private string _uOMPhy;
        private string _manufID;
        private string _prodType;
        private string _style;
        private string _color;
        private string _barcode;
        private int _status;
        private string _zENLAVOPoNum;
        private int _zENLAVOPoLine;
        private int _rcvdStatus;
        private double _zENLAVOAmt;
        private float _numOrdered;
        private string _uOMOrdered;
        private float _weight;
        private string _uOMWeight;
        private string _insertedBy;
        /// <summary>
        /// The two audit timestamps are the only nullable columns; Init reads them with
        /// SqlHelper.GetNullableDate while every other column is read with a non-null getter.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Starts a new, unsaved object: SeqNum stays 0, so ExistsInDatabase is false and a first
        /// Save inserts.
        /// </summary>
        public EC_ASNItem()
        {
            // Each line sets the property and its snapshot field to the same value, so a new
            // object starts with no columns seen as changed.
            SeqNum = _seqNum = 0;
            HeaderSeqNum = _headerSeqNum = 0;
            OrderSeqNum = _orderSeqNum = 0;
            PackSeqNum = _packSeqNum = 0;
            HL_IDNum = _hL_IDNum = "";
            HL_ParentIDNum = _hL_ParentIDNum = "";
            POLine = _pOLine = "";
            SKU = _sKU = "";
            ColorNum = _colorNum = "";
            RollNum = _rollNum = "";
            DyeLot = _dyeLot = "";
            SizeCode = _sizeCode = "";
            ProdID = _prodID = "";
            StyleNum = _styleNum = "";
            PartNum = _partNum = "";
            UPC = _uPC = "";
            Sidemark = _sidemark = "";
            SellerLineNum = _sellerLineNum = "";
            NumShipped = _numShipped = 0;
            UOMShip = _uOMShip = "";
            Length = _length = "";
            Width = _width = "";
            UOMPhy = _uOMPhy = "";
            ManufID = _manufID = "";
            ProdType = _prodType = "";
            Style = _style = "";
            Color = _color = "";
            Barcode = _barcode = "";
            Status = _status = 0;
            ZENLAVOPoNum = _zENLAVOPoNum = "";
            ZENLAVOPoLine = _zENLAVOPoLine = 0;
            RcvdStatus = _rcvdStatus = 0;
            ZENLAVOAmt = _zENLAVOAmt = 0;
            NumOrdered = _numOrdered = 0;
            UOMOrdered = _uOMOrdered = "";
            Weight = _weight = 0;
            UOMWeight = _uOMWeight = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Called with true here and with false by the reader constructor after Init, so the
            // hook can tell a new object from a loaded one.
            AddOnInit(true);
        }

        /// <summary>
        /// Runs the default constructor first, so AddOnInit(true) has already run once before Init
        /// overwrites the defaults and AddOnInit(false) runs.
        /// </summary>
        internal EC_ASNItem(SqlDataReader rs) : this()
        {
            // Init reads from whatever row the reader is on; the caller must have called Read and
            // the query must select columns in BASE_QUERY order.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Loads every column from the current reader row by ordinal and resets the snapshot fields
        /// to match, so after Init no column counts as changed. Both the reader constructor and
        /// Refresh rely on this reset to make the freshly read row the new baseline for Save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 40 follow the column list in BASE_QUERY; reordering that list without
            // changing these numbers puts values into the wrong properties or makes a typed getter
            // throw.
            SeqNum = _seqNum = rs.GetInt32(0);
            HeaderSeqNum = _headerSeqNum = rs.GetInt32(1);
            OrderSeqNum = _orderSeqNum = rs.GetInt32(2);
            PackSeqNum = _packSeqNum = rs.GetInt32(3);
            // The SqlDataReader typed getters such as GetString and GetInt32 throw when the column
            // is NULL, so every non-date column must hold a value for this read to succeed.
            HL_IDNum = _hL_IDNum = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            HL_ParentIDNum = _hL_ParentIDNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            POLine = _pOLine = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            ColorNum = _colorNum = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            RollNum = _rollNum = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            DyeLot = _dyeLot = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            SizeCode = _sizeCode = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            ProdID = _prodID = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            StyleNum = _styleNum = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            PartNum = _partNum = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Sidemark = _sidemark = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            SellerLineNum = _sellerLineNum = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            // NumShipped, NumOrdered and Weight are read with GetFloat, and ZENLAVOAmt with
            // GetDouble, so the column types must be the matching real and float SQL types.
            NumShipped = _numShipped = rs.GetFloat(18);
            UOMShip = _uOMShip = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            Length = _length = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            Width = _width = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            UOMPhy = _uOMPhy = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            ManufID = _manufID = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            ProdType = _prodType = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            Barcode = _barcode = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            Status = _status = rs.GetInt32(28);
            ZENLAVOPoNum = _zENLAVOPoNum = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            ZENLAVOPoLine = _zENLAVOPoLine = rs.GetInt32(30);
            RcvdStatus = _rcvdStatus = rs.GetInt32(31);
            ZENLAVOAmt = _zENLAVOAmt = rs.GetDouble(32);
            NumOrdered = _numOrdered = rs.GetFloat(33);
            UOMOrdered = _uOMOrdered = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            Weight = _weight = rs.GetFloat(35);
            UOMWeight = _uOMWeight = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(37));
            // Date columns go through SqlHelper.GetNullableDate, so a NULL in the database leaves
            // the property null instead of throwing.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 38);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 40);
        }

        /// <summary>
        /// Only code in this assembly can set the key; Save sets it from the new identity and
        /// Delete puts it back to 0.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int HeaderSeqNum { get; set; }
        public int OrderSeqNum { get; set; }
        public int PackSeqNum { get; set; }
        public string HL_IDNum { get; set; }
        public string HL_ParentIDNum { get; set; }
        public string POLine { get; set; }
        public string SKU { get; set; }
        public string ColorNum { get; set; }
        public string RollNum { get; set; }
        public string DyeLot { get; set; }
        public string SizeCode { get; set; }
        public string ProdID { get; set; }
        public string StyleNum { get; set; }
        public string PartNum { get; set; }
        public string UPC { get; set; }
        public string Sidemark { get; set; }
        public string SellerLineNum { get; set; }
        public float NumShipped { get; set; }
        public string UOMShip { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string UOMPhy { get; set; }
        public string ManufID { get; set; }
        public string ProdType { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Barcode { get; set; }
        public int Status { get; set; }
        public string ZENLAVOPoNum { get; set; }
        public int ZENLAVOPoLine { get; set; }
        public int RcvdStatus { get; set; }
        public double ZENLAVOAmt { get; set; }
        public float NumOrdered { get; set; }
        public string UOMOrdered { get; set; }
        public float Weight { get; set; }
        public string UOMWeight { get; set; }
        /// <summary>
        /// The audit columns can only be set inside the assembly, and Save writes none of them in
        /// either the INSERT or the UPDATE, so their values here only ever come from a read.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // A zero key means no row has been loaded or inserted; the table's identity values are
            // taken to be non-zero.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// SeqNum as text, so an unsaved object shows "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation recorded in the response is fixed here from ExistsInDatabase, before
            // PreSave or validation run.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command serves the whole save; parameters are added to it as columns are
                // found changed, and it is disposed when the block ends, also on an exception.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so it can adjust properties and have those
                    // changes both validated and written.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // A validation error, or one added by PreSave, skips the write and also skips
                    // PostSave, returning only the errors.
                    if (!ores.IsError)
                    {
                        // Stays null when an update finds nothing changed, which later skips
                        // adding a result and reloading the row.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Collects ",[Column]=@Column" pieces, each with a leading comma, so
                            // the first comma is cut off when the SET clause is built.
                            string set = "";
                            // A column is written only when its property differs from the snapshot
                            // taken at load time. Setting a value back to what was loaded counts
                            // as no change, and a change made to the row elsewhere since the load
                            // is only noticed through the LastChangedDateTime check below.
                            if (HeaderSeqNum != _headerSeqNum) { set += ",[HeaderSeqNum]=@HeaderSeqNum"; SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", HeaderSeqNum); }
                            if (OrderSeqNum != _orderSeqNum) { set += ",[OrderSeqNum]=@OrderSeqNum"; SqlHelper.AddWithValue(cmd, "@OrderSeqNum", OrderSeqNum); }
                            if (PackSeqNum != _packSeqNum) { set += ",[PackSeqNum]=@PackSeqNum"; SqlHelper.AddWithValue(cmd, "@PackSeqNum", PackSeqNum); }
                            // String columns are compared with the string != operator, which
                            // compares by value and case, so a case-only edit counts as a change.
                            if (HL_IDNum != _hL_IDNum) { set += ",[HL_IDNum]=@HL_IDNum"; SqlHelper.AddWithValue(cmd, "@HL_IDNum", SqlDbType.VarChar, HL_IDNUM_SIZE, EvalSqlString(false, true, HL_IDNum)); }
                            if (HL_ParentIDNum != _hL_ParentIDNum) { set += ",[HL_ParentIDNum]=@HL_ParentIDNum"; SqlHelper.AddWithValue(cmd, "@HL_ParentIDNum", SqlDbType.VarChar, HL_PARENTIDNUM_SIZE, EvalSqlString(false, true, HL_ParentIDNum)); }
                            if (POLine != _pOLine) { set += ",[POLine]=@POLine"; SqlHelper.AddWithValue(cmd, "@POLine", SqlDbType.VarChar, POLINE_SIZE, EvalSqlString(false, true, POLine)); }
                            if (SKU != _sKU) { set += ",[SKU]=@SKU"; SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU)); }
                            if (ColorNum != _colorNum) { set += ",[ColorNum]=@ColorNum"; SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, EvalSqlString(false, true, ColorNum)); }
                            if (RollNum != _rollNum) { set += ",[RollNum]=@RollNum"; SqlHelper.AddWithValue(cmd, "@RollNum", SqlDbType.VarChar, ROLLNUM_SIZE, EvalSqlString(false, true, RollNum)); }
                            if (DyeLot != _dyeLot) { set += ",[DyeLot]=@DyeLot"; SqlHelper.AddWithValue(cmd, "@DyeLot", SqlDbType.VarChar, DYELOT_SIZE, EvalSqlString(false, true, DyeLot)); }
                            if (SizeCode != _sizeCode) { set += ",[SizeCode]=@SizeCode"; SqlHelper.AddWithValue(cmd, "@SizeCode", SqlDbType.VarChar, SIZECODE_SIZE, EvalSqlString(false, true, SizeCode)); }
                            if (ProdID != _prodID) { set += ",[ProdID]=@ProdID"; SqlHelper.AddWithValue(cmd, "@ProdID", SqlDbType.VarChar, PRODID_SIZE, EvalSqlString(false, true, ProdID)); }
                            if (StyleNum != _styleNum) { set += ",[StyleNum]=@StyleNum"; SqlHelper.AddWithValue(cmd, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, EvalSqlString(false, true, StyleNum)); }
                            if (PartNum != _partNum) { set += ",[PartNum]=@PartNum"; SqlHelper.AddWithValue(cmd, "@PartNum", SqlDbType.VarChar, PARTNUM_SIZE, EvalSqlString(false, true, PartNum)); }
                            if (UPC != _uPC) { set += ",[UPC]=@UPC"; SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, UPC)); }
                            if (Sidemark != _sidemark) { set += ",[Sidemark]=@Sidemark"; SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, true, Sidemark)); }
                            if (SellerLineNum != _sellerLineNum) { set += ",[SellerLineNum]=@SellerLineNum"; SqlHelper.AddWithValue(cmd, "@SellerLineNum", SqlDbType.VarChar, SELLERLINENUM_SIZE, EvalSqlString(false, true, SellerLineNum)); }
                            // Floats and the double are compared exactly; a value that only rounds
                            // differently from the loaded one still triggers a write of that
                            // column.
                            if (NumShipped != _numShipped) { set += ",[NumShipped]=@NumShipped"; SqlHelper.AddWithValue(cmd, "@NumShipped", NumShipped); }
                            if (UOMShip != _uOMShip) { set += ",[UOMShip]=@UOMShip"; SqlHelper.AddWithValue(cmd, "@UOMShip", SqlDbType.VarChar, UOMSHIP_SIZE, EvalSqlString(false, true, UOMShip)); }
                            if (Length != _length) { set += ",[Length]=@Length"; SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, EvalSqlString(false, true, Length)); }
                            if (Width != _width) { set += ",[Width]=@Width"; SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, EvalSqlString(false, true, Width)); }
                            if (UOMPhy != _uOMPhy) { set += ",[UOMPhy]=@UOMPhy"; SqlHelper.AddWithValue(cmd, "@UOMPhy", SqlDbType.VarChar, UOMPHY_SIZE, EvalSqlString(false, true, UOMPhy)); }
                            if (ManufID != _manufID) { set += ",[ManufID]=@ManufID"; SqlHelper.AddWithValue(cmd, "@ManufID", SqlDbType.VarChar, MANUFID_SIZE, EvalSqlString(false, true, ManufID)); }
                            if (ProdType != _prodType) { set += ",[ProdType]=@ProdType"; SqlHelper.AddWithValue(cmd, "@ProdType", SqlDbType.VarChar, PRODTYPE_SIZE, EvalSqlString(false, true, ProdType)); }
                            if (Style != _style) { set += ",[Style]=@Style"; SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style)); }
                            if (Color != _color) { set += ",[Color]=@Color"; SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color)); }
                            if (Barcode != _barcode) { set += ",[Barcode]=@Barcode"; SqlHelper.AddWithValue(cmd, "@Barcode", SqlDbType.VarChar, BARCODE_SIZE, EvalSqlString(false, true, Barcode)); }
                            if (Status != _status) { set += ",[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", Status); }
                            if (ZENLAVOPoNum != _zENLAVOPoNum) { set += ",[ZENLAVOPoNum]=@ZENLAVOPoNum"; SqlHelper.AddWithValue(cmd, "@ZENLAVOPoNum", SqlDbType.VarChar, ZENLAVOPONUM_SIZE, EvalSqlString(false, true, ZENLAVOPoNum)); }
                            if (ZENLAVOPoLine != _zENLAVOPoLine) { set += ",[ZENLAVOPoLine]=@ZENLAVOPoLine"; SqlHelper.AddWithValue(cmd, "@ZENLAVOPoLine", ZENLAVOPoLine); }
                            if (RcvdStatus != _rcvdStatus) { set += ",[RcvdStatus]=@RcvdStatus"; SqlHelper.AddWithValue(cmd, "@RcvdStatus", RcvdStatus); }
                            if (ZENLAVOAmt != _zENLAVOAmt) { set += ",[ZENLAVOAmt]=@ZENLAVOAmt"; SqlHelper.AddWithValue(cmd, "@ZENLAVOAmt", ZENLAVOAmt); }
                            if (NumOrdered != _numOrdered) { set += ",[NumOrdered]=@NumOrdered"; SqlHelper.AddWithValue(cmd, "@NumOrdered", NumOrdered); }
                            if (UOMOrdered != _uOMOrdered) { set += ",[UOMOrdered]=@UOMOrdered"; SqlHelper.AddWithValue(cmd, "@UOMOrdered", SqlDbType.VarChar, UOMORDERED_SIZE, EvalSqlString(false, true, UOMOrdered)); }
                            if (Weight != _weight) { set += ",[Weight]=@Weight"; SqlHelper.AddWithValue(cmd, "@Weight", Weight); }
                            if (UOMWeight != _uOMWeight) { set += ",[UOMWeight]=@UOMWeight"; SqlHelper.AddWithValue(cmd, "@UOMWeight", SqlDbType.VarChar, UOMWEIGHT_SIZE, EvalSqlString(false, true, UOMWeight)); }
                            // With no changed column no statement runs at all, so an unchanged
                            // object costs no database call and its LastChangedDateTime stays as
                            // it was.
                            if (set.Length > 0)
                            {
                                // Example: if only SKU and Weight changed, set is
                                // ",[SKU]=@SKU,[Weight]=@Weight" and becomes "SET
                                // [SKU]=@SKU,[Weight]=@Weight WHERE [SeqNum]=@SeqNum AND
                                // [LastChangedDateTime]=@LastChangedDateTime". When the loaded
                                // timestamp is null the condition uses IS NULL, because an "=
                                // NULL" comparison never matches any row in SQL.
                                cmd.CommandText = "UPDATE [dbo].[EC_ASNItem] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // The parameter is added only when the WHERE text refers to it,
                                // keeping the two branches above in step.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // The 1 goes to the helper with the command; the WHERE clause can
                                // match at most the one row with this key, and none when
                                // LastChangedDateTime no longer matches.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Inserts every column except SeqNum, which is taken from the identity
                            // returned below, and the four audit columns, which Save never writes.
                            cmd.CommandText = "INSERT INTO [dbo].[EC_ASNItem] ([HeaderSeqNum],[OrderSeqNum],[PackSeqNum],[HL_IDNum],[HL_ParentIDNum],[POLine],[SKU],[ColorNum],[RollNum],[DyeLot],[SizeCode],[ProdID],[StyleNum],[PartNum],[UPC],[Sidemark],[SellerLineNum],[NumShipped],[UOMShip],[Length],[Width],[UOMPhy],[ManufID],[ProdType],[Style],[Color],[Barcode],[Status],[ZENLAVOPoNum],[ZENLAVOPoLine],[RcvdStatus],[ZENLAVOAmt],[NumOrdered],[UOMOrdered],[Weight],[UOMWeight]) VALUES (@HeaderSeqNum,@OrderSeqNum,@PackSeqNum,@HL_IDNum,@HL_ParentIDNum,@POLine,@SKU,@ColorNum,@RollNum,@DyeLot,@SizeCode,@ProdID,@StyleNum,@PartNum,@UPC,@Sidemark,@SellerLineNum,@NumShipped,@UOMShip,@Length,@Width,@UOMPhy,@ManufID,@ProdType,@Style,@Color,@Barcode,@Status,@ZENLAVOPoNum,@ZENLAVOPoLine,@RcvdStatus,@ZENLAVOAmt,@NumOrdered,@UOMOrdered,@Weight,@UOMWeight)";
                            SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", HeaderSeqNum);
                            SqlHelper.AddWithValue(cmd, "@OrderSeqNum", OrderSeqNum);
                            SqlHelper.AddWithValue(cmd, "@PackSeqNum", PackSeqNum);
                            // String values go through EvalSqlString with the same two flags as in
                            // the update branch, so inserted and updated text is prepared the same
                            // way.
                            SqlHelper.AddWithValue(cmd, "@HL_IDNum", SqlDbType.VarChar, HL_IDNUM_SIZE, EvalSqlString(false, true, HL_IDNum));
                            SqlHelper.AddWithValue(cmd, "@HL_ParentIDNum", SqlDbType.VarChar, HL_PARENTIDNUM_SIZE, EvalSqlString(false, true, HL_ParentIDNum));
                            SqlHelper.AddWithValue(cmd, "@POLine", SqlDbType.VarChar, POLINE_SIZE, EvalSqlString(false, true, POLine));
                            SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
                            SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, EvalSqlString(false, true, ColorNum));
                            SqlHelper.AddWithValue(cmd, "@RollNum", SqlDbType.VarChar, ROLLNUM_SIZE, EvalSqlString(false, true, RollNum));
                            SqlHelper.AddWithValue(cmd, "@DyeLot", SqlDbType.VarChar, DYELOT_SIZE, EvalSqlString(false, true, DyeLot));
                            SqlHelper.AddWithValue(cmd, "@SizeCode", SqlDbType.VarChar, SIZECODE_SIZE, EvalSqlString(false, true, SizeCode));
                            SqlHelper.AddWithValue(cmd, "@ProdID", SqlDbType.VarChar, PRODID_SIZE, EvalSqlString(false, true, ProdID));
                            SqlHelper.AddWithValue(cmd, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, EvalSqlString(false, true, StyleNum));
                            SqlHelper.AddWithValue(cmd, "@PartNum", SqlDbType.VarChar, PARTNUM_SIZE, EvalSqlString(false, true, PartNum));
                            SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, UPC));
                            SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, true, Sidemark));
                            SqlHelper.AddWithValue(cmd, "@SellerLineNum", SqlDbType.VarChar, SELLERLINENUM_SIZE, EvalSqlString(false, true, SellerLineNum));
                            SqlHelper.AddWithValue(cmd, "@NumShipped", NumShipped);
                            SqlHelper.AddWithValue(cmd, "@UOMShip", SqlDbType.VarChar, UOMSHIP_SIZE, EvalSqlString(false, true, UOMShip));
                            SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, EvalSqlString(false, true, Length));
                            SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, EvalSqlString(false, true, Width));
                            SqlHelper.AddWithValue(cmd, "@UOMPhy", SqlDbType.VarChar, UOMPHY_SIZE, EvalSqlString(false, true, UOMPhy));
                            SqlHelper.AddWithValue(cmd, "@ManufID", SqlDbType.VarChar, MANUFID_SIZE, EvalSqlString(false, true, ManufID));
                            SqlHelper.AddWithValue(cmd, "@ProdType", SqlDbType.VarChar, PRODTYPE_SIZE, EvalSqlString(false, true, ProdType));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
                            SqlHelper.AddWithValue(cmd, "@Barcode", SqlDbType.VarChar, BARCODE_SIZE, EvalSqlString(false, true, Barcode));
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOPoNum", SqlDbType.VarChar, ZENLAVOPONUM_SIZE, EvalSqlString(false, true, ZENLAVOPoNum));
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOPoLine", ZENLAVOPoLine);
                            SqlHelper.AddWithValue(cmd, "@RcvdStatus", RcvdStatus);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOAmt", ZENLAVOAmt);
                            SqlHelper.AddWithValue(cmd, "@NumOrdered", NumOrdered);
                            SqlHelper.AddWithValue(cmd, "@UOMOrdered", SqlDbType.VarChar, UOMORDERED_SIZE, EvalSqlString(false, true, UOMOrdered));
                            SqlHelper.AddWithValue(cmd, "@Weight", Weight);
                            SqlHelper.AddWithValue(cmd, "@UOMWeight", SqlDbType.VarChar, UOMWEIGHT_SIZE, EvalSqlString(false, true, UOMWeight));
                            // The helper returns the new identity with the response; it is read
                            // only when the insert reports no error.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting the key switches ExistsInDatabase to true, so Refresh
                                // below can find the row and later saves become updates.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // Null here means an update with nothing to write; then no "Save" result
                        // is recorded and the object keeps its current values.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading replaces every property with what the database holds
                                // and resets the snapshot fields, so a second Save right after
                                // finds no changes. Refresh's own result is not checked; when it
                                // fails the object keeps its values and the save still counts as
                                // done.
                                Refresh();
                            }
                        }
                        // PostSave runs after the reload, so it sees the stored values, including
                        // the new SeqNum after an insert.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from PreSave, validation, building the SQL or the helpers, ends
                // the save here; PostSave does not run and the exception is added to the response
                // instead of being thrown.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads this object from the row with the current SeqNum through Init. It returns true
        /// only when a row was read; with no matching row, or on an exception, it returns false and
        /// leaves every property and snapshot as it was.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after the table hint, so the WHERE clause can
                    // be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; SeqNum is the key, so at most one row
                        // matches.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown, so callers see only the false result.
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static EC_ASNItem Get(int seqNum)
        {
            // Goes through Query, so the row is read with the NOLOCK hint and a database error
            // yields null just as a missing key does.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<EC_ASNItem> Query(string sql, params object[] values)
        {
            // Rows are added as they are read, so an exception partway through the reader returns
            // the rows already built.
            List<EC_ASNItem> list = new List<EC_ASNItem>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values map to @P0, @P1 and so on by position, so the SQL text must use those
                    // names in the same order as the arguments.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row builds a full object through the reader constructor,
                            // running the default setup, Init and AddOnInit(false) in that order.
                            list.Add(new EC_ASNItem(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Deletes the row with the current SeqNum after optional validation for the Delete
        /// operation. It records the helper's result, calls PostDelete, and on success clears the
        /// key and audit values; other columns keep their values and snapshots.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                // As in Save, a validation error stops before any SQL is run, and PostDelete is
                // not called then.
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[EC_ASNItem] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // The row is matched on SeqNum alone, without the LastChangedDateTime
                        // check Save uses, so a row changed elsewhere since the load is still
                        // deleted.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs after the result is recorded and whether or not the
                        // delete failed, so it can inspect the response for errors.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        /// <summary>
        /// Returns the same fixed text for every instance; DefaultFriendlyIdentity gives the key
        /// instead.
        /// </summary>
        public override string ToString()
        {
            return "EC_ASNItem";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the two boxed int keys by value, so only SeqNum
            // decides equality and every other column is ignored.
            return obj is EC_ASNItem && Equals(((EC_ASNItem)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Based on SeqNum like Equals, so the hash changes when Save sets the key after an
            // insert or Delete clears it; an object kept in a hash-based set or dictionary across
            // those calls will no longer be found under its old hash.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[EC_ASNItem].[SeqNum]," + //0
            "[EC_ASNItem].[HeaderSeqNum]," + //1
            "[EC_ASNItem].[OrderSeqNum]," + //2
            "[EC_ASNItem].[PackSeqNum]," + //3
            "[EC_ASNItem].[HL_IDNum]," + //4
            "[EC_ASNItem].[HL_ParentIDNum]," + //5
            "[EC_ASNItem].[POLine]," + //6
            "[EC_ASNItem].[SKU]," + //7
            "[EC_ASNItem].[ColorNum]," + //8
            "[EC_ASNItem].[RollNum]," + //9
            "[EC_ASNItem].[DyeLot]," + //10
            "[EC_ASNItem].[SizeCode]," + //11
            "[EC_ASNItem].[ProdID]," + //12
            "[EC_ASNItem].[StyleNum]," + //13
            "[EC_ASNItem].[PartNum]," + //14
            "[EC_ASNItem].[UPC]," + //15
            "[EC_ASNItem].[Sidemark]," + //16
            "[EC_ASNItem].[SellerLineNum]," + //17
            "[EC_ASNItem].[NumShipped]," + //18
            "[EC_ASNItem].[UOMShip]," + //19
            "[EC_ASNItem].[Length]," + //20
            "[EC_ASNItem].[Width]," + //21
            "[EC_ASNItem].[UOMPhy]," + //22
            "[EC_ASNItem].[ManufID]," + //23
            "[EC_ASNItem].[ProdType]," + //24
            "[EC_ASNItem].[Style]," + //25
            "[EC_ASNItem].[Color]," + //26
            "[EC_ASNItem].[Barcode]," + //27
            "[EC_ASNItem].[Status]," + //28
            "[EC_ASNItem].[ZENLAVOPoNum]," + //29
            "[EC_ASNItem].[ZENLAVOPoLine]," + //30
            "[EC_ASNItem].[RcvdStatus]," + //31
            "[EC_ASNItem].[ZENLAVOAmt]," + //32
            "[EC_ASNItem].[NumOrdered]," + //33
            "[EC_ASNItem].[UOMOrdered]," + //34
            "[EC_ASNItem].[Weight]," + //35
            "[EC_ASNItem].[UOMWeight]," + //36
            "[EC_ASNItem].[InsertedBy]," + //37
            "[EC_ASNItem].[InsertedDateTime]," + //38
            "[EC_ASNItem].[LastChangedBy]," + //39
            "[EC_ASNItem].[LastChangedDateTime] " + //40
            "FROM [dbo].[EC_ASNItem] WITH(NOLOCK) ";
    }
}
