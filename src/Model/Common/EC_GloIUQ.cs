/*
 * Maps one row of the dbo.EC_GloIUQ SQL Server table onto an object and performs its reads,
 * inserts, updates and deletes. Each column has a public property for the current value and a
 * private field for the value last loaded or copied in. Save compares the two so that an update
 * writes only changed columns, and Refresh, Get and the reader constructor fill both through Init.
 * A SeqNum of 0 means no row exists yet, so Save inserts, and Delete sets SeqNum back to 0.
 * Updates are also matched on the LastChangedDateTime held in memory, so a row changed on the
 * server since it was loaded is not overwritten.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using NLog;

using Zenlavo.Database;
using Zenlavo.Utility;

using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// Row object whose Save, Delete and Refresh override AbstractModel, calling its PreSave,
  /// PostSave, PostDelete, GetDataValidator and AddOnInit hooks around the SQL work.
  /// </summary>
  public class EC_GloIUQ : AbstractModel
  {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_GloIUQ).FullName);

    /// <summary>
    /// Table name, also returned by DefaultFriendlyName.
    /// </summary>
    public static readonly string TABLE = "EC_GloIUQ";

    /// <summary>
    /// Column names of the table; BASE_QUERY and Save write the same names literally rather than
    /// reading these constants.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_FileSeqNum = "FileSeqNum";
    public static readonly string CN_UpdateSeqNum = "UpdateSeqNum";
    public static readonly string CN_NewSeqNum = "NewSeqNum";
    public static readonly string CN_Average = "Average";
    public static readonly string CN_AP_InvNum = "AP_InvNum";
    public static readonly string CN_AP_Supplier = "AP_Supplier";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
	/// <summary>
	/// Length limits for the two audit name columns, which this class reads but never writes.
	/// </summary>
	public static readonly int INSERTEDBY_SIZE = 100;
	public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Identity key; 0 means the object has no row, which drives ExistsInDatabase, IsInsert, Equals
    /// and GetHashCode.
    /// </summary>
    public int SeqNum { get; internal set; } // Sequence Number
    public int FileSeqNum { get; set; } // Image Seq Number
    public int UpdateSeqNum { get; set; } // Update Seq Number
    public int NewSeqNum { get; set; } // NewSeqNum
    public bool Average { get; set; } // Average
    public string AP_InvNum { get; set; } // AP_InvNum
    public string AP_Supplier { get; set; } // AP_Supplier
    /// <summary>
    /// Audit columns have internal setters and get values only from a database read, a copy, a
    /// Merge or a reset; Save never sends them.
    /// </summary>
    public string InsertedBy { get; internal set; } // Inserted By
    public DateTime? InsertedDateTime { get; internal set; } // Inserted DateTime
    public string LastChangedBy { get; internal set; } // Last Changed By
    public DateTime? LastChangedDateTime { get; internal set; } // Last Changed DateTime

    /// <summary>
    /// Last loaded values, the baseline Save compares against and ResetFromCached restores from;
    /// they change only in the constructors, Init and Delete.
    /// </summary>
    private int _seqNum = 0;
    private int _fileSeqNum = 0;
    private int _updateSeqNum = 0;
    private int _newSeqNum = 0;
    private bool _average = false;
    private string _aP_InvNum = ""; 
    private string _aP_Supplier = ""; 
    private string _insertedBy = ""; 
    private DateTime? _insertedDateTime = null;
    private string _lastChangedBy = ""; 
    private DateTime? _lastChangedDateTime = null;

    #region constructor
    /// <summary>
    /// Sets property and cache to the same defaults so a new object has no pending changes and,
    /// with SeqNum 0, is saved as an insert.
    /// </summary>
    public EC_GloIUQ() : base()
    {
      SeqNum = _seqNum = 0; // SeqNum
      FileSeqNum = _fileSeqNum = 0; // FileSeqNum
      UpdateSeqNum = _updateSeqNum = 0; // UpdateSeqNum
      NewSeqNum = _newSeqNum = 0; // NewSeqNum
      Average = _average = false; // Average
      AP_InvNum = _aP_InvNum = ""; // AP_InvNum
      AP_Supplier = _aP_Supplier = ""; // AP_Supplier
      InsertedBy = _insertedBy = ""; // InsertedBy
      InsertedDateTime = _insertedDateTime = null; // InsertedDateTime
      LastChangedBy = _lastChangedBy = ""; // LastChangedBy
      LastChangedDateTime = _lastChangedDateTime = null; // LastChangedDateTime

      AddOnInit(true /* wasNew */);
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="ec_gloiuq">EC_GloIUQ object</param>
    /// <param name="clearPrimaryKey">Whether or not to clear the seq num on copy</param>
    public EC_GloIUQ(EC_GloIUQ ec_gloiuq, bool clearPrimaryKey = true) : this()
    {
      // A null source leaves the defaults from this() and skips the second AddOnInit call.
      if (ec_gloiuq != null)
      {
        // By default SeqNum stays 0, so saving the copy inserts a new row instead of updating the
        // source's row.
        if (!clearPrimaryKey)
          SeqNum = _seqNum = ec_gloiuq.SeqNum;
        // Values go into both property and cache, so fields copied this way do not count as
        // changes for a later update.
        FileSeqNum = _fileSeqNum = ec_gloiuq.FileSeqNum;
        UpdateSeqNum = _updateSeqNum = ec_gloiuq.UpdateSeqNum;
        NewSeqNum = _newSeqNum = ec_gloiuq.NewSeqNum;
        Average = _average = ec_gloiuq.Average;
        AP_InvNum = _aP_InvNum = ec_gloiuq.AP_InvNum;
        AP_Supplier = _aP_Supplier = ec_gloiuq.AP_Supplier;
        InsertedBy = _insertedBy = ec_gloiuq.InsertedBy;
        InsertedDateTime = _insertedDateTime = ec_gloiuq.InsertedDateTime;
        LastChangedBy = _lastChangedBy = ec_gloiuq.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = ec_gloiuq.LastChangedDateTime;

        AddOnInit(false /* wasNew */);
      }
    }

    /// <summary>
    /// Initializer for SQL queries.
    /// </summary>
    internal EC_GloIUQ(SqlDataReader rs) : this ()
    {
      // The reader must be positioned on a row whose columns follow BASE_QUERY order, as in Get
      // and Refresh.
      Init(rs);
      AddOnInit(false /* wasNew */);
    }

    /// <summary>
    /// Reads by ordinal, so indexes 0 to 10 must stay in the column order of BASE_QUERY; it also
    /// overwrites the cache, which makes the loaded values the new baseline.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      SeqNum = _seqNum = rs.GetInt32(0);
      FileSeqNum = _fileSeqNum = rs.GetInt32(1);
      UpdateSeqNum = _updateSeqNum = rs.GetInt32(2);
      NewSeqNum = _newSeqNum = rs.GetInt32(3);
      // Average is read as a byte and turned into a bool by Utilities.ConvertType, with false as
      // the fallback value.
      Average = _average = Utilities.ConvertType(rs.GetByte(4), false);
      // AP_InvNum, AP_Supplier and the name columns go through GetString directly, so these
      // columns are read as non-null strings.
      AP_InvNum = _aP_InvNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      AP_Supplier = _aP_Supplier = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
      // The date columns go through SqlHelper.GetNullableDate, so a database NULL can stay null
      // here.
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
    }

    /// <summary>
    /// Merge in changes from another instance
    /// </summary>
    /// <param name="ec_gloiuq"></param>
    public void Merge(EC_GloIUQ ec_gloiuq)
    {
      // Copies into properties only, leaving the cache untouched, so merged values differ from the
      // baseline and a later Save on an existing row writes them; SeqNum is kept.
      if (ec_gloiuq != null)
      {
        FileSeqNum = ec_gloiuq.FileSeqNum;
        UpdateSeqNum = ec_gloiuq.UpdateSeqNum;
        NewSeqNum = ec_gloiuq.NewSeqNum;
        Average = ec_gloiuq.Average;
        AP_InvNum = ec_gloiuq.AP_InvNum;
        AP_Supplier = ec_gloiuq.AP_Supplier;
        InsertedBy = ec_gloiuq.InsertedBy;
        InsertedDateTime = ec_gloiuq.InsertedDateTime;
        LastChangedBy = ec_gloiuq.LastChangedBy;
        LastChangedDateTime = ec_gloiuq.LastChangedDateTime;
      }
      // Runs even when the argument is null.
      AddOnInit(false /* wasNew */);
    }
    #endregion

    /// <summary>
    /// Decided only by SeqNum; no database call is made.
    /// </summary>
    public override bool ExistsInDatabase { get { return SeqNum != 0; } }
    public override bool IsInsert { get { return !ExistsInDatabase; } }

    #region ToString
    public override string ToString()
    {
      return "EC_GloIUQ";
    }
    #endregion

    #region GUIDisplayName

    public override string DefaultFriendlyIdentity
    {
      // Uses the key, so every unsaved object shows "0".
      get { return this.SeqNum.ToString(); }
    }

    public override string DefaultFriendlyName
    {
      get { return TABLE; }
    }
    #endregion

    #region equals
    public override bool Equals(object obj)
    {
      bool isEqual = false;
      // Identity is the key alone: two objects with the same SeqNum are equal whatever their other
      // values, and two unsaved objects, both 0, are equal too.
      if (obj != null && obj is EC_GloIUQ)
        isEqual = ((EC_GloIUQ)obj).SeqNum == this.SeqNum;

      return isEqual;
    }

    public override int GetHashCode()
    {
      // Hashes the same key Equals compares, so hashed collections group objects by SeqNum; a
      // SeqNum changed by Save or Delete changes the hash.
      return this.SeqNum.GetHashCode();
    }
    #endregion

    #region save
    /// <summary>
    /// Saves the current instance, inserting a new row if SeqNum is 0
    /// after insert
    /// </summary>
    /// <returns></returns>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      // Returns a response list for Update or Insert; validation errors stop the SQL, and thrown
      // exceptions are logged and added to the list rather than rethrown.
      OperationResponseList responseList = null;
      IDataValidator validator = null;

      try
      {
        // One command per call; parameters from an update or insert are not shared with other
        // calls.
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (ExistsInDatabase)
          {
            responseList = new OperationResponseList(
              ModelOperation.Update,
              skipValidation,
              this);

            // PreSave runs before validation, so changes it makes to the object are what get
            // validated and saved.
            PreSave(responseList, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              responseList.Validation = validator.Validate(ModelOperation.Update);
            }

            // With an error from PreSave or validation, no SQL is run and PostSave is not called.
            if (!responseList.IsError)
            {
              bool isFirstColumn = true;
              bool isPopulated = false;
          
              cmd.CommandText = "UPDATE [dbo].[EC_GloIUQ] SET ";

              // Each column is written only if its property differs from the cache; e.g. with only
              // Average changed from false to true, the text becomes UPDATE [dbo].[EC_GloIUQ] SET
              // [Average]=@Average WHERE [SeqNum]=@SeqNum AND
              // [LastChangedDateTime]=@LastChangedDateTime.
              if (FileSeqNum != _fileSeqNum)
              {
                cmd.CommandText += (isFirstColumn ? "" : ",") + "[FileSeqNum]=@FileSeqNum";
                SqlHelper.AddWithValue(cmd, "@FileSeqNum", FileSeqNum);
                isPopulated = true;
                isFirstColumn = false;
              }

              if (UpdateSeqNum != _updateSeqNum)
              {
                cmd.CommandText += (isFirstColumn ? "" : ",") + "[UpdateSeqNum]=@UpdateSeqNum";
                SqlHelper.AddWithValue(cmd, "@UpdateSeqNum", UpdateSeqNum);
                isPopulated = true;
                isFirstColumn = false;
              }

              if (NewSeqNum != _newSeqNum)
              {
                cmd.CommandText += (isFirstColumn ? "" : ",") + "[NewSeqNum]=@NewSeqNum";
                SqlHelper.AddWithValue(cmd, "@NewSeqNum", NewSeqNum);
                isPopulated = true;
                isFirstColumn = false;
              }

              if (Average != _average)
              {
                cmd.CommandText += (isFirstColumn ? "" : ",") + "[Average]=@Average";
                SqlHelper.AddWithValue(cmd, "@Average", Average);
                isPopulated = true;
                isFirstColumn = false;
              }

              if (AP_InvNum != _aP_InvNum)
              {
                cmd.CommandText += (isFirstColumn ? "" : ",") + "[AP_InvNum]=@AP_InvNum";
                // AP_InvNum is sent as a fixed-length char(12) and AP_Supplier below as char(80),
                // each after EvalSqlString.
                SqlHelper.AddWithValue(cmd, "@AP_InvNum", SqlDbType.Char, 12, EvalSqlString(false, true, AP_InvNum));
                isPopulated = true;
                isFirstColumn = false;
              }

              if (AP_Supplier != _aP_Supplier)
              {
                cmd.CommandText += (isFirstColumn ? "" : ",") + "[AP_Supplier]=@AP_Supplier";
                SqlHelper.AddWithValue(cmd, "@AP_Supplier", SqlDbType.Char, 80, EvalSqlString(false, true, AP_Supplier));
                isPopulated = true;
                isFirstColumn = false;
              }


              // The trailing space is needed because the AND clause below is appended without a
              // leading space.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

              // if the last changed date time is null, throw in a where clause to make 
              // sure that the dates are null server side.
              if (!this.LastChangedDateTime.HasValue)
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              else
              {
                // When the server's LastChangedDateTime no longer matches the value loaded, the
                // WHERE clause matches no row and the update reports through its response instead
                // of overwriting.
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // With no changed columns the built text is never executed, since SET would be
              // empty; no Refresh follows either.
              if (isPopulated)
              {
                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                responseList.AddResult("Save", response);

                if (!response.IsError)   // refresh change values from database
                  this.Refresh();
              }


              // PostSave runs after the update path even when nothing was written.
              PostSave(responseList, skipValidation);
            }
          }
          else
          {
            responseList = new OperationResponseList(
              ModelOperation.Insert,
              skipValidation,
              this);

            PreSave(responseList, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              responseList.Validation = validator.Validate(ModelOperation.Insert);
            }

            if (!responseList.IsError)
            {
              // Only the six data columns are inserted; SeqNum comes from the identity and the
              // audit columns are left to the server.
              cmd.CommandText = "INSERT INTO [dbo].[EC_GloIUQ] " +
                "([FileSeqNum],[UpdateSeqNum],[NewSeqNum],[Average],[AP_InvNum],[AP_Supplier]) " +
                "VALUES " +
                "(@FileSeqNum,@UpdateSeqNum,@NewSeqNum,@Average,@AP_InvNum,@AP_Supplier)";

              SqlHelper.AddWithValue(cmd, "@FileSeqNum", FileSeqNum);
              SqlHelper.AddWithValue(cmd, "@UpdateSeqNum", UpdateSeqNum);
              SqlHelper.AddWithValue(cmd, "@NewSeqNum", NewSeqNum);
              SqlHelper.AddWithValue(cmd, "@Average", Average);
              SqlHelper.AddWithValue(cmd, "@AP_InvNum", SqlDbType.Char, 12, EvalSqlString(false, true, AP_InvNum));
              SqlHelper.AddWithValue(cmd, "@AP_Supplier", SqlDbType.Char, 80, EvalSqlString(false, true, AP_Supplier));

              // The response carries the new identity value on success.
              SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              responseList.AddResult("Save", response);

              if (!response.IsError)
              {
                // SeqNum must be set before Refresh, which looks the row up by it; Refresh then
                // loads the server-side audit values and makes them the cache.
                this.SeqNum = response.Identity;
                this.Refresh();
              }

              PostSave(responseList, skipValidation);
            }
          }
        }
      }
      catch (Exception e)
      {
        // If the exception is thrown before either branch creates responseList, it is created here.
        LOG.Error(e);
        if (responseList == null)
          responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        // The exception is stored as the Save result, so callers see it through the list.
        responseList.AddResult("Save", e);
      }

      return responseList;
    }

    /// <summary>
    /// Returns true only when a row with the current SeqNum was read; if no row matches, properties
    /// and cache are left unchanged.
    /// </summary>
    public override bool Refresh()
    {
      bool refreshed = false;
      try
      {
        // refresh data
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // BASE_QUERY ends in a space, so WHERE can be appended directly.
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              // Init replaces all properties and cache, discarding any unsaved edits.
              Init(rs);
              refreshed = true;
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        // Errors are logged and reported only as false.
        refreshed = false;
      }

      return refreshed;
    }
    #endregion

    #region public get static methods

    /// <summary>
    /// Get an instance from the database based upon a primary key
    /// </summary>
    /// <param name="SeqNum">The key from the database</param>
    /// <returns>EC_GloIUQ from the database or null</returns>
    public static EC_GloIUQ Get(int SeqNum)
    {
      // Returns null both when no row has the key and when the query fails; the two cases are not
      // told apart.
      EC_GloIUQ ec_gloiuq = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

          // get a datareader and build the object from it
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
              ec_gloiuq = new EC_GloIUQ(rs);
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        ec_gloiuq = null;
      }

      return ec_gloiuq;
    }


    /// <summary>
    /// Get an by multple keys
    /// </summary>
    /// <param name="SeqNum">The keys from the database</param>
    /// <returns>List of EC_GloIUQ from the database or null</returns>
    public static List<EC_GloIUQ> Get(List<int> SeqNum)
    {
      List<EC_GloIUQ> ec_gloiuq = new List<EC_GloIUQ>();
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // SqlHelper.AddSqlInClause appends the [SeqNum] condition built from the list with
          // @Param-prefixed parameters after this WHERE.
          cmd.CommandText = BASE_QUERY + "WHERE ";

          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

          // get a datareader and build the object from it
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            // Objects are added in the order the reader returns rows; keys with no row are simply
            // absent.
            while (rs.Read())
              ec_gloiuq.Add(new EC_GloIUQ(rs));
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        // On failure any rows already read are discarded and an empty list is returned.
        ec_gloiuq = new List<EC_GloIUQ>();
      }

      return ec_gloiuq;
    }
    #endregion

    /// <summary>
    /// Reset the values in this object to the last time refreshed
    /// </summary>
    public void ResetFromCached()
    {
      // Undoes edits made since the last load, including a changed SeqNum, by copying every cached
      // value back.
      SeqNum = _seqNum;
      FileSeqNum = _fileSeqNum;
      UpdateSeqNum = _updateSeqNum;
      NewSeqNum = _newSeqNum;
      Average = _average;
      AP_InvNum = _aP_InvNum;
      AP_Supplier = _aP_Supplier;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    #region delete
    /// <summary>
    /// Deletes this instance
    /// </summary>
    /// <returns></returns>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      // Unlike Save, the response list is created before the try, so the catch can always add to
      // it.
      OperationResponseList responseList = new OperationResponseList(
        ModelOperation.Delete,
        skipValidation,
        this);
      IDataValidator validator = null;


      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            validator = GetDataValidator();
            responseList.Validation = validator.Validate(ModelOperation.Delete);
          }

          // A validation error skips the DELETE entirely, including PostDelete.
          if (!responseList.IsError)
          {

            cmd.CommandText = "DELETE FROM [dbo].[EC_GloIUQ] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
            SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            responseList.AddResult("Delete", response);

            // PostDelete runs whether or not the DELETE reported an error.
            PostDelete(responseList);

            if (!response.IsError)
            {
              // On success the key and audit values are cleared but the data columns stay, so a
              // later Save inserts them as a new row.
              this.SeqNum = ((_seqNum = 0));

              this.InsertedBy = _insertedBy = "";
              this.InsertedDateTime = _insertedDateTime = null;
              this.LastChangedBy = _lastChangedBy = "";
              this.LastChangedDateTime = _lastChangedDateTime = null;
            }
          }
        }
      }

    catch (Exception e)
      {
        LOG.Error(e);
        // The exception is recorded as the Delete result; the object's state is left unchanged.
        responseList.AddResult("Delete", e);
      }

      return responseList;
    }
    #endregion

    /// <summary>
    /// Column order here must match the ordinals read in Init; WITH(NOLOCK) lets reads see
    /// uncommitted rows, and the trailing space lets callers append WHERE.
    /// </summary>
    internal static  string BASE_QUERY =
         "SELECT [EC_GloIUQ].[SeqNum],[EC_GloIUQ].[FileSeqNum],[EC_GloIUQ].[UpdateSeqNum],[EC_GloIUQ].[NewSeqNum],[EC_GloIUQ].[Average],[EC_GloIUQ].[AP_InvNum],[EC_GloIUQ].[AP_Supplier],[EC_GloIUQ].[InsertedBy],[EC_GloIUQ].[InsertedDateTime],[EC_GloIUQ].[LastChangedBy],[EC_GloIUQ].[LastChangedDateTime] FROM [dbo].[EC_GloIUQ] WITH(NOLOCK) ";
  }
}
