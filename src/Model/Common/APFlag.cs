/*
 * Maps one row of the dbo.APFlag table to an object and reads, inserts, updates and deletes that
 * row through SqlCommand objects from DbLogon. Each column is held twice: a public property that
 * callers edit and a private underscore field that keeps the value last read from or written to
 * the row. The constructors and Init set both copies, so a new object has no pending edits. Save
 * compares property against field to build an UPDATE of only the edited columns, guarded by SeqNum
 * and LastChangedDateTime, and then Refresh reloads both copies. A SeqNum of 0 marks an object
 * with no row yet, which makes Save insert instead.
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
  /// Identity and equality rest on SeqNum alone. The audit properties InsertedBy, InsertedDateTime,
  /// LastChangedBy and LastChangedDateTime have internal setters, are filled from database reads,
  /// and are never written by Save.
  /// </summary>
  public class APFlag : AbstractModel
  {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(APFlag).FullName);

    #region Public constants

    //APFlag Table
    public static readonly string TABLE = "APFlag";
    /// <summary>
    /// Column names of the table, spelled as in the bracketed names of BASE_QUERY and the SQL text
    /// built in Save and Delete.
    /// </summary>
    public static readonly string CN_Supplier = "Supplier";
    public static readonly string CN_INVOICE = "INVOICE";
    public static readonly string CN_DUMMY = "DUMMY";
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_Due_Date = "Due_Date";
    public static readonly string CN_Inv_Date = "Inv_Date";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    public static readonly int SUPPLIER_SIZE = 80;
    public static readonly int INVOICE_SIZE = 22;
    public static readonly int DUE_DATE_SIZE = 8;
    public static readonly int INV_DATE_SIZE = 8;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Lists the ten columns in the order Init reads them by ordinal (Supplier is 0, SeqNum is 3,
    /// LastChangedDateTime is 9), so reordering or adding a column here needs a matching change in
    /// Init. WITH(NOLOCK) reads without shared locks, so a row may be seen while another
    /// transaction is changing it. The trailing space lets callers append a WHERE clause directly.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [APFlag].[Supplier],[APFlag].[INVOICE],[APFlag].[DUMMY],[APFlag].[SeqNum],[APFlag].[Due_Date],[APFlag].[Inv_Date],[APFlag].[InsertedBy],[APFlag].[InsertedDateTime],[APFlag].[LastChangedBy],[APFlag].[LastChangedDateTime] FROM [dbo].[APFlag] WITH(NOLOCK) ";

    #endregion

    #region Data fields

    /// <summary>
    /// Cached copies of the last values read from or written to the row. Save's update branch
    /// compares each editable property with its field here to choose the SET columns, and
    /// ResetFromCached copies these back into the properties.
    /// </summary>
    private String _supplier;
    private String _iNVOICE;
    private String _dUMMY;
    private int _seqNum;
    private Date _due_Date;
    private Date _inv_Date;
    private String _insertedBy;
    private DateTime? _insertedDateTime;
    private String _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion

    #region Constructors & initializers

    /// <summary>
    /// Starts every instance with SeqNum 0, so ExistsInDatabase is false until an insert or a read
    /// fills it. Strings start as "" except DUMMY, which starts null like the two dates. Only this
    /// constructor calls AddOnInit with true; the others chain here and then call it again with
    /// false.
    /// </summary>
    public APFlag()
    {
      _supplier = "";
      Supplier = "";
      _iNVOICE = "";
      INVOICE = "";
      _dUMMY = null;
      DUMMY = null;
      _seqNum = 0;
      SeqNum = 0;
      _due_Date = null;
      Due_Date = null;
      _inv_Date = null;
      Inv_Date = null;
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
    public APFlag(APFlag apflag, bool clearPrimaryKey = true) : this()
    {
      // With clearPrimaryKey left true the copy keeps SeqNum 0, so saving it inserts a new row
      // instead of updating the source's row; passing false makes the copy address the same row.
      // Property and cached field are both set, so the copy starts with no pending edits. A null
      // source keeps the defaults and skips the second AddOnInit call.
      if (apflag != null)
      {
        Supplier = _supplier = apflag.Supplier;
        INVOICE = _iNVOICE = apflag.INVOICE;
        DUMMY = _dUMMY = apflag.DUMMY;
        if ( !clearPrimaryKey )
        {
          SeqNum = _seqNum = apflag.SeqNum;
        }
        //Else leave default
        Due_Date = _due_Date = apflag.Due_Date;
        Inv_Date = _inv_Date = apflag.Inv_Date;
        InsertedBy = _insertedBy = apflag.InsertedBy;
        InsertedDateTime = _insertedDateTime = apflag.InsertedDateTime;
        LastChangedBy = _lastChangedBy = apflag.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = apflag.LastChangedDateTime;

        AddOnInit(false);
      }
    }

    //Creates modal from SqlDataReader.  The Reader should not be closed!
    internal APFlag(SqlDataReader rs) : this()
    {
      // Reads the reader's current row, so the caller must already have called Read and keeps
      // ownership of the reader.
      Init(rs);     
      AddOnInit(false);
    }

    /// <summary>
    /// Fills both copies of each column by ordinal, which must follow BASE_QUERY's column order.
    /// Supplier, INVOICE, InsertedBy and LastChangedBy use GetString, which throws on a NULL column
    /// value, while DUMMY and the two timestamps go through nullable readers. Due_Date and Inv_Date
    /// are parsed from string columns by Date.DateFromString.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      Supplier = _supplier = rs.GetString(0).EvalStringIgnoreTab();
      INVOICE = _iNVOICE = rs.GetString(1).EvalStringIgnoreTab();
      DUMMY = _dUMMY = rs.GetNullableString(2);
      SeqNum = _seqNum = rs.GetInt32(3);
      Due_Date = _due_Date = Date.DateFromString(rs.GetString(4));
      Inv_Date = _inv_Date = Date.DateFromString(rs.GetString(5));
      InsertedBy = _insertedBy = rs.GetString(6).EvalStringIgnoreTab();
      InsertedDateTime = _insertedDateTime = rs.GetNullableDate(7);
      LastChangedBy = _lastChangedBy = rs.GetString(8).EvalStringIgnoreTab();
      LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(9);
    }

    /// <summary>
    /// Merge method will set all fields except the primary keys.
    /// </summary>
    public void Merge( APFlag apflag )
    {
      // Only properties change, not cached fields, so a later Save on an existing row sends every
      // merged value that differs from what was last loaded. LastChangedDateTime is copied too,
      // and Save uses it in its WHERE clause, so the update matches only if the row still carries
      // the merged object's timestamp. AddOnInit(false) runs even when the argument is null.
      if (apflag != null)
      {
        Supplier = apflag.Supplier;
        INVOICE = apflag.INVOICE;
        DUMMY = apflag.DUMMY;
        Due_Date = apflag.Due_Date;
        Inv_Date = apflag.Inv_Date;
        InsertedBy = apflag.InsertedBy;
        InsertedDateTime = apflag.InsertedDateTime;
        LastChangedBy = apflag.LastChangedBy;
        LastChangedDateTime = apflag.LastChangedDateTime;
      }

      AddOnInit(false);
    }

    #endregion

    #region Database setters

    public String Supplier { get; set; }

    public String INVOICE { get; set; }

    public String DUMMY { get; set; }

    /// <summary>
    /// The internal setter keeps key assignment inside this assembly, as Save does with the
    /// identity after an insert.
    /// </summary>
    public int SeqNum { get; internal set; }

    public Date Due_Date { get; set; }

    public Date Inv_Date { get; set; }

    public String InsertedBy { get; internal set; }

    public DateTime? InsertedDateTime { get; internal set; }

    public String LastChangedBy { get; internal set; }

    public DateTime? LastChangedDateTime { get; internal set; }

    #endregion

    #region Auxiliary methods

    /// <summary>
    /// After a successful insert SeqNum holds the identity value; a successful Delete sets it back
    /// to 0.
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
      // Stays null until the update or insert branch creates it, which is why the catch block may
      // have to create one.
      OperationResponseList response = null;
      IDataValidator validator = null;

      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // PreSave runs before validation in both branches. When the response reports an error
          // after validation, no SQL is sent and PostSave is not called.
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
              // firstElement decides whether a comma goes before each assignment, and anyUpdate
              // records whether any column differs from its cached value. Example: with only
              // INVOICE and Due_Date edited and a timestamp held, the text becomes "UPDATE
              // [dbo].[APFlag] SET [INVOICE]=@INVOICE,[Due_Date]=@Due_Date WHERE [SeqNum]=@SeqNum
              // AND [LastChangedDateTime]=@LastChangedDateTime".
              bool firstElement = true;
              bool anyUpdate = false;

              //Update APFlag
              cmd.CommandText = "UPDATE [dbo].[APFlag] SET ";

              //Supplier
              if (Supplier != _supplier)
              {
                cmd.CommandText += (firstElement ? "" : ",") + "[Supplier]=@Supplier";
                SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                anyUpdate = true;
                firstElement = false;
              }
              //INVOICE
              if (INVOICE != _iNVOICE)
              {
                cmd.CommandText += (firstElement ? "" : ",") + "[INVOICE]=@INVOICE";
                SqlHelper.AddWithValue(cmd, "@INVOICE", SqlDbType.VarChar, INVOICE_SIZE, EvalSqlString(false, true, INVOICE));
                anyUpdate = true;
                firstElement = false;
              }
              //DUMMY
              if (DUMMY != _dUMMY)
              {
                cmd.CommandText += (firstElement ? "" : ",") + "[DUMMY]=@DUMMY";
                SqlHelper.AddWithValue(cmd, "@DUMMY", SqlDbType.Char, 20, EvalSqlString(true, true, DUMMY));
                anyUpdate = true;
                firstElement = false;
              }
              //Due_Date
              if (Due_Date != _due_Date)
              {
                // Dates are compared with != on the Date type, so what counts as a change depends
                // on how Date defines that operator.
                cmd.CommandText += (firstElement ? "" : ",") + "[Due_Date]=@Due_Date";
                SqlHelper.AddWithValue(cmd, "@Due_Date", Due_Date);
                anyUpdate = true;
                firstElement = false;
              }
              //Inv_Date
              if (Inv_Date != _inv_Date)
              {
                cmd.CommandText += (firstElement ? "" : ",") + "[Inv_Date]=@Inv_Date";
                SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
                anyUpdate = true;
                firstElement = false;
              }
              // The key and timestamp conditions are appended even when no column changed; the
              // command then simply is not executed.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

              // The row is updated only if its LastChangedDateTime still equals the value this
              // object last loaded; IS NULL is used when none is held, because "= NULL" never
              // matches in SQL. If another writer changed the row in between, no row matches the
              // WHERE clause.
              if (!LastChangedDateTime.HasValue)
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // When nothing differs, no statement is sent and Refresh is skipped, yet PostSave
              // still runs with a response holding no Save result.
              if (anyUpdate)
              {
                SqlResponse sqlresponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                response.AddResult("Save", sqlresponse);

                // Refresh reloads every property and cached field from the row, so the next update
                // compares against the stored values and uses the row's current
                // LastChangedDateTime.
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
              //Add the APFlag
              cmd.CommandText = "INSERT INTO [dbo].[APFlag] ([Supplier],[INVOICE],[DUMMY],[Due_Date],[Inv_Date]) VALUES (@Supplier,@INVOICE,@DUMMY,@Due_Date,@Inv_Date)";

              // Only the five editable non-key columns are inserted. SeqNum comes back as the
              // identity from ExecuteInsertWithIdentityWithErrorReporting, and the audit columns
              // are not supplied by this statement.
              SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
              SqlHelper.AddWithValue(cmd, "@INVOICE", SqlDbType.VarChar, INVOICE_SIZE, EvalSqlString(false, true, INVOICE));
              SqlHelper.AddWithValue(cmd, "@DUMMY", SqlDbType.Char, 20, EvalSqlString(true, true, DUMMY));
              SqlHelper.AddWithValue(cmd, "@Due_Date", Due_Date);
              SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
              SqlResponse sqlresponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              response.AddResult("Save", sqlresponse);

              // SeqNum must be set before Refresh because Refresh selects by it; setting it also
              // makes ExistsInDatabase true, so a later Save updates. A failed insert leaves
              // SeqNum at 0.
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
        // Exceptions, including ones from DbLogon.SqlCommand or validation, are logged and added
        // to the response instead of being thrown, so callers must inspect the returned list.
        LOG.Error(e);
        // If the failure happens before response is created, one is created here to carry it.
        if (response == null)
        {
          response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        response.AddResult("Save", e);
      }

      return response;
    }

    /// <summary>
    /// Refreshes all data fields with what is in the database.  Returns false if save was not performed or does not exist in the database.
    /// </summary>
    public override Boolean Refresh()
    {
      // Returns false without touching any field when no row has this SeqNum, as for an unsaved
      // object with SeqNum 0 or a deleted row. An exception is logged and also gives false.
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
    /// Returns null both when no row has the key and when the query throws, so a null result does
    /// not tell the two apart.
    /// </summary>
    public static APFlag Get( int SeqNum )
    {
      APFlag apflag = null;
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
              apflag = new APFlag(rs);
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        apflag = null;
      }

      return apflag;
    }

    public static List<APFlag> Get(List<int> SeqNum)
    {
      List<APFlag> apflags = new List<APFlag>();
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
              apflags.Add(new APFlag(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        apflags = new List<APFlag>();
      }

      return apflags;

    }

    /// <summary>
    /// Discards unsaved edits by copying the cached fields back into the properties, SeqNum and
    /// audit values included, so the object matches its last load or save.
    /// </summary>
    public void ResetFromCached()
    {
      Supplier = _supplier;
      INVOICE = _iNVOICE;
      DUMMY = _dUMMY;
      SeqNum = _seqNum;
      Due_Date = _due_Date;
      Inv_Date = _inv_Date;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    public override OperationResponseList Delete(Boolean skipValidation = false)
    {
      // Created before the try block, so the catch block can always add to it.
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
            cmd.CommandText = "DELETE FROM [dbo].[APFlag] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

            SqlResponse sqlresponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            response.AddResult("Delete", sqlresponse);

            // PostDelete runs whether or not the delete succeeded, and before the key is cleared,
            // so it still sees the old SeqNum.
            PostDelete(response);

            // On success the key and audit values are cleared while Supplier, INVOICE, DUMMY and
            // the dates stay. ExistsInDatabase becomes false, so a later Save would insert those
            // values as a new row.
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
      return "APFlag";
    }

    public override Boolean Equals(Object obj)
    {
      // Equality uses SeqNum alone, so every unsaved instance (SeqNum 0) equals every other, and
      // two objects read from the same row are equal even if their edits differ.
      return obj != null && obj is APFlag && ((APFlag)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      // Matches Equals by hashing SeqNum; because Save and Delete change SeqNum, an instance's
      // hash code changes with them.
      return SeqNum.GetHashCode();
    }
  }
}
