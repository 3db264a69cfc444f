/*
 * Maps one row of the dbo.Api_Application table, keyed by an integer SeqNum identity, to an object
 * with ApiLogin and PosEqu integers, a Name string and an Active flag. Each column lives both in a
 * public property and in a private underscore field holding the value last read or written. Save
 * uses the difference between the two to send an UPDATE of only edited columns, guarded by SeqNum
 * and LastChangedDateTime, or an INSERT when SeqNum is 0. After a successful write, Refresh
 * reloads both copies from the row. Get reads one row or a list of rows by key, and Delete removes
 * the row and clears the key.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// Objects compare by SeqNum only. InsertedBy, InsertedDateTime, LastChangedBy and
  /// LastChangedDateTime come only from database reads and are never sent by Save.
  /// </summary>
  public class Api_Application : AbstractModel
  {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(Api_Application).FullName);

    #region Public constants

    //Api_Application Table
    public static readonly string TABLE = "Api_Application";
    /// <summary>
    /// Column names of the table, as they appear in BASE_QUERY and the SQL text built below.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_ApiLogin = "ApiLogin";
    public static readonly string CN_Name = "Name";
    public static readonly string CN_PosEqu = "PosEqu";
    public static readonly string CN_Active = "Active";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    public static readonly int NAME_SIZE = 400;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Here SeqNum is ordinal 0 and LastChangedDateTime ordinal 8, the order Init reads by, so the
    /// column list and Init must change together. The NOLOCK hint reads without shared locks, and
    /// the trailing space lets callers append a WHERE clause.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [Api_Application].[SeqNum],[Api_Application].[ApiLogin],[Api_Application].[Name],[Api_Application].[PosEqu],[Api_Application].[Active],[Api_Application].[InsertedBy],[Api_Application].[InsertedDateTime],[Api_Application].[LastChangedBy],[Api_Application].[LastChangedDateTime] FROM [dbo].[Api_Application] WITH(NOLOCK) ";

    #endregion

    #region Data fields

    /// <summary>
    /// Last values read from or written to the row; Save compares the editable properties against
    /// these, and ResetFromCached restores the properties from them.
    /// </summary>
    private int _seqNum;
    private int _apiLogin;
    private String _name;
    private int _posEqu;
    private Boolean _active;
    private String _insertedBy;
    private DateTime? _insertedDateTime;
    private String _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion

    #region Constructors & initializers

    /// <summary>
    /// SeqNum 0 keeps ExistsInDatabase false until an insert or read assigns a key. ApiLogin and
    /// PosEqu start at 0, Active at false and Name at "". AddOnInit gets true here and false from
    /// the other constructors that chain to this one.
    /// </summary>
    public Api_Application()
    {
      _seqNum = 0;
      SeqNum = 0;
      _apiLogin = 0;
      ApiLogin = 0;
      _name = "";
      Name = "";
      _posEqu = 0;
      PosEqu = 0;
      _active = false;
      Active = false;
      _insertedBy = "";
      InsertedBy = "";
      _insertedDateTime = null;
      InsertedDateTime = null;
      _lastChangedBy = "";
      LastChangedBy = "";
      _lastChangedDateTime = null;
      LastChangedDateTime = null;

      AddOnInit(true);
    }

    //Copy constructor
    public Api_Application(Api_Application api_application, Boolean clearPrimaryKey = true) : this()
    {
      // Leaving clearPrimaryKey true keeps SeqNum 0, so a Save of the copy inserts a new row;
      // false makes the copy update the source's row. Both copies of each value are set, so no
      // edits are pending, and a null source keeps the defaults without the extra AddOnInit call.
      if (api_application != null)
      {
        if ( !clearPrimaryKey )
        {
          SeqNum = _seqNum = api_application.SeqNum;
        }
        //Else leave default
        ApiLogin = _apiLogin = api_application.ApiLogin;
        Name = _name = api_application.Name;
        PosEqu = _posEqu = api_application.PosEqu;
        Active = _active = api_application.Active;
        InsertedBy = _insertedBy = api_application.InsertedBy;
        InsertedDateTime = _insertedDateTime = api_application.InsertedDateTime;
        LastChangedBy = _lastChangedBy = api_application.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = api_application.LastChangedDateTime;

        AddOnInit(false);
      }
    }

    //Creates modal from SqlDataReader.  The Reader should not be closed!
    internal Api_Application(SqlDataReader rs) : this()
    {
      // Uses whichever row the caller has already advanced the reader to; the caller remains
      // responsible for the reader.
      Init(rs);     
      AddOnInit(false);
    }

    /// <summary>
    /// Ordinals follow BASE_QUERY's column order. GetInt32, GetBoolean and GetString throw on a
    /// NULL column value, so only the two timestamps may be NULL in the row.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      SeqNum = _seqNum = rs.GetInt32(0);
      ApiLogin = _apiLogin = rs.GetInt32(1);
      Name = _name = rs.GetString(2).EvalStringIgnoreTab();
      PosEqu = _posEqu = rs.GetInt32(3);
      Active = _active = rs.GetBoolean(4);
      InsertedBy = _insertedBy = rs.GetString(5).EvalStringIgnoreTab();
      InsertedDateTime = _insertedDateTime = rs.GetNullableDate(6);
      LastChangedBy = _lastChangedBy = rs.GetString(7).EvalStringIgnoreTab();
      LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(8);
    }

    /// <summary>
    /// Merge method will set all fields except the primary keys.
    /// </summary>
    public void Merge( Api_Application api_application )
    {
      // Sets properties only, leaving cached fields and SeqNum alone, so a following Save on an
      // existing row sends each merged value that differs from the loaded one. The copied
      // LastChangedDateTime becomes the timestamp Save checks in its WHERE clause.
      // AddOnInit(false) runs even for a null argument.
      if (api_application != null)
      {
        ApiLogin = api_application.ApiLogin;
        Name = api_application.Name;
        PosEqu = api_application.PosEqu;
        Active = api_application.Active;
        InsertedBy = api_application.InsertedBy;
        InsertedDateTime = api_application.InsertedDateTime;
        LastChangedBy = api_application.LastChangedBy;
        LastChangedDateTime = api_application.LastChangedDateTime;
      }

      AddOnInit(false);
    }

    #endregion

    #region Database setters

    /// <summary>
    /// Only code in this assembly can assign the key, as Save does with the new identity.
    /// </summary>
    public int SeqNum { get; internal set; }

    public int ApiLogin { get; set; }

    public String Name { get; set; }

    public int PosEqu { get; set; }

    public Boolean Active { get; set; }

    public String InsertedBy { get; internal set; }

    public DateTime? InsertedDateTime { get; internal set; }

    public String LastChangedBy { get; internal set; }

    public DateTime? LastChangedDateTime { get; internal set; }

    #endregion

    #region Auxiliary methods

    /// <summary>
    /// Nonzero only after a read or a successful insert; a successful Delete returns it to 0.
    /// </summary>
    public override Boolean ExistsInDatabase
    {
      get
      {
        return SeqNum != 0;
      }
    }

    public override Boolean IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    public override String DefaultFriendlyIdentity
    {
      get
      {
        return SeqNum.ToString();
      }
    }

    public override String DefaultFriendlyName
    {
      get
      {
        return TABLE;
      }
    }

    #endregion

    /// <summary>
    /// Internally called method to save ANY changes to the database. 
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      // Remains null until a branch creates it, so the catch block checks for that before adding
      // the exception.
      OperationResponseList response = null;
      IDataValidator validator = null;

      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Both branches run PreSave and then, unless skipped, validation for the matching
          // operation; if the response then reports an error, no SQL runs and PostSave is skipped.
          if (ExistsInDatabase)
          {
            response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(response, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              response.Validation = validator.Validate(ModelOperation.Update);
            }

            if (!response.IsError)
            {
              // Example: with only Active changed from false to true on a row whose
              // LastChangedDateTime is null, the text becomes "UPDATE [dbo].[Api_Application] SET
              // [Active]=@Active WHERE [SeqNum]=@SeqNum AND [LastChangedDateTime] IS NULL".
              bool firstElement = true;
              bool anyUpdate = false;

              //Update api application
              cmd.CommandText = "UPDATE [dbo].[Api_Application] SET ";
              
              //ApiLogin
              if (ApiLogin != _apiLogin)
              {
                cmd.CommandText += (firstElement ? "" : ",") + "[ApiLogin]=@ApiLogin";
                // The integer and Boolean columns use the untyped AddWithValue overload, while
                // Name gets an explicit VarChar type and NAME_SIZE length.
                SqlHelper.AddWithValue(cmd, "@ApiLogin", ApiLogin);
                anyUpdate = true;
                firstElement = false;
              }
              //Name
              if (Name != _name)
              {
                cmd.CommandText += (firstElement ? "" : ",") + "[Name]=@Name";
                SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
                anyUpdate = true;
                firstElement = false;
              }
              //PosEqu
              if (PosEqu != _posEqu)
              {
                cmd.CommandText += (firstElement ? "" : ",") + "[PosEqu]=@PosEqu";
                SqlHelper.AddWithValue(cmd, "@PosEqu", PosEqu);
                anyUpdate = true;
                firstElement = false;
              }
              //Active
              if (Active != _active)
              {
                cmd.CommandText += (firstElement ? "" : ",") + "[Active]=@Active";
                SqlHelper.AddWithValue(cmd, "@Active", Active);
                anyUpdate = true;
                firstElement = false;
              }
              // Appended even when no column changed; in that case the command is built but never
              // executed.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

              // Makes the update match only while the row's LastChangedDateTime still equals the
              // one this object holds. IS NULL covers a missing timestamp because "= NULL" never
              // matches in SQL. A concurrent change leaves the WHERE clause matching no row.
              if (!LastChangedDateTime.HasValue)
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // With no differing column, nothing is sent and nothing is refreshed, but PostSave
              // still runs.
              if (anyUpdate)
              {
                SqlResponse sqlresponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                response.AddResult("Save", sqlresponse);

                // Refresh overwrites properties and cached fields from the row, clearing the
                // pending differences and picking up the row's current timestamp for the next
                // update.
                if (!sqlresponse.IsError)
                {
                  //Update completed, sync up
                  Refresh();
                }
              }

              //No changes - doesn't really matter.

              PostSave(response, skipValidation);
            }
          }
          else
          {
            response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(response, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              response.Validation = validator.Validate(ModelOperation.Insert);
            }

            if (!response.IsError)
            {
              //Add the api application
              cmd.CommandText = "INSERT INTO [dbo].[Api_Application] ([ApiLogin],[Name],[PosEqu],[Active]) VALUES (@ApiLogin,@Name,@PosEqu,@Active)";

              // SeqNum and the audit columns are not part of this INSERT; SeqNum is taken from the
              // identity reported by ExecuteInsertWithIdentityWithErrorReporting.
              SqlHelper.AddWithValue(cmd, "@ApiLogin", ApiLogin);
              SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
              SqlHelper.AddWithValue(cmd, "@PosEqu", PosEqu);
              SqlHelper.AddWithValue(cmd, "@Active", Active);
              SqlResponse sqlresponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              response.AddResult("Save", sqlresponse);

              // SeqNum is assigned before Refresh because Refresh looks the row up by it. On
              // failure SeqNum stays 0 and the object still counts as unsaved.
              if (!sqlresponse.IsError)
              {
                //Update the seq# with the value that was created
                SeqNum = sqlresponse.Identity;
                //Refresh to populate the LastChangedDateTime
                Refresh();
              }

              PostSave(response, skipValidation);
            }
          }
        }
      }
      catch (Exception e)
      {
        // Exceptions are logged and stored in the response, never rethrown; callers learn of
        // failure only from the returned list.
        LOG.Error(e);
        // If the exception is thrown before response is created, it is created here.
        response = response ?? new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        response.AddResult("Save", e);
      }

      return response;
    }

    /// <summary>
    /// Refreshes all data fields with what is in the database.  Returns false if save was not performed or does not exist in the database.
    /// </summary>
    public override Boolean Refresh()
    {
      // False when no row has this SeqNum or when the query throws; with no row, every field keeps
      // its previous value.
      Boolean success = false;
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
              success = true;
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        success = false;
      }
      
      return success;
    }

    /// <summary>
    /// Null for both a missing row and a failed query.
    /// </summary>
    public static Api_Application Get( int SeqNum )
    {
      Api_Application api_application = null;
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
              api_application = new Api_Application(rs);
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        api_application = null;
      }

      return api_application;
    }

    /// <summary>
    /// The IN condition on [SeqNum] built by AddSqlInClause follows the "WHERE " already present.
    /// Rows arrive in server order with no ORDER BY, missing keys yield no entry, and an exception
    /// replaces any partial result with an empty list.
    /// </summary>
    public static List<Api_Application> Get(List<int> SeqNum)
    {
      List<Api_Application> api_applications = new List<Api_Application>();
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              api_applications.Add(new Api_Application(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        api_applications = new List<Api_Application>();
      }

      return api_applications;

    }

    /// <summary>
    /// Undoes edits since the last load or save by restoring every property, key and audit values
    /// included, from its cached field.
    /// </summary>
    public void ResetFromCached()
    {
      SeqNum = _seqNum;
      ApiLogin = _apiLogin;
      Name = _name;
      PosEqu = _posEqu;
      Active = _active;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    public override OperationResponseList Delete(Boolean skipValidation = false)
    {
      // Created before the try block so the catch block always has a response to add to.
      OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            validator = GetDataValidator();
            response.Validation = validator.Validate(ModelOperation.Delete);
          }

          if (!response.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[Api_Application] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

            SqlResponse sqlresponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            response.AddResult("Delete", sqlresponse);

            // Runs for a failed delete as well, and before the key is cleared, so it still sees
            // the old SeqNum.
            PostDelete(response);

            // After a successful delete only the key and audit values are reset; ApiLogin, Name,
            // PosEqu and Active stay, so a later Save would insert them as a new row.
            if (!sqlresponse.IsError)
            {
              _seqNum = 0;
              SeqNum = 0;
              _insertedBy = "";
              InsertedBy = "";
              _insertedDateTime = null;
              InsertedDateTime = null;
              _lastChangedBy = "";
              LastChangedBy = "";
              _lastChangedDateTime = null;
              LastChangedDateTime = null;
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        response.AddResult("Delete", e);
      }

      return response;
    }

    /// <summary>
    /// Returns the fixed table name, not any column value.
    /// </summary>
    public override String ToString()
    {
      return "Api_Application";
    }

    public override Boolean Equals(Object obj)
    {
      // Compares SeqNum only, so all unsaved instances (SeqNum 0) are equal to each other
      // regardless of their other values.
      return obj != null && obj is Api_Application && ((Api_Application)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      // Consistent with Equals, but since the key changes on insert and delete, so does the hash
      // code.
      return SeqNum.GetHashCode();
    }
  }
}
