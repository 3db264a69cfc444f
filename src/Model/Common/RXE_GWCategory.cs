/*
 * Maps one row of the RXE_GWCategory table to an object and does its reads and writes: loading by
 * key or by a list of keys, inserting, updating changed columns and deleting. Each column is kept
 * twice, once in a public property the caller edits and once in a private cached field holding the
 * value last read from or written to the database. Save compares the two to build an UPDATE of
 * only the changed columns, and the row counts as stored only when SeqNum is non-zero. After a
 * successful insert or update, Refresh reloads both copies from the row, so the properties and the
 * cached fields match again.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
  public class RXE_GWCategory : AbstractModel
  {
    #region Table name and column declarations

    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_GWCategory).FullName);

    public static readonly string TABLE = "RXE_GWCategory";

    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_CategoryID = "CategoryID";
    public static readonly string CN_ProductCategory = "ProductCategory";
    public static readonly string CN_ProductGroup = "ProductGroup";
    public static readonly string CN_PrCode = "PrCode";
    public static readonly string CN_GuidSeqNum = "GuidSeqNum";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    public static readonly int PRODUCTCATEGORY_SIZE = 50;
    public static readonly int PRODUCTGROUP_SIZE = 255;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Init reads columns by ordinal, so the column order here must stay in step with the indexes 0
    /// to 9 in Init. WITH(NOLOCK) reads without taking shared locks, so the query can return rows
    /// from transactions that have not committed.
    /// </summary>
    internal static string BASE_QUERY = @"SELECT [" + TABLE + @"].[" + CN_SeqNum + @"],[" + TABLE + @"].[" + CN_CategoryID + @"],[" + TABLE + @"].[" + CN_ProductCategory + @"],[" + TABLE + @"].[" + CN_ProductGroup + @"],[" + TABLE + @"].[" + CN_PrCode + @"],[" + TABLE + @"].[" + CN_GuidSeqNum + @"],[" + TABLE + @"].[" + CN_InsertedBy + @"],[" + TABLE + @"].[" + CN_InsertedDateTime + @"],[" + TABLE + @"].[" + CN_LastChangedBy + @"],[" + TABLE + @"].[" + CN_LastChangedDateTime + @"] FROM [dbo].[" + TABLE + @"] WITH(NOLOCK) ";

    #endregion

    #region Cached column variables

    /// <summary>
    /// The cached fields hold the values last loaded from or saved to the row. Save compares them
    /// to the properties, and ResetFromCached copies them back.
    /// </summary>
    private int _seqNum = 0;
    private int _categoryID = 0;
    private string _productCategory = "";
    private string _productGroup = "";
    private string _prCode = "";
    private int _guidSeqNum = 0;
    private string _insertedBy = "";
    private DateTime? _insertedDateTime = null;
    private string _lastChangedBy = "";
    private DateTime? _lastChangedDateTime = null;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// Both the property and its cached field start at the same default, so a new instance has no
    /// pending changes. SeqNum 0 makes it an insert candidate.
    /// </summary>
    public RXE_GWCategory()
   : base()
    {
      SeqNum = _seqNum = 0;
      CategoryID = _categoryID = 0;
      ProductCategory = _productCategory = "";
      ProductGroup = _productGroup = "";
      PrCode = _prCode = "";
      GuidSeqNum = _guidSeqNum = 0;
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;

      AddOnInit(true);
    }

    /// <summary>
    /// With clearPrimaryKey true, the copy keeps SeqNum 0, so saving it inserts a new row instead
    /// of updating the source row. A null source gives a plain default instance.
    /// </summary>
    public RXE_GWCategory(RXE_GWCategory rxe_gwcategory, bool clearPrimaryKey = true) : this()
    {
      if (rxe_gwcategory != null)
      {
        // Properties and cached fields are both set, so the copy has no pending differences.
        if (!clearPrimaryKey) SeqNum = _seqNum = rxe_gwcategory.SeqNum;
        CategoryID = _categoryID = rxe_gwcategory.CategoryID;
        ProductCategory = _productCategory = rxe_gwcategory.ProductCategory;
        ProductGroup = _productGroup = rxe_gwcategory.ProductGroup;
        PrCode = _prCode = rxe_gwcategory.PrCode;
        GuidSeqNum = _guidSeqNum = rxe_gwcategory.GuidSeqNum;
        InsertedBy = _insertedBy = rxe_gwcategory.InsertedBy;
        InsertedDateTime = _insertedDateTime = rxe_gwcategory.InsertedDateTime;
        LastChangedBy = _lastChangedBy = rxe_gwcategory.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = rxe_gwcategory.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Used by the Get methods for each row the reader returns. The reader must already be
    /// positioned on a row.
    /// </summary>
    internal RXE_GWCategory(SqlDataReader rs)
   : this()
    {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Sets each property and its cached field from the row, which clears any pending edits.
    /// Ordinals 2, 3, 4, 6 and 8 are read with GetString, which throws on a SQL NULL, so those
    /// columns must hold values.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      SeqNum = _seqNum = rs.GetInt32(0);
      CategoryID = _categoryID = rs.GetInt32(1);
      ProductCategory = _productCategory = Utilities.EvalStringIgnoreTab(rs.GetString(2));
      ProductGroup = _productGroup = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(4));
      GuidSeqNum = _guidSeqNum = rs.GetInt32(5);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
    }

    /// <summary>
    /// Copies values into the properties only and leaves the cached fields alone, so the merged
    /// values show up as changes that the next Save writes. SeqNum is not copied, so the target row
    /// stays the same. LastChangedDateTime is copied, and Save uses it in the WHERE check.
    /// </summary>
    public void Merge(RXE_GWCategory rxe_gwcategory)
    {
      if (rxe_gwcategory != null)
      {
        CategoryID = rxe_gwcategory.CategoryID;
        ProductCategory = rxe_gwcategory.ProductCategory;
        ProductGroup = rxe_gwcategory.ProductGroup;
        PrCode = rxe_gwcategory.PrCode;
        GuidSeqNum = rxe_gwcategory.GuidSeqNum;
        InsertedBy = rxe_gwcategory.InsertedBy;
        InsertedDateTime = rxe_gwcategory.InsertedDateTime;
        LastChangedBy = rxe_gwcategory.LastChangedBy;
        LastChangedDateTime = rxe_gwcategory.LastChangedDateTime;
      }
      AddOnInit(false);
    }

    #endregion

    #region Column properties

    public int SeqNum
    { get; internal set; }

    public int CategoryID
    { get; set; }

    public string ProductCategory
    { get; set; }

    public string ProductGroup
    { get; set; }

    public string PrCode
    { get; set; }

    public int GuidSeqNum
    { get; set; }

    public string InsertedBy
    { get; internal set; }

    public DateTime? InsertedDateTime
    { get; internal set; }

    public string LastChangedBy
    { get; internal set; }

    public DateTime? LastChangedDateTime
    { get; internal set; }

    #endregion

    #region State variables

    /// <summary>
    /// A key of 0 means the object has never been inserted or has been deleted.
    /// </summary>
    public override bool ExistsInDatabase
    { get { return SeqNum != 0; } }

    public override bool IsInsert
    { get { return !this.ExistsInDatabase; } }

    #endregion

    #region Default UI Friendly Identifiers

    public override string DefaultFriendlyIdentity
    {
      get
      {
        return SeqNum.ToString();
      }
    }

    public override string DefaultFriendlyName
    {
      get
      {
        return TABLE;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Chooses UPDATE or INSERT from ExistsInDatabase. Both paths run PreSave, then validation
    /// unless it is skipped, and write only when the response list holds no error. Exceptions are
    /// logged and added to the returned list instead of being thrown.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = null;
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Update?
          if (this.ExistsInDatabase)
          {
            operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(operationResponseList, skipValidation);
            if (!skipValidation)
            {
              validator = GetDataValidator();
              operationResponseList.Validation = validator.Validate(ModelOperation.Update);
            }
            if (!operationResponseList.IsError)
            {
              // Worked example: if only ProductGroup and PrCode differ from the cache, the text
              // becomes UPDATE [dbo].[RXE_GWCategory] SET
              // [ProductGroup]=@ProductGroup,[PrCode]=@PrCode, followed by the WHERE clause.
              bool first = true;
              bool notSameAsCache = false;

              cmd.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";
              if (CategoryID != _categoryID)
              {
                // first stays true until the first changed column, so the first assignment
                // gets no leading comma and every later one does.
                cmd.CommandText += (first == false ? "," : "") + "[" + CN_CategoryID + "]=@" + CN_CategoryID + "";
                SqlHelper.AddWithValue(cmd, "@" + CN_CategoryID + "", CategoryID);
                notSameAsCache = true;
                first = false;
              }
              if (ProductCategory != _productCategory)
              {
                cmd.CommandText += (first == false ? "," : "") + "[" + CN_ProductCategory + "]=@" + CN_ProductCategory + "";
                // PrCode below has no *_SIZE constant and is sent as Char with the literal size 2.
                SqlHelper.AddWithValue(cmd, "@" + CN_ProductCategory + "", System.Data.SqlDbType.VarChar, PRODUCTCATEGORY_SIZE, EvalSqlString(false, true, ProductCategory));
                notSameAsCache = true;
                first = false;
              }
              if (ProductGroup != _productGroup)
              {
                cmd.CommandText += (first == false ? "," : "") + "[" + CN_ProductGroup + "]=@" + CN_ProductGroup + "";
                SqlHelper.AddWithValue(cmd, "@" + CN_ProductGroup + "", System.Data.SqlDbType.VarChar, PRODUCTGROUP_SIZE, EvalSqlString(false, true, ProductGroup));
                notSameAsCache = true;
                first = false;
              }
              if (PrCode != _prCode)
              {
                cmd.CommandText += (first == false ? "," : "") + "[" + CN_PrCode + "]=@" + CN_PrCode + "";
                SqlHelper.AddWithValue(cmd, "@" + CN_PrCode + "", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, PrCode));
                notSameAsCache = true;
                first = false;
              }
              // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are never
              // placed in the SET list. Changes to them are not written.
              if (GuidSeqNum != _guidSeqNum)
              {
                cmd.CommandText += (first == false ? "," : "") + "[" + CN_GuidSeqNum + "]=@" + CN_GuidSeqNum + "";
                SqlHelper.AddWithValue(cmd, "@" + CN_GuidSeqNum + "", GuidSeqNum);
                notSameAsCache = true;
                first = false;
              }
              
              // Matching on LastChangedDateTime as well as SeqNum makes the update hit no row if
              // the row's LastChangedDateTime no longer equals the property. A null property value
              // is matched with IS NULL, because = NULL never matches in SQL.
              cmd.CommandText += " WHERE [" + CN_SeqNum + "]=@" + CN_SeqNum + " ";
              SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum + "", SeqNum);
              if (!(LastChangedDateTime.HasValue))
              {
                cmd.CommandText += "AND [" + CN_LastChangedDateTime + "] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [" + CN_LastChangedDateTime + "]=@" + CN_LastChangedDateTime + "";
                SqlHelper.AddWithValue(cmd, "@" + CN_LastChangedDateTime + "", LastChangedDateTime.Value);
              }

              // When nothing differs from the cache, the SET list is empty and the statement is
              // never run. PostSave still runs in that case.
              if (notSameAsCache)
              {
                SqlResponse saveSqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                operationResponseList.AddResult("Save", saveSqlResponse);
                if (!saveSqlResponse.IsError)
                {
                  // Reloads the row so the cached fields take the saved values and any
                  // database-set columns.
                  Refresh();
                }
              }
              PostSave(operationResponseList, skipValidation);
            }
          }

          // Insert!
          else
          {
            operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(operationResponseList, skipValidation);
            if (!skipValidation)
            {
              validator = GetDataValidator();
              operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
            }
            if (!operationResponseList.IsError)
            {   
              // Only the five editable columns are inserted. SeqNum comes back as the identity
              // value, and the audit columns are read back by Refresh.
              cmd.CommandText = "INSERT INTO [dbo].[" + TABLE + "] ([" + CN_CategoryID + "],[" + CN_ProductCategory + "],[" + CN_ProductGroup + "],[" + CN_PrCode + "],[" + CN_GuidSeqNum + "]) VALUES (@" + CN_CategoryID + ",@" + CN_ProductCategory + ",@" + CN_ProductGroup + ",@" + CN_PrCode + ",@" + CN_GuidSeqNum + ")";

              SqlHelper.AddWithValue(cmd, "@" + CN_CategoryID + "", CategoryID);
              SqlHelper.AddWithValue(cmd, "@" + CN_ProductCategory + "", System.Data.SqlDbType.VarChar, PRODUCTCATEGORY_SIZE, EvalSqlString(false, true, ProductCategory));
              SqlHelper.AddWithValue(cmd, "@" + CN_ProductGroup + "", System.Data.SqlDbType.VarChar, PRODUCTGROUP_SIZE, EvalSqlString(false, true, ProductGroup));
              SqlHelper.AddWithValue(cmd, "@" + CN_PrCode + "", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, PrCode));
              SqlHelper.AddWithValue(cmd, "@" + CN_GuidSeqNum + "", GuidSeqNum);

              SqlResponse saveSqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              operationResponseList.AddResult("Save", saveSqlResponse);
              if (!saveSqlResponse.IsError)
              {
                // Setting SeqNum before Refresh is required, because Refresh looks the row up by
                // SeqNum.
                SeqNum = saveSqlResponse.Identity;
                Refresh();
              }
              PostSave(operationResponseList, skipValidation);
            }
          }
        }
      }
      catch (Exception x)
      {
        LOG.Error(x);
        // The list may still be null if creating the command throws, so one is created here to
        // carry the exception.
        if (operationResponseList == null) operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        operationResponseList.AddResult("Save", x);
      }
      return operationResponseList;
    }

    /// <summary>
    /// Returns true only when a row with the current SeqNum was found. If no row matches or an
    /// error is logged, it returns false and leaves the properties and cached fields as they were.
    /// </summary>
    public override bool Refresh()
    {
      bool ret = false;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [" + CN_SeqNum + "]=@" + CN_SeqNum + "";
          SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum + "", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              Init(rs);
              ret = true;
            }
          }
        }
      }
      catch (Exception x)
      {
        LOG.Error(x);
        ret = false;
      }
      return ret;
    }

    /// <summary>
    /// Returns null both when no row has this key and when the query fails, so callers cannot tell
    /// the two apart.
    /// </summary>
    public static RXE_GWCategory Get(int SeqNum)
    {
      RXE_GWCategory rxe_gwcategory = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [" + CN_SeqNum + "]=@" + CN_SeqNum + "";
          SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum + "", SeqNum);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              rxe_gwcategory = new RXE_GWCategory(rs);
            }
          }
        }
      }
      catch (Exception x)
      {
        LOG.Error(x);
        rxe_gwcategory = null;
      }
      return rxe_gwcategory;
    }

    /// <summary>
    /// The IN clause over the given keys is built by SqlHelper.AddSqlInClause. Rows come back in
    /// the order the reader returns them, and keys with no row are simply missing.
    /// </summary>
    public static List<RXE_GWCategory> Get(List<int> SeqNum)
    {
      List<RXE_GWCategory> rxe_gwcategoryList = new List<RXE_GWCategory>();
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[" + CN_SeqNum + "]", SeqNum, false, false);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              rxe_gwcategoryList.Add(new RXE_GWCategory(rs));
            }
          }
        }
      }
      catch (Exception x)
      {
        LOG.Error(x);
        // On any error the list is replaced with an empty one, so rows already read are dropped
        // rather than returned partly.
        rxe_gwcategoryList = new List<RXE_GWCategory>();
      }
      return rxe_gwcategoryList;
    }

    /// <summary>
    /// Discards unsaved edits by copying every cached field back to its property, SeqNum included.
    /// </summary>
    public void ResetFromCached()
    {
      SeqNum = _seqNum;
      CategoryID = _categoryID;
      ProductCategory = _productCategory;
      ProductGroup = _productGroup;
      PrCode = _prCode;
      GuidSeqNum = _guidSeqNum;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Validation runs before the DELETE unless it is skipped, and a validation error stops the
    /// delete. PostDelete is called with the result whether or not the SQL succeeded.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            validator = GetDataValidator();
            operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
          }
          if (!operationResponseList.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [" + CN_SeqNum + "]=@" + CN_SeqNum + "";
            SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum + "", SeqNum);
            SqlResponse saveSqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            operationResponseList.AddResult("Delete", saveSqlResponse);
            PostDelete(operationResponseList);
            if (!saveSqlResponse.IsError)
            {
              // After a successful delete, SeqNum 0 makes the object count as new again, so a
              // later Save inserts a fresh row with the same editable values. The audit values are
              // cleared in both the properties and the cached fields.
              SeqNum = _seqNum = 0;
              _insertedBy = _lastChangedBy = "";
              _insertedDateTime = _lastChangedDateTime = null;
              InsertedBy = _insertedBy;
              InsertedDateTime = _insertedDateTime;
              LastChangedBy = _lastChangedBy;
              LastChangedDateTime = _lastChangedDateTime;
            }
          }
        }
      }
      catch (Exception x)
      {
        LOG.Error(x);
        operationResponseList.AddResult("Delete", x);
      }
      return operationResponseList;
    }

    #endregion

    #region Object methods

    public override string ToString()
    {
      return @"RXE_GWCategory";
    }

    /// <summary>
    /// Identity is the key alone, so any two instances with SeqNum 0 are equal even when their
    /// other values differ.
    /// </summary>
    public override bool Equals(Object obj)
    {
      return (obj != null && obj is RXE_GWCategory && ((RXE_GWCategory)obj).SeqNum == this.SeqNum);
    }

    /// <summary>
    /// The hash follows SeqNum, which an insert or a successful delete changes. The object's hash
    /// therefore differs before and after those calls.
    /// </summary>
    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

    #endregion
  
  }
}
