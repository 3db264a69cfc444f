/*
 * Gives a read-only view of XCREW rows, loaded only through the static List query, plus static
 * helpers that list crew names, read a crew's SupSeqNum, and write a crew's username and password.
 * The properties have getters and no setters, so code cannot change a loaded crew through them.
 * Identity rests on CrewName: ToString, Equals and GetHashCode all use it. A Status byte of 0
 * means active, both for the Active property and for the activeOnly filters.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Core.Api.SchedulePro
{
	[JsonObject]
	public class XCrew
	{
		#region Private Members

		string _crewName;
		string _depotName;
		string _crewDescription;
		string _telephone1;
		string _telephone1Description;
		string _telephone2;
		string _telephone2Description;
		string _address1;
		string _address2;
		string _city;
		string _state;
		string _zip;
		/// <summary>
		/// The seven work-day flags come from WorkDays1 through WorkDays7, in Sunday-to-Saturday
		/// order.
		/// </summary>
		bool _availableWorkSun;
		bool _availableWorkMon;
		bool _availableWorkTue;
		bool _availableWorkWed;
		bool _availableWorkThur;
		bool _availableWorkFri;
		bool _availableWorkSat;
		int _providerSeqNum;
		int _supplierSeqNum;
		CrewSupplierProvider _supplier;
		string _crewNickName;
		string _zenlavoCrewName;
		/// <summary>
		/// True when the Status column is 0.
		/// </summary>
		bool _active;
		/// <summary>
		/// The key that SaveCrewPassword updates by.
		/// </summary>
		int _seqNum;

		#endregion

		#region Constructors

		/// <summary>
		/// Sets every string to empty, every flag to false, every number to 0 and Supplier to None.
		/// The reader constructor starts from these values.
		/// </summary>
		[JsonConstructor]
		private XCrew()
		{
			_crewName = "";
			_depotName = "";
			_crewDescription = "";
			_telephone1 = "";
			_telephone1Description = "";
			_telephone2 = "";
			_telephone2Description = "";
			_address1 = "";
			_address2 = "";
			_city = "";
			_state = "";
			_zip = "";
			_availableWorkSun = false;
			_availableWorkMon = false;
			_availableWorkTue = false;
			_availableWorkWed = false;
			_availableWorkThur = false;
			_availableWorkFri = false;
			_availableWorkSat = false;
			_providerSeqNum = 0;
			_supplierSeqNum = 0;
			_supplier = CrewSupplierProvider.None;
			_crewNickName = "";
			_zenlavoCrewName = "";
			_active = false;
			_seqNum = 0;
		}

		/// <summary>
		/// Maps one row of List's SELECT by position, from CrewName at 0 to SeqNum at 25, so the
		/// two column orders must stay in step. Text columns pass through
		/// Utilities.EvalStringIgnoreTab, and byte flags pass through ConvertType&lt;bool&gt; with
		/// false as the fallback.
		/// </summary>
		private XCrew(SqlDataReader rs) : this()
		{
			_crewName = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			_depotName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			_crewDescription = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			_telephone1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			_telephone1Description = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			_telephone2 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			_telephone2Description = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			_address1 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			_address2 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			_city = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			_state = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			_zip = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			_availableWorkSun = Utilities.ConvertType<bool>(rs.GetByte(12), false);
			_availableWorkMon = Utilities.ConvertType<bool>(rs.GetByte(13), false);
			_availableWorkTue = Utilities.ConvertType<bool>(rs.GetByte(14), false);
			_availableWorkWed = Utilities.ConvertType<bool>(rs.GetByte(15), false);
			_availableWorkThur = Utilities.ConvertType<bool>(rs.GetByte(16), false);
			_availableWorkFri = Utilities.ConvertType<bool>(rs.GetByte(17), false);
			_availableWorkSat = Utilities.ConvertType<bool>(rs.GetByte(18), false);
			_providerSeqNum = rs.GetInt32(19);
			_supplierSeqNum = rs.GetInt32(20);
			// The byte is cast straight to the enum, so a number with no named member is kept as
			// that number rather than rejected.
			_supplier = (CrewSupplierProvider) System.Convert.ToInt32(rs.GetByte(21));
			_crewNickName = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			_zenlavoCrewName = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			// Status 0 counts as active, the same value the activeOnly filters select. Any other
			// value, for example 1, gives false.
			_active = (rs.GetByte(24)==0);
			_seqNum = rs.GetInt32(25);
		}

		#endregion

		#region Public Properties

		[JsonProperty]
		public string CrewName { get { return _crewName; } }

		[JsonProperty]
		public string DepotName { get { return _depotName; } }

		[JsonProperty]
		public string CrewDescription { get { return _crewDescription; } }

		[JsonProperty]
		public string Telephone1 { get { return _telephone1; } }

		[JsonProperty]
		public string Telephone1Description { get { return _telephone1Description; } }

		[JsonProperty]
		public string Telephone2 { get { return _telephone2; } }

		[JsonProperty]
		public string Telephone2Description { get { return _telephone2Description; } }

		[JsonProperty]
		public string Address1 { get { return _address1; } }

		[JsonProperty]
		public string Address2 { get { return _address2; } }

		[JsonProperty]
		public string City { get { return _city; } }

		[JsonProperty]
		public string State { get { return _state; } }

		[JsonProperty]
		public string Zip { get { return _zip; } }

		[JsonProperty]
		public bool AvailableWorkSun { get { return _availableWorkSun; } }

		[JsonProperty]
		public bool AvailableWorkMon { get { return _availableWorkMon; } }

		[JsonProperty]
		public bool AvailableWorkTue { get { return _availableWorkTue; } }

		[JsonProperty]
		public bool AvailableWorkWed { get { return _availableWorkWed; } }

		[JsonProperty]
		public bool AvailableWorkThur { get { return _availableWorkThur; } }

		[JsonProperty]
		public bool AvailableWorkFri { get { return _availableWorkFri; } }

		[JsonProperty]
		public bool AvailableWorkSat { get { return _availableWorkSat; } }

		[JsonProperty]
		public int ProviderSeqNum { get { return _providerSeqNum; } }

		[JsonProperty]
		public int SupplierSeqNum { get { return _supplierSeqNum; } }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), CrewSupplierProvider.None)]
		public CrewSupplierProvider Supplier { get { return _supplier; } }

		[JsonProperty]
		public string CrewNickName { get { return _crewNickName; } }

		[JsonProperty]
		public string ZenlavoCrewName { get { return _zenlavoCrewName; } }

		[JsonProperty]
		public bool Active { get { return _active; } }

		[JsonProperty]
		public int SeqNum { get { return _seqNum; } }

		#endregion

		#region Overriden Methods

		public override string ToString()
		{
			return _crewName;
		}

		/// <summary>
		/// Compares CrewName with ordinal, case-sensitive string equality, so names that differ
		/// only by case are different crews. GetHashCode uses the same field, which keeps the two
		/// consistent.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj != null && obj is XCrew) return (((XCrew) obj).CrewName == _crewName);
			return false;
		}

		public override int GetHashCode()
		{
			return _crewName.GetHashCode();
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Has no try/catch, so connection or query errors reach the caller. GetSupplierSeqNum and
		/// SaveCrewPassword, by contrast, turn errors into 0 or false.
		/// </summary>
		public static List<XCrew> List(bool activeOnly)
		{
			List<XCrew> xcrewList = new List<XCrew>();

			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT [CrewName],[DepotName],[CrewDescription],[Telephone1],[Telephone1Descrip],[Telephone2],[Telephone2Descrip],[Address1],[Address2],[City],[State],[Zip],[WorkDays1],[WorkDays2],[WorkDays3],[WorkDays4],[WorkDays5],[WorkDays6],[WorkDays7],[PerSeqNum],[SupSeqNum],[Supplier],[CrewNickname],[ZENLAVOCrewName],[Status],[SeqNum] FROM [dbo].[XCREW] WITH(NOLOCK) ";
				// Each fragment ends in a space so the pieces join cleanly. With activeOnly set,
				// the text ends in "WITH(NOLOCK) WHERE [status]=0 ORDER BY [CrewName] ASC".
				if (activeOnly) cmd.CommandText += "WHERE [status]=0 ";
				cmd.CommandText += "ORDER BY [CrewName] ASC";

				using (var rs = cmd.ExecuteReader())
					while (rs.Read()) xcrewList.Add(new XCrew(rs));
			}

			return xcrewList;
		}

		public static List<string> ListCrewnames(bool activeOnly)
		{
			List<string> crewnamesList = new List<string>();

			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT [CrewName] FROM [dbo].[XCREW] WITH(NOLOCK) ";
				if (activeOnly) cmd.CommandText += "WHERE [status]=0 ";
				cmd.CommandText += "ORDER BY [CrewName] ASC";

				// Names are returned as stored, without the EvalStringIgnoreTab pass that List
				// applies to CrewName.
				using (var rs = cmd.ExecuteReader())
					while (rs.Read()) crewnamesList.Add(rs.GetString(0));
			}

			return crewnamesList;
		}

		/// <summary>
		/// Reads the SupSeqNum column for the named crew. A blank name, no matching crew and any
		/// error all give 0.
		/// </summary>
		public static int GetSupplierSeqNum(string crewname)
		{
			int rval = 0;

			try
			{
				if (!string.IsNullOrWhiteSpace(crewname))
				{
					using (var cmd = DbLogon.SqlCommand)
					{
						cmd.CommandText = "SELECT [SupSeqNum] FROM [dbo].[XCREW] WHERE [CrewName]=@CrewName;";
						SqlHelper.AddWithValue(cmd, "@CrewName", crewname);
						rval = SqlHelper.ExecuteScalar<int>(cmd, 0);
					}
				}
			}
			catch (System.Exception)
			{
				rval = 0;
			}

			return rval;
		}

		/// <summary>
		/// Updates the crew row whose SeqNum matches, always writing Username and writing Password
		/// only when one is given. The password is sent as a parameter and hashed inside the
		/// database by dbo.CreateHash, so the stored value is that function's output. Returns
		/// ExecuteUpdate's result, or false on any exception.
		/// </summary>
		public static bool SaveCrewPassword(int seqnum, string username, string password)
		{
			bool rval = false;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "UPDATE [dbo].[XCREW] SET [Username]=@Username";
					// An empty password leaves the stored Password untouched, so a caller can
					// change only the username.
					if (password.Length > 0)
					{
						cmd.CommandText += ",[Password]=dbo.CreateHash(@Password)";
						cmd.Parameters.AddWithValue("@Password", password);
					}
					cmd.CommandText += " WHERE [SeqNum]=@SeqNum";
					cmd.Parameters.AddWithValue("@Username", username);
					cmd.Parameters.AddWithValue("@SeqNum", seqnum);

					rval = SqlHelper.ExecuteUpdate(cmd);
				}
			}
			catch (System.Exception)
			{
				rval = false;
			}

			return rval;
		}

		#endregion
	}
}
