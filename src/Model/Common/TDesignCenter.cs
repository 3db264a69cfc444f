/*
 * Maps rows of the dbo.TDesignCenter table to objects and writes changes back. Each column has a
 * public property and a private field holding the value last loaded or saved; the constructors and
 * Init fill both. Save compares the two to build an UPDATE of only the changed columns, or runs an
 * INSERT when DesignCenterID is zero, and after a successful write Refresh reloads the row through
 * BASE_QUERY and Init so both sets agree again. The static Get overloads read one or many rows,
 * and Delete removes the row and clears the key and audit values.
 */
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using static Zenlavo.Utility.Utilities;
using static Zenlavo.Utility.SqlHelper;

namespace Zenlavo.Model.Common
{
  public class TDesignCenter: AbstractModel
  {
    /// <summary>
    /// Private fields cache the values as last read or written. Save treats a property that differs
    /// from its field as changed, and ResetFromCached copies them back.
    /// </summary>
    private int _designCenterID;
    private string _designCenter;
    private bool _current;
    private bool _count;
    private bool _offsiteDC;
    private string _offsiteDCName;
    private string _unusedString;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// Properties and cached fields start equal, so nothing counts as changed. DesignCenterID is 0,
    /// which makes ExistsInDatabase false, so a first Save inserts.
    /// </summary>
    public TDesignCenter()
    {
      DesignCenterID = _designCenterID = 0;
      DesignCenter = _designCenter = "";
      Current = _current = false;
      Count = _count = false;
      OffsiteDC = _offsiteDC = false;
      OffsiteDCName = _offsiteDCName = "";
      UnusedString = _unusedString = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }

    /// <summary>
    /// With the default clearPrimaryKey of true the ID stays 0, so saving the copy inserts a new
    /// row. The cached fields are copied too, so an update compares against the source's loaded
    /// values. A null source leaves the defaults and skips AddOnInit(false).
    /// </summary>
    public TDesignCenter(TDesignCenter tdesigncenter, bool clearPrimaryKey = true): this()
    {
      if (tdesigncenter != null)
      {
        if (!clearPrimaryKey)
        {
          DesignCenterID = _designCenterID = tdesigncenter.DesignCenterID;
        }
        DesignCenter = _designCenter = tdesigncenter.DesignCenter;
        Current = _current = tdesigncenter.Current;
        Count = _count = tdesigncenter.Count;
        OffsiteDC = _offsiteDC = tdesigncenter.OffsiteDC;
        OffsiteDCName = _offsiteDCName = tdesigncenter.OffsiteDCName;
        UnusedString = _unusedString = tdesigncenter.UnusedString;
        InsertedBy = _insertedBy = tdesigncenter.InsertedBy;
        InsertedDateTime = _insertedDateTime = tdesigncenter.InsertedDateTime;
        LastChangedBy = _lastChangedBy = tdesigncenter.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = tdesigncenter.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// The reader must already be on a row whose columns follow BASE_QUERY's order.
    /// </summary>
    internal TDesignCenter(SqlDataReader rs): this()
    {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Reads by ordinal, 0 for DesignCenterID through 10 for LastChangedDateTime, so the column
    /// order in BASE_QUERY must not change. The three flags are read with GetByte, so those columns
    /// must come back as single bytes. GetString throws on a NULL value, so the string columns need
    /// values. Setting both property and field marks the object as unchanged.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      DesignCenterID = _designCenterID = rs.GetInt32(0);
      DesignCenter = _designCenter = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      Current = _current = Utilities.ConvertType<bool>(rs.GetByte(2), false);
      Count = _count = Utilities.ConvertType<bool>(rs.GetByte(3), false);
      OffsiteDC = _offsiteDC = Utilities.ConvertType<bool>(rs.GetByte(4), false);
      OffsiteDCName = _offsiteDCName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
    }

    /// <summary>
    /// Copies into the properties only, not the cached fields or the ID, so the merged values show
    /// up as changes on the next Save. LastChangedDateTime is copied too, and Save puts it in the
    /// update's WHERE clause, so merging it changes which row stamp the update matches.
    /// AddOnInit(false) runs even for a null argument.
    /// </summary>
    public void Merge(TDesignCenter tdesigncenter)
    {
      if (tdesigncenter != null)
      {
        DesignCenter = tdesigncenter.DesignCenter;
        Current = tdesigncenter.Current;
        Count = tdesigncenter.Count;
        OffsiteDC = tdesigncenter.OffsiteDC;
        OffsiteDCName = tdesigncenter.OffsiteDCName;
        UnusedString = tdesigncenter.UnusedString;
        InsertedBy = tdesigncenter.InsertedBy;
        InsertedDateTime = tdesigncenter.InsertedDateTime;
        LastChangedBy = tdesigncenter.LastChangedBy;
        LastChangedDateTime = tdesigncenter.LastChangedDateTime;
      }

      AddOnInit(false);
    }

    //DesignCenterID
    public int DesignCenterID { get; internal set; }

    //DesignCenter
    public string DesignCenter { get; set; }

    //Current
    public bool Current { get; set; }

    //Count
    public bool Count { get; set; }

    //OffsiteDC
    public bool OffsiteDC { get; set; }

    //OffsiteDCName
    public string OffsiteDCName { get; set; }

    //UnusedString
    public string UnusedString { get; set; }

    //InsertedBy
    public string InsertedBy { get; internal set; }

    //InsertedDateTime
    public DateTime? InsertedDateTime { get; internal set; }

    //LastChangedBy
    public string LastChangedBy { get; internal set; }

    //LastChangedDateTime
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// Zero is the only value taken to mean not yet saved, so Save, Refresh and Delete all depend
    /// on the ID staying 0 until an insert succeeds.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get { return (DesignCenterID != 0); }
    }

    public override bool IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        return DesignCenterID.ToString();
      }
    }

    public override string DefaultFriendlyName
    {
      get
      {
        return TABLE;
      }
    }

    /// <summary>
    /// Errors, from validation or the database, come back in the returned list rather than as
    /// exceptions. PreSave runs before validation, and PostSave only when there is no error up to
    /// then.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList opList = null;
      IDataValidator dataValidator = null;

      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          if (ExistsInDatabase)
          {
            opList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(opList, skipValidation);

            if (!skipValidation)
            {
              dataValidator = GetDataValidator();
              opList.Validation = dataValidator.Validate(ModelOperation.Update);
            }

            // IsError includes the validation result set just above, so a failed validation skips
            // the write and PostSave.
            if (!opList.IsError)
            {
              bool first = true;
              bool didUpdate = false;

              // The first flag decides whether a comma goes before each assignment. If only
              // Current and Count changed, the text becomes "UPDATE [dbo].[TDesignCenter] SET
              // [Current]=@Current,[Count]=@Count" before the WHERE clause.
              cmd.CommandText = "UPDATE [dbo].[TDesignCenter] SET ";
              if (DesignCenter != _designCenter)
              {
                cmd.CommandText += (first ? "" : ",") + "[DesignCenter]=@DesignCenter";
                // Strings are sent as VarChar with the 50-character size constants, after passing
                // through EvalSqlString.
                SqlHelper.AddWithValue(cmd, "@DesignCenter", SqlDbType.VarChar, DESIGNCENTER_SIZE, EvalSqlString(false, true, DesignCenter));
                didUpdate = true;
                first = false;
              }

              if (Current != _current)
              {
                cmd.CommandText += (first ? "" : ",") + "[Current]=@Current";
                SqlHelper.AddWithValue(cmd, "@Current", Current);
                didUpdate = true;
                first = false;
              }

              if (Count != _count)
              {
                cmd.CommandText += (first ? "" : ",") + "[Count]=@Count";
                SqlHelper.AddWithValue(cmd, "@Count", Count);
                didUpdate = true;
                first = false;
              }

              if (OffsiteDC != _offsiteDC)
              {
                cmd.CommandText += (first ? "" : ",") + "[OffsiteDC]=@OffsiteDC";
                SqlHelper.AddWithValue(cmd, "@OffsiteDC", OffsiteDC);
                didUpdate = true;
                first = false;
              }

              if (OffsiteDCName != _offsiteDCName)
              {
                cmd.CommandText += (first ? "" : ",") + "[OffsiteDCName]=@OffsiteDCName";
                SqlHelper.AddWithValue(cmd, "@OffsiteDCName", SqlDbType.VarChar, OFFSITEDCNAME_SIZE, EvalSqlString(false, true, OffsiteDCName));
                didUpdate = true;
                first = false;
              }

              if (UnusedString != _unusedString)
              {
                cmd.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString";
                // UnusedString goes out as Char of length 1, unlike the other text columns.
                SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
                didUpdate = true;
                first = false;
              }

              // The WHERE clause is added even when no column changed, but the command only runs
              // when didUpdate is true.
              cmd.CommandText += " WHERE [DesignCenterID]=@DesignCenterID ";
              SqlHelper.AddWithValue(cmd, "@DesignCenterID", DesignCenterID);

              // A missing stamp needs IS NULL, since a comparison with NULL never matches in SQL.
              // With a stamp, the row is only updated if its stored value still equals the one
              // this object holds.
              if (!LastChangedDateTime.HasValue)
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // When no property changed, no statement runs and no Save result is added, but
              // PostSave still runs.
              if (didUpdate)
              {
                var updateResult = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                opList.AddResult("Save", updateResult);

                if (!updateResult.IsError)
                {
                  // Reloading sets the cached fields to the stored values, so a second Save right
                  // after finds nothing changed. Its return value is ignored.
                  Refresh();
                }
              }

              PostSave(opList, skipValidation);
            }
          }
          else
          {
            opList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(opList, skipValidation);

            if (!skipValidation)
            {
              dataValidator = GetDataValidator();
              opList.Validation = dataValidator.Validate(ModelOperation.Insert);
            }

            if (!opList.IsError)
            {
              // Only the six data columns are written, so the identity and the audit columns are
              // left to the database.
              cmd.CommandText = "INSERT INTO [dbo].[TDesignCenter] ([DesignCenter],[Current],[Count],[OffsiteDC],[OffsiteDCName],[UnusedString]) VALUES (@DesignCenter,@Current,@Count,@OffsiteDC,@OffsiteDCName,@UnusedString)";
              SqlHelper.AddWithValue(cmd, "@DesignCenter", SqlDbType.VarChar, DESIGNCENTER_SIZE, EvalSqlString(false, true, DesignCenter));
              SqlHelper.AddWithValue(cmd, "@Current", Current);
              SqlHelper.AddWithValue(cmd, "@Count", Count);
              SqlHelper.AddWithValue(cmd, "@OffsiteDC", OffsiteDC);
              SqlHelper.AddWithValue(cmd, "@OffsiteDCName", SqlDbType.VarChar, OFFSITEDCNAME_SIZE, EvalSqlString(false, true, OffsiteDCName));
              SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));

              var insertResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              opList.AddResult("Save", insertResult);

              if (!insertResult.IsError)
              {
                // The new identity must be set before Refresh, which selects by DesignCenterID.
                DesignCenterID = insertResult.Identity;
                Refresh();
              }

              PostSave(opList, skipValidation);
            }
          }
        }
      }
      catch (Exception exc)
      {
        // If the exception came before opList was built, one is made here so the caller still gets
        // a list holding the exception.
        LOG.Error(exc);
        if (opList == null)
          opList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        opList.AddResult("Save", exc);
      }

      return opList;
    }

    /// <summary>
    /// Returns false when no row has the current ID or a query fails. In both cases the properties
    /// keep their values.
    /// </summary>
    public override bool Refresh()
    {
      bool result = false;

      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY;
          cmd.CommandText += "WHERE [DesignCenterID]=@DesignCenterID";
          SqlHelper.AddWithValue(cmd, "@DesignCenterID", DesignCenterID);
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
      catch (Exception exc)
      {
        LOG.Error(exc);
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Returns null both when no row has the ID and when the query throws. The error is only
    /// logged.
    /// </summary>
    public static TDesignCenter Get(int DesignCenterID)
    {
      TDesignCenter TDesignCenterObject = null;

      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY;
          cmd.CommandText += "WHERE [DesignCenterID]=@DesignCenterID";
          SqlHelper.AddWithValue(cmd, "@DesignCenterID", DesignCenterID);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              TDesignCenterObject = new TDesignCenter(rs);
            }
          }
        }
      }
      catch (Exception exc)
      {
        LOG.Error(exc);
        TDesignCenterObject = null;
      }

      return TDesignCenterObject;
    }

    /// <summary>
    /// IDs with no row are simply missing from the result, and with no ORDER BY the rows come back
    /// in no set order. On any error the list is replaced by an empty one, dropping rows already
    /// read.
    /// </summary>
    public static List<TDesignCenter> Get(List<int> DesignCenterID)
    {
      List<TDesignCenter> returnList = new List<TDesignCenter>();

      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY;
          cmd.CommandText += "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[DesignCenterID]", DesignCenterID, false, false);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              returnList.Add(new TDesignCenter(rs));
            }
          }
        }
      }
      catch (Exception exc)
      {
        LOG.Error(exc);
        returnList = new List<TDesignCenter>();
      }

      return returnList;
    }

    /// <summary>
    /// Discards unsaved edits, including a changed DesignCenterID, by copying every cached field
    /// back into its property.
    /// </summary>
    public void ResetFromCached()
    {
      DesignCenterID = _designCenterID;
      DesignCenter = _designCenter;
      Current = _current;
      Count = _count;
      OffsiteDC = _offsiteDC;
      OffsiteDCName = _offsiteDCName;
      UnusedString = _unusedString;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Unlike Save, no PreSave hook runs. PostDelete runs after the delete whether or not it
    /// reported an error.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList opList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator dataValidator = null;

      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            dataValidator = GetDataValidator();
            opList.Validation = dataValidator.Validate(ModelOperation.Delete);
          }

          if (!opList.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[TDesignCenter] WHERE [DesignCenterID]=@DesignCenterID";

            SqlHelper.AddWithValue(cmd, "@DesignCenterID", DesignCenterID);
            var result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            opList.AddResult("Delete", result);

            PostDelete(opList);

            // After a successful delete the ID is 0 again, so a later Save inserts the remaining
            // data values as a new row.
            if (!result.IsError)
            {
              DesignCenterID = _designCenterID = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;
            }
          }
        }
      }
      catch (Exception exc)
      {
        LOG.Error(exc);
        opList.AddResult("Delete", exc);
      }

      return opList;
    }

    public override string ToString()
    {
      return "TDesignCenter";
    }

    /// <summary>
    /// Equality uses only the ID, so two unsaved objects, both with ID 0, are equal even when their
    /// other values differ.
    /// </summary>
    public override bool Equals(object obj)
    {
      return (((obj != null) && (obj is TDesignCenter)) ? (((TDesignCenter)obj).DesignCenterID == DesignCenterID) : false);
    }

    /// <summary>
    /// Hashes the same ID that Equals compares, so equal objects get equal hash codes.
    /// </summary>
    public override int GetHashCode()
    {
      return DesignCenterID.GetHashCode();
    }
    
    /// <summary>
    /// TABLE and the CN_ constants name the table and its columns. The size constants give the text
    /// lengths used for parameters in Save.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(TDesignCenter).FullName);
    public static readonly string TABLE = "TDesignCenter";
    public static readonly string CN_DesignCenterID = "DesignCenterID";
    public static readonly string CN_DesignCenter = "DesignCenter";
    public static readonly string CN_Current = "Current";
    public static readonly string CN_Count = "Count";
    public static readonly string CN_OffsiteDC = "OffsiteDC";
    public static readonly string CN_OffsiteDCName = "OffsiteDCName";
    public static readonly string CN_UnusedString = "UnusedString";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    public static readonly int DESIGNCENTER_SIZE = 50;
    public static readonly int OFFSITEDCNAME_SIZE = 50;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// The column order here fixes the ordinals Init reads. The text ends with a space so callers
    /// can add a WHERE clause directly. WITH(NOLOCK) lets reads see rows that other transactions
    /// have not yet committed.
    /// </summary>
    internal static string BASE_QUERY =
      "SELECT "
        + "[TDesignCenter].[DesignCenterID],"
        + "[TDesignCenter].[DesignCenter],"
        + "[TDesignCenter].[Current],"
        + "[TDesignCenter].[Count],"
        + "[TDesignCenter].[OffsiteDC],"
        + "[TDesignCenter].[OffsiteDCName],"
        + "[TDesignCenter].[UnusedString],"
        + "[TDesignCenter].[InsertedBy],"
        + "[TDesignCenter].[InsertedDateTime],"
        + "[TDesignCenter].[LastChangedBy],"
        + "[TDesignCenter].[LastChangedDateTime] "
      + "FROM [dbo].[TDesignCenter] WITH(NOLOCK) ";
  }
}
