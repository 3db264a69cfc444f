/*
 * Maps one row of the dbo.ACA1095_C_Dep table to an object that can be loaded, edited, saved and
 * deleted through SQL Server. Reads go through BASE_QUERY and the private Init, which fill both
 * the public properties and a set of private snapshot fields; edits change only the properties.
 * Save compares the properties with the snapshot so it updates just the changed columns, or
 * inserts when SeqNum is 0, then calls Refresh so the snapshot matches the stored row again. The
 * static Get and GetByPersonnelSeqNum methods return loaded objects, and the data methods log
 * failures and report them as null, empty lists or error entries in the returned result.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Each instance is one row keyed by the identity column SeqNum; a SeqNum of 0 means the object
	/// has not been stored yet, which decides between INSERT and UPDATE in Save and sets
	/// ExistsInDatabase.
	/// </summary>
	public class ACA1095_C_Dep : AbstractModel
	{
		/// <summary>
		/// Logger shared by the catch blocks below; each logs the exception here and then folds it
		/// into its return value.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ACA1095_C_Dep).FullName);

		//table
		public static readonly string TABLE = "ACA1095_C_Dep";

		//columns
		public static readonly string CN_SeqNum = "SeqNum";
		/// <summary>
		/// Column name constants; the SQL text in this class spells the same names out as literals,
		/// so renaming a column means editing both places.
		/// </summary>
		public static readonly string CN_PerSeqNum = "PerSeqNum";
		public static readonly string CN_FirstName = "FirstName";
		public static readonly string CN_LastName = "LastName";
		public static readonly string CN_SS_Number = "SS_Number";
		public static readonly string CN_DOB = "DOB";
		public static readonly string CN_All12Months = "All12Months";
		public static readonly string CN_January = "January";
		public static readonly string CN_February = "February";
		public static readonly string CN_March = "March";
		public static readonly string CN_April = "April";
		public static readonly string CN_May = "May";
		public static readonly string CN_June = "June";
		public static readonly string CN_July = "July";
		public static readonly string CN_August = "August";
		public static readonly string CN_September = "September";
		public static readonly string CN_October = "October";
		public static readonly string CN_November = "November";
		public static readonly string CN_December = "December";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		//max length
		public static readonly int FIRSTNAME_SIZE = 26;
		public static readonly int LASTNAME_SIZE = 26;
		public static readonly int SS_NUMBER_SIZE = 26;
		public static readonly int DOB_SIZE = 9;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		//query string
		internal static string BASE_QUERY = "SELECT [ACA1095_C_Dep].[SeqNum],[ACA1095_C_Dep].[PerSeqNum],[ACA1095_C_Dep].[FirstName],[ACA1095_C_Dep].[LastName],[ACA1095_C_Dep].[SS_Number],[ACA1095_C_Dep].[DOB],[ACA1095_C_Dep].[All12Months],[ACA1095_C_Dep].[January],[ACA1095_C_Dep].[February],[ACA1095_C_Dep].[March],[ACA1095_C_Dep].[April],[ACA1095_C_Dep].[May],[ACA1095_C_Dep].[June],[ACA1095_C_Dep].[July],[ACA1095_C_Dep].[August],[ACA1095_C_Dep].[September],[ACA1095_C_Dep].[October],[ACA1095_C_Dep].[November],[ACA1095_C_Dep].[December],[ACA1095_C_Dep].[InsertedBy],[ACA1095_C_Dep].[InsertedDateTime],[ACA1095_C_Dep].[LastChangedBy],[ACA1095_C_Dep].[LastChangedDateTime] FROM [dbo].[ACA1095_C_Dep] WITH(NOLOCK) ";

		//cached values
		private int _seqNum;
		/// <summary>
		/// Snapshot of the values as last loaded from the database, or as set by a constructor.
		/// Save compares each property with its field to decide which columns go into the UPDATE,
		/// and ResetFromCached copies the fields back into the properties. Only the constructors,
		/// Init and Delete write these fields; Merge and the property setters do not.
		/// </summary>
		private int _perSeqNum;
		private string _firstName;
		private string _lastName;
		private string _sS_Number;
		private string _dOB;
		private bool _all12Months;
		private bool _january;
		private bool _february;
		private bool _march;
		private bool _april;
		private bool _may;
		private bool _june;
		private bool _july;
		private bool _august;
		private bool _september;
		private bool _october;
		private bool _november;
		private bool _december;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region new
		/// <summary>
		/// Starts as an unsaved row: SeqNum 0, empty strings, all month flags false and no audit
		/// timestamps, with properties and snapshot equal so nothing counts as changed.
		/// </summary>
		public ACA1095_C_Dep()
		{
			SeqNum = _seqNum = 0;
			PerSeqNum = _perSeqNum = 0;
			FirstName = _firstName = "";
			LastName = _lastName = "";
			SS_Number = _sS_Number = "";
			DOB = _dOB = "";
			All12Months = _all12Months = false;
			January = _january = false;
			February = _february = false;
			March = _march = false;
			April = _april = false;
			May = _may = false;
			June = _june = false;
			July = _july = false;
			August = _august = false;
			September = _september = false;
			October = _october = false;
			November = _november = false;
			December = _december = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// This is the only call with true; the other constructors chain through here, so they
			// reach AddOnInit(true) before any AddOnInit(false) of their own.
			AddOnInit(true);
		}
		#endregion

		#region new(ACA1095_C_Dep aca1095_c_dep, bool clearPrimaryKey = true)
		/// <summary>
		/// Copies another instance into both properties and snapshot, so the copy starts with no
		/// pending changes. With clearPrimaryKey true, the default, SeqNum stays 0 and the next
		/// Save inserts a new row with these values; with false the copy keeps the same key, and
		/// saving it without edits issues no UPDATE because no property differs from its snapshot.
		/// A null source gives the same result as the default constructor.
		/// </summary>
		public ACA1095_C_Dep(ACA1095_C_Dep aca1095_c_dep, bool clearPrimaryKey = true) : this()
		{
			if (aca1095_c_dep != null)
			{
				if (clearPrimaryKey == false) SeqNum = _seqNum = aca1095_c_dep.SeqNum;
				PerSeqNum = _perSeqNum = aca1095_c_dep.PerSeqNum;
				FirstName = _firstName = aca1095_c_dep.FirstName;
				LastName = _lastName = aca1095_c_dep.LastName;
				SS_Number = _sS_Number = aca1095_c_dep.SS_Number;
				DOB = _dOB = aca1095_c_dep.DOB;
				All12Months = _all12Months = aca1095_c_dep.All12Months;
				January = _january = aca1095_c_dep.January;
				February = _february = aca1095_c_dep.February;
				March = _march = aca1095_c_dep.March;
				April = _april = aca1095_c_dep.April;
				May = _may = aca1095_c_dep.May;
				June = _june = aca1095_c_dep.June;
				July = _july = aca1095_c_dep.July;
				August = _august = aca1095_c_dep.August;
				September = _september = aca1095_c_dep.September;
				October = _october = aca1095_c_dep.October;
				November = _november = aca1095_c_dep.November;
				December = _december = aca1095_c_dep.December;
				InsertedBy = _insertedBy = aca1095_c_dep.InsertedBy;
				InsertedDateTime = _insertedDateTime = aca1095_c_dep.InsertedDateTime;
				LastChangedBy = _lastChangedBy = aca1095_c_dep.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = aca1095_c_dep.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		#endregion

		#region new(SqlDataReader rs)
		internal ACA1095_C_Dep(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		#endregion

		#region Init
		/// <summary>
		/// Reads columns by ordinal, so this order must match the column list in BASE_QUERY: 0
		/// SeqNum, 1 PerSeqNum, 2 to 5 the strings, 6 to 18 the month flags, 19 to 22 the audit
		/// columns. GetString and GetByte throw on a database NULL, so the string and flag columns
		/// must be non-NULL for Init to succeed.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			PerSeqNum = _perSeqNum = rs.GetInt32(1);
			FirstName = _firstName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			LastName = _lastName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			SS_Number = _sS_Number = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			DOB = _dOB = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			// GetByte requires a one-byte integer column; the byte is converted to bool by
			// Utilities.ConvertType, while Save writes these columns back from bool parameters.
			All12Months = _all12Months = Utilities.ConvertType<bool>(rs.GetByte(6), false);
			January = _january = Utilities.ConvertType<bool>(rs.GetByte(7), false);
			February = _february = Utilities.ConvertType<bool>(rs.GetByte(8), false);
			March = _march = Utilities.ConvertType<bool>(rs.GetByte(9), false);
			April = _april = Utilities.ConvertType<bool>(rs.GetByte(10), false);
			May = _may = Utilities.ConvertType<bool>(rs.GetByte(11), false);
			June = _june = Utilities.ConvertType<bool>(rs.GetByte(12), false);
			July = _july = Utilities.ConvertType<bool>(rs.GetByte(13), false);
			August = _august = Utilities.ConvertType<bool>(rs.GetByte(14), false);
			September = _september = Utilities.ConvertType<bool>(rs.GetByte(15), false);
			October = _october = Utilities.ConvertType<bool>(rs.GetByte(16), false);
			November = _november = Utilities.ConvertType<bool>(rs.GetByte(17), false);
			December = _december = Utilities.ConvertType<bool>(rs.GetByte(18), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 20);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 22);
		}
		#endregion

		#region Merge
		/// <summary>
		/// Copies every value except SeqNum from another instance into the properties only, leaving
		/// the snapshot untouched, so the merged values appear as changes on this row's next Save.
		/// LastChangedDateTime is copied too, and Save uses it in its WHERE clause; the other audit
		/// values are never written by Save. AddOnInit(false) runs even when the source is null.
		/// </summary>
		public void Merge(ACA1095_C_Dep aca1095_c_dep)
		{
			if (aca1095_c_dep != null)
			{
				PerSeqNum = aca1095_c_dep.PerSeqNum;
				FirstName = aca1095_c_dep.FirstName;
				LastName = aca1095_c_dep.LastName;
				SS_Number = aca1095_c_dep.SS_Number;
				DOB = aca1095_c_dep.DOB;
				All12Months = aca1095_c_dep.All12Months;
				January = aca1095_c_dep.January;
				February = aca1095_c_dep.February;
				March = aca1095_c_dep.March;
				April = aca1095_c_dep.April;
				May = aca1095_c_dep.May;
				June = aca1095_c_dep.June;
				July = aca1095_c_dep.July;
				August = aca1095_c_dep.August;
				September = aca1095_c_dep.September;
				October = aca1095_c_dep.October;
				November = aca1095_c_dep.November;
				December = aca1095_c_dep.December;
				InsertedBy = aca1095_c_dep.InsertedBy;
				InsertedDateTime = aca1095_c_dep.InsertedDateTime;
				LastChangedBy = aca1095_c_dep.LastChangedBy;
				LastChangedDateTime = aca1095_c_dep.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Only this assembly can set the key; Save sets it from the identity of an inserted row.
		/// </summary>
		public int SeqNum { get; internal set; }

		public int PerSeqNum { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string SS_Number { get; set; }

		public string DOB { get; set; }

		public bool All12Months { get; set; }

		public bool January { get; set; }

		public bool February { get; set; }

		public bool March { get; set; }

		public bool April { get; set; }

		public bool May { get; set; }

		public bool June { get; set; }

		public bool July { get; set; }

		public bool August { get; set; }

		public bool September { get; set; }

		public bool October { get; set; }

		public bool November { get; set; }

		public bool December { get; set; }

		/// <summary>
		/// The audit values reach the object only through Init, the copy constructor or Merge;
		/// neither the UPDATE nor the INSERT in Save writes these columns.
		/// </summary>
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region properties
		/// <summary>
		/// A non-zero SeqNum marks the row as stored; Save's choice of statement and Delete's reset
		/// both depend on this.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return SeqNum != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				// Simply the negation, so it is true for new objects and again after a successful
				// Delete.
				return ExistsInDatabase == false;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Concatenating with an empty string turns the key into text; SeqNum 42 gives
				// "42".
				return "" + SeqNum;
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

		#region Save
		/// <summary>
		/// Validates unless skipValidation is true, then updates the changed columns of an existing
		/// row or inserts a new one, and returns a list holding the validation result, the SQL
		/// result and any exception. PreSave runs before validation; if the list reports an error
		/// after that, nothing is written and PostSave is skipped.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (skipValidation == false)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						if (operationResponseList.IsError == false)
						{
							// isFirst decides whether a comma precedes the next SET item, and
							// isUpdated records whether any column differs from its snapshot. If
							// only FirstName and May changed, the text becomes UPDATE
							// [dbo].[ACA1095_C_Dep] SET [FirstName]=@FirstName,[May]=@May WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
							bool isFirst = true;
							bool isUpdated = false;

							cmd.CommandText = "UPDATE [dbo].[ACA1095_C_Dep] SET ";
							if (PerSeqNum != _perSeqNum) { cmd.CommandText += (isFirst == false ? "," : "") + "[PerSeqNum]=@PerSeqNum"; SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum); isUpdated = true; isFirst = false; }
							// String parameters are typed VarChar with lengths 26 and 9, written
							// as literals here rather than taken from the *_SIZE constants, so
							// both must change together.
							if (FirstName != _firstName) { cmd.CommandText += (isFirst == false ? "," : "") + "[FirstName]=@FirstName"; SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, (26), EvalSqlString(false, true, FirstName)); isUpdated = true; isFirst = false; }
							if (LastName != _lastName) { cmd.CommandText += (isFirst == false ? "," : "") + "[LastName]=@LastName"; SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, (26), EvalSqlString(false, true, LastName)); isUpdated = true; isFirst = false; }
							if (SS_Number != _sS_Number) { cmd.CommandText += (isFirst == false ? "," : "") + "[SS_Number]=@SS_Number"; SqlHelper.AddWithValue(cmd, "@SS_Number", SqlDbType.VarChar, (26), EvalSqlString(false, true, SS_Number)); isUpdated = true; isFirst = false; }
							if (DOB != _dOB) { cmd.CommandText += (isFirst == false ? "," : "") + "[DOB]=@DOB"; SqlHelper.AddWithValue(cmd, "@DOB", SqlDbType.VarChar, (9), EvalSqlString(false, true, DOB)); isUpdated = true; isFirst = false; }
							if (All12Months != _all12Months) { cmd.CommandText += (isFirst == false ? "," : "") + "[All12Months]=@All12Months"; SqlHelper.AddWithValue(cmd, "@All12Months", All12Months); isUpdated = true; isFirst = false; }
							if (January != _january) { cmd.CommandText += (isFirst == false ? "," : "") + "[January]=@January"; SqlHelper.AddWithValue(cmd, "@January", January); isUpdated = true; isFirst = false; }
							if (February != _february) { cmd.CommandText += (isFirst == false ? "," : "") + "[February]=@February"; SqlHelper.AddWithValue(cmd, "@February", February); isUpdated = true; isFirst = false; }
							if (March != _march) { cmd.CommandText += (isFirst == false ? "," : "") + "[March]=@March"; SqlHelper.AddWithValue(cmd, "@March", March); isUpdated = true; isFirst = false; }
							if (April != _april) { cmd.CommandText += (isFirst == false ? "," : "") + "[April]=@April"; SqlHelper.AddWithValue(cmd, "@April", April); isUpdated = true; isFirst = false; }
							if (May != _may) { cmd.CommandText += (isFirst == false ? "," : "") + "[May]=@May"; SqlHelper.AddWithValue(cmd, "@May", May); isUpdated = true; isFirst = false; }
							if (June != _june) { cmd.CommandText += (isFirst == false ? "," : "") + "[June]=@June"; SqlHelper.AddWithValue(cmd, "@June", June); isUpdated = true; isFirst = false; }
							if (July != _july) { cmd.CommandText += (isFirst == false ? "," : "") + "[July]=@July"; SqlHelper.AddWithValue(cmd, "@July", July); isUpdated = true; isFirst = false; }
							if (August != _august) { cmd.CommandText += (isFirst == false ? "," : "") + "[August]=@August"; SqlHelper.AddWithValue(cmd, "@August", August); isUpdated = true; isFirst = false; }
							if (September != _september) { cmd.CommandText += (isFirst == false ? "," : "") + "[September]=@September"; SqlHelper.AddWithValue(cmd, "@September", September); isUpdated = true; isFirst = false; }
							if (October != _october) { cmd.CommandText += (isFirst == false ? "," : "") + "[October]=@October"; SqlHelper.AddWithValue(cmd, "@October", October); isUpdated = true; isFirst = false; }
							if (November != _november) { cmd.CommandText += (isFirst == false ? "," : "") + "[November]=@November"; SqlHelper.AddWithValue(cmd, "@November", November); isUpdated = true; isFirst = false; }
							if (December != _december) { cmd.CommandText += (isFirst == false ? "," : "") + "[December]=@December"; SqlHelper.AddWithValue(cmd, "@December", December); isUpdated = true; isFirst = false; }
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The row is updated only while its LastChangedDateTime still equals
							// the value this object holds, or is still NULL when the object holds
							// none, so a row changed elsewhere since loading matches nothing. SQL
							// equality never matches NULL, hence the separate IS NULL branch.
							if (LastChangedDateTime.HasValue == false)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed column the SET list would be empty, so the statement
							// is not run; no Refresh follows, but PostSave still runs.
							if (isUpdated)
							{
								var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								if (sqlResponse.IsError == false)
								{
									// Reloading resets the snapshot to the stored values, so the
									// edits just saved no longer count as changes, and brings in
									// whatever audit values the row now holds.
									Refresh();
								}
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (skipValidation == false)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (operationResponseList.IsError == false)
						{
							// SeqNum and the four audit columns are left out of the INSERT; SeqNum
							// comes back from the helper as the new identity.
							cmd.CommandText = "INSERT INTO [dbo].[ACA1095_C_Dep] ([PerSeqNum],[FirstName],[LastName],[SS_Number],[DOB],[All12Months],[January],[February],[March],[April],[May],[June],[July],[August],[September],[October],[November],[December]) VALUES (@PerSeqNum,@FirstName,@LastName,@SS_Number,@DOB,@All12Months,@January,@February,@March,@April,@May,@June,@July,@August,@September,@October,@November,@December)";
							SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);
							SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, (26), EvalSqlString(false, true, FirstName));
							SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, (26), EvalSqlString(false, true, LastName));
							SqlHelper.AddWithValue(cmd, "@SS_Number", SqlDbType.VarChar, (26), EvalSqlString(false, true, SS_Number));
							SqlHelper.AddWithValue(cmd, "@DOB", SqlDbType.VarChar, (9), EvalSqlString(false, true, DOB));
							SqlHelper.AddWithValue(cmd, "@All12Months", All12Months);
							SqlHelper.AddWithValue(cmd, "@January", January);
							SqlHelper.AddWithValue(cmd, "@February", February);
							SqlHelper.AddWithValue(cmd, "@March", March);
							SqlHelper.AddWithValue(cmd, "@April", April);
							SqlHelper.AddWithValue(cmd, "@May", May);
							SqlHelper.AddWithValue(cmd, "@June", June);
							SqlHelper.AddWithValue(cmd, "@July", July);
							SqlHelper.AddWithValue(cmd, "@August", August);
							SqlHelper.AddWithValue(cmd, "@September", September);
							SqlHelper.AddWithValue(cmd, "@October", October);
							SqlHelper.AddWithValue(cmd, "@November", November);
							SqlHelper.AddWithValue(cmd, "@December", December);
							var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", sqlResponse);
							if (sqlResponse.IsError == false)
							{
								// SeqNum must be set before Refresh, which selects by it;
								// afterwards ExistsInDatabase is true, so a second Save updates
								// instead of inserting again.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				} //end using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the failure came before the list was created, one is built here so that a
				// list holding the exception is still returned.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", ex);
			}
			return operationResponseList;
		}
		#endregion

		#region Refresh(/Get)
		/// <summary>
		/// Reloads this row by SeqNum into both properties and snapshot, discarding unsaved edits.
		/// Returns false and leaves the object as it was when no row matches; exceptions are logged
		/// and also give false.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				} //end using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Returns the row with the given key, or null both when none exists and when the query
		/// fails, so a null result does not tell the two apart.
		/// </summary>
		public static ACA1095_C_Dep Get(int SeqNum)
		{
			ACA1095_C_Dep aca1095_c_dep = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							aca1095_c_dep = new ACA1095_C_Dep(rs);
						}
					}
				} //end using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				aca1095_c_dep = null;
			}
			return aca1095_c_dep;
		}

		/// <summary>
		/// Loads all rows whose SeqNum is in the list, with SqlHelper.AddSqlInClause appending the
		/// condition after WHERE. Keys with no row are simply absent from the result, and any
		/// exception yields an empty list, dropping rows already read.
		/// </summary>
		public static List<ACA1095_C_Dep> Get(List<int> SeqNum)
		{
			List<ACA1095_C_Dep> aca1095_c_depList = new List<ACA1095_C_Dep>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							aca1095_c_depList.Add(new ACA1095_C_Dep(rs));
						}
					}
				} //end using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				aca1095_c_depList = new List<ACA1095_C_Dep>();
			}
			return aca1095_c_depList;
		}
		#endregion

		#region ResetFromCached
		/// <summary>
		/// Copies the snapshot back into every property, undoing edits and merges made since the
		/// last load or construction, including any change to SeqNum.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			PerSeqNum = _perSeqNum;
			FirstName = _firstName;
			LastName = _lastName;
			SS_Number = _sS_Number;
			DOB = _dOB;
			All12Months = _all12Months;
			January = _january;
			February = _february;
			March = _march;
			April = _april;
			May = _may;
			June = _june;
			July = _july;
			August = _august;
			September = _september;
			October = _october;
			November = _november;
			December = _december;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion

		#region Delete
		/// <summary>
		/// Deletes by SeqNum alone, with no LastChangedDateTime check, after validation unless
		/// skipped. PostDelete runs after the statement whether or not it reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (skipValidation == false)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (operationResponseList.IsError == false)
					{
						cmd.CommandText = "DELETE FROM [dbo].[ACA1095_C_Dep] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", sqlResponse);
						PostDelete(operationResponseList);

						if (sqlResponse.IsError == false)
						{
							// After a successful delete the key and audit values are cleared so
							// the object reads as unsaved; data properties and their snapshot
							// stay, so a later Save inserts them as a new row.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				} //end using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				operationResponseList.AddResult("Delete", ex);
			}
			return operationResponseList;
		}
		#endregion
		#region ToString, Equals & GetHashCode
		public override string ToString()
		{
			// Returns the table name for every instance; DefaultFriendlyIdentity gives the key as
			// text instead.
			return "ACA1095_C_Dep";
		}

		public override bool Equals(object obj)
		{
			// Equality is by SeqNum only, so two different unsaved objects, both with SeqNum 0,
			// are equal, and GetHashCode changes when Save assigns a key or Delete clears it.
			return obj != null && obj is ACA1095_C_Dep && ((ACA1095_C_Dep)obj).SeqNum==SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Hook called by the constructors and by Merge; isDefaultConstructor is true only from the
		/// parameterless constructor. It does nothing here.
		/// </summary>
		protected override void AddOnInit(bool isDefaultConstructor)
		{
		}

		//use  operationResponseList.AddResult("action", response) and PostSave(operationResponseList, skipValidation);
		protected override void PostSave(OperationResponseList operationResponseList, bool skipValidation)
		{

		}

		#region GetByPersonnelSeqNum
		/// <summary>
		/// Get list of ACA1095_C_Dep by PerSeqNum
		/// </summary>
		/// <param name="personnelSeqNum">PerSeqNum</param>
		/// <returns>list of ACA1095_C_Dep</returns>
		public static List<ACA1095_C_Dep> GetByPersonnelSeqNum(int personnelSeqNum)
		{
			// Collects every row whose PerSeqNum equals the argument; an empty list means either
			// no such rows or a failed query, which is logged.
			List<ACA1095_C_Dep> aca1095_c_depList = new List<ACA1095_C_Dep>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [PerSeqNum]=@PerSeqNum";
					SqlHelper.AddWithValue(cmd, "@PerSeqNum", personnelSeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							ACA1095_C_Dep aca1095_c_dep = new ACA1095_C_Dep(rs);
							aca1095_c_depList.Add(aca1095_c_dep);
						}
					}
				} //end using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				aca1095_c_depList = new List<ACA1095_C_Dep>();
			}
			return aca1095_c_depList;
		}
		#endregion
	}
}
