using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// Represents a row in the ProdS3 table.
  /// </summary>
  public class ProdS3 : AbstractModel
  {
    /// <summary>
    /// One logger is shared by every instance; caught database errors are logged here, and callers
    /// get a result rather than an exception.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(ProdS3).FullName);

    #region Constants and Definitions

    public static readonly String TABLE = "ProdS3";
    public static readonly String CN_SeqNum = "SeqNum";
    public static readonly String CN_Prod_Code = "Prod_Code";
    public static readonly String CN_ProdSpec3 = "ProdSpec3";
    public static readonly String CN_InsertedBy = "InsertedBy";
    public static readonly String CN_InsertedDateTime = "InsertedDateTime";
    public static readonly String CN_LastChangedBy = "LastChangedBy";
    public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// The maximum size of the Prod_Code field in the database.
    /// </summary>
    public static readonly int PROD_CODE_SIZE = 2;

    /// <summary>
    /// The maximum size of the ProdSpec3 field in the database.
    /// </summary>
    public static readonly int PRODSPEC3_SIZE = 20;

    /// <summary>
    /// The maximum size of the InsertedBy field in the database.
    /// </summary>
    public static readonly int INSERTEDBY_SIZE = 100;

    /// <summary>
    /// The maximum size of the LastChangedBy field in the database.
    /// </summary>
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Init reads columns by position in this order (0 SeqNum through 6 LastChangedDateTime), so
    /// the two must change together. NOLOCK reads can return rows that are not yet committed.
    /// </summary>
    internal static string BASE_QUERY = @"SELECT [ProdS3].[SeqNum],[ProdS3].[Prod_Code],[ProdS3].[ProdSpec3],[ProdS3].[InsertedBy],[ProdS3].[InsertedDateTime],[ProdS3].[LastChangedBy],[ProdS3].[LastChangedDateTime] FROM [dbo].[ProdS3] WITH(NOLOCK) ";
    #endregion
    #region Member Variables

    /// <summary>
    /// Cache of the values as last loaded or saved. Save detects changed columns by comparing
    /// against it, and ResetFromCached restores from it.
    /// </summary>
    private int _seqNum;
    private String _prod_Code;
    private String _prodSpec3;
    private String _insertedBy;
    private DateTime? _insertedDateTime;
    private String _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion
    #region Constructors
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ProdS3() : base()
    {
      // Property and cache get the same value, so a fresh instance has no pending changes. SeqNum
      // 0 means it will be inserted.
      this.SeqNum = _seqNum = 0;
      Prod_Code = _prod_Code = "";
      ProdSpec3 = _prodSpec3 = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;

      AddOnInit(true);
    }

    /// <summary>
    /// Copy-constructor involving the Primary Key.
    /// </summary>
    /// <param name="prods3">Instance of ProdS3 to copy.</param>
    /// <param name="clearPrimaryKey">If true, initializes the new ProdS3 as an insert (default is true).</param>
    public ProdS3(ProdS3 prods3, bool clearPrimaryKey = true) : this()
    {
      if (prods3 != null)
      { 
        // Leaving clearPrimaryKey true keeps SeqNum at 0, so saving the copy adds a new row rather
        // than overwriting the source.
        if (!clearPrimaryKey)
        {
          this.SeqNum = _seqNum = prods3.SeqNum;
        }
        Prod_Code = _prod_Code = prods3.Prod_Code;
        ProdSpec3 = _prodSpec3 = prods3.ProdSpec3;
        InsertedBy = _insertedBy = prods3.InsertedBy;
        InsertedDateTime = _insertedDateTime = prods3.InsertedDateTime;
        LastChangedBy = _lastChangedBy = prods3.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = prods3.LastChangedDateTime;

        // With a null source this is skipped; the chained default constructor has already called
        // AddOnInit(true).
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Initializes an instance from an open SqlDataReader.
    /// </summary>
    /// <param name="rs">Open SqlDataReader to use to initialize the values.</param>
    internal ProdS3(SqlDataReader rs) : this()
    {
      Init(rs);

      AddOnInit(false);
    }

    /// <summary>
    /// Initializes an instance from an open SqlDataReader.
    /// </summary>
    /// <param name="rs">Open SqlDataReader to use to initialize the values.</param>
    private void Init(SqlDataReader rs)
    {
      // The positions match BASE_QUERY. The string columns are read with GetString, which throws
      // on NULL; only the dates allow NULL.
      this.SeqNum = _seqNum = rs.GetInt32(0);
      Prod_Code = _prod_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      ProdSpec3 = _prodSpec3 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
    }

    /// <summary>
    /// Copies the values from the given ProdS3 over this instance (excludes the primary key).
    /// </summary>
    /// <param name="prods3">Instance of ProdS3 to merge from.</param>
    public void Merge(ProdS3 prods3)
    {
      // The cache is not touched, so merged values are treated as edits by the next Save. The
      // primary key is never copied.
      if (prods3 != null)
      {
        Prod_Code = prods3.Prod_Code;
        ProdSpec3 = prods3.ProdSpec3;
        InsertedBy = prods3.InsertedBy;
        InsertedDateTime = prods3.InsertedDateTime;
        LastChangedBy = prods3.LastChangedBy;
        LastChangedDateTime = prods3.LastChangedDateTime;
      }

      AddOnInit(false);
    }

    #endregion
    #region Properties
    /// <summary>
    /// The SeqNum.
    /// </summary>
    public int SeqNum { get; internal set; }

    /// <summary>
    /// The Prod_Code.
    /// </summary>
    public String Prod_Code { get; set; }
    
    /// <summary>
    /// The ProdSpec3.
    /// </summary>
    public String ProdSpec3 { get; set; }
    
    /// <summary>
    /// The InsertedBy.
    /// </summary>
    public String InsertedBy { get; internal set; }
    
    /// <summary>
    /// The InsertedDateTime.
    /// </summary>
    public DateTime? InsertedDateTime { get; internal set; }
    
    /// <summary>
    /// The LastChangedBy.
    /// </summary>
    public String LastChangedBy { get; internal set; }
    
    /// <summary>
    /// The LastChangedDateTime.
    /// </summary>
    public DateTime? LastChangedDateTime { get; internal set; }
    

    #endregion
    #region Operational Members

    #region Overridden from AbstractBaseModel

    /// <summary>
    /// Returns true if this instance exists in the database.
    /// </summary>
    public override bool ExistsInDatabase
    {
      // SeqNum 0 is the "unsaved" marker that drives insert versus update in Save.
      get { return SeqNum != 0; }
    }

    /// <summary>
    /// Returns true if this instance needs to be inserted (instead of updated) in the database.
    /// </summary>
    public override bool IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    /// <summary>
    /// Returns a default logging identity string for this instance.
    /// </summary>
    public override string DefaultFriendlyIdentity
    {
      get
      {
        return SeqNum.ToString();
      }
    }

    /// <summary>
    /// Returns the default friendly name for this table: "ProdS3"
    /// </summary>
    public override String DefaultFriendlyName
    {
      get
      {
        return TABLE;
      }
    }

    /// <summary>
    /// Saves this instance to the database (insert/update).
    /// </summary>
    /// <param name="skipValidation">If true, skips validation and attempts the operation (will likely fail - used only if already validated).</param>
    /// <returns>Results of the operation.</returns>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList responses = null;
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (ExistsInDatabase)
          {
            responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

            PreSave(responses, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              responses.Validation = validator.Validate(ModelOperation.Update);
            }

            if (!responses.IsError)
            {
              // Each changed column is added, comma-separated after the first. For example,
              // changing both fields gives "SET [Prod_Code]=@Prod_Code,[ProdSpec3]=@ProdSpec3".
              bool first = true;
              bool changes = false;
              cmd.CommandText = "UPDATE [dbo].[ProdS3] SET ";
              
              if (Prod_Code != _prod_Code)
              {
                cmd.CommandText += ((first) ? "" : ",") + "[Prod_Code]=@Prod_Code";
                SqlHelper.AddWithValue(cmd, "@Prod_Code", SqlDbType.VarChar, PROD_CODE_SIZE, EvalSqlString(false, true, Prod_Code));
                changes = true;
                first = false;
              }
              if (ProdSpec3 != _prodSpec3)
              {
                cmd.CommandText += ((first) ? "" : ",") + "[ProdSpec3]=@ProdSpec3";
                SqlHelper.AddWithValue(cmd, "@ProdSpec3", SqlDbType.VarChar, PRODSPEC3_SIZE, EvalSqlString(false, true, ProdSpec3));
                changes = true;
                first = false;
              }

              // The stamp check makes this an optimistic update. If another writer changed the row
              // after it was loaded, no row matches.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
              if (!LastChangedDateTime.HasValue)
              {
                // SQL comparison with NULL is never true, so a missing stamp must use IS NULL.
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // No changed columns means no statement is run; PostSave is still called.
              if (changes)
              {
                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                responses.AddResult("Save", response);

                if (!response.IsError)
                {
                  // Refresh re-caches the saved values and loads audit columns set by the
                  // database.
                  Refresh();
                }
              }

              PostSave(responses, skipValidation);
            }
          }
          else
          {
            responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

            PreSave(responses, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              responses.Validation = validator.Validate(ModelOperation.Insert);
            }

            if (!responses.IsError)
            {
              // The insert writes only the two editable columns; SeqNum and the audit columns are
              // filled by the database.
              cmd.CommandText = "INSERT INTO [dbo].[ProdS3] ([Prod_Code],[ProdSpec3]) VALUES ("
                                +"@Prod_Code,@ProdSpec3"+")";
  			      SqlHelper.AddWithValue(cmd, "@Prod_Code", SqlDbType.VarChar, PROD_CODE_SIZE, EvalSqlString(false, true, Prod_Code));
  			      SqlHelper.AddWithValue(cmd, "@ProdSpec3", SqlDbType.VarChar, PRODSPEC3_SIZE, EvalSqlString(false, true, ProdSpec3));

              SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              responses.AddResult("Save", response);

              if (!response.IsError)
              {
                // SeqNum has to hold the new identity before Refresh, which reads the row by that
                // key.
                SeqNum = response.Identity;
                Refresh();
              }

              PostSave(responses, skipValidation);
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        responses.AddResult("Save", e);
      }

      return responses;
    }
    /// <summary>
    /// Refreshes the member values from the database.
    /// </summary>
    /// <returns>True if refreshed, false otherwise.</returns>
    public override bool Refresh()
    {
      // False covers both a missing row and a failure; on either, the current values stay.
      bool result = false;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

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
      catch (Exception e)
      {
        LOG.Error(e);
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Returns a new ProdS3 instance filled with the ProdS3 table record of the given SeqNum.
    /// </summary>
    /// <param name="SeqNum">SeqNum of the record to load.</param>
    /// <returns>New ProdS3 instance filled with the record's values, or null if not found or on error.</returns>
    public static ProdS3 Get(int SeqNum)
    {
      // Returns null for a missing row and for an error alike; the error is only logged.
      ProdS3 result = null;

      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              result = new ProdS3(rs);
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        result = null;
      }

      return result;
    }

    /// <summary>
    /// Returns a list of new ProdS3 instances for the ProdS3 table records of the given SeqNums.
    /// </summary>
    /// <param name="SeqNum">SeqNums of the records to load.</param>
    /// <returns>List of new ProdS3 instances, or an empty list on error.</returns>
    public static List<ProdS3> Get(List<int> SeqNum)
    {
      // Keys with no row produce no entry, and order is not guaranteed to follow the key list. Any
      // error yields an empty list.
      List<ProdS3> results = new List<ProdS3>();

      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              results.Add(new ProdS3(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        results = new List<ProdS3>();
      }

      return results;
    }

    /// <summary>
    /// Updates this instance with cached values.
    /// </summary>
    public void ResetFromCached()
    {
      // Undoes all property edits since the last load or save, SeqNum included.
      SeqNum = _seqNum;
      Prod_Code = _prod_Code;
      ProdSpec3 = _prodSpec3;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Deletes this instance from the database.
    /// </summary>
    /// <param name="skipValidation">If true, skips validation and attempts the operation (will likely fail - used only if already validated).</param>
    /// <returns>Results of the operation.</returns>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            validator = GetDataValidator();
            responses.Validation = validator.Validate(ModelOperation.Delete);
          }

          if (!responses.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[ProdS3] WHERE [SeqNum]=@SeqNum";
			      SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
			
            SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

            responses.AddResult("Delete", response);

            // Called while SeqNum still holds the deleted row's key.
            PostDelete(responses);

            if (!response.IsError)
            {
              // Clearing the key and audit values but keeping Prod_Code and ProdSpec3 leaves an
              // unsaved copy that Save would insert again.
              SeqNum = _seqNum = 0;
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
        responses.AddResult("Delete", e);
      }

      return responses;
    }

    #endregion
    #region Standard Overrides

    public override String ToString()
    {
      return "ProdS3";
    }

    public override bool Equals(object obj)
    {
      // Equality uses SeqNum only; unsaved instances all have 0 and so are equal to each other.
      return ((obj != null) && (obj is ProdS3) && ((ProdS3)obj).SeqNum==SeqNum);
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    #endregion 

    #endregion
  }
}
