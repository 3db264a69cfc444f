/*
 * Maps one row of the LineComm table, keyed by the identity column Seqnum, to an object holding a
 * short code, six price and six commission values, a transaction date and audit columns. Each
 * column is kept twice: a public property that callers edit, and a private field holding the value
 * last loaded from or written to the database. Rows are read through BASE_QUERY and Init. Save
 * inserts when Seqnum is 0, and otherwise updates only the columns whose property differs from its
 * field. Each successful write is followed by Refresh, which reloads both copies so they match
 * again.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;

using System.Xml.XPath;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// The Common LineComm Model.
	/// </summary>		
	public class LineComm : AbstractModel
	{
	//---------------------
	// STATIC FIELDS
	//---------------------
	#region STATIC FIELDS
		
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(LineComm).FullName); 
		
		/// <summary>The table that contains these records.</summary>
		public static readonly string TABLE = "LineComm";
		/// <summary>
		/// Column names of the LineComm table, in the same order as the SELECT list in BASE_QUERY.
		/// </summary>
		public static readonly string CN_Pr_Code = "Pr_Code";
		public static readonly string CN_Price1 = "Price1";
		public static readonly string CN_Price2 = "Price2";
		public static readonly string CN_Price3 = "Price3";
		public static readonly string CN_Price4 = "Price4";
		public static readonly string CN_Price5 = "Price5";
		public static readonly string CN_Price6 = "Price6";
		public static readonly string CN_Commission1 = "Commission1";
		public static readonly string CN_Commission2 = "Commission2";
		public static readonly string CN_Commission3 = "Commission3";
		public static readonly string CN_Commission4 = "Commission4";
		public static readonly string CN_Commission5 = "Commission5";
		public static readonly string CN_Commission6 = "Commission6";
		public static readonly string CN_TransDate = "TransDate";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_Seqnum = "Seqnum";

		/// <summary>
		///  The string field size.
		/// </summary>
		public static readonly int TRANSDATE_SIZE = 9;
		/// <summary>
		///  The string field size.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		///  The string field size.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Lists all 19 columns in a fixed order, and Init reads them by ordinal 0 to 18, so a
		/// column added or moved here must be matched in Init. WITH(NOLOCK) is the SQL Server hint
		/// that reads without shared locks, so rows being written by other transactions can be seen
		/// before they commit. The text ends in a space so callers can append a WHERE clause
		/// directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT "
		+"[LineComm].[Pr_Code]"
		+",[LineComm].[Price1]"
		+",[LineComm].[Price2]"
		+",[LineComm].[Price3]"
		+",[LineComm].[Price4]"
		+",[LineComm].[Price5]"
		+",[LineComm].[Price6]"
		+",[LineComm].[Commission1]"
		+",[LineComm].[Commission2]"
		+",[LineComm].[Commission3]"
		+",[LineComm].[Commission4]"
		+",[LineComm].[Commission5]"
		+",[LineComm].[Commission6]"
		+",[LineComm].[TransDate]"
		+",[LineComm].[InsertedBy]"
		+",[LineComm].[InsertedDateTime]"
		+",[LineComm].[LastChangedBy]"
		+",[LineComm].[LastChangedDateTime]"
		+",[LineComm].[Seqnum]"
		+" FROM [dbo].[LineComm] WITH(NOLOCK) ";

	#endregion

	//---------------------
	// PRIVATE FIELDS
	//---------------------
	#region PRIVATE FIELDS

		private short _pr_Code;
		/// <summary>
		/// These fields, together with _pr_Code, are the cached copy of the row as last read or
		/// saved. Save's update branch compares each property against its field to decide which
		/// columns go into the SET list. ResetFromCached copies them back over the properties.
		/// </summary>
		private double _price1;
		private double _price2;
		private double _price3;
		private double _price4;
		private double _price5;
		private double _price6;
		private double _commission1;
		private double _commission2;
		private double _commission3;
		private double _commission4;
		private double _commission5;
		private double _commission6;
		private Date _transDate;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _seqnum;

	#endregion
	
	//---------------------
	// CONSTRUCTORS
	//---------------------
	#region CONSTRUCTORS

		public LineComm() 
		{
			// Each value is written to both the property and its cached field, so a fresh object
			// starts with no pending changes. Seqnum 0 marks it as not yet in the database.
			Pr_Code = _pr_Code = 0;
			Price1 = _price1 = 0;
			Price2 = _price2 = 0;
			Price3 = _price3 = 0;
			Price4 = _price4 = 0;
			Price5 = _price5 = 0;
			Price6 = _price6 = 0;
			Commission1 = _commission1 = 0;
			Commission2 = _commission2 = 0;
			Commission3 = _commission3 = 0;
			Commission4 = _commission4 = 0;
			Commission5 = _commission5 = 0;
			Commission6 = _commission6 = 0;
			TransDate = _transDate = null;
			InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            Seqnum = _seqnum = 0;

			// The parameterless constructor is the only caller shown that passes true here; every
			// other path passes false.
			AddOnInit(true);
		}
		
		/// <summary>
		/// this() runs first, so AddOnInit(true) has already been called before any values are
		/// copied.
		/// </summary>
		public LineComm(LineComm linecomm, bool clearPrimaryKey=true) : this()
		{
			// With a null source the object stays in its default state, and the second AddOnInit
			// call is skipped.
			if(linecomm != null)
			{
				Pr_Code = _pr_Code = linecomm.Pr_Code;
				Price1 = _price1 = linecomm.Price1;
				Price2 = _price2 = linecomm.Price2;
				Price3 = _price3 = linecomm.Price3;
				Price4 = _price4 = linecomm.Price4;
				Price5 = _price5 = linecomm.Price5;
				Price6 = _price6 = linecomm.Price6;
				Commission1 = _commission1 = linecomm.Commission1;
				Commission2 = _commission2 = linecomm.Commission2;
				Commission3 = _commission3 = linecomm.Commission3;
				Commission4 = _commission4 = linecomm.Commission4;
				Commission5 = _commission5 = linecomm.Commission5;
				Commission6 = _commission6 = linecomm.Commission6;
				TransDate = _transDate = linecomm.TransDate;
				InsertedBy = _insertedBy = linecomm.InsertedBy;
				InsertedDateTime = _insertedDateTime = linecomm.InsertedDateTime;
				LastChangedBy = _lastChangedBy = linecomm.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = linecomm.LastChangedDateTime;
				// With the default clearPrimaryKey=true, Seqnum stays 0, so the copy reports
				// ExistsInDatabase false and its first Save inserts a new row rather than updating
				// the source's row.
				if(!clearPrimaryKey)
				{
					Seqnum = _seqnum = linecomm.Seqnum;
				}

				AddOnInit(false);
			}
		}


        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY's order,
        /// as done by Get and Refresh.
        /// </summary>
        internal LineComm(SqlDataReader rs)
            : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Overwrites both properties and cached fields, so after Refresh or loading, the object
		/// shows no modified columns. Ordinals depend on the column order in BASE_QUERY.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			Pr_Code = _pr_Code = rs.GetInt16(0);
			Price1 = _price1 = rs.GetDouble(1);
			Price2 = _price2 = rs.GetDouble(2);
			Price3 = _price3 = rs.GetDouble(3);
			Price4 = _price4 = rs.GetDouble(4);
			Price5 = _price5 = rs.GetDouble(5);
			Price6 = _price6 = rs.GetDouble(6);
			Commission1 = _commission1 = rs.GetDouble(7);
			Commission2 = _commission2 = rs.GetDouble(8);
			Commission3 = _commission3 = rs.GetDouble(9);
			Commission4 = _commission4 = rs.GetDouble(10);
			Commission5 = _commission5 = rs.GetDouble(11);
			Commission6 = _commission6 = rs.GetDouble(12);
			// TransDate is stored as text, at most TRANSDATE_SIZE characters, and is parsed into
			// the model's Date type here.
			TransDate = _transDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(13));
			// The two audit names pass through Utilities.EvalStringIgnoreTab, while the two audit
			// timestamps may be NULL and come through SqlHelper.GetNullableDate.
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 15);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 17);
			Seqnum = _seqnum = rs.GetInt32(18);
		}

		/// <summary>
		/// Merge this object with others instance values. All values of the other object except the 
		/// primary key overwrite this instances values.
		/// </summary>
		/// <param name="linecomm">The instance whose values are copied.</param>
		public void Merge(LineComm linecomm)
		{
			if(linecomm != null)
			{
				// Only the properties change, not the cached fields, so every copied value that
				// differs from the loaded row counts as modified on the next update. Seqnum is
				// never touched, so this object keeps its own row identity.
				Pr_Code = linecomm.Pr_Code;
				Price1 = linecomm.Price1;
				Price2 = linecomm.Price2;
				Price3 = linecomm.Price3;
				Price4 = linecomm.Price4;
				Price5 = linecomm.Price5;
				Price6 = linecomm.Price6;
				Commission1 = linecomm.Commission1;
				Commission2 = linecomm.Commission2;
				Commission3 = linecomm.Commission3;
				Commission4 = linecomm.Commission4;
				Commission5 = linecomm.Commission5;
				Commission6 = linecomm.Commission6;
				TransDate = linecomm.TransDate;
				// The audit properties are overwritten, but Save never writes them.
				// LastChangedDateTime, however, is used in the update's WHERE clause, so merging
				// in another instance's timestamp changes which row version the update will match.
				InsertedBy = linecomm.InsertedBy;
				InsertedDateTime = linecomm.InsertedDateTime;
				LastChangedBy = linecomm.LastChangedBy;
				LastChangedDateTime = linecomm.LastChangedDateTime;
			}
			// Called even when linecomm is null.
			AddOnInit(false);
		}


	#endregion

	//---------------------
	// PROPERTIES
	//---------------------
	#region PROPERTIES
	public short Pr_Code { get; set; }
	public double Price1 { get; set; }
	public double Price2 { get; set; }
	public double Price3 { get; set; }
	public double Price4 { get; set; }
	public double Price5 { get; set; }
	public double Price6 { get; set; }
	public double Commission1 { get; set; }
	public double Commission2 { get; set; }
	public double Commission3 { get; set; }
	public double Commission4 { get; set; }
	public double Commission5 { get; set; }
	public double Commission6 { get; set; }
	public Date TransDate { get; set; }
	/// <summary>
	/// The audit columns and the key have internal setters; outside this assembly they change only
	/// through loading, Save, Delete or ResetFromCached.
	/// </summary>
	public string InsertedBy { get; internal set; }
	public DateTime? InsertedDateTime { get; internal set; }
	public string LastChangedBy { get; internal set; }
	public DateTime? LastChangedDateTime { get; internal set; }
	public int Seqnum { get; internal set; }

		/// <summary>
		/// Seqnum is an identity value, so 0 serves as the marker for a record that has never been
		/// inserted or has been deleted.
		/// </summary>
		public override bool ExistsInDatabase { get { return Seqnum != 0; } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }
		public override string DefaultFriendlyIdentity 
	        {
			get
			{ 
				// The identity is Seqnum as text, or "0" for an unsaved record.
				return Seqnum.ToString();
			}
		}
		public override string DefaultFriendlyName { get { return TABLE; } }

		#endregion
		
	//---------------------
	// METHODS - PUBLIC
	//---------------------
		#region METHODS - PUBLIC

		public override OperationResponseList Save(bool skipValidation = false)
		{
			// The response is created inside the branch, so an exception thrown before that point
			// leaves it null, and the catch block then builds one.
			IDataValidator validator = null;
			OperationResponseList response = null;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					// ExistsInDatabase is read here and again in the catch block, and nothing
					// between them changes Seqnum except a successful insert.
					if(ExistsInDatabase) //update
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						if(!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						// An error from PreSave or from validation skips the SQL and PostSave
						// entirely, and the response carries only those errors.
						if(!response.IsError)
						{
							// isFirst decides whether a comma goes before each SET item. For
							// example, if only Price2 and Commission1 changed, the text becomes
							// "UPDATE [dbo].[LineComm] SET
							// [Price2]=@Price2,[Commission1]=@Commission1 WHERE ...".
							bool isFirst = true;
							bool isModified = false;
							cmd.CommandText = "UPDATE [dbo].[LineComm] SET ";
							if(Pr_Code != _pr_Code)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd,"@Pr_Code", Pr_Code);
								isModified = true;
								isFirst = false;
							}
							if(Price1 != _price1)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Price1]=@Price1";
								SqlHelper.AddWithValue(cmd,"@Price1", Price1);
								isModified = true;
								isFirst = false;
							}
							if(Price2 != _price2)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Price2]=@Price2";
								SqlHelper.AddWithValue(cmd,"@Price2", Price2);
								isModified = true;
								isFirst = false;
							}
							if(Price3 != _price3)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Price3]=@Price3";
								SqlHelper.AddWithValue(cmd,"@Price3", Price3);
								isModified = true;
								isFirst = false;
							}
							if(Price4 != _price4)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Price4]=@Price4";
								SqlHelper.AddWithValue(cmd,"@Price4", Price4);
								isModified = true;
								isFirst = false;
							}
							if(Price5 != _price5)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Price5]=@Price5";
								SqlHelper.AddWithValue(cmd,"@Price5", Price5);
								isModified = true;
								isFirst = false;
							}
							if(Price6 != _price6)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Price6]=@Price6";
								SqlHelper.AddWithValue(cmd,"@Price6", Price6);
								isModified = true;
								isFirst = false;
							}
							if(Commission1 != _commission1)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Commission1]=@Commission1";
								SqlHelper.AddWithValue(cmd,"@Commission1", Commission1);
								isModified = true;
								isFirst = false;
							}
							if(Commission2 != _commission2)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Commission2]=@Commission2";
								SqlHelper.AddWithValue(cmd,"@Commission2", Commission2);
								isModified = true;
								isFirst = false;
							}
							if(Commission3 != _commission3)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Commission3]=@Commission3";
								SqlHelper.AddWithValue(cmd,"@Commission3", Commission3);
								isModified = true;
								isFirst = false;
							}
							if(Commission4 != _commission4)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Commission4]=@Commission4";
								SqlHelper.AddWithValue(cmd,"@Commission4", Commission4);
								isModified = true;
								isFirst = false;
							}
							if(Commission5 != _commission5)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Commission5]=@Commission5";
								SqlHelper.AddWithValue(cmd,"@Commission5", Commission5);
								isModified = true;
								isFirst = false;
							}
							if(Commission6 != _commission6)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[Commission6]=@Commission6";
								SqlHelper.AddWithValue(cmd,"@Commission6", Commission6);
								isModified = true;
								isFirst = false;
							}
							if(TransDate != _transDate)
							{
								cmd.CommandText += (isFirst ? "" : ",")+"[TransDate]=@TransDate";
								SqlHelper.AddWithValue(cmd,"@TransDate", TransDate);
								isModified = true;
								isFirst = false;
							}
							// The WHERE clause is built even when nothing changed; it is simply
							// never executed in that case.
							cmd.CommandText += " WHERE [Seqnum]=@Seqnum ";
							SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
							// Matching on the LastChangedDateTime that was last loaded means the
							// update touches no row if the stored timestamp has since changed. A
							// NULL timestamp needs IS NULL, because "= NULL" never matches in SQL.
							if(LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							
							// With no changed column, no SQL runs, no "Save" result is added, and
							// the object is not refreshed, but PostSave still runs.
							if(isModified)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", sqlResponse);
								if(!sqlResponse.IsError)
								{
									// Refresh reloads the cached fields, including any audit
									// values now stored, so a second Save right after finds
									// nothing modified.
									Refresh();
								}
							}
							PostSave(response, skipValidation);
						}
					}
					else //insert
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						if(!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if(!response.IsError)
						{
							// Only the 14 business columns are inserted. Seqnum comes back as the
							// identity value, and the audit columns are not sent here; their
							// stored values reach this object only through the Refresh below.
							cmd.CommandText = "INSERT INTO [dbo].[LineComm] "
							+"([Pr_Code],[Price1],[Price2],[Price3],[Price4],[Price5],[Price6],[Commission1],[Commission2],[Commission3],[Commission4],[Commission5],[Commission6],[TransDate]) VALUES "
							+"(@Pr_Code,@Price1,@Price2,@Price3,@Price4,@Price5,@Price6,@Commission1,@Commission2,@Commission3,@Commission4,@Commission5,@Commission6,@TransDate)";
							SqlHelper.AddWithValue(cmd, "@Pr_Code", Pr_Code);
							SqlHelper.AddWithValue(cmd, "@Price1", Price1);
							SqlHelper.AddWithValue(cmd, "@Price2", Price2);
							SqlHelper.AddWithValue(cmd, "@Price3", Price3);
							SqlHelper.AddWithValue(cmd, "@Price4", Price4);
							SqlHelper.AddWithValue(cmd, "@Price5", Price5);
							SqlHelper.AddWithValue(cmd, "@Price6", Price6);
							SqlHelper.AddWithValue(cmd, "@Commission1", Commission1);
							SqlHelper.AddWithValue(cmd, "@Commission2", Commission2);
							SqlHelper.AddWithValue(cmd, "@Commission3", Commission3);
							SqlHelper.AddWithValue(cmd, "@Commission4", Commission4);
							SqlHelper.AddWithValue(cmd, "@Commission5", Commission5);
							SqlHelper.AddWithValue(cmd, "@Commission6", Commission6);
							SqlHelper.AddWithValue(cmd, "@TransDate", TransDate);

							var sqlResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlResult);
							if(!sqlResult.IsError)
							{
								// Setting Seqnum before Refresh is what lets Refresh find the new
								// row; from here on ExistsInDatabase is true.
								Seqnum = sqlResult.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch(Exception ex)
			{ 
				// Failures are logged and returned inside the response rather than rethrown, so
				// callers must check the response for errors.
				LOG.Error(ex); 
				if(response == null) { response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); }
				response.AddResult("Save", ex);
			}

			return response;
		}
		
		/// <summary>
		/// Returns false both when no row has this Seqnum and when the query throws; in either case
		/// the object keeps its current values. For an unsaved object, with Seqnum 0, it looks up
		/// Seqnum 0.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}

			}
			catch(Exception ex){ LOG.Error(ex); success = false; }

			return success;
		}
		
		/// <summary>
		/// Returns null both when no row matches and when the query fails; the error is only
		/// logged.
		/// </summary>
		public static LineComm Get(int Seqnum)
		{
			LineComm item = null;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							item = new LineComm(rs);
						}
					}
				}

			}
			catch(Exception ex){ LOG.Error(ex); item = null; }

			return item;
		}

		/// <summary>
		/// Rows come back in the order the database returns them, not the order of the input list,
		/// and ids with no row are simply absent. On any error the result is an empty list, so a
		/// failure cannot be told apart from no matches.
		/// </summary>
		public static List<LineComm> Get(List<int> Seqnum)
		{
			List<LineComm> items = new List<LineComm>();

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// SqlHelper.AddSqlInClause completes the WHERE clause on [Seqnum] from the id
					// list, adding its own parameters with names built from @Param.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Seqnum]", Seqnum);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						while(rs.Read())
						{
							items.Add(new LineComm(rs));
						}
					}
				}

			}
			catch(Exception ex){ LOG.Error(ex); items = new List<LineComm>(); }

			return items;
		}

		/// <summary>
		/// Set properties with cached values.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved property edits, including an internal change to Seqnum. Because
			// Merge writes only properties, this also undoes a Merge.
			Pr_Code = _pr_Code;
			Price1 = _price1;
			Price2 = _price2;
			Price3 = _price3;
			Price4 = _price4;
			Price5 = _price5;
			Price6 = _price6;
			Commission1 = _commission1;
			Commission2 = _commission2;
			Commission3 = _commission3;
			Commission4 = _commission4;
			Commission5 = _commission5;
			Commission6 = _commission6;
			TransDate = _transDate;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			Seqnum = _seqnum;
		}

		#region IDataModel Members
		/// <summary>
		/// Unlike Save, no PreSave hook is called; validation, when not skipped, is the only step
		/// before the DELETE.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if(!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[LineComm] WHERE [Seqnum]=@Seqnum";
						SqlHelper.AddWithValue(cmd,"@Seqnum", Seqnum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlResponse);
						// PostDelete runs after the SQL whether or not the delete reported an
						// error.
						PostDelete(response);

						// On success only the key and the audit values are cleared. The prices,
						// commissions, code and date remain, so a later Save inserts them as a new
						// row.
						if(!sqlResponse.IsError)
						{
							Seqnum = _seqnum = 0;
							InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch(Exception ex){ LOG.Error(ex); response.AddResult("Delete", ex); }

			return response;
		}
		#endregion
		
		#region Framework
		public override string ToString() { return "LineComm"; }
		/// <summary>
		/// Identity is by Seqnum alone, so any two unsaved LineComm objects, both with Seqnum 0,
		/// compare equal whatever their other values.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is LineComm && ((LineComm)obj).Seqnum == this.Seqnum;
		}
		
		/// <summary>
		/// Matches Equals by hashing Seqnum only. Save after an insert and a successful Delete both
		/// change Seqnum, and with it the hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return Seqnum.GetHashCode();
		}
		#endregion
		
		#endregion
	}
}
