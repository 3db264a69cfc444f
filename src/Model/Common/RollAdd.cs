/*
 * Maps one row of the dbo.RollAdd table to an object, keyed by SeqNum and linked to a price list
 * row by PriceListSeqNum, and handles its reads, saves, deletes and bulk column edits. Each column
 * has a public property holding the current value and a private underscore field holding the value
 * last loaded from or written to the database. Init fills both from a reader whose column order is
 * set by BASE_QUERY. Save compares property against field to build an UPDATE of changed columns
 * only, and it refreshes the object from the database after a successful write. The static Update
 * overloads set one column across many rows inside a transaction that also writes a product log
 * entry and updates the price list transaction date.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Zenlavo.Model.Flags;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
    public class RollAdd : AbstractModel
    {
        /// <summary>
        /// Declared with new so this class logs under its own type name instead of using the
        /// inherited logger.
        /// </summary>
        private static new readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RollAdd).FullName);
        public static new readonly string TABLE = "RollAdd";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly string CN_RollLength = "RollLength";
        public static readonly string CN_RollWidth = "RollWidth";
        public static readonly string CN_Quality = "Quality";
        public static readonly string CN_Backing = "Backing";
        public static readonly string CN_Warranty = "Warranty";
        public static readonly string CN_PileHeight = "PileHeight";
        public static readonly string CN_Weight = "Weight";
        public static readonly string CN_ToxicityNum = "ToxicityNum";
        public static readonly string CN_ECFaceWeight = "ECFaceWeight";
        public static readonly string CN_ECFaceWeightUOM = "ECFaceWeightUOM";
        public static readonly string CN_CutGap = "CutGap";
        public static readonly string CN_SeamWidth = "SeamWidth";
        public static readonly string CN_CutSquare = "CutSquare";
        public static readonly string CN_CutGapType = "CutGapType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_CutIncrement = "CutIncrement";
		
        /// <summary>
        /// Column lengths used as the VarChar parameter sizes for the string columns in Save;
        /// InsertedBy and LastChangedBy have sizes but are never written by this class.
        /// </summary>
        public static readonly int TOXICITYNUM_SIZE = 20;
        public static readonly int ECFACEWEIGHTUOM_SIZE = 2;
        public static readonly int CUTGAPTYPE_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here fixes the ordinals read in Init, so adding, removing or reordering a
        /// column means changing Init's indexes too. Callers append their own WHERE clause directly
        /// after the trailing space.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [RollAdd].[SeqNum],[RollAdd].[PriceListSeqNum],[RollAdd].[RollLength],[RollAdd].[RollWidth],[RollAdd].[Quality],[RollAdd].[Backing],[RollAdd].[Warranty],[RollAdd].[PileHeight],[RollAdd].[Weight],[RollAdd].[ToxicityNum],[RollAdd].[ECFaceWeight],[RollAdd].[ECFaceWeightUOM],[RollAdd].[CutGap],[RollAdd].[SeamWidth],[RollAdd].[CutSquare],[RollAdd].[CutGapType],[RollAdd].[InsertedBy],[RollAdd].[InsertedDateTime],[RollAdd].[LastChangedBy],[RollAdd].[LastChangedDateTime],[RollAdd].[CutIncrement] FROM [dbo].[RollAdd] WITH(NOLOCK) ";

        /// <summary>
        /// The underscore fields are the cached database snapshot. Save diffs against them, and
        /// ResetFromCached copies them back into the properties, so they should change only when
        /// values are loaded, copied or deleted.
        /// </summary>
        private int _seqNum;
        private int _priceListSeqNum;
        private double _rollLength;
        private double _rollWidth;
        private int _quality;
        private int _backing;
        private int _warranty;
        private double _pileHeight;
        private double _weight;
        private string _toxicityNum;
        private double _eCFaceWeight;
        private string _eCFaceWeightUOM;
        private double _cutGap;
        private double _seamWidth;
        private bool _cutSquare;
        private string _cutGapType;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private int _cutIncrement;

        #region Validator
        public override IDataValidator GetDataValidator()
        {
            return new Zenlavo.Model.Validation.Common.RollAddValidator(this);
        }
        #endregion Validator

        #region Flags
        /// <summary>
        /// Exposes the bool CutSquare column through a flag type; both directions convert through
        /// CutSquareHelper, so setting the flag changes CutSquare and is picked up by the next
        /// Save.
        /// </summary>
        public CutSquareFlag CutSquareFlag
        {
            get { return CutSquareHelper.Get(CutSquare); }
            set { CutSquare = CutSquareHelper.Get(value); }
        }
        /// <summary>
        /// Same pattern as CutSquareFlag, but over the string CutGapType column through
        /// CutGapHelper.
        /// </summary>
        public CutGapTypeFlag CutGapTypeFlag
        {
            get { return CutGapHelper.Get(CutGapType); }
            set { CutGapType = CutGapHelper.Get(value); }
        }
        #endregion Flags

        #region Selects
        /// <summary>
        /// Returns the first row whose PriceListSeqNum matches. If no row matches, it returns a new
        /// unsaved object with only PriceListSeqNum set, so a later Save inserts it. It returns
        /// null only when an exception occurs. For example, asking for 42 with no row gives SeqNum
        /// 0 and PriceListSeqNum 42.
        /// </summary>
        public static RollAdd GetForPriceListSeqNum(int priceListSeqnum)
        {

            RollAdd newItem = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Only the first row read is used; if several rows share this PriceListSeqNum,
                    // the rest are ignored.
                    command.CommandText = BASE_QUERY + "WHERE [PriceListSeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", priceListSeqnum);
                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            newItem = new RollAdd(result);
                        }

                    }
                    // Reached when the reader had no rows; the fallback object starts from the
                    // default constructor's values.
                    if (newItem == null)
                    {
                        newItem = new RollAdd(priceListSeqnum);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Resetting to null discards any fallback object, so callers can tell a database
                // failure (null) from a missing row (new object).
                newItem = null;
            }
            return newItem;
        }
		
		/// <summary>
		/// Builds a not-yet-saved object tied to a price list. Only PriceListSeqNum is set and the
		/// cached field stays 0, so an update would see it as changed, though an insert writes
		/// every column anyway.
		/// </summary>
		internal RollAdd(int priceListSeqnum)
			: this()
		{
			this.PriceListSeqNum = priceListSeqnum;
		}

        // Write Many
		public static OperationResponseList Update(string columnName, string value, List<int> seqnums)
        {
            OperationResponseList final = new OperationResponseList(ModelOperation.Update, false, "RollAdd");
            // The column name is formatted straight into the SQL text rather than bound as a
            // parameter, so it is checked first against the known RollAdd column names.
            if (!IsKnownColumn(columnName))
            {
                final.AddResult("Update", new ArgumentException("Unknown column: " + columnName));
                return final;
            }
            using (SqlCommand command = GetSqlCommand(seqnums))
            {
                SqlHelper.AddWithValue(command, "@newValue", value);
                // Fills {0} with the column name and {1} with an empty string, so the subquery
                // gets no extra condition.
                command.CommandText = String.Format(command.CommandText, new object[] { columnName.ToString(), "" });
                final.AddResults(Update(command, seqnums));
            }

            return final;
        }
		/// <summary>
		/// Same as the string overload except the new value is bound as an int.
		/// </summary>
		public static OperationResponseList Update(string columnName, int value, List<int> seqnums)
        {
            OperationResponseList final = new OperationResponseList(ModelOperation.Update, false, "RollAdd");
            if (!IsKnownColumn(columnName))
            {
                final.AddResult("Update", new ArgumentException("Unknown column: " + columnName));
                return final;
            }
            using (SqlCommand command = GetSqlCommand(seqnums))
            {
                SqlHelper.AddWithValue(command, "@newValue", value);
                command.CommandText = String.Format(command.CommandText, new object[] { columnName.ToString(), "" });
                final.AddResults(Update(command, seqnums));
            }

            return final;
        }

        /// <summary>
        /// Matching ignores case, so "rolllength" is accepted for RollLength. A null name returns
        /// false before Array.Exists runs.
        /// </summary>
        private static bool IsKnownColumn(string columnName)
        {
            string[] columns =
            {
                CN_SeqNum, CN_PriceListSeqNum, CN_RollLength, CN_RollWidth, CN_Quality, CN_Backing, CN_Warranty,
                CN_PileHeight, CN_Weight, CN_ToxicityNum, CN_ECFaceWeight, CN_ECFaceWeightUOM, CN_CutGap,
                CN_SeamWidth, CN_CutSquare, CN_CutGapType, CN_InsertedBy, CN_InsertedDateTime, CN_LastChangedBy,
                CN_LastChangedDateTime, CN_CutIncrement
            };
            return columnName != null && Array.Exists(columns, c => string.Equals(c, columnName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Runs the prepared UPDATE, the product log write and PriceList.UpdateTransDate on the
        /// same command inside one transaction, then commits. Any exception in those steps rolls
        /// the whole set back and is recorded in the result instead of being thrown.
        /// </summary>
        private static OperationResponseList Update(SqlCommand command, List<int> seqnums)
        {
            OperationResponseList final = new OperationResponseList(ModelOperation.Update, false, "RollAdd");
            try
            {
                DbLogon.BeginTransation(command);
                SqlHelper.ExecuteNonQuery(command);
                // The log entry records a dump of the command that was just executed, so it
                // reflects the column, value and filter actually used.
                final.AddResults(prodlog.SaveProductLog(Flags.ProdLogActFlag.GeneralRangeEdit, SqlHelper.DumpSqlCommand(command, true)));
                PriceList.UpdateTransDate(command, seqnums);
                DbLogon.Commit(command);
            }
            catch (Exception ex)
            {
                DbLogon.RollBack(command);
                final.AddResult("Update", ex);
            }
            return final;
        }

        /// <summary>
        /// Builds the bulk UPDATE text with {0} for the column and {1} for an optional extra
        /// subquery condition; both are filled in by the public Update overloads.
        /// </summary>
        private static SqlCommand GetSqlCommand(List<int> seqnums)
        {
            SqlCommand command = DbLogon.SqlCommand;

			// With an empty list no seqnum filter is added, and the WHERE holds only the subquery
			// over PriceList. With {5, 7}, the text also requires PriceListSeqNum to be in that
			// list.
			string seqnumsWhere = "";
			if (seqnums.Count > 0)
				seqnumsWhere = " PriceListSeqNum in @seqnums and ";
            command.CommandText =
            " Update dbo.RollAdd " +
            " Set {0} = @newValue " +
            " Where " + seqnumsWhere +
            " PricelistSeqNum in " +
            "   ( Select Pricelist.SeqNum " +
            "  FROM  dbo.PriceList with(noLock) " +
            " Left Outer Join " +
            "  dbo.ProdAdd with(noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
            " Left Outer Join " +
            "  dbo.RollAdd with(noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
            " LEFT OUTER JOIN " +
            "  dbo.PriceEC with(noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
            "  {1} " +
            "  ) ";

            // The @seqnums placeholder is given to SqlHelper.InlineAddCommaDelimitedList together
            // with the list, and only when the filter text was added above.
            if (seqnums.Count > 0)
				SqlHelper.InlineAddCommaDelimitedList<int>(command, "@seqnums", seqnums);

            return command;
        }
        #endregion Selects

        #region Constructors
        /// <summary>
        /// Each field and its property are set to the same default, so a new object has no pending
        /// changes and, with SeqNum 0, counts as not yet in the database. AddOnInit gets true here
        /// and false in the loading and copying paths.
        /// </summary>
        public RollAdd()
        {
            _seqNum = SeqNum = 0;
            _priceListSeqNum = PriceListSeqNum = 0;
            _rollLength = RollLength = 0;
            _rollWidth = RollWidth = 0;
            _quality = this.Quality = 0;
            _backing = this.Backing = 0;
            _warranty = this.Warranty = 0;
            _pileHeight = PileHeight = 0;
            _weight = Weight = 0;
            _toxicityNum = ToxicityNum = "";
            _eCFaceWeight = ECFaceWeight = 0;
            _eCFaceWeightUOM = ECFaceWeightUOM = "";
            _cutGap = CutGap = 0;
            _seamWidth = SeamWidth = 0;
            _cutSquare = CutSquare = false;
            _cutGapType = CutGapType = "";
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            _cutIncrement = CutIncrement = 0;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance into a new object. With the default clearPrimaryKey of true,
        /// SeqNum stays 0, so saving the copy inserts a new row. With false, the copy keeps SeqNum
        /// and saves as an update of the same row. A null source leaves the defaults from the
        /// chained constructor.
        /// </summary>
        public RollAdd(RollAdd rolladd, bool clearPrimaryKey = (true))
            : this()
        {
            if (rolladd != null)
            {
                if (!clearPrimaryKey)
                    _seqNum = SeqNum = rolladd.SeqNum;
                _priceListSeqNum = PriceListSeqNum = rolladd.PriceListSeqNum;
                _rollLength = RollLength = rolladd.RollLength;
                _rollWidth = RollWidth = rolladd.RollWidth;
                _quality = this.Quality = rolladd.Quality;
                _backing = this.Backing = rolladd.Backing;
                _warranty = this.Warranty = rolladd.Warranty;
                _pileHeight = PileHeight = rolladd.PileHeight;
                _weight = Weight = rolladd.Weight;
                _toxicityNum = ToxicityNum = rolladd.ToxicityNum;
                _eCFaceWeight = ECFaceWeight = rolladd.ECFaceWeight;
                _eCFaceWeightUOM = ECFaceWeightUOM = rolladd.ECFaceWeightUOM;
                _cutGap = CutGap = rolladd.CutGap;
                _seamWidth = SeamWidth = rolladd.SeamWidth;
                _cutSquare = CutSquare = rolladd.CutSquare;
                _cutGapType = CutGapType = rolladd.CutGapType;
                _insertedBy = InsertedBy = rolladd.InsertedBy;
                _insertedDateTime = InsertedDateTime = rolladd.InsertedDateTime;
                _lastChangedBy = LastChangedBy = rolladd.LastChangedBy;
                _lastChangedDateTime = LastChangedDateTime = rolladd.LastChangedDateTime;
                _cutIncrement = CutIncrement = rolladd.CutIncrement;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used for rows returned by BASE_QUERY; the reader must already be positioned on a row by
        /// Read.
        /// </summary>
        internal RollAdd(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal in BASE_QUERY's order and sets both the property and the cached field,
        /// so after a load or Refresh the object has no pending changes. Nullable and string reads
        /// go through helpers.
        /// </summary>
        private void Init(SqlDataReader rs)
        {

            _seqNum = SeqNum = rs.GetInt32(0);
            _priceListSeqNum = PriceListSeqNum = rs.GetInt32(1);
            _rollLength = RollLength = rs.GetDouble(2);
            _rollWidth = RollWidth = rs.GetDouble(3);
            _quality = this.Quality = rs.GetInt32(4);
            _backing = this.Backing = rs.GetInt32(5);
            _warranty = this.Warranty = rs.GetInt32(6);
            _pileHeight = PileHeight = rs.GetDouble(7);
            _weight = Weight = rs.GetDouble(8);
            // The string columns are read with GetString and passed through
            // Utilities.EvalStringIgnoreTab before being stored.
            _toxicityNum = ToxicityNum = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            _eCFaceWeight = ECFaceWeight = rs.GetDouble(10);
            _eCFaceWeightUOM = ECFaceWeightUOM = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            _cutGap = CutGap = rs.GetDouble(12);
            _seamWidth = SeamWidth = rs.GetDouble(13);

			// CutSquare is read as a byte and converted to bool, with false given to ConvertType
			// as the fallback.
			_cutSquare = CutSquare = Utilities.ConvertType<bool>(rs.GetByte(14), false);

            _cutGapType = CutGapType = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			// The two date columns go through SqlHelper.GetNullableDate, so they can hold null.
			_insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 17);

            _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			_lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 19);
            _cutIncrement = CutIncrement = rs.GetInt32(20);
        }

		/// <summary>
		/// Copies every value except SeqNum into the properties only, leaving the cached fields
		/// alone. The next Save on an existing row therefore writes each merged value that differs
		/// from what was loaded. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(RollAdd rolladd)
		{
			if (rolladd != null)
			{
				PriceListSeqNum = rolladd.PriceListSeqNum;
				RollLength = rolladd.RollLength;
				RollWidth = rolladd.RollWidth;
				Quality = rolladd.Quality;
				Backing = rolladd.Backing;
				Warranty = rolladd.Warranty;
				PileHeight = rolladd.PileHeight;
				Weight = rolladd.Weight;
				ToxicityNum = rolladd.ToxicityNum;
				ECFaceWeight = rolladd.ECFaceWeight;
				ECFaceWeightUOM = rolladd.ECFaceWeightUOM;
				CutGap = rolladd.CutGap;
				SeamWidth = rolladd.SeamWidth;
				CutSquare = rolladd.CutSquare;
				CutGapType = rolladd.CutGapType;
				// The audit values are copied too. LastChangedDateTime is used as the concurrency
				// check in Save, so merging it from another instance changes which row version the
				// next update expects.
				InsertedBy = rolladd.InsertedBy;
				InsertedDateTime = rolladd.InsertedDateTime;
				LastChangedBy = rolladd.LastChangedBy;
				LastChangedDateTime = rolladd.LastChangedDateTime;
				CutIncrement = rolladd.CutIncrement;
			}
			AddOnInit(false);
		}
        #endregion Constructors

        #region Generated Properties

        /// <summary>
        /// The setter is internal, so outside code can't change the key; a non-zero value makes
        /// Save take the update path.
        /// </summary>
        public int SeqNum { get; internal set; }

        public int PriceListSeqNum { get; set; }

        public double RollLength { get; set; }

        public double RollWidth { get; set; }

        public int Quality { get; set; }

        public int Backing { get; set; }

        public int Warranty { get; set; }

        public double PileHeight { get; set; }

        public double Weight { get; set; }

        public string ToxicityNum { get; set; }

        public double ECFaceWeight { get; set; }

        public string ECFaceWeightUOM { get; set; }

        public double CutGap { get; set; }

        public double SeamWidth { get; set; }

        public bool CutSquare { get; set; }

        public string CutGapType { get; set; }

        /// <summary>
        /// These four audit columns have internal setters and are left out of both the INSERT and
        /// the UPDATE, so their values come only from reads.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        public int CutIncrement { get; set; }

        #endregion Generated Properties

        #region Methods

        /// <summary>
        /// An object with SeqNum 0 (new, copied with a cleared key, or deleted) is treated as not
        /// stored. Save uses this to choose between insert and update.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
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

        #region Save
        /// <summary>
        /// Chooses update or insert from ExistsInDatabase. Each path runs PreSave, then validation
        /// unless skipValidation is set, then writes only if the result has no error so far, and
        /// finishes with PostSave. Exceptions are logged and added to the result, which is created
        /// here if the failure came before it existed.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList final = null;
            IDataValidator d = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // Update existing...
                        final = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(final, skipValidation);
                        if (!skipValidation)
                        {
                            d = GetDataValidator();
                            // A validation error sets IsError on the result, which skips the write
                            // and PostSave below.
                            final.Validation = d.Validate(ModelOperation.Update);
                        }
                        if (!final.IsError)
                        {
                            // first is true only until the first changed column is added, so that
                            // column gets no leading comma.
                            bool first = true;
                            bool runUpdate = false;

                            command.CommandText = "UPDATE [dbo].[RollAdd] SET ";
                            // Each column is added to the SET list only when its property differs
                            // from the cached field. For example, if only RollWidth changed, the
                            // text becomes UPDATE ... SET [RollWidth]=@RollWidth WHERE ....
                            if (PriceListSeqNum != _priceListSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
                                SqlHelper.AddWithValue(command, "@PriceListSeqNum", PriceListSeqNum);
                                runUpdate = true;
                                first = false;
                            }
                            if (RollLength != _rollLength)
                            {
                                command.CommandText += (first ? "" : ",") + "[RollLength]=@RollLength";
                                SqlHelper.AddWithValue(command, "@RollLength", RollLength);
                                runUpdate = true;
                                first = false;
                            }
                            if (RollWidth != _rollWidth)
                            {
                                command.CommandText += (first ? "" : ",") + "[RollWidth]=@RollWidth";
                                SqlHelper.AddWithValue(command, "@RollWidth", RollWidth);
                                runUpdate = true;
                                first = false;
                            }
                            if (this.Quality != _quality)
                            {
                                command.CommandText += (first ? "" : ",") + "[Quality]=@Quality";
                                SqlHelper.AddWithValue(command, "@Quality", this.Quality);
                                runUpdate = true;
                                first = false;
                            }
                            if (this.Backing != _backing)
                            {
                                command.CommandText += (first ? "" : ",") + "[Backing]=@Backing";
                                SqlHelper.AddWithValue(command, "@Backing", this.Backing);
                                runUpdate = true;
                                first = false;
                            }
                            if (this.Warranty != _warranty)
                            {
                                command.CommandText += (first ? "" : ",") + "[Warranty]=@Warranty";
                                SqlHelper.AddWithValue(command, "@Warranty", this.Warranty);
                                runUpdate = true;
                                first = false;
                            }
                            if (PileHeight != _pileHeight)
                            {
                                command.CommandText += (first ? "" : ",") + "[PileHeight]=@PileHeight";
                                SqlHelper.AddWithValue(command, "@PileHeight", PileHeight);
                                runUpdate = true;
                                first = false;
                            }
                            if (Weight != _weight)
                            {
                                command.CommandText += (first ? "" : ",") + "[Weight]=@Weight";
                                SqlHelper.AddWithValue(command, "@Weight", Weight);
                                runUpdate = true;
                                first = false;
                            }
                            if (ToxicityNum != _toxicityNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[ToxicityNum]=@ToxicityNum";
                                // String columns are bound as VarChar with their declared size
                                // after EvalSqlString is applied.
                                SqlHelper.AddWithValue(command, "@ToxicityNum", SqlDbType.VarChar, TOXICITYNUM_SIZE, EvalSqlString(false, true, ToxicityNum));
                                runUpdate = true;
                                first = false;
                            }
                            if (ECFaceWeight != _eCFaceWeight)
                            {
                                command.CommandText += (first ? "" : ",") + "[ECFaceWeight]=@ECFaceWeight";
                                SqlHelper.AddWithValue(command, "@ECFaceWeight", ECFaceWeight);
                                runUpdate = true;
                                first = false;
                            }
                            if (ECFaceWeightUOM != _eCFaceWeightUOM)
                            {
                                command.CommandText += (first ? "" : ",") + "[ECFaceWeightUOM]=@ECFaceWeightUOM";
                                SqlHelper.AddWithValue(command, "@ECFaceWeightUOM", SqlDbType.VarChar, ECFACEWEIGHTUOM_SIZE, EvalSqlString(false, true, ECFaceWeightUOM));
                                runUpdate = true;
                                first = false;
                            }
                            if (CutGap != _cutGap)
                            {
                                command.CommandText += (first ? "" : ",") + "[CutGap]=@CutGap";
                                SqlHelper.AddWithValue(command, "@CutGap", CutGap);
                                runUpdate = true;
                                first = false;
                            }
                            if (SeamWidth != _seamWidth)
                            {
                                command.CommandText += (first ? "" : ",") + "[SeamWidth]=@SeamWidth";
                                SqlHelper.AddWithValue(command, "@SeamWidth", SeamWidth);
                                runUpdate = true;
                                first = false;
                            }
                            if (CutSquare != _cutSquare)
                            {
                                command.CommandText += (first ? "" : ",") + "[CutSquare]=@CutSquare";
                                SqlHelper.AddWithValue(command, "@CutSquare", CutSquare);
                                runUpdate = true;
                                first = false;
                            }
                            if (CutGapType != _cutGapType)
                            {
                                command.CommandText += (first ? "" : ",") + "[CutGapType]=@CutGapType";
                                SqlHelper.AddWithValue(command, "@CutGapType", SqlDbType.VarChar, CUTGAPTYPE_SIZE, EvalSqlString(false, true, CutGapType));
                                runUpdate = true;
                                first = false;
                            }
                            if (CutIncrement != _cutIncrement)
                            {
                                command.CommandText += (first ? "" : ",") + "[CutIncrement]=@CutIncrement";
                                SqlHelper.AddWithValue(command, "@CutIncrement", CutIncrement);
                                runUpdate = true;
                                first = false;
                            }

                            // SeqNum is bound for the WHERE clause whether or not any column
                            // changed.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                            // LastChangedDateTime is an optimistic concurrency check: the row is
                            // updated only if its stored timestamp still equals the one this
                            // object holds. A null timestamp needs IS NULL, because an equality
                            // test against NULL would match no rows.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column differs, no statement runs and no result is added,
                            // but PostSave below still runs.
                            if (runUpdate)
                            {
                                // A successful write reloads the row, which refreshes the audit
                                // columns and resets the cached fields so the same change isn't
                                // written again.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                final.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    Refresh();
                                }
                            }

                            PostSave(final, skipValidation);

                        }
                    }
                    else
                    {
                        // Insert New...
                        final = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(final, skipValidation);
                        if (!skipValidation)
                        {
                            d = GetDataValidator();
                            final.Validation = d.Validate(ModelOperation.Insert);
                        }
                        if (!final.IsError)
                        {
                            // The INSERT lists every editable column but not SeqNum or the audit
                            // columns, which are left for the database to fill.
                            command.CommandText = "INSERT INTO [dbo].[RollAdd] ([PriceListSeqNum],[RollLength],[RollWidth],[Quality],[Backing],[Warranty],[PileHeight],[Weight],[ToxicityNum],[ECFaceWeight],[ECFaceWeightUOM],[CutGap],[SeamWidth],[CutSquare],[CutGapType],[CutIncrement]) VALUES (@PriceListSeqNum,@RollLength,@RollWidth,@Quality,@Backing,@Warranty,@PileHeight,@Weight,@ToxicityNum,@ECFaceWeight,@ECFaceWeightUOM,@CutGap,@SeamWidth,@CutSquare,@CutGapType,@CutIncrement)";

                            SqlHelper.AddWithValue(command, "@PriceListSeqNum", PriceListSeqNum);
                            SqlHelper.AddWithValue(command, "@RollLength", RollLength);
                            SqlHelper.AddWithValue(command, "@RollWidth", RollWidth);
                            SqlHelper.AddWithValue(command, "@Quality", this.Quality);
                            SqlHelper.AddWithValue(command, "@Backing", this.Backing);
                            SqlHelper.AddWithValue(command, "@Warranty", this.Warranty);
                            SqlHelper.AddWithValue(command, "@PileHeight", PileHeight);
                            SqlHelper.AddWithValue(command, "@Weight", Weight);
                            SqlHelper.AddWithValue(command, "@ToxicityNum", SqlDbType.VarChar, TOXICITYNUM_SIZE, EvalSqlString(false, true, ToxicityNum));
                            SqlHelper.AddWithValue(command, "@ECFaceWeight", ECFaceWeight);
                            SqlHelper.AddWithValue(command, "@ECFaceWeightUOM", SqlDbType.VarChar, ECFACEWEIGHTUOM_SIZE, EvalSqlString(false, true, ECFaceWeightUOM));
                            SqlHelper.AddWithValue(command, "@CutGap", CutGap);
                            SqlHelper.AddWithValue(command, "@SeamWidth", SeamWidth);
                            SqlHelper.AddWithValue(command, "@CutSquare", CutSquare);
                            SqlHelper.AddWithValue(command, "@CutGapType", SqlDbType.VarChar, CUTGAPTYPE_SIZE, EvalSqlString(false, true, CutGapType));
                            SqlHelper.AddWithValue(command, "@CutIncrement", CutIncrement);

                            // The new identity becomes SeqNum before Refresh, because Refresh
                            // looks the row up by SeqNum. After this the object takes the update
                            // path on later saves.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            final.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                SeqNum = sr.Identity;
                                Refresh();
                            }

                            PostSave(final, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Reached when an exception hits before the result was created, for example while
                // getting the command; the operation type is chosen from ExistsInDatabase as it
                // stands at that point.
                if (final == null) final = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                final.AddResult("Save", e);
            }
            return final;
        }
        #endregion Save

        #region Refresh
        /// <summary>
        /// Reloads this object's row by SeqNum through Init, overwriting both current and cached
        /// values. Returns false when no row matches or an exception occurs; in that case the
        /// object is left unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            Init(result);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                found = false;
            }

            return found;
        }
        #endregion Refresh

        #region Get
        /// <summary>
        /// Returns null both when no row has this SeqNum and when an exception occurs.
        /// </summary>
        public static RollAdd Get(int SeqNum)
        {
            RollAdd newItem = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            newItem = new RollAdd(result);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                newItem = null;
            }

            return newItem;
        }
        #endregion Get

        #region Get List
        /// <summary>
        /// SqlHelper.AddSqlInClause adds the condition on [SeqNum] for the given values after the
        /// WHERE already in the text. On any exception the partial results are dropped and an empty
        /// list is returned.
        /// </summary>
        public static List<RollAdd> Get(List<int> SeqNum)
        {
            List<RollAdd> newItems = new List<RollAdd>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(command, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            newItems.Add(new RollAdd(result));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                newItems = new List<RollAdd>();
            }

            return newItems;

        }
        #endregion Get List

        #region Reset
        /// <summary>
        /// Discards unsaved edits by copying every cached field back into its property, including
        /// SeqNum and the audit columns.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            PriceListSeqNum = _priceListSeqNum;
            RollLength = _rollLength;
            RollWidth = _rollWidth;
            Quality = _quality;
            Backing = _backing;
            Warranty = _warranty;
            PileHeight = _pileHeight;
            Weight = _weight;
            ToxicityNum = _toxicityNum;
            ECFaceWeight = _eCFaceWeight;
            ECFaceWeightUOM = _eCFaceWeightUOM;
            CutGap = _cutGap;
            SeamWidth = _seamWidth;
            CutSquare = _cutSquare;
            CutGapType = _cutGapType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            CutIncrement = _cutIncrement;
        }
        #endregion Reset

        #region Delete
        /// <summary>
        /// Deletes the row with this SeqNum after validation unless skipValidation is set.
        /// PostDelete runs whether the delete succeeded or not.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList final = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator d = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        d = GetDataValidator();
                        final.Validation = d.Validate(ModelOperation.Delete);
                    }
                    if (!final.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[RollAdd] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                        SqlResponse rs = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        final.AddResult("Delete", rs);
                        PostDelete(final);

                        if (!rs.IsError)
                        {
                            // After a successful delete, the key and audit values are cleared in
                            // both forms, so ExistsInDatabase becomes false. The other values
                            // stay, so calling Save again inserts them as a new row.
                            SeqNum = _seqNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }

                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                final.AddResult("Delete", e);
            }
            return final;
        }
        #endregion Delete
        #endregion Methods

        #region Object Members
        public override string ToString()
        {
            return "RollAdd";
        }

        /// <summary>
        /// Equality uses only SeqNum, so any two unsaved instances (SeqNum 0) are equal regardless
        /// of their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is RollAdd && ((RollAdd)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Hashes on SeqNum to match Equals; an object's hash changes when an insert assigns its
        /// SeqNum or a delete clears it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
    }
}
