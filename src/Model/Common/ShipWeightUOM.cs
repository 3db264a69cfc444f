/*
 * Maps rows of the ShipWeightUOM table to objects and writes changes back. Each instance keeps
 * public properties next to private underscore fields that hold the values as last loaded. Loading
 * sets both, so nothing is pending. Save compares the two to build an UPDATE of only the changed
 * columns, or INSERTs when Seqnum is 0, and then calls Refresh so Init reloads the row and resets
 * both sets. The static Get overloads and List read through BASE_QUERY and the reader constructor.
 * Delete clears the key, after which PostDelete has removed references in ProdAdd.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Utility;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Common
{
	public class ShipWeightUOM : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ShipWeightUOM).FullName);

		/// <summary>
		/// CN_UOM is the same string as TABLE, because the column carries the table's name.
		/// </summary>
		public static readonly string TABLE = "ShipWeightUOM";
        public static readonly string CN_Seqnum = "Seqnum";
        public static readonly string CN_UOM = "ShipWeightUOM";
        public static readonly string CN_ShipWeightDescription = "ShipWeightDescription";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These lengths are passed as the VarChar parameter sizes in Save.
        /// </summary>
        public static readonly int SHIPWEIGHTUOM_SIZE = 6;
        public static readonly int SHIPWEIGHTDESCRIPTION_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The column order here fixes the ordinals Init reads (0 Seqnum through 6
        /// LastChangedDateTime). The trailing space lets callers append a WHERE clause directly.
        /// WITH(NOLOCK) makes SQL Server read without taking shared locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ShipWeightUOM].[Seqnum],[ShipWeightUOM].[ShipWeightUOM],[ShipWeightUOM].[ShipWeightDescription],[ShipWeightUOM].[InsertedBy],[ShipWeightUOM].[InsertedDateTime],[ShipWeightUOM].[LastChangedBy],[ShipWeightUOM].[LastChangedDateTime] FROM [dbo].[ShipWeightUOM] WITH(NOLOCK) ";

		/// <summary>
		/// These fields hold the values as last loaded or saved. Save compares the properties
		/// against them to find edits, and ResetFromCached copies them back.
		/// </summary>
		private int _seqnum;
		private string _uOM;
		private string _shipWeightDescription;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Seqnum 0 is the marker for a row not yet in the database, which is why ExistsInDatabase
		/// is false here.
		/// </summary>
		public ShipWeightUOM()
		{
			this.Seqnum = _seqnum = 0;
			this.UOM = _uOM = "";
			this.ShipWeightDescription = _shipWeightDescription = "";
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, Seqnum stays 0, so saving the copy inserts a
		/// new row. A null source leaves a default instance and skips AddOnInit(false).
		/// </summary>
		public ShipWeightUOM(ShipWeightUOM shipweightuom, bool clearPrimaryKey = true): this()
		{
			if (shipweightuom != null) {
				if (!clearPrimaryKey) {
					this.Seqnum = _seqnum = shipweightuom.Seqnum;
				}
				this.UOM = _uOM = shipweightuom.UOM;
				this.ShipWeightDescription = _shipWeightDescription = shipweightuom.ShipWeightDescription;
				this.InsertedBy = _insertedBy = shipweightuom.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = shipweightuom.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = shipweightuom.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = shipweightuom.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must be positioned on a row shaped like BASE_QUERY, because Init reads by
		/// ordinal.
		/// </summary>
		internal ShipWeightUOM (SqlDataReader rs): this()
		{
			Init(rs);
            AddOnInit(false);
		}

        /// <summary>
        /// Setting both the property and its cached field means a freshly loaded object has no
        /// pending changes for Save to write.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
			this.Seqnum = _seqnum = rs.GetInt32(0);
			this.UOM = _uOM = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.ShipWeightDescription = _shipWeightDescription = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

		/// <summary>
		/// Only the properties are set, not the cached fields, so a later Save sees the merged UOM
		/// and description as edits. Seqnum is never copied. The audit values are merged, but Save
		/// never writes them.
		/// </summary>
		public void Merge(ShipWeightUOM shipweightuom)
		{
			if (shipweightuom != null) {
				this.UOM = shipweightuom.UOM;
				this.ShipWeightDescription = shipweightuom.ShipWeightDescription;
				this.InsertedBy = shipweightuom.InsertedBy;
				this.InsertedDateTime = shipweightuom.InsertedDateTime;
				this.LastChangedBy = shipweightuom.LastChangedBy;
				this.LastChangedDateTime = shipweightuom.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		public int Seqnum { get; internal set; }
		public string UOM { get; set; }
		public string ShipWeightDescription { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Existence depends only on a nonzero Seqnum, which comes from the reader, an identity
		/// result, or a copy with clearPrimaryKey false.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return Seqnum != 0; }
		}

		public override bool IsInsert
		{
			get { return !(ExistsInDatabase); }
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return Seqnum.ToString();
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
		/// PreSave and validation run first, and any error in the result list stops the SQL.
		/// Exceptions are logged and added to the result instead of being thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList result = null;
			IDataValidator validator = null;
				
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					if (ExistsInDatabase) {
						result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(result, skipValidation);

						if (!skipValidation) { 
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!result.IsError) {
							// first decides whether a comma precedes the next assignment, and
							// modified records whether any column changed at all.
							bool first = true;
							bool modified = false;

							cmd.CommandText = "UPDATE [dbo].[ShipWeightUOM] SET ";
							// Example: if UOM changed and the description did not, the text
							// becomes "UPDATE [dbo].[ShipWeightUOM] SET
							// [ShipWeightUOM]=@ShipWeightUOM WHERE [Seqnum]=@Seqnum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							if (UOM != _uOM) {
								cmd.CommandText += (first ? "" : ",") + "[ShipWeightUOM]=@ShipWeightUOM"; SqlHelper.AddWithValue(cmd, "@ShipWeightUOM", SqlDbType.VarChar, SHIPWEIGHTUOM_SIZE, EvalSqlString(false, true, UOM));
								modified = true;
								first = false;
							}
							if (ShipWeightDescription != _shipWeightDescription) {
								cmd.CommandText += (first ? "" : ",") + "[ShipWeightDescription]=@ShipWeightDescription"; SqlHelper.AddWithValue(cmd, "@ShipWeightDescription", SqlDbType.VarChar, SHIPWEIGHTDESCRIPTION_SIZE, EvalSqlString(false, true, ShipWeightDescription));
								modified = true;
								first = false;
							}
							cmd.CommandText += " WHERE [Seqnum]=@Seqnum "; SqlHelper.AddWithValue(cmd, "@Seqnum", this.Seqnum);
							// The row matches only if its LastChangedDateTime still equals the
							// value this object loaded. A null needs IS NULL, because = NULL never
							// matches in SQL.
							if (LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When nothing changed, no statement runs and no Refresh happens, but
							// PostSave is still called.
							if (modified) {
								var sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								result.AddResult("Save", sr);
								if (!sr.IsError) {
									// Refresh reloads the row, which resets the cached fields and
									// picks up audit values set by the database.
									this.Refresh();
								}
							}

							PostSave(result, skipValidation);
						}
					} else {
						result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(result, skipValidation);

						if (!skipValidation) { 
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!result.IsError) {
							// Only the two editable columns are inserted. Seqnum comes back as the
							// identity.
							cmd.CommandText = "INSERT INTO [dbo].[ShipWeightUOM] ([ShipWeightUOM],[ShipWeightDescription]) VALUES (@ShipWeightUOM,@ShipWeightDescription)";

							SqlHelper.AddWithValue(cmd, "@ShipWeightUOM", SqlDbType.VarChar, SHIPWEIGHTUOM_SIZE, EvalSqlString(false, true, UOM));
							SqlHelper.AddWithValue(cmd, "@ShipWeightDescription", SqlDbType.VarChar, SHIPWEIGHTDESCRIPTION_SIZE, EvalSqlString(false, true, ShipWeightDescription));

							var sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							result.AddResult("Save", sr);
							if (!sr.IsError) {
								// Seqnum must be set before Refresh, because Refresh looks the row
								// up by Seqnum.
								this.Seqnum = sr.Identity;
                                this.Refresh();
							}

							PostSave(result, skipValidation);
						}
					}
				}
			} catch (Exception x) {
				LOG.Error(x);
				// If the exception comes from DbLogon.SqlCommand or code before result is
				// assigned, a list is created here to carry it.
				if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				result.AddResult("Save", x);
			}

			return result;
		}

		/// <summary>
		/// Returns false if the row is gone or the query throws. In either case the object's values
		/// are left untouched.
		/// </summary>
		public override bool Refresh()
		{
			bool result = false;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", this.Seqnum);

					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
                            this.Init(rs);
							result = true;
						}
					}
				}
			} catch (Exception x) {
				LOG.Error(x);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Returns null both when no row matches and when any exception occurs. The exception is
		/// logged.
		/// </summary>
		public static ShipWeightUOM Get(int Seqnum)
		{
			ShipWeightUOM result = null;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							result = new ShipWeightUOM(rs);
						}
					}
				}
			} catch (Exception x) {
				LOG.Error(x);
				result = null;
			}

			return result;
		}

		/// <summary>
		/// AddSqlInClause appends the IN predicate after "WHERE ". On any exception an empty list
		/// is returned, so an empty result does not prove the keys are absent.
		/// </summary>
		public static List<ShipWeightUOM> Get(List<int> Seqnum)
		{
			var result = new List<ShipWeightUOM>();
			
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[Seqnum]", Seqnum);

					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							result.Add(new ShipWeightUOM(rs));
						}
					}
				}
			} catch (Exception x) {
				LOG.Error(x);
				result = new List<ShipWeightUOM>();
			}

			return result;
		}

        /// <summary>
        /// Discards unsaved edits by restoring every property from the values cached at the last
        /// load, save or delete.
        /// </summary>
        public void ResetFromCached()
        {
			this.Seqnum = _seqnum;
			this.UOM = _uOM;
			this.ShipWeightDescription = _shipWeightDescription;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Validation failure skips the DELETE. Exceptions are logged into the result rather than
		/// thrown.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
				
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					if (!skipValidation) { 
						validator = GetDataValidator();
						result.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!result.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[ShipWeightUOM] WHERE [Seqnum]=@Seqnum"; SqlHelper.AddWithValue(cmd, "@Seqnum", this.Seqnum);
 
						var sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						result.AddResult("Delete", sr);

						// PostDelete runs before Seqnum is cleared, so it still sees the deleted
						// row's key.
						PostDelete(result);

						if (!sr.IsError) {
							// UOM and description are kept while the key and audit fields are
							// reset, so a later Save would insert them as a new row.
							this.Seqnum = _seqnum = 0;  
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch (Exception x) {
				LOG.Error(x);
				result.AddResult("Delete", x);
			}

			return result;
		}

        public override string ToString()
		{
			return "ShipWeightUOM";
		}

		/// <summary>
		/// Equality uses Seqnum alone, so two unsaved instances, both with Seqnum 0, compare equal.
		/// GetHashCode follows the same key.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is ShipWeightUOM && ((ShipWeightUOM)obj).Seqnum == this.Seqnum;
		}

		public override int GetHashCode()
		{
			return Seqnum.GetHashCode();
		}

        /// <summary>
        /// Example: UOM "KG" with description "Kilograms" gives "[KG] Kilograms".
        /// </summary>
        public string ShipWeightUOMCaption
        {
            get
            {
                return String.Format("[{0}] {1}", UOM, ShipWeightDescription);
            }
        }

		public override IDataValidator GetDataValidator()
		{
			return new ShipWeightUOMValidator(this);
		}

        /// <summary>
        /// Unlike the Get overloads, there is no try/catch here, so database exceptions reach the
        /// caller.
        /// </summary>
        public static List<ShipWeightUOM> List()
        {
            List<ShipWeightUOM> result = new List<ShipWeightUOM>();

			using (SqlCommand cmd = DbLogon.SqlCommand) {
				cmd.CommandText = BASE_QUERY;

				using (var rs = cmd.ExecuteReader()) {
					while (rs.Read()) {
						result.Add(new ShipWeightUOM(rs));
					}
				}
			}

            return result;
        }

        /// <summary>
        /// A missing row, or a failed lookup, which Get also reports as null, yields a pair of
        /// empty strings instead of null.
        /// </summary>
        public static Tuple<String, String> Verbose(int seqnum)
        {
            Tuple<String, String> result = null;
            ShipWeightUOM uom = Get(seqnum);
            if (uom != null)
            {
                result = new Tuple<string, string>(uom.UOM, uom.ShipWeightDescription);
            }
            else
            {
                result = new Tuple<string, string>("", "");
            }
            return result;
        }

        /// <summary>
        /// References are removed only when the delete result carries no error.
        /// </summary>
        protected override void PostDelete(OperationResponseList mr)
        {
            if (!mr.IsError)
            {
                SupportTableHelper.RemoveRefsToDeletedRecord("ShipWeightUOM", "ProdAdd", this.Seqnum);
            }
        }

        /// <summary>
        /// The enum is turned into its stored code by fcB2BUOMHelper.Get. If several rows share
        /// that code, only the first row the reader returns is used.
        /// </summary>
        public static ShipWeightUOM Get(fcB2BUOMType unitOfMeasure)
        {
            ShipWeightUOM result = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ShipWeightUOM]=@UOM";
                    SqlHelper.AddWithValue(cmd, "@UOM", fcB2BUOMHelper.Get(unitOfMeasure));

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new ShipWeightUOM(rs);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Matches on the code column, not on Seqnum. Returns null when nothing matches or on
        /// error, and the first row read if several match.
        /// </summary>
        public static ShipWeightUOM Get(string uom)
        {
            ShipWeightUOM result = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ShipWeightUOM]=@UOM";
                    SqlHelper.AddWithValue(cmd, "@UOM", uom);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new ShipWeightUOM(rs);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Returns "" when the record is not found or its UOM is empty. Otherwise it returns the
        /// "[UOM] description" caption.
        /// </summary>
        public static string GetShipWeightUOMCaption(int uomSeqNum)
        {
            ShipWeightUOM uom = Get(uomSeqNum);
            String retval = "";

            if (uom != null && uom.UOM != "")
            {
                retval = uom.ShipWeightUOMCaption;
            }
            return retval;
        }

    } // End of ShipWeightUOM
} // End of namespace
