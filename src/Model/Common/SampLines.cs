using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Common
{
    /// <summary>Generated Data Model for table: SampLines.</summary>
    public class SampLines : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(SampLines).FullName);

        #region Declarations
        /// <summary>[Data Type: int].  Primary Key column.</summary>
        private int _seqNum;

        /// <summary>[Data Type: int].  Not Null.  Default value is 0.  Foreign Key to dbo.Customers(CustID).</summary>
        private int _custID;

        /// <summary>[Data Type: int].  Not Null.  Default value is 0.  Foreign Key to dbo.Samples(SampID).</summary>
        private int _sampID;

        /// <summary>[Data Type: int].  Not Null.  Default value is 0.</summary>
        private int _checkOutDate;

        /// <summary>[Data Type: int].  Not Null.  Default value is 0.</summary>
        private int _allowedOut;

        /// <summary>[Data Type: int].  Not Null.  Default value is 0.</summary>
        private int _dueDate;

        /// <summary>[Data Type: nchar(2)].  Not Null.  Default value is ''.</summary>
        private string _prCode;

        /// <summary>[Data Type: nchar(40)].  Not Null.  Default value is ''.</summary>
        private string _style;

        /// <summary>[Data Type: nchar(40)].  Not Null.  Default value is ''.</summary>
        private string _color;

        /// <summary>[Data Type: money].  Not Null.  Default value is (0).</summary>
        private double _depositAmt;

        /// <summary>[Data Type: int].  Not Null.  Default value is 0.</summary>
        private int _dateReturned;

        /// <summary>[Data Type: int].  Not Null.  Default value is 0.</summary>
        private int _theBarcode;

        /// <summary>[Data Type: nvarchar(100)].  Not Null.  Default value is ''.</summary>
        private string _insertedBy;

        /// <summary>[Data Type: datetime].</summary>
        private DateTime? _insertedDateTime;

        /// <summary>[Data Type: nvarchar(100)].  Not Null.  Default value is ''.</summary>
        private string _lastChangedBy;

        /// <summary>[Data Type: datetime].</summary>
        private DateTime? _lastChangedDateTime;
        #endregion Declarations

        #region Constructor(s)
        /// <summary>Creates a new (empty) instance of the SampLines class.</summary>
        public SampLines()
        {
            // Properties and underscore fields start equal, so a new instance has nothing pending.
            // SeqNum 0 marks it as not yet in the database.
            SeqNum = _seqNum = 0;
            CustID = _custID = 0;
            SampID = _sampID = 0;
            CheckOutDate = _checkOutDate = 0;
            AllowedOut = _allowedOut = 0;
            DueDate = _dueDate = 0;
            PrCode = _prCode = "";
            Style = _style = "";
            Color = _color = "";
            DepositAmt = _depositAmt = 0;
            DateReturned = _dateReturned = 0;
            TheBarcode = _theBarcode = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // The true argument is passed only here, for a fresh instance. The copy, reader and
            // merge paths pass false.
            AddOnInit(true);
        }
        
        /// <summary>
        /// Creates a new instance of the SampLines class using another
        /// SampLines instance to prepopulate this instance's properties.
        /// </summary>
        public SampLines(SampLines samplines, bool clearPrimaryKey = true) : this()
        {
            if (samplines != null)
            {
                // With the default of true the copy keeps SeqNum 0, so saving it inserts a new row
                // instead of updating the source row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = samplines.SeqNum;
                }
                // Each value is written to both the property and its underscore field, so the copy
                // starts out with no pending changes relative to the copied values.
                CustID = _custID = samplines.CustID;
                SampID = _sampID = samplines.SampID;
                CheckOutDate = _checkOutDate = samplines.CheckOutDate;
                AllowedOut = _allowedOut = samplines.AllowedOut;
                DueDate = _dueDate = samplines.DueDate;
                PrCode = _prCode = samplines.PrCode;
                Style = _style = samplines.Style;
                Color = _color = samplines.Color;
                DepositAmt = _depositAmt = samplines.DepositAmt;
                DateReturned = _dateReturned = samplines.DateReturned;
                TheBarcode = _theBarcode = samplines.TheBarcode;
                InsertedBy = _insertedBy = samplines.InsertedBy;
                InsertedDateTime = _insertedDateTime = samplines.InsertedDateTime;
                LastChangedBy = _lastChangedBy = samplines.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = samplines.LastChangedDateTime;

                AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Creates a new instance of the SampLines class using a
        /// SqlDataReader to prepopulate the instance's properties.
        /// </summary>
        internal SampLines(SqlDataReader rs) : this()
        {
            // The reader must be positioned on a row first. Callers only construct after rs.Read()
            // has returned true.
            Init(rs);
            AddOnInit(false);
        }
        
        /// <summary>
        /// Assumes the SqlDataReader is positioned at a row with valid
        /// data for all columns.  When this method completes, the 
        /// Model instance will be populated with data from the following
        /// columns (in the following order):
        /// [SeqNum],[CustID],[SampID],[CheckOutDate],[AllowedOut],[DueDate],[PrCode],[Style],[Color],[DepositAmt],[DateReturned],[TheBarcode],[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastChangedDateTime]
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // The ordinals must follow the column order of BASE_QUERY. Adding, removing or
            // reordering a column there means changing these indexes too.
            SeqNum = _seqNum = rs.GetInt32(0);
            CustID = _custID = rs.GetInt32(1);
            SampID = _sampID = rs.GetInt32(2);
            CheckOutDate = _checkOutDate = rs.GetInt32(3);
            AllowedOut = _allowedOut = rs.GetInt32(4);
            DueDate = _dueDate = rs.GetInt32(5);
            PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            DepositAmt = _depositAmt = (double)rs.GetDecimal(9);
            DateReturned = _dateReturned = rs.GetInt32(10);
            TheBarcode = _theBarcode = rs.GetInt32(11);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
        }
        #endregion Constructor(s)
        
        #region Merge
        /// <summary>
        /// Merges the supplied SampLines instance into this instance, 
        /// overwriting every property except the primary key.
        /// </summary>
        public void Merge(SampLines samplines)
        {
            if (samplines != null)
            {
                // Only the properties are overwritten and the underscore fields keep their loaded
                // values. A later Save therefore writes every merged value that differs from what
                // was loaded. LastChangedDateTime is merged as well, and it feeds the concurrency
                // check in Save's WHERE clause.
                CustID = samplines.CustID;
                SampID = samplines.SampID;
                CheckOutDate = samplines.CheckOutDate;
                AllowedOut = samplines.AllowedOut;
                DueDate = samplines.DueDate;
                PrCode = samplines.PrCode;
                Style = samplines.Style;
                Color = samplines.Color;
                DepositAmt = samplines.DepositAmt;
                DateReturned = samplines.DateReturned;
                TheBarcode = samplines.TheBarcode;
                InsertedBy = samplines.InsertedBy;
                InsertedDateTime = samplines.InsertedDateTime;
                LastChangedBy = samplines.LastChangedBy;
                LastChangedDateTime = samplines.LastChangedDateTime;
            }

            // AddOnInit(false) runs even when the argument is null.
            AddOnInit(false);
        }
        #endregion Merge
        
        #region Table and Column Metadata
        public static readonly string TABLE = "SampLines";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_CustID = "CustID";
        public static readonly string CN_SampID = "SampID";
        public static readonly string CN_CheckOutDate = "CheckOutDate";
        public static readonly string CN_AllowedOut = "AllowedOut";
        public static readonly string CN_DueDate = "DueDate";
        public static readonly string CN_PrCode = "PrCode";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_DepositAmt = "DepositAmt";
        public static readonly string CN_DateReturned = "DateReturned";
        public static readonly string CN_TheBarcode = "TheBarcode";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion Table and Column Metadata
        
        #region Properties
        public int          SeqNum          { get; internal set; }  // Primary Key, Identity
        public int          CustID          { get; set; }  // Not Null, Default = 0, Length = 4
        public int          SampID          { get; set; }  // Not Null, Default = 0, Length = 4
        public int          CheckOutDate    { get; set; }  // Not Null, Default = 0, Length = 4
        public int          AllowedOut      { get; set; }  // Not Null, Default = 0, Length = 4
        public int          DueDate         { get; set; }  // Not Null, Default = 0, Length = 4
        public string       PrCode          { get; set; }  // Not Null, Default = '', Length = 2
        public string       Style           { get; set; }  // Not Null, Default = '', Length = 40
        public string       Color           { get; set; }  // Not Null, Default = '', Length = 40
        public double       DepositAmt      { get; set; }  // Not Null, Default = 0, Length = 8
        public int          DateReturned    { get; set; }  // Not Null, Default = 0, Length = 4
        public int          TheBarcode      { get; set; }  // Not Null, Default = 0, Length = 4
        public string       InsertedBy      { get; internal set; }  // Not Null, Default = '', Length = 100
        public DateTime?    InsertedDateTime { get; internal set; }
        public string       LastChangedBy   { get; internal set; }  // Not Null, Default = '', Length = 100
        public DateTime?    LastChangedDateTime { get; internal set; }
        #endregion Properties
        
        #region Public Methods
        /// <summary>
        ///  Return true if this instance maps to a row in the database or
        /// false if this instance will create a new row in the database.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool ExistsInDatabase
        {
            // The identity key is 0 until an insert assigns it. Delete sets it back to 0, so a
            // deleted instance will insert again on its next Save.
            get { return (SeqNum != 0); }
        }
        
        /// <summary>
        /// Return true if an Insert operation will be performed when 
        /// Save() is called or false if an Update operation will be done.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool IsInsert
        {
            get { return (!ExistsInDatabase); }
        }

        [ExcludeFromCodeCoverage]
        public override string DefaultFriendlyIdentity
        {
            get 
            {
                // An unsaved instance reports "0".
                return SeqNum.ToString();
            }
        }

        [ExcludeFromCodeCoverage]
        public override string DefaultFriendlyName
        {
            get 
            { 
                return SampLines.TABLE;
            }
        }
        
        /// <summary>
        /// Saves this instance to the database by performing an insert or update, 
        /// depending on whether or not the primary key(s) are set to their default value.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "False Alarm.")]
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator validator = null;

            try
            {
                // The command is disposed when the using block ends, on both the insert and update
                // paths.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // An instance with a nonzero key takes the update path and is validated for
                    // Update. Otherwise it takes the insert path and is validated for Insert.
                    if (ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // A validation error stops the save before any SQL runs. In that case
                        // PostSave is not reached either.
                        if (!ret.IsError)
                        {
                            // Create an UPDATE statement that specifies only those columns 
                            // whose values have changed since the last time the instance
                            // was loaded from the database.
                            bool firstSetClause = true;
                            bool somethingChanged = false;
                            // The SET list is built only from properties that differ from the
                            // underscore fields. Those fields hold the values as last loaded, so
                            // an unchanged property writes nothing. Example: if only Style and
                            // Color changed, the text becomes "UPDATE [dbo].[SampLines] SET
                            // [Style]=@Style,[Color]=@Color WHERE [SeqNum]=@SeqNum AND ...". The
                            // firstSetClause flag keeps a comma off the front of the first
                            // assignment.
                            cmd.CommandText = "UPDATE [dbo].[SampLines] SET ";
                            if (CustID != _custID) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[CustID]=@CustID";
                                SqlHelper.AddWithValue(cmd, "@CustID", CustID);
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (SampID != _sampID) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[SampID]=@SampID";
                                SqlHelper.AddWithValue(cmd, "@SampID", SampID);
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (CheckOutDate != _checkOutDate) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[CheckOutDate]=@CheckOutDate";
                                SqlHelper.AddWithValue(cmd, "@CheckOutDate", CheckOutDate);
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (AllowedOut != _allowedOut) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[AllowedOut]=@AllowedOut";
                                SqlHelper.AddWithValue(cmd, "@AllowedOut", AllowedOut);
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (DueDate != _dueDate) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[DueDate]=@DueDate";
                                SqlHelper.AddWithValue(cmd, "@DueDate", DueDate);
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (PrCode != _prCode) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[PrCode]=@PrCode";
                                SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, PrCode));
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (Style != _style) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[Style]=@Style";
                                SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Style));
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (Color != _color) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[Color]=@Color";
                                SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Color));
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            // The money value is compared as a double with exact inequality.
                            if (DepositAmt != _depositAmt) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[DepositAmt]=@DepositAmt";
                                SqlHelper.AddWithValue(cmd, "@DepositAmt", DepositAmt);
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (DateReturned != _dateReturned) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[DateReturned]=@DateReturned";
                                SqlHelper.AddWithValue(cmd, "@DateReturned", DateReturned);
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            if (TheBarcode != _theBarcode) 
                            { 
                                cmd.CommandText += (firstSetClause ? "" : ",") + "[TheBarcode]=@TheBarcode";
                                SqlHelper.AddWithValue(cmd, "@TheBarcode", TheBarcode);
                                somethingChanged = true;
                                firstSetClause = false;
                            }
                            // The trailing space is needed because "AND ..." is appended right
                            // after this text.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // LastChangedDateTime joins the WHERE clause as a concurrency check.
                            // If the row was saved elsewhere after this instance loaded it, the
                            // stored value no longer matches and the UPDATE touches no row. A null
                            // value must be tested with IS NULL, since "= NULL" never matches in
                            // SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column no command runs and no Refresh happens, but
                            // PostSave is still called. The audit columns are never in the SET
                            // list, so changing only them through Merge does not count as a
                            // change.
                            if (somethingChanged)
                            {
                                // Don't execute SQL command if no columns have changed
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Refresh reloads both the properties and the underscore
                                    // fields through Init. After a successful save the instance
                                    // then counts as unchanged again, and it picks up audit values
                                    // written by the database.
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
                            // SeqNum and the four audit columns are left out of the INSERT. The
                            // key comes back as the identity, and the audit values only arrive
                            // through the Refresh that follows.
                            cmd.CommandText = "INSERT INTO [dbo].[SampLines] ([CustID],[SampID],[CheckOutDate],[AllowedOut],[DueDate],[PrCode],[Style],[Color],[DepositAmt],[DateReturned],[TheBarcode]) VALUES (@CustID,@SampID,@CheckOutDate,@AllowedOut,@DueDate,@PrCode,@Style,@Color,@DepositAmt,@DateReturned,@TheBarcode)";
                            SqlHelper.AddWithValue(cmd, "@CustID", CustID);
                            SqlHelper.AddWithValue(cmd, "@SampID", SampID);
                            SqlHelper.AddWithValue(cmd, "@CheckOutDate", CheckOutDate);
                            SqlHelper.AddWithValue(cmd, "@AllowedOut", AllowedOut);
                            SqlHelper.AddWithValue(cmd, "@DueDate", DueDate);
                            SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, PrCode));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Style));
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.Char, 80, AbstractBaseModel.EvalSqlString(false, true, Color));
                            SqlHelper.AddWithValue(cmd, "@DepositAmt", DepositAmt);
                            SqlHelper.AddWithValue(cmd, "@DateReturned", DateReturned);
                            SqlHelper.AddWithValue(cmd, "@TheBarcode", TheBarcode);
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // SeqNum must be set from the new identity before Refresh, because
                                // Refresh selects the row by SeqNum. The nonzero key also makes
                                // later saves take the update path.
                                SeqNum = result.Identity;
                                Refresh();
                            }

                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", e);
            }

            return ret;
        }
        
        /// <summary>
        /// Replaces instance variables with fresh values from the database,
        /// and returns a boolean indicating success.  If this SampLines instance
        /// does not exist in the database, this method returns false.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "False Alarm.")]
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = SampLines.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // If no row matches, the method returns false and leaves the instance as
                        // it was.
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
                LOG.Error<Exception>(e);
                ret = false;
            }
            return ret;
        }
        #endregion Public Methods
        
        #region Static Methods
        /// <summary>Constructs a new SampLines from a specified row in the database.</summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "False Alarm.")]
        public static SampLines Get(int SeqNum)
        {
            // Returns null both when no row has this key and when the query throws.
            SampLines ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Format the base query
                    cmd.CommandText = SampLines.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new SampLines(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                ret = null;   // assume row does not exist
            }
            return ret;
        }
        
        /// <summary>
        /// Constructs a list of SampLines instances from the database given 
        /// the specified primary key values.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "False Alarm.")]
        public static List<SampLines> Get(List<int> SeqNum)
        {
            List<SampLines> ret = new List<SampLines>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Format the base query
                    cmd.CommandText = SampLines.BASE_QUERY + "WHERE ";

                    // The IN clause on SeqNum is appended after the "WHERE " already in the
                    // command text.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // One instance is created per returned row. Keys with no matching row
                        // simply yield nothing.
                        while (rs.Read())
                        {
                            ret.Add(new SampLines(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                // Rows read before the failure are discarded, so the caller sees an empty list.
                ret = new List<SampLines>();   // return empty on exceptions
            }
            return ret;
        }
        #endregion Static Methods
        
        #region Cached Methods
        /// <summary>Resets the instance variables to their cached (original) values.</summary>
        public void ResetFromCached()
        {
            // Discards unsaved edits by copying the loaded values back into the properties.
            // Afterwards Save finds nothing to update.
            SeqNum = _seqNum;
            CustID = _custID;
            SampID = _sampID;
            CheckOutDate = _checkOutDate;
            AllowedOut = _allowedOut;
            DueDate = _dueDate;
            PrCode = _prCode;
            Style = _style;
            Color = _color;
            DepositAmt = _depositAmt;
            DateReturned = _dateReturned;
            TheBarcode = _theBarcode;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion Cached Methods
        
        #region Delete 
        /// <summary>Deletes the database row that corresponds to this instance.</summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities", Justification = "False Alarm.")]
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!ret.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[SampLines] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse deleteResult = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", deleteResult);
                        // PostDelete is called whether or not the delete succeeded.
                        PostDelete(ret);

                        if (!deleteResult.IsError)
                        {
                            // Set primary key value to indicate this instance 
                            // has not been persisted to the database
                            SeqNum = _seqNum = 0;
                            
                            // Set auto-populated values to indicate this instance 
                            // has not been persisted to the database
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
                LOG.Error<Exception>(e);
                ret.AddResult("Delete", e);
            }
            return ret;
        }
        #endregion Delete
        
        #region Misc
        /// <summary>Returns a String representation of this instance.</summary>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return "SampLines";
        }

        /// <summary>
        /// Returns true if the primary key property values of the other
        /// instance match that of this instance with default handling for
        /// Nullable columns.  Otherwise, this method returns false.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public override bool Equals(object obj)
        { 
            // Equality depends only on SeqNum. Every unsaved instance has key 0, so all unsaved
            // instances are equal to each other.
            return (obj != null && obj is SampLines && ((SampLines)obj).SeqNum == SeqNum);
        }

        /// Returns a hash code value for this instance.
        [ExcludeFromCodeCoverage()]
        public override int GetHashCode()
        {
            // Consistent with Equals: all unsaved instances share one hash code.
            return SeqNum.GetHashCode();
        }
        #endregion Misc
      
        #region Base Query
        // This is reused everywhere that this model is populated from its database row.
        internal static string BASE_QUERY = @"SELECT [SampLines].[SeqNum],[SampLines].[CustID],[SampLines].[SampID],[SampLines].[CheckOutDate],[SampLines].[AllowedOut],[SampLines].[DueDate],[SampLines].[PrCode],[SampLines].[Style],[SampLines].[Color],[SampLines].[DepositAmt],[SampLines].[DateReturned],[SampLines].[TheBarcode],[SampLines].[InsertedBy],[SampLines].[InsertedDateTime],[SampLines].[LastChangedBy],[SampLines].[LastChangedDateTime] FROM [dbo].[SampLines] WITH(NOLOCK) ";
        #endregion Base Query
    }
}
