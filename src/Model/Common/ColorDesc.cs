/*
 * Maps rows of the ColorDesc table to objects and writes them back, either one object at a time
 * through Save and Delete or as set-based UPDATE statements over lists of ColorSeqNum values.
 * Every instance holds two copies of each column: public properties that callers edit, and private
 * underscore fields that hold the values last read from or written to the database. Save compares
 * the two copies. It builds an UPDATE that sets only the changed columns, guarded by ColorSeqNum
 * and LastChangedDateTime, or it runs an INSERT when ColorSeqNum is zero. After a successful write
 * it calls Refresh, which reloads both copies from the row. The class also supplies attachment
 * parameters keyed on ColorSeqNum and a picture group derived from the linked Pricelist code.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Settings;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Implements IAttachmentParameterProvider through HasValidParams and the three AttachmentParam
    /// properties. PreSave, PostSave, PostDelete, AddOnInit and EvalSqlString are inherited
    /// instance members that this class calls during construction, saving and deleting.
    /// </summary>
    public class ColorDesc : AbstractModel, IAttachmentParameterProvider
    {
        /// <summary>
        /// The loaders, Save, Refresh and Delete write exceptions here before they return null,
        /// false, an empty list or an error result instead of throwing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ColorDesc).FullName);

        /// <summary>
        /// Serves as DefaultFriendlyName and as the target name of the responses built by the
        /// static bulk Update methods.
        /// </summary>
        public static readonly String TABLE = "ColorDesc";
		
        /// <summary>
        /// Init reads the result set by ordinal 0 to 27 in exactly this column order, so adding,
        /// removing or reordering a column here needs the same change in Init. The trailing space
        /// lets callers append a WHERE clause directly.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [ColorDesc].[SeqNum],[ColorDesc].[PrivateColor],[ColorDesc].[ColorDesc],[ColorDesc].[ReOrderLevel],[ColorDesc].[ReOrderQty],[ColorDesc].[ColorSeqNum],[ColorDesc].[PatternLength],[ColorDesc].[PatternWidth],[ColorDesc].[PatternHorDrop],[ColorDesc].[PatternVerDrop],[ColorDesc].[PatternLengthUnits],[ColorDesc].[PatternWidthUnits],[ColorDesc].[PatternHorDropUnits],[ColorDesc].[PatternVerDropUnits],[ColorDesc].[ECImport],[ColorDesc].[OldColorSeqNum],[ColorDesc].[EcColorID],[ColorDesc].[SourcePricelist],[ColorDesc].[GWPrivColorDesc],[ColorDesc].[DoNotAverage],[ColorDesc].[InsertedBy],[ColorDesc].[InsertedDateTime],[ColorDesc].[LastChangedBy],[ColorDesc].[LastChangedDateTime],[ColorDesc].[RecoveryFee],[ColorDesc].[BuyConversion],[ColorDesc].[SellConversion],[ColorDesc].[MMWeb] FROM [dbo].[ColorDesc] WITH(NOLOCK) ";
		
        #region Attributes

        /// <summary>
        /// These fields are the snapshot of the values last loaded or saved. Save writes a column
        /// only when its property differs from the field here, and ResetFromCached copies them back
        /// into the properties. Constructors and Init set each property and its field together so
        /// that a fresh object has nothing to save.
        /// </summary>
        private int _seqNum;
        private string _privateColor;
        private string _colorDescription;
        private double _reOrderLevel;
        private double _reOrderQty;
        private int _colorSeqNum;
        private double _patternLength;
        private double _patternWidth;
        private double _patternHorDrop;
        private double _patternVerDrop;
        private string _patternLengthUnits;
        private string _patternWidthUnits;
        private string _patternHorDropUnits;
        private string _patternVerDropUnits;
        private int _eCImport;
        private int _oldColorSeqNum;
        private string _ecColorID;
        private int _sourcePricelist;
        private bool _gWPrivColorDesc;
        private bool _doNotAverage;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private double _recoveryFee;
        private double _buyConversion;
        private double _sellConversion;
        private int _mMWeb;

        /// <summary>
        /// Database column names. They are used to check the column argument of the bulk Update
        /// methods. CN_ColorDescription maps to the column named ColorDesc, not to the property
        /// name.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_PrivateColor = "PrivateColor";
        public static readonly String CN_ColorDescription = "ColorDesc";
        public static readonly String CN_ReOrderLevel = "ReOrderLevel";
        public static readonly String CN_ReOrderQty = "ReOrderQty";
        public static readonly String CN_ColorSeqNum = "ColorSeqNum";
        public static readonly String CN_PatternLength = "PatternLength";
        public static readonly String CN_PatternWidth = "PatternWidth";
        public static readonly String CN_PatternHorDrop = "PatternHorDrop";
        public static readonly String CN_PatternVerDrop = "PatternVerDrop";
        public static readonly String CN_PatternLengthUnits = "PatternLengthUnits";
        public static readonly String CN_PatternWidthUnits = "PatternWidthUnits";
        public static readonly String CN_PatternHorDropUnits = "PatternHorDropUnits";
        public static readonly String CN_PatternVerDropUnits = "PatternVerDropUnits";
        public static readonly String CN_ECImport = "ECImport";
        public static readonly String CN_OldColorSeqNum = "OldColorSeqNum";
        public static readonly String CN_EcColorID = "EcColorID";
        public static readonly String CN_SourcePricelist = "SourcePricelist";
        public static readonly String CN_GWPrivColorDesc = "GWPrivColorDesc";
        public static readonly String CN_DoNotAverage = "DoNotAverage";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly String CN_RecoveryFee = "RecoveryFee";
        public static readonly String CN_BuyConversion = "BuyConversion";
        public static readonly String CN_SellConversion = "SellConversion";
        public static readonly String CN_MMWeb = "MMWeb";

        /// <summary>
        /// Lengths of the VarChar parameters that Save builds for PrivateColor, ColorDesc and
        /// EcColorID. The four units columns use a hard-coded Char length of 2 instead.
        /// </summary>
        public static readonly int PRIVATECOLOR_SIZE = 80;
        public static readonly int COLORDESC_SIZE = 80;
        public static readonly int ECCOLORID_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Whitelist for the bulk Update methods, which format the column name straight into SQL
        /// text, so only a name from this set can reach that text. The comparer ignores case, so
        /// "recoveryfee" passes as well as "RecoveryFee".
        /// </summary>
        private static readonly HashSet<String> COLUMN_NAMES = new HashSet<String>(new String[] {
            CN_SeqNum, CN_PrivateColor, CN_ColorDescription, CN_ReOrderLevel, CN_ReOrderQty, CN_ColorSeqNum,
            CN_PatternLength, CN_PatternWidth, CN_PatternHorDrop, CN_PatternVerDrop, CN_PatternLengthUnits,
            CN_PatternWidthUnits, CN_PatternHorDropUnits, CN_PatternVerDropUnits, CN_ECImport, CN_OldColorSeqNum,
            CN_EcColorID, CN_SourcePricelist, CN_GWPrivColorDesc, CN_DoNotAverage, CN_InsertedBy, CN_InsertedDateTime,
            CN_LastChangedBy, CN_LastChangedDateTime, CN_RecoveryFee, CN_BuyConversion, CN_SellConversion, CN_MMWeb
        }, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Editable copy of each column. Changing one of these only marks it as different from its
        /// underscore field; nothing reaches the database until Save.
        /// </summary>
        public int SeqNum { get; set; }
        public string PrivateColor { get; set; }
        public string ColorDescription { get; set; }
        public double ReOrderLevel { get; set; }
        public double ReOrderQty { get; set; }
        /// <summary>
        /// Zero means the row has not been inserted. Save assigns the identity returned by the
        /// INSERT, and Delete resets it to zero.
        /// </summary>
        public int ColorSeqNum { get; internal set; } //PK
        
		public double PatternLength { get; set; }
        public double PatternWidth { get; set; }
        public double PatternHorDrop { get; set; }
        public double PatternVerDrop { get; set; }
        public string PatternLengthUnits { get; set; }
        public string PatternWidthUnits { get; set; }
        public string PatternHorDropUnits { get; set; }
        public string PatternVerDropUnits { get; set; }
        public int ECImport { get; set; }
        public int OldColorSeqNum { get; set; }
        public string EcColorID { get; set; }
        public int SourcePricelist { get; set; }
        public bool GWPrivColorDesc { get; set; }
        public bool DoNotAverage { get; set; }
        /// <summary>
        /// Neither the INSERT nor the UPDATE in Save writes these four audit columns. In this class
        /// they change only through Init when a row is read, through the copy constructor, through
        /// Merge or ResetFromCached, and through Delete, which clears them.
        /// </summary>
        public String InsertedBy { get; internal set; } 
        public DateTime? InsertedDateTime { get; internal set; } 
        public String LastChangedBy { get; internal set; } 
        public DateTime? LastChangedDateTime { get; internal set; } 
        public double RecoveryFee { get; set; }
        public double BuyConversion { get; set; }
        public double SellConversion { get; set; }
        public int MMWeb { get; set; }

        /// <summary>
        /// Has no storage of its own and converts to and from MMWeb through DisplayOnWebsiteHelper,
        /// so setting it changes MMWeb and makes Save write that column.
        /// </summary>
        public DisplayOnWebsite ShowOnWeb
        {
            get
            {
                return DisplayOnWebsiteHelper.Get(MMWeb);
            }
            set
            {
                MMWeb = DisplayOnWebsiteHelper.Get(value);
            }
        }

        /// <summary>
        /// Every read runs a database query through GetInventoryType. Roll maps to RollProductColor
        /// and Item maps to ItemProductColor. Any other result, including Unknown when SeqNum is
        /// not positive or the lookup fails, gives PictureGroups.Unknown.
        /// </summary>
        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                InventoryType i = GetInventoryType(this);
                if (i == InventoryType.Roll)
                {
                	return PictureGroups.RollProductColor;
				}
				if(i == InventoryType.Item)
				{
					return PictureGroups.ItemProductColor;
				}
		        return PictureGroups.Unknown;
            }
        } // ReadOnly
		
        #endregion

         #region AttachmentParameters

        /// <summary>
        /// True only for a positive ColorSeqNum. A negative key counts as invalid here even though
        /// ExistsInDatabase treats any non-zero key as stored.
        /// </summary>
        public bool HasValidParams
        {
            get
            {
                if (ColorSeqNum > 0)
                {
                    return true;
                }
                return false;
            }
        } // ReadOnly

        /// <summary>
        /// The first two attachment parameters are always empty; only AttachmentParam3 carries the
        /// key.
        /// </summary>
        public string AttachmentParam1
        {
            get { return ""; }
        } // ReadOnly

        public string AttachmentParam2
        {
            get { return ""; }
        } // ReadOnly

        public string AttachmentParam3
        {
            // Text form of the key, for example ColorSeqNum 42 gives "42", and an unsaved object
            // gives "0".
            get { return ColorSeqNum.ToString(); }
        } // ReadOnly

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a new validator bound to this instance on each call. Save and Delete use it
        /// unless skipValidation is set.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new ColorDescValidator(this);
        }
                
        /// <summary>
        /// Returns the row whose ColorSeqNum matches, or null. A missing row and a failed query
        /// both give null, and the failure is only logged.
        /// </summary>
        public static ColorDesc GetForColorSeqNum(int colorSeqnum)
        {
            ColorDesc colordesc = null;
            try
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    // The parameter is named @SeqNum but is compared with the ColorSeqNum column,
                    // not with SeqNum.
                    com.CommandText = BASE_QUERY + "WHERE [ColorSeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(com, "@SeqNum", colorSeqnum);

                    using (SqlDataReader rs = com.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            colordesc = new ColorDesc(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                colordesc = null;
            }
            return colordesc;
        }   // Get

        /// <summary>
        /// Filters on the SeqNum column, which GetSqlCommand and GetInventoryType join to
        /// Pricelist.SeqNum, so it returns every color row for one price list entry. It returns an
        /// empty list when none match but null when the query throws, so callers have to check for
        /// both.
        /// </summary>
        public static List<ColorDesc> GetColorDescForProduct(int PriceListSeqnum)
        {
            List<ColorDesc> colordesc = new List<ColorDesc>();

            try
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    com.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(com, "@SeqNum", PriceListSeqnum);

                    using (SqlDataReader rs = com.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            colordesc.Add(new ColorDesc(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                colordesc = null;
            }
            return colordesc;
        }   // Get

        /// <summary>
        /// Maps ColorSeqNum values to the distinct SeqNum values of their rows. There is no
        /// try/catch here, so database exceptions reach the caller instead of being logged.
        /// </summary>
        public static List<int> GetPriceListSeqNumList(List<int> colorSeqNum)
        {
            List<int> ret = new List<int>();

            using (SqlCommand com = DbLogon.SqlCommand)
            {
                com.CommandText = "Select Distinct SeqNum from ColorDesc with (NoLock) WHERE ";
                // The IN condition on ColorSeqNum is appended directly after "WHERE ", so the
                // helper supplies the entire filter.
                SqlHelper.AddSqlInClause(com, "@SeqNumIn", "[ColorSeqNum]", colorSeqNum, false, false);
                SqlHelper.DumpSqlCommand(com);
                using (SqlDataReader rs = com.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        // The query selects a single column, so ordinal 0 is SeqNum.
                        ret.Add(SqlHelper.GetInt32(rs, 0));
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Looks up the Pr_Code of the Pricelist row whose SeqNum equals colorDesc.SeqNum and
        /// classifies it with ProdCode.InvType. A SeqNum of zero or less skips the query. Any
        /// exception is swallowed without logging. Both cases yield Unknown.
        /// </summary>
        public static InventoryType GetInventoryType(ColorDesc colorDesc)
        {
            InventoryType it = InventoryType.Unknown;

            if (colorDesc.SeqNum > 0)
            {
                try
                {
                    using (SqlCommand com = DbLogon.SqlCommand)
                    {
                        com.CommandText = "Select Pr_Code From Pricelist with (noLock) Where SeqNum = @SN";
                        SqlHelper.AddWithValue(com, "@SN", colorDesc.SeqNum);
                        it = ProdCode.InvType(SqlHelper.ExecuteScalar(com, ""));
                    }
                }
                catch (Exception)
                {
                    it = InventoryType.Unknown;
                }
            }
            return it;
        }

        /// <summary>
        /// Copies the ColorDesc column into PrivateColor for each listed ColorSeqNum, then passes
        /// the same list to PriceList.UpdateTransDate. Both steps share one command and one
        /// transaction. An empty list runs no SQL and returns an error response. The Count check
        /// sits outside the try block, so a null list throws to the caller.
        /// </summary>
        public static OperationResponseList CopyColorDescToPrivate(List<int> colorSeqnums)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, "ProdAdd");

            if (colorSeqnums.Count > 0)
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    try
                    {
                        // The transaction is attached to the command, and both the UPDATE below
                        // and UpdateTransDate use this command, so they commit or roll back
                        // together.
                        DbLogon.BeginTransation(com);

                        // The value comes from the row's own ColorDesc column, so each listed row
                        // gets its own description and no parameter is needed.
                        com.CommandText = " Update dbo.ColorDesc Set PrivateColor = ColorDesc " +
                                          " Where ColorDesc.ColorSeqnum in @seqnums";

                        // The text "in @seqnums" has no parentheses, so the statement only becomes
                        // valid SQL after this helper replaces the placeholder with the list of
                        // keys.
                        SqlHelper.InlineAddCommaDelimitedList(com, "@seqnums", colorSeqnums);
                        SqlHelper.ExecuteNonQuery(com);

                        // Receives the command that carries the open transaction, so its work
                        // happens before Commit and is undone by RollBack if either step fails.
                        PriceList.UpdateTransDate(com, colorSeqnums);

                        DbLogon.Commit(com);
                    }
                    catch (Exception e)
                    {
                        // Any failure in the UPDATE, in UpdateTransDate or in Commit rolls back
                        // and is recorded in the result; the method never throws for these.
                        DbLogon.RollBack(com);
                        ret.AddResult("CopyColorDescToPrivate", e);
                    }

                }
            }
            else
            {
                // A new blank ColorDesc serves only as the subject of the error entry.
                ret.AddResult(new OperationResponse(new ColorDesc(), "CopyColorDescToPrivate", "Invalid Data", "No SeqNums passed into method"));
            }

            return ret;
        }

        /// <summary>
        /// Sets one column to a string value for the listed ColorSeqNum rows, or for every row when
        /// the list is empty, because GetSqlCommand then uses "1 = 1". An unknown column name
        /// returns an error before any SQL is built.
        /// </summary>
        public static OperationResponseList Update(string columnName, string value, List<int> seqnums)
        {
            OperationResponseList ret;

            if (!IsColumnName(columnName))
            {
                return InvalidColumnResponse(columnName);
            }

            using (SqlCommand com = GetSqlCommand(seqnums))
            {
                // The condition sits on a left-joined table. Under SQL three-valued logic, a row
                // with no ProdAdd match has a NULL EntryType, "NULL not in (5, 6)" is not true,
                // and so such rows are not updated.
                string access = " and  (ProdAdd.[EntryType] not in (5, 6)) ";

                // Uses the default ordinal Equals, while the whitelist ignores case. For example,
                // "privatecolor" passes IsColumnName but takes the general branch with the
                // EntryType 5 and 6 filter.
                if (columnName.Equals(CN_PrivateColor))
                {
                    // For PrivateColor the filter skips rows whose Pricelist ECProductID is
                    // positive and rows with EntryType 6. NULL values from the outer joins also
                    // make this condition not true, so unmatched rows are left alone.
                    access = " and ( NOT (Pricelist.[ECProductID] > 0) AND (ProdAdd.[EntryType] <> 6)) ";
                    // Fills {0} with the column name, leaves {1} empty, and fills {2} with the
                    // access filter.
                    com.CommandText = String.Format(com.CommandText, columnName.ToString(), "", access);
                }
                else
                {
                    com.CommandText = String.Format(com.CommandText, columnName.ToString(), "", access);
                }
                SqlHelper.AddWithValue(com, "@newValue", value);
                // Runs the command through the private overload, which records an exception in the
                // result instead of throwing it.
                ret = Update(com, seqnums);
            }
            return ret;
        }

        /// <summary>
        /// Sets one numeric column for the listed rows, or for every row when the list is empty.
        /// Unlike the string overload it adds no EntryType filter, because {2} is a blank. For
        /// RecoveryFee, the rows are further limited by Pricelist code.
        /// </summary>
        public static OperationResponseList Update(string columnName, double value, List<int> seqnums)
        {
            OperationResponseList ret;

            if (!IsColumnName(columnName))
            {
                return InvalidColumnResponse(columnName);
            }

            using (SqlCommand com = GetSqlCommand(seqnums))
            {
                // Format runs before any fee clause is appended, so text added by AddSqlInClause
                // never passes through String.Format.
                com.CommandText = String.Format(com.CommandText, columnName.ToString(), "", " ");

                if (columnName.Equals(ColorDesc.CN_RecoveryFee))
                {
                    // Built for the current DbLogon user; its FeeProductCodes list drives the
                    // extra IN condition below.
                    RecycleFeeSettings feeSettings = new RecycleFeeSettings(DbLogon.Username);

                    // Adds an IN condition on [Pricelist].[Pr_Code] using the fee product codes,
                    // so a RecoveryFee change only reaches rows whose price list code is in that
                    // set.
                    SqlHelper.AddSqlInClause(com, "@PF_Pricelist_Recovery", "[Pricelist].[Pr_Code]", feeSettings.FeeProductCodes, true, false);
                }

                SqlHelper.AddWithValue(com, "@newValue", value);
                ret = Update(com, seqnums);
            }
            return ret;
        }

        /// <summary>
        /// Null-safe whitelist test against COLUMN_NAMES; for example, null and "Bogus" both fail,
        /// and "MMWEB" passes.
        /// </summary>
        private static bool IsColumnName(string columnName)
        {
            return columnName != null && COLUMN_NAMES.Contains(columnName);
        }

        /// <summary>
        /// Builds a failed Update response holding an ArgumentException that names the rejected
        /// column, without touching the database.
        /// </summary>
        private static OperationResponseList InvalidColumnResponse(string columnName)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, ColorDesc.TABLE);
            ret.AddResult("Update", new ArgumentException("Unknown column name: " + columnName, "columnName"));
            return ret;
        }

        /// <summary>
        /// Executes a fully built command. An exception is added to the result rather than thrown,
        /// and a result with no entries means success. Disposing the command is left to the
        /// caller's using block.
        /// </summary>
        private static OperationResponseList Update(SqlCommand command, List<int> seqnums)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, ColorDesc.TABLE);

            try
            {
                SqlHelper.DumpSqlCommand(command);
                SqlHelper.ExecuteNonQuery(command);
            }
            catch (Exception e)
            {
                ret.AddResult("Update", e);
            }
            return ret;
        }

        private static SqlCommand GetSqlCommand(List<int> seqnums)
        {
            SqlCommand ret = DbLogon.SqlCommand;

            string whereClause = "";
            if (seqnums.Count > 0)
            {
                whereClause = " [ColorDesc].[ColorSeqNum] in @seqnums ";
            }
            else
            {
                whereClause = " 1 = 1 ";
            }
            // The outer joins to PriceList, ProdAdd, RollAdd and PriceEC exist so that the {2}
            // filters can test columns of those tables. For example, with the column PrivateColor
            // the text becomes "Update ColorDesc Set PrivateColor=@newValue From ... Where
            // [ColorDesc].[ColorSeqNum] in @seqnums  and ( NOT (...".
            ret.CommandText = "Update ColorDesc Set {0}=@newValue {1} " +
             " From ColorDesc with(NoLock) " +
             " Left Outer Join dbo.PriceList with (noLock) " +
             " on Pricelist.SeqNum = ColorDesc.SeqNum " +
             " Left Outer Join dbo.ProdAdd with (noLock) " +
             "ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
             " Left Outer Join dbo.RollAdd with (noLock) " +
             "ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
             " LEFT OUTER JOIN dbo.PriceEC with (noLock) " +
             "ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
             " Where " + whereClause + "{2}";

            // The list is bound only when it is non-empty, because the "1 = 1" form has no
            // @seqnums placeholder to fill.
            if (seqnums.Count > 0)
            {
                SqlHelper.InlineAddCommaDelimitedList(ret, "@seqnums", seqnums);
            }

            return ret;
        }

        /// <summary>
        /// Sets each property and its snapshot field to the same default, so a new object has
        /// nothing pending and ExistsInDatabase is false. This is the only place that calls
        /// AddOnInit with true; the other constructors and Merge pass false.
        /// </summary>
        public ColorDesc()
            : base()
        {
            SeqNum = _seqNum = 0;
            PrivateColor = _privateColor = "";
            ColorDescription = _colorDescription = "";
            ReOrderLevel = _reOrderLevel = 0.0d;
            ReOrderQty = _reOrderQty = 0.0d;
            ColorSeqNum = _colorSeqNum = 0;
            PatternLength = _patternLength = 0.0d;
            PatternWidth = _patternWidth = 0.0d;
            PatternHorDrop = _patternHorDrop = 0.0d;
            PatternVerDrop = _patternVerDrop = 0.0d;
            PatternLengthUnits = _patternLengthUnits = "";
            PatternWidthUnits = _patternWidthUnits = "";
            PatternHorDropUnits = _patternHorDropUnits = "";
            PatternVerDropUnits = _patternVerDropUnits = "";
            ECImport = _eCImport = 0;
            OldColorSeqNum = _oldColorSeqNum = 0;
            EcColorID = _ecColorID = "";
            SourcePricelist = _sourcePricelist = 0;
            GWPrivColorDesc = _gWPrivColorDesc = false;
            DoNotAverage = _doNotAverage = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            RecoveryFee = _recoveryFee = 0.0d;
            BuyConversion = _buyConversion = 0.0d;
            SellConversion = _sellConversion = 0.0d;
            MMWeb = _mMWeb = 0;

            AddOnInit(true);
        }

        /// <summary>
        /// Copies the source's current property values, not its snapshot, into both copies, so the
        /// new object starts with nothing pending relative to those values. With the default
        /// clearPrimaryKey of true, ColorSeqNum stays 0 and Save inserts a new row. A null source
        /// leaves the defaults from this() and skips AddOnInit(false).
        /// </summary>
        public ColorDesc(ColorDesc colordesc, bool clearPrimaryKey = true)
            : this()
        {
            if (colordesc != null)
            {
                SeqNum = _seqNum = colordesc.SeqNum;
                PrivateColor = _privateColor = colordesc.PrivateColor;
                ColorDescription = _colorDescription = colordesc.ColorDescription;
                ReOrderLevel = _reOrderLevel = colordesc.ReOrderLevel;
                ReOrderQty = _reOrderQty = colordesc.ReOrderQty;
                // Keeping the key makes the copy refer to the same database row, so its Save
                // updates that row instead of inserting.
                if (!clearPrimaryKey) { ColorSeqNum = _colorSeqNum = colordesc.ColorSeqNum; }
                PatternLength = _patternLength = colordesc.PatternLength;
                PatternWidth = _patternWidth = colordesc.PatternWidth;
                PatternHorDrop = _patternHorDrop = colordesc.PatternHorDrop;
                PatternVerDrop = _patternVerDrop = colordesc.PatternVerDrop;
                PatternLengthUnits = _patternLengthUnits = colordesc.PatternLengthUnits;
                PatternWidthUnits = _patternWidthUnits = colordesc.PatternWidthUnits;
                PatternHorDropUnits = _patternHorDropUnits = colordesc.PatternHorDropUnits;
                PatternVerDropUnits = _patternVerDropUnits = colordesc.PatternVerDropUnits;
                ECImport = _eCImport = colordesc.ECImport;
                OldColorSeqNum = _oldColorSeqNum = colordesc.OldColorSeqNum;
                EcColorID = _ecColorID = colordesc.EcColorID;
                SourcePricelist = _sourcePricelist = colordesc.SourcePricelist;
                GWPrivColorDesc = _gWPrivColorDesc = colordesc.GWPrivColorDesc;
                DoNotAverage = _doNotAverage = colordesc.DoNotAverage;
                InsertedBy = _insertedBy = colordesc.InsertedBy;
                InsertedDateTime = _insertedDateTime = colordesc.InsertedDateTime;
                LastChangedBy = _lastChangedBy = colordesc.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = colordesc.LastChangedDateTime;
                RecoveryFee = _recoveryFee = colordesc.RecoveryFee;
                BuyConversion = _buyConversion = colordesc.BuyConversion;
                SellConversion = _sellConversion = colordesc.SellConversion;
				MMWeb = _mMWeb = colordesc.MMWeb;

                AddOnInit(false);
            }
        }   // ColorDesc

        // Constructor - Result set has to have result in the form of BASE_QUERY
		internal ColorDesc(SqlDataReader rs)
        : this()
	    {
 	        // Init fills both copies from the current reader row. The caller must already have
 	        // called Read, and the row must follow the BASE_QUERY layout.
 	        Init(rs);
            AddOnInit(false);
        }   // ColorDesc

        /// <summary>
        /// Reads columns by ordinal in BASE_QUERY order and sets each property together with its
        /// snapshot field, so a freshly loaded object has nothing for Save to write.
        /// SqlDataReader.GetString throws on a database NULL, so the string columns must hold
        /// values. The two date columns use GetNullableDate and may be null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            PrivateColor = _privateColor = rs.GetString(1).EvalStringIgnoreTab();
            ColorDescription = _colorDescription = rs.GetString(2).EvalStringIgnoreTab();
            ReOrderLevel = _reOrderLevel = rs.GetDouble(3);
            ReOrderQty = _reOrderQty = rs.GetDouble(4);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(5);
            PatternLength = _patternLength = rs.GetDouble(6);
            PatternWidth = _patternWidth = rs.GetDouble(7);
            PatternHorDrop = _patternHorDrop = rs.GetDouble(8);
            PatternVerDrop = _patternVerDrop = rs.GetDouble(9);
            PatternLengthUnits = _patternLengthUnits = rs.GetString(10).EvalStringIgnoreTab();
            PatternWidthUnits = _patternWidthUnits = rs.GetString(11).EvalStringIgnoreTab();
            PatternHorDropUnits = _patternHorDropUnits = rs.GetString(12).EvalStringIgnoreTab();
            PatternVerDropUnits = _patternVerDropUnits = rs.GetString(13).EvalStringIgnoreTab();
            ECImport = _eCImport = rs.GetInt32(14);
            OldColorSeqNum = _oldColorSeqNum = rs.GetInt32(15);
            EcColorID = _ecColorID = rs.GetString(16).EvalStringIgnoreTab();
            SourcePricelist = _sourcePricelist = rs.GetInt32(17);
            // Columns 18 and 19 are read with GetByte and converted to bool, with false as the
            // fallback. Save later writes these two columns from bool values.
            GWPrivColorDesc = _gWPrivColorDesc = Utilities.ConvertType<bool>(rs.GetByte(18), false);
            DoNotAverage = _doNotAverage = Utilities.ConvertType<bool>(rs.GetByte(19), false);
            InsertedBy = _insertedBy = rs.GetString(20).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(21);
            LastChangedBy = _lastChangedBy = rs.GetString(22).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(23);
            RecoveryFee = _recoveryFee = rs.GetDouble(24);
            BuyConversion = _buyConversion = rs.GetDouble(25);
            SellConversion = _sellConversion = rs.GetDouble(26);
            MMWeb = _mMWeb = rs.GetInt32(27);
        }

        /// <summary>
        /// Copies the source's public values into the editable properties only, leaving the
        /// snapshot fields untouched. Any difference then shows up as a change on the next Save.
        /// ColorSeqNum is not copied, so the object still points at its own row. AddOnInit(false)
        /// runs even when the source is null.
        /// </summary>
        public void Merge(ColorDesc colordesc)
        {
            if (colordesc != null)
            {
                SeqNum = colordesc.SeqNum;
                PrivateColor = colordesc.PrivateColor;
                ColorDescription = colordesc.ColorDescription;
                ReOrderLevel = colordesc.ReOrderLevel;
                ReOrderQty = colordesc.ReOrderQty;
                PatternLength = colordesc.PatternLength;
                PatternWidth = colordesc.PatternWidth;
                PatternHorDrop = colordesc.PatternHorDrop;
                PatternVerDrop = colordesc.PatternVerDrop;
                PatternLengthUnits = colordesc.PatternLengthUnits;
                PatternWidthUnits = colordesc.PatternWidthUnits;
                PatternHorDropUnits = colordesc.PatternHorDropUnits;
                PatternVerDropUnits = colordesc.PatternVerDropUnits;
                ECImport = colordesc.ECImport;
                OldColorSeqNum = colordesc.OldColorSeqNum;
                EcColorID = colordesc.EcColorID;
                SourcePricelist = colordesc.SourcePricelist;
                GWPrivColorDesc = colordesc.GWPrivColorDesc;
                DoNotAverage = colordesc.DoNotAverage;
                InsertedBy = colordesc.InsertedBy;
                InsertedDateTime = colordesc.InsertedDateTime;
                LastChangedBy = colordesc.LastChangedBy;
                LastChangedDateTime = colordesc.LastChangedDateTime;
                RecoveryFee = colordesc.RecoveryFee;
                BuyConversion = colordesc.BuyConversion;
                SellConversion = colordesc.SellConversion;
                MMWeb = colordesc.MMWeb;
            }
    
            AddOnInit(false);
        }   // Merge

        #endregion

        #region Properties
// Flag
        public override bool ExistsInDatabase
        {
            get
            {
                // Any non-zero key counts as stored, including a negative one; Save uses this to
                // choose between UPDATE and INSERT.
                return ColorSeqNum != 0;
            }
        }   // ReadOnly

        public override bool IsInsert
        {
            get
            {
                // Always the opposite of ExistsInDatabase.
                return !ExistsInDatabase;
            }
        }   // ReadOnly

// Friendly
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, for example "0" for an object that has not been saved.
                return ColorSeqNum.ToString();
            }
        }   // ReadOnly

        public override string DefaultFriendlyName
        {
            get
            {
                // Every instance reports the table name as its friendly name.
                return ColorDesc.TABLE;
            }
        }   // ReadOnly

        #endregion

        #region Overridden

        /// <summary>
        /// Runs PreSave and, unless skipped, validation, and writes nothing if either marks the
        /// result as an error. A stored row gets an UPDATE of only the changed columns, with a
        /// concurrency check on LastChangedDateTime. A new object gets an INSERT of every column
        /// except the key and the audit fields. A successful write reloads the object through
        /// Refresh. Exceptions are logged and added to the returned result instead of being thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // firstOne decides whether a comma goes before the next assignment;
                        // updated records whether any column differs from its snapshot.
                        bool firstOne = true;
                        bool updated = false;
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and can itself add errors that stop the
                        // write.
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!ret.IsError)
                        {
                            // For example, if only PrivateColor and RecoveryFee changed, the
                            // finished text is "UPDATE [dbo].[ColorDesc] SET
                            // [PrivateColor]=@PrivateColor,[RecoveryFee]=@RecoveryFee WHERE
                            // [ColorSeqNum]=@ColorSeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime". ColorSeqNum and the
                            // audit columns are never part of the SET list.
                            com.CommandText = "UPDATE [dbo].[ColorDesc] SET ";

                            if (SeqNum != _seqNum)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[SeqNum]=@SeqNum";
                                SqlHelper.AddWithValue(com, "@SeqNum", SeqNum);
                                updated = true;
                                firstOne = false;
                            }
                            if (PrivateColor != _privateColor)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PrivateColor]=@PrivateColor";
                                // String values go through EvalSqlString and are sent as VarChar
                                // with the column's declared size.
                                SqlHelper.AddWithValue(com, "@PrivateColor", SqlDbType.VarChar, ColorDesc.PRIVATECOLOR_SIZE, EvalSqlString(false, true, PrivateColor));
                                updated = true;
                                firstOne = false;
                            }
                            if (ColorDescription != _colorDescription)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[ColorDesc]=@ColorDesc";
                                SqlHelper.AddWithValue(com, "@ColorDesc", SqlDbType.VarChar, ColorDesc.COLORDESC_SIZE, EvalSqlString(false, true, ColorDescription));
                                updated = true;
                                firstOne = false;
                            }
                            if (ReOrderLevel != _reOrderLevel)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[ReOrderLevel]=@ReOrderLevel";
                                SqlHelper.AddWithValue(com, "@ReOrderLevel", ReOrderLevel);
                                updated = true;
                                firstOne = false;
                            }
                            if (ReOrderQty != _reOrderQty)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[ReOrderQty]=@ReOrderQty";
                                SqlHelper.AddWithValue(com, "@ReOrderQty", ReOrderQty);
                                updated = true;
                                firstOne = false;
                            }
                            if (PatternLength != _patternLength)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PatternLength]=@PatternLength";
                                SqlHelper.AddWithValue(com, "@PatternLength", PatternLength);
                                updated = true;
                                firstOne = false;
                            }
                            if (PatternWidth != _patternWidth)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PatternWidth]=@PatternWidth";
                                SqlHelper.AddWithValue(com, "@PatternWidth", PatternWidth);
                                updated = true;
                                firstOne = false;
                            }
                            if (PatternHorDrop != _patternHorDrop)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PatternHorDrop]=@PatternHorDrop";
                                SqlHelper.AddWithValue(com, "@PatternHorDrop", PatternHorDrop);
                                updated = true;
                                firstOne = false;
                            }
                            if (PatternVerDrop != _patternVerDrop)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PatternVerDrop]=@PatternVerDrop";
                                SqlHelper.AddWithValue(com, "@PatternVerDrop", PatternVerDrop);
                                updated = true;
                                firstOne = false;
                            }
                            if (PatternLengthUnits != _patternLengthUnits)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PatternLengthUnits]=@PatternLengthUnits";
                                // Each of the four units columns is sent as Char with a length of
                                // 2.
                                SqlHelper.AddWithValue(com, "@PatternLengthUnits", SqlDbType.Char, 2, EvalSqlString(false, true, PatternLengthUnits));
                                updated = true;
                                firstOne = false;
                            }
                            if (PatternWidthUnits != _patternWidthUnits)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PatternWidthUnits]=@PatternWidthUnits";
                                SqlHelper.AddWithValue(com, "@PatternWidthUnits", SqlDbType.Char, 2, EvalSqlString(false, true, PatternWidthUnits));
                                updated = true;
                                firstOne = false;
                            }
                            if (PatternHorDropUnits != _patternHorDropUnits)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PatternHorDropUnits]=@PatternHorDropUnits";
                                SqlHelper.AddWithValue(com, "@PatternHorDropUnits", SqlDbType.Char, 2, EvalSqlString(false, true, PatternHorDropUnits));
                                updated = true;
                                firstOne = false;
                            }
                            if (PatternVerDropUnits != _patternVerDropUnits)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[PatternVerDropUnits]=@PatternVerDropUnits";
                                SqlHelper.AddWithValue(com, "@PatternVerDropUnits", SqlDbType.Char, 2, EvalSqlString(false, true, PatternVerDropUnits));
                                updated = true;
                                firstOne = false;
                            }
                            if (ECImport != _eCImport)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[ECImport]=@ECImport";
                                SqlHelper.AddWithValue(com, "@ECImport", ECImport);
                                updated = true;
                                firstOne = false;
                            }
                            if (OldColorSeqNum != _oldColorSeqNum)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[OldColorSeqNum]=@OldColorSeqNum";
                                SqlHelper.AddWithValue(com, "@OldColorSeqNum", OldColorSeqNum);
                                updated = true;
                                firstOne = false;
                            }
                            if (EcColorID != _ecColorID)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[EcColorID]=@EcColorID";
                                SqlHelper.AddWithValue(com, "@EcColorID", SqlDbType.VarChar, ColorDesc.ECCOLORID_SIZE, EvalSqlString(false, true, EcColorID));
                                updated = true;
                                firstOne = false;
                            }
                            if (SourcePricelist != _sourcePricelist)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[SourcePricelist]=@SourcePricelist";
                                SqlHelper.AddWithValue(com, "@SourcePricelist", SourcePricelist);
                                updated = true;
                                firstOne = false;
                            }
                            if (GWPrivColorDesc != _gWPrivColorDesc)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[GWPrivColorDesc]=@GWPrivColorDesc";
                                SqlHelper.AddWithValue(com, "@GWPrivColorDesc", GWPrivColorDesc);
                                updated = true;
                                firstOne = false;
                            }
                            if (DoNotAverage != _doNotAverage)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[DoNotAverage]=@DoNotAverage";
                                SqlHelper.AddWithValue(com, "@DoNotAverage", DoNotAverage);
                                updated = true;
                                firstOne = false;
                            }
                            if (RecoveryFee != _recoveryFee)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[RecoveryFee]=@RecoveryFee";
                                SqlHelper.AddWithValue(com, "@RecoveryFee", RecoveryFee);
                                updated = true;
                                firstOne = false;
                            }
                            if (BuyConversion != _buyConversion)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[BuyConversion]=@BuyConversion";
                                SqlHelper.AddWithValue(com, "@BuyConversion", BuyConversion);
                                updated = true;
                                firstOne = false;
                            }
                            if (SellConversion != _sellConversion)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[SellConversion]=@SellConversion";
                                SqlHelper.AddWithValue(com, "@SellConversion", SellConversion);
                                updated = true;
                                firstOne = false;
                            }
                            if (MMWeb != _mMWeb)
                            {
                                com.CommandText = com.CommandText + (!firstOne ? "," : "") + "[MMWeb]=@MMWeb";
                                SqlHelper.AddWithValue(com, "@MMWeb", MMWeb);
                                updated = true;
                                firstOne = false;
                            }
                            // The key and the LastChangedDateTime that was last loaded together
                            // act as an optimistic concurrency check. If the row was changed after
                            // this object read it, the stored timestamp differs and no row is
                            // affected.
                            com.CommandText += " WHERE [ColorSeqNum]=@ColorSeqNum ";
                            SqlHelper.AddWithValue(com, "@ColorSeqNum", ColorSeqNum);
                            // SQL "= NULL" never matches, so a row that has never recorded a
                            // change time has to be matched with IS NULL instead.
                            if (LastChangedDateTime == null)
                            {
                                com.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                com.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(com, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns no SQL runs and Refresh is skipped, but
                            // PostSave still runs.
                            if (updated)
                            {
                                var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(com);
                                ret.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloads both copies from the row, including
                                    // LastChangedDateTime, so the next Save checks against the
                                    // stored value and sees no pending changes.
                                    Refresh();
                                }
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!ret.IsError)
                        {
                            // Lists every column except ColorSeqNum and the four audit columns.
                            com.CommandText = "INSERT INTO [dbo].[ColorDesc] ([SeqNum],[PrivateColor],[ColorDesc]," +
                                "[ReOrderLevel],[ReOrderQty],[PatternLength],[PatternWidth],[PatternHorDrop],[PatternVerDrop]," +
                                "[PatternLengthUnits],[PatternWidthUnits],[PatternHorDropUnits],[PatternVerDropUnits],[ECImport]," +
                                "[OldColorSeqNum],[EcColorID],[SourcePricelist],[GWPrivColorDesc],[DoNotAverage],[RecoveryFee],[BuyConversion]," +
                                "[SellConversion],[MMWeb]) VALUES (@SeqNum,@PrivateColor,@ColorDesc,@ReOrderLevel,@ReOrderQty,@PatternLength," +
                                "@PatternWidth,@PatternHorDrop,@PatternVerDrop,@PatternLengthUnits,@PatternWidthUnits,@PatternHorDropUnits,@PatternVerDropUnits," +
                                "@ECImport,@OldColorSeqNum,@EcColorID,@SourcePricelist,@GWPrivColorDesc,@DoNotAverage,@RecoveryFee,@BuyConversion,@SellConversion,@MMWeb)";
                            
                            SqlHelper.AddWithValue(com, "@SeqNum", SeqNum);
                            SqlHelper.AddWithValue(com, "@PrivateColor", SqlDbType.VarChar, ColorDesc.PRIVATECOLOR_SIZE, EvalSqlString(false, true, PrivateColor));
                            SqlHelper.AddWithValue(com, "@ColorDesc", SqlDbType.VarChar, ColorDesc.COLORDESC_SIZE, EvalSqlString(false, true, ColorDescription));
                            SqlHelper.AddWithValue(com, "@ReOrderLevel", ReOrderLevel);
                            SqlHelper.AddWithValue(com, "@ReOrderQty", ReOrderQty);
                            SqlHelper.AddWithValue(com, "@PatternLength", PatternLength);
                            SqlHelper.AddWithValue(com, "@PatternWidth", PatternWidth);
                            SqlHelper.AddWithValue(com, "@PatternHorDrop", PatternHorDrop);
                            SqlHelper.AddWithValue(com, "@PatternVerDrop", PatternVerDrop);
                            SqlHelper.AddWithValue(com, "@PatternLengthUnits", SqlDbType.Char, 2, EvalSqlString(false, true, PatternLengthUnits));
                            SqlHelper.AddWithValue(com, "@PatternWidthUnits", SqlDbType.Char, 2, EvalSqlString(false, true, PatternWidthUnits));
                            SqlHelper.AddWithValue(com, "@PatternHorDropUnits", SqlDbType.Char, 2, EvalSqlString(false, true, PatternHorDropUnits));
                            SqlHelper.AddWithValue(com, "@PatternVerDropUnits", SqlDbType.Char, 2, EvalSqlString(false, true, PatternVerDropUnits));
                            SqlHelper.AddWithValue(com, "@ECImport", ECImport);
                            SqlHelper.AddWithValue(com, "@OldColorSeqNum", OldColorSeqNum);
                            SqlHelper.AddWithValue(com, "@EcColorID", SqlDbType.VarChar, ColorDesc.ECCOLORID_SIZE, EvalSqlString(false, true, EcColorID));
                            SqlHelper.AddWithValue(com, "@SourcePricelist", SourcePricelist);
                            SqlHelper.AddWithValue(com, "@GWPrivColorDesc", GWPrivColorDesc);
                            SqlHelper.AddWithValue(com, "@DoNotAverage", DoNotAverage);
                            SqlHelper.AddWithValue(com, "@RecoveryFee", RecoveryFee);
                            SqlHelper.AddWithValue(com, "@BuyConversion", BuyConversion);
                            SqlHelper.AddWithValue(com, "@SellConversion", SellConversion);
                            SqlHelper.AddWithValue(com, "@MMWeb", MMWeb);
                            
                            // The identity returned by the insert becomes ColorSeqNum before
                            // Refresh runs, because Refresh looks the row up by that key.
                            var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(com);
                            ret.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                ColorSeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Covers an exception thrown before a result exists, for example while the command
                // is being created. The operation type is chosen from ExistsInDatabase at this
                // point.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", e);
            }
            return ret;
        }   // Save

        /// <summary>
        /// Re-reads the row for the current ColorSeqNum and overwrites both copies, which discards
        /// unsaved edits. It returns false, leaving the values unchanged, when no row matches (for
        /// example with a key of 0) or when the query fails.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    com.CommandText = BASE_QUERY + "WHERE [ColorSeqNum]=@ColorSeqNum";
                    SqlHelper.AddWithValue(com, "@ColorSeqNum", ColorSeqNum);

                    using (SqlDataReader rs = com.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = false;
            }
            return ret;
        }   // Refresh

        /// <summary>
        /// Loads one row by key and returns null if it is missing or if the query fails. It behaves
        /// the same as GetForColorSeqNum.
        /// </summary>
        public static ColorDesc Get(int ColorSeqNum)
        {
            ColorDesc colordesc = null;
            try
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    com.CommandText = BASE_QUERY + "WHERE [ColorSeqNum]=@ColorSeqNum";
                    SqlHelper.AddWithValue(com, "@ColorSeqNum", ColorSeqNum);

                    using (SqlDataReader rs = com.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            colordesc = new ColorDesc(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                colordesc = null;
            }
            return colordesc;
        }   // Get

        /// <summary>
        /// Loads every row whose ColorSeqNum is in the list. A failure returns an empty list rather
        /// than null, so callers cannot tell a failed query from one with no matches.
        /// </summary>
        public static List<ColorDesc> Get(List<int> ColorSeqNum)
        {
            List<ColorDesc> colordesc = new List<ColorDesc>();

            try
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    com.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(com, "@Param", "[ColorSeqNum]", ColorSeqNum, false, false);

                    using (SqlDataReader rs = com.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            colordesc.Add(new ColorDesc(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                colordesc = new List<ColorDesc>();
            }
            return colordesc;
        }

        /// <summary>
        /// Discards pending edits by copying each snapshot field back into its property, including
        /// ColorSeqNum and the audit fields; afterwards Save finds nothing to write.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            PrivateColor = _privateColor;
            ColorDescription = _colorDescription;
            ReOrderLevel = _reOrderLevel;
            ReOrderQty = _reOrderQty;
            ColorSeqNum = _colorSeqNum;
            PatternLength = _patternLength;
            PatternWidth = _patternWidth;
            PatternHorDrop = _patternHorDrop;
            PatternVerDrop = _patternVerDrop;
            PatternLengthUnits = _patternLengthUnits;
            PatternWidthUnits = _patternWidthUnits;
            PatternHorDropUnits = _patternHorDropUnits;
            PatternVerDropUnits = _patternVerDropUnits;
            ECImport = _eCImport;
            OldColorSeqNum = _oldColorSeqNum;
            EcColorID = _ecColorID;
            SourcePricelist = _sourcePricelist;
            GWPrivColorDesc = _gWPrivColorDesc;
            DoNotAverage = _doNotAverage;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            RecoveryFee = _recoveryFee;
            BuyConversion = _buyConversion;
            SellConversion = _sellConversion;
            MMWeb = _mMWeb;
        }

        /// <summary>
        /// Validates unless skipped, then deletes the row by ColorSeqNum. PostDelete runs whether
        /// or not the SQL reported an error. Exceptions are logged and recorded in the result
        /// rather than thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!ret.IsError)
                    {
                        com.CommandText = "DELETE FROM [dbo].[ColorDesc] WHERE [ColorSeqNum]=@ColorSeqNum";
                        SqlHelper.AddWithValue(com, "@ColorSeqNum", ColorSeqNum);
                        var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(com);
                        ret.AddResult("Delete", sqlResponse);
                        PostDelete(ret);
                        // After a successful delete the key and audit values are cleared in both
                        // copies, while the other values stay. The object then counts as new, and
                        // a later Save would insert it as a new row with a new key.
                        if (!sqlResponse.IsError)
                        {
                            ColorSeqNum = _colorSeqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret.AddResult("Delete", e);
            }
            return ret;
        }   // Delete

        public override string ToString()
        {
            // Returns the same constant text for every instance, whatever its values.
            return "ColorDesc";
        }   // ToString

        public override bool Equals(object obj)
        {
            // Equality depends only on ColorSeqNum, so two unsaved objects (both with key 0) are
            // equal even if their other values differ.
            return obj != null && obj is ColorDesc && ((ColorDesc)obj).ColorSeqNum == this.ColorSeqNum;
        }   // Equals

        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, so equal objects always produce equal hash
            // codes.
            return ColorSeqNum.GetHashCode();
        }

        #endregion
    }

}   // namespace
