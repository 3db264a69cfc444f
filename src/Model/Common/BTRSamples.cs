/*
 * Maps rows of the BTRSamples SQL Server table to objects and writes edits back. Each instance
 * holds two copies of every column: public properties that callers edit, and private underscore
 * fields holding the values last loaded or assigned. Save compares the two to build an UPDATE of
 * only the changed columns, and ResetFromCached copies the underscore values back. Save, Refresh
 * and Delete each take a command from DbLogon and run it through SqlHelper. Save and Delete report
 * results in an OperationResponseList, while Refresh and the static Get overloads log failures and
 * return false, null or an empty list. A Seqnum of zero marks an object not yet stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using NLog;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
  public class BTRSamples : AbstractModel
  {
    #region static members

    private static readonly Logger LOG = LogManager.GetLogger(typeof(BTRSamples).FullName);

    public static readonly string TABLE = "BTRSamples";
    public static readonly string CN_Seqnum = "Seqnum";
    public static readonly string CN_ProdSeqNum = "ProdSeqNum";
    public static readonly string CN_Sample = "Sample";
    public static readonly string CN_Xtra = "Xtra";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    
    /// <summary>
    /// Init reads columns by ordinal 0 to 7, so this column order must stay in step with it. The
    /// trailing space lets callers append a WHERE clause directly.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [BTRSamples].[Seqnum],[BTRSamples].[ProdSeqNum],[BTRSamples].[Sample],[BTRSamples].[Xtra],[BTRSamples].[InsertedBy],[BTRSamples].[InsertedDateTime],[BTRSamples].[LastChangedBy],[BTRSamples].[LastChangedDateTime] FROM [dbo].[BTRSamples] WITH(NOLOCK) ";

    #endregion

    #region Init

    /// <summary>
    /// These underscore fields are the snapshot of the last loaded or assigned values. Save diffs
    /// the properties against them, and ResetFromCached restores from them.
    /// </summary>
    private int _seqnum = 0;
    private int _prodSeqNum = 0;
    private string _sample = "";
    private string _xtra = "";
    private string _insertedBy = "";
    private DateTime? _insertedDateTime = null;
    private string _lastChangedBy = "";
    private DateTime? _lastChangedDateTime = null;

    /// <summary>
    /// Both the properties and the snapshot start empty, so Seqnum is 0 and the object counts as an
    /// insert. This is the only constructor that passes true to AddOnInit.
    /// </summary>
    public BTRSamples() : base()
    {
      this.Seqnum = _seqnum = 0;
      this.ProdSeqNum = _prodSeqNum = 0;
      this.Sample = _sample = "";
      this.Xtra = _xtra = "";
      this.InsertedBy = _insertedBy = "";
      this.InsertedDateTime = _insertedDateTime = null;
      this.LastChangedBy = _lastChangedBy = "";
      this.LastChangedDateTime = _lastChangedDateTime = null;
      
      AddOnInit(true);
    }

    /// <summary>
    /// With the default clearPrimaryKey of true, Seqnum stays 0, so saving the copy inserts a new
    /// row. A null source leaves the object as the default constructor built it and skips
    /// AddOnInit(false).
    /// </summary>
    public BTRSamples(BTRSamples btrsamples, bool clearPrimaryKey = true) : this()
    {
      if (btrsamples != null)
      {
        if(clearPrimaryKey == false)
        {
          this.Seqnum = _seqnum = btrsamples.Seqnum;
        }
        this.ProdSeqNum = _prodSeqNum = btrsamples.ProdSeqNum;
        this.Sample = _sample = btrsamples.Sample;
        this.Xtra = _xtra = btrsamples.Xtra;
        this.InsertedBy = _insertedBy = btrsamples.InsertedBy;
        this.InsertedDateTime = _insertedDateTime = btrsamples.InsertedDateTime;
        this.LastChangedBy = _lastChangedBy = btrsamples.LastChangedBy;
        this.LastChangedDateTime = _lastChangedDateTime = btrsamples.LastChangedDateTime;
        
        AddOnInit(false);
      }
    }

    /// <summary>
    /// The reader must already be positioned on a row produced by BASE_QUERY.
    /// </summary>
    internal BTRSamples(SqlDataReader rs) : this()
    {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Sets each property and its snapshot together, so right after a load or Refresh no column
    /// counts as changed. Only the two date columns may be DBNull.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      this.Seqnum = _seqnum = rs.GetInt32(0); // cannot be DBNull per schema
      this.ProdSeqNum = _prodSeqNum = rs.GetInt32(1); // cannot be DBNull per schema
      this.Sample = _sample = Utilities.EvalStringIgnoreTab(rs.GetString(2)); // cannot be DBNull per schema
      this.Xtra = _xtra = Utilities.EvalStringIgnoreTab(rs.GetString(3)); // cannot be DBNull per schema
      this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4)); // cannot be DBNull per schema
      this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5); // null if DBNull
      this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6)); // cannot be DBNull per schema
      this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7); // null if DBNull
    }
    #endregion

    #region merge

    /// <summary>
    /// Copies every column except Seqnum into the properties only, leaving the snapshot untouched.
    /// A following Save therefore sends the merged values as changes. AddOnInit(false) runs even
    /// when the source is null.
    /// </summary>
    public void Merge(BTRSamples btrsamples)
    {
      if (btrsamples != null)
      {
        this.ProdSeqNum = btrsamples.ProdSeqNum;
        this.Sample = btrsamples.Sample;
        this.Xtra = btrsamples.Xtra;
        this.InsertedBy = btrsamples.InsertedBy;
        this.InsertedDateTime = btrsamples.InsertedDateTime;
        this.LastChangedBy = btrsamples.LastChangedBy;
        this.LastChangedDateTime = btrsamples.LastChangedDateTime;
        
      }
      AddOnInit(false);
    }

    #endregion
    

    #region properties

    /// <summary>
    /// Identity key, set only inside the assembly. The value 0 means the row is not stored.
    /// </summary>
    public int Seqnum
    {
      get;
      internal set;
    }

    public int ProdSeqNum
    {
      get;
      set;
    }

    public string Sample
    {
      get;
      set;
    }

    public string Xtra
    {
      get;
      set;
    }

    /// <summary>
    /// No INSERT or UPDATE in this class writes the audit columns. They change only by being read
    /// back through Init.
    /// </summary>
    public string InsertedBy
    {
      get;
      internal set;
    }

    public DateTime? InsertedDateTime
    {
      get;
      internal set;
    }

    public string LastChangedBy
    {
      get;
      internal set;
    }

    public DateTime? LastChangedDateTime
    {
      get;
      internal set;
    }


    /// <summary>
    /// Because zero marks a new object, any row whose identity is 0 would be treated as unsaved.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get
      {
        return (Seqnum != 0);
      }
    }

    public override bool IsInsert
    {
      get { return (!ExistsInDatabase); }
    }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        return Seqnum.ToString();
      }
    }
    
    public override string DefaultFriendlyName
    {
      get
      {
        return BTRSamples.TABLE;
      }
    }
    #endregion

    #region CRUD

    /// <summary>
    /// Chooses UPDATE or INSERT from ExistsInDatabase. In each branch the order is PreSave, then
    /// validation, then SQL, then PostSave. PostSave is skipped when validation reports an error.
    /// Exceptions are logged and added to the response list instead of being thrown.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = null;
      IDataValidator ruleSet = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (this.ExistsInDatabase)
          {
            operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(operationResponseList, skipValidation);
            if (!skipValidation)
            {
              ruleSet = GetDataValidator(); // NOTE: PreSave must be called prior to getting ruleset in case it is modified in PreSave
              operationResponseList.Validation = ruleSet.Validate(ModelOperation.Update);
            }

            if (!operationResponseList.IsError)
            {
              bool firstParam = true;
              bool hasFields = false;
              // firstParam decides whether a comma precedes each assignment. hasFields records
              // whether any column changed at all.
              cmd.CommandText = "UPDATE [dbo].[BTRSamples] SET ";
              // If only Xtra differs from _xtra, the text becomes "UPDATE [dbo].[BTRSamples] SET
              // [Xtra]=@Xtra WHERE [Seqnum]=@Seqnum AND ..." with two parameters.
              if (ProdSeqNum != _prodSeqNum)
              {
                cmd.CommandText += (!firstParam ? "," : "") + "[ProdSeqNum]=@ProdSeqNum";
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", this.ProdSeqNum);
                hasFields = true;
                firstParam = false;
              }
              if (Sample != _sample)
              {
                cmd.CommandText += (!firstParam ? "," : "") + "[Sample]=@Sample";
                // Sample is sent as a fixed-length Char of 15, Xtra as Char of 20, matching the
                // insert below.
                SqlHelper.AddWithValue(cmd, "@Sample", SqlDbType.Char, 15, AbstractBaseModel.EvalSqlString(false, true, this.Sample));
                hasFields = true;
                firstParam = false;
              }
              if (Xtra != _xtra)
              {
                cmd.CommandText += (!firstParam ? "," : "") + "[Xtra]=@Xtra";
                SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, this.Xtra));
                hasFields = true;
                firstParam = false;
              }

              cmd.CommandText += " WHERE [Seqnum]=@Seqnum ";
              SqlHelper.AddWithValue(cmd, "@Seqnum", this.Seqnum);

              // The WHERE clause also matches LastChangedDateTime as last loaded. If the row has
              // changed since then, the UPDATE matches no row. NULL needs IS NULL because "=NULL"
              // never matches in SQL.
              if (!LastChangedDateTime.HasValue)
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
              }

              // When nothing changed, no SQL runs and no result is added, but PostSave below still
              // runs.
              if (hasFields)
              {
                // Passes 1 as the expected number of affected rows.
                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                operationResponseList.AddResult("Save", sqlResponse);
                if(sqlResponse.IsError == false)
                {
                  // Reloads so the snapshot and the audit columns match the stored row before the
                  // next diff.
                  Refresh();
                }
              }
              PostSave(operationResponseList, skipValidation);
            }
          }
          else
          {
            operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(operationResponseList, skipValidation);
            if (!skipValidation)
            {
              ruleSet = GetDataValidator(); // NOTE: PreSave must be called prior to getting ruleset in case it is modified in PreSave
              operationResponseList.Validation = ruleSet.Validate(ModelOperation.Insert);
            }

            if (!operationResponseList.IsError)
            {
              // Only the three editable columns are inserted. Seqnum comes from the identity, and
              // the audit columns are left to the database.
              cmd.CommandText = "INSERT INTO [dbo].[BTRSamples] ([ProdSeqNum],[Sample],[Xtra]) VALUES (@ProdSeqNum,@Sample,@Xtra)";
              SqlHelper.AddWithValue(cmd, "@ProdSeqNum", this.ProdSeqNum);
              SqlHelper.AddWithValue(cmd, "@Sample", SqlDbType.Char, 15, AbstractBaseModel.EvalSqlString(false, true, this.Sample));
              SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, this.Xtra));
              
              SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              operationResponseList.AddResult("Save", sqlResponse);
              if(sqlResponse.IsError == false)
              {
                // The identity must be set before Refresh, because Refresh selects by Seqnum.
                // Refresh's Init then also updates _seqnum.
                this.Seqnum = (int)sqlResponse.Identity;
                Refresh();
              }
              PostSave(operationResponseList, skipValidation);
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        // The failure can happen before either branch creates the list, for example while
        // obtaining the command, so one is built here.
        if (operationResponseList == null)
        {
          operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        operationResponseList.AddResult("Save", e);
      }
      return operationResponseList;
    }

    /// <summary>
    /// Returns false and leaves the object unchanged when no row matches, such as Seqnum 0 or a
    /// deleted row, or when an exception is logged.
    /// </summary>
    public override bool Refresh()
    {
      bool result = false;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
          SqlHelper.AddWithValue(cmd, "@Seqnum", this.Seqnum);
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
    /// A null result means either that no row exists or that the query failed. Callers cannot tell
    /// the two apart.
    /// </summary>
    public static BTRSamples Get(int Seqnum)
    {
      BTRSamples result = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
          SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              result = new BTRSamples(rs);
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
    /// AddSqlInClause appends the key condition after "WHERE ". Ids with no row are simply absent
    /// from the result. Rows follow database order, not the order of the list.
    /// </summary>
    public static List<BTRSamples> Get(List<int> Seqnum)
    {
      List<BTRSamples> results = new List <BTRSamples>();
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[Seqnum]", Seqnum, false, false);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              results.Add(new BTRSamples(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        // Any failure discards the rows read so far and returns an empty list.
        results = new List<BTRSamples>();
      }
      return results;
    }

    
    /// <summary>
    /// Discards unsaved edits by copying the snapshot back, Seqnum included.
    /// </summary>
    public void ResetFromCached()
    {
      this.Seqnum = _seqnum;
      this.ProdSeqNum = _prodSeqNum;
      this.Sample = _sample;
      this.Xtra = _xtra;
      this.InsertedBy = _insertedBy;
      this.InsertedDateTime = _insertedDateTime;
      this.LastChangedBy = _lastChangedBy;
      this.LastChangedDateTime = _lastChangedDateTime;
    }
    
    /// <summary>
    /// Unlike Save, no pre-step runs before validation. PostDelete runs whether or not the SQL
    /// reported an error.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator ruleSet = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            ruleSet = GetDataValidator();
            operationResponseList.Validation = ruleSet.Validate(ModelOperation.Delete);
          }
          if (!operationResponseList.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[BTRSamples] WHERE [Seqnum]=@Seqnum";
            SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            operationResponseList.AddResult("Delete", sqlResponse);
            PostDelete(operationResponseList);
            if (sqlResponse.IsError == false)
            {
              // Only the key and the audit columns are cleared. ProdSeqNum, Sample and Xtra
              // remain, so a later Save inserts them as a new row.
              this.Seqnum = _seqnum = 0;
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
        operationResponseList.AddResult("Delete", e);
      }
      return operationResponseList;
    }
    #endregion

    #region AbstractBaseModel overrides

    /// <summary>
    /// Returns the table name, not the row identity.
    /// </summary>
    public override string ToString()
    {
      return TABLE;
    }

    /// <summary>
    /// Equality uses Seqnum alone, so any two unsaved instances, both with Seqnum 0, compare equal.
    /// GetHashCode uses the same key to stay consistent.
    /// </summary>
    public override bool Equals(object obj)
    {
      return (obj != null && (obj is BTRSamples) && ((BTRSamples)obj).Seqnum == this.Seqnum);
    }

    public override int GetHashCode()
    {
      return this.Seqnum.GetHashCode();
    }
    
    #endregion
  }
}
