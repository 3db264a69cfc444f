/*
 * Maps one row of the ProductBundleDetail table to an object and loads, inserts, updates and
 * deletes it through parameterized SqlCommand text. Each column has a public property plus a
 * private cached copy. Constructors, Init and Refresh set both, while callers and Merge change
 * only the property, so Save can compare the two and write just the changed columns. After a
 * successful insert or update Save calls Refresh, which rereads the row through Init and re-syncs
 * both copies. Inserts first pull store code, sizes and SKU from the linked product in PreSave.
 * Updates match on SeqNum plus LastChangedDateTime, so they only touch a row whose
 * LastChangedDateTime still equals the value this instance holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common {
    /// <summary>
    /// SeqNum is the identity key; zero marks an instance not yet in the database, which steers
    /// Save to insert and makes Equals treat all unsaved instances as equal.
    /// </summary>
    public class ProductBundleDetail : AbstractModel {

        #region Constructors

            /// <summary>
            /// Sets both the properties and the cached copies to empty defaults, then
            /// AddOnInit(true) sets Source to "MANUAL" on the property only, so _source stays
            /// empty.
            /// </summary>
            public ProductBundleDetail() {
                SeqNum = _seqNum = 0;
                BundleSeqNum = _bundleSeqNum = 0;
                PriceListSeqNum = _priceListSeqNum = 0;
                ColorSeqNum = _colorSeqNum = 0;
                SKU = _sKU = null;
                DetailName = _detailName = "";
                DefaultQty = _defaultQty = 0;
                Store_Code = _store_Code = 0;
                Source = _source = "";
                Width = _width = "";
                Length = _length = "";
                OldBundleDetailSeqnum = _oldBundleDetailSeqnum = 0;
                InsertedBy = _insertedBy = "";
                InsertedDateTime = _insertedDateTime = null;
                LastChangedBy = _lastChangedBy = "";
                LastChangedDateTime = _lastChangedDateTime = null;

                AddOnInit(true); }

            /// <summary>
            /// With the default clearPrimaryKey of true the copy keeps SeqNum 0, so saving it
            /// inserts a new row instead of updating the source's row; pass false to keep the key.
            /// Both the property and the cached copy take the source's current property values, so
            /// unsaved edits in the source count as unchanged in the copy. A null argument leaves
            /// the default-constructed state.
            /// </summary>
            public ProductBundleDetail(ProductBundleDetail productbundledetail, bool clearPrimaryKey = true) : this() {
                if ( productbundledetail != null ) {
                    if ( !clearPrimaryKey ) { SeqNum = _seqNum = productbundledetail.SeqNum; }
                    BundleSeqNum = _bundleSeqNum = productbundledetail.BundleSeqNum;
                    PriceListSeqNum = _priceListSeqNum = productbundledetail.PriceListSeqNum;
                    ColorSeqNum = _colorSeqNum = productbundledetail.ColorSeqNum;
                    SKU = _sKU = productbundledetail.SKU;
                    DetailName = _detailName = productbundledetail.DetailName;
                    DefaultQty = _defaultQty = productbundledetail.DefaultQty;
                    Store_Code = _store_Code = productbundledetail.Store_Code;
                    Source = _source = productbundledetail.Source;
                    Width = _width = productbundledetail.Width;
                    Length = _length = productbundledetail.Length;
                    OldBundleDetailSeqnum = _oldBundleDetailSeqnum = productbundledetail.OldBundleDetailSeqnum;
                    InsertedBy = _insertedBy = productbundledetail.InsertedBy;
                    InsertedDateTime = _insertedDateTime = productbundledetail.InsertedDateTime;
                    LastChangedBy = _lastChangedBy = productbundledetail.LastChangedBy;
                    LastChangedDateTime = _lastChangedDateTime = productbundledetail.LastChangedDateTime;

                    AddOnInit(false); } }

            /// <summary>
            /// Used by the Get methods; the reader must already be positioned on a row whose
            /// columns follow BASE_QUERY's order.
            /// </summary>
            internal ProductBundleDetail(SqlDataReader rs) : this() { 
                Init(rs);
                AddOnInit(false); }
            /// <summary>
            /// Reads by ordinal, so these positions must match the column list in BASE_QUERY.
            /// Columns 5, 8, 9, 10, 12 and 14 are read with GetString and so must not be NULL; SKU
            /// and the two dates go through the nullable helpers. Refresh also calls this, which is
            /// what clears pending changes after a save.
            /// </summary>
            private void Init(SqlDataReader rs) { 
                SeqNum = _seqNum = rs.GetInt32(0);
                BundleSeqNum = _bundleSeqNum = rs.GetInt32(1);
                PriceListSeqNum = _priceListSeqNum = rs.GetInt32(2);
                ColorSeqNum = _colorSeqNum = rs.GetInt32(3);
                SKU = _sKU = SqlHelper.GetNullableString(rs,4);
                DetailName = _detailName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
                DefaultQty = _defaultQty = rs.GetInt32(6);
                Store_Code = _store_Code = rs.GetInt32(7);
                Source = _source = Utilities.EvalStringIgnoreTab(rs.GetString(8));
                Width = _width = Utilities.EvalStringIgnoreTab(rs.GetString(9));
                Length = _length = Utilities.EvalStringIgnoreTab(rs.GetString(10));
                OldBundleDetailSeqnum = _oldBundleDetailSeqnum = rs.GetInt32(11);
                InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
                InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,13);
                LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
                LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,15); }

            /// <summary>
            /// Copies every value except SeqNum into the properties only, leaving the cached copies
            /// untouched, so the next Save on an existing row sends each merged column that differs
            /// from what was loaded.
            /// </summary>
            public void Merge(ProductBundleDetail productbundledetail) {
                if ( productbundledetail != null ) {
                    BundleSeqNum = productbundledetail.BundleSeqNum;
                    PriceListSeqNum = productbundledetail.PriceListSeqNum;
                    ColorSeqNum = productbundledetail.ColorSeqNum;
                    SKU = productbundledetail.SKU;
                    DetailName = productbundledetail.DetailName;
                    DefaultQty = productbundledetail.DefaultQty;
                    Store_Code = productbundledetail.Store_Code;
                    Source = productbundledetail.Source;
                    Width = productbundledetail.Width;
                    Length = productbundledetail.Length;
                    OldBundleDetailSeqnum = productbundledetail.OldBundleDetailSeqnum;
                    InsertedBy = productbundledetail.InsertedBy;
                    InsertedDateTime = productbundledetail.InsertedDateTime;
                    LastChangedBy = productbundledetail.LastChangedBy;
                    LastChangedDateTime = productbundledetail.LastChangedDateTime; }

                // Runs even when the argument is null, which resets FlagForDelete to false and
                // turns a null SKU into an empty string.
                AddOnInit(false); }

        #endregion

        #region Properties

            /// <summary>
            /// Setters on SeqNum and the four audit properties are internal, so outside this
            /// assembly they change only through loading, copying, Merge, Save, Refresh and Delete.
            /// </summary>
            public int SeqNum { get; internal set; } 
            public int BundleSeqNum { get; set; }
            public int PriceListSeqNum { get; set; }
            public int ColorSeqNum { get; set; }
            public string SKU { get; set; } 
            public string DetailName { get; set; } 
            public int DefaultQty { get; set; }
            public int Store_Code { get; set; }
            public string Source { get; set; } 
            public string Width { get; set; } 
            public string Length { get; set; } 
            public int OldBundleDetailSeqnum { get; set; }
            public string InsertedBy { get; internal set; } 
            public DateTime? InsertedDateTime { get; internal set; } 
            public string LastChangedBy { get; internal set; } 
            public DateTime? LastChangedDateTime { get; internal set; } 

        #endregion

        #region AbstractModel Impl

            /// <summary>
            /// Both the insert-or-update choice in Save and the catch block's choice of operation
            /// rest on this zero test, so assigning SeqNum directly changes which statement Save
            /// runs.
            /// </summary>
            public override bool ExistsInDatabase { get { return this.SeqNum != 0; } }
            public override bool IsInsert { get { return !ExistsInDatabase; } }
            public override string DefaultFriendlyIdentity { get { return SeqNum.ToString(); } }
            public override string DefaultFriendlyName { get { return TABLE; } }

            /// <summary>
            /// Returns a response list instead of throwing: any exception is logged and added to
            /// the list under "Save", creating the list first if the failure came before it
            /// existed. Validation runs after PreSave, so on insert the validator sees the store
            /// code, sizes and SKU loaded from the product.
            /// </summary>
            public override OperationResponseList Save(bool skipValidation = false) {
              OperationResponseList result = null;
              Validation.IDataValidator validator = null;
              try { using ( SqlCommand cmd = DbLogon.SqlCommand ) { 
                // Update path, taken when SeqNum is nonzero.
                if ( ExistsInDatabase ) {

                  result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                  // The PreSave override here acts only on inserts, so on this path it changes
                  // nothing.
                  PreSave(result, skipValidation);
                  if ( !skipValidation ) { validator = GetDataValidator(); result.Validation = validator.Validate(ModelOperation.Update); }
                  if ( !result.IsError ) {

                    // initSetClause tells whether a comma is needed before the next assignment;
                    // hasChanges tells whether any column differs from its cached copy.
                    bool initSetClause = true;
                    bool hasChanges = false;

                    cmd.CommandText = "UPDATE [dbo].[ProductBundleDetail] SET ";
                    // Each line compares a property with its cached copy and appends one
                    // assignment. For example, if only DefaultQty and Width changed, the text
                    // becomes UPDATE [dbo].[ProductBundleDetail] SET
                    // [DefaultQty]=@DefaultQty,[Width]=@Width followed by the WHERE clause.
                    if ( BundleSeqNum != _bundleSeqNum ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[BundleSeqNum]=@BundleSeqNum"; SqlHelper.AddWithValue(cmd,"@BundleSeqNum",BundleSeqNum); hasChanges= true; initSetClause=false; }
                    if ( PriceListSeqNum != _priceListSeqNum ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[PriceListSeqNum]=@PriceListSeqNum"; SqlHelper.AddWithValue(cmd,"@PriceListSeqNum",PriceListSeqNum); hasChanges= true; initSetClause=false; }
                    if ( ColorSeqNum != _colorSeqNum ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[ColorSeqNum]=@ColorSeqNum"; SqlHelper.AddWithValue(cmd,"@ColorSeqNum",ColorSeqNum); hasChanges= true; initSetClause=false; }
                    // String comparisons use value equality, so a property set to an equal string
                    // is not sent. SKU is the only string bound with the first EvalSqlString flag
                    // set to true.
                    if ( SKU != _sKU ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[SKU]=@SKU"; SqlHelper.AddWithValue(cmd,"@SKU",SqlDbType.VarChar,SKU_SIZE,EvalSqlString(true,true,SKU)); hasChanges= true; initSetClause=false; }
                    if ( DetailName != _detailName ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[DetailName]=@DetailName"; SqlHelper.AddWithValue(cmd,"@DetailName",SqlDbType.VarChar,DETAILNAME_SIZE,EvalSqlString(false,true,DetailName)); hasChanges= true; initSetClause=false; }
                    if ( DefaultQty != _defaultQty ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[DefaultQty]=@DefaultQty"; SqlHelper.AddWithValue(cmd,"@DefaultQty",DefaultQty); hasChanges= true; initSetClause=false; }
                    if ( Store_Code != _store_Code ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[Store_Code]=@Store_Code"; SqlHelper.AddWithValue(cmd,"@Store_Code",Store_Code); hasChanges= true; initSetClause=false; }
                    if ( Source != _source ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[Source]=@Source"; SqlHelper.AddWithValue(cmd,"@Source",SqlDbType.VarChar,SOURCE_SIZE,EvalSqlString(false,true,Source)); hasChanges= true; initSetClause=false; }
                    if ( Width != _width ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[Width]=@Width"; SqlHelper.AddWithValue(cmd,"@Width",SqlDbType.VarChar,WIDTH_SIZE,EvalSqlString(false,true,Width)); hasChanges= true; initSetClause=false; }
                    if ( Length != _length ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[Length]=@Length"; SqlHelper.AddWithValue(cmd,"@Length",SqlDbType.VarChar,LENGTH_SIZE,EvalSqlString(false,true,Length)); hasChanges= true; initSetClause=false; }
                    if ( OldBundleDetailSeqnum != _oldBundleDetailSeqnum ) { cmd.CommandText+= ( initSetClause ? "" : "," ) + "[OldBundleDetailSeqnum]=@OldBundleDetailSeqnum"; SqlHelper.AddWithValue(cmd,"@OldBundleDetailSeqnum",OldBundleDetailSeqnum); hasChanges= true; initSetClause=false; }
                    // The audit columns are never assigned in this SET clause; they are only read
                    // back by Refresh.
                    cmd.CommandText+= " WHERE [SeqNum]=@SeqNum ";
                    SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                    // A null LastChangedDateTime must be matched with IS NULL, because an equality
                    // test against NULL never matches a row.
                    if ( LastChangedDateTime == null ) { cmd.CommandText+= "AND [LastChangedDateTime] IS NULL"; }
                    else { cmd.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd,"@LastChangedDateTime",LastChangedDateTime.Value); }

                    // With no changed columns nothing is executed and no Refresh happens, but
                    // PostSave still runs below.
                    if ( hasChanges ) {

                      // The response, error or not, is added under "Save"; only success triggers
                      // Refresh, which re-syncs the cached copies so the same changes are not sent
                      // again.
                      SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                      result.AddResult("Save", sqlResponse);
                      if ( !sqlResponse.IsError ) { Refresh(); } }

                    PostSave(result, skipValidation); } } 

                else {

                  // Insert path, taken when SeqNum is zero.
                  result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                  // On insert PreSave calls LoadProductDataToBundle, which may overwrite
                  // Store_Code, Width, Length and SKU before validation and before the values are
                  // bound.
                  PreSave(result, skipValidation);
                  if ( !skipValidation ) { validator = GetDataValidator(); result.Validation = validator.Validate(ModelOperation.Insert); }
                  if ( !result.IsError ) {

                    // SeqNum and the four audit columns are not supplied here; Refresh reads
                    // whatever the table holds for them after the insert.
                    cmd.CommandText = "INSERT INTO [dbo].[ProductBundleDetail] ([BundleSeqNum],[PriceListSeqNum],[ColorSeqNum],[SKU],[DetailName],[DefaultQty],[Store_Code],[Source],[Width],[Length],[OldBundleDetailSeqnum]) VALUES (@BundleSeqNum,@PriceListSeqNum,@ColorSeqNum,@SKU,@DetailName,@DefaultQty,@Store_Code,@Source,@Width,@Length,@OldBundleDetailSeqnum)";
                    SqlHelper.AddWithValue(cmd,"@BundleSeqNum",BundleSeqNum);
                    SqlHelper.AddWithValue(cmd,"@PriceListSeqNum",PriceListSeqNum);
                    SqlHelper.AddWithValue(cmd,"@ColorSeqNum",ColorSeqNum);
                    SqlHelper.AddWithValue(cmd,"@SKU",SqlDbType.VarChar,SKU_SIZE,EvalSqlString(true,true,SKU));
                    SqlHelper.AddWithValue(cmd,"@DetailName",SqlDbType.VarChar,DETAILNAME_SIZE,EvalSqlString(false,true,DetailName));
                    SqlHelper.AddWithValue(cmd,"@DefaultQty",DefaultQty);
                    SqlHelper.AddWithValue(cmd,"@Store_Code",Store_Code);
                    SqlHelper.AddWithValue(cmd,"@Source",SqlDbType.VarChar,SOURCE_SIZE,EvalSqlString(false,true,Source));
                    SqlHelper.AddWithValue(cmd,"@Width",SqlDbType.VarChar,WIDTH_SIZE,EvalSqlString(false,true,Width));
                    SqlHelper.AddWithValue(cmd,"@Length",SqlDbType.VarChar,LENGTH_SIZE,EvalSqlString(false,true,Length));
                    SqlHelper.AddWithValue(cmd,"@OldBundleDetailSeqnum",OldBundleDetailSeqnum);
                    SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                    result.AddResult("Save", sqlResponse);
                    // SeqNum is set before Refresh because Refresh looks the row up by SeqNum;
                    // from here on the instance counts as existing and a further Save updates.
                    if ( !sqlResponse.IsError ) { SeqNum = sqlResponse.Identity; Refresh(); }
                    PostSave(result, skipValidation); } } 
              } } catch (Exception exc) { LOG.Error(exc); if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); result.AddResult("Save", exc); } return result; }

            /// <summary>
            /// Overwrites both properties and cached copies from the row with this SeqNum,
            /// discarding unsaved edits. Returns false with the instance unchanged when no row
            /// matches, and false after logging when the query throws.
            /// </summary>
            public override bool Refresh() { bool result = false;
              try { using ( SqlCommand cmd = DbLogon.SqlCommand ) { 
                cmd.CommandText = BASE_QUERY+ "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                using ( SqlDataReader rs = cmd.ExecuteReader() ) { if ( rs.Read() ) { Init(rs); result = true; } } } }
              catch (Exception exc) { LOG.Error(exc); result = false; } return result; }

            /// <summary>
            /// Returns null both when no row has this SeqNum and when the query throws, so callers
            /// cannot tell the two apart.
            /// </summary>
            public static ProductBundleDetail Get(int SeqNum) { ProductBundleDetail result = null;
              try { using ( SqlCommand cmd = DbLogon.SqlCommand ) { cmd.CommandText = BASE_QUERY+ "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                using ( SqlDataReader rs = cmd.ExecuteReader() ) { if ( rs.Read() ) { result = new ProductBundleDetail(rs); } } } }
              catch (Exception exc) { LOG.Error(exc); result = null; }
              return result; }

            /// <summary>
            /// Loads the rows whose SeqNum is in the list with one query. Without an ORDER BY the
            /// result order follows the database, not the input list; on any exception an empty
            /// list is returned.
            /// </summary>
            public static List<ProductBundleDetail> Get(List<int> SeqNum) { List<ProductBundleDetail> result = new List<ProductBundleDetail>();
              try { using ( SqlCommand cmd = DbLogon.SqlCommand ) { 
                // BASE_QUERY ends with a space so "WHERE " joins it cleanly; AddSqlInClause then
                // appends the condition on [SeqNum] and its parameters to the same command.
                cmd.CommandText = BASE_QUERY+ "WHERE "; SqlHelper.AddSqlInClause<int>(cmd,"@Param","[SeqNum]",SeqNum);
                using ( SqlDataReader rs = cmd.ExecuteReader() ) { while ( rs.Read() ) { result.Add(new ProductBundleDetail(rs)); } } } }
              catch (Exception exc) { LOG.Error(exc); result = new List<ProductBundleDetail>(); } return result; }

            /// <summary>
            /// Undoes unsaved edits by copying each cached value back into its property, SeqNum
            /// included; afterwards Save's update path finds no changed columns.
            /// </summary>
            public void ResetFromCached() {
                SeqNum = _seqNum;
                BundleSeqNum = _bundleSeqNum;
                PriceListSeqNum = _priceListSeqNum;
                ColorSeqNum = _colorSeqNum;
                SKU = _sKU;
                DetailName = _detailName;
                DefaultQty = _defaultQty;
                Store_Code = _store_Code;
                Source = _source;
                Width = _width;
                Length = _length;
                OldBundleDetailSeqnum = _oldBundleDetailSeqnum;
                InsertedBy = _insertedBy;
                InsertedDateTime = _insertedDateTime;
                LastChangedBy = _lastChangedBy;
                LastChangedDateTime = _lastChangedDateTime; }

            /// <summary>
            /// Deletes by SeqNum alone, without the LastChangedDateTime match used by updates.
            /// Validation can block it, and an exception is logged and added to the result under
            /// "Delete".
            /// </summary>
            public override OperationResponseList Delete(bool skipValidation = false) {
              OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);Validation.IDataValidator validator = null;
              try { using ( SqlCommand cmd = DbLogon.SqlCommand ) { 
                if ( !skipValidation ) { validator = GetDataValidator(); result.Validation = validator.Validate(ModelOperation.Delete); }
                if ( !result.IsError ) {

                  cmd.CommandText = "DELETE FROM [dbo].[ProductBundleDetail] WHERE [SeqNum]=@SeqNum";
                  SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                  SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                  // PostDelete runs whenever the statement was executed, whether or not it
                  // reported an error.
                  result.AddResult("Delete", sqlResponse);PostDelete(result);

                  // On success SeqNum and the audit fields are cleared in both copies while the
                  // other values stay, so ExistsInDatabase turns false and a later Save would
                  // insert a new row with those values.
                  if (!sqlResponse.IsError) { SeqNum = _seqNum = 0;
                    InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null; LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null;} } } }
              catch (Exception exc) { LOG.Error(exc); result.AddResult("Delete", exc); } return result; }

            public override string ToString() { return "ProductBundleDetail"; }

            /// <summary>
            /// Identity is SeqNum alone, so any two unsaved instances compare equal, and a loaded
            /// copy equals the original even with different edits.
            /// </summary>
            public override bool Equals(object obj) {
                return (( obj != null ) && ( obj is ProductBundleDetail ) && ( ((ProductBundleDetail)obj).SeqNum == SeqNum )); }

            /// <summary>
            /// Matches Equals, but the hash changes when Save assigns SeqNum, so an unsaved
            /// instance used as a dictionary key or set member is not found after it is inserted.
            /// </summary>
            public override int GetHashCode() { return SeqNum.GetHashCode(); }

        #endregion

        #region Other Properties

            /// <summary>
            /// Reads and writes the Source string through BundleSourceTypeHelper, so setting this
            /// is a Source change that Save will write.
            /// </summary>
            public Model.Flags.BundleSourceTypeFlag SourceType { 
                get { return Flags.BundleSourceTypeHelper.Get(Source); } 
                set { Source = Flags.BundleSourceTypeHelper.Get(value); } }

            /// <summary>
            /// Held only in memory: no statement reads it, and AddOnInit resets it to false on
            /// every construction and on Merge.
            /// </summary>
            public bool FlagForDelete {
                get { return _flagForDelete; }
                set { _flagForDelete = value; } }

        #endregion

		#region Validation/Init/Save

            /// <summary>
            /// Runs at the end of each constructor and of Merge. The default constructor gets
            /// Source "MANUAL" on the property only; the other paths only replace a null SKU with
            /// an empty string, again on the property only, so a row loaded with a NULL SKU reads
            /// as "" yet counts as changed in the next update.
            /// </summary>
            protected override void AddOnInit(bool isDefaultConstructor) { 
                _flagForDelete = false;
                if (isDefaultConstructor) {
                    Source = "MANUAL";
                    return;
                }
                if ( SKU == null ) {
                    SKU = "";
                }
            }

            /// <summary>
            /// Save and Delete create a fresh validator for this instance on every call unless
            /// skipValidation is true.
            /// </summary>
            public override Validation.IDataValidator GetDataValidator() { return new Validation.Common.ProductBundleDetailValidator(this); }

            /// <summary>
            /// Loads all detail rows of one bundle; returns an empty list both when none exist and
            /// when the query throws.
            /// </summary>
            public static List<ProductBundleDetail> GetWithBundleSeqnum(int BundleSeqNum) {
                List<ProductBundleDetail> result = new List<ProductBundleDetail>();
                try { using ( SqlCommand cmd = DbLogon.SqlCommand ) { 
                    cmd.CommandText = BASE_QUERY + "WHERE [BundleSeqNum]=@BundleSeqNum";
                    SqlHelper.AddWithValue(cmd, "@BundleSeqNum", BundleSeqNum);
                    using ( SqlDataReader rs = cmd.ExecuteReader() ) { while ( rs.Read() ) { result.Add(new ProductBundleDetail(rs)); } } } }
                catch (Exception exc) { LOG.Error(exc); result = new List<ProductBundleDetail>(); } return result; }

            /// <summary>
            /// Fills fields from the product chosen by PriceListSeqNum and ColorSeqNum; does
            /// nothing when PriceListSeqNum is 0 or no product is found.
            /// </summary>
            private void LoadProductDataToBundle() {
                if (PriceListSeqNum != 0) {
                    Product product = Product.Get(PriceListSeqNum, false, false, false, ColorSeqNum);
                    if (product != null) {
                        Store_Code = product.StoreCode;
                        // Width and Length are copied only for item inventory; otherwise the
                        // values already on this instance are kept.
                        if (product.InventoryType == Flags.InventoryType.Item) {
                            Width = product.ItemWidth;
                            Length = product.ItemLength;
                        }                        
                        // Only the first color entry is read, so the product must have at least
                        // one; a blank SKU value becomes an empty string, not null.
                        if (!string.IsNullOrWhiteSpace(product.Colors[0].SkuValue)) {
                            SKU = product.Colors[0].SkuValue;
                        } else {
                            SKU = "";
                        }
                    }
               }

            }

            /// <summary>
            /// Called by Save before validation; on updates it leaves the values alone, so changing
            /// the product on an existing detail does not reload store code, sizes or SKU.
            /// </summary>
            protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation) {                
                if (operationResponseList.Operation == ModelOperation.Insert) {                    
                    LoadProductDataToBundle();
                }
            }
        #endregion

        #region Static Members
  
            private static readonly Logger LOG = LogManager.GetLogger(typeof(ProductBundleDetail).FullName);
            /// <summary>
            /// TABLE also serves as DefaultFriendlyName; each CN_ constant holds one column name.
            /// </summary>
            public static readonly string TABLE = "ProductBundleDetail";
            public static readonly string CN_SeqNum = "SeqNum";
            public static readonly string CN_BundleSeqNum = "BundleSeqNum";
            public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
            public static readonly string CN_ColorSeqNum = "ColorSeqNum";
            public static readonly string CN_SKU = "SKU";
            public static readonly string CN_DetailName = "DetailName";
            public static readonly string CN_DefaultQty = "DefaultQty";
            public static readonly string CN_Store_Code = "Store_Code";
            public static readonly string CN_Source = "Source";
            public static readonly string CN_Width = "Width";
            public static readonly string CN_Length = "Length";
            public static readonly string CN_OldBundleDetailSeqnum = "OldBundleDetailSeqnum";
            public static readonly string CN_InsertedBy = "InsertedBy";
            public static readonly string CN_InsertedDateTime = "InsertedDateTime";
            public static readonly string CN_LastChangedBy = "LastChangedBy";
            public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
            /// <summary>
            /// These sizes are passed as the varchar parameter lengths in Save for SKU, DetailName,
            /// Source, Width and Length.
            /// </summary>
            public static readonly int SKU_SIZE = 50;
            public static readonly int DETAILNAME_SIZE = 80;
            public static readonly int SOURCE_SIZE = 20;
            public static readonly int WIDTH_SIZE = 20;
            public static readonly int LENGTH_SIZE = 20;
            public static readonly int INSERTEDBY_SIZE = 100;
            public static readonly int LASTCHANGEDBY_SIZE = 100;
            /// <summary>
            /// The trailing space lets callers append WHERE directly, and the column order fixes
            /// the ordinals Init reads. WITH(NOLOCK) reads without taking shared locks, so results
            /// can include uncommitted changes from other transactions.
            /// </summary>
            internal static string BASE_QUERY = "SELECT [ProductBundleDetail].[SeqNum],[ProductBundleDetail].[BundleSeqNum],[ProductBundleDetail].[PriceListSeqNum],[ProductBundleDetail].[ColorSeqNum],[ProductBundleDetail].[SKU],[ProductBundleDetail].[DetailName],[ProductBundleDetail].[DefaultQty],[ProductBundleDetail].[Store_Code],[ProductBundleDetail].[Source],[ProductBundleDetail].[Width],[ProductBundleDetail].[Length],[ProductBundleDetail].[OldBundleDetailSeqnum],[ProductBundleDetail].[InsertedBy],[ProductBundleDetail].[InsertedDateTime],[ProductBundleDetail].[LastChangedBy],[ProductBundleDetail].[LastChangedDateTime] FROM [dbo].[ProductBundleDetail] WITH(NOLOCK) ";

        #endregion

		#region Members

            /// <summary>
            /// Cached copies of the column values as last loaded, copied or saved; Save compares
            /// each property against its copy, and ResetFromCached restores from them.
            /// </summary>
            private int _seqNum;
            private int _bundleSeqNum;
            private int _priceListSeqNum;
            private int _colorSeqNum;
            private string _sKU;
            private string _detailName;
            private int _defaultQty;
            private int _store_Code;
            private string _source;
            private string _width;
            private string _length;
            private int _oldBundleDetailSeqnum;
            private string _insertedBy;
            private DateTime? _insertedDateTime;
            private string _lastChangedBy;
            private DateTime? _lastChangedDateTime;
            private bool _flagForDelete;

		#endregion
    }
}
