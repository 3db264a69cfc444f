/*
 * Maps one row of the BGroup table to an object holding an integer Val, keyed by the identity
 * column SeqNum, with audit columns read back after each write. Every property has a private twin
 * field holding the value last loaded from or written to the database. Save compares each pair to
 * build an UPDATE that touches only changed columns, and Init, run by the reader constructor and
 * by Refresh, resets both sides together. A SeqNum of 0 marks an object with no row, which steers
 * Save to insert, and Delete sets it back to 0. Failures are logged and returned in an
 * OperationResponseList instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// AUTO GENERATED - DO NOT MODIFY
    /// </summary>
    public class BGroup : AbstractModel
    {
        /// <summary>
        /// Logger named after the full type name; every catch block in the class writes the caught
        /// exception here before turning it into a result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BGroup).FullName);

        #region Constants

        /// <summary>
        /// Table and column names, matching the bracketed names in BASE_QUERY and in the SQL text
        /// built by Save, Refresh and Delete.
        /// </summary>
        public static readonly string TABLE = "BGroup";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Val = "Val";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here is the ordinal order Init reads by index, SeqNum at 0 through
        /// LastChangedDateTime at 5, so adding or moving a column means changing Init too.
        /// WITH(NOLOCK) reads without shared locks, so a row can show changes another session has
        /// not yet committed. The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [BGroup].[SeqNum],[BGroup].[Val],[BGroup].[InsertedBy],[BGroup].[InsertedDateTime],[BGroup].[LastChangedBy],[BGroup].[LastChangedDateTime] FROM [dbo].[BGroup] WITH(NOLOCK) ";

        #endregion Constants


        #region Cached Member Variables

        /// <summary>
        /// Cached copies of the properties as last loaded, copied or written; Save diffs against
        /// them and ResetFromCached restores from them. They are only changed together with their
        /// property, never on their own.
        /// </summary>
        private int _seqNum;
        private int _val;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets every property and its cached field to the same empty value, so a new object has no
        /// pending changes and SeqNum 0, which makes its first Save an insert.
        /// </summary>
        public BGroup()
        {
            this.SeqNum = _seqNum = 0;
            this.Val = _val = 0;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true); // new
        }

        /// <summary>
        /// By default SeqNum stays 0 from the chained constructor, so saving the copy inserts a new
        /// row instead of updating the source row. Passing clearPrimaryKey false keeps the source
        /// SeqNum, so the copy updates the same row and compares Equal to the source. A null source
        /// leaves the default object; for a non-null source AddOnInit runs twice, true from the
        /// chained constructor and then false here.
        /// </summary>
        public BGroup(BGroup bgroup, bool clearPrimaryKey = true) : this()
        {
            if ( bgroup != null )
            {
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = bgroup.SeqNum;
                }
                this.Val = _val = bgroup.Val;
                this.InsertedBy = _insertedBy = bgroup.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = bgroup.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = bgroup.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = bgroup.LastChangedDateTime;
                AddOnInit(false); // copy
            }
        }
        
        /// <summary>
        /// Builds an object from the reader's current row; Read must already have returned true,
        /// and the columns must come in BASE_QUERY order.
        /// </summary>
        internal BGroup(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false); // loaded
        }

        /// <summary>
        /// Reads columns by ordinal and writes each value to both the property and its cached
        /// field, so right after a load or refresh the object has no pending changes. InsertedBy
        /// and LastChangedBy are read with GetString, which throws on NULL, so those columns are
        /// expected to be non-null; only the two dates may be null, through GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.Val = _val = rs.GetInt32(1);
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 3 );
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 5 );
        }
		#endregion Constructors
        
        #region public methods

        /// <summary>
        /// Copies Val and the audit values from another instance into the properties only, leaving
        /// the cached fields untouched, so a differing Val counts as a change that the next Save
        /// writes. SeqNum is kept, and the merged LastChangedDateTime becomes the timestamp Save's
        /// WHERE clause checks. AddOnInit runs even when the argument is null.
        /// </summary>
        public void Merge(BGroup bgroup)
		{
			if(bgroup != null)
			{					this.Val = bgroup.Val;
					this.InsertedBy = bgroup.InsertedBy;
					this.InsertedDateTime = bgroup.InsertedDateTime;
					this.LastChangedBy = bgroup.LastChangedBy;
					this.LastChangedDateTime = bgroup.LastChangedDateTime;
			}
			AddOnInit(false); // loaded
		}

        #endregion public methods

        #region Properties

        /// <summary>
        /// SeqNum and the audit values have internal setters, so code outside this assembly can
        /// change only Val.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int Val { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Zero marks an object with no row: the default and copy constructors leave it there, the
        /// insert branch of Save replaces it with the new identity, and a successful Delete puts it
        /// back.
        /// </summary>
        public override bool ExistsInDatabase
        { 
			get 
			{ 
				return SeqNum != 0;
			} 
		}          
        public override bool IsInsert
        { 
			get 
			{ 
				return !ExistsInDatabase;
			} 
		}   
        /// <summary>
        /// The key as text for display, for example "42"; an unsaved object gives "0".
        /// </summary>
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
        #endregion Properties

        #region Save

        /// <summary>
        /// Inserts when SeqNum is 0 and updates otherwise, returning a list of validation and SQL
        /// results instead of throwing. PreSave runs before validation with the same list, and
        /// validation runs only when skipValidation is false; if the list then reports an error, no
        /// SQL runs and PostSave is skipped.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false )
        {         
            OperationResponseList operationList = null;
            IDataValidator validator = null;
            
            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {

                    if (ExistsInDatabase)
                    {
                        // Validate
                        operationList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!operationList.IsError)
                        {
                            // firstColumn controls the comma separator in the SET list, and
                            // needToSave records whether any column differs from its cached value.
                            bool firstColumn = true;
                            bool needToSave = false;

                            cmd.CommandText = "UPDATE [dbo].[BGroup] SET ";
                            
                            // Val is the only column an update can write; the audit columns never
                            // enter the SET list.
                            if( Val != _val ) 
                            {
                                cmd.CommandText = cmd.CommandText + (firstColumn ? "" : ",") + "[Val]=@Val";
                                SqlHelper.AddWithValue(cmd,"@Val",Val);
                                needToSave = true;
                                firstColumn = false;
                            }

                            // Where for update
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                            // The row must still carry the LastChangedDateTime this object last
                            // saw, so if another writer changed it in between, no row matches and
                            // the update fails instead of overwriting. A null timestamp needs IS
                            // NULL because = never matches NULL. With Val changed the text reads
                            // UPDATE [dbo].[BGroup] SET [Val]=@Val WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            if ( LastChangedDateTime == null )
                            {
                                cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd,"@LastChangedDateTime",LastChangedDateTime.Value);
                            }

                            // When Val equals its cached value nothing is sent to the database and
                            // no Save result is added, yet PostSave still runs.
                            if (needToSave)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationList.AddResult("Save", resp);
                                // Refresh after a successful update reads back the database's
                                // audit values and resets every cached field, so a second Save
                                // with no edits sends nothing.
                                if (!resp.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(operationList, skipValidation);
                        }
                    }
                    else
                    {
                        // Validate
                        operationList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationList.IsError)
                        {
                            // Only Val is inserted; SeqNum comes back as the identity and must be
                            // set before Refresh, which selects by it and is the only step that
                            // fills in the audit columns.
                            cmd.CommandText = "INSERT INTO [dbo].[BGroup] ([Val]) VALUES (@Val)";
                            SqlHelper.AddWithValue(cmd,"@Val",Val);
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationList.AddResult("Save", resp);
                            if( !resp.IsError )
                            {
                                SeqNum = resp.Identity;
                                Refresh();
                            }
                            PostSave(operationList,skipValidation);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                // The exception may come before the list exists, for example from
                // DbLogon.SqlCommand, so one is made here with Update or Insert chosen from the
                // current SeqNum.
                if (operationList == null)
                {
                    operationList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationList.AddResult("Save", e);
            }
            return operationList;
        }
        #endregion Save

        #region Refresh
        /// <summary>
        /// Reloads this object's row by SeqNum through Init, discarding unsaved edits and resetting
        /// the cached fields. Returns false and leaves the object unchanged when no row has that
        /// key or the query throws; Save does not check the result.
        /// </summary>
        public override bool Refresh()
        {
           bool refreshed = false;
            try
            {
                 using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if( rs.Read() )
                        {
                            Init( rs );
                            refreshed = true;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                refreshed = false;
            }
            return refreshed;
        }
        #endregion Refresh

        #region Search Methods
        /// <summary>
        /// Returns the row with the given key, or null both when no row exists and when the query
        /// fails; only the log tells the two apart.
        /// </summary>
        public static BGroup Get(int SeqNum )  
        { 
            // return item or Null
            BGroup item = null; 
            try
            {
                 using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if( rs.Read() )
                        {
                            item = new BGroup(rs);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                item = null;
            }
            return item;
        }

        public static List<BGroup> Get(List<int> SeqNum)
        {
            // return [] of items
            List<BGroup> list = new List<BGroup>();
            try
            {
                 using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while( rs.Read() )
                        {
                            list.Add( new BGroup( rs ) );
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                list = new List<BGroup>();
            }
            return list;
        }
        #endregion Search Methods Constructors

        #region Overrides
        /// <summary>
        /// Returns only the type name; DefaultFriendlyIdentity carries the key.
        /// </summary>
        public override string ToString()
        {
            return "BGroup";
        }
        /// <summary>
        /// Equality and the hash use SeqNum alone, so two unsaved objects, both with SeqNum 0, are
        /// Equal whatever their Val, and the hash code changes when Save assigns a key or Delete
        /// clears it, which matters for objects held in hash-based collections.
        /// </summary>
        public override bool Equals( object obj )
        {
            return obj != null 
                && obj is BGroup 
                && ((BGroup)obj).SeqNum == SeqNum;
        }
        public override int GetHashCode( )
        {
            return SeqNum.GetHashCode();
        }
        #endregion Overrides

        #region Utility Methods

        /// <summary>
        /// Undoes unsaved edits by copying every cached field back into its property, SeqNum
        /// included, without touching the database.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.Val = _val;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;

        } 

        #endregion
        
        #region Delete
        /// <summary>
        /// Deletes the row by SeqNum after optional validation; unlike Save it does not call
        /// PreSave. PostDelete runs once the result is added, whether the delete succeeded or
        /// failed, but not after a validation error or an exception.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Validate
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operationList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[BGroup] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationList.AddResult("Delete", resp);
                       	PostDelete(operationList);
                        
                        // On success SeqNum and the audit values are cleared while Val and its
                        // cached field stay, so the object reads as unsaved and a later Save would
                        // insert a new row with the same Val.
                        if(!resp.IsError)
                        {
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                operationList.AddResult("Delete", e);
            }
            return operationList;
        }
        #endregion Delete
    }
}
