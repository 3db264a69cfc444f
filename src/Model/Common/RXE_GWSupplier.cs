/*
 * Maps rows of the RXE_GWSupplier table to objects and writes them back. Each column is held
 * twice: in a public property that callers edit, and in a private underscore field holding the
 * value as last loaded or constructed. The constructors, Init and Refresh set both copies
 * together. Save compares the two to decide between an INSERT (SeqNum still 0) and an UPDATE that
 * sends only the changed columns, then calls Refresh so both copies match the stored row again.
 * ResetFromCached copies the snapshot back over the properties, and the static Get overloads load
 * rows by key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Utility;
using NLog;
using Zenlavo.Model.Validation;
using System.Linq;

namespace Zenlavo.Model.Common
{

    /// <summary>
    /// Persistence goes through a SqlCommand taken from DbLogon.SqlCommand. Every public database
    /// method catches its own exceptions, logs them and reports failure through its return value
    /// instead of throwing.
    /// </summary>
    public class RXE_GWSupplier : AbstractModel
    {
        /// <summary>
        /// Every catch block in this class writes the exception here before turning it into a null,
        /// false, empty or error result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_GWSupplier).FullName);

        // FIELDS /////////////////////////////

        public static readonly string TABLE = "RXE_GWSupplier";

        /// <summary>
        /// Column names as stored in the table. The SQL text built in this class spells the names
        /// out directly rather than reading these constants.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_SupplierID = "SupplierID";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_XRefSupplier = "XRefSupplier";
        public static readonly string CN_XRefManuf = "XRefManuf";
        public static readonly string CN_GuidSeqNum = "GuidSeqNum";
        public static readonly string CN_ProductCategory = "ProductCategory";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths in characters. Save passes the Supplier, XRefSupplier, XRefManuf and
        /// ProductCategory sizes as the lengths of the matching VarChar parameters.
        /// </summary>
        public static readonly int SUPPLIER_SIZE = 1000;
        public static readonly int XREFSUPPLIER_SIZE = 80;
        public static readonly int XREFMANUF_SIZE = 80;
        public static readonly int PRODUCTCATEGORY_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        
        /// <summary>
        /// Snapshot of the values last read from the database, or the defaults for a new object.
        /// Save writes a column in an UPDATE only when its property differs from this copy.
        /// </summary>
        private int _seqNum;
        private int _supplierID;
        private string _supplier;
        private string _xRefSupplier;
        private string _xRefManuf;
        private int _guidSeqNum;
        private string _productCategory;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        
        // CTOR ///////////////////////////////
        public RXE_GWSupplier()
			: base()
        {
			// Each property and its snapshot get the same default, so a new object starts with no
			// pending change. SeqNum 0 makes ExistsInDatabase false, so the first Save inserts.
			this.SeqNum = _seqNum = 0;
			this.SupplierID = _supplierID = 0;
			this.Supplier = _supplier = "";
			this.XRefSupplier = _xRefSupplier = "";
			this.XRefManuf = _xRefManuf = "";
			this.GuidSeqNum = _guidSeqNum = 0;
			this.ProductCategory = _productCategory = "";
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
        }

        /// <summary>
        /// Copies every data column into a new object. With the default clearPrimaryKey of true,
        /// SeqNum stays 0, so saving the copy inserts a new row. A null source leaves the defaults
        /// from this() in place and skips AddOnInit(false).
        /// </summary>
        public RXE_GWSupplier (RXE_GWSupplier rxe_gwsupplier, bool clearPrimaryKey = true) : this()
        {
            if (rxe_gwsupplier != null)
            {
                //[SeqNum],
				if (!clearPrimaryKey)
				{
					// Keeping the key makes the copy point at the same row: Save then updates that
					// row and Equals reports the two objects as equal.
					this.SeqNum = _seqNum = rxe_gwsupplier.SeqNum;
				}
				this.SupplierID = _supplierID = rxe_gwsupplier.SupplierID;
				this.Supplier = _supplier = rxe_gwsupplier.Supplier;
				this.XRefSupplier = _xRefSupplier = rxe_gwsupplier.XRefSupplier;
				this.XRefManuf = _xRefManuf = rxe_gwsupplier.XRefManuf;
				this.GuidSeqNum = _guidSeqNum = rxe_gwsupplier.GuidSeqNum;
				this.ProductCategory = _productCategory = rxe_gwsupplier.ProductCategory;
				this.InsertedBy = _insertedBy = rxe_gwsupplier.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = rxe_gwsupplier.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = rxe_gwsupplier.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = rxe_gwsupplier.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns are in BASE_QUERY order.
        /// The static Get methods and Refresh are the callers that supply such a reader.
        /// </summary>
        internal RXE_GWSupplier(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so positions 0 to 10 must match the select list in BASE_QUERY. The
        /// GetInt32 and GetString reads expect non-null values; only the two date columns go
        /// through the null-aware SqlHelper.GetNullableDate. Setting both copies discards any
        /// pending property changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            //[SeqNum],[SupplierID],[Supplier],[XRefSupplier],[XRefManuf],[GuidSeqNum],[ProductCategory],[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastChangedDateTime]
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.SupplierID = _supplierID = rs.GetInt32(1);
            this.Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.XRefSupplier = _xRefSupplier = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.XRefManuf = _xRefManuf = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.GuidSeqNum = _guidSeqNum = rs.GetInt32(5);
            this.ProductCategory = _productCategory = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,8);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,10);
        }

        // PROPS //////////////////////////////
        /// <summary>
        /// Merges non-primary-key fields from the given object into this object.
        /// </summary>
        public void Merge(RXE_GWSupplier rxe_gwsupplier)
        {
            //handle non-primary-key objects

            if (rxe_gwsupplier != null)
            {
                {
                    //[SupplierID],
                    {
                        // Merge sets only the properties, not the snapshot. Any merged value that
                        // differs from the loaded one is therefore written by the next Save.
                        this.SupplierID = rxe_gwsupplier.SupplierID;
                    }
				}
                {
                    //[Supplier],
                    {
                        this.Supplier = rxe_gwsupplier.Supplier;
                    }
				}
                {
                    //[XRefSupplier],
                    {
                        this.XRefSupplier = rxe_gwsupplier.XRefSupplier;
                    }
				}
                {
                    //[XRefManuf],
                    {
                        this.XRefManuf = rxe_gwsupplier.XRefManuf;
                    }
				}
                {
                    //[GuidSeqNum],
                    {
                        this.GuidSeqNum = rxe_gwsupplier.GuidSeqNum;
                    }
				}
                {
                    //[ProductCategory],
                    {
                        this.ProductCategory = rxe_gwsupplier.ProductCategory;
                    }
				}
                {
                    //[InsertedBy],
                    {
                        // The audit values are copied as well, but Save never sends these four
                        // columns. They change only in memory until the next Refresh reloads them.
                        this.InsertedBy = rxe_gwsupplier.InsertedBy;
                    }
				}
                {
                    //[InsertedDateTime],
                    {
                        this.InsertedDateTime = rxe_gwsupplier.InsertedDateTime;
                    }
				}
                {
                    //[LastChangedBy],
                    {
                        this.LastChangedBy = rxe_gwsupplier.LastChangedBy;
                    }
				}
                {
                    //[LastChangedDateTime],
                    {
                        this.LastChangedDateTime = rxe_gwsupplier.LastChangedDateTime;
                    }
				}
            }

            // This runs even when the argument is null and nothing was merged.
            AddOnInit(false);
        }

        /// <summary>
        /// The identity key. It is set internally from the reader, from the insert result, or to 0
        /// by Delete.
        /// </summary>
        public int SeqNum { get; internal set; }

        public int SupplierID { get; set; }

        public string Supplier { get; set; }

        public string XRefSupplier { get; set; }

        public string XRefManuf { get; set; }

        public int GuidSeqNum { get; set; }

        public string ProductCategory { get; set; }

        /// <summary>
        /// The audit columns are only read here. Neither the INSERT nor the UPDATE in Save mentions
        /// them, so their stored values come from the database side and reach the object through
        /// Init.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }


        // methods

        #region AbstractModel Implementations

        public override bool ExistsInDatabase
        {
            get
            {
                // SeqNum 0 is the value left by the constructors, by a copy with a cleared key,
                // and by a successful Delete. Such objects are inserted rather than updated.
                return this.SeqNum != 0; // SeqNum;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        #endregion

        public override string DefaultFriendlyIdentity
        {
            get 
            {
                // The key as text, for example "42" for the row with SeqNum 42.
                return this.SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName 
        {
            get 
            {
                return RXE_GWSupplier.TABLE;
            }
        }

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList opResult = null;
            try
            {
                // The same command serves the validation phase and the statement. It is disposed
                // when the branch ends, whatever the outcome.
                using (var cmd = DbLogon.SqlCommand)
                {
	                if (this.ExistsInDatabase)
	                {
                        opResult = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation in both branches and receives the same
                        // result list that the validator and the statement later fill.
                        PreSave(opResult, skipValidation);

                        if (!skipValidation)
                        {
                            var dataValidator = GetDataValidator();
                            opResult.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // A validation error skips the statement and also skips PostSave.
                        if (!opResult.IsError)
                        {
                            //UPDATE

                            bool first = true;
                            // The first flag stops a leading comma from being written. For
                            // example, if only SupplierID and GuidSeqNum changed, the SET list
                            // becomes "[SupplierID]=@SupplierID,[GuidSeqNum]=@GuidSeqNum".
                            bool needToUpdate = false;

                            cmd.CommandText = "UPDATE [dbo].[RXE_GWSupplier] SET ";
                        
                            // SupplierID
                            if (this.SupplierID != _supplierID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SupplierID]=@SupplierID";
                                SqlHelper.AddWithValue(cmd, "@SupplierID", this.SupplierID);
                                needToUpdate = true;
                                first = false; 
                            }

                            // Supplier
                            if (this.Supplier != _supplier)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                                needToUpdate = true;
                                first = false; 
                            }

                            // XRefSupplier
                            if (this.XRefSupplier != _xRefSupplier)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[XRefSupplier]=@XRefSupplier";
                                SqlHelper.AddWithValue(cmd, "@XRefSupplier", SqlDbType.VarChar, XREFSUPPLIER_SIZE, EvalSqlString(false, true, this.XRefSupplier));
                                needToUpdate = true;
                                first = false; 
                            }

                            // XRefManuf
                            if (this.XRefManuf != _xRefManuf)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[XRefManuf]=@XRefManuf";
                                SqlHelper.AddWithValue(cmd, "@XRefManuf", SqlDbType.VarChar, XREFMANUF_SIZE, EvalSqlString(false, true, this.XRefManuf));
                                needToUpdate = true;
                                first = false; 
                            }

                            // GuidSeqNum
                            if (this.GuidSeqNum != _guidSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[GuidSeqNum]=@GuidSeqNum";
                                SqlHelper.AddWithValue(cmd, "@GuidSeqNum", this.GuidSeqNum);
                                needToUpdate = true;
                                first = false; 
                            }

                            // ProductCategory
                            if (this.ProductCategory != _productCategory)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProductCategory]=@ProductCategory";
                                SqlHelper.AddWithValue(cmd, "@ProductCategory", SqlDbType.VarChar, PRODUCTCATEGORY_SIZE, EvalSqlString(false, true, this.ProductCategory));
                                needToUpdate = true;
                                first = false; 
                            }

                            // NOTE: no trailing comma here

                            // WHERE
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // If only Supplier changed on a row loaded with a timestamp, the full
                            // text is "UPDATE [dbo].[RXE_GWSupplier] SET [Supplier]=@Supplier
                            // WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
        
                            // concurrency
                            if (this.LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // With no changed column the half-built text is never executed.
                            // Refresh is not called, but PostSave still runs.
                            if (needToUpdate)
                            {
	                            SqlResponse r = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                opResult.AddResult("Save", r);
                                if (!r.IsError)
                                {
                                    // Refresh reloads both copies from the stored row, which
                                    // brings in the new audit values and the timestamp that the
                                    // next concurrency check will use. When the statement fails,
                                    // Refresh is skipped and the edited properties stay pending.
                                    Refresh();
                                }
                            }

                            PostSave(opResult, skipValidation);
                        }
	                }
	                else //INSERT
	                {
                        //INSERT

                        opResult = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // The insert path repeats the update sequence: PreSave, then optional
                        // validation, then the statement, then PostSave.
                        PreSave(opResult, skipValidation);

                        if (!skipValidation)
                        {
                            var dataValidator = GetDataValidator();
                            opResult.Validation = dataValidator.Validate(ModelOperation.Insert); 
                        }

                        // All six data columns are sent whatever their values. SeqNum and the four
                        // audit columns are left for the database to fill.
                        if (!opResult.IsError)
                        {
                            //INSERT

                            cmd.CommandText = "INSERT INTO [dbo].[RXE_GWSupplier] ([SupplierID],[Supplier],[XRefSupplier],[XRefManuf],[GuidSeqNum],[ProductCategory]) VALUES (@SupplierID,@Supplier,@XRefSupplier,@XRefManuf,@GuidSeqNum,@ProductCategory)";
						
							//SupplierID
                            SqlHelper.AddWithValue(cmd, "@SupplierID", this.SupplierID);

							//Supplier
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));

							//XRefSupplier
							SqlHelper.AddWithValue(cmd, "@XRefSupplier", SqlDbType.VarChar, XREFSUPPLIER_SIZE, EvalSqlString(false, true, this.XRefSupplier));

							//XRefManuf
							SqlHelper.AddWithValue(cmd, "@XRefManuf", SqlDbType.VarChar, XREFMANUF_SIZE, EvalSqlString(false, true, this.XRefManuf));

							//GuidSeqNum
                            SqlHelper.AddWithValue(cmd, "@GuidSeqNum", this.GuidSeqNum);

							//ProductCategory
							SqlHelper.AddWithValue(cmd, "@ProductCategory", SqlDbType.VarChar, PRODUCTCATEGORY_SIZE, EvalSqlString(false, true, this.ProductCategory));


                            // The helper returns the identity of the new row in r.Identity.
                            SqlResponse r = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            opResult.AddResult("Save", r);
                            if (!r.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum. Once it is set, ExistsInDatabase turns true and
                                // later saves take the update path.
                                this.SeqNum = r.Identity;
                                Refresh();
                            }

                            PostSave(opResult, skipValidation);
                        }
	                }
                }
            }
            catch (Exception ex)
            {
                // The exception does not reach the caller; it appears only as a "Save" entry in
                // the returned list.
                LOG.Error(ex);
                // opResult is only created inside the branches, so if an exception is raised
                // before that point, such as while getting the command, a list is created here to
                // carry it.
                if (opResult == null) opResult = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                opResult.AddResult("Save", ex);
            }

            return opResult;
        }

        /// <summary>
        /// Returns true only when a row with the current SeqNum was found and loaded. Reloading
        /// overwrites both copies, so unsaved edits are lost. When no row matches, for example with
        /// SeqNum 0 or after the row was deleted, the object is left as it was and false is
        /// returned.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so a WHERE clause can be appended directly. It
                    // reads WITH(NOLOCK), which in SQL Server takes no shared locks and can return
                    // uncommitted data.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            { 
                LOG.Error(ex);
                // An error and a missing row both give false, so callers cannot tell them apart.
                success = false;   
            }

            return success;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query throws.
        /// </summary>
        public static RXE_GWSupplier Get(int SeqNum)
        {
            RXE_GWSupplier returnObject = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            returnObject = new RXE_GWSupplier(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnObject = null;
            }

            return returnObject;
        }

        /// <summary>
        /// Loads every row whose key appears in the list; SqlHelper.AddSqlInClause adds that
        /// condition and its parameters after "WHERE ". Keys with no row are simply absent from the
        /// result, and rows come back in whatever order the database returns them.
        /// </summary>
        public static List<RXE_GWSupplier> Get(List<int> SeqNum) 
        {
            List<RXE_GWSupplier> returnList = new List<RXE_GWSupplier>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (var rs = cmd.ExecuteReader())
                    {
                        while(rs.Read())
                        {
                            returnList.Add(new RXE_GWSupplier(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any rows read before the error are discarded, so a failure looks the same as no
                // matches.
                returnList = new List<RXE_GWSupplier>(); // return empty list
            }

            return returnList;
        }
        
        /// <summary>
        /// Rollback any un-saved changes to fields on this object
        /// </summary>
        public void ResetFromCached()
        {
            // The snapshot equals the stored values after construction, a load or a Refresh, so
            // this undoes both direct edits and Merge. A Save that changed nothing through the
            // update path also leaves the snapshot as it was.
            this.SeqNum = _seqNum;
            this.SupplierID = _supplierID;
            this.Supplier = _supplier;
            this.XRefSupplier = _xRefSupplier;
            this.XRefManuf = _xRefManuf;
            this.GuidSeqNum = _guidSeqNum;
            this.ProductCategory = _productCategory;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

		/// <summary>
		/// Validation runs inside the command's using block, before the DELETE is built. A
		/// validation error returns without touching the database.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation=false)
        {
            OperationResponseList opResult = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator dataValidator = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if(!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        opResult.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if(!opResult.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[RXE_GWSupplier] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        opResult.AddResult("Delete", r);

                        // PostDelete runs whether or not the statement succeeded.
                        PostDelete(opResult);

                        // Only the key and the audit values are cleared. The data properties keep
                        // their values, and SeqNum is now 0, so calling Save afterwards inserts a
                        // new row with the same data.
                        if (!r.IsError)
                        {
                            //reinitialize to default values
                            this.SeqNum = _seqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                opResult.AddResult("Delete", ex);
            }

            return opResult;
        }

        /// <summary>
        /// Returns the class name only, with no key or field values.
        /// </summary>
        public override String ToString()
        {
            return "RXE_GWSupplier";
        }

        /// <summary>
        /// Equality depends only on SeqNum. Two unsaved objects, both with key 0, are therefore
        /// equal whatever their data.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is RXE_GWSupplier && ((RXE_GWSupplier)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Follows SeqNum, which Save sets after an insert and Delete resets to 0. The hash code of
        /// an object differs before and after those calls.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        // static
        internal static string BASE_QUERY = @"SELECT "
			+ @"[RXE_GWSupplier].[SeqNum],[RXE_GWSupplier].[SupplierID],[RXE_GWSupplier].[Supplier],[RXE_GWSupplier].[XRefSupplier],[RXE_GWSupplier].[XRefManuf],[RXE_GWSupplier].[GuidSeqNum],[RXE_GWSupplier].[ProductCategory],[RXE_GWSupplier].[InsertedBy],[RXE_GWSupplier].[InsertedDateTime],[RXE_GWSupplier].[LastChangedBy],[RXE_GWSupplier].[LastChangedDateTime] FROM [dbo].[RXE_GWSupplier] WITH(NOLOCK) ";
    
    }
}
