/*
 * Maps one row of the dbo.Budget table to an object that can be loaded, inserted, updated, deleted
 * and compared. Each public property has a private field that holds the value last loaded from or
 * written to the database. Save compares the properties against those fields, so an UPDATE names
 * only the columns that changed, and it uses LastChangedDateTime as a concurrency check. After a
 * successful write, Refresh rereads the row through Init, which sets the properties and the cached
 * fields together. ResetFromCached copies the cached fields back to drop unsaved edits.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	public class Budget : AbstractModel
	{
		/// <summary>
		/// Cached database value behind SeqNum, like every underscore field below; Save compares
		/// each property with its field to decide what to write, so these must change only on load,
		/// save or delete.
		/// </summary>
		private int _seqNum;

		private int _budgetSheetID;

		private string _actCode;

		private bool _tieToSales;

		/// <summary>
		/// Held as a double and compared in Save with exact inequality, so even a tiny rounding
		/// difference counts as a change and is written.
		/// </summary>
		private double _percOfSales;

		/// <summary>
		/// The twelve BudAmt fields are separate int columns with no array behind them; any change
		/// to how they are handled must be repeated for all twelve here, in Init, Merge, Save and
		/// ResetFromCached.
		/// </summary>
		private int _budAmt1;

		private int _budAmt2;

		private int _budAmt3;

		private int _budAmt4;

		private int _budAmt5;

		private int _budAmt6;

		private int _budAmt7;

		private int _budAmt8;

		private int _budAmt9;

		private int _budAmt10;

		private int _budAmt11;

		private int _budAmt12;

		private string _fillMethod;

		private string _whichCode;

		private bool _tiedToMe;

		private bool _control;

		private string _insertedBy;

		private DateTime? _insertedDateTime;

		private string _lastChangedBy;

		private DateTime? _lastChangedDateTime;

		public Budget()
		{
			// Each line sets the property and its cached field to the same default. A new object
			// therefore starts with nothing marked as changed, and SeqNum 0 makes ExistsInDatabase
			// false, so the first Save inserts.
			SeqNum = _seqNum = 0;
			BudgetSheetID = _budgetSheetID = 0;
			ActCode = _actCode = "";
			TieToSales = _tieToSales = false;
			PercOfSales = _percOfSales = 0;
			BudAmt1 = _budAmt1 = 0;
			BudAmt2 = _budAmt2 = 0;
			BudAmt3 = _budAmt3 = 0;
			BudAmt4 = _budAmt4 = 0;
			BudAmt5 = _budAmt5 = 0;
			BudAmt6 = _budAmt6 = 0;
			BudAmt7 = _budAmt7 = 0;
			BudAmt8 = _budAmt8 = 0;
			BudAmt9 = _budAmt9 = 0;
			BudAmt10 = _budAmt10 = 0;
			BudAmt11 = _budAmt11 = 0;
			BudAmt12 = _budAmt12 = 0;
			FillMethod = _fillMethod = "";
			WhichCode = _whichCode = "";
			TiedToMe = _tiedToMe = false;
			Control = _control = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = default;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = default;
			// Only the parameterless constructor passes true; every load, copy or merge path
			// passes false after its own values are in place.
			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public Budget(Budget budget, bool clearPrimaryKey = true) : this()
		{
			// With a null source the object keeps the defaults from this(), and the extra
			// AddOnInit(false) call is skipped.
			if (null != budget)
			{
				// By default SeqNum stays 0, so the copy counts as new and its Save inserts a
				// separate row; passing false keeps the key, so Save updates the source's row
				// instead.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = budget.SeqNum;
				}
				BudgetSheetID = _budgetSheetID = budget.BudgetSheetID;
				ActCode = _actCode = budget.ActCode;
				TieToSales = _tieToSales = budget.TieToSales;
				PercOfSales = _percOfSales = budget.PercOfSales;
				BudAmt1 = _budAmt1 = budget.BudAmt1;
				BudAmt2 = _budAmt2 = budget.BudAmt2;
				BudAmt3 = _budAmt3 = budget.BudAmt3;
				BudAmt4 = _budAmt4 = budget.BudAmt4;
				BudAmt5 = _budAmt5 = budget.BudAmt5;
				BudAmt6 = _budAmt6 = budget.BudAmt6;
				BudAmt7 = _budAmt7 = budget.BudAmt7;
				BudAmt8 = _budAmt8 = budget.BudAmt8;
				BudAmt9 = _budAmt9 = budget.BudAmt9;
				BudAmt10 = _budAmt10 = budget.BudAmt10;
				BudAmt11 = _budAmt11 = budget.BudAmt11;
				BudAmt12 = _budAmt12 = budget.BudAmt12;
				FillMethod = _fillMethod = budget.FillMethod;
				WhichCode = _whichCode = budget.WhichCode;
				TiedToMe = _tiedToMe = budget.TiedToMe;
				Control = _control = budget.Control;
				InsertedBy = _insertedBy = budget.InsertedBy;
				InsertedDateTime = _insertedDateTime = budget.InsertedDateTime;
				LastChangedBy = _lastChangedBy = budget.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = budget.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an instance from the reader's current row; callers must already have called Read,
		/// as both Get overloads do.
		/// </summary>
		internal Budget(System.Data.SqlClient.SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal, so positions 0 to 24 must stay in the same order as the columns in
		/// BASE_QUERY. The byte columns become bools through ConvertType with false as the
		/// fallback, and the two dates go through GetNullableDate so that database NULL becomes a
		/// null DateTime?.
		/// </summary>
		private void Init(System.Data.SqlClient.SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			BudgetSheetID = _budgetSheetID = rs.GetInt32(1);
			ActCode = _actCode = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			TieToSales = _tieToSales = Utilities.ConvertType<bool>(rs.GetByte(3), false);
			PercOfSales = _percOfSales = rs.GetDouble(4);
			BudAmt1 = _budAmt1 = rs.GetInt32(5);
			BudAmt2 = _budAmt2 = rs.GetInt32(6);
			BudAmt3 = _budAmt3 = rs.GetInt32(7);
			BudAmt4 = _budAmt4 = rs.GetInt32(8);
			BudAmt5 = _budAmt5 = rs.GetInt32(9);
			BudAmt6 = _budAmt6 = rs.GetInt32(10);
			BudAmt7 = _budAmt7 = rs.GetInt32(11);
			BudAmt8 = _budAmt8 = rs.GetInt32(12);
			BudAmt9 = _budAmt9 = rs.GetInt32(13);
			BudAmt10 = _budAmt10 = rs.GetInt32(14);
			BudAmt11 = _budAmt11 = rs.GetInt32(15);
			BudAmt12 = _budAmt12 = rs.GetInt32(16);
			FillMethod = _fillMethod = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			WhichCode = _whichCode = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			TiedToMe = _tiedToMe = Utilities.ConvertType<bool>(rs.GetByte(19), false);
			Control = _control = Utilities.ConvertType<bool>(rs.GetByte(20), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 22);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 24);
		}

		/// <summary>
		/// Copies values into the properties only and leaves the cached fields alone, so a later
		/// Save sees the merged values as changes and writes them. SeqNum is never copied, so the
		/// target row does not change.
		/// </summary>
		public void Merge(Budget budget)
		{
			if (null != budget)
			{

				BudgetSheetID = budget.BudgetSheetID;
				ActCode = budget.ActCode;
				TieToSales = budget.TieToSales;
				PercOfSales = budget.PercOfSales;
				BudAmt1 = budget.BudAmt1;
				BudAmt2 = budget.BudAmt2;
				BudAmt3 = budget.BudAmt3;
				BudAmt4 = budget.BudAmt4;
				BudAmt5 = budget.BudAmt5;
				BudAmt6 = budget.BudAmt6;
				BudAmt7 = budget.BudAmt7;
				BudAmt8 = budget.BudAmt8;
				BudAmt9 = budget.BudAmt9;
				BudAmt10 = budget.BudAmt10;
				BudAmt11 = budget.BudAmt11;
				BudAmt12 = budget.BudAmt12;
				FillMethod = budget.FillMethod;
				WhichCode = budget.WhichCode;
				TiedToMe = budget.TiedToMe;
				Control = budget.Control;
				InsertedBy = budget.InsertedBy;
				// Copying LastChangedDateTime also changes the concurrency check in a later
				// update, since Save puts this value into its WHERE clause.
				InsertedDateTime = budget.InsertedDateTime;
				LastChangedBy = budget.LastChangedBy;
				LastChangedDateTime = budget.LastChangedDateTime;
			}
			// Runs even when budget is null, unlike in the copy constructor.
			AddOnInit(false);
		}


		/// <summary>
		/// Only code in this assembly can set the key; outside it, the key comes from Save, Refresh
		/// or Delete.
		/// </summary>
		public int SeqNum { get; internal set; }
		public int BudgetSheetID { get; set; }
		public string ActCode { get; set; }
		public bool TieToSales { get; set; }
		public double PercOfSales { get; set; }
		public int BudAmt1 { get; set; }
		public int BudAmt2 { get; set; }
		public int BudAmt3 { get; set; }
		public int BudAmt4 { get; set; }
		public int BudAmt5 { get; set; }
		public int BudAmt6 { get; set; }
		public int BudAmt7 { get; set; }
		public int BudAmt8 { get; set; }
		public int BudAmt9 { get; set; }
		public int BudAmt10 { get; set; }
		public int BudAmt11 { get; set; }
		public int BudAmt12 { get; set; }
		public string FillMethod { get; set; }
		public string WhichCode { get; set; }
		public bool TiedToMe { get; set; }
		public bool Control { get; set; }
		/// <summary>
		/// Save never writes the four audit columns; their values come only from database reads
		/// through Init.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		/// <summary>
		/// SeqNum is treated as the identity key, with 0 meaning not yet stored; Save, Delete and
		/// Equals all rely on this value.
		/// </summary>
		public override bool ExistsInDatabase => SeqNum != 0;
		public override bool IsInsert => (!ExistsInDatabase);
		public override string DefaultFriendlyIdentity
			{
			get
			{
				return SeqNum.ToString();
			}
		}
		public override string DefaultFriendlyName => TABLE;

		/// <summary>
		/// Picks UPDATE or INSERT from ExistsInDatabase. In both cases it calls PreSave, validates
		/// unless skipValidation is true, and writes only if retval has no error. PostSave runs
		/// after the write attempt, or when there was nothing to write, but not when validation
		/// failed. Exceptions are logged and added to the returned list rather than thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList retval = null;
			IDataValidator validator = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						retval = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(retval, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							retval.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!retval.IsError)
						{
							// firstClause decides whether a comma comes before the next
							// assignment. isSomethingChanged stops a SET with no assignments from
							// being executed.
							bool firstClause = true;
							bool isSomethingChanged = false;
							cmd.CommandText = "UPDATE [dbo].[Budget] SET ";
							// Example: if only BudAmt3 and Control differ from their cached
							// values, the text becomes "UPDATE [dbo].[Budget] SET
							// [BudAmt3]=@BudAmt3,[Control]=@Control WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							if (!BudgetSheetID.Equals(_budgetSheetID))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudgetSheetID]=@BudgetSheetID";
								SqlHelper.AddWithValue(cmd, "@BudgetSheetID", BudgetSheetID);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (ActCode != _actCode)
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[ActCode]=@ActCode";
								// String columns are sent with explicit types and sizes (VarChar
								// of ACTCODE_SIZE here, Char of 1 for FillMethod), after passing
								// through EvalSqlString.
								SqlHelper.AddWithValue(cmd, "@ActCode", System.Data.SqlDbType.VarChar, ACTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActCode));
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!TieToSales.Equals(_tieToSales))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[TieToSales]=@TieToSales";
								SqlHelper.AddWithValue(cmd, "@TieToSales", TieToSales);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (PercOfSales != _percOfSales)
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[PercOfSales]=@PercOfSales";
								SqlHelper.AddWithValue(cmd, "@PercOfSales", PercOfSales);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt1.Equals(_budAmt1))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt1]=@BudAmt1";
								SqlHelper.AddWithValue(cmd, "@BudAmt1", BudAmt1);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt2.Equals(_budAmt2))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt2]=@BudAmt2";
								SqlHelper.AddWithValue(cmd, "@BudAmt2", BudAmt2);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt3.Equals(_budAmt3))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt3]=@BudAmt3";
								SqlHelper.AddWithValue(cmd, "@BudAmt3", BudAmt3);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt4.Equals(_budAmt4))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt4]=@BudAmt4";
								SqlHelper.AddWithValue(cmd, "@BudAmt4", BudAmt4);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt5.Equals(_budAmt5))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt5]=@BudAmt5";
								SqlHelper.AddWithValue(cmd, "@BudAmt5", BudAmt5);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt6.Equals(_budAmt6))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt6]=@BudAmt6";
								SqlHelper.AddWithValue(cmd, "@BudAmt6", BudAmt6);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt7.Equals(_budAmt7))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt7]=@BudAmt7";
								SqlHelper.AddWithValue(cmd, "@BudAmt7", BudAmt7);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt8.Equals(_budAmt8))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt8]=@BudAmt8";
								SqlHelper.AddWithValue(cmd, "@BudAmt8", BudAmt8);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt9.Equals(_budAmt9))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt9]=@BudAmt9";
								SqlHelper.AddWithValue(cmd, "@BudAmt9", BudAmt9);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt10.Equals(_budAmt10))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt10]=@BudAmt10";
								SqlHelper.AddWithValue(cmd, "@BudAmt10", BudAmt10);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt11.Equals(_budAmt11))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt11]=@BudAmt11";
								SqlHelper.AddWithValue(cmd, "@BudAmt11", BudAmt11);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!BudAmt12.Equals(_budAmt12))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[BudAmt12]=@BudAmt12";
								SqlHelper.AddWithValue(cmd, "@BudAmt12", BudAmt12);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (FillMethod != _fillMethod)
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[FillMethod]=@FillMethod";
								SqlHelper.AddWithValue(cmd, "@FillMethod", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, FillMethod));
								isSomethingChanged = true;
								firstClause = false;
							}
							if (WhichCode != _whichCode)
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[WhichCode]=@WhichCode";
								SqlHelper.AddWithValue(cmd, "@WhichCode", System.Data.SqlDbType.VarChar, WHICHCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, WhichCode));
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!TiedToMe.Equals(_tiedToMe))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[TiedToMe]=@TiedToMe";
								SqlHelper.AddWithValue(cmd, "@TiedToMe", TiedToMe);
								isSomethingChanged = true;
								firstClause = false;
							}
							if (!Control.Equals(_control))
							{
								cmd.CommandText += (!firstClause ? "," : "") + "[Control]=@Control";
								SqlHelper.AddWithValue(cmd, "@Control", Control);
								isSomethingChanged = true;
								firstClause = false;
							}
							// The WHERE clause is added even when nothing changed. The statement
							// is only executed when isSomethingChanged is true, so the unused text
							// does no harm.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// Matching on the last known LastChangedDateTime means that if the row
							// has changed since it was loaded, the WHERE clause finds no row and
							// nothing is written. SQL equality never matches NULL, so a null value
							// needs IS NULL instead.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							if (isSomethingChanged)
							{
								// How the result is judged from the 1 passed here is up to
								// ExecuteUpdateWithErrorReporting; a failure shows in resp.IsError
								// and is recorded in retval.
								SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								retval.AddResult("Save", resp);
								if (!resp.IsError)
								{
									// Rereading the row sets the cached fields, so the written
									// values are no longer seen as changes. It also brings in the
									// audit columns from the database.
									Refresh();
								}
							}
							PostSave(retval, skipValidation);
						}
					} // end update
					else  // insert
					{
						retval = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(retval, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							retval.Validation = validator.Validate(ModelOperation.Insert);						}
						if (!retval.IsError)
						{
							// All twenty editable columns are written, and SeqNum and the audit
							// columns are left out; the parameter list must match the column list
							// position by position.
							cmd.CommandText = "INSERT INTO [dbo].[Budget] ([BudgetSheetID],[ActCode],[TieToSales],[PercOfSales],[BudAmt1],[BudAmt2],[BudAmt3],[BudAmt4],[BudAmt5],[BudAmt6],[BudAmt7],[BudAmt8],[BudAmt9],[BudAmt10],[BudAmt11],[BudAmt12],[FillMethod],[WhichCode],[TiedToMe],[Control]) VALUES (@BudgetSheetID,@ActCode,@TieToSales,@PercOfSales,@BudAmt1,@BudAmt2,@BudAmt3,@BudAmt4,@BudAmt5,@BudAmt6,@BudAmt7,@BudAmt8,@BudAmt9,@BudAmt10,@BudAmt11,@BudAmt12,@FillMethod,@WhichCode,@TiedToMe,@Control)";
							SqlHelper.AddWithValue(cmd, "@BudgetSheetID", BudgetSheetID);
							SqlHelper.AddWithValue(cmd, "@ActCode", System.Data.SqlDbType.VarChar, ACTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActCode));
							SqlHelper.AddWithValue(cmd, "@TieToSales", TieToSales);
							SqlHelper.AddWithValue(cmd, "@PercOfSales", PercOfSales);
							SqlHelper.AddWithValue(cmd, "@BudAmt1", BudAmt1);
							SqlHelper.AddWithValue(cmd, "@BudAmt2", BudAmt2);
							SqlHelper.AddWithValue(cmd, "@BudAmt3", BudAmt3);
							SqlHelper.AddWithValue(cmd, "@BudAmt4", BudAmt4);
							SqlHelper.AddWithValue(cmd, "@BudAmt5", BudAmt5);
							SqlHelper.AddWithValue(cmd, "@BudAmt6", BudAmt6);
							SqlHelper.AddWithValue(cmd, "@BudAmt7", BudAmt7);
							SqlHelper.AddWithValue(cmd, "@BudAmt8", BudAmt8);
							SqlHelper.AddWithValue(cmd, "@BudAmt9", BudAmt9);
							SqlHelper.AddWithValue(cmd, "@BudAmt10", BudAmt10);
							SqlHelper.AddWithValue(cmd, "@BudAmt11", BudAmt11);
							SqlHelper.AddWithValue(cmd, "@BudAmt12", BudAmt12);
							SqlHelper.AddWithValue(cmd, "@FillMethod", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, FillMethod));
							SqlHelper.AddWithValue(cmd, "@WhichCode", System.Data.SqlDbType.VarChar, WHICHCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, WhichCode));
							SqlHelper.AddWithValue(cmd, "@TiedToMe", TiedToMe);
							SqlHelper.AddWithValue(cmd, "@Control", Control);
							SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							retval.AddResult("Save", resp);
							if (!resp.IsError)
							{
								// The new identity has to be set before Refresh, because Refresh
								// looks the row up by SeqNum.
								SeqNum = resp.Identity;
								Refresh();
							}
							PostSave(retval, skipValidation);
						}
					} // end insert
				} // using
			}
			catch (Exception ex)
			{
				// If the exception is thrown before retval is created, for example while getting
				// the command, retval is created here so the error can still be returned.
				LOG.Error(ex);
				// ExistsInDatabase is read again here. It picks Update or Insert the same way the
				// try block did.
				if (null == retval)
				{
					retval = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				retval.AddResult("Save", ex);
			}
			return retval;
		}

		/// <summary>
		/// Returns true only if a row with the current SeqNum was found and loaded into both
		/// properties and cached fields. If no row matches, the object is left as it was; a
		/// database error is logged and also gives false.
		/// </summary>
		public override bool Refresh()
		{
			bool retval = false;
			try
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended straight
					// to it.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							retval = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval = false;
			}
			return retval;
		}

		/// <summary>
		/// Returns null both when no row has the given key and when the query throws, so callers
		/// cannot tell the two cases apart from the result.
		/// </summary>
		public static Budget Get(int SeqNum)
		{
			Budget retval = null;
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
							retval = new Budget(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Loads every row whose SeqNum is in the list, using an IN clause built by AddSqlInClause.
		/// Rows come back in database order, not in list order.
		/// </summary>
		public static System.Collections.Generic.List<Budget> Get(System.Collections.Generic.List<int> SeqNum)
		{
			System.Collections.Generic.List<Budget> retval = new System.Collections.Generic.List<Budget>();
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retval.Add(new Budget(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On error the partly filled list is discarded, so callers get either a full
				// result or an empty list.
				retval = new System.Collections.Generic.List<Budget>();
			}
			return retval;
		}

		/// <summary>
		/// Throws away unsaved edits by copying each cached field back into its property, SeqNum
		/// and the audit fields included. No database call is made, so the values are those from
		/// the last load, save or delete.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			BudgetSheetID = _budgetSheetID;
			ActCode = _actCode;
			TieToSales = _tieToSales;
			PercOfSales = _percOfSales;
			BudAmt1 = _budAmt1;
			BudAmt2 = _budAmt2;
			BudAmt3 = _budAmt3;
			BudAmt4 = _budAmt4;
			BudAmt5 = _budAmt5;
			BudAmt6 = _budAmt6;
			BudAmt7 = _budAmt7;
			BudAmt8 = _budAmt8;
			BudAmt9 = _budAmt9;
			BudAmt10 = _budAmt10;
			BudAmt11 = _budAmt11;
			BudAmt12 = _budAmt12;
			FillMethod = _fillMethod;
			WhichCode = _whichCode;
			TiedToMe = _tiedToMe;
			Control = _control;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Validates unless skipValidation is true, then deletes by SeqNum. Errors from the helper
		/// or from exceptions are added to the returned list rather than thrown.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var retval = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						retval.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!retval.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[Budget] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						retval.AddResult("Delete", resp);
						// PostDelete is called whether or not the delete succeeded, so it must
						// check retval itself.
						PostDelete(retval);
						if (!resp.IsError)
						{
							
							// Setting the key and audit values back to defaults, in both
							// properties and cache, makes the object count as new. The editable
							// values stay, so a later Save inserts them as a fresh row with a new
							// SeqNum.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = default;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = default;
							
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval.AddResult("Delete", ex);
			}
			return retval;
		}

		/// <summary>
		/// Returns the same text for every instance and includes no key or values.
		/// </summary>
		public override string ToString()
		{
			return "Budget";
		}

		/// <summary>
		/// Equality depends only on SeqNum, so any two unsaved instances (both SeqNum 0) are equal
		/// even if their values differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (null != obj && obj is Budget && ((Budget)obj).SeqNum == SeqNum);
		}

		/// <summary>
		/// The hash follows SeqNum, which changes when an insert assigns the identity and when
		/// Delete resets it, so an instance in a hash-based collection will hash differently after
		/// either call.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Budget).FullName);
		/// <summary>
		/// TABLE is used as DefaultFriendlyName. The CN_ constants give each column's name for code
		/// outside this class.
		/// </summary>
		public static readonly string TABLE = "Budget";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_BudgetSheetID = "BudgetSheetID";
		public static readonly string CN_ActCode = "ActCode";
		public static readonly string CN_TieToSales = "TieToSales";
		public static readonly string CN_PercOfSales = "PercOfSales";
		public static readonly string CN_BudAmt1 = "BudAmt1";
		public static readonly string CN_BudAmt2 = "BudAmt2";
		public static readonly string CN_BudAmt3 = "BudAmt3";
		public static readonly string CN_BudAmt4 = "BudAmt4";
		public static readonly string CN_BudAmt5 = "BudAmt5";
		public static readonly string CN_BudAmt6 = "BudAmt6";
		public static readonly string CN_BudAmt7 = "BudAmt7";
		public static readonly string CN_BudAmt8 = "BudAmt8";
		public static readonly string CN_BudAmt9 = "BudAmt9";
		public static readonly string CN_BudAmt10 = "BudAmt10";
		public static readonly string CN_BudAmt11 = "BudAmt11";
		public static readonly string CN_BudAmt12 = "BudAmt12";
		public static readonly string CN_FillMethod = "FillMethod";
		public static readonly string CN_WhichCode = "WhichCode";
		public static readonly string CN_TiedToMe = "TiedToMe";
		public static readonly string CN_Control = "Control";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Used as parameter sizes in Save for the two VarChar columns.
		/// </summary>
		public static readonly int ACTCODE_SIZE = 6;
		public static readonly int WHICHCODE_SIZE = 6;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// Column order here sets the ordinals that Init reads, 0 through 24. WITH(NOLOCK) reads
		/// without taking shared locks, so a load can see rows from transactions that have not
		/// committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [Budget].[SeqNum],[Budget].[BudgetSheetID],[Budget].[ActCode],[Budget].[TieToSales],[Budget].[PercOfSales],[Budget].[BudAmt1],[Budget].[BudAmt2],[Budget].[BudAmt3],[Budget].[BudAmt4],[Budget].[BudAmt5],[Budget].[BudAmt6],[Budget].[BudAmt7],[Budget].[BudAmt8],[Budget].[BudAmt9],[Budget].[BudAmt10],[Budget].[BudAmt11],[Budget].[BudAmt12],[Budget].[FillMethod],[Budget].[WhichCode],[Budget].[TiedToMe],[Budget].[Control],[Budget].[InsertedBy],[Budget].[InsertedDateTime],[Budget].[LastChangedBy],[Budget].[LastChangedDateTime] FROM [dbo].[Budget] WITH(NOLOCK) "; 
	}

}
