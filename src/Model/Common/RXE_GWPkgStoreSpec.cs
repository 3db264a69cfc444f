/*
 * Maps rows of the RXE_GWPkgStoreSpec table to objects that can be loaded, inserted, updated and
 * deleted. Each column has a public property paired with a private field holding the value last
 * loaded or saved. Save compares the two to build an UPDATE of changed columns only, and
 * ResetFromCached copies the fields back to discard edits. Rows are read through BASE_QUERY,
 * either by the static Get overloads or by Refresh, and Init maps them by column position. Save
 * inserts when SeqNum is zero and updates otherwise, then calls Refresh to reload the audit
 * columns, which this class never writes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using Zenlavo.Utility;
using NLog;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class RXE_GWPkgStoreSpec : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_GWPkgStoreSpec).FullName);

		#region Const
		public static readonly string TABLE = "RXE_GWPkgStoreSpec";

		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_PkgSettingsSeqNum = "PkgSettingsSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		
		#region Attributes
	    /// <summary>
	    /// Cached database values; they change only when a row is loaded, the object is constructed
	    /// or copied, or Delete succeeds, never when a property is set.
	    /// </summary>
	    private int _seqNum;
	    private int _store;
	    private int _pkgSettingsSeqNum;
	    private string _insertedBy;
        private DateTime? _insertedDateTime;
	    private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
		#endregion

		#region Constructor
		/// <summary>
		/// Sets each property and its cache to the same default, so a new object reports no pending
		/// changes and, with SeqNum 0, is treated as not yet in the database. This is the only
		/// constructor that passes true to AddOnInit.
		/// </summary>
		public RXE_GWPkgStoreSpec() : base()
        {
        
            
         
            this.SeqNum = _seqNum = 0;
            

            
            
            
            
         
            this.Store = _store = 0;
            

         
            
            this.PkgSettingsSeqNum = _pkgSettingsSeqNum = 0;
            

          
          
            this.InsertedBy = _insertedBy = "";
             
            this.InsertedDateTime = _insertedDateTime =  null;
            
            this.LastChangedBy = _lastChangedBy = "";
             
            this.LastChangedDateTime = _lastChangedDateTime =  null;
            
          
            
            

            this.AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey the copy keeps SeqNum 0, so saving it inserts a new
        /// row; passing false copies the key so the copy updates the source's row. The caches are
        /// filled from the source's current properties, so edits pending on the source become the
        /// copy's baseline and are not seen as changes. A null source leaves the defaults from
        /// this() and skips AddOnInit(false).
        /// </summary>
        public RXE_GWPkgStoreSpec(RXE_GWPkgStoreSpec rxe_gwpkgstorespec, bool clearPrimaryKey = true) : this()
        {

            if (rxe_gwpkgstorespec != null)
            {
            
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = rxe_gwpkgstorespec.SeqNum;
                }
            

            
            
            
            
				this.Store = _store = rxe_gwpkgstorespec.Store;
            

			
				this.PkgSettingsSeqNum = _pkgSettingsSeqNum = rxe_gwpkgstorespec.PkgSettingsSeqNum;
             

              
					this.InsertedBy = _insertedBy = rxe_gwpkgstorespec.InsertedBy;
				
				
					this.InsertedDateTime = _insertedDateTime = rxe_gwpkgstorespec.InsertedDateTime;
				
				
					this.LastChangedBy = _lastChangedBy = rxe_gwpkgstorespec.LastChangedBy;
				
				
					this.LastChangedDateTime = _lastChangedDateTime = rxe_gwpkgstorespec.LastChangedDateTime;
				

            
            
            
            

            this.AddOnInit(false);
            }

         }

        /// <summary>
        /// Expects the reader already advanced onto a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal RXE_GWPkgStoreSpec(SqlDataReader rs) : this()
        {
            this.Init(rs);
            this.AddOnInit(false);
        }
        
        /// <summary>
        /// Reads by ordinal 0 to 6, so reordering BASE_QUERY's column list shifts every value. The
        /// two names use GetString, which throws on a database NULL, while the two dates go through
        /// GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            
            
          
            
            
            
            
            
            this.Store = _store = rs.GetInt32(1);
            

          
            
            this.PkgSettingsSeqNum = _pkgSettingsSeqNum = rs.GetInt32(2);
            

            
                this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            
                
                this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            
                
                this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            
                
                this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
            
                
            
             
            
            
        }

        /// <summary>
        /// Copies properties only and leaves the caches as they were, so any copied Store or
        /// PkgSettingsSeqNum that differs from the cache is written by the next Save. SeqNum is
        /// never copied, so the target keeps its own row.
        /// </summary>
        public void Merge(RXE_GWPkgStoreSpec rxe_gwpkgstorespec)
        {
            if (rxe_gwpkgstorespec != null)
            {
            
            
            
            

            
            
            
            
				this.Store = rxe_gwpkgstorespec.Store;
			

			
				this.PkgSettingsSeqNum = rxe_gwpkgstorespec.PkgSettingsSeqNum;
             
            	
					this.InsertedBy = rxe_gwpkgstorespec.InsertedBy;
				
				
					this.InsertedDateTime = rxe_gwpkgstorespec.InsertedDateTime;
				
				
					this.LastChangedBy = rxe_gwpkgstorespec.LastChangedBy;
				
				
					this.LastChangedDateTime = rxe_gwpkgstorespec.LastChangedDateTime;
				

            
            
            
            
            }

            this.AddOnInit(false);
        }
   
#endregion





        #region C#/Database Name Mappings






		
		public int SeqNum { get; internal set; }
		
		
		
		
		
		
		
		
		public int Store { get; set; }
		
		
		
		public int PkgSettingsSeqNum { get; set; }
		
		
		
		
		
		
		
		
		public string InsertedBy { get; internal set; }
		
		
		
		public DateTime? InsertedDateTime { get; internal set; }
		
		
		
		public string LastChangedBy { get; internal set; }
		
		
		
		public DateTime? LastChangedDateTime { get; internal set; }
		
		
		
		
		
		
                

        #endregion



        #region Reflection Methods

        #endregion


        #region Model functions
        /// <summary>
        /// A zero identity marks an unsaved object; Delete sets it back to zero after removing the
        /// row.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return this.SeqNum != 0;
            }
        }
        
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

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
					return RXE_GWPkgStoreSpec.TABLE;
				}
			}

      	
        /// <summary>
        /// Returns a response in every path, with validation, SQL results or a caught exception
        /// added to it. PreSave runs before validation, and PostSave runs only when validation and
        /// PreSave left no error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {

            Model.OperationResponseList response = null;
		    IDataValidator validator = null;

            try
            {   
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {



                

                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        this.PreSave(response, skipValidation);

						if(!skipValidation)
		                {
					        validator = this.GetDataValidator();
						    response.Validation = validator.Validate(ModelOperation.Update);
						}

                        if(!response.IsError)
                        {

	                        // first decides whether a comma goes before the next assignment, and
	                        // needToSave records whether any column changed at all.
	                        bool first = true;
	                        bool needToSave = false;
	                        cmd.CommandText = "UPDATE [dbo].[RXE_GWPkgStoreSpec] SET ";

							                
							
                            
							// Example: a row loaded with Store 5 and then set to 7 gives "UPDATE
							// ... SET [Store]=@Store WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime", with PkgSettingsSeqNum
							// left out because it still equals its cache.
							if (this.Store != this._store)
							{
                                cmd.CommandText += (first ? "" : ",") + "[Store]=@Store";
                                SqlHelper.AddWithValue(cmd, "@Store", this.Store);

                                needToSave = true;
                                first = false;
                            }
                            
                            
                            if (PkgSettingsSeqNum != this._pkgSettingsSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PkgSettingsSeqNum]=@PkgSettingsSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PkgSettingsSeqNum", PkgSettingsSeqNum);

                                needToSave = true;
                                first = false;
                            }

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							
							// The update matches only if the row's LastChangedDateTime still
							// equals this object's value. If another write has changed it since
							// the load, no row matches. A NULL value needs IS NULL, because "=
							// NULL" never matches in SQL.
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing changed, no SQL runs and no "Save" result is added, but
							// PostSave still runs.
							if (needToSave)
							{
								SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								
								response.AddResult("Save", res);
								
								if(!res.IsError)
								{
									// Reloads every property and cache from the row, so later
									// comparisons start from what was just stored.
									this.Refresh();		
								}
							}



	                        this.PostSave(response, skipValidation);
                        }
                        
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        this.PreSave(response, skipValidation);

						if(!skipValidation)
		                {
					        validator = this.GetDataValidator();
						    response.Validation = validator.Validate(ModelOperation.Insert);
						}

                        if(!response.IsError)
                        {

	                        // Only Store and PkgSettingsSeqNum are written; SeqNum comes back as
	                        // the identity, and the audit columns are read back by the Refresh
	                        // below.
	                        cmd.CommandText = "INSERT INTO [dbo].[RXE_GWPkgStoreSpec] ([Store],[PkgSettingsSeqNum]) VALUES (@Store,@PkgSettingsSeqNum)";
                            SqlHelper.AddWithValue(cmd, "@Store", this.Store);
                            SqlHelper.AddWithValue(cmd, "@PkgSettingsSeqNum", PkgSettingsSeqNum);

                            SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            
                            response.AddResult("Save", res);
                            
							if(!res.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by SeqNum and would otherwise query for 0.
								SeqNum = res.Identity;
								this.Refresh();
							}
							

							this.PostSave(response, skipValidation);
                        }
                    }



                }
            }
            catch (System.Exception ex)
            {
                LOG.Error(ex);
                // The response is still null if the exception came before it was built, for
                // example while getting the command. Building it here keeps the return value
                // non-null.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Returns true only when a row with the current SeqNum was read. With no matching row, or
        /// on an exception, it returns false and leaves the properties and caches unchanged.
        /// </summary>
        public override bool Refresh()
        {

            bool result = false;

            try
            {   
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using(SqlDataReader rs = cmd.ExecuteReader()) 
                        if (rs.Read())
                        {
                            this.Init(rs);
                            result = true;
                        }

                }
            }
            catch (System.Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }

            return result;
        }
		
		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query fails, so a caller
		/// cannot tell the two apart from the result alone.
		/// </summary>
		public static RXE_GWPkgStoreSpec Get(int SeqNum)
		{

            RXE_GWPkgStoreSpec rxe_gwpkgstorespec= null;

            try
            {   
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using(SqlDataReader rs = cmd.ExecuteReader()) 
                        if (rs.Read())
                        {
                            rxe_gwpkgstorespec = new RXE_GWPkgStoreSpec(rs);
                        }

                }
            }
            catch (System.Exception ex)
            {
                LOG.Error(ex);
                rxe_gwpkgstorespec = null;
            }

            return rxe_gwpkgstorespec;

		}
		
		/// <summary>
		/// Ids with no row are skipped, and results come in whatever order the database returns
		/// them. On any exception the rows read so far are dropped and an empty list is returned.
		/// </summary>
		public static List<RXE_GWPkgStoreSpec> Get(List<int> SeqNum)
		{

            List<RXE_GWPkgStoreSpec> ret = new List<RXE_GWPkgStoreSpec>();
            
            try
            {   
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);


                    using(SqlDataReader rs = cmd.ExecuteReader()) 
                        while (rs.Read())
                        {
							ret.Add(new RXE_GWPkgStoreSpec(rs));
                        }


                }
            }
            catch (System.Exception ex)
            {
                LOG.Error(ex);
                ret = new List<RXE_GWPkgStoreSpec>();
            }
            
            return ret;
		}
		

		/// <summary>
		/// Discards unsaved property edits, including SeqNum, by restoring the values last loaded
		/// or saved.
		/// </summary>
		public void ResetFromCached()
		{
		
			this.SeqNum = _seqNum;
		
			this.Store = _store;
		
			this.PkgSettingsSeqNum = _pkgSettingsSeqNum;
		
			this.InsertedBy = _insertedBy;
		
			this.InsertedDateTime = _insertedDateTime;
		
			this.LastChangedBy = _lastChangedBy;
		
			this.LastChangedDateTime = _lastChangedDateTime;
		
		}
		
        /// <summary>
        /// PostDelete runs whenever a delete was attempted, even if it failed, and before the
        /// fields below are cleared. On success Store and PkgSettingsSeqNum are kept while SeqNum
        /// returns to 0, so a later Save inserts them as a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {

            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            Model.Validation.IDataValidator validator = null;

            try
            {   
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {



                    if(!skipValidation)
	                {
				        validator = this.GetDataValidator();
					    response.Validation = validator.Validate(ModelOperation.Delete);
					}

                    if(!response.IsError)
                    {

	                    cmd.CommandText = "DELETE FROM [dbo].[RXE_GWPkgStoreSpec] WHERE [SeqNum]=@SeqNum";

					    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					

						SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						
						response.AddResult("Delete", res);
						
						this.PostDelete(response);
						
						if(!res.IsError)
						{
							// Zeroing the cache as well as the property keeps ResetFromCached from
							// restoring the deleted row's key.
							SeqNum = _seqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}


                }
            }
            catch (System.Exception ex)
            {
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }

			return response;

        }
        
        public override string ToString()
        {
            return "RXE_GWPkgStoreSpec";
        }

        /// <summary>
        /// Identity is by SeqNum alone, so any two unsaved instances (both 0) compare equal,
        /// whatever their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is RXE_GWPkgStoreSpec && ((RXE_GWPkgStoreSpec)obj).SeqNum == SeqNum);
       }

        /// <summary>
        /// The hash follows SeqNum, so it changes when an insert assigns the identity; an object
        /// added to a hashed collection before Save is not found there afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

		/// <summary>
		/// Column order must match the ordinals in Init. The trailing space lets callers append a
		/// WHERE clause directly. WITH(NOLOCK) lets these reads return uncommitted data.
		/// </summary>
		internal static string BASE_QUERY   = 
			"SELECT [RXE_GWPkgStoreSpec].[SeqNum],[RXE_GWPkgStoreSpec].[Store],[RXE_GWPkgStoreSpec].[PkgSettingsSeqNum],[RXE_GWPkgStoreSpec].[InsertedBy],[RXE_GWPkgStoreSpec].[InsertedDateTime],[RXE_GWPkgStoreSpec].[LastChangedBy],[RXE_GWPkgStoreSpec].[LastChangedDateTime] FROM [dbo].[RXE_GWPkgStoreSpec] WITH(NOLOCK) ";


    }
}
