/*
 * Holds one row of the PersonnelState table as an object and reads, saves and deletes such rows.
 * Each column has a public property with the current value and a private underscore field with the
 * value as last loaded or written; constructors and Init set both, while Merge and ordinary
 * setters change only the property. Save compares the two to build an UPDATE that sets only the
 * changed columns, guarded by SeqNum and the stored LastChangedDateTime, or runs an INSERT when
 * SeqNum is 0. After a successful write it calls Refresh, which rereads the row through Init so
 * that both copies match again. ResetFromCached copies the fields back onto the properties.
 */
using Zenlavo.Model.Types;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Validation;
using NLog;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System.Text;
using Zenlavo.Database;
using System;
using Zenlavo.Model.Find;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Summary description for PersonnelState.
	/// </summary>
	public class PersonnelState : AbstractModel, IPersonnelState
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(PersonnelState).FullName);

		/// <summary>
		/// Used as the friendly name; the SQL strings in this class spell the table name out
		/// themselves.
		/// </summary>
		public static readonly string TABLE = "PersonnelState";

		#region COLUMN NAMES
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PerSeqNum = "PerSeqNum";
		public static readonly string CN_State_Subst = "State_Subst";
		public static readonly string CN_Act = "Act";
		public static readonly string CN_Depend = "Depend";
		public static readonly string CN_Rate = "Rate";
		public static readonly string CN_Method = "Method";
		public static readonly string CN_HireDate = "HireDate";
		public static readonly string CN_Exempt = "Exempt";
		public static readonly string CN_Sub = "Sub";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_Allowances = "Allowances";

		#endregion // end of COLUMN NAMES

		#region FIELD SIZES

		public static readonly int HIREDATE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion // end of FIELD SIZES

		/// <summary>
		/// The column order here fixes the ordinals that Init reads, 0 for SeqNum through 14 for
		/// Allowances, so adding or moving a column means changing Init to match. The trailing
		/// space lets callers append a WHERE clause directly. The NOLOCK hint lets these reads run
		/// without taking shared locks.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [PersonnelState].[SeqNum],[PersonnelState].[PerSeqNum],[PersonnelState].[State_Subst],[PersonnelState].[Act],[PersonnelState].[Depend],[PersonnelState].[Rate],[PersonnelState].[Method],[PersonnelState].[HireDate],[PersonnelState].[Exempt],[PersonnelState].[Sub],[PersonnelState].[InsertedBy],[PersonnelState].[InsertedDateTime],[PersonnelState].[LastChangedBy],[PersonnelState].[LastChangedDateTime],[PersonnelState].[Allowances] FROM [dbo].[PersonnelState] WITH(NOLOCK) ";

		#region FIELDS

		/// <summary>
		/// Snapshot of the row as last loaded or written. Save compares each property with its
		/// field here to decide which columns to update, and ResetFromCached restores from it.
		/// </summary>
		private int _seqNum;
		private int _perSeqNum;
		private string _state_Subst;
		private int _act;
		private int _depend;
		private double _rate;
		private byte _method;
		private Date _hireDate;
		private byte _exempt;
		private byte _sub;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
        private int _allowances;

		#endregion // End of Field Decalartion

        /// <summary>
        /// Reads and writes go straight through Exempt, so a change made here is picked up by
        /// Save's comparison on Exempt.
        /// </summary>
        public Model.Flags.PayrollExemptions ExemptionsEnum
        {
            get
            {
                return (Flags.PayrollExemptions)Exempt;
            }
            set
            {
                Exempt = (byte)value;
            }
        }

		/// <summary>
		/// Returns the data validator used to validate this instance.
		/// </summary>
		/// <returns>An IDataValidator instance.</returns>
		/// <seealso cref="IDataValidator"/>
		public override IDataValidator GetDataValidator() 
		{
			// A new validator bound to this instance is built on every call, so it sees the
			// property values current at that moment.
			return new PersonnelStateValidator(this);
		}

		/// <summary>
		/// Returns every row for one personnel sequence number: an empty list when there are none,
		/// and null when the query throws, after logging. Callers must handle the null.
		/// </summary>
		public static List<PersonnelState> GetByPersonnelSeqNum(int personnelSeqNum)
		{
			List<PersonnelState> personnelStateList = new List<PersonnelState>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [PerSeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", personnelSeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							personnelStateList.Add(new PersonnelState(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				personnelStateList = null;
			}

			return personnelStateList;
		}

		/// <summary>
		/// Returns false when another stored row for the same PerSeqNum has the same first two
		/// characters of State_Subst; for example "OH1" against a stored "OH2" with a different
		/// SeqNum gives false. Any exception also yields false, so a failure counts as not unique.
		/// </summary>
		internal bool IsUniqueStateWithholding()
		{
			bool return_value = true;
            
			try
			{
				// Throws when State_Subst is shorter than two characters. A null list from
				// GetByPersonnelSeqNum would make the loop throw as well; the catch turns either
				// case into false.
				string stateInitials = this.State_Subst.Substring(0, 2);
				List<PersonnelState> psList = GetByPersonnelSeqNum(this.PerSeqNum);
				foreach (PersonnelState ps in psList)
				{
					// Rows whose State_Subst has fewer than two characters are skipped. The
					// SeqNum test keeps the record from matching its own stored row.
					if (ps.State_Subst.Length >= 2)
						if ( (ps.State_Subst.Substring(0,2) == stateInitials) && (ps.SeqNum != this.SeqNum) )
						{
							return_value = false;
							break;
						}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				return_value = false;
			}

			return return_value;
		}
    
		/// <summary>
		/// Gives an empty list for a null find object. Otherwise it passes on
		/// GetByPersonnelSeqNum's result, which is null on a query failure.
		/// </summary>
		public static List<PersonnelState> List(Zenlavo.Model.Find.StateTaxRateFind stateTaxRateFind)
		{
			List<PersonnelState> personnelStateList = new List<PersonnelState>();

			if (stateTaxRateFind != null)
			{
				personnelStateList = GetByPersonnelSeqNum(stateTaxRateFind.Seqnum);
			}

			return personnelStateList;
		}

		/// <summary>
		/// Sets each property and its snapshot field to the same default, with strings set to ""
		/// rather than null. Because they match, Save finds no changed columns until a property is
		/// set.
		/// </summary>
		public PersonnelState()
		{
			SeqNum = _seqNum = default(int);
			PerSeqNum = _perSeqNum = default(int);
			State_Subst = _state_Subst = "";
			Act = _act = default(int);
			Depend = _depend = default(int);
			Rate = _rate = default(double);
			Method = _method = default(byte);
			HireDate = _hireDate = default(Date);
			Exempt = _exempt = default(byte);
			Sub = _sub = default(byte);
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = default(DateTime?);
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
			Allowances = _allowances = default(int);

			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true, SeqNum stays 0, so the copy counts as new and Save
		/// inserts it as another row. The audit values are copied, but the INSERT does not write
		/// them. When the source is null, the result is the default instance and AddOnInit(false)
		/// is not called.
		/// </summary>
		public PersonnelState(PersonnelState personnelstate, Boolean clearPrimaryKey = true) : this()
		{
			if (personnelstate != null)
			{
				if(!clearPrimaryKey)
				{
					SeqNum = _seqNum = personnelstate.SeqNum;
				}
				PerSeqNum = _perSeqNum = personnelstate.PerSeqNum;
				State_Subst = _state_Subst = personnelstate.State_Subst;
				Act = _act = personnelstate.Act;
				Depend = _depend = personnelstate.Depend;
				Rate = _rate = personnelstate.Rate;
				Method = _method = personnelstate.Method;
				HireDate = _hireDate = personnelstate.HireDate;
				Exempt = _exempt = personnelstate.Exempt;
				Sub = _sub = personnelstate.Sub;
				InsertedBy = _insertedBy = personnelstate.InsertedBy;
				InsertedDateTime = _insertedDateTime = personnelstate.InsertedDateTime;
				LastChangedBy = _lastChangedBy = personnelstate.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = personnelstate.LastChangedDateTime;
				Allowances = _allowances = personnelstate.Allowances;

                AddOnInit(false);
            }
		}

		/// <summary>
		/// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
		/// </summary>
		internal PersonnelState(SqlDataReader rs) : this()
		{
			Init(rs);

			AddOnInit(false);
		}

		#region INIT

		/// <summary>
		/// Sets both the property and the snapshot field from the current reader row, so after
		/// loading or Refresh, Save sees no pending changes. HireDate is stored as a string and
		/// parsed through Date.DateFromString.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			PerSeqNum = _perSeqNum = rs.GetInt32(1);
			State_Subst = _state_Subst = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Act = _act = rs.GetInt32(3);
			Depend = _depend = rs.GetInt32(4);
			Rate = _rate = rs.GetDouble(5);
			Method = _method = rs.GetByte(6);
			HireDate = _hireDate = Date.DateFromString(rs.GetString(7));
			Exempt = _exempt = rs.GetByte(8);
			Sub = _sub = rs.GetByte(9);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
			Allowances = _allowances = rs.GetInt32(14);
		}

		#endregion // end of INIT

		#region MERGE

		/// <summary>
		/// Copies every value except SeqNum onto the properties only and leaves the snapshot alone,
		/// so a following Save updates exactly the columns that differ from what was loaded. The
		/// audit properties are copied too, but the UPDATE never writes them. AddOnInit(false) runs
		/// even when the argument is null.
		/// </summary>
		public void Merge(PersonnelState personnelstate)
		{
			if (personnelstate != null)
			{
				PerSeqNum = personnelstate.PerSeqNum;
				State_Subst = personnelstate.State_Subst;
				Act = personnelstate.Act;
				Depend = personnelstate.Depend;
				Rate = personnelstate.Rate;
				Method = personnelstate.Method;
				HireDate = personnelstate.HireDate;
				Exempt = personnelstate.Exempt;
				Sub = personnelstate.Sub;
				InsertedBy = personnelstate.InsertedBy;
				InsertedDateTime = personnelstate.InsertedDateTime;
				LastChangedBy = personnelstate.LastChangedBy;
				LastChangedDateTime = personnelstate.LastChangedDateTime;
				Allowances = personnelstate.Allowances;
			}
			
			AddOnInit(false);
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// 0 marks a record that is not yet in the table; the insert path assigns the identity
		/// returned by the database.
		/// </summary>
		public int SeqNum { get; internal set; }

		public int PerSeqNum { get; set; }

		public string State_Subst { get; set; }

		public int Act { get; set; }

		public int Depend { get; set; }

		public double Rate { get; set; }

		public byte Method { get; set; }

		public Date HireDate { get; set; }

		public byte Exempt { get; set; }

		public byte Sub { get; set; }

		/// <summary>
		/// Save never writes the audit columns; their values only come from reading the table.
		/// </summary>
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		public int Allowances { get; set; }

		#endregion // end of PROPERTIES

		#region PUBLIC METHODS

		/// <summary>
		/// Does this instance exists in the database.
		/// </summary>
		/// <value>True or false</value>
		public override bool ExistsInDatabase
		{
			// Decided only by SeqNum being non-zero; no query is run.
			get { return SeqNum != 0; }
		}

		/// <summary>
		/// Signals if this instance is an insert or update upon save. If SeqNum  = 0, then it is determined to be an insert.
		/// </summary>
		/// <value>True or false</value>
		public override bool IsInsert
		{	
			get { return !ExistsInDatabase; }
		}


		/// <summary>
		/// Returns the default friendly identity
		/// </summary>
		/// <value>The identity in the form of a String</value>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Returns the default friendly name
		/// </summary>
		/// <value>The name in the form of a String</value>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// Saves this instance to the database. If it exists the data will be updated else
		/// it will inserted.
		/// </summary>
		/// <param name="skipValidation">boolean flag signalling if validation should be skipped before save</param>
		/// <returns>An OperationResponseList instance</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// The response is created only after the command is obtained, which is why the catch
			// below may have to create it.
			OperationResponseList response = null;
			IDataValidator validator = null;
			
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!response.IsError)
						{
							// noChange decides whether a comma goes before the next assignment;
							// willExecute records that at least one SET clause was added.
							bool noChange = true;
							bool willExecute = false;

							cmd.CommandText = "UPDATE [dbo].[PersonnelState] SET ";

							// Each block compares the property with its snapshot. If only Rate and
							// Allowances changed, the text becomes "UPDATE [dbo].[PersonnelState]
							// SET [Rate]=@Rate,[Allowances]=@Allowances WHERE [SeqNum]=@SeqNum AND
							// ..." with only those parameters added.
							if(PerSeqNum != _perSeqNum)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[PerSeqNum]=@PerSeqNum";
								SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);
								willExecute = true;
								noChange = false;
							}
							if(State_Subst != _state_Subst)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[State_Subst]=@State_Subst";
								// State_Subst goes out as a Char parameter of size 3 on both the
								// update and the insert paths.
								SqlHelper.AddWithValue(cmd, "@State_Subst", SqlDbType.Char, 3, EvalSqlString(false, true, State_Subst));
								willExecute = true;
								noChange = false;
							}
							if(Act != _act)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[Act]=@Act";
								SqlHelper.AddWithValue(cmd, "@Act", Act);
								willExecute = true;
								noChange = false;
							}
							if(Depend != _depend)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[Depend]=@Depend";
								SqlHelper.AddWithValue(cmd, "@Depend", Depend);
								willExecute = true;
								noChange = false;
							}
							if(Rate != _rate)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[Rate]=@Rate";
								SqlHelper.AddWithValue(cmd, "@Rate", Rate);
								willExecute = true;
								noChange = false;
							}
							if(Method != _method)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[Method]=@Method";
								SqlHelper.AddWithValue(cmd, "@Method", Method);
								willExecute = true;
								noChange = false;
							}
							if(HireDate != _hireDate)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[HireDate]=@HireDate";
								SqlHelper.AddWithValue(cmd, "@HireDate", HireDate);
								willExecute = true;
								noChange = false;
							}
							if(Exempt != _exempt)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[Exempt]=@Exempt";
								SqlHelper.AddWithValue(cmd, "@Exempt", Exempt);
								willExecute = true;
								noChange = false;
							}
							if(Sub != _sub)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[Sub]=@Sub";
								SqlHelper.AddWithValue(cmd, "@Sub", Sub);
								willExecute = true;
								noChange = false;
							}
							if(Allowances != _allowances)
							{
								cmd.CommandText += (noChange ? "" : ",") + "[Allowances]=@Allowances";
								SqlHelper.AddWithValue(cmd, "@Allowances", Allowances);
								willExecute = true;
								noChange = false;
							}

							// The WHERE clause also matches LastChangedDateTime as last loaded, so
							// an update against a row changed since it was read matches no row.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							
							// A separate IS NULL branch is needed because comparing with "= NULL"
							// never matches in SQL.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							
							// When nothing changed, no SQL runs, no "Save" result is added and no
							// Refresh is done; PostSave still runs.
							if (willExecute)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", sqlResponse);
								if(!sqlResponse.IsError)
								{
									// Rereads the row so the snapshot and LastChangedDateTime
									// match the stored values before the next Save.
									Refresh();
								}
							}
							PostSave(response, skipValidation);
						}
					}
					else
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!response.IsError)
						{
							// SeqNum and the four audit columns are left out of the INSERT.
							cmd.CommandText = "INSERT INTO [dbo].[PersonnelState] ([PerSeqNum],[State_Subst],[Act],[Depend],[Rate],[Method],[HireDate],[Exempt],[Sub],[Allowances]) VALUES (@PerSeqNum,@State_Subst,@Act,@Depend,@Rate,@Method,@HireDate,@Exempt,@Sub,@Allowances)";
							SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);
							SqlHelper.AddWithValue(cmd, "@State_Subst", SqlDbType.Char, 3, EvalSqlString(false, true, State_Subst));
							SqlHelper.AddWithValue(cmd, "@Act", Act);
							SqlHelper.AddWithValue(cmd, "@Depend", Depend);
							SqlHelper.AddWithValue(cmd, "@Rate", Rate);
							SqlHelper.AddWithValue(cmd, "@Method", Method);
							SqlHelper.AddWithValue(cmd, "@HireDate", HireDate);
							SqlHelper.AddWithValue(cmd, "@Exempt", Exempt);
							SqlHelper.AddWithValue(cmd, "@Sub", Sub);
							SqlHelper.AddWithValue(cmd, "@Allowances", Allowances);
							
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlResponse);
							if(!sqlResponse.IsError)
							{
								// SeqNum must be set before Refresh, since Refresh looks the row
								// up by SeqNum.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If an exception happens while creating the command, a list is created here to
				// carry it.
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}
			
			return response;
		}

		/// <summary>
		/// Refreshes this instance with values stored in the database.
		/// </summary>
		/// <returns></returns>
		public override bool Refresh()
		{
			// Returns false and leaves the values alone when no row has this SeqNum, for example
			// on an unsaved or deleted instance; an exception is logged and also gives false.
			bool found = false;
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
							found = true;
						}
					}
				}
				}
			catch (Exception e)
			{
				LOG.Error(e);
				found = false;
			}

			return found;
		}

		/// <summary>
		/// Gets a PersonnelState instance from the database.
		/// </summary>
		/// <param name="SeqNum">Seqnum value used to get PersonnelState.</param>
		/// <returns>A PersonnelState or a null value.</returns>
		public static PersonnelState Get(int SeqNum)
		{
			// Null means either no row with this SeqNum or a failed query; the two cases are not
			// told apart.
			PersonnelState result = null;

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
							result = new PersonnelState(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				result = null;
			}

			return result;
		}

		/// <summary>
		/// Gets a list of PersonnelState instances from the database.
		/// </summary>
		/// <param name="SeqNum">List of Seqnum values to search with.</param>
		/// <returns>A PersonnelState List or an empty list.</returns>
		public static List<PersonnelState> Get(List<int> SeqNum)
		{
			// The IN clause over the given SeqNum values is added by SqlHelper.AddSqlInClause. A
			// failed query returns an empty list, just as a search with no matches does.
			List<PersonnelState> result = new List<PersonnelState>();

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
							result.Add(new PersonnelState(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				result = new List<PersonnelState>();
			}

			return result;
		}

		/// <summary>
		/// Discards unsaved edits, including a changed SeqNum, by copying the snapshot fields back
		/// onto the properties. Nothing is read from the database.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			PerSeqNum = _perSeqNum;
			State_Subst = _state_Subst;
			Act = _act;
			Depend = _depend;
			Rate = _rate;
			Method = _method;
			HireDate = _hireDate;
			Exempt = _exempt;
			Sub = _sub;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			Allowances = _allowances;
		}

		/// <summary>
		/// Deletes this instance.
		/// </summary>
		/// <param name="skipValidation">Boolean flag used to signal if validation should be skipped.</param>
		/// <returns>An OperationResponseList.</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Validation runs only when skipValidation is false; the DELETE targets the current
			// SeqNum and does not check ExistsInDatabase first.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[PersonnelState] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlResponse);
						// PostDelete runs whether or not the delete reported an error.
						PostDelete(response);
						if(!sqlResponse.IsError)
						{
							// After a successful delete, SeqNum goes back to 0 and the audit
							// values are cleared, so the instance counts as new and a later Save
							// would insert its remaining values as a new row.
							SeqNum = _seqNum = default(int);

							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = default(DateTime?);
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				response.AddResult("Delete", e);
			}

			return response;
		}

		public override string ToString()
		{
			return "PersonnelState";
		}

		/// <summary>
		/// Equality rests on SeqNum alone, so any two unsaved instances, both with SeqNum 0, are
		/// equal whatever their other values.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null 
				&& obj is PersonnelState 
				&& ((PersonnelState) obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Matches Equals, but the hash changes when an insert assigns SeqNum, so an unsaved
		/// instance should not be kept in a hash-based collection across Save.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		#endregion // end of PUBLIC METHODS
    }
}
