using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This is an data model class intended to be a memory representation of the database table HD_Head.
	/// </summary>
	[Zenlavo.Model.Base.IsModelClass]
	[DataContract]
	public class HD_Head : AbstractModel
	{
		/// <summary>Table name.</summary>
		public static readonly string TABLE = "HD_Head";

		/// <summary>Column name reference.</summary>
		public static readonly string CN_SKU = "SKU",
			CN_Description = "Description",
			CN_Sales2 = "Sales2",
			CN_Xtra1 = "Xtra1",
			CN_Seq_Num = "Seq_Num",
			CN_InsertedBy = "InsertedBy",
			CN_InsertedDateTime = "InsertedDateTime",
			CN_LastChangedBy = "LastChangedBy",
			CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>Max database columns string size reference.</summary>
		public static readonly int SKU_SIZE = 119,
			DESCRIPTION_SIZE = 50,
			SALES2_SIZE = 25,
			XTRA1_SIZE = 20,
			INSERTEDBY_SIZE = 100,
			LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// NOLOCK reads can return uncommitted data; the LastChangedDateTime check in Save still
		/// refuses an update if the stored value differs.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [HD_Head].[SKU],[HD_Head].[Description],[HD_Head].[Sales2],[HD_Head].[Xtra1],[HD_Head].[Seq_Num],[HD_Head].[InsertedBy],[HD_Head].[InsertedDateTime],[HD_Head].[LastChangedBy],[HD_Head].[LastChangedDateTime] FROM [dbo].[HD_Head] WITH(NOLOCK) ";

		public HD_Head()
		{
			// Each property and its cached field start equal so a new object shows no pending
			// changes.
			this.SKU = _sKU = string.Empty;
			this.Description = _description = string.Empty;
			this.Sales2 = _sales2 = string.Empty;
			this.Xtra1 = _xtra1 = string.Empty;
			// A Seq_Num of zero means the row is not in the database; ExistsInDatabase and so Save
			// choose insert or update on this value.
			this.Seq_Num = _seq_Num = 0;
			this.InsertedBy = _insertedBy = string.Empty;
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = string.Empty;
			this.LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		private string
			_sKU,
			_description,
			_sales2,
			_xtra1,
			_insertedBy = "",
			_lastChangedBy = "";

		private int _seq_Num;

		private DateTime?
			_insertedDateTime = null,
			_lastChangedDateTime = null;

		[DataMember]
		public string SKU { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public string Sales2 { get; set; }

		[DataMember]
		public string Xtra1 { get; set; }

		[DataMember]
		public int Seq_Num { get; internal set; }

		[DataMember]
		public string InsertedBy { get; internal set; }

		[DataMember]
		public DateTime? InsertedDateTime { get; internal set; }

		[DataMember]
		public string LastChangedBy { get; internal set; }

		[DataMember]
		public DateTime? LastChangedDateTime { get; internal set; }

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(HD_Head).FullName);

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="clearPrimaryKey">Default is true, meaning the primary key value of the copy will not be populated. In otherwords, you get a copy of all of the column values except for the primary key. If set to false, the primary key will also be copied.</param>
		public HD_Head(HD_Head hd_head, bool clearPrimaryKey = true) : this()
		{
			if (hd_head != null)
			{
				this.SKU = _sKU = hd_head.SKU;
				this.Description = _description = hd_head.Description;
				this.Sales2 = _sales2 = hd_head.Sales2;
				this.Xtra1 = _xtra1 = hd_head.Xtra1;
				// With the default clearPrimaryKey the copy keeps Seq_Num at zero, so saving it
				// inserts a new row rather than updating the source.
				if (!clearPrimaryKey)
				{
					this.Seq_Num = _seq_Num = hd_head.Seq_Num;
				}
				this.InsertedBy = _insertedBy = hd_head.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = hd_head.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = hd_head.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = hd_head.LastChangedDateTime;

				// Only called when a source is given; with null the copy keeps the defaults and
				// the AddOnInit(true) from the default constructor.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Intended for SELECT * FROM HD_Head style queries.
		/// </summary>
		internal HD_Head(SqlDataReader rs) : this()
		{
			this.Init(rs);

			AddOnInit(false);
		}

		private void Init(SqlDataReader rs)
		{
			// Columns are read by position, so the column order in BASE_QUERY must stay in step
			// with these indexes.
			this.SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			this.Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.Sales2 = _sales2 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.Xtra1 = _xtra1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.Seq_Num = _seq_Num = rs.GetInt32(4);
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
		}

		/// <summary>
		/// Copy everything (except primary key) from another object into this one.
		/// </summary>
		public void Merge(HD_Head hd_head)
		{
			if (hd_head != null)
			{
				this.SKU = hd_head.SKU;
				this.Description = hd_head.Description;
				this.Sales2 = hd_head.Sales2;
				this.Xtra1 = hd_head.Xtra1;
				this.InsertedBy = hd_head.InsertedBy;
				this.InsertedDateTime = hd_head.InsertedDateTime;
				this.LastChangedBy = hd_head.LastChangedBy;
				this.LastChangedDateTime = hd_head.LastChangedDateTime;
			}

			// Runs even when the source is null.
			AddOnInit(false);
		}

		/// <summary>
		/// True if this object exists in the database via Seq_Num, else false.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get {return this.Seq_Num != 0;}
		}

		/// <summary>
		/// Opposite of ExistsInDatabase.
		/// </summary>
		public override bool IsInsert
		{
			get {return !this.ExistsInDatabase;}
		}

		/// <summary>
		/// Attempts to save this object to the database.
		/// <para>If it exists in the database (ExistsInDatabase), an update is performed on the database row.</para>
		/// <para>If it does not exist in the database (!ExistsInDatabase), an insert is performed and if successful, Seq_Num will be assigned.</para>
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList list = null;
			IDataValidator v = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						list = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(list, skipValidation);

						if (!skipValidation)
						{
							v = GetDataValidator();
							list.Validation = v.Validate(ModelOperation.Update);
						}

						if (!list.IsError)
						{
							bool firstCol = true;
							bool hasChanged = false;
							cmd.CommandText = "UPDATE [dbo].[HD_Head] SET ";

							// Only fields whose value differs from the cached copy taken at load
							// or the last refresh go into SET; firstCol keeps the commas right, so
							// with Description and Xtra1 changed the text becomes
							// "[Description]=@Description,[Xtra1]=@Xtra1".
							if (this.SKU != _sKU)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SKU]=@SKU";
								SqlHelper.AddWithValue(cmd, "@SKU", System.Data.SqlDbType.VarChar, 119, EvalSqlString(false, true, this.SKU));
								hasChanged = true;
								firstCol = false;
							}
							if (this.Description != _description)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, 50, EvalSqlString(false, true, this.Description));
								hasChanged = true;
								firstCol = false;
							}
							if (this.Sales2 != _sales2)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Sales2]=@Sales2";
								SqlHelper.AddWithValue(cmd, "@Sales2", System.Data.SqlDbType.VarChar, 25, EvalSqlString(false, true, this.Sales2));
								hasChanged = true;
								firstCol = false;
							}
							if (this.Xtra1 != _xtra1)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Xtra1]=@Xtra1";
								SqlHelper.AddWithValue(cmd, "@Xtra1", System.Data.SqlDbType.VarChar, 20, EvalSqlString(false, true, this.Xtra1));
								hasChanged = true;
								firstCol = false;
							}

							// The WHERE also matches LastChangedDateTime as read, so if another
							// writer changed the row since it was loaded, no row matches and the
							// update is refused rather than overwriting their change.
							cmd.CommandText += " WHERE [Seq_Num]=@Seq_Num ";
							SqlHelper.AddWithValue(cmd, "@Seq_Num", this.Seq_Num);
							// SQL equality never matches NULL, so a row that was never changed
							// needs IS NULL here; comparing with a null parameter would match
							// nothing and refuse every update.
							if (this.LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When no field differs from the cached value, nothing is sent and no
							// Refresh happens, but PostSave still runs.
							if (hasChanged)
							{
								// The expected row count is one; zero rows, such as when the
								// concurrency check fails, comes back as an error in the response.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								list.AddResult("Save", response);
								if (!response.IsError)
								{
									// Refresh re-reads the row, so the cached fields, and with
									// them the next change comparison, take the saved values,
									// along with the new LastChangedDateTime for the next
									// concurrency check.
									Refresh();
								}
							}

							PostSave(list, skipValidation);
						}
					}
					else
					{
						list = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(list, skipValidation);

						if (!skipValidation)
						{
							v = GetDataValidator();
							list.Validation = v.Validate(ModelOperation.Insert);
						}

						if (!list.IsError)
						{
							// Only the four editable columns are sent; Seq_Num and the audit
							// columns are left for the database to fill, and Refresh reads them
							// back afterwards.
							cmd.CommandText = "INSERT INTO [dbo].[HD_Head] ([SKU],[Description],[Sales2],[Xtra1]) VALUES (@SKU,@Description,@Sales2,@Xtra1)";
							SqlHelper.AddWithValue(cmd, "@SKU", System.Data.SqlDbType.VarChar, 119, EvalSqlString(false, true, this.SKU));
							SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, 50, EvalSqlString(false, true, this.Description));
							SqlHelper.AddWithValue(cmd, "@Sales2", System.Data.SqlDbType.VarChar, 25, EvalSqlString(false, true, this.Sales2));
							SqlHelper.AddWithValue(cmd, "@Xtra1", System.Data.SqlDbType.VarChar, 20, EvalSqlString(false, true, this.Xtra1));

							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							list.AddResult("Save", response);
							if (!response.IsError)
							{
								// Seq_Num must be set from the returned identity before Refresh,
								// which looks the row up by it.
								this.Seq_Num = response.Identity;
								Refresh();
							}

							PostSave(list, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If the exception is thrown before the list is created, a list is created here
				// to carry it.
				if (list == null) list = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				list.AddResult("Save", e);
			}

			return list;
		}

		/// <summary>
		/// Repopulate values if this object exists in the database, else set values to their defaults.
		/// Typically this isn't required in your code, especially if the foreign key constraints are defined correctly.
		/// </summary>
		public override bool Refresh()
		{
			// On a failed read or no matching row the values are left as they were and false is
			// returned, despite the summary saying defaults are set.
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE [Seq_Num]=@Seq_Num";
					SqlHelper.AddWithValue(cmd, "@Seq_Num", this.Seq_Num);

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
		/// Returns a new HD_Head object from the database via the primary key value (Seq_Num) or NULL if not found.
		/// </summary>
		public static HD_Head Get(int Seq_Num)
		{
			HD_Head hd_head = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE [Seq_Num]=@Seq_Num";
					SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							hd_head = new HD_Head(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// Errors are logged and reported as not found, so a caller cannot tell a failed
				// query from a missing row.
				hd_head = null;
			}
			return hd_head;
		}

		/// <summary>
		/// Search using a list of primary keys.
		/// </summary>
		public static List<HD_Head> Get(List<int> Seq_Num)
		{
			List<HD_Head> list = new List<HD_Head>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE ";
					// The IN clause is built from the key list; rows come back in database order,
					// not key order, and missing keys are just absent.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Seq_Num]", Seq_Num, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new HD_Head(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// On error the caller gets an empty list, the same as when no keys match.
				list = new List<HD_Head>();
			}
			return list;
		}

		/// <summary>
		/// Reset the values of this object to what they were before the last Save() was executed.
		/// </summary>
		public void ResetFromCached()
		{
			this.SKU = _sKU;
			this.Description = _description;
			this.Sales2 = _sales2;
			this.Xtra1 = _xtra1;
			this.Seq_Num = _seq_Num;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Attempts to delete the object from the database. Typically this object should be set to null immediately after calling.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList list = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator v = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						v = GetDataValidator();
						list.Validation = v.Validate(ModelOperation.Delete);
					}

					if (!list.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[HD_Head] WHERE [Seq_Num]=@Seq_Num";
						SqlHelper.AddWithValue(cmd, "@Seq_Num", this.Seq_Num);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						list.AddResult("Delete", response);
						// PostDelete runs whether or not the delete succeeded.
						PostDelete(list);
						if (!response.IsError)
						{
							// Clearing Seq_Num makes the object count as new, so a later Save
							// would insert it again; the editable fields are kept.
							this.Seq_Num = _seq_Num = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list.AddResult("Delete", e);
			}
			return list;
		}



		public override string ToString()
		{
			return "HD_Head";
		}

		public override bool Equals(object obj)
		{
			// Equality and hashing use only Seq_Num, so all unsaved objects, all with zero, are
			// equal to each other.
			if (obj != null && obj is HD_Head && ((HD_Head)obj).Seq_Num == this.Seq_Num)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return this.Seq_Num.GetHashCode();
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.Seq_Num.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return "HD_Head"; }
		}
	}
}
