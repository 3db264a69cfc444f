/*
 * Represents one API login row from Api_Login, together with its per-application settings, legacy
 * parameters and license activation rows in Api_Application. The static lookups run a SELECT and
 * hand each row to the reader constructor, which expects the columns in this order: SeqNum, Email,
 * coalesced Password, Salesman, WindowsUsername. The PosEqu passed to a lookup decides which
 * settings dictionary Settings and GetSetting read. Every database method catches its exceptions
 * and reports failure as false, null or an empty list. CreateSiteUser inserts the login, adds an
 * inactive application row per supported application, then reloads the user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using Zenlavo.Settings.Legacy;
using Zenlavo.Core.Api.Settings;
using Zenlavo.JsonModel.Legacy;

namespace Zenlavo.Core.Api.Rest
{
	[JsonObject]
	public class SiteUser
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(SiteUser).FullName);

		private int _seqNum;
		private PosEqu _posEqu;
		private string _email;
		private Boolean _passwordSet;
		private string _salesman;
		private string _windowsUsername;
		/// <summary>
		/// Holds settings keyed first by application PosEqu and then by setting name; Settings and
		/// GetSetting read only the entry for _posEqu.
		/// </summary>
		private Dictionary<PosEqu, Dictionary<String, AbstractSetting>> _settings;
		private LegacyUserParameters _parameters;
		private Boolean _hasSeatAssigned;

		#region Constructors

		[JsonConstructor]
		private SiteUser()
		{			
			_seqNum = 0;
			_posEqu = PosEqu.Zero;
			_email = "";
			_passwordSet = false;
			_salesman = "";
			_windowsUsername = "";
			_settings = new Dictionary<PosEqu, Dictionary<string, AbstractSetting>>();
			_settings.Add(PosEqu.Zero, new Dictionary<string, AbstractSetting>());
			// Seeds an empty dictionary for Zero and for each supported application, so lookups by
			// those keys find an entry even before any settings are loaded.
			foreach (SupportedApplication application in SupportedApplication.GetSupportedApplications()) //initialize 
			{				
				_settings.Add(application.PosEqu, new Dictionary<String, AbstractSetting>());
			}
			// Loaded for an empty username so that _parameters is never null before a row supplies
			// the real Windows username.
			_parameters = LegacyUserParameters.Get("");
			_hasSeatAssigned = false;
		}

		private SiteUser(SqlDataReader rs, PosEqu posEqu)
			: this()
		{
			// The column ordinals must match the SELECT lists below. Column 2 is COALESCEd to an
			// empty string, so a password counts as set only when the stored value is non-empty.
			_seqNum = rs.GetInt32(0);
			_posEqu = posEqu;
			_email = rs.GetString(1);
			_passwordSet = rs.GetString(2).Length > 0;
			_salesman = rs.GetString(3);
			_windowsUsername = rs.GetString(4);
			foreach (SupportedApplication application in SupportedApplication.GetSupportedApplications()) //initalize
			{
				// Replaces the seeded dictionary for each supported application with the settings
				// stored for this user's SeqNum. The Zero entry is not reloaded here.
				_settings[application.PosEqu] = AbstractSetting.GetSettings(application.PosEqu, false, _seqNum);
			}			
			_parameters = LegacyUserParameters.Get(_windowsUsername);
			// The seat flag reflects only the InstallerTimeTrackerLicense application. A null
			// application from Get leads to false.
			_hasSeatAssigned = HasLicenseAssigned(SupportedApplication.Get(PosEqu.InstallerTimeTrackerLicense));
		}
		#endregion

		/// <summary>
		/// User ID
		/// </summary>
		[JsonProperty]
		public int SeqNum
		{
			get { return _seqNum; }
		}

		/// <summary>
		/// The Interface that this API user is associated with
		/// </summary>
		[JsonIgnore]
		[System.Web.Script.Serialization.ScriptIgnore]
		public PosEqu PosEqu
		{
			get { return _posEqu; }
		}

		/// <summary>
		/// The API username
		/// </summary>
		[JsonProperty]
		public string Email
		{
			get { return _email; }
		}

		/// <summary>
		/// Whether the user has a Password Set
		/// </summary>
		[JsonIgnore]
		[System.Web.Script.Serialization.ScriptIgnore]
		public Boolean PasswordSet
		{
			get { return _passwordSet; }
		}

		/// <summary>
		/// The Salesman code associated with the user account. This is used as a default when creating orders.
		/// </summary>
		[JsonProperty]
		public string Salesman
		{
			get { return _salesman; }
		}

		/// <summary>
		/// The Windows Username associated with the account
		/// </summary>
		[JsonProperty]
		public string WindowsUsername
		{
			get { return _windowsUsername; }
		}

		[JsonIgnore]
		[System.Web.Script.Serialization.ScriptIgnore]
		public Dictionary<PosEqu, Dictionary<String, AbstractSetting>> SettingsList
		{
			get { return _settings; }
			internal set { _settings = value; }
		}

		[JsonProperty]
		public Dictionary<String, AbstractSetting> Settings
		{
			// Indexes by _posEqu, so it throws KeyNotFoundException when _posEqu has no entry in
			// the dictionary.
			get { return _settings[_posEqu]; }
		}

		[JsonProperty]
		public LegacyUserParameters Parameters
		{
			get { return _parameters; }
		}

		[JsonProperty]
		public int DefaultStore
		{
			get { return _parameters.DefaultStore; }
		}

		[JsonProperty]
		public Boolean HasSeatAssigned
		{
			get { return _hasSeatAssigned; }
		}


		/// <summary>
		/// True only when the key exists and its dictionary holds at least one setting.
		/// </summary>
		public bool HasSettings(PosEqu posEqu)
		{
			if (_settings.ContainsKey(posEqu))
			{
				if (_settings[posEqu].Count > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A missing name, a missing PosEqu entry or a failed conversion all give defaultValue. For
		/// example, GetSetting("X", 5) with no "X" setting throws KeyNotFoundException, the catch
		/// takes it, and the result is 5.
		/// </summary>
		public T GetSetting<T>(String name, T defaultValue)
		{
			T value = defaultValue;
			try
			{
				value = Utilities.ConvertType<T>(_settings[_posEqu][name].Value, defaultValue);
			}
			catch (Exception)
			{ //SKIP
				value = defaultValue;
			}
			return value;
		}

		/// <summary>
		/// Returns false for a null application or any error; otherwise it checks by the
		/// application's licensing name and PosEqu.
		/// </summary>
		public Boolean HasLicenseAssigned(SupportedApplication application)
		{
			Boolean assigned = false;
			try
			{
				if (application != null)
				{
					assigned = HasLicenseAssigned(application.LicensingName, application.PosEqu);
				}
			}
			catch (Exception)
			{ //SKIP
				assigned = false;
			}
			return assigned;
		}

		/// <summary>
		/// Active is COALESCEd to FALSE for a null column, and false is the fallback given to
		/// ExecuteScalar. Any exception also gives false.
		/// </summary>
		public Boolean HasLicenseAssigned(String licensingName, PosEqu posEqu)
		{
			Boolean assigned = false;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "SELECT COALESCE([Active],'FALSE') AS [Active] FROM [dbo].[Api_Application] WITH(NOLOCK) WHERE [ApiLogin]=@ApiLogin AND [Name]=@Name AND [PosEqu]=@PosEqu";
					command.Parameters.AddWithValue("@ApiLogin", _seqNum);
					command.Parameters.AddWithValue("@Name", licensingName);
					command.Parameters.AddWithValue("@PosEqu", posEqu);
					assigned = SqlHelper.ExecuteScalar<Boolean>(command, false);
				}
			}
			catch (Exception)
			{
				assigned = false;
			}
			return assigned;
		}

		public Boolean SetLicenseAssigned(SupportedApplication application, Boolean assigned)
		{
			Boolean success = false;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "SELECT [SeqNum] FROM [dbo].[Api_Application] WITH(NOLOCK) WHERE [ApiLogin]=@ApiLogin AND [Name]=@Name AND [PosEqu]=@PosEqu";
					command.Parameters.AddWithValue("@ApiLogin", _seqNum);
					command.Parameters.AddWithValue("@Name", application.LicensingName);
					command.Parameters.AddWithValue("@PosEqu", application.PosEqu);
					int seqNum = SqlHelper.ExecuteScalar<int>(command, 0);
					if (seqNum <= 0)
					{
						command.CommandText = "INSERT INTO [dbo].[Api_Application] ([ApiLogin],[Name],[PosEqu],[Active]) VALUES (@ApiLogin,@Name,@PosEqu,@Active)";
						command.Parameters.AddWithValue("@Active", assigned);
						success = SqlHelper.ExecuteInsert(command);
					}
					else
					{
						command.CommandText = "UPDATE [dbo].[Api_Application] SET [Active]=@Active WHERE [ApiLogin]=@ApiLogin AND [Name]=@Name AND [PosEqu]=@PosEqu";
						command.Parameters.AddWithValue("@Active", assigned);
						success = SqlHelper.ExecuteUpdate(command);
					}
				}
			}
			catch (Exception)
			{
				success = false;
			}
			return success;
		}





		/// <summary>
		/// Saves the SiteUser to the database
		/// </summary>
		/// <returns>True if it saves successfully</returns>
		public Boolean Save(String email, String salesman, String windowsUsername, String password)
		{
			Boolean success = false;
			Boolean emailUpdated = false;
			Boolean salesmanUpdated = false;
			Boolean windowsUsernameUpdated = false;
			Boolean passwordUpdated = false;

			try
			{
				// Nothing is written when SeqNum is 0 or less, for example on an unsaved instance,
				// and Save returns false.
				if (_seqNum > 0)
				{
					using (SqlCommand command = DbLogon.SqlCommand)
					{
						// Each non-empty argument appends its column and a trailing comma, and the
						// last comma is trimmed. Given email and password, the text becomes
						// "UPDATE ... SET [Email]=@Email,[Password]=dbo.CreateHash(@Password)
						// WHERE [SeqNum]=@SeqNum". With every argument null or empty, the SET list
						// is empty, and the SQL error this causes is caught, so Save returns
						// false.
						command.CommandText = "UPDATE [dbo].[Api_Login] SET ";
						if (email != null && email.Length > 0)
						{
							command.CommandText += "[Email]=@Email,";
							command.Parameters.AddWithValue("@Email", email);
							emailUpdated = true;
						}
						if (salesman != null && salesman.Length > 0)
						{
							command.CommandText += "[Salesman]=@Salesman,";
							command.Parameters.AddWithValue("@Salesman", salesman);
							salesmanUpdated = true;
						}
						if (windowsUsername != null && windowsUsername.Length > 0)
						{
							command.CommandText += "[WindowsUsername]=@Windows,";
							command.Parameters.AddWithValue("@Windows", windowsUsername);
							windowsUsernameUpdated = true;
						}
						if (password != null && password.Length > 0)
						{
							command.CommandText += "[Password]=dbo.CreateHash(@Password),";
							command.Parameters.AddWithValue("@Password", password);
							passwordUpdated = true;
						}

						//Strip trailing comma, and complete the command
						command.CommandText = command.CommandText.Trim(',');
						command.CommandText += " WHERE [SeqNum]=@SeqNum";
						command.Parameters.AddWithValue("@SeqNum", _seqNum);


						//Execute the query and if successful, set the local object variables
						success = SqlHelper.ExecuteUpdate(command);
						// Local fields change only after the update reports success, so the object
						// keeps its old values if the write fails. Only the fact that a password
						// is set is kept, never the password itself.
						if (success)
						{
							if (emailUpdated)
							{
								_email = email;
							}
							if (salesmanUpdated)
							{
								_salesman = salesman;
							}
							if (windowsUsernameUpdated)
							{
								_windowsUsername = windowsUsername;
							}
							if (passwordUpdated)
							{
								_passwordSet = true;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Deletes the user from the database. Use with caution.
		/// </summary>
		/// <returns>True if the user was deleted</returns>
		public Boolean Delete()
		{
			// Deletes in this order: application rows, then settings, then the login. Each step
			// runs only when the previous ExecuteDelete returned true, and the single @SeqNum
			// parameter serves all three statements.
			Boolean success = false;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "DELETE FROM [dbo].[Api_Application] WHERE [ApiLogin]=@SeqNum";
					command.Parameters.AddWithValue("@SeqNum", _seqNum);
					if (SqlHelper.ExecuteDelete(command))
					{
						command.CommandText = "DELETE FROM [dbo].[Api_Application_Settings] WHERE [ApiLogin]=@SeqNum";
						if (SqlHelper.ExecuteDelete(command))
						{
							command.CommandText = "DELETE FROM [dbo].[Api_Login] WHERE [SeqNum]=@SeqNum";
							success = SqlHelper.ExecuteDelete(command);
						}
					}
				}
			}
			catch (Exception)
			{
				success = false;
			}
			return success;
		}

		public override string ToString()
		{
			return _email;
		}

		/// <summary>
		/// Identity is SeqNum alone, so two instances loaded with different PosEqu values compare
		/// equal. GetHashCode uses the same key.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is SiteUser && ((SiteUser)obj).SeqNum == _seqNum);
		}

		public override int GetHashCode()
		{
			return _seqNum.GetHashCode();
		}


		/// <summary>
		/// Creates a new user account
		/// </summary>
		/// <param name="email">The username (email) the account will use (required)</param>
		/// <param name="password">The password (optional)</param>
		/// <param name="salesman">The default salesman for the account (optional)</param>
		/// <param name="windowsUser">The windows user associated with the site account (optional)</param>
		/// <returns>The created SiteUser if successful, otherwise null</returns>
		public static SiteUser CreateSiteUser(String email, String password, String salesman, String windowsUser)
		{
			// Null arguments are stored as empty strings. A positive identity means the insert
			// worked; the application rows are then created and the user is reloaded with
			// PosEqu.Zero, so Settings starts out as the empty Zero dictionary.
			SiteUser user = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "INSERT INTO [dbo].[Api_Login] ([Email],[Password],[Salesman],[WindowsUsername],[DateCreated]) VALUES (@Email,dbo.CreateHash(@Password),@Salesman,@Windows,GETDATE())";
					command.Parameters.AddWithValue("@Email", email == null ? "" : email);
					command.Parameters.AddWithValue("@Password", password == null ? "" : password);
					command.Parameters.AddWithValue("@Salesman", salesman == null ? "" : salesman);
					command.Parameters.AddWithValue("@Windows", windowsUser == null ? "" : windowsUser);
					int seqnum = SqlHelper.ExecuteInsertWithIdentity(command);
					if (seqnum > 0)
					{
						CreateApplicationsForUser(seqnum);
						user = GetUser(seqnum, PosEqu.Zero);
					}
				}
			}
			catch (Exception)
			{
				user = null;
			}
			return user;
		}

		/// <summary>
		/// One command is reused: the parameters are added once and their values are swapped for
		/// each application. Results are ANDed, so one failed insert makes the result false while
		/// the loop continues. Every row starts with Active 0, so no license is active for a new
		/// user.
		/// </summary>
		private static Boolean CreateApplicationsForUser(Int32 siteUserSeqNum)
		{
			Boolean success = true;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "INSERT INTO [dbo].[Api_Application] ([ApiLogin],[Name],[PosEqu],[Active]) VALUES (@ApiLogin,@Name,@PosEqu,0)";
					command.Parameters.AddWithValue("@ApiLogin", siteUserSeqNum);
					command.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 400));
					command.Parameters.Add(new SqlParameter("@PosEqu", SqlDbType.Int));
					foreach (SupportedApplication application in SupportedApplication.GetSupportedApplications())
					{						
						command.Parameters["@Name"].Value = application.LicensingName;
						command.Parameters["@PosEqu"].Value = (Int32)application.PosEqu;
						success &= SqlHelper.ExecuteInsert(command);
					}
				}
			}
			catch (Exception)
			{
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Returns the first matching row as a user, or null when there is no match or an error
		/// occurs.
		/// </summary>
		public static SiteUser GetUser(Int32 seqnum, PosEqu posEqu)
		{
			SiteUser user = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "SELECT [SeqNum],[Email],COALESCE([Password],''),[Salesman],[WindowsUsername] FROM [dbo].[Api_Login] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
					command.Parameters.AddWithValue("@SeqNum", seqnum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							user = new SiteUser(rs, posEqu);
						}
					}
				}
			}
			catch (Exception)
			{
				user = null;
			}
			return user;
		}

		public static SiteUser GetUser(String email, PosEqu posEqu)
		{
			SiteUser user = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{                    
					command.CommandText = "SELECT [SeqNum],[Email],COALESCE([Password],''),[Salesman],[WindowsUsername] FROM [dbo].[Api_Login] WITH(NOLOCK) WHERE [Email]=@Email";
					command.Parameters.AddWithValue("@Email", email);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							user = new SiteUser(rs, posEqu); 
						}
					}
				}
			}
			catch (Exception)
			{
				user = null;
			}
			return user;
		}

		public static List<SiteUser> GetUserList()
		{
			// Each row is built with PosEqu.Zero. The constructor also loads settings and license
			// state, so this issues extra queries for every user. On any error the partial list is
			// thrown away and an empty one is returned.
			List<SiteUser> users = new List<SiteUser>();
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "SELECT [SeqNum],[Email],COALESCE([Password],''),[Salesman],[WindowsUsername] FROM [dbo].[Api_Login] WITH(NOLOCK)";
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							users.Add(new SiteUser(rs, PosEqu.Zero)); 
						}
					}
				}
			}
			catch (Exception)
			{
				users = new List<SiteUser>();
			}
			return users;
		}

		public static List<SiteUser> GetUserList(PosEqu posEqu)
		{
			List<SiteUser> users = new List<SiteUser>();
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{                    
					command.CommandText = "SELECT [SeqNum],[Email],COALESCE([Password],''),[Salesman],[WindowsUsername] FROM [dbo].[Api_Login] WITH(NOLOCK)";
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							users.Add(new SiteUser(rs, posEqu));
						}
					}
				}
			}
			catch (Exception)
			{
				users = new List<SiteUser>();
			}
			return users;
		}

		/// <summary>
		/// Returns only the email column, sorted ascending; an error gives an empty list.
		/// </summary>
		public static List<String> ListUsernames()
		{
			List<String> names = new List<String>();
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "SELECT [Email] FROM [dbo].[Api_Login] WITH(NOLOCK) ORDER BY [Email] ASC";
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while(rs.Read())
						{
							names.Add(rs.GetString(0));
						}
					}
				}
			}catch(Exception)
			{
				names = new List<string>();
			}
			return names;
		}

		/// <summary>
		/// Tries to authenticate a username/password combination
		/// </summary>
		/// <param name="username">The user's username</param>
		/// <param name="password">The password</param>
		/// <returns>a SiteUser object of the matched user, otherwise null</returns>
		public static SiteUser AuthenticateUser(String username, String password, SupportedApplication application)
		{
			// A match needs the email, a password whose dbo.CreateHash equals the stored value,
			// and an Active Api_Application row whose Name is the application's licensing name.
			// The join does not test PosEqu. The user is built with the application's PosEqu, so
			// Settings reads that application's settings.
			SiteUser user = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "SELECT L.[SeqNum],L.[Email],COALESCE(L.[Password],''),L.[Salesman],L.[WindowsUsername] FROM [dbo].[Api_Login] L WITH(NOLOCK) JOIN [dbo].[Api_Application] A WITH(NOLOCK) ON L.[SeqNum]=A.[ApiLogin] AND A.[Name]=@AppKey AND A.[Active]=1 WHERE L.[Email]=@Username AND L.[Password]=dbo.CreateHash(@Password)";
					command.Parameters.AddWithValue("@AppKey", application.LicensingName);
					command.Parameters.AddWithValue("@Username", username);
					command.Parameters.AddWithValue("@Password", password);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							user = new SiteUser(rs, application.PosEqu);
						}
					}
				}
			}
			catch (Exception)
			{
				user = null;
			}
			return user;
		}

		/// <summary>
		/// Tries to authenticate a set basic authentication string
		/// </summary>
		/// <param name="fullAuthorizationString">Full authentication string</param>
		/// <returns>a SiteUser object of the matched user, otherwise null</returns>
		public static SiteUser AuthenticateUser(String fullAuthorizationString, SupportedApplication application)
		{
			// Expects exactly "Basic <base64>" with one space, and any letter case for the scheme.
			// Other shapes log the part count and return null.
			SiteUser user = null;
			try
			{
				//Divide into type/string
				String[] parts = fullAuthorizationString.Split(' ');
				if (parts.Length == 2 && parts[0].Equals("Basic", StringComparison.InvariantCultureIgnoreCase))
				{
					//Decode
					String decodedString = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
					int pos = decodedString.IndexOf(':');
					String username = decodedString.Substring(0, pos);
					String password = decodedString.Substring(pos + 1);

					user = AuthenticateUser(username, password, application);
				}
				else
				{
					LOG.Error("parts length: {0}", parts.Length);
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				user = null;
			}
			return user;
		}
	}
}
