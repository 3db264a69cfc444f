/*
 * Maps one row of the dbo.BaseLine table onto an object and carries out its reads, inserts,
 * updates and deletes through SqlCommand objects taken from DbLogon. Each column is held twice: a
 * private underscore field records the value as last loaded or saved, and the public property
 * holds the value being edited. Reads run BASE_QUERY and hand each row to Init, which fills both
 * copies by column position. Save compares each property with its field so an update writes only
 * changed columns, then calls Refresh so both copies again agree with the stored row. Updates also
 * match on LastChangedDateTime, so a row whose stored stamp no longer equals the loaded one is
 * left untouched.
 */
using System;
using System.Collections.Generic;
using NLog;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Web.Caching;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A row counts as new while SeqNum is 0 and as stored once SeqNum holds a key;
    /// ExistsInDatabase, IsInsert, Save, Delete, Equals and GetHashCode all key off that one
    /// number.
    /// </summary>
    public class BaseLine : AbstractModel
    {
        // ---------------------------------------------------------------
        // Cached Fields
        
        private int _seqNum;
        /// <summary>
        /// These fields are the snapshot of the last loaded or saved values. Save compares each
        /// property with its field to decide which columns go into the UPDATE, and ResetFromCached
        /// copies them back. Only the constructors, Init and Delete write them, so edits made
        /// through the properties or Merge stay visible as pending changes until a Save ends in
        /// Refresh.
        /// </summary>
        private String _pr_Code;
        private String _inv_Num;
        private String _roll_Item_Num;
        private String _style;
        private String _color;
        private double _qty;
        private double _net_Cost;
        private double _grs_Cost;
        private double _freight;
        private double _price;
        private double _line_Tot;
        private double _width;
        private double _prof_Perc;
        private int _itemSeqNum;
        private String _supplier;
        private String _serialNum;
        private bool _useTaxLine;
        private double _overhead;
        private double _lineLoad;
        private int _lineSeqNum;
        private int _headerSeqNum;
        private int _baseHeadSeqNum;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// One NLog logger shared by all instances; every catch block in the class logs its
        /// exception here before returning its fallback value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BaseLine).FullName);

        // --------------------------------------------------------------
        // Retrieval Methods

		

		public static List<BaseLine> GetWithBaseHeadSeqnum(int inBaseHeadSeqNum)
		
        {
			// Returns every row whose BaseHeadSeqNum equals the argument, one BaseLine per row in
			// the order the reader yields them. Any failure is logged and turns the result into an
			// empty list, so callers cannot tell an error apart from no matching rows.
			List<BaseLine> results = new List<BaseLine>();
			try
			{
				// DbLogon.SqlCommand supplies the command, and the using block disposes it once
				// the reader has been read to the end.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The condition is appended straight after BASE_QUERY's FROM clause, and the
					// key travels as a parameter rather than inside the SQL text.
					cmd.CommandText = BASE_QUERY + " WHERE BaseHeadSeqNum = @SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", inBaseHeadSeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// The reader constructor fills both the property and the cached copy
							// of every column, so each returned object starts with no pending
							// changes.
							results.Add(new BaseLine(rs));
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				// A fresh list replaces any rows already added before the failure, so a partial
				// result is never returned.
				results = new List<BaseLine>();
			}

			return results;
		}
		

        /// <summary>
        /// Default Constructor
        /// Initializes all member variables to empty or null state.
        /// </summary>
        public BaseLine()
        {
            // Both copies of each column get the same empty value, so a new object shows no
            // differences to Save, and SeqNum 0 marks it as not yet stored.
            SeqNum = _seqNum = 0;
            Pr_Code = _pr_Code = "";
            Inv_Num = _inv_Num = "";
            Roll_Item_Num = _roll_Item_Num = "";
            Style = _style = "";
            Color = _color = "";
            Qty = _qty = 0;
            Net_Cost = _net_Cost = 0;
            Grs_Cost = _grs_Cost = 0;
            Freight = _freight = 0;
            Price = _price = 0;
            Line_Tot = _line_Tot = 0;
            Width = _width = 0;
            Prof_Perc = _prof_Perc = 0;
            ItemSeqNum = _itemSeqNum = 0;
            Supplier = _supplier = "";
            SerialNum = _serialNum = "";
            UseTaxLine = _useTaxLine = false;
            Overhead = _overhead = 0;
            LineLoad = _lineLoad = 0;
            LineSeqNum = _lineSeqNum = 0;
            HeaderSeqNum = _headerSeqNum = 0;
            BaseHeadSeqNum = _baseHeadSeqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null; 

            // The default constructor passes true to AddOnInit, while the reader and copy
            // constructors and Merge pass false; the two constructors reach this line through
            // this(), so they call AddOnInit twice, first with true and then with false.
            AddOnInit(true);
        }

        /// <summary>
        /// Creates new object using values from the database.
        /// Used during a retrieval based on primary keys.
        /// </summary>
        internal BaseLine(SqlDataReader rs)
            : this()
        {
            // this() has already set defaults; Init then overwrites every column from the current
            // reader row, which must come from BASE_QUERY so the ordinals line up.
            Init(rs);
            AddOnInit(false);
        }


        /// <summary>
        /// Creates a new object by copying an existing object of the same type.
        /// This is used to duplicate objects in memory.
        /// </summary>
        public BaseLine(BaseLine baseline, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (baseline != null)
            {

                // With the default clearPrimaryKey of true, SeqNum stays 0, so the copy counts as
                // a new row and its first Save inserts it under a fresh identity; passing false
                // keeps the key, so Save updates the source's row instead.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = baseline.SeqNum;
                }
                // Each value is written to both the property and the cached field, so the copy
                // starts with no unsaved changes relative to the values it took from the source,
                // including the audit columns.
                Pr_Code = _pr_Code = baseline.Pr_Code;
                Inv_Num = _inv_Num = baseline.Inv_Num;
                Roll_Item_Num = _roll_Item_Num = baseline.Roll_Item_Num;
                Style = _style = baseline.Style;
                Color = _color = baseline.Color;
                Qty = _qty = baseline.Qty;
                Net_Cost = _net_Cost = baseline.Net_Cost;
                Grs_Cost = _grs_Cost = baseline.Grs_Cost;
                Freight = _freight = baseline.Freight;
                Price = _price = baseline.Price;
                Line_Tot = _line_Tot = baseline.Line_Tot;
                Width = _width = baseline.Width;
                Prof_Perc = _prof_Perc = baseline.Prof_Perc;
                ItemSeqNum = _itemSeqNum = baseline.ItemSeqNum;
                Supplier = _supplier = baseline.Supplier;
                SerialNum = _serialNum = baseline.SerialNum;
                UseTaxLine = _useTaxLine = baseline.UseTaxLine;
                Overhead = _overhead = baseline.Overhead;
                LineLoad = _lineLoad = baseline.LineLoad;
                LineSeqNum = _lineSeqNum = baseline.LineSeqNum;
                HeaderSeqNum = _headerSeqNum = baseline.HeaderSeqNum;
                BaseHeadSeqNum = _baseHeadSeqNum = baseline.BaseHeadSeqNum;
                InsertedBy = _insertedBy = baseline.InsertedBy;
                InsertedDateTime = _insertedDateTime = baseline.InsertedDateTime;
                LastChangedBy = _lastChangedBy = baseline.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = baseline.LastChangedDateTime;             
        

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Initalizes the content of this object
        /// This method assumes that all columns are returned from the SqlDataReader in
        /// the correct order.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // countIndex is post-incremented after each read, so columns are consumed at ordinals
            // 0 through 26 in exactly BASE_QUERY's order; for example SeqNum is read at 0, Qty at
            // 6 and LastChangedDateTime at 26. Adding, removing or reordering a column in
            // BASE_QUERY needs the same change here.
            int countIndex = 0;
            // Writing both property and field marks the row as unchanged, which is what lets
            // Refresh clear pending changes after a save.
            SeqNum = _seqNum = rs.GetInt32(countIndex++);
            // GetString is called directly, so these string reads assume the column holds no NULL;
            // the value then goes through Utilities.EvalStringIgnoreTab.
            Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [pr_code] VARCHAR(2)
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [inv_num] VARCHAR(8)
            Roll_Item_Num = _roll_Item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [roll_item_num] VARCHAR(48)
            Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [style] VARCHAR(80)
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [color] VARCHAR(80)
            Qty = _qty = rs.GetDouble(countIndex++);
            Net_Cost = _net_Cost = rs.GetDouble(countIndex++);
            Grs_Cost = _grs_Cost = rs.GetDouble(countIndex++);
            Freight = _freight = rs.GetDouble(countIndex++);
            Price = _price = rs.GetDouble(countIndex++);
            Line_Tot = _line_Tot = rs.GetDouble(countIndex++);
            Width = _width = rs.GetDouble(countIndex++);
            Prof_Perc = _prof_Perc = rs.GetDouble(countIndex++);
            ItemSeqNum = _itemSeqNum = rs.GetInt32(countIndex++);
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [supplier] VARCHAR(80)
            SerialNum = _serialNum = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [serialnum] VARCHAR(40)
            // UseTaxLine is read as a single byte at ordinal 17 and passed to
            // Utilities.ConvertType<bool> together with false.
            UseTaxLine = _useTaxLine = Utilities.ConvertType<bool>(rs.GetByte(countIndex++), false);
            Overhead = _overhead = rs.GetDouble(countIndex++);
            LineLoad = _lineLoad = rs.GetDouble(countIndex++);
            LineSeqNum = _lineSeqNum = rs.GetInt32(countIndex++);
            HeaderSeqNum = _headerSeqNum = rs.GetInt32(countIndex++);
            BaseHeadSeqNum = _baseHeadSeqNum = rs.GetInt32(countIndex++);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [InsertedBy] VARCHAR(100)
            // The two date columns go through SqlHelper.GetNullableDate into DateTime? properties,
            // unlike the string columns, which are read with GetString.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, countIndex++);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(countIndex++)); // with [LastChangedBy] VARCHAR(100)
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, countIndex++);
        }

        /// <summary>
        /// Copies the contents of the supplied BaseLine object into the current instance
        /// </summary>
        public void Merge(BaseLine baseline)
        {
            // Values are copied into the properties only, leaving the cached fields untouched, so
            // every copied value that differs from this object's loaded values becomes a pending
            // change that the next Save writes. SeqNum is not copied, so the target keeps its own
            // key and row.
            if (baseline != null)
            {               
                Pr_Code = baseline.Pr_Code;
                Inv_Num = baseline.Inv_Num;
                Roll_Item_Num = baseline.Roll_Item_Num;
                Style = baseline.Style;
                Color = baseline.Color;
                Qty = baseline.Qty;
                Net_Cost = baseline.Net_Cost;
                Grs_Cost = baseline.Grs_Cost;
                Freight = baseline.Freight;
                Price = baseline.Price;
                Line_Tot = baseline.Line_Tot;
                Width = baseline.Width;
                Prof_Perc = baseline.Prof_Perc;
                ItemSeqNum = baseline.ItemSeqNum;
                Supplier = baseline.Supplier;
                SerialNum = baseline.SerialNum;
                UseTaxLine = baseline.UseTaxLine;
                Overhead = baseline.Overhead;
                LineLoad = baseline.LineLoad;
                LineSeqNum = baseline.LineSeqNum;
                HeaderSeqNum = baseline.HeaderSeqNum;
                BaseHeadSeqNum = baseline.BaseHeadSeqNum;
                // InsertedBy, InsertedDateTime and LastChangedBy are never part of Save's UPDATE,
                // so copying them changes only the in-memory values.
                InsertedBy = baseline.InsertedBy;
                InsertedDateTime = baseline.InsertedDateTime;
                LastChangedBy = baseline.LastChangedBy;
                // LastChangedDateTime is the value Save puts in its WHERE clause, so after a merge
                // the update only matches a row that still carries the source object's stamp.
                LastChangedDateTime = baseline.LastChangedDateTime;
            }

            // Unlike the copy constructor, this runs AddOnInit(false) even when the argument is
            // null.
            AddOnInit(false);
        }

        // --------------------------------------------------------------
        // Model Properties

        public int SeqNum { get; internal set; }
        /// <summary>
        /// Each CN_ constant holds the column name for the property beside it, spelled the same as
        /// the bracketed names in the SQL text.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";

        public String Pr_Code { get; set; }
        public static readonly String CN_Pr_Code = "Pr_Code";
        /// <summary>
        /// The _SIZE constants are the varchar lengths passed as parameter sizes in Save and match
        /// the lengths noted in Init, for example 2 for Pr_Code and 8 for Inv_Num.
        /// </summary>
        public static readonly int PR_CODE_SIZE = 2;
        public String Inv_Num { get; set; }
        public static readonly String CN_Inv_Num = "Inv_Num";
        public static readonly int INV_NUM_SIZE = 8;
        public String Roll_Item_Num { get; set; }
        public static readonly String CN_Roll_Item_Num = "Roll_Item_Num";
        public static readonly int ROLL_ITEM_NUM_SIZE = 48;
        public String Style { get; set; }
        public static readonly String CN_Style = "Style";
        public static readonly int STYLE_SIZE = 80;
        public String Color { get; set; }
        public static readonly String CN_Color = "Color";
        public static readonly int COLOR_SIZE = 80;
        public double Qty { get; set; }
        public static readonly String CN_Qty = "Qty";
        public double Net_Cost { get; set; }
        public static readonly String CN_Net_Cost = "Net_Cost";
        public double Grs_Cost { get; set; }
        public static readonly String CN_Grs_Cost = "Grs_Cost";
        public double Freight { get; set; }
        public static readonly String CN_Freight = "Freight";
        public double Price { get; set; }
        public static readonly String CN_Price = "Price";
        public double Line_Tot { get; set; }
        public static readonly String CN_Line_Tot = "Line_Tot";
        public double Width { get; set; }
        public static readonly String CN_Width = "Width";
        public double Prof_Perc { get; set; }
        public static readonly String CN_Prof_Perc = "Prof_Perc";
        public int ItemSeqNum { get; set; }
        public static readonly String CN_ItemSeqNum = "ItemSeqNum";
        public String Supplier { get; set; }
        public static readonly String CN_Supplier = "Supplier";
        public static readonly int SUPPLIER_SIZE = 80;
        public String SerialNum { get; set; }
        public static readonly String CN_SerialNum = "SerialNum";
        public static readonly int SERIALNUM_SIZE = 40;
        public bool UseTaxLine { get; set; }
        public static readonly String CN_UseTaxLine = "UseTaxLine";
        public double Overhead { get; set; }
        public static readonly String CN_Overhead = "Overhead";
        public double LineLoad { get; set; }
        public static readonly String CN_LineLoad = "LineLoad";
        public int LineSeqNum { get; set; }
        public static readonly String CN_LineSeqNum = "LineSeqNum";
        public int HeaderSeqNum { get; set; }
        public static readonly String CN_HeaderSeqNum = "HeaderSeqNum";
        public int BaseHeadSeqNum { get; set; }
        public static readonly String CN_BaseHeadSeqNum = "BaseHeadSeqNum";
        /// <summary>
        /// The audit columns have internal setters and are left out of both the INSERT and UPDATE
        /// column lists; after a save they take whatever values the re-read row holds.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly int INSERTEDBY_SIZE = 100;
        public DateTime? InsertedDateTime { get; internal set; }
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public String LastChangedBy { get; internal set; }
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public DateTime? LastChangedDateTime { get; internal set; }
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Table name, also returned by ToString and DefaultFriendlyName.
        /// </summary>
        public static readonly String TABLE = "BaseLine";

        public override bool ExistsInDatabase
        {
            get
            {
                // SeqNum becomes nonzero when read from a row, set from an insert identity, or
                // copied with clearPrimaryKey false; a successful Delete puts it back to 0.
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                // The exact opposite of ExistsInDatabase, so a SeqNum of 0 means the object is due
                // for insert.
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Returns the friendly name for the this object.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Uses the numeric key as text, so an unsaved object reports "0".
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }










        // --------------------------------------------------------------
        // Save Methods

        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it; the catch block builds one if the failure
            // comes first, so Save never returns null.
            OperationResponseList opListResponseList = null;
            IDataValidator validator = null;
            try
            {
                // The command is taken before the branch, so both the UPDATE and the INSERT path
                // use, and then dispose of, the same SqlCommand.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // The update path runs PreSave, optional validation, the SQL and then
                        // PostSave, in that order.
                        opListResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        
                        PreSave(opListResponseList, skipValidation);

                        // With skipValidation true no validator runs, and the IsError check below
                        // sees only what was already in the list.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            opListResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When the list already reports an error, no SQL is sent and PostSave is
                        // skipped; the returned list carries those errors.
                        if (!opListResponseList.IsError)
                        {
                            // firstColumn starts true but means "no separator yet". The first
                            // changed column gets no leading comma, and every later one gets ",".
                            // For example, if only Qty and Price changed, the text becomes "SET
                            // [Qty]=@Qty,[Price]=@Price".
                            Boolean firstColumn = true;
                            bool atLeastOneDirty = false;
                            // The SET list grows one clause per column whose property differs from
                            // its cached field; SeqNum and the four audit columns are never
                            // included, so edits to them are not written by an update.
                            cmd.CommandText = "UPDATE [dbo].[BaseLine] SET ";
                            // String != compares values in C#, so a property set to an equal
                            // string does not count as a change.
                            if (Pr_Code != _pr_Code)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Inv_Num != _inv_Num)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Roll_Item_Num != _roll_Item_Num)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Roll_Item_Num]=@Roll_Item_Num";
                                SqlHelper.AddWithValue(cmd, "@Roll_Item_Num", SqlDbType.VarChar, ROLL_ITEM_NUM_SIZE, EvalSqlString(false, true, Roll_Item_Num));
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Style != _style)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Style]=@Style";
                                SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Color != _color)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Color]=@Color";
                                SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            // Doubles are compared exactly, so any difference at all, however
                            // small, adds the column to the update.
                            if (Qty != _qty)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Qty]=@Qty";
                                SqlHelper.AddWithValue(cmd, "@Qty", Qty);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Net_Cost != _net_Cost)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Net_Cost]=@Net_Cost";
                                SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Grs_Cost != _grs_Cost)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Grs_Cost]=@Grs_Cost";
                                SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Freight != _freight)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Freight]=@Freight";
                                SqlHelper.AddWithValue(cmd, "@Freight", Freight);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Price != _price)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Price]=@Price";
                                SqlHelper.AddWithValue(cmd, "@Price", Price);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Line_Tot != _line_Tot)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Line_Tot]=@Line_Tot";
                                SqlHelper.AddWithValue(cmd, "@Line_Tot", Line_Tot);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Width != _width)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Width]=@Width";
                                SqlHelper.AddWithValue(cmd, "@Width", Width);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Prof_Perc != _prof_Perc)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Prof_Perc]=@Prof_Perc";
                                SqlHelper.AddWithValue(cmd, "@Prof_Perc", Prof_Perc);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (ItemSeqNum != _itemSeqNum)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ItemSeqNum]=@ItemSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ItemSeqNum", ItemSeqNum);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (Supplier != _supplier)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (SerialNum != _serialNum)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[SerialNum]=@SerialNum";
                                SqlHelper.AddWithValue(cmd, "@SerialNum", SqlDbType.VarChar, SERIALNUM_SIZE, EvalSqlString(false, true, SerialNum));
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            // UseTaxLine is passed as a bool and, like the numeric columns,
                            // without an explicit SqlDbType or size.
                            if (UseTaxLine != _useTaxLine)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[UseTaxLine]=@UseTaxLine";
                                SqlHelper.AddWithValue(cmd, "@UseTaxLine", UseTaxLine);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if(Overhead != _overhead)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Overhead]=@Overhead";
                                SqlHelper.AddWithValue(cmd, "@Overhead", Overhead);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if(LineLoad != _lineLoad)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[LineLoad]=@LineLoad";
                                SqlHelper.AddWithValue(cmd, "@LineLoad", LineLoad);

                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (LineSeqNum != _lineSeqNum)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[LineSeqNum]=@LineSeqNum";
                                SqlHelper.AddWithValue(cmd, "@LineSeqNum", LineSeqNum);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if (HeaderSeqNum != _headerSeqNum)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[HeaderSeqNum]=@HeaderSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", HeaderSeqNum);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }
                            if(BaseHeadSeqNum != _baseHeadSeqNum)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[BaseHeadSeqNum]=@BaseHeadSeqNum";
                                SqlHelper.AddWithValue(cmd, "@BaseHeadSeqNum", BaseHeadSeqNum);
                                atLeastOneDirty = true;
                                firstColumn = false;
                            }

                            // The row is matched on its key and on the LastChangedDateTime held by
                            // the property, so a row whose stored stamp no longer equals the
                            // loaded one is not changed by this statement.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL equality never matches NULL, so a row with no stamp needs IS
                            // NULL instead of a parameter comparison.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // If nothing changed, the statement, whose SET list is empty, is never
                            // sent; no Save result is added and Refresh is skipped, but PostSave
                            // still runs.
                            if (atLeastOneDirty)
                            {
                                // The response from SqlHelper, built with 1 as its second
                                // argument, is recorded in the list under the name "Save".
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                opListResponseList.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Refresh re-reads the row through Init, overwriting both
                                    // copies, so the saved values become the new baseline and the
                                    // next Save finds no changes; it also picks up the audit
                                    // columns as now stored.
                                    Refresh();
                                }
                            }

                            PostSave(opListResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path runs the same PreSave, validation and PostSave sequence
                        // as the update path, but with ModelOperation.Insert.
                        opListResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(opListResponseList, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            opListResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!opListResponseList.IsError)
                        {
                            // Every column except SeqNum and the four audit columns is written,
                            // whether or not it changed; SeqNum comes back as the identity value
                            // instead.
                            cmd.CommandText = "INSERT INTO [dbo].[BaseLine] ([Pr_Code],[Inv_Num],[Roll_Item_Num],[Style],[Color],[Qty],[Net_Cost],[Grs_Cost],[Freight],[Price],[Line_Tot],[Width],[Prof_Perc],[ItemSeqNum],[Supplier],[SerialNum],[UseTaxLine],[Overhead],[LineLoad],[LineSeqNum],[HeaderSeqNum],[BaseHeadSeqNum]) VALUES (@Pr_Code,@Inv_Num,@Roll_Item_Num,@Style,@Color,@Qty,@Net_Cost,@Grs_Cost,@Freight,@Price,@Line_Tot,@Width,@Prof_Perc,@ItemSeqNum,@Supplier,@SerialNum,@UseTaxLine,@Overhead,@LineLoad,@LineSeqNum,@HeaderSeqNum,@BaseHeadSeqNum)";
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                            SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(cmd, "@Roll_Item_Num", SqlDbType.VarChar, ROLL_ITEM_NUM_SIZE, EvalSqlString(false, true, Roll_Item_Num));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
                            SqlHelper.AddWithValue(cmd, "@Qty", Qty);
                            SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
                            SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
                            SqlHelper.AddWithValue(cmd, "@Freight", Freight);
                            SqlHelper.AddWithValue(cmd, "@Price", Price);
                            SqlHelper.AddWithValue(cmd, "@Line_Tot", Line_Tot);
                            SqlHelper.AddWithValue(cmd, "@Width", Width);
                            SqlHelper.AddWithValue(cmd, "@Prof_Perc", Prof_Perc);
                            SqlHelper.AddWithValue(cmd, "@ItemSeqNum", ItemSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(cmd, "@SerialNum", SqlDbType.VarChar, SERIALNUM_SIZE, EvalSqlString(false, true, SerialNum));
                            SqlHelper.AddWithValue(cmd, "@UseTaxLine", UseTaxLine);
                            SqlHelper.AddWithValue(cmd, "@Overhead", Overhead);
                            SqlHelper.AddWithValue(cmd, "@LineLoad", LineLoad);
                            SqlHelper.AddWithValue(cmd, "@LineSeqNum", LineSeqNum);
                            SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", HeaderSeqNum);
                            SqlHelper.AddWithValue(cmd, "@BaseHeadSeqNum", BaseHeadSeqNum);

                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            opListResponseList.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The identity is stored before Refresh because Refresh selects by
                                // SeqNum and would find no row while it is still 0.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            // PostSave runs even when the insert response reports an error, as
                            // long as the list held no error before the SQL.
                            PostSave(opListResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                // An exception thrown before either branch created the list, for example from
                // DbLogon.SqlCommand, still produces a list here, with the operation chosen by the
                // same ExistsInDatabase test.
                if (opListResponseList == null)
                {
                    opListResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                opListResponseList.AddResult("Save", exception);
            }
            return opListResponseList;
        }

        

        /// <summary>
        /// Reloads this object from its stored row by SeqNum and returns true only when a row was
        /// found and read.
        /// </summary>
        public override bool Refresh()
        {
            bool results = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after its FROM clause, which separates it from
                    // this WHERE.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row has this SeqNum, including while it is still 0, nothing is
                        // changed and false is returned.
                        if (rs.Read())
                        {
                            // Init replaces both the properties and the cached fields, so any
                            // unsaved edits are discarded.
                            Init(rs);
                            results = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                // Errors are logged and reported to the caller only as false.
                results = false;
            }
            return results;
        }

        // --------------------------------------------------------------
        // Retrieval Methods

        internal static String BASE_QUERY = "SELECT " +
                                            "[BaseLine].[SeqNum]," + // offset 0
                                            "[BaseLine].[Pr_Code]," + // offset 1
                                            "[BaseLine].[Inv_Num]," + // offset 2
                                            "[BaseLine].[Roll_Item_Num]," + // offset 3
                                            "[BaseLine].[Style]," + // offset 4
                                            "[BaseLine].[Color]," + // offset 5
                                            "[BaseLine].[Qty]," + // offset 6
                                            "[BaseLine].[Net_Cost]," + // offset 7
                                            "[BaseLine].[Grs_Cost]," + // offset 8
                                            "[BaseLine].[Freight]," + // offset 9
                                            "[BaseLine].[Price]," + // offset 10
                                            "[BaseLine].[Line_Tot]," + // offset 11
                                            "[BaseLine].[Width]," + // offset 12
                                            "[BaseLine].[Prof_Perc]," + // offset 13
                                            "[BaseLine].[ItemSeqNum]," + // offset 14
                                            "[BaseLine].[Supplier]," + // offset 15
                                            "[BaseLine].[SerialNum]," + // offset 16
                                            "[BaseLine].[UseTaxLine]," + // offset 17
                                            "[BaseLine].[Overhead]," + // offset 18
                                            "[BaseLine].[LineLoad]," + // offset 19    
                                            "[BaseLine].[LineSeqNum]," + // offset 20
                                            "[BaseLine].[HeaderSeqNum]," + // offset 21
                                            "[BaseLine].[BaseHeadSeqNum]," + // offset 22
                                            "[BaseLine].[InsertedBy]," + // offset 23
                                            "[BaseLine].[InsertedDateTime]," + // offset 24
                                            "[BaseLine].[LastChangedBy]," + // offset 25
                                            "[BaseLine].[LastChangedDateTime] " + // offset 26
                                            "FROM [dbo].[BaseLine] WITH(NOLOCK) ";

 
        /// <summary>
        /// Retrieves a record with the supplied primary key from the database.
        /// If no reocrd is found, a null object is returned.
        /// </summary>
        public static BaseLine Get(
            int SeqNum)        
        {
			// Returns null both when no row has this key and when the query fails, since the
			// failure is logged and swallowed.
			BaseLine results = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);					
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row read is used.
						if (rs.Read())
						{
							// The reader constructor runs this() and then Init, so the returned
							// object has matching property and cached values.
							results = new BaseLine(rs);
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				results = null;
			}
			return results;
        }

        /// <summary>
        /// Retrieves a list of records with the supplied primary keys from the database.
        /// </summary>
        public static List<BaseLine> Get(List<int> SeqNum)        
        {
			// Returns one object per matching row; keys with no row are simply absent, and the
			// order is whatever the reader returns, not the order of the input list.
			List<BaseLine> results = new List<BaseLine>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// SqlHelper.AddSqlInClause appends the [SeqNum] condition for the supplied
					// keys after the WHERE already in the text.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							results.Add(new BaseLine(rs));
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				// As in the other list reader, an error yields an empty list rather than partial
				// results.
				results = new List<BaseLine>();
			}
			return results;
        }

       	// ---------------------------------------------------------------
        // Other Methods

       

        

        public void ResetFromCached()
        {
            // Discards unsaved edits by copying every cached field back into its property,
            // including SeqNum, which returns the object to its last loaded or saved state after a
            // Merge or direct edits.
            SeqNum = _seqNum;
            Pr_Code = _pr_Code;
            Inv_Num = _inv_Num;
            Roll_Item_Num = _roll_Item_Num;
            Style = _style;
            Color = _color;
            Qty = _qty;
            Net_Cost = _net_Cost;
            Grs_Cost = _grs_Cost;
            Freight = _freight;
            Price = _price;
            Line_Tot = _line_Tot;
            Width = _width;
            Prof_Perc = _prof_Perc;
            ItemSeqNum = _itemSeqNum;
            Supplier = _supplier;
            SerialNum = _serialNum;
            UseTaxLine = _useTaxLine;
            Overhead = _overhead;
            LineLoad = _lineLoad;
            LineSeqNum = _lineSeqNum;
            HeaderSeqNum = _headerSeqNum;
            BaseHeadSeqNum = _baseHeadSeqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;  
        }

        

     

        // ---------------------------------------------------------------
        // Delete Methods

        /// <summary>
        /// Deletes this record from the database
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, Delete has no PreSave step: it validates unless skipped, deletes by
            // SeqNum, then calls PostDelete.
            var opListResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        opListResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!opListResponseList.IsError)
                    {

                        // Unlike the update, the delete has no LastChangedDateTime condition, so
                        // it removes the row whatever its current stamp.
                        cmd.CommandText = "DELETE FROM [dbo].[BaseLine] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        opListResponseList.AddResult("Delete", response);
                        // PostDelete is called with the result whether or not the delete reported
                        // an error.
                        PostDelete(opListResponseList);

                        if (!response.IsError)
                        {
                            // On success the key and audit columns are cleared in both copies, so
                            // ExistsInDatabase turns false and a later Save would insert the
                            // remaining values as a new row; the other columns keep their values.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                opListResponseList.AddResult("Delete", exception);
            }
            return opListResponseList;
        }

        public override string ToString()
        {
            // Returns the table name rather than any column value, so every instance prints the
            // same text.
            return TABLE;
        }


        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone, so two objects loaded from the same row compare
            // equal whatever their other values, and any two unsaved objects, both with SeqNum 0,
            // also compare equal.
            return (obj != null && obj is BaseLine && ((BaseLine)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum; because a successful insert or delete changes
            // SeqNum, the object's hash code changes with it.
            return SeqNum.GetHashCode();
        }
    }
}
