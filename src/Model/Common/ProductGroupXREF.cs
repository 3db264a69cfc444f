/*
 * Maps rows of the ProductGroupXREF table, which links a pricelist entry and a color to a group,
 * and loads, saves and deletes them. Each object holds current values in its properties and the
 * values last read from or written to the database in matching private fields. Init fills both,
 * and Save compares them so an update writes only changed link columns. After a successful insert
 * or update, Refresh reloads the row through BASE_QUERY and Init. Static helpers look rows up by
 * key or by group and pricelist pair, and AddProduct and RemoveProduct wrap Save and Delete with
 * existence checks.
 */
#region Using Declarations

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

#endregion

namespace Zenlavo.Model.Common {
	public class  ProductGroupXREF  : AbstractModel {
        #region Log Property
        /// <summary>
        /// Shared by every catch block below, each of which logs the exception and then returns a
        /// default value or an error entry instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ProductGroupXREF).FullName);
        #endregion

        #region Constants
		public static readonly String TABLE 					= "ProductGroupXREF";

		public static readonly String  CN_SeqNum 					= "SeqNum";
		public static readonly String  CN_PricelistSeqnum 			= "PricelistSeqnum";
		public static readonly String  CN_ColorSeqnum 				= "ColorSeqnum";
		public static readonly String  CN_GroupSeqnum 				= "GroupSeqnum";
		public static readonly String  CN_InsertedBy 				= "InsertedBy";
		public static readonly String  CN_InsertedDateTime 			= "InsertedDateTime";
		public static readonly String  CN_LastChangedBy 			= "LastChangedBy";
		public static readonly String  CN_LastChangedDateTime 		= "LastChangedDateTime";

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion

		#region Member Data
		/// <summary>
		/// Cached copies of the values as last loaded or saved. Save compares each property with
		/// its field to decide which columns go into the UPDATE, and ResetFromCached copies these
		/// back over the properties.
		/// </summary>
		private	int   _seqNum;
		private	int   _pricelistSeqnum;
		private	int   _colorSeqnum;
		private	int   _groupSeqnum;
		private	string _insertedBy;
        private DateTime? _insertedDateTime;
		private	string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// A new object has SeqNum 0, so ExistsInDatabase is false and the first Save inserts.
        /// AddOnInit is called with true only here; the copy and reader constructors and Merge pass
        /// false.
        /// </summary>
        public ProductGroupXREF()
            : base()
            {
            // Setting property and field together makes a fresh object start with no column seen
            // as changed.
            this.SeqNum = this._seqNum = 0;
			this.PricelistSeqnum = this._pricelistSeqnum = 0;
			this.ColorSeqnum = this._colorSeqnum = 0;
			this.GroupSeqnum = this._groupSeqnum = 0;
			this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
			AddOnInit(true);
		}

        /// <summary>
        /// With the default clearPrimaryKey, SeqNum stays 0, so saving the copy inserts a new row
        /// instead of updating the source row. Because the cached fields get the source values too,
        /// the copy's link columns count as unchanged. A null source leaves the plain default
        /// object, and AddOnInit(false) is then not called.
        /// </summary>
        public ProductGroupXREF(ProductGroupXREF productgroupxref, bool clearPrimaryKey = true)
            : this() {
            if (productgroupxref != null) {
				if (!clearPrimaryKey) {
					this.SeqNum = this._seqNum = productgroupxref.SeqNum;
				}
				this.PricelistSeqnum = this._pricelistSeqnum = productgroupxref.PricelistSeqnum;
				this.ColorSeqnum = this._colorSeqnum = productgroupxref.ColorSeqnum;
				this.GroupSeqnum = this._groupSeqnum = productgroupxref.GroupSeqnum;
				this.InsertedBy = this._insertedBy = productgroupxref.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = productgroupxref.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = productgroupxref.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = productgroupxref.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must be positioned on a row whose columns follow the BASE_QUERY order, as
		/// Init reads by ordinal.
		/// </summary>
		internal ProductGroupXREF(SqlDataReader rs)
            : this() {
            Init(rs);
			AddOnInit(false);
		}
        #endregion

        #region Database Operations
        /// <summary>
        /// Reads columns 0 to 7 by position, so the select list in BASE_QUERY and these ordinals
        /// must change together. Writing both property and cached field leaves the object with
        /// nothing to save after a Refresh.
        /// </summary>
        private void Init(SqlDataReader rs) {
			SeqNum = _seqNum = rs.GetInt32(0);
			PricelistSeqnum = _pricelistSeqnum = rs.GetInt32(1);
			ColorSeqnum = _colorSeqnum = rs.GetInt32(2);
			GroupSeqnum = _groupSeqnum = rs.GetInt32(3);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}

		/// <summary>
		/// Copies everything except SeqNum into the properties only, not into the cached fields. A
		/// later Save on an existing row therefore updates any link column that differs from the
		/// loaded value. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge (ProductGroupXREF productgroupxref)
		{
			if (productgroupxref != null) {
				this.PricelistSeqnum = productgroupxref.PricelistSeqnum;
				this.ColorSeqnum = productgroupxref.ColorSeqnum;
				this.GroupSeqnum = productgroupxref.GroupSeqnum;
				this.InsertedBy = productgroupxref.InsertedBy;
				this.InsertedDateTime = productgroupxref.InsertedDateTime;
				this.LastChangedBy = productgroupxref.LastChangedBy;
				this.LastChangedDateTime = productgroupxref.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#region Properties
		/// <summary>
		/// Zero means the object has no row yet; ExistsInDatabase, Equals and GetHashCode all rest
		/// on this value.
		/// </summary>
		public Int32 SeqNum
		{
			get; internal set;
		}
		
		public Int32 PricelistSeqnum
		{
			get; set;
		}
		
		public Int32 ColorSeqnum
		{
			get; set;
		}
		
		public Int32 GroupSeqnum
		{
			get; set;
		}
		
		/// <summary>
		/// The audit values come only from the database through Init. Neither the INSERT nor the
		/// UPDATE in Save writes these columns.
		/// </summary>
		public String InsertedBy
		{
			get; internal set;
		}
		
		public DateTime? InsertedDateTime
		{
			get; internal set;
		}
		
		public String LastChangedBy
		{
			get; internal set;
		}
		
		public DateTime? LastChangedDateTime
		{
			get; internal set;
		}
		
        /// <summary>
        /// Decided from SeqNum alone, without a query, so an object whose row was deleted elsewhere
        /// still reports true.
        /// </summary>
        public override bool ExistsInDatabase {
            get { return (this.SeqNum != 0); }
        }

        public override bool IsInsert {
            get { return (!this.ExistsInDatabase); }
        }

        /// <summary>
        /// For example, an object with SeqNum 42 gives "42"; an unsaved one gives "0".
        /// </summary>
        public override string DefaultFriendlyIdentity {
			get {
                return this.SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName {
            get {
                return ProductGroupXREF.TABLE;
            }
        }
		#endregion

		#region Save / Refresh / Revert / Delete
		/// <summary>
		/// Chooses UPDATE or INSERT from ExistsInDatabase. In both branches PreSave runs first,
		/// validation runs unless skipped, and the SQL and PostSave run only when the response list
		/// holds no error. Exceptions are logged and added to the returned list, so callers must
		/// inspect the list rather than catch.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList ropList = null;
			IDataValidator tmpDv = null;
            try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					if (this.ExistsInDatabase) {
						ropList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(ropList, skipValidation);
						if (!skipValidation) {
							tmpDv = this.GetDataValidator();
							ropList.Validation = tmpDv.Validate(ModelOperation.Update);
						}
						if (!ropList.IsError) {
							// firstCol decides whether a comma goes before the next assignment;
							// isDirty records whether any column was added at all.
							Boolean firstCol = true;
							Boolean isDirty = false;
							sqlComm.CommandText = "UPDATE [dbo].[ProductGroupXREF] SET ";

							// Example: with only ColorSeqnum changed from 3 to 5, the text becomes
							// "UPDATE [dbo].[ProductGroupXREF] SET [ColorSeqnum]=@ColorSeqnum
							// WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							if (this.PricelistSeqnum != this._pricelistSeqnum) {
								sqlComm.CommandText += (firstCol ? "" : ",") + "[PricelistSeqnum]=@PricelistSeqnum";
								SqlHelper.AddWithValue(sqlComm, "@PricelistSeqnum", this.PricelistSeqnum);
								isDirty = true;
								firstCol = false;
							}

							if (this.ColorSeqnum != this._colorSeqnum) {
								sqlComm.CommandText += (firstCol ? "" : ",") + "[ColorSeqnum]=@ColorSeqnum";
								SqlHelper.AddWithValue(sqlComm, "@ColorSeqnum", this.ColorSeqnum);
								isDirty = true;
								firstCol = false;
							}

							if (this.GroupSeqnum != this._groupSeqnum) {
								sqlComm.CommandText += (firstCol ? "" : ",") + "[GroupSeqnum]=@GroupSeqnum";
								SqlHelper.AddWithValue(sqlComm, "@GroupSeqnum", this.GroupSeqnum);
								isDirty = true;
								firstCol = false;
							}


							// Matching on the loaded LastChangedDateTime as well as the key means
							// the update finds no row if the stored timestamp has changed since
							// this object was loaded.
							sqlComm.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlComm, "@SeqNum", this.SeqNum);

							// A null timestamp needs IS NULL, because in SQL a comparison with
							// NULL using = is never true.
							if (this.LastChangedDateTime == null) {
								sqlComm.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else {
								sqlComm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlComm, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// If no link column changed, the command, whose SET list would be
							// empty, is never run, yet PostSave is still called below.
							if (isDirty) {
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(sqlComm, 1);
								ropList.AddResult("Save", sr);
								if (!sr.IsError) {
									// Reloads audit columns and resets the cached fields to the
									// saved values; the Boolean result of Refresh is not checked.
									this.Refresh();
								}
							}
							this.PostSave(ropList, skipValidation);
						}
					}
					else {
						ropList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(ropList, skipValidation);
						if (!skipValidation) {
							tmpDv = this.GetDataValidator();
							ropList.Validation = tmpDv.Validate(ModelOperation.Insert);
						}
						if (!ropList.IsError) {
							// Only the three link columns are supplied; SeqNum comes back as the
							// identity and the audit columns are not set here.
							sqlComm.CommandText = "INSERT INTO [dbo].[ProductGroupXREF] ([PricelistSeqnum],[ColorSeqnum],[GroupSeqnum]) VALUES (@PricelistSeqnum,@ColorSeqnum,@GroupSeqnum)";
							SqlHelper.AddWithValue(sqlComm, "@PricelistSeqnum", this.PricelistSeqnum);
							SqlHelper.AddWithValue(sqlComm, "@ColorSeqnum", this.ColorSeqnum);
							SqlHelper.AddWithValue(sqlComm, "@GroupSeqnum", this.GroupSeqnum);

							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlComm);
							ropList.AddResult("Save", sr);
							if (!sr.IsError) {
								// The identity must be stored before Refresh, which selects by
								// SeqNum; afterwards ExistsInDatabase is true and later saves
								// update.
								this.SeqNum = sr.Identity;
								this.Refresh();
							}
							this.PostSave(ropList, skipValidation);
						}
					}
				}
			}
			catch (Exception e) {
                LOG.Error(e);
                // If the exception is thrown before ropList is created (for example while opening
                // the command), a list is created here to carry it.
                if (ropList == null) ropList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ropList.AddResult("Save", e);
            }
            return ropList;
        }

		/// <summary>
		/// Returns false, leaving the object unchanged, when no row has this SeqNum (for instance
		/// SeqNum 0) or when the query throws.
		/// </summary>
		public override Boolean Refresh() {
            Boolean ok = false;
            try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					sqlComm.CommandText = ProductGroupXREF.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlComm, "@SeqNum", this.SeqNum);

					using (SqlDataReader rs = sqlComm.ExecuteReader()) {
						if (rs.Read()) {
							this.Init(rs);
							ok = true;
						}
					}
				}
			}
			catch (Exception e) {
                LOG.Error(e);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query fails, so callers cannot tell
        /// the two apart.
        /// </summary>
        public static ProductGroupXREF Get(Int32 SeqNum) {
			ProductGroupXREF o = null;
            try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					sqlComm.CommandText = ProductGroupXREF.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlComm, "@SeqNum", SeqNum);
					using (SqlDataReader rs = sqlComm.ExecuteReader()) {
						if (rs.Read()) {
							o = new ProductGroupXREF(rs);
						}
					}
				}
			}
			catch (Exception e) {
                LOG.Error(e);
                o = null;
            }
            return o;
        }

        /// <summary>
        /// AddSqlInClause appends the condition on [SeqNum] for the given values. Keys with no row
        /// are simply absent from the result, the query has no ORDER BY, and on error an empty list
        /// is returned.
        /// </summary>
        public static List<ProductGroupXREF> Get(List<Int32> SeqNum) {
            List<ProductGroupXREF> all = new List<ProductGroupXREF>();
            try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					sqlComm.CommandText = ProductGroupXREF.BASE_QUERY + "WHERE ";

					SqlHelper.AddSqlInClause<Int32>(sqlComm, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = sqlComm.ExecuteReader()) {
						while (rs.Read()) {
							all.Add(new ProductGroupXREF(rs));
						}
					}
				}
			}
			catch (Exception e) {
                LOG.Error(e);
                all = new List<ProductGroupXREF>();
            }
            return all;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cached values back over every property, SeqNum
        /// included.
        /// </summary>
        public void ResetFromCached() {
			this.SeqNum = this._seqNum;
			this.PricelistSeqnum = this._pricelistSeqnum;
			this.ColorSeqnum = this._colorSeqnum;
			this.GroupSeqnum = this._groupSeqnum;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by SeqNum after optional validation. PostDelete is called whether or not the
        /// delete reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            var ropList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator tmpDv = null;
            try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					if (!skipValidation) {
						tmpDv = this.GetDataValidator();
						ropList.Validation = tmpDv.Validate(ModelOperation.Delete);
					}
					if (!ropList.IsError) {
						sqlComm.CommandText = "DELETE FROM [dbo].[ProductGroupXREF] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlComm, "@SeqNum", this.SeqNum);

						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(sqlComm);
						ropList.AddResult("Delete", sr);
						this.PostDelete(ropList);
						// On success the key and audit values are cleared in both property and
						// cache, so the object counts as new. The link columns are kept, so a
						// following Save inserts a fresh row with the same links.
						if (!sr.IsError) {
                            this.SeqNum = this._seqNum = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e) {
                LOG.Error(e);
                ropList.AddResult("Delete", e);
            }
            return ropList;
        }
        #endregion
        #endregion
        /// <summary>
        /// The select list order is what Init's ordinals rely on. The trailing space lets callers
        /// append a WHERE clause directly. The NOLOCK hint reads without shared locks and can
        /// return uncommitted data.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ProductGroupXREF].[SeqNum],[ProductGroupXREF].[PricelistSeqnum],[ProductGroupXREF].[ColorSeqnum],[ProductGroupXREF].[GroupSeqnum],[ProductGroupXREF].[InsertedBy],[ProductGroupXREF].[InsertedDateTime],[ProductGroupXREF].[LastChangedBy],[ProductGroupXREF].[LastChangedDateTime] FROM "
			+ "[dbo].[ProductGroupXREF] WITH(NOLOCK) ";

        #region Object Overrides
        public override String ToString() {
            return(ProductGroupXREF.TABLE);
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects, both with SeqNum 0, compare equal;
        /// GetHashCode uses the same key to stay consistent.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null
                && obj is ProductGroupXREF
                && ((ProductGroupXREF)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode() {
            return this.SeqNum.GetHashCode();
        }
        #endregion

        #region Data-specific Methods
        public bool DeleteFromSet { get; set; }

        /// <summary>
        /// The argument order is group first, then pricelist. Because every row is read in turn,
        /// when several rows match, the last one read is returned. The result is null when none
        /// match or on error.
        /// </summary>
        public static ProductGroupXREF Get(int GroupSeqNum,int PriceListSeqNum)
        {
            ProductGroupXREF o = null;
            try
            {
                using (SqlCommand sqlComm = DbLogon.SqlCommand)
                {
                    sqlComm.CommandText = ProductGroupXREF.BASE_QUERY + "WHERE [GroupSeqNum]=@GroupSeqNum and [PriceListSeqNum] = @PSN";
                    SqlHelper.AddWithValue(sqlComm, "@GroupSeqNum", GroupSeqNum);
                    SqlHelper.AddWithValue(sqlComm, "@PSN", PriceListSeqNum);
                    using (SqlDataReader rs = sqlComm.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            o = new ProductGroupXREF(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                o = null;
            }
            return o;
        }
        /// <summary>
        /// First counts matching rows, and only when the count is above zero runs a second query
        /// whose ExecuteScalar returns the SeqNum of the first row. With no ORDER BY, which row
        /// that is is not fixed when several match. Zero is returned for no match and for any
        /// error, the same value an unsaved object has.
        /// </summary>
        public static int GetPGXSequm(int GroupSeqNum, int PriceListSeqNum)
        {
            int nr = 0;
            try
            {
                using (SqlCommand sqlComm = DbLogon.SqlCommand)
                {
                    sqlComm.CommandText = "SELECT Count([SeqNum]) FROM dbo.[ProductGroupXREF] WHERE [GroupSeqNum]=@GroupSeqNumTest and [PriceListSeqNum] = @PSNTest";
                    SqlHelper.AddWithValue(sqlComm, "@GroupSeqNumTest", GroupSeqNum);
                    SqlHelper.AddWithValue(sqlComm, "@PSNTest", PriceListSeqNum);
                    if ((int)sqlComm.ExecuteScalar() > 0)
                    {
                        try
                        {
                            using (SqlCommand sqlComm2 = DbLogon.SqlCommand)
                            {
                                sqlComm2.CommandText = "SELECT [SeqNum] FROM dbo.[ProductGroupXREF] WHERE [GroupSeqNum]=@GroupSeqNum and [PriceListSeqNum] = @PSN";
                                SqlHelper.AddWithValue(sqlComm2, "@GroupSeqNum", GroupSeqNum);
                                SqlHelper.AddWithValue(sqlComm2, "@PSN", PriceListSeqNum);
                                nr = (int)sqlComm2.ExecuteScalar();
                            }
                        }
                        catch (Exception e)
                        {
                            LOG.Error(e);
                            nr = 0;
                        }
                    }
                    else { nr = 0; }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                nr = 0;
            }
            return nr;
        }
        /// <summary>
        /// Gives an empty list when the group has no rows, since the list is created up front, but
        /// null when the query throws, so callers must handle both.
        /// </summary>
        public static List<Model.Common.ProductGroupXREF> GetList(int GroupSeqNum)
        {
            List<ProductGroupXREF> o = new List<ProductGroupXREF>();
            try
            {
                using (SqlCommand sqlComm = DbLogon.SqlCommand)
                {
                    sqlComm.CommandText = ProductGroupXREF.BASE_QUERY + "WHERE [GroupSeqNum]=@GroupSeqNum";
                    SqlHelper.AddWithValue(sqlComm, "@GroupSeqNum", GroupSeqNum);
                    using (SqlDataReader rs = sqlComm.ExecuteReader())
                    {
                        if (rs.HasRows) { o = new List<ProductGroupXREF>(); }
                        while (rs.Read())
                        {
                            o.Add(new ProductGroupXREF(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                o = null;
            }
            return o;
        }
        /// <summary>
        /// True when at least one row refers to the pricelist entry; false when none do or when the
        /// query fails.
        /// </summary>
        public static bool InSets(int PriceListSeqNum)
        {
            bool o = false;
            try
            {
                using (SqlCommand sqlComm = DbLogon.SqlCommand)
                {
                    sqlComm.CommandText = "Select Count(*) FROM [dbo].[ProductGroupXREF] WITH (NOLOCK) WHERE [PricelistSeqNum] = @PriceListSeqNum";
                    SqlHelper.AddWithValue(sqlComm, "@PriceListSeqNum", PriceListSeqNum);
                    SqlHelper.DumpSqlCommand(sqlComm);
                    if (SqlHelper.ExecuteScalar<Int32>(sqlComm, 0) > 0)
                    {
                        o = true;
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                o = false;
            }
            return o;
        }

        // Lookup all the of the sets associated with a PriceListSeqNum
        public static List<int> GetSetSeqNums(int? PriceListSeqNum)
        {
            // Unlike GetList, the list is created only when the reader has rows, so a pricelist
            // entry in no group yields null, the same as an error, rather than an empty list.
            List<int> o = null;
            try
            {
                using (SqlCommand sqlComm = DbLogon.SqlCommand)
                {
                    sqlComm.CommandText = "Select Distinct([GroupSeqnum]) from dbo.ProductGroupXRef WHERE [PriceListSeqNum]=@PriceListSeqNum";
                    SqlHelper.AddWithValue(sqlComm, "@PriceListSeqNum", PriceListSeqNum);
                    using (SqlDataReader rs = sqlComm.ExecuteReader())
                    {
                        if (rs.HasRows) { o = new List<int>(); }
                        while (rs.Read())
                        {
                            o.Add(rs.GetInt32(0));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                o = null;
            }
            return o;
        }

        /// <summary>
        /// Both the set and the pricelist entry must exist before the link is saved. The new object
        /// has SeqNum 0, so Save inserts. Existing links for the same pair are not looked up here,
        /// so each successful call saves a new row.
        /// </summary>
        public static OperationResponseList AddProduct(int SetSeqNum, int PricelistSeqNum)
        {
            OperationResponseList or = new OperationResponseList(ModelOperation.Insert, false, "ProductGroupXREF");
            if (Composite.ProductSetsComposite.SetExists(SetSeqNum) && Composite.Product.Exists(PricelistSeqNum))
            {
                ProductGroupXREF pgx = new ProductGroupXREF();
                pgx.GroupSeqnum = SetSeqNum;
                pgx.PricelistSeqnum = PricelistSeqNum;
                or.AddResults(pgx.Save());
            }
            else
            {
                // On failure, a summary message is added first, then one message for each side
                // that was not found; the two existence checks are run again to pick those
                // messages.
                or.AddResult("AddProduct", "Did\u0020Not\u0020Add\u0020PriceListSeqnum\u0020" + PricelistSeqNum.ToString() + "\u0020To\u0020Set\u0020" + SetSeqNum.ToString() + "\u002E");
                if (!Composite.ProductSetsComposite.SetExists(SetSeqNum)) { or.AddResult("AddProduct", "Set not found"); }
                if (!Composite.Product.Exists(PricelistSeqNum)) { or.AddResult("AddProduct", "PriceListSeqNum not found"); }
            }

            return or;
        }
		/// <summary>
		/// Finds the link through Get(group, pricelist) and deletes it. When none is found, the
		/// existence checks only explain why. If both the set and the entry exist but are not
		/// linked, only the summary message is added.
		/// </summary>
		public static OperationResponseList RemoveProduct(int SetSeqNum, int PricelistSeqNum)
		{
			OperationResponseList or = new OperationResponseList(ModelOperation.Delete, false,"ProductGroupXREF");
            ProductGroupXREF pgx = ProductGroupXREF.Get(SetSeqNum, PricelistSeqNum);
			if (pgx != null)
			{				
				or.AddResults(pgx.Delete());
			}
			else
			{
				or.AddResult("RemoveProduct", "Did\u0020Not\u0020Delete\u0020PriceListSeqNum\u0020" + PricelistSeqNum.ToString() + "\u0020From\u0020Set\u0020" + SetSeqNum.ToString() + "\u002E");
				if (!Composite.ProductSetsComposite.SetExists(SetSeqNum)) { or.AddResult("RemoveProduct", "Set not found"); }
				if (!Composite.Product.Exists(PricelistSeqNum)) { or.AddResult("RemoveProduct", "PriceListSeqNum not found"); }
			}

			return or;
		}		
		#endregion
    }
}
