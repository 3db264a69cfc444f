namespace Zenlavo.Model.Common
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics.CodeAnalysis;
	using NLog;
	using Zenlavo.Utility;
	using Zenlavo.Model.Validation;
	using System.Collections.Generic;

	/// <summary>
	/// Model object representing the table ECMaster_VendorXFer.
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Reviewed. Suppression is OK here. Although model objects are generated, we don't like that rule anyway.")]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly", Justification = "Reviewed. Suppression is OK here. Although model objects are generated, we don't like that rule anyway.")]
	[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here. Although model objects are generated, we don't like that rule anyway.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed. Suppression is OK here. Although model objects are generated, we don't like that rule anyway.")]
	[ExcludeFromCodeCoverage]
	public class ECMaster_VendorXFer : AbstractModel
	{
		#region Static and Const Members

		/// <summary>
		/// Logger object for this class.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ECMaster_VendorXFer).FullName);

		/// <summary>
		/// The name of the table in the database.
		/// </summary>
		public static readonly string TABLE = "ECMaster_VendorXFer";

		/// <summary>
		/// The column name for column SeqNum.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";

		/// <summary>
		/// The column name for column VendorSeqNum.
		/// </summary>
		public static readonly string CN_VendorSeqNum = "VendorSeqNum";

		/// <summary>
		/// The column name for column SQLTableSeqNum.
		/// </summary>
		public static readonly string CN_SQLTableSeqNum = "SQLTableSeqNum";

		/// <summary>
		/// The column name for column SQLTable.
		/// </summary>
		public static readonly string CN_SQLTable = "SQLTable";

		/// <summary>
		/// The column name for column InsertedBy.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";

		/// <summary>
		/// The column name for column InsertedDateTime.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		/// <summary>
		/// The column name for column LastChangedBy.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		/// <summary>
		/// The column name for column LastChangedDateTime.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// The maximum size of the column SQLTable.
		/// </summary>
		public static readonly int SQLTABLE_SIZE = 100;

		/// <summary>
		/// The maximum size of the column InsertedBy.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary>
		/// The maximum size of the column LastChangedBy.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#region SQL String Defines

		/// <summary>
		/// The base string for a SELECT query against the database.
		/// The caller must append "WHERE [Key]=@Key" (column key name and SQL named parameter) to the end of the string.
		/// Or they may append a valid SQL where clause beginning with "WHERE ...".
		/// </summary>
		internal static string BASE_QUERY = "SELECT "
									+ "[ECMaster_VendorXFer].[SeqNum],"
									+ "[ECMaster_VendorXFer].[VendorSeqNum],"
									+ "[ECMaster_VendorXFer].[SQLTableSeqNum],"
									+ "[ECMaster_VendorXFer].[SQLTable],"
									+ "[ECMaster_VendorXFer].[InsertedBy],"
									+ "[ECMaster_VendorXFer].[InsertedDateTime],"
									+ "[ECMaster_VendorXFer].[LastChangedBy],"
									+ "[ECMaster_VendorXFer].[LastChangedDateTime] "
									+ "FROM [dbo].[ECMaster_VendorXFer] WITH(NOLOCK) ";
		#endregion
		#endregion

		#region Attributes

		/// <summary>
		/// These fields hold the values as last loaded or saved. Save compares the properties
		/// against them to build its UPDATE, and ResetFromCached restores them.
		/// </summary>
		private int _seqNum;
		private int _vendorSeqNum;
		private int _sQLTableSeqNum;
		private string _sQLTable;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor with no parameters.
		/// </summary>
		public ECMaster_VendorXFer()
		{
			// Each property and its cached field get the same value, so a new object has no
			// pending changes. SeqNum 0 marks it as not yet inserted.
			this.SeqNum = this._seqNum = 0;
			this.VendorSeqNum = this._vendorSeqNum = 0;
			this.SQLTableSeqNum = this._sQLTableSeqNum = 0;
			this.SQLTable = this._sQLTable = "";
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;

			this.AddOnInit(true);
		}

		/// <summary>
		/// A constructor that deep copies the provided object.
		/// </summary>
		/// <param name="ecmaster_vendorxfer">The object to copy.</param>
		/// <param name="clearPrimaryKey">True (default) to erase the primary key to set up the object for insert upon Save.</param>
		public ECMaster_VendorXFer(ECMaster_VendorXFer ecmaster_vendorxfer, bool clearPrimaryKey = true)
			: this()
		{
			if (ecmaster_vendorxfer != null)
			{
				if (!clearPrimaryKey)
				{
					// When the key is cleared, SeqNum stays 0, so saving the copy does an INSERT
					// of a new row.
					this.SeqNum = this._seqNum = ecmaster_vendorxfer.SeqNum;
				}

				this.VendorSeqNum = this._vendorSeqNum = ecmaster_vendorxfer.VendorSeqNum;
				this.SQLTableSeqNum = this._sQLTableSeqNum = ecmaster_vendorxfer.SQLTableSeqNum;
				this.SQLTable = this._sQLTable = ecmaster_vendorxfer.SQLTable;
				this.InsertedBy = this._insertedBy = ecmaster_vendorxfer.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = ecmaster_vendorxfer.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ecmaster_vendorxfer.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ecmaster_vendorxfer.LastChangedDateTime;

				// AddOnInit runs here only when a source object was given. Otherwise the call made
				// by the parameterless constructor is the only one.
				this.AddOnInit(false);
			}
		}

		/// <summary>
		/// Constructor that accepts a data reader object and Fills an object from that data.
		/// </summary>
		/// <param name="rs">The Reader to fill from.</param>
		internal ECMaster_VendorXFer(SqlDataReader rs)
		: this()
		{
			// Init overwrites every value set by the parameterless constructor with the row the
			// reader is on. The caller must already have called Read.
			this.Init(rs);

			this.AddOnInit(false);
		}

		private void Init(SqlDataReader rs)
		{
			// The reader ordinals 0 to 7 follow the column order in BASE_QUERY. Reordering either
			// one without the other puts values in the wrong properties.
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			this.VendorSeqNum = this._vendorSeqNum = rs.GetInt32(1);
			this.SQLTableSeqNum = this._sQLTableSeqNum = rs.GetInt32(2);
			// EvalStringIgnoreTab processes every string column read from the row before it is
			// stored in both the property and the cached field.
			this.SQLTable = this._sQLTable = rs.IsDBNull(3) ? null : Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.InsertedBy = this._insertedBy = rs.IsDBNull(4) ? null : Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			this.LastChangedBy = this._lastChangedBy = rs.IsDBNull(6) ? null : Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}

		/// <summary>
		/// Merges the contents of the provided object into this object.
		/// </summary>
		/// <param name="ecmaster_vendorxfer">The source object to merge with this object.</param>
		public void Merge(ECMaster_VendorXFer ecmaster_vendorxfer)
		{
			if (ecmaster_vendorxfer != null)
			{
				// Merge sets only the properties and leaves the cached fields alone, so the merged
				// values count as changes on the next Save. SeqNum is not copied, so this object
				// keeps its own identity.
				this.VendorSeqNum = ecmaster_vendorxfer.VendorSeqNum;
				this.SQLTableSeqNum = ecmaster_vendorxfer.SQLTableSeqNum;
				this.SQLTable = ecmaster_vendorxfer.SQLTable;
				this.InsertedBy = ecmaster_vendorxfer.InsertedBy;
				this.InsertedDateTime = ecmaster_vendorxfer.InsertedDateTime;
				this.LastChangedBy = ecmaster_vendorxfer.LastChangedBy;
				this.LastChangedDateTime = ecmaster_vendorxfer.LastChangedDateTime;
			}

			// This runs even when the source is null.
			this.AddOnInit(false);
		}
		#endregion

		#region Core Properties

		/// <summary>
		/// SeqNum
		/// <para>This column cannot be NULL.</para>
		/// <para>This column is not updateable.</para>
		/// <para>Primary Key of object.</para>
		/// </summary>
		public int SeqNum
		{
			get; internal set;
		}

		/// <summary>
		/// VendorSeqNum
		/// <para>This column cannot be NULL.</para>
		/// </summary>
		public int VendorSeqNum
		{
			get; set;
		}

		/// <summary>
		/// SQLTableSeqNum
		/// <para>This column cannot be NULL.</para>
		/// </summary>
		public int SQLTableSeqNum
		{
			get; set;
		}

		/// <summary>
		/// SQLTable
		/// <para>This column can be NULL.</para>
		/// </summary>
		public string SQLTable
		{
			get; set;
		}
		#endregion

		#region Extended Properties
		/// <summary>
		/// InsertedBy
		/// <para>This column can be NULL.</para>
		/// <para>This column is not updateable.</para>
		/// </summary>
		public string InsertedBy
		{
			get; internal set;
		}

		/// <summary>
		/// InsertedDateTime
		/// <para>This column can be NULL.</para>
		/// <para>This column is not updateable.</para>
		/// </summary>
		public DateTime? InsertedDateTime
		{
			get; internal set;
		}

		/// <summary>
		/// LastChangedBy
		/// <para>This column can be NULL.</para>
		/// <para>This column is not updateable.</para>
		/// </summary>
		public string LastChangedBy
		{
			get; internal set;
		}

		/// <summary>
		/// LastChangedDateTime
		/// <para>This column can be NULL.</para>
		/// <para>This column is not updateable.</para>
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get; internal set;
		}
		#endregion

		#region AbstractModel Virtuals

		/// <summary>
		/// Indicates if this model object has a valid database identity.
		/// (If true, Save will do an UPDATE. If false, Save will do an INSERT.)
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// Zero is the only value treated as "not inserted". Any other key, negative
				// included, makes Save do an UPDATE.
				return this.SeqNum != 0;
			}
		}
		/// <summary>
		/// Indicates if the particular database instance represented by this object doesn't yet exist in the database.
		/// (If true, Save will do an INSERT. If false, Save will do an UPDATE.)
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}

		/// <summary>
		/// Provides a more useful default description of this object to be returned from several methods of AbstractModel, typically used for friendly display on an Error Report.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				// This is a fixed table name and does not depend on any field value.
				return "ECMaster_VendorXFer";
			}
		}

		/// <summary>
		/// Provides a string summarizing the primary key (identity) of this object to be returned from several methods of AbstractModel, typically used for friendly display on an Error Report.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			[SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int32.ToString", Justification = "Reviewed. Suppression is OK here. Although model objects are generated, we don't like that rule anyway.")]
			get
			{
				string s = "";
				if (this.SeqNum != null)
				{
					// The identity text is just the key, for example "42", or "0" before insert.
					s = this.SeqNum.ToString();
				}
				return s;
			}
		}

		/// <summary>
		/// Performs basic validation on this object and saves the object to the database.
		/// Save will Update the database if ExistsInDatabase is true. Otherwise it will Insert a new record into the database.
		/// This method will not throw an exception. It will always return an OperationResponseList.
		/// The OperationResponseList contains information on errors and/or success (including the ModelOperation performed.)
		/// </summary>
		/// <param name="skipValidation">True to skip validation.</param>
		/// <returns>An OperationResponseList containing the results of the save. Will inform of errors and warnings, if any.</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// The list is created inside each branch, once the operation is known.
			OperationResponseList orl = null;
			IDataValidator validator = null;

			try
			{
				// The command is disposed when the save finishes, on both the update and insert
				// paths.
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(orl, skipValidation);

						// Validation runs after PreSave, so it sees any changes PreSave makes. A
						// validation error stops the statement and PostSave from running.
						if (!skipValidation)
						{
							validator = this.GetDataValidator();

							orl.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!orl.IsError)
						{
							bool first = true;
							bool queried = false;

							#region Construct UPDATE query that only upates the member variables that have changed
							// Only the columns whose property differs from the cached field set at
							// the last load are put in the SET list. The first/comma flags join
							// them correctly, for example "SET
							// [VendorSeqNum]=@VendorSeqNum,[SQLTable]=@SQLTable". InsertedBy and
							// the other audit columns are never written here.
							cmd.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";

							if (this.VendorSeqNum != this._vendorSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[VendorSeqNum]=@VendorSeqNum";
								SqlHelper.AddWithValue(cmd, "@VendorSeqNum", this.VendorSeqNum);
								queried = true;
								first = false;
							}

							if (this.SQLTableSeqNum != this._sQLTableSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[SQLTableSeqNum]=@SQLTableSeqNum";
								SqlHelper.AddWithValue(cmd, "@SQLTableSeqNum", this.SQLTableSeqNum);
								queried = true;
								first = false;
							}

							if (this.SQLTable != this._sQLTable)
							{
								cmd.CommandText += (first ? "" : ",") + "[SQLTable]=@SQLTable";
								// SQLTable is sent as VarChar limited to SQLTABLE_SIZE, which is
								// 100. It goes through EvalSqlString first, the same way as on
								// insert.
								SqlHelper.AddWithValue(cmd, "@SQLTable", SqlDbType.VarChar, SQLTABLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SQLTable));
								queried = true;
								first = false;
							}
							#endregion

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

							// The WHERE clause also matches on LastChangedDateTime as it was when
							// this object was last loaded. If another edit has changed that column
							// since then, no row matches and this save does not overwrite that
							// edit. A value that was loaded as NULL has to be matched with IS
							// NULL, because "= NULL" never matches in SQL.
							if (this.LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								#region Optomistic Concurrency
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
								#endregion
							}

							// If no column changed, no UPDATE is sent and Refresh is skipped.
							// PostSave still runs, and the result list has no "Save" entry.
							if (queried)
							{
								// Only a successful update triggers the reload. On error, the
								// cached fields keep their old values, so the same changes are
								// tried again on the next Save.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
								orl.AddResult("Save", sr);

								if (!sr.IsError)
								{
									// Reloading replaces the cached fields with the stored row.
									// Later saves then compare against the new values and match on
									// the new LastChangedDateTime.
									this.Refresh();
								}
							}

							this.PostSave(orl, skipValidation);
						}
					}
					else
					{
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(orl, skipValidation);

						if (!skipValidation)
						{
							validator = this.GetDataValidator();

							orl.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!orl.IsError)
						{
							// Only the three editable columns are inserted. The audit columns are
							// left for the database to fill, and Refresh reads them back.
							cmd.CommandText = "INSERT INTO [dbo].[" + TABLE + "] ([VendorSeqNum],[SQLTableSeqNum],[SQLTable]) VALUES (@VendorSeqNum,@SQLTableSeqNum,@SQLTable)";
							SqlHelper.AddWithValue(cmd, "@VendorSeqNum", this.VendorSeqNum);
							SqlHelper.AddWithValue(cmd, "@SQLTableSeqNum", this.SQLTableSeqNum);
							SqlHelper.AddWithValue(cmd, "@SQLTable", SqlDbType.VarChar, SQLTABLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SQLTable));

							// The insert helper returns the new identity in the response, and that
							// value becomes the key.
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							orl.AddResult("Save", sr);

							if (!sr.IsError)
							{
								// The new identity has to be set before Refresh, because Refresh
								// does nothing unless SeqNum is above zero.
								this.SeqNum = sr.Identity;
								this.Refresh();
							}

							this.PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);

				// The exception may come before the response list was created, for example while
				// getting the command. A list is then made here so the caller always gets a
				// result.
				if (orl == null)
				{
					// This picks the operation from the current key, the same test the try block
					// used.
					orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}

				orl.AddResult("Save", ex);
			}

			return orl;
		}
		#endregion

		#region Utility Methods

		/// <summary>
		/// Executes a SELECT query against the database. If successful, replaces the member variables of this object with
		/// the current column values for the database identity of this object.
		/// </summary>
		/// <returns>True if this object was refreshed successfully.</returns>
		public override bool Refresh()
		{
			bool success = false;

			// With no positive key, nothing is queried and false is returned. If the row no longer
			// exists, the object is left as it was and false is returned.
			if (this.SeqNum > 0)
			{
				try
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						// The parameter is added after the text is set. BASE_QUERY ends with a
						// space, so the WHERE clause joins it directly.
						cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

						using (SqlDataReader rs = cmd.ExecuteReader())
						{
							if (rs.Read())
							{
								this.Init(rs);
								success = true;
							}
						}
					}
				}
				catch (Exception ex)
				{
					LOG.Error(ex);
					success = false;
				}
			}

			return success;
		}

		/// <summary>
		/// Executes a SELECT query against the database to retrieve data for one record from the database.
		/// Returns an instance of ECMaster_VendorXFer object with field values populated from the database.
		/// </summary>
		/// <param name="SeqNum">The instance of SeqNum identifies the record in the database.</param>
		/// <returns>A fully populated ECMaster_VendorXFer object. Null if SELECT fails.</returns>
		public static ECMaster_VendorXFer Get(int SeqNum)
		{
			// Null is returned both when no row has the key and when the query fails. The failure
			// is only logged.
			ECMaster_VendorXFer obj = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							obj = new ECMaster_VendorXFer(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				obj = null;
			}

			return obj;
		}

		/// <summary>
		/// Executes a SELECT query against the database to retrieve data for one or more instances from the database. Returns an list of ECMaster_VendorXFer objects with field values populated from the database.
		/// </summary>
		/// <param name="SeqNum">The list of SeqNum to return.</param>
		/// <returns>A list of fully populated ECMaster_VendorXFer objects. Empty list if SELECT does not provide results.</returns>
		public static List<ECMaster_VendorXFer> Get(List<int> SeqNum)
		{
			var list = new List<ECMaster_VendorXFer>();

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The helper appends the IN clause for the given keys to the text that ends in
					// "WHERE ".
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new ECMaster_VendorXFer(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On failure the caller gets an empty list, the same result as when no key
				// matched.
				list = new List<ECMaster_VendorXFer>();
			}

			return list;
		}

		/// <summary>
		/// Erases any changes made to this object since the last read from the database (when constructed or after a save.)
		/// </summary>
		public void ResetFromCached()
		{
			// Every property goes back to the cached value from the last load or save, the key and
			// audit columns included.
			this.SeqNum = this._seqNum;
			this.VendorSeqNum = this._vendorSeqNum;
			this.SQLTableSeqNum = this._sQLTableSeqNum;
			this.SQLTable = this._sQLTable;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

		#endregion

		#region Inherrited Methods

		/// <summary>
		/// Deletes the record of the database object represented by this model object, identified by its database identity.
		/// </summary>
		/// <param name="skipValidation">True to skip validation.</param>
		/// <returns>An OperationResponseList indicating the status of the delete operation, any errors encountered, as well as other relevant data.</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response list is built before the key check. An object that was never inserted
			// gets back a list with no "Delete" result, and nothing is sent to the database.
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			if (this.SeqNum != 0)
			{
				try
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						if (!skipValidation)
						{
							validator = this.GetDataValidator();

							orl.Validation = validator.Validate(ModelOperation.Delete);
						}

						if (!orl.IsError)
						{
							cmd.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

							SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
							orl.AddResult("Delete", sr);

							// PostDelete runs whether or not the delete succeeded, and before the
							// object is reset.
							this.PostDelete(orl);

							if (!sr.IsError)
							{
								/* Reset the model object, indicating it can be reinserted if the caller so chooses. */
								this.SeqNum = this._seqNum = 0;
								// Only the key and audit values are cleared. VendorSeqNum,
								// SQLTableSeqNum and SQLTable are kept, so a later Save inserts a
								// new row with the same data.
								this.InsertedBy = this._insertedBy = "";
								this.InsertedDateTime = this._insertedDateTime = null;
								this.LastChangedBy = this._lastChangedBy = "";
								this.LastChangedDateTime = this._lastChangedDateTime = null;
							}
						}
					}
				}
				catch (Exception ex)
				{
					LOG.Error(ex);

					/* Listify the exception. */
					orl.AddResult("Delete", ex);
				}
			}

			return orl;
		}

		/// <summary>
		/// Standard ToString. Returns the object name.
		/// </summary>
		/// <returns>The object name.</returns>
		public override string ToString()
		{
			return "ECMaster_VendorXFer";
		}

		/// <summary>
		/// Determines if the two business model objects refer to the same instance in the database. Only the database identity is compared. This method will not compare two objects' member variables in memory. Generally you should use CompareTo for that type of comparison.
		/// Two objects are equal if they refer to the same instance in the database and refer to the same type of object. This method returns true or false based on that determination.
		/// </summary>
		/// <param name="obj">
		/// The business model object to compare to this one.
		/// </param>
		/// <returns>
		/// True if the two objects refer to the same instance in the database and refer to the same type of object.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed. Suppression is OK here. Although model objects are generated, we don't like that rule anyway.")]
		public override bool Equals(object obj)
		{
			// Only the key is compared. Two different unsaved objects, both with SeqNum 0, are
			// equal.
			return obj != null && obj is ECMaster_VendorXFer && Object.Equals(((ECMaster_VendorXFer)obj).SeqNum, this.SeqNum);
		}

		/// <summary>
		/// Returns a hashcode to identify this object.
		/// </summary>
		/// <returns>
		/// A hashcode for this object.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash follows SeqNum, which changes when an insert assigns the identity and when
			// a delete resets it. An object kept in a hashed collection across those calls would
			// be filed under its old hash.
			return this.SeqNum.GetHashCode();
		}
		#endregion
	}
}
