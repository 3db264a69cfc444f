/*
 * Maps one row of the EC_ColorCostChange table to an object and handles creating and dropping that
 * table, reading rows, inserting, updating and deleting. Each column is held twice: the public
 * property holds the current value, and a private underscore field holds the value last loaded or
 * saved. Constructors, Init and Delete set both copies together. Merge and callers change only the
 * properties, so Save can compare the two copies and write only the columns that differ. After a
 * successful write, Save calls Refresh, which reads the row again through Init so the two copies
 * match. A non-zero SeqNum means the row exists, so Save updates it; zero means Save inserts it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// EC_ColorCostChange Model Object
	/// </summary>
	public class EC_ColorCostChange : AbstractModel
	{
		/// <summary>
		/// Logger used by the catch blocks in Save, Refresh, both Get overloads and Delete; these
		/// methods log the exception and report failure through their return value instead of
		/// throwing.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Zenlavo.Model.Common.EC_ColorCostChange).FullName);

		public static readonly string TABLE = "EC_ColorCostChange";

		/// <summary>
		/// Column names as they appear in the table and in CreateTable, kept as constants; the
		/// misspelled OrginalSeqNum matches the real column name and must stay as it is.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_OrginalSeqNum = "OrginalSeqNum";
		public static readonly string CN_NewSeqNum = "NewSeqNum";
		public static readonly string CN_DateChanged = "DateChanged";
		public static readonly string CN_Source = "Source";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int DATECHANGED_SIZE = 8;
		public static readonly int SOURCE_SIZE = 1;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Column order here fixes the ordinals 0 to 9 that Init reads, so the two must change
		/// together. The trailing space lets callers append a WHERE clause directly. WITH(NOLOCK)
		/// reads without taking shared locks and can return uncommitted data.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_ColorCostChange].[SeqNum],[EC_ColorCostChange].[ColorSeqNum],[EC_ColorCostChange].[OrginalSeqNum],[EC_ColorCostChange].[NewSeqNum],[EC_ColorCostChange].[DateChanged],[EC_ColorCostChange].[Source],[EC_ColorCostChange].[InsertedBy],[EC_ColorCostChange].[InsertedDateTime],[EC_ColorCostChange].[LastChangedBy],[EC_ColorCostChange].[LastChangedDateTime] FROM [dbo].[EC_ColorCostChange] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot of the values last loaded or saved. Save compares each property against its
		/// field to find changed columns, and ResetFromCached copies these values back into the
		/// properties.
		/// </summary>
		private int _seqNum;
		private int _colorSeqNum;
		private int _orginalSeqNum;
		private int _newSeqNum;
		private Date _dateChanged;
		private String _source;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region Table/Database Methods ---

		/// <summary>
		/// Creates the table in the database.
		/// </summary>
		public static void CreateTable()
		{
			using (SqlCommand command = DbLogon.SqlCommand)
			{
				// SeqNum is an identity column that starts at 1, so 0 never names a stored row,
				// and ExistsInDatabase relies on this. The audit columns get empty-string or
				// GETUTCDATE() defaults because the INSERT in Save leaves them out.
				command.CommandText = "CREATE TABLE [dbo].[EC_ColorCostChange](" +
					"[SeqNum] [INT] IDENTITY(1,1) NOT NULL," +
					"[ColorSeqNum] [INT] NOT NULL DEFAULT ((0))," +
					"[OrginalSeqNum] [INT] NOT NULL DEFAULT ((0))," +
					"[NewSeqNum] [INT] NOT NULL DEFAULT ((0))," +
					"[DateChanged] [VARCHAR](8) NOT NULL DEFAULT ('')," +
					"[Source] [VARCHAR](1) NOT NULL DEFAULT ('')," +
					"[InsertedBy] VARCHAR(100) NOT NULL DEFAULT('')," +
					"[InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())," +
					"[LastChangedBy] VARCHAR(100) NOT NULL DEFAULT('')," +
					"[LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())" +
					");";

				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Drops the table in the database.
		/// </summary>
		public static void DropTable()
		{
			using (SqlCommand command = DbLogon.SqlCommand)
			{
				// The OBJECT_ID check turns the drop into a no-op when the table does not exist,
				// so calling this twice does not raise an SQL error.
				command.CommandText = "IF OBJECT_ID('" + EC_ColorCostChange.TABLE + "') IS NOT NULL DROP TABLE " + EC_ColorCostChange.TABLE + ";";
				command.ExecuteNonQuery();
			}
		}

		#endregion Table/Database Methods

		#region Constructors ---

		/// <summary>
		/// Sets each property and its snapshot to the same default, so a new object has no changed
		/// columns and, because SeqNum is 0, Save will insert it.
		/// </summary>
		public EC_ColorCostChange()
			: base()
		{
			this.SeqNum = this._seqNum = 0;
			this.ColorSeqNum = this._colorSeqNum = 0;
			this.OrginalSeqNum = this._orginalSeqNum = 0;
			this.NewSeqNum = this._newSeqNum = 0;
			this.DateChanged = this._dateChanged = null;
			this.Source = this._source = "";
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;

			this.AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true, SeqNum stays 0, so saving the copy inserts a new row.
		/// With false, the copy keeps the source key and Save updates the source row. Because the
		/// snapshot fields are copied too, the copy has no changed columns after construction. A
		/// null source leaves the object at its defaults.
		/// </summary>
		public EC_ColorCostChange(EC_ColorCostChange ec_colorcostchange, Boolean clearPrimaryKey = true) : this()
		{
			if(ec_colorcostchange != null)
			{
				if (clearPrimaryKey == false)
				{
					this.SeqNum = this._seqNum = ec_colorcostchange.SeqNum;
				}
				this.ColorSeqNum = this._colorSeqNum = ec_colorcostchange.ColorSeqNum;
				this.OrginalSeqNum = this._orginalSeqNum = ec_colorcostchange.OrginalSeqNum;
				this.NewSeqNum = this._newSeqNum = ec_colorcostchange.NewSeqNum;
				this.DateChanged = this._dateChanged = ec_colorcostchange.DateChanged;
				this.Source = this._source = ec_colorcostchange.Source;
				this.InsertedBy = this._insertedBy = ec_colorcostchange.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = ec_colorcostchange.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ec_colorcostchange.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ec_colorcostchange.LastChangedDateTime;

				this.AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
		/// </summary>
		internal EC_ColorCostChange(SqlDataReader rs) : this()
		{
			this.Init(rs);

			this.AddOnInit(false);
		}

		/// <summary>
		/// Fills both the properties and the snapshot, so a freshly read object has no changed
		/// columns. DateChanged is parsed from the 8-character VARCHAR column, and the two nullable
		/// DATETIME columns go through GetNullableDate because GetDateTime cannot read DBNull.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			this.ColorSeqNum = this._colorSeqNum = rs.GetInt32(1);
			this.OrginalSeqNum = this._orginalSeqNum = rs.GetInt32(2);
			this.NewSeqNum = this._newSeqNum = rs.GetInt32(3);
			this.DateChanged = this._dateChanged = Date.DateFromString(rs.GetString(4));
			this.Source = this._source = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
		}

		/// <summary>
		/// Copies into the properties only and leaves the snapshot alone, so merged values that
		/// differ from the loaded ones are written by the next Save. SeqNum is not copied, so the
		/// merge target keeps its own identity. AddOnInit(false) still runs when the argument is
		/// null.
		/// </summary>
		public void Merge(EC_ColorCostChange ec_colorcostchange)
		{
			if(ec_colorcostchange != null)
			{
				// Do not merge primary key.
				this.ColorSeqNum = ec_colorcostchange.ColorSeqNum;
				this.OrginalSeqNum = ec_colorcostchange.OrginalSeqNum;
				this.NewSeqNum = ec_colorcostchange.NewSeqNum;
				this.DateChanged = ec_colorcostchange.DateChanged;
				this.Source = ec_colorcostchange.Source;
				this.InsertedBy = ec_colorcostchange.InsertedBy;
				this.InsertedDateTime = ec_colorcostchange.InsertedDateTime;
				this.LastChangedBy = ec_colorcostchange.LastChangedBy;
				this.LastChangedDateTime = ec_colorcostchange.LastChangedDateTime;
			}

			this.AddOnInit(false);
		}
		#endregion Constructors

		#region Public Properties ---

		/// <summary>
		/// Key and audit columns have internal setters; in this class they are set only from
		/// database reads, Save's identity result and Delete.
		/// </summary>
		public int		SeqNum { get; internal set; }
		public int		ColorSeqNum { get; set; }
		public int		OrginalSeqNum { get; set; }
		public int		NewSeqNum { get; set; }
		public Date		DateChanged { get; set; }
		public String	Source { get; set; }
		public String	InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public String	LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Works because the identity column starts at 1; an object that was never saved, or whose
		/// delete succeeded, has SeqNum 0.
		/// </summary>
		public override Boolean ExistsInDatabase
		{
			get
			{
				return this.SeqNum != 0;
			}
		}

		public override Boolean IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}

		public override String DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}

		public override String DefaultFriendlyName
		{
			get
			{
				return EC_ColorCostChange.TABLE;
			}
		}

		#endregion Public Properties

		#region Save/Delete Methods ---

		/// <summary>
		/// PreSave runs before validation, and PostSave runs only when the response has no error at
		/// that point. On update, only changed data columns are written. On insert, the new
		/// identity is stored and the row is read back. Exceptions are logged and added to the
		/// returned response.
		/// </summary>
		public override OperationResponseList Save(Boolean skipValidation = false)
		{
			OperationResponseList response = null;

			Zenlavo.Model.Validation.IDataValidator validator = null;

			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					if(this.ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						this.PreSave(response, skipValidation);

						if (skipValidation == false)
						{
							validator = this.GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						// IsError can be set by PreSave or by validation; if it is, no SQL runs
						// and PostSave is skipped.
						if (response.IsError == false)
						{
							// firstFieldInSet decides whether a comma is needed. For example, if
							// only NewSeqNum and Source changed, the text becomes "UPDATE
							// [dbo].[EC_ColorCostChange] SET
							// [NewSeqNum]=@NewSeqNum,[Source]=@Source WHERE ...".
							Boolean firstFieldInSet = true;
							Boolean dirtyFields = false;

							command.CommandText = "UPDATE [dbo].[EC_ColorCostChange] SET ";

							// Only the five data columns are compared; InsertedBy,
							// InsertedDateTime, LastChangedBy and LastChangedDateTime are never
							// written by this statement.
							if (this.ColorSeqNum != this._colorSeqNum)
							{
								command.CommandText += ((firstFieldInSet == false) ? (",") : ("")) + "[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(command, "@ColorSeqNum", this.ColorSeqNum);
								dirtyFields = true;
								firstFieldInSet = false;
							}
							if (this.OrginalSeqNum != this._orginalSeqNum)
							{
								command.CommandText += ((firstFieldInSet == false) ? (",") : ("")) + "[OrginalSeqNum]=@OrginalSeqNum";
								SqlHelper.AddWithValue(command, "@OrginalSeqNum", this.OrginalSeqNum);
								dirtyFields = true;
								firstFieldInSet = false;
							}
							if (this.NewSeqNum != this._newSeqNum)
							{
								command.CommandText += ((firstFieldInSet == false) ? (",") : ("")) + "[NewSeqNum]=@NewSeqNum";
								SqlHelper.AddWithValue(command, "@NewSeqNum", this.NewSeqNum);
								dirtyFields = true;
								firstFieldInSet = false;
							}
							if (this.DateChanged != this._dateChanged)
							{
								command.CommandText += ((firstFieldInSet == false) ? (",") : ("")) + "[DateChanged]=@DateChanged";
								SqlHelper.AddWithValue(command, "@DateChanged", this.DateChanged);
								dirtyFields = true;
								firstFieldInSet = false;
							}
							if (this.Source != this._source)
							{
								command.CommandText += ((firstFieldInSet == false) ? (",") : ("")) + "[Source]=@Source";
								SqlHelper.AddWithValue(command, "@Source", SqlDbType.VarChar, SOURCE_SIZE, EC_ColorCostChange.EvalSqlString(false, true, this.Source));
								dirtyFields = true;
								firstFieldInSet = false;
							}
							
							// The WHERE clause also requires LastChangedDateTime to equal the
							// value this object loaded, so the statement matches no row if the
							// stored row's timestamp has changed since it was read.
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

							// A NULL timestamp needs IS NULL because "= NULL" is never true in
							// SQL.
							if (this.LastChangedDateTime == null)
							{
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing changed, the built command is never executed and
							// Refresh is skipped, but PostSave still runs.
							if (dirtyFields == true)
							{
								SqlResponse updateResp = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);

								response.AddResult("Save", updateResp);

								if (updateResp.IsError == false)
								{
									// Reloading resets the snapshot to the saved values and picks
									// up any column values the database now holds.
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

						if (skipValidation == false)
						{
							validator = this.GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (response.IsError == false)
						{
							// SeqNum and the audit columns are left out, so the identity and the
							// table defaults fill them.
							command.CommandText = "INSERT INTO [dbo].[EC_ColorCostChange] ([ColorSeqNum],[OrginalSeqNum],[NewSeqNum],[DateChanged],[Source]) VALUES (@ColorSeqNum,@OrginalSeqNum,@NewSeqNum,@DateChanged,@Source)";
							SqlHelper.AddWithValue(command, "@ColorSeqNum", this.ColorSeqNum);
							SqlHelper.AddWithValue(command, "@OrginalSeqNum", this.OrginalSeqNum);
							SqlHelper.AddWithValue(command, "@NewSeqNum", this.NewSeqNum);
							SqlHelper.AddWithValue(command, "@DateChanged", this.DateChanged);
							SqlHelper.AddWithValue(command, "@Source", SqlDbType.VarChar, SOURCE_SIZE, EC_ColorCostChange.EvalSqlString(false, true, this.Source));

							SqlResponse insertResp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);

							response.AddResult("Save", insertResp);

							if (insertResp.IsError == false)
							{
								// The identity must be assigned before Refresh, because Refresh
								// looks the row up by SeqNum.
								this.SeqNum = insertResp.Identity;
								this.Refresh();
							}

							this.PostSave(response, skipValidation);
						}
					}
				}
			}
			catch(Exception ex)
			{
				EC_ColorCostChange.LOG.Error(ex);
				// The exception may occur before a response exists, for example while getting the
				// command; creating one here means Save never returns null.
				if (response == null)
				{
					response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				response.AddResult("Save", ex);
			}

			return response;
		}

		/// <summary>
		/// Returns true only when a row with the current SeqNum was found and loaded. If no row
		/// matches or an error occurs, it returns false, and when no row matches the object is left
		/// unchanged.
		/// </summary>
		public override Boolean Refresh()
		{
			Boolean retVal = false;

			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = EC_ColorCostChange.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

					using (SqlDataReader rs = command.ExecuteReader())
					{
						if(rs.Read())
						{
							this.Init(rs);

							retVal = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				EC_ColorCostChange.LOG.Error(ex);
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query fails; the failure is only
		/// logged.
		/// </summary>
		public static EC_ColorCostChange Get(int SeqNum)
		{
			EC_ColorCostChange retVal = null;

			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = EC_ColorCostChange.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							retVal = new EC_ColorCostChange(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				EC_ColorCostChange.LOG.Error(ex);
				retVal = null;
			}

			return retVal;
		}

		/// <summary>
		/// Rows come back in database order, with no duplicates. Any exception replaces the result
		/// with an empty list, so an error and an empty result look the same to the caller.
		/// </summary>
		public static List<EC_ColorCostChange> Get(List<int> SeqNum)
		{
			List<EC_ColorCostChange> retVal = new List<EC_ColorCostChange>();

			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = EC_ColorCostChange.BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(command, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							retVal.Add(new EC_ColorCostChange(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				EC_ColorCostChange.LOG.Error(ex);
				retVal = new List<EC_ColorCostChange>();
			}

			return retVal;
		}

		/// <summary>
		/// Discards unsaved edits, including values from Merge, by copying the snapshot back into
		/// every property.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum = this._seqNum;
			this.ColorSeqNum = this._colorSeqNum;
			this.OrginalSeqNum = this._orginalSeqNum;
			this.NewSeqNum = this._newSeqNum;
			this.DateChanged = this._dateChanged;
			this.Source = this._source;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

		/// <summary>
		/// Validation can block the delete, and PreSave is not called. PostDelete runs whether or
		/// not the delete succeeded. On success, only the key and audit columns are cleared; the
		/// data columns remain, so a later Save on this object inserts a new row.
		/// </summary>
		public override OperationResponseList Delete(Boolean skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			Zenlavo.Model.Validation.IDataValidator validator = null;

			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					if (skipValidation == false)
					{
						validator = this.GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (response.IsError == false)
					{
						command.CommandText = "DELETE FROM [dbo].[EC_ColorCostChange] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

						SqlResponse deleteResp = SqlHelper.ExecuteDeleteWithErrorReporting(command);

						response.AddResult("Delete", deleteResp);

						this.PostDelete(response);

						if (deleteResp.IsError == false)
						{
							this.SeqNum = this._seqNum = 0;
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
				EC_ColorCostChange.LOG.Error(ex);
				response.AddResult("Delete", ex);
			}

			return response;
		}
		#endregion Save/Delete Methods

		#region Equals/HashCode/ToString Methods ---

		public override String ToString()
		{
			return "EC_ColorCostChange";
		}

		/// <summary>
		/// Identity depends only on SeqNum, so any two unsaved instances, both with key 0, compare
		/// equal.
		/// </summary>
		public override Boolean Equals(object obj)
		{
			return (obj != null && obj is EC_ColorCostChange && ((EC_ColorCostChange)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// The hash follows SeqNum, so it changes when Save assigns a key or Delete clears it.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		#endregion Equals/HashCode/ToString Methods
	}
}
