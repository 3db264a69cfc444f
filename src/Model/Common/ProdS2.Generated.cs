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
  /// Represents a row in the ProdS2 table.
  /// </summary>
  public class ProdS2 : AbstractModel
  {
    /// <summary>
    /// One logger is shared by every instance; all caught database errors in this class go to it,
    /// and the methods return a result instead of throwing.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(ProdS2).FullName);

    #region Constants and Definitions

    public static readonly String TABLE = "ProdS2";
    public static readonly String CN_SeqNum = "SeqNum";
    public static readonly String CN_Prod_Code = "Prod_Code";
    public static readonly String CN_ProdSpec2 = "ProdSpec2";
    public static readonly String CN_InsertedBy = "InsertedBy";
    public static readonly String CN_InsertedDateTime = "InsertedDateTime";
    public static readonly String CN_LastChangedBy = "LastChangedBy";
    public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// The maximum size of the Prod_Code field in the database.
    /// </summary>
    public static readonly int PROD_CODE_SIZE = 2;

    /// <summary>
    /// The maximum size of the ProdSpec2 field in the database.
    /// </summary>
    public static readonly int PRODSPEC2_SIZE = 20;

    /// <summary>
    /// The maximum size of the InsertedBy field in the database.
    /// </summary>
    public static readonly int INSERTEDBY_SIZE = 100;

    /// <summary>
    /// The maximum size of the LastChangedBy field in the database.
    /// </summary>
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Column order here fixes the ordinals Init reads by position (0 SeqNum through 6
    /// LastChangedDateTime). Adding or moving a column means changing Init to match. WITH(NOLOCK)
    /// lets these reads see rows that are not yet committed.
    /// </summary>
    internal static string BASE_QUERY = @"SELECT [ProdS2].[SeqNum],[ProdS2].[Prod_Code],[ProdS2].[ProdSpec2],[ProdS2].[InsertedBy],[ProdS2].[InsertedDateTime],[ProdS2].[LastChangedBy],[ProdS2].[LastChangedDateTime] FROM [dbo].[ProdS2] WITH(NOLOCK) ";
    #endregion
    #region Member Variables

    /// <summary>
    /// These fields cache the values as last loaded or saved. Save compares the public properties
    /// against them to find changed columns, and ResetFromCached copies them back.
    /// </summary>
    private int _seqNum;
    private String _prod_Code;
    private String _prodSpec2;
    private String _insertedBy;
    private DateTime? _insertedDateTime;
    private String _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion
    #region Constructors
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ProdS2() : base()
    {
      // Each value is set on both the property and its cache, so a new instance starts with no
      // pending changes. SeqNum 0 marks it as not yet in the database.
      this.SeqNum = _seqNum = 0;
      Prod_Code = _prod_Code = "";
      ProdSpec2 = _prodSpec2 = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;

      AddOnInit(true);
    }

    /// <summary>
    /// Copy-constructor involving the Primary Key.
    /// </summary>
    /// <param name="prods2">Instance of ProdS2 to copy.</param>
    /// <param name="clearPrimaryKey">If true, initializes the new ProdS2 as an insert (default is true).</param>
    public ProdS2(ProdS2 prods2, bool clearPrimaryKey = true) : this()
    {
      if (prods2 != null)
      { 
        // With the default of true, SeqNum stays 0, so Save on the copy inserts a new row instead
        // of updating the source's row.
        if (!clearPrimaryKey)
        {
          this.SeqNum = _seqNum = prods2.SeqNum;
        }
        Prod_Code = _prod_Code = prods2.Prod_Code;
        ProdSpec2 = _prodSpec2 = prods2.ProdSpec2;
        InsertedBy = _insertedBy = prods2.InsertedBy;
        InsertedDateTime = _insertedDateTime = prods2.InsertedDateTime;
        LastChangedBy = _lastChangedBy = prods2.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = prods2.LastChangedDateTime;

        // A null source skips this call and keeps the blank instance from this(), which has
        // already called AddOnInit(true).
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Initializes an instance from an open SqlDataReader.
    /// </summary>
    /// <param name="rs">Open SqlDataReader to use to initialize the values.</param>
    internal ProdS2(SqlDataReader rs) : this()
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
      // The ordinals follow BASE_QUERY. GetString throws on a database NULL in columns 1, 3 and 5;
      // only the two date columns go through a null-aware helper.
      this.SeqNum = _seqNum = rs.GetInt32(0);
      Prod_Code = _prod_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      ProdSpec2 = _prodSpec2 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
    }

    /// <summary>
    /// Copies the values from the given ProdS2 over this instance (excludes the primary key).
    /// </summary>
    /// <param name="prods2">Instance of ProdS2 to merge from.</param>
    public void Merge(ProdS2 prods2)
    {
      // Only the properties are set, not the cache fields, so merged values count as changes on
      // the next Save. SeqNum is left as it is, so the target keeps its own row.
      if (prods2 != null)
      {
        Prod_Code = prods2.Prod_Code;
        ProdSpec2 = prods2.ProdSpec2;
        InsertedBy = prods2.InsertedBy;
        InsertedDateTime = prods2.InsertedDateTime;
        LastChangedBy = prods2.LastChangedBy;
        LastChangedDateTime = prods2.LastChangedDateTime;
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
    /// The ProdSpec2.
    /// </summary>
    public String ProdSpec2 { get; set; }
    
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
      // Zero is reserved to mean "not saved". An identity value of 0 would make the row look new
      // and be inserted again.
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
    /// Returns the default friendly name for this table: "ProdS2"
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
              // The SET list holds only the columns whose property differs from its cached value.
              // The first column is written without a leading comma. For example, if only
              // ProdSpec2 changed, the text becomes "SET [ProdSpec2]=@ProdSpec2".
              bool first = true;
              bool changes = false;
              cmd.CommandText = "UPDATE [dbo].[ProdS2] SET ";
              
              if (Prod_Code != _prod_Code)
              {
                cmd.CommandText += ((first) ? "" : ",") + "[Prod_Code]=@Prod_Code";
                SqlHelper.AddWithValue(cmd, "@Prod_Code", SqlDbType.VarChar, PROD_CODE_SIZE, EvalSqlString(false, true, Prod_Code));
                changes = true;
                first = false;
              }
              if (ProdSpec2 != _prodSpec2)
              {
                cmd.CommandText += ((first) ? "" : ",") + "[ProdSpec2]=@ProdSpec2";
                SqlHelper.AddWithValue(cmd, "@ProdSpec2", SqlDbType.VarChar, PRODSPEC2_SIZE, EvalSqlString(false, true, ProdSpec2));
                changes = true;
                first = false;
              }

              // Matching LastChangedDateTime as it was loaded makes the update apply only if no
              // one else has changed the row since. A change elsewhere leaves zero rows affected.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
              if (!LastChangedDateTime.HasValue)
              {
                // A NULL stamp needs IS NULL, because "= NULL" never matches in SQL.
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // With nothing changed, no statement is sent, yet PostSave still runs and the
              // response list holds no "Save" result.
              if (changes)
              {
                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                responses.AddResult("Save", response);

                if (!response.IsError)
                {
                  // Reloading resets the cache and picks up the row as the database now holds it,
                  // including the audit columns this class never writes.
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
              // Only Prod_Code and ProdSpec2 are written; the key and audit columns are left to
              // the database.
              cmd.CommandText = "INSERT INTO [dbo].[ProdS2] ([Prod_Code],[ProdSpec2]) VALUES ("
                                +"@Prod_Code,@ProdSpec2"+")";
  			      SqlHelper.AddWithValue(cmd, "@Prod_Code", SqlDbType.VarChar, PROD_CODE_SIZE, EvalSqlString(false, true, Prod_Code));
  			      SqlHelper.AddWithValue(cmd, "@ProdSpec2", SqlDbType.VarChar, PRODSPEC2_SIZE, EvalSqlString(false, true, ProdSpec2));

              SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              responses.AddResult("Save", response);

              if (!response.IsError)
              {
                // The new identity must be stored before Refresh, which looks up the row by
                // SeqNum.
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
      // Returns false both when no row has that SeqNum and on error; the instance is then left as
      // it was.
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
    /// Returns a new ProdS2 instance filled with the ProdS2 table record of the given SeqNum.
    /// </summary>
    /// <param name="SeqNum">SeqNum of the record to load.</param>
    /// <returns>New ProdS2 instance filled with the record's values, or null if not found or on error.</returns>
    public static ProdS2 Get(int SeqNum)
    {
      // Null means either "no such row" or "query failed"; only the log tells them apart.
      ProdS2 result = null;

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
              result = new ProdS2(rs);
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
    /// Returns a list of new ProdS2 instances for the ProdS2 table records of the given SeqNums.
    /// </summary>
    /// <param name="SeqNum">SeqNums of the records to load.</param>
    /// <returns>List of new ProdS2 instances, or an empty list on error.</returns>
    public static List<ProdS2> Get(List<int> SeqNum)
    {
      // Rows come back in whatever order the database returns them, and keys with no row are
      // simply absent. On error the list is empty, not partial.
      List<ProdS2> results = new List<ProdS2>();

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
              results.Add(new ProdS2(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        results = new List<ProdS2>();
      }

      return results;
    }

    /// <summary>
    /// Updates this instance with cached values.
    /// </summary>
    public void ResetFromCached()
    {
      // Discards unsaved edits, including a SeqNum set since loading.
      SeqNum = _seqNum;
      Prod_Code = _prod_Code;
      ProdSpec2 = _prodSpec2;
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
            cmd.CommandText = "DELETE FROM [dbo].[ProdS2] WHERE [SeqNum]=@SeqNum";
			      SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
			
            SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

            responses.AddResult("Delete", response);

            // PostDelete runs before the key is cleared, so it still sees the deleted row's
            // SeqNum.
            PostDelete(responses);

            if (!response.IsError)
            {
              // Prod_Code and ProdSpec2 are kept while the key and audit values are cleared, so a
              // later Save inserts the same data as a new row.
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
      return "ProdS2";
    }

    public override bool Equals(object obj)
    {
      // Identity is by SeqNum alone, so any two unsaved instances (both 0) compare equal and share
      // a hash code.
      return ((obj != null) && (obj is ProdS2) && ((ProdS2)obj).SeqNum==SeqNum);
    }

    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    #endregion 

    #endregion
  }
}
