/*
 * Maps one row of the GatewayPriceRef table to an object. Each value is kept twice: in a public
 * property that callers edit, and in a private field holding the last loaded or saved value.
 * Loading always passes through Init, which reads the columns of BASE_QUERY by position. Get and
 * Refresh both use that query. Save inserts when SeqNum is zero and otherwise updates only the
 * columns whose property differs from its cached field. Any successful write ends with Refresh,
 * which reloads both sets of values. Exceptions are caught and logged, then reported through
 * OperationResponseList results or as null, empty or false returns.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
   /// <summary>
   /// The underscore fields are the baseline Save compares against and ResetFromCached restores
   /// from. Any path that loads or persists data writes both the property and its field, so
   /// afterwards no change is pending.
   /// </summary>
   public class GatewayPriceRef : AbstractModel
   {
      #region Fields
      /// <summary>
      /// Cached key. Zero marks an object that has no row yet, which is what ExistsInDatabase
      /// tests.
      /// </summary>
      private Int32 _seqNum;
      private String _revelationID;
      private String _revSizeID;
      private Int32 _priceLevel;
      /// <summary>
      /// Save compares Price to this cached Single with plain inequality, so any bit-level
      /// difference counts as a change.
      /// </summary>
      private Single _price;
      private String _gWFileName;
      private DateTime? _createdDate;
      /// <summary>
      /// Neither the INSERT nor the UPDATE in Save writes the four audit values cached from here
      /// down. They change only through Init, the copy constructor, Merge, ResetFromCached and
      /// Delete's reset.
      /// </summary>
      private String _insertedBy;
      private DateTime? _insertedDateTime;
      private String _lastChangedBy;
      private DateTime? _lastChangedDateTime;
      #endregion Fields


      #region Constructors
      /// <summary>
      /// Constructor
      /// </summary>
      public GatewayPriceRef()
      {
         // Assigning property and field together gives a fresh object identical values on both
         // sides. Strings start empty rather than null, and dates start null.
         SeqNum = _seqNum = 0;
         RevelationID = _revelationID = "";
         RevSizeID = _revSizeID = "";
         PriceLevel = _priceLevel = 0;
         Price = _price = 0;
         GWFileName = _gWFileName = "";
         CreatedDate = _createdDate = null;
         InsertedBy = _insertedBy = "";
         InsertedDateTime = _insertedDateTime = null;
         LastChangedBy = _lastChangedBy = "";
         LastChangedDateTime = _lastChangedDateTime = null;
         // Only this parameterless constructor passes true here. The copy and reader constructors
         // run it first through this() and then call AddOnInit(false) themselves.
         AddOnInit(true);
      }


      /// <summary>
      /// Copy constructor - use this to force a copy by value operation
      /// </summary>
      /// <param name="gatewaypriceref">the object to copy</param>
      /// <param name="clearPrimaryKey">true to clear the primary key, false otherwise</param>
      public GatewayPriceRef(GatewayPriceRef gatewaypriceref, bool clearPrimaryKey = true) : this()
      {
         // A null source leaves the blank defaults set by this(), and AddOnInit(false) is not
         // called.
         if (gatewaypriceref != null)
         {
            // With the default clearPrimaryKey of true, SeqNum stays 0. The copy then reports
            // IsInsert, and Save inserts it as a new row with the same data.
            if (!clearPrimaryKey)
            {
               // Keeping the key makes the copy point at the same row. Equals then treats source
               // and copy as equal.
               SeqNum = _seqNum = gatewaypriceref.SeqNum;
            }
            RevelationID = _revelationID = gatewaypriceref.RevelationID;
            RevSizeID = _revSizeID = gatewaypriceref.RevSizeID;
            PriceLevel = _priceLevel = gatewaypriceref.PriceLevel;
            Price = _price = gatewaypriceref.Price;
            GWFileName = _gWFileName = gatewaypriceref.GWFileName;
            CreatedDate = _createdDate = gatewaypriceref.CreatedDate;
            InsertedBy = _insertedBy = gatewaypriceref.InsertedBy;
            InsertedDateTime = _insertedDateTime = gatewaypriceref.InsertedDateTime;
            LastChangedBy = _lastChangedBy = gatewaypriceref.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = gatewaypriceref.LastChangedDateTime;
            AddOnInit(false);
         }
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="rs">a SqlDataReader positioned at a valid record</param>
      internal GatewayPriceRef(SqlDataReader rs) : this()
      {
         // The reader must already be positioned on a row by Read(). Init reads ordinals 0 to 10
         // without moving it.
         Init(rs);
         AddOnInit(false);
      }

      /// <summary>
      /// Initialization method
      /// </summary>
      /// <param name="rs">a valid SqlDataReader</param>
      private void Init(SqlDataReader rs)
      {
         // Ordinals follow the column order written in BASE_QUERY, so adding or reordering a
         // column there requires the same change here. Writing both property and field makes the
         // database values the new baseline, so Refresh leaves no pending changes.
         SeqNum = _seqNum = rs.GetInt32(0);
         RevelationID = _revelationID = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
         RevSizeID = _revSizeID = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
         PriceLevel = _priceLevel = rs.GetInt32(3);
         Price = _price = rs.GetFloat(4);
         GWFileName = _gWFileName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
         // The three date columns go through a helper that takes the reader and ordinal, unlike
         // the direct typed getters used for the other columns.
         CreatedDate = _createdDate = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 6);
         InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
         InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 8);
         LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
         LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 10);
      }

      /// <summary>
      /// Merges the specified GatewayPriceRef object into this instance, overriding fields for non-null values
      /// </summary>
      /// <param name="gatewaypriceref">the object to merge</param>
      public void Merge(GatewayPriceRef gatewaypriceref)
      {
         // Copies every property except SeqNum, taking each value as it is. Only the properties
         // change, not the cached fields. For a stored object, the next Save therefore sends every
         // copied value that differs from the cache.
         if (gatewaypriceref != null)
         {
            RevelationID = gatewaypriceref.RevelationID;
            RevSizeID = gatewaypriceref.RevSizeID;
            PriceLevel = gatewaypriceref.PriceLevel;
            Price = gatewaypriceref.Price;
            GWFileName = gatewaypriceref.GWFileName;
            CreatedDate = gatewaypriceref.CreatedDate;
            // The audit values copied here are not written by Save, but LastChangedDateTime does
            // feed the concurrency check in the UPDATE's WHERE clause.
            InsertedBy = gatewaypriceref.InsertedBy;
            InsertedDateTime = gatewaypriceref.InsertedDateTime;
            LastChangedBy = gatewaypriceref.LastChangedBy;
            LastChangedDateTime = gatewaypriceref.LastChangedDateTime;
         }
         // Runs even when the argument is null and nothing was merged.
         AddOnInit(false);
      }

      #endregion Constructors


      #region Properties

      /// <summary>
      /// Gets the value for SeqNum
      /// </summary>
      public Int32 SeqNum
      {
         // Only code in this assembly can set the key, for example Save assigning the new identity
         // after an insert.
         get;
         internal set;
      }

      /// <summary>
      /// Gets or sets the value for RevelationID
      /// </summary>
      public String RevelationID
      {
         get;
         set;
      }
      /// <summary>
      /// Gets or sets the value for RevSizeID
      /// </summary>
      public String RevSizeID
      {
         get;
         set;
      }
      /// <summary>
      /// Gets or sets the value for PriceLevel
      /// </summary>
      public Int32 PriceLevel
      {
         get;
         set;
      }
      /// <summary>
      /// Gets or sets the value for Price
      /// </summary>
      public Single Price
      {
         get;
         set;
      }
      /// <summary>
      /// Gets or sets the value for GWFileName
      /// </summary>
      public String GWFileName
      {
         get;
         set;
      }
      /// <summary>
      /// Gets or sets the value for CreatedDate
      /// </summary>
      public DateTime? CreatedDate
      {
         get;
         set;
      }
      /// <summary>
      /// Gets the value for InsertedBy
      /// </summary>
      public String InsertedBy
      {
         get;
         // Read-only outside the assembly, because these values come from the database rather than
         // from the statements Save builds.
         internal set;
      }

      /// <summary>
      /// Gets the value for InsertedDateTime
      /// </summary>
      public DateTime? InsertedDateTime
      {
         get;
         internal set;
      }

      /// <summary>
      /// Gets the value for LastChangedBy
      /// </summary>
      public String LastChangedBy
      {
         get;
         internal set;
      }

      /// <summary>
      /// Gets the value for LastChangedDateTime
      /// </summary>
      public DateTime? LastChangedDateTime
      {
         get;
         internal set;
      }
      #endregion Properties


      #region Overrides

      /// <summary>
      /// Indicates if this object is contained in the database
      /// </summary>
      public override bool ExistsInDatabase
      {
         // Depends on a stored row never having SeqNum 0. A new object, or one whose row was
         // deleted through Delete, reports false.
         get { return SeqNum != 0; }
      }

      /// <summary>
      /// Indicates if this is an insert action
      /// </summary>
      public override bool IsInsert
      {
         get { return !ExistsInDatabase; }
      }

      /// <summary>
      /// Use this to easily get a reasonable string describing this object
      /// </summary>
      public override string DefaultFriendlyIdentity
      {
         get
         {
            // Appending an empty string turns the key into text, for example 42 becomes "42" and
            // an unsaved object gives "0".
            return SeqNum + "";
         }
      }

      /// <summary>
      /// Use this to easily get a reasonable string describing the name of this type of object
      /// </summary>
      public override string DefaultFriendlyName
      {
         get
         {
            // Returns the table name, the same value used in the SQL text.
            return TABLE;
         }
      }

      #endregion Overrides


      #region Save, Delete
      /// <summary>
      /// Performs an update if the object is already in the database, otherwise performs an insert.  Returns a list of performed operations.
      /// </summary>
      /// <param name="skipValidation">true to skip validation, false otherwise</param>
      /// <returns>a list of performed operations</returns>
      public override OperationResponseList Save(bool skipValidation = false)
      {
         OperationResponseList ret = null;
         IDataValidator validator = null;
         try
         {
            // Each call gets its own command from DbLogon, and the using block disposes it on
            // every exit path.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               if (ExistsInDatabase)
               {
                  // The response list exists before PreSave so that hook and the validator can
                  // record results on it.
                  ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                  PreSave(ret, skipValidation);
                  if (!skipValidation)
                  {
                     validator = GetDataValidator();
                     ret.Validation = validator.Validate(ModelOperation.Update);
                  }
                  // When the list already reports an error, for example a failed validation, no
                  // SQL runs and PostSave is not called.
                  if (!ret.IsError)
                  {


                     // first decides whether a comma is needed before the next assignment.
                     // atLeastOneOp records whether any column changed at all.
                     bool first = true;
                     bool atLeastOneOp = false;
                     cmd.CommandText = "UPDATE [dbo].[GatewayPriceRef] SET ";
                     // Each block compares a property with its cached field. If only Price changed
                     // from 9.5 to 10, the text becomes "UPDATE [dbo].[GatewayPriceRef] SET
                     // [Price]=@Price WHERE [SeqNum]=@SeqNum AND
                     // [LastChangedDateTime]=@LastChangedDateTime" (or IS NULL), with two or three
                     // parameters.
                     if (RevelationID != _revelationID)
                     {
                        cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[RevelationID]=@RevelationID";
                        // The string columns are sent as VarChar parameters sized from the
                        // metadata constants, 80 for each of these three.
                        SqlHelper.AddWithValue(cmd, "@RevelationID", SqlDbType.VarChar, REVELATIONID_SIZE, EvalSqlString(false, true, RevelationID));
                        atLeastOneOp = true;
                        first = false;
                     }
                     if (RevSizeID != _revSizeID)
                     {
                        cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[RevSizeID]=@RevSizeID";
                        SqlHelper.AddWithValue(cmd, "@RevSizeID", SqlDbType.VarChar, REVSIZEID_SIZE, EvalSqlString(false, true, RevSizeID));
                        atLeastOneOp = true;
                        first = false;
                     }
                     if (PriceLevel != _priceLevel)
                     {
                        cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[PriceLevel]=@PriceLevel";
                        SqlHelper.AddWithValue(cmd, "@PriceLevel", PriceLevel);
                        atLeastOneOp = true;
                        first = false;
                     }
                     if (Price != _price)
                     {
                        cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[Price]=@Price";
                        SqlHelper.AddWithValue(cmd, "@Price", Price);
                        atLeastOneOp = true;
                        first = false;
                     }
                     if (GWFileName != _gWFileName)
                     {
                        cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[GWFileName]=@GWFileName";
                        SqlHelper.AddWithValue(cmd, "@GWFileName", SqlDbType.VarChar, GWFILENAME_SIZE, EvalSqlString(false, true, GWFileName));
                        atLeastOneOp = true;
                        first = false;
                     }
                     // Nullable dates compare by value, so null to null is unchanged and null to a
                     // date counts as a change.
                     if (CreatedDate != _createdDate)
                     {
                        cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[CreatedDate]=@CreatedDate";
                        SqlHelper.AddWithValue(cmd, "@CreatedDate", CreatedDate);
                        atLeastOneOp = true;
                        first = false;
                     }

                     // The WHERE clause is appended even when nothing changed, but the command
                     // only runs if atLeastOneOp is true.
                     cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                     SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                     // This is the concurrency guard: the row matches only if LastChangedDateTime
                     // in the database still equals the loaded value. The property is compared,
                     // not the cached field. If another writer has changed the row, the WHERE
                     // clause matches nothing.
                     if (LastChangedDateTime == null)
                     {
                        cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                     }
                     else
                     {
                        cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                        SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                     }
                     // With no changed columns, no SQL runs, no "Save" result is added and Refresh
                     // is skipped, but PostSave still runs.
                     if (atLeastOneOp)
                     {
                        SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                        ret.AddResult("Save", sr);
                        if (!sr.IsError)
                        {
                           // Reloading picks up database-side changes, including
                           // LastChangedDateTime, so the next update's guard uses the current
                           // value.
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


                     // Only six data columns are supplied. SeqNum comes back as the identity, and
                     // the audit columns are not part of this statement.
                     cmd.CommandText = "INSERT INTO [dbo].[GatewayPriceRef] ([RevelationID],[RevSizeID],[PriceLevel],[Price],[GWFileName],[CreatedDate]) VALUES (@RevelationID,@RevSizeID,@PriceLevel,@Price,@GWFileName,@CreatedDate)";
                     SqlHelper.AddWithValue(cmd, "@RevelationID", SqlDbType.VarChar, REVELATIONID_SIZE, EvalSqlString(false, true, RevelationID));
                     SqlHelper.AddWithValue(cmd, "@RevSizeID", SqlDbType.VarChar, REVSIZEID_SIZE, EvalSqlString(false, true, RevSizeID));
                     SqlHelper.AddWithValue(cmd, "@PriceLevel", PriceLevel);
                     SqlHelper.AddWithValue(cmd, "@Price", Price);
                     SqlHelper.AddWithValue(cmd, "@GWFileName", SqlDbType.VarChar, GWFILENAME_SIZE, EvalSqlString(false, true, GWFileName));
                     SqlHelper.AddWithValue(cmd, "@CreatedDate", CreatedDate);

                     SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                     ret.AddResult("Save", sr);
                     if (!sr.IsError)
                     {
                        // SeqNum must be set before Refresh, because Refresh looks the row up by
                        // SeqNum.
                        SeqNum = sr.Identity;
                        Refresh();
                     }
                     PostSave(ret, skipValidation);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            // If the exception came before a list was created, for example from getting the
            // command, one is built here. Callers therefore always receive a non-null list holding
            // the exception.
            if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            ret.AddResult("Save", ex);
         }
         return ret;
      }

      /// <summary>
      /// Requeries the database and resets the values of this object from the database query.
      /// </summary>
      /// <returns>true if the object was found and refreshed, false otherwise</returns>
      public override bool Refresh()
      {
         // Returns false both when the row is gone and when an error was logged. In either case
         // the properties and cached fields keep their previous values.
         bool ret = false;
         try
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               cmd.CommandText = BASE_QUERY +
                                "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
               using (SqlDataReader rs = cmd.ExecuteReader())
               {
                  // Only the first row is read. SeqNum is the lookup key, so one row at most is
                  // expected.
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
            LOG.Error(ex);
            ret = false;
         }
         return ret;
      }


      /// <summary>
      /// Performs a query and returns an object matching the query
      /// </summary>
      /// <param name="SeqNum">SeqNum</param>
      /// <returns>the specified object, null if not found or an error occurs</returns>
      public static GatewayPriceRef Get(int SeqNum)
      {
         // Null means either that no row has this SeqNum or that an error was logged. Callers
         // cannot tell the two apart from the return value.
         GatewayPriceRef ret = null;
         try
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               cmd.CommandText = BASE_QUERY +
                                "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
               using (SqlDataReader rs = cmd.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     ret = new GatewayPriceRef(rs);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            ret = null;
         }
         return ret;
      }

      /// <summary>
      /// Performs a query and returns a list of objects matching the query
      /// </summary>
      /// <param name="SeqNum">SeqNum</param>
      /// <returns>the specified object, an empty collection if not found or an error occurs</returns>
      public static List<GatewayPriceRef> Get(List<int> SeqNum)
      {
         // Returned objects come in whatever order the database produces, since BASE_QUERY has no
         // ORDER BY. They need not follow the order of the input list.
         List<GatewayPriceRef> ret = new List<GatewayPriceRef>();
         try
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               cmd.CommandText = BASE_QUERY +
                                "WHERE ";
               // The IN clause and its parameters are appended right after "WHERE " by the helper,
               // using "@Param" as the parameter name prefix.
               SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
               using (SqlDataReader rs = cmd.ExecuteReader())
               {
                  while (rs.Read())
                  {
                     ret.Add(new GatewayPriceRef(rs));
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            // Any rows already read before the failure are discarded, so an error always yields an
            // empty list.
            ret = new List<GatewayPriceRef>();
         }
         return ret;
      }

      /// <summary>
      /// Resets all variables to previously cached values
      /// </summary>
      public void ResetFromCached()
      {
         // Discards unsaved edits by copying every cached field back, SeqNum included. This
         // returns the object to its last loaded, saved or constructed state.
         SeqNum = _seqNum;
         RevelationID = _revelationID;
         RevSizeID = _revSizeID;
         PriceLevel = _priceLevel;
         Price = _price;
         GWFileName = _gWFileName;
         CreatedDate = _createdDate;
         InsertedBy = _insertedBy;
         InsertedDateTime = _insertedDateTime;
         LastChangedBy = _lastChangedBy;
         LastChangedDateTime = _lastChangedDateTime;
      }

      /// <summary>
      /// Deletes the object (regardless if it it persisted in the database or not) and returns a list of performed operations.
      /// </summary>
      /// <param name="skipValidation">true to skip validation, false otherwise</param>
      /// <returns>a list of performed operations</returns>
      public override OperationResponseList Delete(bool skipValidation = false)
      {
         // Unlike Save, this creates the response list before the try block, so the catch can
         // always add to it.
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
               // A validation error stops the DELETE from running. The object then keeps its key
               // and values.
               if (!ret.IsError)
               {
                  cmd.CommandText = "DELETE FROM [dbo].[GatewayPriceRef] WHERE [SeqNum]=@SeqNum";
                  SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                  SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                  ret.AddResult("Delete", sr);
                  // PostDelete runs whether or not the delete reported an error, and before the
                  // fields are reset.
                  PostDelete(ret);
                  if (!sr.IsError)
                  {
                     // Clearing the key and the audit values, both properties and cached fields,
                     // makes the object count as new again. The data fields are kept, so a later
                     // Save would insert them as a fresh row.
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
            ret.AddResult("Delete", ex);
         }
         return ret;
      }
      #endregion Save, Delete

      #region Modified System.Object Methods
      /// <summary>
      /// Override of default
      /// </summary>
      /// <returns>string representation of this class</returns>
      public override string ToString()
      {
         // Returns only the type name. DefaultFriendlyIdentity gives the key as text.
         return "GatewayPriceRef";
      }

      /// <summary>
      /// Override of default
      /// </summary>
      /// <returns>true if the objects are the same</returns>
      public override bool Equals(object obj)
      {
         // Identity is the key alone. Two unsaved objects both have SeqNum 0 and compare equal
         // even when their data differs.
         return (obj != null && obj is GatewayPriceRef && ((GatewayPriceRef)obj).SeqNum == SeqNum);
      }

      /// <summary>
      /// Override of default
      /// </summary>
      /// <returns>hash code</returns>
      public override int GetHashCode()
      {
         // The hash follows SeqNum, so it changes when an insert assigns the identity or Delete
         // resets the key. An object held in a hashed collection at that moment can no longer be
         // found there.
         return SeqNum.GetHashCode();
      }
      #endregion Modified System.Object Methods


      #region Metadata
      /// <summary>
      /// One logger shared by all instances and by the static Get methods, used in every catch
      /// block in this class.
      /// </summary>
      private static readonly Logger LOG = LogManager.GetLogger(typeof(GatewayPriceRef).FullName);

      /// <summary>TABLE</summary>
      public static readonly String TABLE = "GatewayPriceRef";
      /// <summary>CN_SeqNum</summary>
      public static readonly String CN_SeqNum = "SeqNum";
      /// <summary>CN_RevelationID</summary>
      public static readonly String CN_RevelationID = "RevelationID";
      /// <summary>CN_RevSizeID</summary>
      public static readonly String CN_RevSizeID = "RevSizeID";
      /// <summary>CN_PriceLevel</summary>
      public static readonly String CN_PriceLevel = "PriceLevel";
      /// <summary>CN_Price</summary>
      public static readonly String CN_Price = "Price";
      /// <summary>CN_GWFileName</summary>
      public static readonly String CN_GWFileName = "GWFileName";
      /// <summary>CN_CreatedDate</summary>
      public static readonly String CN_CreatedDate = "CreatedDate";
      /// <summary>CN_InsertedBy</summary>
      public static readonly String CN_InsertedBy = "InsertedBy";
      /// <summary>CN_InsertedDateTime</summary>
      public static readonly String CN_InsertedDateTime = "InsertedDateTime";
      /// <summary>CN_LastChangedBy</summary>
      public static readonly String CN_LastChangedBy = "LastChangedBy";
      /// <summary>CN_LastChangedDateTime</summary>
      public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";


      /// <summary>REVELATIONID_SIZE</summary>
      public static readonly int REVELATIONID_SIZE = 80;
      /// <summary>REVSIZEID_SIZE</summary>
      public static readonly int REVSIZEID_SIZE = 80;
      /// <summary>GWFILENAME_SIZE</summary>
      public static readonly int GWFILENAME_SIZE = 80;
      /// <summary>INSERTEDBY_SIZE</summary>
      public static readonly int INSERTEDBY_SIZE = 100;
      /// <summary>LASTCHANGEDBY_SIZE</summary>
      public static readonly int LASTCHANGEDBY_SIZE = 100;

      /// <summary>
      /// The column order here is the ordinal order Init reads, 0 through 10. The trailing space
      /// lets callers append a WHERE clause directly. The SQL Server NOLOCK hint makes these reads
      /// skip shared locks, so they can see uncommitted changes.
      /// </summary>
      internal static string BASE_QUERY = "SELECT [GatewayPriceRef].[SeqNum],[GatewayPriceRef].[RevelationID],[GatewayPriceRef].[RevSizeID],[GatewayPriceRef].[PriceLevel],[GatewayPriceRef].[Price],[GatewayPriceRef].[GWFileName],[GatewayPriceRef].[CreatedDate],[GatewayPriceRef].[InsertedBy],[GatewayPriceRef].[InsertedDateTime],[GatewayPriceRef].[LastChangedBy],[GatewayPriceRef].[LastChangedDateTime] FROM [dbo].[GatewayPriceRef] WITH(NOLOCK) ";
      #endregion Metadata
   }
}
