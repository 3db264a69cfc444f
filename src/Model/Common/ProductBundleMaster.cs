/*
 * Maps one row of the ProductBundleMaster table to an object and back, using hand-built
 * parameterized SQL through SqlCommand and SqlDataReader. Each column has a public property for
 * the current value and a private field for the value last loaded or saved. Save compares the two
 * so an update writes only changed columns, and Init, Refresh and ResetFromCached keep or restore
 * that pairing. A SeqNum of zero means the row is not stored yet, so Save inserts, takes the new
 * identity as SeqNum and reloads; otherwise it updates under a check on LastChangedDateTime.
 * Static finders share one column list whose order Init depends on, and inserts first copy store,
 * size and SKU data from the linked Product.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// <para>Provides access to the [ProductBundleMaster] table.</para>
  /// </summary>
  public class ProductBundleMaster : AbstractModel
  {
    /// <summary>
    /// Logger for errors caught in the database methods; each catch logs here and then reports
    /// failure through its return value instead of rethrowing.
    /// </summary>
    private readonly static Logger LOG = LogManager.GetLogger(typeof(ProductBundleMaster).FullName);
    /// <summary>
    /// Table and column names, public so other code can refer to this table without repeating the
    /// literals; the SQL in this class writes the names out directly rather than reading these
    /// fields.
    /// </summary>
    public readonly static string TABLE = "ProductBundleMaster";
    public readonly static string CN_SeqNum = "SeqNum";
    public readonly static string CN_BundleName = "BundleName";
    public readonly static string CN_PriceListSeqNum = "PriceListSeqNum";
    public readonly static string CN_ColorSeqNum = "ColorSeqNum";
    public readonly static string CN_SKU = "SKU";
    public readonly static string CN_DefaultQty = "DefaultQty";
    public readonly static string CN_Store_Code = "Store_Code";
    public readonly static string CN_Source = "Source";
    public readonly static string CN_Width = "Width";
    public readonly static string CN_Length = "Length";
    public readonly static string CN_OldBundleMasterSeqnum = "OldBundleMasterSeqnum";
    public readonly static string CN_InsertedBy = "InsertedBy";
    public readonly static string CN_InsertedDateTime = "InsertedDateTime";
    public readonly static string CN_LastChangedBy = "LastChangedBy";
    public readonly static string CN_LastChangedDateTime = "LastChangedDateTime";
    /// <summary>
    /// Declared sizes given to the VarChar parameters in Save, one per string column written there;
    /// the InsertedBy and LastChangedBy sizes are not used by any statement in this class.
    /// </summary>
    public readonly static int BUNDLENAME_SIZE = 80;
    public readonly static int SKU_SIZE = 50;
    public readonly static int SOURCE_SIZE = 20;
    public readonly static int WIDTH_SIZE = 20;
    public readonly static int LENGTH_SIZE = 20;
    public readonly static int INSERTEDBY_SIZE = 100;
    public readonly static int LASTCHANGEDBY_SIZE = 100;

    #region Private fields.

    /// <summary>
    /// Cached copies of the column values as last read from or written to the database. Save
    /// compares each property with its field to choose the SET columns, and ResetFromCached copies
    /// them back. Only Init, the constructors and Delete write them, so editing a property alone
    /// marks that column as changed.
    /// </summary>
    private int _seqNum;
    private string _bundleName;
    private int _priceListSeqNum;
    private int _colorSeqNum;
    private string _sKU;
    private int _defaultQty;
    private int _store_Code;
    private string _source;
    private string _width;
    private string _length;
    private int _oldBundleMasterSeqnum;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion

    #region Constructors.
    
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ProductBundleMaster()
    {
      // Each assignment sets property and cached field together, so a fresh object has no pending
      // changes. AddOnInit(true) afterwards sets Source to "MANUAL" on the property only, leaving
      // _source empty.
      SeqNum = _seqNum = 0;
      BundleName = _bundleName = "";
      PriceListSeqNum = _priceListSeqNum = 0;
      ColorSeqNum = _colorSeqNum = 0;
      // SKU starts as null rather than the empty string used for the other text columns.
      SKU = null; _sKU = null;
      DefaultQty = _defaultQty = 0;
      Store_Code = _store_Code = 0;
      Source = _source = "";
      Width = _width = "";
      Length = _length = "";
      OldBundleMasterSeqnum = _oldBundleMasterSeqnum = 0;
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }

    /// <summary>
    /// Copy constructor.
    /// Clear the key to insert a new object in the database.
    /// </summary>
    /// <param name="productbundlemaster">Object to copy.</param>
    /// <param name="clearPrimaryKey">False to keep the primary key value of the existing object in the db, true to insert a new object in the db.</param>
    public ProductBundleMaster(ProductBundleMaster productbundlemaster, bool clearPrimaryKey = true)
      : this()
    {
      // A null source leaves the object in its default state, including Source "MANUAL", and skips
      // AddOnInit(false).
      if (productbundlemaster != null)
      {
        // With the default clearPrimaryKey of true, SeqNum stays 0, so ExistsInDatabase is false
        // and the first Save inserts a new row with these values; passing false keeps the key and
        // makes Save update the original row.
        if (!clearPrimaryKey) { SeqNum = _seqNum = productbundlemaster.SeqNum; }
        // Copying into both property and cached field means the copy starts with no pending
        // changes, so an update sends only edits made after copying.
        BundleName = _bundleName = productbundlemaster.BundleName;
        PriceListSeqNum = _priceListSeqNum = productbundlemaster.PriceListSeqNum;
        ColorSeqNum = _colorSeqNum = productbundlemaster.ColorSeqNum;
        SKU = _sKU = productbundlemaster.SKU;
        DefaultQty = _defaultQty = productbundlemaster.DefaultQty;
        Store_Code = _store_Code = productbundlemaster.Store_Code;
        Source = _source = productbundlemaster.Source;
        Width = _width = productbundlemaster.Width;
        Length = _length = productbundlemaster.Length;
        OldBundleMasterSeqnum = _oldBundleMasterSeqnum = productbundlemaster.OldBundleMasterSeqnum;
        InsertedBy = _insertedBy = productbundlemaster.InsertedBy;
        InsertedDateTime = _insertedDateTime = productbundlemaster.InsertedDateTime;
        LastChangedBy = _lastChangedBy = productbundlemaster.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = productbundlemaster.LastChangedDateTime;
        // Turns a null SKU into "" on the property only; the cached _sKU keeps null, so the two
        // differ and an update would include SKU.
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Internal Constructor. 
    /// Called whenever we are returning 1 or more rows from the database.
    /// </summary>
    internal ProductBundleMaster(SqlDataReader rs) : this()
    {
      // Init fills values from the row the reader is already positioned on; AddOnInit(false) then
      // applies the same null-SKU rule as the copy constructor.
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Initialize object from SqlDataReader.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      // Ordinals 0 to 14 follow the column order of BASE_QUERY, so reordering or adding columns
      // there must be matched here. Columns read with GetString or GetInt32 must be non-null,
      // since SqlDataReader throws on DBNull; only SKU and the two dates go through the nullable
      // helpers.
      SeqNum = _seqNum = rs.GetInt32(0);
      BundleName = _bundleName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      PriceListSeqNum = _priceListSeqNum = rs.GetInt32(2);
      ColorSeqNum = _colorSeqNum = rs.GetInt32(3);
      SKU = _sKU = SqlHelper.GetNullableString(rs, 4);
      DefaultQty = _defaultQty = rs.GetInt32(5);
      Store_Code = _store_Code = rs.GetInt32(6);
      Source = _source = Utilities.EvalStringIgnoreTab(rs.GetString(7));
      Width = _width = Utilities.EvalStringIgnoreTab(rs.GetString(8));
      Length = _length = Utilities.EvalStringIgnoreTab(rs.GetString(9));
      OldBundleMasterSeqnum = _oldBundleMasterSeqnum = rs.GetInt32(10);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
    }

    /// <summary>
    /// Merge in the specified object.
    /// </summary>
    public void Merge(ProductBundleMaster productbundlemaster)
    {
      // Copies the other object's values into the properties only, leaving the cached fields as
      // they were, so a later update treats every differing column as changed. SeqNum is not
      // copied, so merging never changes which row this object represents.
      if (productbundlemaster != null)
      {
        BundleName = productbundlemaster.BundleName;
        PriceListSeqNum = productbundlemaster.PriceListSeqNum;
        ColorSeqNum = productbundlemaster.ColorSeqNum;
        SKU = productbundlemaster.SKU;
        DefaultQty = productbundlemaster.DefaultQty;
        Store_Code = productbundlemaster.Store_Code;
        Source = productbundlemaster.Source;
        Width = productbundlemaster.Width;
        Length = productbundlemaster.Length;
        OldBundleMasterSeqnum = productbundlemaster.OldBundleMasterSeqnum;
        // Audit values are copied here, but Save never writes them, so they last only until the
        // next Refresh.
        InsertedBy = productbundlemaster.InsertedBy;
        InsertedDateTime = productbundlemaster.InsertedDateTime;
        LastChangedBy = productbundlemaster.LastChangedBy;
        LastChangedDateTime = productbundlemaster.LastChangedDateTime;
      }
      // Runs even when the argument is null, replacing a null SKU with "".
      AddOnInit(false);
    }
    #endregion
    
    #region Methods.

    /// <summary>
    /// Save data in database.  Issues either an insert or update as necessary.
    /// </summary>
    /// <param name="skipValidation">True to skip validation.</param>
    /// <returns>The results of the save operation.</returns>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      // Stays null until a branch creates it; the catch relies on that to build a response when
      // the exception came earlier, such as while getting the command.
      OperationResponseList operationResponseList = null;
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // The branch depends only on SeqNum being nonzero.
          if (ExistsInDatabase)
          { //-----------------------------------------------------------
            //UPDATE
            //-----------------------------------------------------------
            operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            // PreSave runs before validation so validators see any values it sets; the PreSave in
            // this class does nothing on update.
            PreSave(operationResponseList, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              operationResponseList.Validation = validator.Validate(ModelOperation.Update);
            }

            // When the response already reports an error, no statement is sent and PostSave is not
            // called.
            if (!operationResponseList.IsError)
            {
              // firstField decides whether a comma precedes the next assignment, and
              // someFieldChanged decides whether the statement runs at all. Only the ten data
              // columns can appear in the SET list; SeqNum and the audit columns never do.
              bool firstField = true;
              bool someFieldChanged = false;

              cmd.CommandText = @"UPDATE [dbo].[ProductBundleMaster] SET ";
              // Changes are found by comparing property with cached field; string comparison is by
              // value, so assigning the same text again adds nothing. Example: only Width changed
              // from "10" to "12" gives "UPDATE [dbo].[ProductBundleMaster] SET [Width]=@Width
              // WHERE [SeqNum]=@SeqNum AND ...".
              if (BundleName != _bundleName)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[BundleName]=@BundleName";
                SqlHelper.AddWithValue(cmd, "@BundleName", SqlDbType.VarChar, BUNDLENAME_SIZE, EvalSqlString(false, true, BundleName));
                someFieldChanged = true;
                firstField = false;
              }
              if (PriceListSeqNum != _priceListSeqNum)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                someFieldChanged = true;
                firstField = false;
              }
              if (ColorSeqNum != _colorSeqNum)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                someFieldChanged = true;
                firstField = false;
              }
              if (SKU != _sKU)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[SKU]=@SKU";
                // SKU is the one string passed with true as the first EvalSqlString flag, matching
                // that it is the only string column Init reads as nullable.
                SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(true, true, SKU));
                someFieldChanged = true;
                firstField = false;
              }
              if (DefaultQty != _defaultQty)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[DefaultQty]=@DefaultQty";
                SqlHelper.AddWithValue(cmd, "@DefaultQty", DefaultQty);
                someFieldChanged = true;
                firstField = false;
              }
              if (Store_Code != _store_Code)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[Store_Code]=@Store_Code";
                SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
                someFieldChanged = true;
                firstField = false;
              }
              if (Source != _source)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[Source]=@Source";
                SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, EvalSqlString(false, true, Source));
                someFieldChanged = true;
                firstField = false;
              }
              if (Width != _width)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[Width]=@Width";
                SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, EvalSqlString(false, true, Width));
                someFieldChanged = true;
                firstField = false;
              }
              if (Length != _length)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[Length]=@Length";
                SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, EvalSqlString(false, true, Length));
                someFieldChanged = true;
                firstField = false;
              }
              if (OldBundleMasterSeqnum != _oldBundleMasterSeqnum)
              {
                cmd.CommandText += (firstField ? "" : ",") + "[OldBundleMasterSeqnum]=@OldBundleMasterSeqnum";
                SqlHelper.AddWithValue(cmd, "@OldBundleMasterSeqnum", OldBundleMasterSeqnum);
                someFieldChanged = true;
                firstField = false;
              }

              // The key comes from the SeqNum property, which only code in this assembly can set.
              cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

              //Optimistic locking field.
              if (!LastChangedDateTime.HasValue)
              {
                // The row matches only if its stored LastChangedDateTime equals the value this
                // object holds; SQL's = never matches NULL, so a null value needs IS NULL instead.
                // If the stored value has changed since loading, no row matches and nothing is
                // updated.
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // With no changed column the statement is left unfinished and never run; no "Save"
              // result is added, but PostSave still runs.
              if (someFieldChanged)
              {
                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                operationResponseList.AddResult("Save", sqlResponse);
                if (!sqlResponse.IsError)
                {
                  // Refresh reloads every column, including audit columns this method never
                  // writes, and resets the cached fields so the next Save starts with no pending
                  // changes; its result is not checked.
                  Refresh();
                }
              }

              PostSave(operationResponseList, skipValidation);
            }
          }
          else
          { //-----------------------------------------------------------
            //INSERT  
            //-----------------------------------------------------------
            operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            // On insert PreSave calls LoadProductDataToBundle, which can overwrite Store_Code,
            // SKU, Width and Length from the Product before validation runs.
            PreSave(operationResponseList, skipValidation);

            if (!skipValidation)
            {
              validator = GetDataValidator();
              operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
            }

            if (!operationResponseList.IsError)
            {
              // Every data column is written regardless of the cached fields; SeqNum comes from
              // the identity and the audit columns are left out of the column list.
              cmd.CommandText = @"INSERT INTO [dbo].[ProductBundleMaster] ([BundleName],[PriceListSeqNum],[ColorSeqNum],[SKU],[DefaultQty],[Store_Code],[Source],[Width],[Length],[OldBundleMasterSeqnum]) VALUES (@BundleName,@PriceListSeqNum,@ColorSeqNum,@SKU,@DefaultQty,@Store_Code,@Source,@Width,@Length,@OldBundleMasterSeqnum)";
              SqlHelper.AddWithValue(cmd, "@BundleName", SqlDbType.VarChar, BUNDLENAME_SIZE, EvalSqlString(false, true, BundleName));
              SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
              SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
              SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(true, true, SKU));
              SqlHelper.AddWithValue(cmd, "@DefaultQty", DefaultQty);
              SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
              SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, EvalSqlString(false, true, Source));
              SqlHelper.AddWithValue(cmd, "@Width", SqlDbType.VarChar, WIDTH_SIZE, EvalSqlString(false, true, Width));
              SqlHelper.AddWithValue(cmd, "@Length", SqlDbType.VarChar, LENGTH_SIZE, EvalSqlString(false, true, Length));
              SqlHelper.AddWithValue(cmd, "@OldBundleMasterSeqnum", OldBundleMasterSeqnum);

              SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              operationResponseList.AddResult("Save", sqlResponse);
              if (!sqlResponse.IsError)
              {
                // The new identity becomes the key, so ExistsInDatabase turns true and Refresh can
                // find the row; the cached _seqNum is then set by Init inside Refresh.
                SeqNum = sqlResponse.Identity;
                Refresh();
              }

              PostSave(operationResponseList, skipValidation);
            }
          }
        }
      }
      catch (Exception e)
      {
        // Any exception, including one from PreSave or validation, is logged and recorded as a
        // "Save" result rather than thrown, so callers must inspect the returned list.
        LOG.Error(e);
        if (operationResponseList == null)
        {
          // The operation is chosen the same way as the main branch, from whether SeqNum is
          // nonzero at this point.
          operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        operationResponseList.AddResult("Save", e);
      }
      return operationResponseList;
    }

    /// <summary>
    /// Refresh the object instance with the latest data in the database.
    /// </summary>
    /// <returns>True if the refresh is successful.</returns>
    public override bool Refresh()
    {
      // Returns false both when no row has this SeqNum and when an exception occurs; for an
      // unsaved object the query asks for SeqNum 0.
      bool refreshed = false;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              // Init overwrites every property and cached field, discarding unsaved edits;
              // AddOnInit is not run here, so SKU can come back null.
              Init(rs);
              refreshed = true;
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        refreshed = false;
      }
      return refreshed;
    }

    /// <summary>
    /// Returns an object instance corresponding to the given params.
    /// </summary>
    /// <returns>An instance of the object if found, null if not found or an exception was thrown.</returns>
    public static ProductBundleMaster Get(int SeqNum)
    {
      // Null is returned for a missing row and for a database error alike, so callers cannot tell
      // the two apart; the error is only logged.
      ProductBundleMaster productbundlemaster = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              productbundlemaster = new ProductBundleMaster(rs);
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        productbundlemaster = null;
      }
      return productbundlemaster;
    }

    /// <summary>
    /// Returns a list of object instances corresponding to the given key values.
    /// </summary>
    /// <param name="SeqNum">The key values to look up.</param>
    /// <returns>The objects found; an empty list if none were found or an exception was thrown.</returns>
    public static List<ProductBundleMaster> Get(List<int> SeqNum)
    {
      // Unlike the finders under Extra Methods, this one returns an empty list rather than null
      // when nothing matches.
      List<ProductBundleMaster> productbundlemaster = new List<ProductBundleMaster>();
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + @"WHERE ";
          // The helper appends the condition on [SeqNum] for the given keys and adds the
          // parameters it needs.
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              productbundlemaster.Add(new ProductBundleMaster(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        // Replaces rows read before the failure, so a partial result is never returned.
        productbundlemaster = new List<ProductBundleMaster>();
      }
      return productbundlemaster;
    }

    /// <summary>
    /// Restore from cached values.
    /// </summary>
    public void ResetFromCached()
    {
      // Copies cached values back over the properties, undoing edits since the last load or save,
      // so an update afterwards finds no changed columns. SKU goes back to null if the cached
      // value is null, even after AddOnInit replaced it with "".
      SeqNum = _seqNum;
      BundleName = _bundleName;
      PriceListSeqNum = _priceListSeqNum;
      ColorSeqNum = _colorSeqNum;
      SKU = _sKU;
      DefaultQty = _defaultQty;
      Store_Code = _store_Code;
      Source = _source;
      Width = _width;
      Length = _length;
      OldBundleMasterSeqnum = _oldBundleMasterSeqnum;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Deletes data for the object from the database.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      // Delete skips PreSave; only validation runs before the statement.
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
            cmd.CommandText = @"DELETE FROM [dbo].[ProductBundleMaster] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            operationResponseList.AddResult("Delete", sqlResponse);

            // PostDelete runs whether or not the delete succeeded, with the result already in the
            // list.
            PostDelete(operationResponseList);

            // On success the key and audit values are cleared in both property and cache, so
            // ExistsInDatabase becomes false; the data columns keep their values, so a following
            // Save inserts them as a new row.
            if (!sqlResponse.IsError)
            {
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
        // An exception during validation or the delete is recorded under "Delete" rather than
        // thrown.
        operationResponseList.AddResult("Delete", e);
      }
      return operationResponseList;
    }
    #endregion

    #region Overridden methods.
    public override string ToString()
    {
      // Returns the table name only, with no values, so it does not tell instances apart.
      return "ProductBundleMaster";
    }

    public override bool Equals(Object obj)
    {
      if (obj == null) { return false; }
      if (!(obj is ProductBundleMaster)) { return false; }
      // Identity is SeqNum alone, so two unsaved objects (both 0) compare equal, and two objects
      // loaded from the same row are equal whatever their other values.
      return ((ProductBundleMaster)obj).SeqNum == SeqNum;
    }

    public override int GetHashCode()
    {
      // Hashes the same key Equals uses; because SeqNum changes on insert and delete, an object
      // placed in a hash-based collection before that change may no longer be found there.
      return SeqNum.GetHashCode();
    }
    #endregion

    #region Properties.
    /// <summary>
    /// The setter is internal, so outside this assembly the key changes only through Save, Delete
    /// and loading.
    /// </summary>
    public int SeqNum { get; internal set; }

    public string BundleName { get; set; }

    public int PriceListSeqNum { get; set; }

    public int ColorSeqNum { get; set; }

    public string SKU { get; set; }

    public int DefaultQty { get; set; }

    public int Store_Code { get; set; }

    public string Source { get; set; }

    public string Width { get; set; }

    public string Length { get; set; }

    public int OldBundleMasterSeqnum { get; set; }

    /// <summary>
    /// Audit values are public to read but internal to set; Save never writes them, so their values
    /// come from the database through Init.
    /// </summary>
    public string InsertedBy { get; internal set; }

    public DateTime? InsertedDateTime { get; internal set; }

    public string LastChangedBy { get; internal set; }

    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// A key of zero means not yet stored; Save, Refresh after insert, and the copy constructor all
    /// rely on this test.
    /// </summary>
    public override bool ExistsInDatabase { get { return (SeqNum != 0); } }

    public override bool IsInsert { get { return !ExistsInDatabase; } }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        // Key as text, for example SeqNum 42 gives "42" and an unsaved object gives "0".
        return "" + this.SeqNum;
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
    /// Both use the cached _priceListSeqNum, so they reflect the price list as last loaded or
    /// saved, not an unsaved edit to PriceListSeqNum.
    /// </summary>
    public bool IsReferenced { get { return Product.Exists(_priceListSeqNum); } }
    public bool IsActive { get { return Product.IsActive(_priceListSeqNum); } }

    public BundleSourceTypeFlag SourceType
    {
      get
      {
        // The enum is derived from the Source string on each read and stored back as a string on
        // write, so Source remains the only stored value.
        return BundleSourceTypeHelper.Get(Source);
      }

      set
      {
        Source = BundleSourceTypeHelper.Get(value);
      }
    }

    #endregion

    /// <summary>
    /// Additional initialization logic added here.
    /// </summary>
    /// <param name="isDefaultConstructor">True if object was instantiated via the default constructor.</param>
    protected override void AddOnInit(bool isDefaultConstructor)
    {
      // Only the default constructor path gives Source "MANUAL", on the property; _source stays
      // "", so for a new object Source already differs from the cache. The copy and row
      // constructors overwrite Source afterwards.
      if (isDefaultConstructor)
      {
        Source = "MANUAL";
      }
      else
      {
        // Row, copy and Merge paths call this with false, replacing a null SKU with "" on the
        // property only.
        if (SKU == null)
          SKU = "";
      }
    }

    /// <summary>
    /// Used to retrieve a DataValidator specific for this class.  This method is used internally by this class.
    /// </summary>
    /// <returns>A DataValidator appropriate for this class.</returns>
    public override IDataValidator GetDataValidator()
    {
      // A new validator bound to this instance is built on each call, so it sees the values at the
      // moment Save or Delete validates.
      return new ProductBundleMasterValidator(this);
    }

    /// <summary>
    /// Column order here fixes the ordinals Init reads. WITH(NOLOCK) lets reads see uncommitted
    /// changes from other transactions, and the trailing space lets callers append a WHERE clause
    /// directly.
    /// </summary>
    internal static string BASE_QUERY = @"SELECT [ProductBundleMaster].[SeqNum],[ProductBundleMaster].[BundleName],[ProductBundleMaster].[PriceListSeqNum],[ProductBundleMaster].[ColorSeqNum],[ProductBundleMaster].[SKU],[ProductBundleMaster].[DefaultQty],[ProductBundleMaster].[Store_Code],[ProductBundleMaster].[Source],[ProductBundleMaster].[Width],[ProductBundleMaster].[Length],[ProductBundleMaster].[OldBundleMasterSeqnum],[ProductBundleMaster].[InsertedBy],[ProductBundleMaster].[InsertedDateTime],[ProductBundleMaster].[LastChangedBy],[ProductBundleMaster].[LastChangedDateTime] FROM [dbo].[ProductBundleMaster] WITH(NOLOCK) ";

    #region Extra Methods
    public static List<ProductBundleMaster> GetWithPLSNColorSN(int priceListSeqNum, int colorSeqNum = 0)
    {
      // Stays null unless the reader reports rows, so no match yields null rather than an empty
      // list; callers must check for null.
      List<ProductBundleMaster> productbundlemaster = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // With the default colorSeqNum of 0 only rows stored with ColorSeqNum 0 match, not every
          // color.
          cmd.CommandText = BASE_QUERY + "WHERE [PriceListSeqNum]=@PriceListSeqNum AND [ColorSeqNum]=@ColorSeqNum";
          SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", priceListSeqNum);
          SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.HasRows)
              productbundlemaster = new List<ProductBundleMaster>();

            while (rs.Read())
            {
              productbundlemaster.Add(new ProductBundleMaster(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        // An error also yields null, indistinguishable from finding no rows.
        productbundlemaster = null;
      }
      return productbundlemaster;
    }

    /// <summary>
    /// Returns the object instances with the given color.
    /// </summary>
    /// <returns>The objects found, null if none were found or an exception was thrown.</returns>
    public static List<ProductBundleMaster> GetWithColorSN(int colorSeqNum)
    {
      List<ProductBundleMaster> productbundlemaster = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [ColorSeqNum]=@ColorSeqNum";
          SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.HasRows)
              productbundlemaster = new List<ProductBundleMaster>();

            while (rs.Read())
            {
              productbundlemaster.Add(new ProductBundleMaster(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        productbundlemaster = null;
      }
      return productbundlemaster;
    }

    public static bool HasBundles_ColorSeqNum(int colorSeqNum)
    {
      bool hasBundles = false;
      // Loads full rows just to test for existence; a database error also gives false, because
      // GetWithColorSN returns null then.
      List<ProductBundleMaster> bundlemasterList = GetWithColorSN(colorSeqNum);
      if (bundlemasterList != null && bundlemasterList.Count > 0) { hasBundles = true; }
      return hasBundles;
    }

    /// <summary>
    /// Checks bundles of every color for the price list.
    /// </summary>
    public static bool HasBundles_PricelistSeqNum(int PriceListSeqNum)
    {
      // Counts rows across all colors without loading them, unlike the per-color lookups; errors
      // are logged and reported as false.
      bool hasBundles = false;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[ProductBundleMaster] WITH(NOLOCK) WHERE [PriceListSeqNum]=@PriceListSeqNum";
          SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
          hasBundles = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        hasBundles = false;
      }
      return hasBundles;
    }

    public static List<int> GetBundleSeqNum(int priceListSeqNum, int colorSeqNum = 0)
    {
      List<int> productbundlemaster = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Runs the full BASE_QUERY but keeps only ordinal 0, the SeqNum column; same filter and
          // null-for-no-rows rule as GetWithPLSNColorSN.
          cmd.CommandText = BASE_QUERY + "WHERE [PriceListSeqNum]=@PriceListSeqNum AND [ColorSeqNum]=@ColorSeqNum";
          SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", priceListSeqNum);
          SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.HasRows)
              productbundlemaster = new List<int>();

            while (rs.Read())
            {
              productbundlemaster.Add(rs.GetInt32(0));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        productbundlemaster = null;
      }
      return productbundlemaster;
    }

    public static List<ProductBundleMaster> List(
        )
    {
      List<ProductBundleMaster> productbundlemaster = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // No WHERE clause: every row in the table is read and built into an object, and the
          // result is null when the table is empty.
          cmd.CommandText = BASE_QUERY;

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.HasRows)
              productbundlemaster = new List<ProductBundleMaster>();

            while (rs.Read())
            {
              productbundlemaster.Add(new ProductBundleMaster(rs));
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        productbundlemaster = null;
      }
      return productbundlemaster;
    }

    /// <summary>
    /// Fills bundle fields from the linked Product so an insert takes store, size and SKU from it
    /// rather than from the caller; called only from PreSave on insert.
    /// </summary>
    private void LoadProductDataToBundle()
    {
      // A PriceListSeqNum of 0 leaves all fields as the caller set them.
      if (PriceListSeqNum != 0)
      {
        // Any exception here propagates out of PreSave to Save's catch, so the insert is not
        // attempted and the error is recorded in the response.
        Product product = Product.Get(PriceListSeqNum, false, false, false, ColorSeqNum);
        Store_Code = product.StoreCode;
        // Width and Length are replaced only for Item inventory; for other types the caller's
        // values are inserted.
        if (product.InventoryType == InventoryType.Item)
        {
          Width = product.ItemWidth;
          Length = product.ItemLength;
        }
        // Only the first entry in Colors is consulted; a blank or whitespace SKU there stores "".
        if (!string.IsNullOrWhiteSpace(product.Colors[0].SkuValue))
          SKU = product.Colors[0].SkuValue;
        else
          SKU = "";
      }
    }
    #endregion

    #region DbOperations
    /// <summary>
    /// Called before committing Insert/Update/Delete to database
    /// </summary>
    /// <param name="operationResponseList">OperationResponseList object in PreSave method</param>
    /// <param name="skipValidation">Skip input validation before <paramref name="operationResponseList"/> save to database</param>
    protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
    {
      // Only inserts are prepared here; updates keep whatever values the caller set.
      if (operationResponseList.Operation == ModelOperation.Insert)
        LoadProductDataToBundle();
    }
    #endregion
  }
}
