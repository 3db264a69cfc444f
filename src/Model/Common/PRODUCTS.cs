/*
 * Maps rows of the PRODUCTS table to objects and writes them back. Get and Refresh read through
 * BASE_QUERY into Init, which fills each property and a private cached copy of it. Save compares
 * the properties with those cached copies to build an UPDATE with only the changed columns,
 * guarded by LastChangedDateTime. When SEQNUM is still -1, Save instead inserts with a key from
 * MAX(SEQNUM)+1, and after a successful write it calls Refresh so the cache matches the row. The
 * static UpdateActiveStatus switches the status of price-list rows in ColorAdd and ProdAdd in one
 * committed batch.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Data.SqlClient;
using System.Data;

using NLog;

namespace Zenlavo.Model.Common
{
  public class PRODUCTS : AbstractModel
  {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(PRODUCTS).FullName);
  
    public readonly static string TABLE = "PRODUCTS";
    public readonly static string CN_SEQNUM = "SEQNUM";
    public readonly static string CN_LASTRUNDATE = "LASTRUNDATE";
    public readonly static string CN_LASTRUNTIME = "LASTRUNTIME";
    public readonly static string CN_MAINTENANCETYPE = "MAINTENANCETYPE";
    public readonly static string CN_InsertedBy = "InsertedBy";
    public readonly static string CN_InsertedDateTime = "InsertedDateTime";
    public readonly static string CN_LastChangedBy = "LastChangedBy";
    public readonly static string CN_LastChangedDateTime = "LastChangedDateTime";
    
    /// <summary>
    /// Declared VarChar length of MAINTENANCETYPE; Save passes it when binding that parameter in
    /// both the update and the insert.
    /// </summary>
    public readonly static int MAINTENANCETYPE_SIZE = 30;
    public readonly static int INSERTEDBY_SIZE = 100;
    public readonly static int LASTCHANGEDBY_SIZE = 100;
    /// <summary>
    /// The column order here fixes the ordinals Init reads, from 0 for SEQNUM to 7 for
    /// LastChangedDateTime, so reordering it breaks Init. The trailing space lets callers append
    /// WHERE directly.
    /// </summary>
    internal static string BASE_QUERY = "" +
"SELECT " +
 "[PRODUCTS].[SEQNUM]"
+",[PRODUCTS].[LASTRUNDATE]"
+",[PRODUCTS].[LASTRUNTIME]"
+",[PRODUCTS].[MAINTENANCETYPE]"
+",[PRODUCTS].[InsertedBy]"
+",[PRODUCTS].[InsertedDateTime]"
+",[PRODUCTS].[LastChangedBy]"
+",[PRODUCTS].[LastChangedDateTime]"
+ " FROM [dbo].[PRODUCTS] WITH(NOLOCK) ";

    /// <summary>
    /// Cached values from the last load, copy or refresh; Save compares the properties against them
    /// to find changed columns, and ResetFromCached copies them back.
    /// </summary>
    private int _sEQNUM;
    private int? _lASTRUNDATE;
    private int? _lASTRUNTIME;
    private string _mAINTENANCETYPE;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;
    
    /// <summary>
    /// The constructors set SEQNUM to -1, so a new object counts as absent until an insert assigns
    /// a key.
    /// </summary>
    public override bool ExistsInDatabase { get { return this.SEQNUM > -1; } }

    /// <summary>
    /// Computes the next key as one more than the current largest SEQNUM, read without locks; Save
    /// calls it just before the insert.
    /// </summary>
    protected override object GetNextIdentity()
    {
      using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
      {
        cmd.CommandText = "SELECT MAX([SEQNUM])+1 FROM [dbo].[PRODUCTS] WITH(NOLOCK)";
        return Utility.SqlHelper.ExecuteScalar<int>(cmd, 1);
      }
    }

    /// <summary>
    /// Flips [Status] on ColorAdd and ProdAdd rows for price lists whose ProdAdd status is the
    /// opposite of active. The update is limited to seqnums when that list is non-empty; when it is
    /// empty, every such price list is updated.
    /// </summary>
    public static OperationResponseList UpdateActiveStatus(List<int> seqnums, bool active)
    {
      var oper = new OperationResponseList(ModelOperation.Update, false, TABLE);
      string seqnumWhere = "";
      if (seqnums.Count > 0)
        seqnumWhere = " PriceListSeqnum in @seqnums and ";

      using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
      {
        try
        {
          string TempTableName = "";
          string TempTableName2 = "";

          // Only activation builds the two temp tables. The first holds seqnum, SKU and store of
          // price lists where ColorAdd or ProdAdd is active with entry type 5 or 6. The second
          // holds SKU and store where both are inactive. A price list whose SKU and store pair
          // appears in both tables is left out of the updates below.
          if (active == true)
          {
            TempTableName = Zenlavo.Utility.SqlHelper.CreateTempTableName("Products", true) + "1";
            TempTableName2 = Zenlavo.Utility.SqlHelper.CreateTempTableName("Products", true) + "2";

            cmd.CommandText = ""
              + " CREATE TABLE " + TempTableName + " ( "
              + " seqnum int, "
              + " sku char(48), "
              + " store_code int "
              + " ); ";
            Utility.SqlHelper.ExecuteNonQuery(cmd);

            cmd.CommandText = ""
              + " insert into " + TempTableName + "(Seqnum , SKU, Store_Code) "
              + " select D.Seqnum, SKU, D.Store_Code "
              + " From  SKU A with(NoLock) "
              + " Left outer join  ColorAdd B with(NoLock) on A.ColorSeqNum = B.ColorSeqNum "
              + " Left outer join  ProdAdd C with(NoLock) on B.PriceListSeqNum = C.PriceListSeqNum "
              + " Left outer join  Pricelist D with(NoLock) on D.SeqNum = C.PriceListSeqNum "
              + " Where "
              + " (C.[Status] = 1 or B.[Status] = 1) "
              + " and "
              + " C.EntryType in (5, 6); ";
            Utility.SqlHelper.ExecuteNonQuery(cmd);


            cmd.CommandText = ""
              + " CREATE TABLE " + TempTableName2 + " ( "
              + " sku char(48), "
              + " store_code int "
              + " ); ";
            Utility.SqlHelper.ExecuteNonQuery(cmd);

            cmd.CommandText = ""
              + " insert into " + TempTableName2 + "( SKU, Store_Code) "
              + " select SKU, D.Store_Code "
              + " From "
              + " SKU A with(NoLock) "
              + " Left outer join  ColorAdd B with(NoLock) on A.ColorSeqNum = B.ColorSeqNum "
              + " Left outer join  ProdAdd C with(NoLock) on B.PriceListSeqNum = C.PriceListSeqNum "
              + " Left outer join  Pricelist D with(NoLock) on D.SeqNum = C.PriceListSeqNum "
              + " Where "
              + " (C.[Status] = 0 and B.[Status] = 0) "
              + " and "
              + " C.EntryType in (5, 6); ";
            Utility.SqlHelper.ExecuteNonQuery(cmd);

            // These indexes cover the SKU and store columns that the NOT IN subqueries of both
            // updates join on.
            cmd.CommandText = ""
              + " Create Nonclustered index IDX_GRE_InActiveSKU on " + TempTableName + "([Seqnum],[SKU],[Store_Code]); ";
            Utility.SqlHelper.ExecuteNonQuery(cmd);

            cmd.CommandText = ""
              + " Create Nonclustered index IDX_GRE_ActiveSKU on " + TempTableName2 + "  ([SKU],[Store_Code]); ";
            Utility.SqlHelper.ExecuteNonQuery(cmd);


          }

          // Update the value.
          cmd.CommandText = ""
            + " Update ColorAdd Set InactiveDate = " + (active ? "''" : Types.Date.Now.ToString()) + ", [Status] = @newValue "
            + " Where " + seqnumWhere + " PricelistSeqNum in "
            + "   ( Select Pricelist.SeqNum "
            + "  FROM  dbo.PriceList with(noLock) "
            + "  Left Outer Join  dbo.ProdAdd with(noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum "
            + "  Left Outer Join  dbo.RollAdd with(noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum "
            + "  LEFT OUTER JOIN  dbo.PriceEC with(noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum "
            + "  WHERE  (ProdAdd.[Status] = @oldValue) " + (active == true ? " and  Pricelist.SeqNum not in  (  Select Distinct A.SeqNum  from " + TempTableName + " A with (NoLock)   Left Outer join " + TempTableName2 + " B  with (NoLock) on A.SKU = B.SKU  and  A.Store_Code = B.Store_Code  Where  B.SKU is not NULL  )  )" : " )");
          // ColorAdd is updated first because both subqueries select on ProdAdd.[Status] =
          // @oldValue; once ProdAdd is flipped, that filter would no longer match. InactiveDate
          // becomes an empty string when activating and the current date when deactivating.
          SqlHelper.AddWithValue(cmd, "@newValue", active);
          SqlHelper.AddWithValue(cmd, "@oldValue", !active);
          SqlHelper.InlineAddCommaDelimitedList(cmd, "@seqnums", seqnums);
          SqlHelper.ExecuteUpdate(cmd);

          // update the status/canceldate

          cmd.CommandText = ""
            + " Update dbo.ProdAdd Set CancelDate  = " + (active ? "''" : Types.Date.Now.ToString()) + ", [Status] = @newValue "
            + " Where " + seqnumWhere + " PricelistSeqNum in "
            + "   ( Select Pricelist.SeqNum "
            + "  FROM  dbo.PriceList with(noLock) "
            + "  Left Outer Join  dbo.ProdAdd with(noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum "
            + "  Left Outer Join  dbo.RollAdd with(noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum "
            + "  LEFT OUTER JOIN  dbo.PriceEC with(noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum "
            + "  WHERE  (ProdAdd.[Status] = @oldValue) " + (active == true ? " and  Pricelist.SeqNum not in  (  Select Distinct A.SeqNum  from " + TempTableName + " A with (NoLock)   Left Outer join " + TempTableName2 + " B  with (NoLock) on A.SKU = B.SKU and A.Store_Code = B.Store_Code  Where  B.SKU is not NULL  )  )" : " )");
          // The same command is reused, so the first update's parameters must be cleared before
          // they are bound again.
          cmd.Parameters.Clear();
          SqlHelper.AddWithValue(cmd, "@newValue", active);
          SqlHelper.AddWithValue(cmd, "@oldValue", !active);
          SqlHelper.InlineAddCommaDelimitedList(cmd, "@seqnums", seqnums);
          SqlHelper.ExecuteUpdate(cmd);

          // Both updates are committed together only after each has run; an exception rolls back
          // through the same command and is returned in the list rather than thrown.
          Zenlavo.Database.DbLogon.Commit(cmd);
        }
        catch (Exception exc)
        {
          Zenlavo.Database.DbLogon.RollBack(cmd);
          oper.AddResult("UpdateActiveStatus", exc);
        }
      }
      return oper;
    }

    /// <summary>
    /// A new object has SEQNUM -1 both live and cached, so ExistsInDatabase is false and Save
    /// inserts.
    /// </summary>
    public PRODUCTS()
    {
      this.SEQNUM = _sEQNUM = -1;
      this.AddOnInit(true);
    }

    /// <summary>
    /// Copies every column into both the property and the cache. With clearPrimaryKey left true the
    /// key stays -1, so saving the copy inserts a new row instead of updating the source. A null
    /// source leaves a blank new object.
    /// </summary>
    public PRODUCTS(PRODUCTS products, bool clearPrimaryKey = true)
        : this()
    {
      if (products != null)
      {
        if (!clearPrimaryKey)
          this.SEQNUM = _sEQNUM = products.SEQNUM;
        this.LASTRUNDATE = _lASTRUNDATE = products.LASTRUNDATE;
        this.LASTRUNTIME = _lASTRUNTIME = products.LASTRUNTIME;
        this.MAINTENANCETYPE = _mAINTENANCETYPE = products.MAINTENANCETYPE;
        this.InsertedBy = _insertedBy = products.InsertedBy;
        this.InsertedDateTime = _insertedDateTime = products.InsertedDateTime;
        this.LastChangedBy = _lastChangedBy = products.LastChangedBy;
        this.LastChangedDateTime = _lastChangedDateTime = products.LastChangedDateTime;
        this.AddOnInit(false);
      }
    }

    /// <summary>
    /// rs must already be positioned on a row selected by BASE_QUERY.
    /// </summary>
    internal PRODUCTS(SqlDataReader rs)
      : this()
    {
      this.Init(rs);
      this.AddOnInit(false);
    }

    private void Init(SqlDataReader rs)
    {
      // Each value goes to both the property and the cache, so a freshly read row shows no pending
      // changes. InsertedBy and LastChangedBy use GetString, which throws on a database null, so
      // those columns must hold values.
      this.SEQNUM = _sEQNUM = rs.GetInt32(0);
      this.LASTRUNDATE = _lASTRUNDATE = Utility.SqlHelper.GetNullableInt(rs, 1);
      this.LASTRUNTIME = _lASTRUNTIME = Utility.SqlHelper.GetNullableInt(rs, 2);
      this.MAINTENANCETYPE = _mAINTENANCETYPE = Utility.SqlHelper.GetNullableString(rs, 3);
      this.InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
      this.InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 5);
      this.LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
      this.LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 7);
    }
    
    /// <summary>
    /// Copies every column except SEQNUM into the properties only and leaves the cache as it was,
    /// so a later Save writes every copied value that differs from the cache. AddOnInit still runs
    /// when products is null.
    /// </summary>
    public void Merge(PRODUCTS products)
    {
      if(products != null)
      {
      this.LASTRUNDATE = products.LASTRUNDATE;
      this.LASTRUNTIME = products.LASTRUNTIME;
      this.MAINTENANCETYPE = products.MAINTENANCETYPE;
      this.InsertedBy = products.InsertedBy;
      this.InsertedDateTime = products.InsertedDateTime;
      this.LastChangedBy = products.LastChangedBy;
      this.LastChangedDateTime = products.LastChangedDateTime;
      }
      this.AddOnInit(false); // tells the object that it was refreshed from the database
    }

    /// <summary>
    /// The key and the four audit columns have internal setters. Save never writes the audit
    /// columns; they change only through Init, the constructors, ResetFromCached or Delete.
    /// </summary>
    public int SEQNUM { get; internal set; }
    public int? LASTRUNDATE { get; set; }
    public int? LASTRUNTIME { get; set; }
    public string MAINTENANCETYPE { get; set; }
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    public override bool IsInsert { get { return !this.ExistsInDatabase; } }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        return this.SEQNUM.ToString();
      }
    }

    public override string DefaultFriendlyName { get { return PRODUCTS.TABLE; } }
    
    /// <summary>
    /// Updates when the row exists and inserts otherwise. Both paths run PreSave and, unless
    /// skipped, validation; the SQL and PostSave run only if oper then holds no error.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    { 
      OperationResponseList oper = null;
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
        {
          if (this.ExistsInDatabase)
          {
            oper = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            this.PreSave(oper, skipValidation);
            if(!skipValidation)
            {
              validator = this.GetDataValidator();
              oper.Validation = validator.Validate(ModelOperation.Update);
            }
            if(!oper.IsError)
            {
              // first decides whether a comma precedes the next assignment. mustUpdate stays false
              // when no column differs from the cache; then no command runs, but PostSave still
              // does.
              bool first = true;
              bool mustUpdate = false;
              cmd.CommandText = "UPDATE [dbo].[PRODUCTS] SET ";
            
              // This is a nullable compare: null against null counts as unchanged, null against 0
              // as changed.
              if(LASTRUNDATE != _lASTRUNDATE)
              {
                cmd.CommandText += (first ? "" : ",") + "[LASTRUNDATE]=@LASTRUNDATE";
                SqlHelper.AddWithValue(cmd, "@LASTRUNDATE", this.LASTRUNDATE);
                mustUpdate = true;
                first = false;
              }
            
              if(LASTRUNTIME != _lASTRUNTIME)
              {
                cmd.CommandText += (first ? "" : ",") + "[LASTRUNTIME]=@LASTRUNTIME";
                SqlHelper.AddWithValue(cmd, "@LASTRUNTIME", this.LASTRUNTIME);
                mustUpdate = true;
                first = false;
              }
            
              if(!EqualityComparer<string>.Default.Equals(MAINTENANCETYPE, _mAINTENANCETYPE))
              {
                cmd.CommandText += (first ? "" : ",") + "[MAINTENANCETYPE]=@MAINTENANCETYPE";
                SqlHelper.AddWithValue(cmd, "@MAINTENANCETYPE", System.Data.SqlDbType.VarChar, MAINTENANCETYPE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.MAINTENANCETYPE));
                mustUpdate = true;
                first = false;
              }
            
              cmd.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
              SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
            
              // This is an optimistic check, so the row must still carry the LastChangedDateTime
              // read at the last load, or nothing matches. For example, with only LASTRUNTIME
              // changed and the timestamp set, the text becomes UPDATE [dbo].[PRODUCTS] SET
              // [LASTRUNTIME]=@LASTRUNTIME WHERE [SEQNUM]=@SEQNUM AND
              // [LastChangedDateTime]=@LastChangedDateTime.
              if(!this.LastChangedDateTime.HasValue)
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
              }
            
              if (mustUpdate)
              {
                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                oper.AddResult("Save", response);
                // Refresh reloads the row into both the properties and the cache, so the next Save
                // sees no changes.
                if (!response.IsError)
                  this.Refresh();
              }
              this.PostSave(oper, skipValidation);
            }
          }
          else
          {
            oper = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            this.PreSave(oper, skipValidation);
            if(!skipValidation)
            {
              validator = this.GetDataValidator();
              oper.Validation = validator.Validate(ModelOperation.Insert);
            }
            if(!oper.IsError)
            {
              // Only the key and three data columns are written; the audit columns are not set
              // here and are read back by Refresh.
              cmd.CommandText = "INSERT INTO [dbo].[PRODUCTS] ([SEQNUM],[LASTRUNDATE],[LASTRUNTIME],[MAINTENANCETYPE]) VALUES (@SEQNUM,@LASTRUNDATE,@LASTRUNTIME,@MAINTENANCETYPE)";

              // The key is assigned before the insert; a failed insert puts it back to -1.
              this.SEQNUM = (int)this.GetNextIdentity();
              SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
              SqlHelper.AddWithValue(cmd, "@LASTRUNDATE", this.LASTRUNDATE);
              SqlHelper.AddWithValue(cmd, "@LASTRUNTIME", this.LASTRUNTIME);
              SqlHelper.AddWithValue(cmd, "@MAINTENANCETYPE", System.Data.SqlDbType.VarChar, MAINTENANCETYPE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.MAINTENANCETYPE));
              
              var response = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
              oper.AddResult("Save", response);
              if (!response.IsError)
                this.Refresh(); // this is used instead of setting the insertedBy and insertedDateTime. Also prepares the object for any subsequent updates.
              else
                this.SEQNUM = -1;
              this.PostSave(oper, skipValidation);
            }
          }
        }
      }
      catch (Exception exc)
      {
        LOG.Error(exc);
        // If the exception comes before oper is assigned, a list is created here to carry it.
        if (oper == null) oper = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        oper.AddResult("Save", exc);
      }
      return oper;
    }

    /// <summary>
    /// Rereads the row with the current SEQNUM into the properties and the cache. It returns false
    /// and leaves the object unchanged when no row matches or when an exception is logged.
    /// </summary>
    public override bool Refresh()
    {
      bool refreshed = false;
      try
      {
        using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
          {
            cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
            SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);

            using (SqlDataReader rs = cmd.ExecuteReader())
            {
              if (rs.Read())
              {
                this.Init(rs);
                refreshed = true;
              }
            }
          }
      }
      catch (Exception exc)
      {
        LOG.Error(exc);
        refreshed = false;
      }
      return refreshed;
    }
    
    /// <summary>
    /// Returns null both when no row has the key and when the read fails; a failure is only logged.
    /// </summary>
    public static PRODUCTS Get(int SEQNUM)
    {
      PRODUCTS products = null;
      try
      {
        using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
          SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
      
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              products = new PRODUCTS(rs);
            }
          }
        }
      }
      catch (Exception exc)
      {
        LOG.Error(exc);
        products = null;
      }
      return products;
    }

    /// <summary>
    /// Loads every row whose SEQNUM is in the list; any failure is logged and yields an empty list
    /// rather than a partial one.
    /// </summary>
    public static List<PRODUCTS> Get(List<int> SEQNUM)
    {
      List<PRODUCTS> productss = new List<PRODUCTS>();
      try
      {
        using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SEQNUM]", SEQNUM);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              productss.Add(new PRODUCTS(rs));
            }
          }
        }
      }
      catch (Exception exc)
      {
        LOG.Error(exc);
        productss = new List<PRODUCTS>();
      }
      return productss;
    }

    /// <summary>
    /// Discards unsaved edits by copying the cache back into every property, the key included.
    /// </summary>
    public void ResetFromCached()
    {
      this.SEQNUM = _sEQNUM;
      this.LASTRUNDATE = _lASTRUNDATE;
      this.LASTRUNTIME = _lASTRUNTIME;
      this.MAINTENANCETYPE = _mAINTENANCETYPE;
      this.InsertedBy = _insertedBy;
      this.InsertedDateTime = _insertedDateTime;
      this.LastChangedBy = _lastChangedBy;
      this.LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Validation runs unless skipped. PostDelete runs after the DELETE whether or not it failed.
    /// Only a successful delete sets the key to 0 and clears the audit values in both the property
    /// and the cache.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList oper = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
        {
          if(!skipValidation)
          {
            validator = this.GetDataValidator();
            oper.Validation = validator.Validate(ModelOperation.Delete);
          }
          if(!oper.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[PRODUCTS] WHERE [SEQNUM]=@SEQNUM";
            SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
          
            var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            oper.AddResult("Delete", response);
            this.PostDelete(oper);
            if (!response.IsError)
            {
              this.SEQNUM = _sEQNUM = 0;
              this.InsertedBy = _insertedBy = string.Empty; this.InsertedDateTime = _insertedDateTime = new DateTime?();
              this.LastChangedBy = _lastChangedBy = string.Empty; this.LastChangedDateTime = _lastChangedDateTime = new DateTime?();

            }
          }
        }
      }
      catch (Exception exc)
      {
        LOG.Error(exc);
        oper.AddResult("Delete", exc);
      }
      return oper;
    }

    public override string ToString()
    {
      return PRODUCTS.TABLE;
    }

    /// <summary>
    /// Identity is the key alone, so two unsaved objects, both at -1, are equal; GetHashCode agrees
    /// by hashing the same key.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null && obj is PRODUCTS && ((PRODUCTS)obj).SEQNUM == this.SEQNUM;
    }

    public override int GetHashCode()
    {
      return this.SEQNUM.GetHashCode();
    }

  }
}
