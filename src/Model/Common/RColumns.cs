using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
  // NOTE: this code has been machine generated 5/16/2015 6:00:02 PM from a template.
  // but any changes to it will be preserved during any future regeneration
  public class RColumns : AbstractModel
  {
    /// <summary>
    /// Cached copy of the last loaded or saved value. Save compares each property with its cached
    /// field to build the UPDATE, so both must be set together on every read.
    /// </summary>
    private int _seqNum;
    /// <summary>
    /// (Managed by system) Non-clustered key
    /// Equates to an identity in sql
    /// </summary>
    public int SeqNum { get; internal set; }
    
    private int _rTablesSeqNum;
    public int RTablesSeqNum { get; set; }
    
    private string _cColumn;
    public string CColumn { get; set; }
    
    private bool _auditChange;
    public bool AuditChange { get; set; }
    
    private string _insertedBy;
    public string InsertedBy { get; internal set; }
    
    private DateTime? _insertedDateTime;
    public DateTime? InsertedDateTime { get; internal set; }
    
    private string _lastChangedBy;
    public string LastChangedBy { get; internal set; }
    
    private DateTime? _lastChangedDateTime;
    public DateTime? LastChangedDateTime { get; internal set; }

    // scehma related business settings and validation
    public static readonly string TABLE = "RColumns";
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_RTablesSeqNum = "RTablesSeqNum";
    public static readonly string CN_CColumn = "CColumn";
    public static readonly string CN_AuditChange = "AuditChange";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    public static readonly int CCOLUMN_SIZE = 100;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    // An empty object
    public RColumns()
      : base()
    {
      // Property and cache start equal, so a new object has no pending changes. SeqNum 0 means not
      // yet inserted.
      SeqNum = _seqNum = 0;
      RTablesSeqNum = _rTablesSeqNum = 0;
      // The string starts empty rather than null, unlike the nullable columns in RangeEditDetail.
      CColumn = _cColumn = "";
      AuditChange = _auditChange = false;
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      // true only for a brand new object. The copy, reader and merge paths pass false.
      AddOnInit(true);
    }

    // An existing object copy
    public RColumns(RColumns rcolumns, bool clearPrimaryKey = true)
      : this()
    {
      // A null source leaves the empty defaults and skips AddOnInit(false).
      if (rcolumns != null)
      {
        // By default SeqNum stays 0, so saving the copy inserts a new row.
        if (clearPrimaryKey == false) //allow user to to leave as-is
        {
          SeqNum = _seqNum = rcolumns.SeqNum;
        }
        // Caches are copied too, so the copy starts with no pending changes.
        RTablesSeqNum = _rTablesSeqNum = rcolumns.RTablesSeqNum;
        CColumn = _cColumn = rcolumns.CColumn;
        AuditChange = _auditChange = rcolumns.AuditChange;
        InsertedBy = _insertedBy = rcolumns.InsertedBy;
        InsertedDateTime = _insertedDateTime = rcolumns.InsertedDateTime;
        LastChangedBy = _lastChangedBy = rcolumns.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = rcolumns.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    // An object populated from the supplied queryresult
    internal RColumns(SqlDataReader rs)
      : this()
    {
      // The reader must come from BASE_QUERY because Init reads by column position.
      Init(rs);
      AddOnInit(false);
    }
    
    // Init private members from a blanket object
    private void Init(SqlDataReader rs)
    {
      // Ordinals 0 to 7 follow BASE_QUERY's column order. CColumn, InsertedBy and LastChangedBy
      // are read with GetString, so those columns must not be NULL.
      SeqNum = _seqNum = rs.GetInt32(0);
      RTablesSeqNum = _rTablesSeqNum = rs.GetInt32(1);
      CColumn = _cColumn = Utilities.EvalStringIgnoreTab(rs.GetString(2));
      // The column is read as a single byte and converted, so it must stay a byte-sized column.
      // The false argument goes to ConvertType along with the value.
      AuditChange = _auditChange = Utilities.ConvertType<bool>(rs.GetByte(3), false);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
    }
    
    /// <summary>
    /// Copies into the properties only. The cached fields keep the loaded values, so merged
    /// differences are sent on the next Save. SeqNum is not taken.
    /// </summary>
    public void Merge(RColumns rcolumns)
    {
      if (rcolumns != null)
      {
        RTablesSeqNum = rcolumns.RTablesSeqNum;
        CColumn = rcolumns.CColumn;
        AuditChange = rcolumns.AuditChange;
        InsertedBy = rcolumns.InsertedBy;
        InsertedDateTime = rcolumns.InsertedDateTime;
        LastChangedBy = rcolumns.LastChangedBy;
        LastChangedDateTime = rcolumns.LastChangedDateTime;
      }
      AddOnInit(false);
    }
    
    /// <summary>
    /// Is the current instance present in the database
    /// </summary>
    public override bool ExistsInDatabase
    {
      get
      {
        bool ret = false;
        
        // Analyze primary keyed variables, if not set, obviously it does not exist
        if (SeqNum != 0)
        {
          ret = true;
        }

        return ret;
      }
    }
    
    /// <summary>
    /// Determine insert or update by checking the object's state
    /// </summary>
    public override bool IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    /// <summary>
    /// Represent this object by concatenating its potentially identifying fields
    /// </summary>
    public override string DefaultFriendlyIdentity
    {
      get
      {
        // For example SeqNum 7 gives "7".
        return SeqNum + "";
      }
    }

    /// <summary>
    /// Represent this object by its table name
    /// </summary>
    public override string DefaultFriendlyName
    {
      get { return TABLE; }
    }
    
    /// <summary>
    /// Save the current instance to the database.
    /// The decision to insert or update is based on the ExistsInDatabase
    /// </summary>
    /// <param name="skipValidation">Overrides the default behavior of validating the current instance</param>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      // Stays null until the operation type is chosen inside the try.
      OperationResponseList orl = null;

      // Setup an empty validator, only create it if called for
      IDataValidator validator = null;

      // Wrap the entire save related functionality in an exception container
      // This prevents the need for checking return values. If any exceptions occur here,
      // they will be included in the returned response list
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Test for object's state, if it exists in the database, then update the instance
          if (ExistsInDatabase)
          {
            // setup the response list for this save and pass it info about the currnet instance and the skip validation flag
            // this is done in case some custom logging wants to override the default validation behavior
            orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            
            // Fire the pre save event for the current instance
            // this is done even if we are skipping validation
            PreSave(orl, skipValidation);
            
            // if validation is not skipped, setup the applicable validator
            // and gather up any validation errors to append to the response list
            if (skipValidation == false)
            {
              validator = GetDataValidator();

              // Gather up the validation errors for this operation 
              orl.Validation = validator.Validate(ModelOperation.Update);
            }
                        
            // If we are not at a save blocking error, continue
            if (orl.IsError == false)
            {
              // A flag used to keep track of how many set phrases we need to seperate
              bool firstSet = true;
              // A flag to determine if we even need to execute if there are no changed columns
              bool changedColumn = false;
              
              // Construct the update statement
              cmd.CommandText = "UPDATE [dbo].[RColumns] SET ";

              // For each column evalueate if the cache and real values are different
              // As necessary parameterized the column in the statement
              if (RTablesSeqNum != _rTablesSeqNum) //not nullable
              {
                // The comma goes before every SET phrase except the first. For example, changing
                // CColumn and AuditChange gives "SET
                // [CColumn]=@CColumn,[AuditChange]=@AuditChange".
                cmd.CommandText += (firstSet == false ? "," : "") + "[RTablesSeqNum]=@RTablesSeqNum";
                SqlHelper.AddWithValue(cmd, "@" + CN_RTablesSeqNum, RTablesSeqNum);
                changedColumn = true;
                firstSet = false;
              }
              if (CColumn != _cColumn) //not nullable
              {
                cmd.CommandText += (firstSet == false ? "," : "") + "[CColumn]=@CColumn";
                // varchar up to CCOLUMN_SIZE (100). The first EvalSqlString argument is false
                // here, where RangeEditDetail passes true for its nullable columns.
                SqlHelper.AddWithValue(cmd, "@" + CN_CColumn, System.Data.SqlDbType.VarChar, CCOLUMN_SIZE, EvalSqlString(false, true, CColumn));
                changedColumn = true;
                firstSet = false;
              }
              if (AuditChange != _auditChange) //not nullable
              {
                cmd.CommandText += (firstSet == false ? "," : "") + "[AuditChange]=@AuditChange";
                SqlHelper.AddWithValue(cmd, "@" + CN_AuditChange, AuditChange);
                changedColumn = true;
                firstSet = false;
              }
              
              // Construct the immutable where condition and its 
              // parameters
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum, SeqNum);
              
              // Optimistic concurrency check. The update only applies while LastChangedDateTime is
              // unchanged since the last read. A null stamp needs IS NULL because "= NULL" never
              // matches.
              if (LastChangedDateTime == null)  //this is the MVCC flag  
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@" + CN_LastChangedDateTime, (DateTime)LastChangedDateTime);
              }
              
              // Don't execute anything if there were no changed elements
              if (changedColumn == true)
              {
                // Execute the update and gather up the response into an operation response
                // with the key value of save
                // Then evaluate and conditionally refresh
                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                orl.AddResult("Save", sr);
                if (sr.IsError == false)
                {
                  // Reloading resets the cached fields and audit values to what the database now
                  // holds.
                  Refresh();
                }
              }
              
              // Fire the post save event for the current instance
              PostSave(orl, skipValidation);
            }
          }
          // The object does not exist in the database, then insert
          else
          {
            // setup the response list for this save and pass it info about the currnet instance and the skip validation flag
            // this is done in case some custom logging wants to override the default validation behavior
            orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

            // Fire the pre save event for the current instance
            // this is done even if we are skipping validation
            PreSave(orl, skipValidation);

            // if validation is not skipped, setup the applicable validator
            // and gather up any validation errors to append to the response list
            if (skipValidation == false)
            {
              validator = GetDataValidator();
              
              // Gather up the validation errors for this operation 
              orl.Validation = validator.Validate(ModelOperation.Insert);
            }
             
            // If we are not at a save blocking error, continue
            if (orl.IsError == false)
            {
              // Construct the insert statement
              cmd.CommandText = "INSERT INTO [dbo].[RColumns] (" +
                "[RTablesSeqNum],[CColumn],[AuditChange]) VALUES (" +
                "@" + CN_RTablesSeqNum + ",@" + CN_CColumn + ",@" + CN_AuditChange + ")";
              
              // Parameterize all columns
              SqlHelper.AddWithValue(cmd, "@" + CN_RTablesSeqNum, RTablesSeqNum);
              SqlHelper.AddWithValue(cmd, "@" + CN_CColumn, System.Data.SqlDbType.VarChar, CCOLUMN_SIZE, EvalSqlString(false, true, CColumn));
              SqlHelper.AddWithValue(cmd, "@" + CN_AuditChange, AuditChange);

              // Execute the insert and gather up the response into an operation response
              // with the key value of save
              // Then evaluate and conditionally refresh
              SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              orl.AddResult("Save", sr);
              if (sr.IsError == false)
              {
                // Must be set before Refresh, which selects by SeqNum.
                SeqNum = sr.Identity;
                Refresh();
              }
              
              // Fire the post save event for the current instance
              PostSave(orl, skipValidation);
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        // Failures are returned in the response list, not thrown.
        if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        orl.AddResult("Save", exe);
      }

      return orl;
    }
    
    public override bool Refresh()
    {
      bool ok = false;
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Build up the select statement
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

          // Parameterize the where clause
          SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum, SeqNum);

          // Execute the select
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            // No matching row leaves the current values and returns false.
            if (rs.Read())
            {
              Init(rs);
              ok = true;
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        ok = false;
      }
      return ok;
    }
    
    /// <summary>
    /// This is the basic entity factory. All column names should match object property names
    /// </summary>
    /// <remarks>This method does not return child collections</remarks>
    /// <param name="SeqNum">Non-clustered key Equates to an identity in sql</param>
    /// <returns>A popluated object</returns>
    public static RColumns Get(int SeqNum)
    {
      RColumns ret = null;
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Build up the select statement
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

          // Parameterize the where clause
          SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum, SeqNum);

          // Execute the select
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            // A missing key and a logged failure both give null.
            if (rs.Read())
            {
              ret = new RColumns(rs);
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        ret = null;
      }
      return ret;
    }
    
    /// <summary>
    /// This is the basic entity list factory. All column names should match object property names
    /// </summary>
    /// <remarks>This method does not return child collections</remarks>
    /// <param name="SeqNum">Non-clustered key Equates to an identity in sql</param>
    /// <returns>A popluated object</returns>
    public static List<RColumns> Get(List<int> SeqNum)
    {
      List<RColumns> ret = new List<RColumns>();
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Build up the select statement
          cmd.CommandText = BASE_QUERY + "WHERE ";

          // Parameterize and add the where in clause
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

          // Execute the select
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              ret.Add(new RColumns(rs));
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        // On failure the result is an empty list, never a partial one.
        ret = new List<RColumns>();
      }
      return ret;
    }
    
    /// <summary>
    /// Undoes unsaved edits by restoring every cached value, including SeqNum.
    /// </summary>
    public void ResetFromCached()
    {
      SeqNum = _seqNum;
      RTablesSeqNum = _rTablesSeqNum;
      CColumn = _cColumn;
      AuditChange = _auditChange;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Delete the current instance from the database
    /// </summary>
    /// <param name="skipValidation">Override the default behavior of validating the current instance</param>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      // Setup an empty validator, only create it if called for
      IDataValidator validator = null;

      // Wrap the entire save related functionality in an exception container
      // This prevents the need for checking return values. If any exceptions occur here,
      // they will be included in the returned response list
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (skipValidation == false)
          {
            validator = GetDataValidator();

            // Gather up the validation errors for this operation 
            orl.Validation = validator.Validate(ModelOperation.Delete);
          }

          // If we are not at a save blocking error, continue
          if (orl.IsError == false)
          {
            // Construct the delete statement
            cmd.CommandText = "DELETE FROM [dbo].[RColumns] WHERE [SeqNum]=@SeqNum";

            // Parameterize the where clause
            SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum, SeqNum);

            // Execute the delete and gather up the response into an operation response
            // with the key value of delete
            SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            orl.AddResult("Delete", sr);
            
            // Fire the post delete event for the current instance
            PostDelete(orl);
            
            if (sr.IsError == false)
            {
              // RTablesSeqNum, CColumn and AuditChange are kept, so saving afterwards inserts them
              // as a new row.
              SeqNum = _seqNum = 0;         
              InsertedBy = _insertedBy = "";         
              InsertedDateTime = _insertedDateTime = null;         
              LastChangedBy = _lastChangedBy = "";         
              LastChangedDateTime = _lastChangedDateTime = null;         
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        orl.AddResult("Delete", exe);
      }

      return orl;
    }
    
    public override string ToString()
    {
      return "RColumns";
    }
        
    public override bool Equals(object obj)
    {
      // Only SeqNum counts, so all unsaved instances (SeqNum 0) are equal to each other.
      return obj != null && obj is RColumns && ((RColumns)obj).SeqNum == this.SeqNum;
    }

    public override int GetHashCode()
    {
      // Kept consistent with Equals by hashing the same key.
      return this.SeqNum.GetHashCode();
    }

    //These are used as optimization for dynamic SQL generation
    internal static string BASE_QUERY = "SELECT [RColumns].[SeqNum]," +
      "[RColumns].[RTablesSeqNum]," +
      "[RColumns].[CColumn]," +
      "[RColumns].[AuditChange]," +
      "[RColumns].[InsertedBy]," +
      "[RColumns].[InsertedDateTime]," +
      "[RColumns].[LastChangedBy]," +
      "[RColumns].[LastChangedDateTime]" +
      " FROM [dbo].[RColumns] WITH(NOLOCK) ";

    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RColumns).FullName);
  }
}
