#pragma warning disable 1591, 1573, 0612, 0618, 1572, 1570, 1587

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

using NLog;

namespace Zenlavo.Model.Common {

  public class EDC_CustProdXfer : AbstractModel {

    /// <summary>
    /// Logger
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(EDC_CustProdXfer).FullName);

    /// <summary>
    /// Database table name used by systems.
    /// </summary>
    public static readonly string TABLE = "EDC_CustProdXfer";


    /// <summary>
    /// Constants containing column names for use with dynamically created queries.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_ZENLAVOCustSeqNum = "ZENLAVOCustSeqNum";
    public static readonly string CN_ColorSeqNum = "ColorSeqNum";
    public static readonly string CN_Last832Date = "Last832Date";
    public static readonly string CN_DropFromCatalogDate = "DropFromCatalogDate";
    public static readonly string CN_Last832DocName = "Last832DocName";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// Allowed sizes for corresponding values.
    /// </summary>
    public static readonly int LAST832DATE_SIZE = 8;
    public static readonly int DROPFROMCATALOGDATE_SIZE = 8;
    public static readonly int LAST832DOCNAME_SIZE = 12;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Local cache for values.
    /// </summary>
    private int _seqNum;
    private int _zenlaVoCustSeqNum;
    private int _colorSeqNum;
    private Zenlavo.Model.Types.Date _last832Date;
    private Zenlavo.Model.Types.Date _dropFromCatalogDate;
    private string _last832DocName;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// Default constructor to support serialization.
    /// </summary>
    public EDC_CustProdXfer() : base() {
      // Each value is set in both the property and its cache so that a new object starts with no
      // pending changes.
      SeqNum = _seqNum = 0;
      ZENLAVOCustSeqNum = _zenlaVoCustSeqNum = 0;
      ColorSeqNum = _colorSeqNum = 0;
      Last832Date = _last832Date = null;
      DropFromCatalogDate = _dropFromCatalogDate = null;
      Last832DocName = _last832DocName = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      // Hook for extensions to adjust state after construction; isInsert tells it whether this is
      // a new record.
      AddOnInit(isDefaultConstructor: true);
    }

    /// <summary>
    /// Copy constructor with option to reset primary key.
    /// </summary>
    /// <param name="edc_custprodxfer">Object to copy values from.</param>
    /// <param name="clearPrimaryKey">Flag set to true resets the primary key to an insertable state.</param>
    public EDC_CustProdXfer(EDC_CustProdXfer edc_custprodxfer, bool clearPrimaryKey = true) : this() {
      if(edc_custprodxfer != null) {
        if(!clearPrimaryKey) {
          // The key is copied only on request; by default the copy gets key 0 and saves as a new
          // row.
          SeqNum = _seqNum = edc_custprodxfer.SeqNum;
        }
        ZENLAVOCustSeqNum = _zenlaVoCustSeqNum = edc_custprodxfer.ZENLAVOCustSeqNum;
        ColorSeqNum = _colorSeqNum = edc_custprodxfer.ColorSeqNum;
        Last832Date = _last832Date = edc_custprodxfer.Last832Date;
        DropFromCatalogDate = _dropFromCatalogDate = edc_custprodxfer.DropFromCatalogDate;
        Last832DocName = _last832DocName = edc_custprodxfer.Last832DocName;
        InsertedBy = _insertedBy = edc_custprodxfer.InsertedBy;
        InsertedDateTime = _insertedDateTime = edc_custprodxfer.InsertedDateTime;
        LastChangedBy = _lastChangedBy = edc_custprodxfer.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = edc_custprodxfer.LastChangedDateTime;
        // Only runs when a source object is given; with null the object keeps the state the
        // default constructor set, which already ran the insert hook.
        AddOnInit(isDefaultConstructor: false);
      }
    }

    /// <summary>
    /// Constructor that takes a SqlDataReader
    /// </summary>
    /// <param name="rs">Reader to read values from.</param>
    internal EDC_CustProdXfer(SqlDataReader rs) : this() {
      Init(rs);
      AddOnInit(isDefaultConstructor: false);
    }

    /// <summary>
    /// Init method.
    /// </summary>
    /// <param name="rs">Reader to read values from.</param>
    private void Init(SqlDataReader rs) {
      // Column positions must follow the order of BASE_QUERY; changing either without the other
      // misreads fields.
      SeqNum = _seqNum = rs.GetInt32(0);
      ZENLAVOCustSeqNum = _zenlaVoCustSeqNum = rs.GetInt32(1);
      ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
      // GetString throws on DBNull, so these columns are assumed non-null in the table.
      Last832Date = _last832Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(3));
      DropFromCatalogDate = _dropFromCatalogDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(4));
      Last832DocName = _last832DocName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
    }

    /// <summary>
    /// Merge another objects values into the current object.
    /// </summary>
    /// <param name="edc_custprodxfer">Object to merge in.</param>
    public void Merge(EDC_CustProdXfer edc_custprodxfer) {
      // Merge sets only the properties, not the caches, so merged values count as pending changes
      // on the next Save. SeqNum is not merged, so the row targeted stays the same.
      if(edc_custprodxfer != null) {
        ZENLAVOCustSeqNum = edc_custprodxfer.ZENLAVOCustSeqNum;
        ColorSeqNum = edc_custprodxfer.ColorSeqNum;
        Last832Date = edc_custprodxfer.Last832Date;
        DropFromCatalogDate = edc_custprodxfer.DropFromCatalogDate;
        Last832DocName = edc_custprodxfer.Last832DocName;
        InsertedBy = edc_custprodxfer.InsertedBy;
        InsertedDateTime = edc_custprodxfer.InsertedDateTime;
        LastChangedBy = edc_custprodxfer.LastChangedBy;
        LastChangedDateTime = edc_custprodxfer.LastChangedDateTime;
      }
      // Runs even when the argument is null.
      AddOnInit(isDefaultConstructor: false);
    }


    public int SeqNum { get; internal set; }
    public int ZENLAVOCustSeqNum { get; set; }
    public int ColorSeqNum { get; set; }
    public Date Last832Date { get; set; }
    public Date DropFromCatalogDate { get; set; }
    public string Last832DocName { get; set; }
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// Returns a flag indicating if the values of this instance exist in the database.
    /// </summary>
    public override bool ExistsInDatabase {
      // A key of 0 means "not saved": the default constructor, a copy with clearPrimaryKey, and a
      // successful Delete all leave SeqNum at 0.
      get { return (SeqNum != 0); }
    }

    /// <summary>
    /// Returns a flag indicating if this instance would be doing an insert if saved.
    /// </summary>
    public override bool IsInsert {
      get { return !ExistsInDatabase; }
    }

    /// <summary>
    /// Friendly identity for use with logging and error reporting.
    /// </summary>
    public override string DefaultFriendlyIdentity {
      get {
        return SeqNum.ToString();
      }
    }

    /// <summary>
    /// Friendly name for use with logging and error reporting.
    /// </summary>
    public override string DefaultFriendlyName {
      get { return TABLE; }
    }

    /// <summary>
    /// Insert a new record or update an existing record based on ExistsInDatabase.
    /// </summary>
    /// <param name="skipValidation">Flag set to true to skip validation.</param>
    /// <returns>Operation response representing success or failure of robust operation with validation.</returns>
    public override OperationResponseList Save(bool skipValidation = false) {
      OperationResponseList response = null;
      IDataValidator validator = null;
      try {
        using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          if(ExistsInDatabase) {
            response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(response, skipValidation);
            if(!skipValidation) {
              validator = GetDataValidator();
              response.Validation = validator.Validate(ModelOperation.Update);
            }
            if(!response.IsError) {
              bool isFirstField = true;
              bool fieldChanged = false;
              cmd.CommandText = "UPDATE [dbo].[EDC_CustProdXfer] SET ";
              // Each field is compared against the cached value from the last load, so only
              // columns the caller changed are written; the first one appended gets no leading
              // comma.
              if(ZENLAVOCustSeqNum != _zenlaVoCustSeqNum) {
                cmd.CommandText += (isFirstField ? "" : ",") + "[ZENLAVOCustSeqNum]=@ZENLAVOCustSeqNum";
                SqlHelper.AddWithValue(cmd, "@ZENLAVOCustSeqNum", ZENLAVOCustSeqNum);
                fieldChanged = true;
                isFirstField = false;
              }
              if(ColorSeqNum != _colorSeqNum) {
                cmd.CommandText += (isFirstField ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                fieldChanged = true;
                isFirstField = false;
              }
              // Date values are compared with != rather than Equals, so whether an unchanged date
              // is seen as unchanged depends on how the Date type defines its operators.
              if(Last832Date != _last832Date) {
                cmd.CommandText += (isFirstField ? "" : ",") + "[Last832Date]=@Last832Date";
                SqlHelper.AddWithValue(cmd, "@Last832Date", Last832Date);
                fieldChanged = true;
                isFirstField = false;
              }
              if(DropFromCatalogDate != _dropFromCatalogDate) {
                cmd.CommandText += (isFirstField ? "" : ",") + "[DropFromCatalogDate]=@DropFromCatalogDate";
                SqlHelper.AddWithValue(cmd, "@DropFromCatalogDate", DropFromCatalogDate);
                fieldChanged = true;
                isFirstField = false;
              }
              if(Last832DocName != _last832DocName) {
                cmd.CommandText += (isFirstField ? "" : ",") + "[Last832DocName]=@Last832DocName";
                SqlHelper.AddWithValue(cmd, "@Last832DocName", SqlDbType.VarChar, LAST832DOCNAME_SIZE, EvalSqlString(false, true, Last832DocName));
                fieldChanged = true;
                isFirstField = false;
              }
              // The WHERE clause matches both the key and the LastChangedDateTime loaded earlier,
              // so if another writer changed the row since it was read, no row matches and the
              // expected count of 1 is not met; this is the optimistic concurrency check.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
              // A null timestamp must be matched with IS NULL, because "= NULL" never matches in
              // SQL and every update of a row that has never been changed would then affect zero
              // rows.
              if(LastChangedDateTime == null) {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              } else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }
              // When no tracked field differs from its cached value nothing is executed, because
              // the SET list would be empty and the statement would not parse; the WHERE clause
              // and its parameters are simply discarded.
              if(fieldChanged) {
                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                response.AddResult("Save", sr);
                if(!sr.IsError) {
                  // Refresh reloads the cache, including the new LastChangedDateTime, so the next
                  // Save matches the current row rather than failing its concurrency check.
                  Refresh();
                }
              }
              PostSave(response, skipValidation);
            }
          } else {
            response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(response, skipValidation);
            if(!skipValidation) {
              validator = GetDataValidator();
              response.Validation = validator.Validate(ModelOperation.Insert);
            }
            if(!response.IsError) {
              // Only the business columns are inserted; SeqNum and the Inserted and LastChanged
              // audit columns are left for the database to fill.
              cmd.CommandText = "INSERT INTO [dbo].[EDC_CustProdXfer] ([ZENLAVOCustSeqNum],[ColorSeqNum],[Last832Date],[DropFromCatalogDate],[Last832DocName]) VALUES (@ZENLAVOCustSeqNum,@ColorSeqNum,@Last832Date,@DropFromCatalogDate,@Last832DocName)";
              SqlHelper.AddWithValue(cmd, "@ZENLAVOCustSeqNum", ZENLAVOCustSeqNum);
              SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
              SqlHelper.AddWithValue(cmd, "@Last832Date", Last832Date);
              SqlHelper.AddWithValue(cmd, "@DropFromCatalogDate", DropFromCatalogDate);
              SqlHelper.AddWithValue(cmd, "@Last832DocName", SqlDbType.VarChar, LAST832DOCNAME_SIZE, EvalSqlString(false, true, Last832DocName));
              SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              response.AddResult("Save", sr);
              if(!sr.IsError) {
                // The identity returned by the insert becomes the key, which makes
                // ExistsInDatabase true; Refresh then loads the audit columns the insert did not
                // supply.
                SeqNum = sr.Identity;
                Refresh();
              }
              PostSave(response, skipValidation);
            }
          }
        }
      } catch(Exception x) {
        // If the failure happens before a response is built, one is created here to carry it.
        LOG.Error(x);
        if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        response.AddResult("Save", x);
      }
      return response;
    }

    /// <summary>
    /// Refresh this instance.
    /// </summary>
    /// <returns>Flag set to true if successful.</returns>
    public override bool Refresh() {
      bool refreshed = false;
      try {
        using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          // When no row matches, such as after a delete or while SeqNum is 0, the fields are left
          // as they were and false is returned.
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using(SqlDataReader rs = cmd.ExecuteReader()) {
            if(rs.Read()) {
              Init(rs);
              refreshed = true;
            }
          }
        }
      } catch(Exception x) {
        LOG.Error(x);
        refreshed = false;
      }
      return refreshed;
    }

    /// <summary>
    /// Static loader that loads a single object by primary key.
    /// </summary>
    /// <param name="SeqNum">Database value for SeqNum.</param>
    /// <returns>Object or null if exception.</returns>
    public static EDC_CustProdXfer Get(int SeqNum) {
      EDC_CustProdXfer instance = null;
      try {
        using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
          using(SqlDataReader rs = cmd.ExecuteReader()) {
            if(rs.Read()) {
              // Returns null both when no row exists and when the query throws; the two cases look
              // the same to the caller.
              instance = new EDC_CustProdXfer(rs);
            }
          }
        }
      } catch(Exception x) {
        LOG.Error(x);
        instance = null;
      }
      return instance;
    }

    /// <summary>
    /// Static multi get for primary key fields. Always returns collection even if not found.
    /// </summary>
    /// <param name="SeqNum">Database value for SeqNum.</param>
    /// <returns>Never null.</returns>
    public static List<EDC_CustProdXfer> Get(List<int> SeqNum) {
      List<EDC_CustProdXfer> l = new List<EDC_CustProdXfer>();
      try {
        using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          // The helper builds the IN list and its parameters from the keys; failures give an empty
          // list rather than a partial one.
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
          using(SqlDataReader rs = cmd.ExecuteReader()) {
            while(rs.Read()) {
              l.Add(new EDC_CustProdXfer(rs));
            }
          }
        }
      } catch(Exception x) {
        LOG.Error(x);
        // Any rows read before the error are discarded, so the caller gets all or nothing.
        l = new List<EDC_CustProdXfer>();
      }
      return l;
    }

    /// <summary>
    /// Reset all values back to those values currently stored in the database.
    /// </summary>
    public void ResetFromCached() {
        // This discards unsaved edits and restores the values from the last load or save.
        SeqNum = _seqNum;
        ZENLAVOCustSeqNum = _zenlaVoCustSeqNum;
        ColorSeqNum = _colorSeqNum;
        Last832Date = _last832Date;
        DropFromCatalogDate = _dropFromCatalogDate;
        Last832DocName = _last832DocName;
        InsertedBy = _insertedBy;
        InsertedDateTime = _insertedDateTime;
        LastChangedBy = _lastChangedBy;
        LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Deletes the record from the database. The data validator checks for dependent
    /// records in any related tables.
    /// </summary>
    /// <param name="skipValidation">Flag set to true to skip validation.</param>
    public override OperationResponseList Delete(bool skipValidation = false) {
      OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try {
        using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          if(!skipValidation) {
            validator = GetDataValidator();
            response.Validation = validator.Validate(ModelOperation.Delete);
          }
          if(!response.IsError) {
            cmd.CommandText = "DELETE FROM [dbo].[EDC_CustProdXfer] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
            SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            response.AddResult("Delete", sr);
            // PostDelete runs whether or not the delete succeeded, and sees the key before it is
            // reset.
            PostDelete(response);
            if(!sr.IsError) {
              // Clearing the key and the audit fields turns the object back into an unsaved one; a
              // later Save inserts a new row with the remaining business values.
              SeqNum = _seqNum = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;
            }
          }
        }
      } catch(Exception x) {
        LOG.Error(x);
        response.AddResult("Delete", x);
      }
      return response;
    }



    /// <summary>
    /// Standard ToString.
    /// </summary>
    /// <returns>String value of object.</returns>
    public override string ToString() {
      return "EDC_CustProdXfer";
    }

    /// <summary>
    /// Standard Equals.
    /// </summary>
    /// <param name="obj">Object to compare to.</param>
    /// <returns>Boolean indicating if objects represent same database object.</returns>
    public override bool Equals(object obj) {
      // Equality is by key only, so all unsaved instances with SeqNum 0 compare equal to each
      // other.
      return obj != null && (obj is EDC_CustProdXfer) && ((EDC_CustProdXfer)obj).SeqNum == SeqNum;
    }

    /// <summary>
    /// Standard GetHashCode.
    /// </summary>
    /// <returns>Hash of all primary key fields.</returns>
    public override int GetHashCode() {
      return SeqNum.GetHashCode();
    }

    /// <summary>
    /// SELECT statement that generates a result set with names and order that coordinated with the constructor that takes a SqlDataReader.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [EDC_CustProdXfer].[SeqNum],[EDC_CustProdXfer].[ZENLAVOCustSeqNum],[EDC_CustProdXfer].[ColorSeqNum],[EDC_CustProdXfer].[Last832Date],[EDC_CustProdXfer].[DropFromCatalogDate],[EDC_CustProdXfer].[Last832DocName],[EDC_CustProdXfer].[InsertedBy],[EDC_CustProdXfer].[InsertedDateTime],[EDC_CustProdXfer].[LastChangedBy],[EDC_CustProdXfer].[LastChangedDateTime] FROM [dbo].[EDC_CustProdXfer] WITH(NOLOCK) ";
  }
}
