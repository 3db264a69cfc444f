/*
 * Maps one row of the dbo.Web_Data table to an object that can be loaded, edited, saved and
 * deleted. Each column has a public property and a private cached field that holds the value last
 * loaded, copied or saved. Save compares each property with its field, so the UPDATE names only
 * the changed columns, and ResetFromCached copies the fields back. Rows come from BASE_QUERY,
 * whose column order must match the ordinal reads in Init. A SeqNum of zero marks an object not
 * yet stored, so Save inserts it and takes the identity the database returns. After a successful
 * insert or update, Refresh reloads the row so the cache matches the database again.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
namespace Zenlavo.Model.Common
{
	public class Web_Data : AbstractModel
	{
		/// <summary>
		/// Every catch block below writes its exception here before turning it into a result list,
		/// false, null or an empty list.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(Web_Data).FullName);

		#region Cached Values

		/// <summary>
		/// Cached copies of each column as last loaded, copied or saved. Save writes a column only
		/// when its property differs from this copy, and ResetFromCached restores the properties
		/// from these fields.
		/// </summary>
		private int			_seqNum;
		private int			_web_FrontEnd;
		private int			_web_Method;
		private string		_user1;
		private string		_user2;
		private string		_user3;
		private string		_user4;
		private string		_user5;
		private string		_user6;
		private string		_user7;
		private string		_user8;
		private string		_user9;
		private string		_user10;
		private string		_value;
		private string		_insertedBy;
		private DateTime?	_insertedDateTime;
		private string		_lastChangedBy;
		private DateTime?	_lastChangedDateTime;

		#endregion

		#region Constructors

		/// <summary>
		/// Starts at the empty state: zero numbers, empty strings for the not nullable text
		/// columns, and null for Value and both timestamps. SeqNum 0 makes ExistsInDatabase false,
		/// so saving a fresh object inserts. This calls AddOnInit with true, while the copying and
		/// loading constructors call it with false.
		/// </summary>
		public Web_Data()
		{
			_seqNum = SeqNum = 0;
			_web_FrontEnd = Web_FrontEnd = 0;
			_web_Method = Web_Method = 0;

			_user1 = User1 = "";
			_user2 = User2 = "";
			_user3 = User3 = "";
			_user4 = User4 = "";
			_user5 = User5 = "";
			_user6 = User6 = "";
			_user7 = User7 = "";
			_user8 = User8 = "";
			_user9 = User9 = "";
			_user10 = User10 = "";
			_value = Value = null;

			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// Copies every column into both the property and the cache, so the copy starts with no
		/// pending changes. With the default clearPrimaryKey true, SeqNum stays 0 and saving the
		/// copy inserts a new row; with false the copy keeps the key, and its Save targets the
		/// source row. A null source leaves a fresh empty object and skips the AddOnInit(false)
		/// call.
		/// </summary>
		public Web_Data(Web_Data web_data, bool clearPrimaryKey = true)
			: this()
		{
			if (web_data != null)
			{
				if (!clearPrimaryKey)
				{
					_seqNum = SeqNum = web_data.SeqNum;
				}

				_web_FrontEnd = Web_FrontEnd = web_data.Web_FrontEnd;
				_web_Method = Web_Method = web_data.Web_Method;
				_user1 = User1 = web_data.User1;
				_user2 = User2 = web_data.User2;
				_user3 = User3 = web_data.User3;
				_user4 = User4 = web_data.User4;
				_user5 = User5 = web_data.User5;
				_user6 = User6 = web_data.User6;
				_user7 = User7 = web_data.User7;
				_user8 = User8 = web_data.User8;
				_user9 = User9 = web_data.User9;
				_user10 = User10 = web_data.User10;
				_value = Value = web_data.Value;

				_insertedBy = InsertedBy = web_data.InsertedBy;
				_insertedDateTime = InsertedDateTime = web_data.InsertedDateTime;
				_lastChangedBy = LastChangedBy = web_data.LastChangedBy;
				_lastChangedDateTime = LastChangedDateTime = web_data.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// Expects an open reader already positioned on a row of BASE_QUERY's shape; both Get
		/// overloads build objects this way.
		/// </summary>
		internal Web_Data(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		} 

		/// <summary>
		/// Reads columns by position 0 to 17, so the indexes must follow BASE_QUERY's select order.
		/// SqlDataReader.GetString throws on a database NULL, so the columns read with it must hold
		/// values; Value and the two dates go through nullable helpers. Because both field and
		/// property are set, nothing counts as changed after a load or Refresh.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			_seqNum = SeqNum = rs.GetInt32(0);
			_web_FrontEnd = Web_FrontEnd = rs.GetInt32(1);
			_web_Method = Web_Method = rs.GetInt32(2);
			_user1 = User1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			_user2 = User2 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			_user3 = User3 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			_user4 = User4 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			_user5 = User5 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			_user6 = User6 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			_user7 = User7 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			_user8 = User8 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			_user9 = User9 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			_user10 = User10 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			_value = Value = SqlHelper.GetNullableString(rs, 13);
			_insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			_insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 15);
			_lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			_lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 17);
		}

		/// <summary>
		/// Copies the other object's values into the properties only, leaving the cached fields as
		/// they were. The next Save therefore writes every column whose value differs. SeqNum is
		/// not copied, so the target row stays the same. The audit columns are never part of the
		/// UPDATE's SET list, but LastChangedDateTime feeds its WHERE clause, so merging it makes
		/// the next update match on the other object's timestamp. A null argument copies nothing,
		/// but AddOnInit(false) still runs.
		/// </summary>
		public void Merge(Web_Data web_data)
		{
			if (web_data != null)
			{
				this.Web_FrontEnd = web_data.Web_FrontEnd;
				this.Web_Method = web_data.Web_Method;
				User1 = web_data.User1;
				User2 = web_data.User2;
				User3 = web_data.User3;
				User4 = web_data.User4;
				User5 = web_data.User5;
				User6 = web_data.User6;
				User7 = web_data.User7;
				User8 = web_data.User8;
				User9 = web_data.User9;
				User10 = web_data.User10;
				Value = web_data.Value;

				InsertedBy = web_data.InsertedBy;
				InsertedDateTime = web_data.InsertedDateTime;
				LastChangedBy = web_data.LastChangedBy;
				LastChangedDateTime = web_data.LastChangedDateTime;
			}

			AddOnInit(false);
		}
		#endregion

		#region Constants
		/// <summary>
		/// Table and column names as they appear in brackets in the SQL below.
		/// </summary>
		public static readonly string TABLE				= "Web_Data";
		public static readonly string CN_SeqNum			= "SeqNum";
		public static readonly string CN_Web_FrontEnd	= "Web_FrontEnd";
		public static readonly string CN_Web_Method		= "Web_Method";
		public static readonly string CN_User1			= "User1";
		public static readonly string CN_User2			= "User2";
		public static readonly string CN_User3			= "User3";
		public static readonly string CN_User4			= "User4";
		public static readonly string CN_User5			= "User5";
		public static readonly string CN_User6			= "User6";
		public static readonly string CN_User7			= "User7";
		public static readonly string CN_User8			= "User8";
		public static readonly string CN_User9			= "User9";
		public static readonly string CN_User10			= "User10";
		public static readonly string CN_Value			= "Value";
		public static readonly string CN_InsertedBy		= "InsertedBy";
		public static readonly string CN_InsertedDateTime	= "InsertedDateTime";
		public static readonly string CN_LastChangedBy	= "LastChangedBy";
		public static readonly string CN_LastChangedDateTime	= "LastChangedDateTime";

		/// <summary>
		/// Passed as the VarChar parameter length in Save. The -1 for Value is the ADO.NET size for
		/// a varchar(max) parameter, and Save passes -1 directly for that column.
		/// </summary>
		public static readonly int USER1_SIZE	= 255;
		public static readonly int USER2_SIZE	= 255;
		public static readonly int USER3_SIZE	= 255;
		public static readonly int USER4_SIZE	= 255;
		public static readonly int USER5_SIZE	= 255;
		public static readonly int USER6_SIZE	= 255;
		public static readonly int USER7_SIZE	= 255;
		public static readonly int USER8_SIZE	= 255;
		public static readonly int USER9_SIZE	= 255;
		public static readonly int USER10_SIZE	= 255;
		public static readonly int VALUE_SIZE	= -1;
		public static readonly int INSERTEDBY_SIZE	= 100;
		public static readonly int LASTCHANGEDBY_SIZE	= 100;

		#endregion
		#region Base Query
		/// <summary>
		/// The select order sets the ordinals Init reads. WITH(NOLOCK) reads without shared locks,
		/// so a result can include uncommitted changes. Callers append a WHERE clause, and the
		/// trailing space keeps the joined SQL valid.
		/// </summary>
		internal static string BASE_QUERY =
			"SELECT [Web_Data].[SeqNum],[Web_Data].[Web_FrontEnd],[Web_Data].[Web_Method],[Web_Data].[User1],[Web_Data].[User2],[Web_Data].[User3],[Web_Data].[User4],[Web_Data].[User5],[Web_Data].[User6],[Web_Data].[User7],[Web_Data].[User8],[Web_Data].[User9],[Web_Data].[User10],[Web_Data].[Value],[Web_Data].[InsertedBy],[Web_Data].[InsertedDateTime],[Web_Data].[LastChangedBy],[Web_Data].[LastChangedDateTime] FROM [dbo].[Web_Data] WITH(NOLOCK) ";
		#endregion
		#region Properties

		/// <summary>
		/// *not nullable
		/// *primary key
		/// </summary>
		public int			SeqNum { get;  internal set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public int			Web_FrontEnd { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public int			Web_Method { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User1 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User2 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User3 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User4 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User5 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User6 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User7 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User8 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User9 { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		User10 { get; set; }

		/// <summary>
		/// *nullable
		/// </summary>
		public string		Value { get; set; }

		/// <summary>
		/// *not nullable
		/// </summary>
		public string		InsertedBy { get; internal set; }
		/// <summary>
		/// *nullable
		/// </summary>
		public DateTime?	InsertedDateTime { get; internal set; }
		/// <summary>
		/// *not nullable
		/// </summary>
		public string		LastChangedBy { get; internal set; }
		/// <summary>
		/// *nullable
		/// </summary>
		public DateTime?	LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Nonzero once SeqNum is read from a row or set from the insert identity; Delete sets it
		/// back to 0 on success.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (SeqNum != 0); }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// The key as text, for example "42"; an unsaved object gives "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		#endregion
		#region Save

		/// <summary>
		/// Attempts to save (insert or update) this entity to the database. If the validation returns an error, you may force the save by calling this method with skipValidation = true.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Chooses update or insert from ExistsInDatabase. Each branch runs PreSave, then
			// validation unless skipValidation is set. Only when the list holds no error does it
			// build and run SQL and then call PostSave. Exceptions never leave the method; they
			// are logged and added to the returned list.
			OperationResponseList resultList = null;

			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						// Update
						resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(resultList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							resultList.Validation = validator.Validate(ModelOperation.Update);
						}

						// A validation error stops the branch here: no SQL runs, and PostSave is
						// not called.
						if (!resultList.IsError)
						{
							// firstChange decides the commas and changeOccured records whether any
							// column joined the SET list. For example, if only User2 and Value
							// changed, the text becomes "UPDATE [dbo].[Web_Data] SET
							// [User2]=@User2,[Value]=@Value WHERE [SeqNum]=@SeqNum AND ...".
							bool firstChange = true;
							bool changeOccured = false;

							cmd.CommandText = "UPDATE [dbo].[Web_Data] SET ";

							// Each column is compared with its cached copy; SeqNum and the four
							// audit columns never appear in the SET list.
							if (Web_FrontEnd != _web_FrontEnd)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[Web_FrontEnd]=@Web_FrontEnd";

								SqlHelper.AddWithValue(cmd, "@Web_FrontEnd", Web_FrontEnd);
								changeOccured = true;
								firstChange = false;
							}

							if (Web_Method != _web_Method)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[Web_Method]=@Web_Method";

								SqlHelper.AddWithValue(cmd, "@Web_Method", Web_Method);
								changeOccured = true;
								firstChange = false;
							}

							// String != in C# compares by value, so text equal to the cached copy
							// is not rewritten even if it is a different string instance.
							if (User1 != _user1)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User1]=@User1";

								SqlHelper.AddWithValue(cmd, "@User1", SqlDbType.VarChar, USER1_SIZE, EvalSqlString(false,true,User1));
								changeOccured = true;
								firstChange = false;
							}

							if (User2 != _user2)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User2]=@User2";

								SqlHelper.AddWithValue(cmd, "@User2", SqlDbType.VarChar, USER2_SIZE, EvalSqlString(false,true,User2));
								changeOccured = true;
								firstChange = false;
							}

							if (User3 != _user3)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User3]=@User3";

								SqlHelper.AddWithValue(cmd, "@User3", SqlDbType.VarChar, USER3_SIZE, EvalSqlString(false,true,User3));
								changeOccured = true;
								firstChange = false;
							}

							if (User4 != _user4)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User4]=@User4";

								SqlHelper.AddWithValue(cmd, "@User4", SqlDbType.VarChar, USER4_SIZE, EvalSqlString(false,true,User4));
								changeOccured = true;
								firstChange = false;
							}

							if (User5 != _user5)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User5]=@User5";

								SqlHelper.AddWithValue(cmd, "@User5", SqlDbType.VarChar, USER5_SIZE, EvalSqlString(false,true,User5));
								changeOccured = true;
								firstChange = false;
							}

							if (User6 != _user6)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User6]=@User6";

								SqlHelper.AddWithValue(cmd, "@User6", SqlDbType.VarChar, USER6_SIZE, EvalSqlString(false,true,User6));
								changeOccured = true;
								firstChange = false;
							}

							if (User7 != _user7)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User7]=@User7";

								SqlHelper.AddWithValue(cmd, "@User7", SqlDbType.VarChar, USER7_SIZE, EvalSqlString(false,true,User7));
								changeOccured = true;
								firstChange = false;
							}

							if (User8 != _user8)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User8]=@User8";

								SqlHelper.AddWithValue(cmd, "@User8", SqlDbType.VarChar, USER8_SIZE, EvalSqlString(false,true,User8));
								changeOccured = true;
								firstChange = false;
							}

							if (User9 != _user9)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User9]=@User9";

								SqlHelper.AddWithValue(cmd, "@User9", SqlDbType.VarChar, USER9_SIZE, EvalSqlString(false,true,User9));
								changeOccured = true;
								firstChange = false;
							}

							if (User10 != _user10)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[User10]=@User10";

								SqlHelper.AddWithValue(cmd, "@User10", SqlDbType.VarChar, USER10_SIZE, EvalSqlString(false,true,User10));
								changeOccured = true;
								firstChange = false;
							}

							if (Value != _value)
							{
								cmd.CommandText += (firstChange ? "" : ",") + "[Value]=@Value";

								SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, EvalSqlString(true,true,Value));
								changeOccured = true;
								firstChange = false;
							}


							// WHERE
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// The WHERE clause is always appended, even when no column changed,
							// because the command runs only if changeOccured is true.
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// Optimistic check against the timestamp held by this object. A null
							// needs IS NULL, because "= NULL" never matches in SQL. If another
							// writer changed the row since it was loaded, the stored timestamp
							// differs and the update matches no row.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// With no changed columns, no SQL runs and no "Save" result is added,
							// but PostSave still runs.
							if (changeOccured)
							{
								// The second argument, 1, is the expected affected row count.
								SqlResponse sqlResult = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								resultList.AddResult("Save", sqlResult);

								if (!sqlResult.IsError)
								{
									// Reloading brings in audit values set by the database and
									// resets the cache. Refresh's return value is not checked
									// here.
									this.Refresh();
								}
							}

							PostSave(resultList, skipValidation);
						}
					}
					else
					{
						// Insert
						resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(resultList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							resultList.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!resultList.IsError)
						{
							// Only the editable columns are inserted; the database supplies SeqNum
							// as an identity, and the audit columns are not in the column list.
							cmd.CommandText = 
								"INSERT INTO [dbo].[Web_Data] ([Web_FrontEnd],[Web_Method],[User1],[User2],[User3],[User4],[User5],[User6],[User7],[User8],[User9],[User10],[Value]) VALUES (@Web_FrontEnd,@Web_Method,@User1,@User2,@User3,@User4,@User5,@User6,@User7,@User8,@User9,@User10,@Value)";
							
							SqlHelper.AddWithValue(cmd, "@Web_FrontEnd", Web_FrontEnd);
							SqlHelper.AddWithValue(cmd, "@Web_Method", Web_Method);
							SqlHelper.AddWithValue(cmd, "@User1", SqlDbType.VarChar, USER1_SIZE, EvalSqlString(false, true, User1));
							SqlHelper.AddWithValue(cmd, "@User2", SqlDbType.VarChar, USER2_SIZE, EvalSqlString(false, true, User2));
							SqlHelper.AddWithValue(cmd, "@User3", SqlDbType.VarChar, USER3_SIZE, EvalSqlString(false, true, User3));
							SqlHelper.AddWithValue(cmd, "@User4", SqlDbType.VarChar, USER4_SIZE, EvalSqlString(false, true, User4));
							SqlHelper.AddWithValue(cmd, "@User5", SqlDbType.VarChar, USER5_SIZE, EvalSqlString(false, true, User5));
							SqlHelper.AddWithValue(cmd, "@User6", SqlDbType.VarChar, USER6_SIZE, EvalSqlString(false, true, User6));
							SqlHelper.AddWithValue(cmd, "@User7", SqlDbType.VarChar, USER7_SIZE, EvalSqlString(false, true, User7));
							SqlHelper.AddWithValue(cmd, "@User8", SqlDbType.VarChar, USER8_SIZE, EvalSqlString(false, true, User8));
							SqlHelper.AddWithValue(cmd, "@User9", SqlDbType.VarChar, USER9_SIZE, EvalSqlString(false, true, User9));
							SqlHelper.AddWithValue(cmd, "@User10", SqlDbType.VarChar, USER10_SIZE, EvalSqlString(false, true, User10));
							SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, EvalSqlString(true, true, Value));

							SqlResponse sqlResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							resultList.AddResult("Save", sqlResult);

							if (!sqlResult.IsError)
							{
								// Taking the new identity makes ExistsInDatabase true and gives
								// Refresh the key it reloads by.
								SeqNum = sqlResult.Identity;
								this.Refresh();
							}

							PostSave(resultList, skipValidation);
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				if (resultList == null)
				{
					// Covers failures before the list was built, such as while getting the
					// command; the operation is chosen from the object's current state.
					resultList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				resultList.AddResult("Save", ex);
			}

			return resultList;
		}
		#endregion
		#region Refresh

		/// <summary>
		/// Reloads by the current SeqNum. Returns false when no row matches, for example for an
		/// unsaved or deleted object, and also on any logged exception. When no row is read, the
		/// object is left unchanged.
		/// </summary>
		public override bool Refresh()
		{
			bool ret = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = Web_Data.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader Rs = cmd.ExecuteReader())
					{
						if (Rs.Read())
						{
							Init(Rs);
							ret = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				ret = false;
			}

			return ret;
		}
		#endregion
		#region Get

		/// <summary>
		/// Returns null both when no row has this key and when the query fails, so callers cannot
		/// tell those cases apart.
		/// </summary>
		public static Web_Data Get(int SeqNum)
		{
			Web_Data ret = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = Web_Data.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader Rs = cmd.ExecuteReader())
					{
						if (Rs.Read())
						{
							ret = new Web_Data(Rs);
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				ret = null;
			}

			return ret;
		}

		/// <summary>
		/// Matches all given keys in one query through an IN clause built by AddSqlInClause.
		/// Results come in reader order, not input order, and keys with no row are simply absent.
		/// Any failure is logged and yields an empty list, so a failure looks the same as no
		/// matches.
		/// </summary>
		public static List<Web_Data> Get(List<int> SeqNum)
		{
			List<Web_Data> ret = new List<Web_Data>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = Web_Data.BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader Rs = cmd.ExecuteReader())
					{
						while (Rs.Read())
						{
							ret.Add(new Web_Data(Rs));
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				ret = new List<Web_Data>();
			}
			return ret;
		}

		#endregion

		#region Reset

		/// <summary>
		/// Resets the current class object all props back to the initial values.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved edits, including any change to SeqNum, by copying every cached
			// field back to its property.
			SeqNum = _seqNum;
			Web_FrontEnd = _web_FrontEnd;
			Web_Method = _web_Method;
			User1 = _user1;
			User2 = _user2;
			User3 = _user3;
			User4 = _user4;
			User5 = _user5;
			User6 = _user6;
			User7 = _user7;
			User8 = _user8;
			User9 = _user9;
			User10 = _user10;
			Value = _value;

			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion
		#region Delete

		/// <summary>
		/// Unlike Save, this runs no PreSave; validation runs unless skipped. PostDelete is called
		/// after the result is added, before the object is cleared, even when the SQL reported an
		/// error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var resultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						resultList.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!resultList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[Web_Data] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse sqlResult = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

						resultList.AddResult("Delete", sqlResult);

						PostDelete(resultList);

						// On success the key and audit values are cleared, so the object looks
						// new. The User and Value data are kept, so a later Save inserts them as a
						// fresh row.
						if (!sqlResult.IsError)
						{
							SeqNum = _seqNum = 0;


							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				resultList.AddResult("Delete", ex);
			}

			return resultList;
		}
		#endregion

		#region Object Overrides

		/// <summary>
		/// Returns the table name only, with no key, so every instance prints the same.
		/// </summary>
		public override string ToString()
		{
			return "Web_Data";
		}

		/// <summary>
		/// Equality uses SeqNum alone, so any two unsaved objects, both with key 0, compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is Web_Data && ((Web_Data)obj).SeqNum == this.SeqNum;
		}

		/// <summary>
		/// Kept consistent with Equals. Since Save and Delete change SeqNum, the hash also changes,
		/// so an object stored in a hash-based collection across those calls is found under a
		/// different bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		#endregion
	}
}
