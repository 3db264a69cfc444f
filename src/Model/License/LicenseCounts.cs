/*
 * Loads one customer's license row from the License table and turns it into a JSON-serializable
 * set of per-product license flags and seat counts. CreateSql builds the query, matching by
 * customer number, by full company name, or by both for customer number 3496. Each Get overload
 * runs the query and reads only the first row through the reader constructor, whose column indexes
 * follow the SELECT order. The detailed Get also checks the stored company name against the
 * caller's. It then records a LicenseCheck row on success, or a LicenseFix row on mismatch,
 * absence or error, and hands back a placeholder object instead of null, while the shorter
 * overloads return null in those cases and post nothing.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.Script.Serialization;

namespace Zenlavo.Model.License {
	/// <summary>
	/// Json.NET writes each public property except NextCheckDate, which carries JsonIgnore; on read
	/// it reaches the private setters through the JsonProperty attributes and the JsonConstructor.
	/// </summary>
	[JsonObject]
	public class LicenseCounts {
		private static readonly Logger LOG = LogManager.GetLogger( typeof( LicenseCounts ).FullName );
		/// <summary>
		/// Version string that makes PostSuccess skip both its insert and its update; it is
		/// compared with != so the match is exact and case-sensitive.
		/// </summary>
		private static string IGNORE_VERSION = "99.99.99.99";
		/// <summary>
		/// Bounds for the random delay until the next license check, read from appSettings with 30
		/// and 60 given as fallbacks; the upper bound is exclusive in Random.Next, so the defaults
		/// yield 30 to 59 days.
		/// </summary>
		private static int MIN_CALLBACK_DAYS = Utilities.ConvertType<int>( ConfigurationManager.AppSettings.Get( "MinCallBackDays" ), 30 );
		private static int MAX_CALLBACK_DAYS = Utilities.ConvertType<int>( ConfigurationManager.AppSettings.Get( "MaxCallBackDays" ), 60 );
		private static int VALID_RENEWAL_DATE_BUFFER = Utilities.ConvertType<int>( ConfigurationManager.AppSettings.Get( "RenewalDateBuffer" ), 0 );

		/// <summary>
		/// Static field initializers run before this body, so the configured buffer is already
		/// loaded when it is clamped; a setting of 5 becomes 0, while -3 stays -3.
		/// </summary>
		static LicenseCounts() {
			if ( VALID_RENEWAL_DATE_BUFFER > 0 ) {
				VALID_RENEWAL_DATE_BUFFER = 0; // must be 0 or negative number of default value
			}
		}

		[JsonConstructor]
		private LicenseCounts() {
			SeqNum = 0;
			CustomerSeqNum = -999;
			CompanyName = "";
			GLAccountLength = "";
			ZenlavoLicense = false;
			ZenlavoCount = 0;
			BidProLicense = false;
			BidProCount = 0;
			ScheduleProLicense = false;
			ScheduleProCount = 0;
			InHomeSolutionLicense = false;
			InHomeSolutionCount = 0;
			MeasureLicense = false;
			MeasureCount = 0;
			NhmsLicense = false;
			NhmsCount = 0;
			NhmsDesignCentersCount = 0;
			CMMLicense = false;
			CMMCount = 0;
			CMMType = "";
			NonZenlavoUser = 0;
			GatewayLicense = false;
			GatewayCount = 0;
			ContractPricingCount = 0;
			PropertyConnectCount = 0;
			SalesProMobileCount = 0;
			OpsConnectCount = 0;
			BatchInvAllocationCount = 0;
			ProductImpExpCount = 0;
			CustomerImpExpCount = 0;
			MeasureMobileApi = 0;
			WebApi = 0;
			PricingAndTagging = 0;
			InventoryMove = 0;
			Abbey = false;
			FloorClub = false;
			FloorsToGo = false;
			Errm = 0;
			ColorCrossOver = 0;
			StoreSpecificProducts = 0;
			InstallerProMobile = 0;
			NextCheckDate = null;
			PassKey = 0;
			EnterpriseManager = false;
			CCA = false;
			SQL = true;
			DisableZenlavo = true;
			SAAS = 0;
			Cabinet2020Lic = false;
		}

		/// <summary>
		/// Each index must match the column order of the SELECT in CreateSql, from 0 (SEQNUM) to 45
		/// (Cabinet2020), with 39 the full company name. The typed getters throw if a column's SQL
		/// type differs or its value is NULL, which the detailed Get turns into its -888
		/// placeholder and the others into null. NextCheckDate and PassKey keep their defaults of
		/// null and 0.
		/// </summary>
		private LicenseCounts( SqlDataReader rs )
			: this() {
			SeqNum = rs.GetInt32( 0 );
			CustomerSeqNum = rs.GetInt32( 1 );
			GLAccountLength = rs.GetString( 2 );
			ZenlavoLicense = Utilities.ConvertType<bool>( rs.GetByte( 3 ), false );
			// SetSeatCount clamps zero and negative counts to 0, so a stored -1 becomes 0 and 12
			// stays 12.
			ZenlavoCount = SetSeatCount( rs.GetInt16( 4 ) );
			BidProLicense = Utilities.ConvertType<bool>( rs.GetByte( 5 ), false );
			BidProCount = SetSeatCount( rs.GetInt16( 6 ) );
			ScheduleProLicense = Utilities.ConvertType<bool>( rs.GetByte( 7 ), false );
			ScheduleProCount = SetSeatCount( rs.GetInt16( 8 ) );
			InHomeSolutionLicense = Utilities.ConvertType<bool>( rs.GetByte( 9 ), false );
			InHomeSolutionCount = SetSeatCount( rs.GetInt16( 10 ) );
			MeasureLicense = Utilities.ConvertType<bool>( rs.GetByte( 11 ), false );
			MeasureCount = SetSeatCount( rs.GetInt16( 12 ) );
			NhmsLicense = Utilities.ConvertType<bool>( rs.GetByte( 13 ), false );
			NhmsCount = SetSeatCount( rs.GetInt16( 14 ) );
			NhmsDesignCentersCount = SetSeatCount( rs.GetInt16( 15 ) );
			CMMLicense = Utilities.ConvertType<bool>( rs.GetByte( 16 ), false );
			CMMCount = SetSeatCount( rs.GetInt16( 17 ) );
			// The type is chosen from the same byte, column 16, that gives CMMLicense: 3 gives
			// Commercial, 2 gives Ups, and any other value, including 0, gives Retail.
			switch ( rs.GetByte( 16 ) ) {
				case 3:
					CMMType = "Commercial";
					break;
				case 2:
					CMMType = "Ups";
					break;
				case 1:
				default:
					CMMType = "Retail";
					break;
			}
			// Kept as the raw byte, without the clamp applied to the counts.
			NonZenlavoUser = rs.GetByte( 18 );
			GatewayLicense = Utilities.ConvertType<bool>( rs.GetByte( 19 ), false );
			GatewayCount = SetSeatCount( rs.GetInt16( 20 ) );
			ContractPricingCount = SetSeatCount( rs.GetInt32( 21 ) );
			PropertyConnectCount = SetSeatCount( rs.GetInt32( 22 ) );
			SalesProMobileCount = SetSeatCount( rs.GetInt32( 23 ) );
			OpsConnectCount = SetSeatCount( rs.GetInt32( 24 ) );
			BatchInvAllocationCount = SetSeatCount( rs.GetInt32( 25 ) );
			ProductImpExpCount = SetSeatCount( rs.GetInt32( 26 ) );
			CustomerImpExpCount = SetSeatCount( rs.GetInt32( 27 ) );
			MeasureMobileApi = SetSeatCount( rs.GetInt32( 28 ) );
			WebApi = SetSeatCount( rs.GetInt32( 29 ) );
			PricingAndTagging = SetSeatCount( rs.GetInt32( 30 ) );
			InventoryMove = SetSeatCount( rs.GetInt32( 31 ) );
			// These three are stored as counts but exposed as flags: any positive value is true,
			// and zero or negative is false.
			Abbey = SetSeatCount( rs.GetInt32( 32 ) ) > 0;
			FloorClub = SetSeatCount( rs.GetInt32( 33 ) ) > 0;
			FloorsToGo = SetSeatCount( rs.GetInt32( 34 ) ) > 0;
			Errm = SetSeatCount( rs.GetInt32( 35 ) );
			ColorCrossOver = SetSeatCount( rs.GetInt32( 36 ) );
			StoreSpecificProducts = SetSeatCount( rs.GetInt32( 37 ) );
			InstallerProMobile = SetSeatCount( rs.GetInt32( 38 ) );
			CompanyName = rs.GetString( 39 );
			EnterpriseManager = Utilities.ConvertType<bool>( rs.GetInt32( 40 ), false );
			CCA = Utilities.ConvertType<bool>( rs.GetByte( 41 ), false );
			SQL = Utilities.ConvertType<bool>( rs.GetByte( 42 ), true );
			DisableZenlavo = Utilities.ConvertType<bool>( rs.GetByte( 43 ), true );
			SAAS = rs.GetInt32( 44 );
			Cabinet2020Lic = Utilities.ConvertType<bool>( rs.GetByte( 45 ), false );
		}

		/// <summary>
		/// Called only by the detailed Get on a name match; it adds a next-check date and the pass
		/// key on top of the reader constructor.
		/// </summary>
		private LicenseCounts( SqlDataReader rs, int a, int b, int c )
			: this( rs ) {

			Random random = new Random();
			// With the default bounds, Next(30, 60) gives a delay of 30 to 59 days. If the minimum
			// is larger than the maximum, Random.Next throws and the detailed Get falls into its
			// catch block.
			NextCheckDate = Date.Now.AddDays( random.Next( MIN_CALLBACK_DAYS, MAX_CALLBACK_DAYS ) );
			// GetLicenseKeyValue takes the two quadratic roots for a, b and c, treating a negative
			// discriminant as zero, and rounds their sum; for a=1, b=-5, c=6 the roots are 3 and
			// 2, so PassKey is 5.
			PassKey = ZenlavoLicenseManager.GetLicenseKeyValue( a, b, c );
		}

		#region Properties

		[JsonProperty]
		public int SeqNum { get; private set; }

		[JsonProperty]
		public int CustomerSeqNum { get; private set; }

		[JsonProperty]
		public string CompanyName { get; private set; }

		[JsonProperty]
		public string GLAccountLength { get; private set; }

		[JsonProperty]
		public bool ZenlavoLicense { get; private set; }

		[JsonProperty]
		public short ZenlavoCount { get; private set; }

		[JsonProperty]
		public bool BidProLicense { get; private set; }

		[JsonProperty]
		public short BidProCount { get; private set; }

		[JsonProperty]
		public bool ScheduleProLicense { get; private set; }

		[JsonProperty]
		public short ScheduleProCount { get; private set; }

		[JsonProperty]
		public bool InHomeSolutionLicense { get; private set; }

		[JsonProperty]
		public short InHomeSolutionCount { get; private set; }

		[JsonProperty]
		public bool MeasureLicense { get; private set; }

		[JsonProperty]
		public short MeasureCount { get; private set; }

		[JsonProperty]
		public bool NhmsLicense { get; private set; }

		[JsonProperty]
		public short NhmsCount { get; private set; }

		[JsonProperty]
		public short NhmsDesignCentersCount { get; private set; }

		[JsonProperty]
		public bool CMMLicense { get; private set; }

		[JsonProperty]
		public short CMMCount { get; private set; }

		[JsonProperty]
		public string CMMType { get; private set; }

		[JsonProperty]
		public byte NonZenlavoUser { get; private set; }

		[JsonProperty]
		public bool GatewayLicense { get; private set; }

		[JsonProperty]
		public short GatewayCount { get; private set; }

		[JsonProperty]
		public int ContractPricingCount { get; private set; }

		[JsonProperty]
		public int PropertyConnectCount { get; private set; }

		[JsonProperty]
		public int SalesProMobileCount { get; private set; }

		[JsonProperty]
		public int OpsConnectCount { get; private set; }

		[JsonProperty]
		public int BatchInvAllocationCount { get; private set; }

		[JsonProperty]
		public int ProductImpExpCount { get; private set; }

		[JsonProperty]
		public int CustomerImpExpCount { get; private set; }

		[JsonProperty]
		public int MeasureMobileApi { get; private set; }

		[JsonProperty]
		public int WebApi { get; private set; }

		[JsonProperty]
		public int PricingAndTagging { get; private set; }

		[JsonProperty]
		public int InventoryMove { get; private set; }

		[JsonProperty]
		public bool Abbey { get; private set; }

		[JsonProperty]
		public bool FloorClub { get; private set; }

		[JsonProperty]
		public bool FloorsToGo { get; private set; }

		[JsonProperty]
		public int Errm { get; private set; }

		[JsonProperty]
		public int ColorCrossOver { get; private set; }

		[JsonProperty]
		public int StoreSpecificProducts { get; private set; }

		[JsonProperty]
		public int InstallerProMobile { get; private set; }

		[JsonProperty]
		public bool EnterpriseManager { get; private set; }

		[JsonProperty]
		public bool CCA { get; private set; }

		[JsonProperty]
		public bool SQL { get; private set; }

		[JsonProperty]
		public bool DisableZenlavo { get; private set; }

		[JsonProperty]
		public int SAAS { get; private set; }

		[JsonProperty]
		public bool Cabinet2020Lic { get; private set; }

		/// <summary>
		/// String form of NextCheckDate for serialization. It is empty for placeholders and for
		/// objects built by the two shorter Get overloads, which never set the date.
		/// </summary>
		[JsonProperty]
		public string NextCheck {
			get {
				if ( NextCheckDate != null ) {
					return NextCheckDate.ToString();
				}
				return "";
			}
		}

		/// <summary>
		/// Hidden from both Json.NET and JavaScriptSerializer so that only the string form
		/// NextCheck goes out.
		/// </summary>
		[JsonIgnore]
		[ScriptIgnore]
		public Date NextCheckDate { get; private set; }

		[JsonProperty]
		public int PassKey { get; private set; }

		#endregion

		/// <summary>
		/// Separate overloads for the Int16 and Int32 columns keep each property's own width, so
		/// short counts stay short.
		/// </summary>
		private short SetSeatCount( short seatCount ) {
			if ( seatCount <= 0 ) {
				return 0;
			}
			return seatCount;
		}

		private int SetSeatCount( int seatCount ) {
			if ( seatCount <= 0 ) {
				return 0;
			}
			return seatCount;
		}

		public override string ToString() {
			return this.CompanyName;
		}

		/// <summary>
		/// Identity is the license SeqNum alone; placeholders carry the caller's customer number as
		/// SeqNum, so they compare on that number.
		/// </summary>
		public override bool Equals( object obj ) {
			return obj != null &&
				obj is LicenseCounts &&
				((LicenseCounts)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Gets the licenses counts by querying the database.
		/// </summary>
		/// <param name="customerName"></param>
		/// <param name="customerNumber"></param>
		/// <param name="zenlavoVersion"></param>
		/// <param name="databaseName"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <returns></returns>
		public static LicenseCounts Get( string customerName, int customerNumber, string zenlavoVersion, string databaseName, int a, int b, int c ) {
			LicenseCounts licenseCounts = null;
			try {
				// The command and reader are both disposed before the method returns; only the
				// first matching row is read, and any further rows are ignored.
				using ( SqlCommand command = DbLogon.SqlCommand ) {
					// Trim throws on a null name, which lands in the catch block and yields the
					// -888 placeholder.
					customerName = customerName.Trim(); // remove whitespace
					bool searchBySeqNumber = CreateSql( command, customerName, customerNumber );
					string databaseCompanyName = "";
					using ( SqlDataReader rs = command.ExecuteReader() ) {

						// The first thing we will do is compare the company names. If they are not the
						// same than stop immediately and send a FIXME posting. This can be caused by
						// a company name change or the customer may not exist in the database.
						if ( rs.Read() ) {
							// Both names are trimmed and compared without regard to case, so a
							// stored 'North Store ' matches a sent 'NORTH STORE'.
							databaseCompanyName = rs.GetString( 39 ).Trim();
							if ( !databaseCompanyName.Equals( customerName, StringComparison.InvariantCultureIgnoreCase ) ) {
								// Log a fix message so that we can check the database and fix
								// the issue before sending a call back.
								PostFixMessage( customerNumber, databaseCompanyName, "Customer names did not match. Database: '"
									+ databaseCompanyName + "' Client Sent: '" + customerName + "' Database Name: "
									+ databaseName );
								// A mismatch still answers with zero counts and the caller's
								// number and name; no LicenseCheck row is written, so the fix
								// entry is the only record.
								licenseCounts = new LicenseCounts();
								licenseCounts.SeqNum = customerNumber;
								licenseCounts.CompanyName = customerName;
							} else {
								// PostSuccess writes the NextCheckDate set by this constructor
								// into the LicenseCheck row, so it must run after construction.
								licenseCounts = new LicenseCounts( rs, a, b, c );
								// Set the time the license was checked and set the next time to check.
								// Send version name also.
								PostSuccess( licenseCounts, zenlavoVersion, databaseName );
							}
						} else {
							// searchBySeqNumber only reports how the row was sought; for customer
							// 3496 it is false, so the message says "name" although both name and
							// number were matched.
							PostFixMessage( customerNumber, customerName, "Could not find license counts. Customer Name: '"
								+ customerName + "' Customer Number: " + customerNumber.ToString() + " Searched by "
								+ ( searchBySeqNumber ? "number" : "name" ) + " Database Name: " + databaseName );
							licenseCounts = new LicenseCounts();
							licenseCounts.SeqNum = customerNumber;
							licenseCounts.CompanyName = customerName;
						}
					}
				}
			} catch ( Exception e ) {
				LOG.Error( e );
				PostFixMessage( customerNumber, customerName, "Error doing license count lookup. " + e.Message + " Database Name: "
					+ databaseName );
				licenseCounts = new LicenseCounts();
				licenseCounts.SeqNum = customerNumber;
				// -888 separates a failed lookup from the -999 default left on the mismatch and
				// not-found placeholders.
				licenseCounts.CustomerSeqNum = -888;
				licenseCounts.CompanyName = customerName;
			}
			return licenseCounts;
		}

		/// <summary>
		/// Same lookup and name check without logging to the fix table or posting: a mismatch, no
		/// row and any exception all give null, and a found result has no next-check date and
		/// PassKey 0.
		/// </summary>
		public static LicenseCounts Get( string customerName, int customerNumber ) {
			LicenseCounts licenseCounts = null;
			try {
				using ( SqlCommand command = DbLogon.SqlCommand ) {
					customerName = customerName.Trim(); // remove whitespace
					CreateSql( command, customerName, customerNumber );
					using ( SqlDataReader rs = command.ExecuteReader() ) {

						// The first thing we will do is compare the company names. If they are not the
						// same then return as null license counts.
						if ( rs.Read() ) {
							string databaseCompanyName = rs.GetString( 39 ).Trim();
							if ( !databaseCompanyName.Equals( customerName, StringComparison.InvariantCultureIgnoreCase ) ) {
								licenseCounts = null;
							} else {
								licenseCounts = new LicenseCounts( rs );
							}
						} else {
							licenseCounts = null;
						}
					}
				}
			} catch ( Exception e ) {
				LOG.Error( e );
				licenseCounts = null;
			}
			return licenseCounts;
		}

		/// <summary>
		/// Skips the name check entirely. The empty name becomes the internal-use name inside
		/// CreateSql, which matters only when customerNumber is 0 or less, or 3496, so Get(0)
		/// searches for that name.
		/// </summary>
		public static LicenseCounts Get( int customerNumber ) {
			LicenseCounts licenseCounts = null;
			try {
				using ( SqlCommand command = DbLogon.SqlCommand ) {
					CreateSql( command, "", customerNumber );
					using ( SqlDataReader rs = command.ExecuteReader() ) {
						if ( rs.Read() ) {
							licenseCounts = new LicenseCounts( rs );
						} else {
							licenseCounts = null;
						}
					}
				}
			} catch ( Exception e ) {
				LOG.Error( e );
				licenseCounts = null;
			}
			return licenseCounts;
		}

		/// <summary>
		/// CreateSQL
		/// </summary>
		/// <param name="command"></param>
		/// <param name="customerName"></param>
		/// <param name="customerNumber"></param>
		private static bool CreateSql( SqlCommand command, string customerName, int customerNumber ) {
			// Empty or blank names are replaced before the query is built, so a name search never
			// runs with an empty parameter.
			if ( string.IsNullOrWhiteSpace( customerName ) )
				customerName = "ZENLAVO INTERNAL USE";
			// Column order here fixes the indexes read by the reader constructor and by the Get
			// overloads at index 39; adding or moving a column means shifting every index after
			// it.
			command.CommandText =
			   "SELECT L.[SEQNUM],L.[Cust_SeqNum],L.[GLACTLEN],L.[RFMSLICENSE],L.[RFMSCNT],L.[BIDPROLICENSE],L.[BIDPROCNT],"
			   + "L.[SCHPROLICENSE],L.[SCHPROCNT],L.[IHOELICENSE],L.[IHOECNT],L.[MEASURELICENSE],L.[MEASURECNT],L.[NHMSLICENSE],"
			   + "L.[NHMSCNT],L.[DESIGNCENTERS],L.[EXTRALICENSE],L.[EXTRACNT],L.[NONRFMSUSER],L.[CCAImporterLicense],"
			   + "L.[CCAImporterCnt],L.[ContractPricing],L.[ZENLAVOConnect],L.[SalesProMobile],L.[OpsConnect],"
			   + "L.[BatchInvAllocation],L.[ProductImpExp],L.[CustomerImpExp],L.[MeasureMobileAPI],L.[WebAPI],"
			   + "L.[PricingTagging],L.[INVMOVERELOCATION],L.[Abbey],L.[FloorClub],L.[FloorsToGo],L.[ERRM],"
			   + "L.[ColorCrossOver],L.[StoreSpecificProducts],L.[InstallerProMobile],L.[FULLCOMPANYNAME],L.[EnterpriseManager],"
			   + "L.[CCA],L.[SQL],L.[DisableZENLAVO],L.[SAAS],L.[Cabinet2020] "
			   + "FROM [dbo].[License] L WITH(NOLOCK) ";
			bool searchBySeqNumber = false;
			// Customer 3496 must match on both name and number, zero or negative numbers match on
			// name only, and any other positive number matches on Cust_SeqNum only. The method
			// returns true only in the last case.
			if ( customerNumber == 3496 ) {
				command.CommandText += " WHERE L.[FULLCOMPANYNAME]=@Name AND L.[Cust_SeqNum]=@SeqNum";
				command.Parameters.AddWithValue( "@Name", customerName );
				command.Parameters.AddWithValue( "@SeqNum", customerNumber );
			} else if ( customerNumber <= 0 ) {
				command.CommandText += " WHERE L.[FULLCOMPANYNAME]=@Name";
				command.Parameters.AddWithValue( "@Name", customerName );
				searchBySeqNumber = false;
			} else {
				command.CommandText += " WHERE L.[Cust_SeqNum]=@SeqNum";
				command.Parameters.AddWithValue( "@SeqNum", customerNumber );
				searchBySeqNumber = true;
			}
			return searchBySeqNumber;
		}

		/// <summary>
		/// Post our last checked datetime and the next time we should check.
		/// </summary>
		private static void PostSuccess( LicenseCounts licenseCounts, string zenlavoVersion, string databasename ) {
			// Failures are logged and swallowed, so a failed post never changes the counts the
			// caller receives.
			try {
				if ( zenlavoVersion != IGNORE_VERSION ) {
					using ( SqlCommand command = DbLogon.SqlCommand ) {
						command.CommandText = "INSERT INTO [dbo].[LicenseCheck] ([CustomerSeqNum],[CompanyName],[Version],[CheckDate],[NextCheck]) "
							+ "VALUES (@CustomerSeqNum,@CompanyName,@Version,@CheckDate,@NextCheck)";

						// Get the customer seq num
						command.Parameters.AddWithValue( "@CustomerSeqNum", licenseCounts.CustomerSeqNum );
						command.Parameters.AddWithValue( "@CompanyName", licenseCounts.CompanyName );
						command.Parameters.AddWithValue( "@Version", zenlavoVersion );
						// Both dates are written as their ToString text.
						command.Parameters.AddWithValue( "@CheckDate", Date.Now.ToString() );
						command.Parameters.AddWithValue( "@NextCheck", licenseCounts.NextCheckDate.ToString() );
						SqlHelper.ExecuteInsert( command );

						// The same command is reused for the update; without the Clear, @Version
						// would be added a second time next to the leftover insert parameters.
						command.Parameters.Clear();
						// The insert is keyed by CustomerSeqNum, but this update by the License
						// row's SeqNum.
						command.CommandText = "UPDATE [dbo].[License] SET [ZENLAVOVersion]=@Version WHERE [SeqNum]=@SeqNum";
						command.Parameters.AddWithValue( "@Version", zenlavoVersion );
						command.Parameters.AddWithValue( "@SeqNum", licenseCounts.SeqNum );
						SqlHelper.ExecuteUpdate( command, null );
					}
				}
			} catch ( Exception e ) {
				LOG.Error( e );
			}
		}

		/// <summary>
		/// Post a fix message that we were not able to find a match
		/// </summary>
		/// <param name="customerSeqNum"></param>
		/// <param name="customerName"></param>
		/// <param name="message"></param>
		private static void PostFixMessage( int customerSeqNum, string customerName, string message ) {
			// Each entry starts with Fixed 0 and an empty FixedBy. As in PostSuccess, any error is
			// logged and not rethrown, so the calling Get still returns its placeholder.
			try {
				using ( SqlCommand command = DbLogon.SqlCommand ) {
					command.CommandText = "INSERT INTO [dbo].[LicenseFix] ([CustomerName],[CustomerSeqNum],[Message],[Fixed],[FixedBy]) "
						+ "VALUES (@CustomerName,@CustomerSeqNum,@Message,0,'')";
					command.Parameters.AddWithValue( "@CustomerName", customerName );
					command.Parameters.AddWithValue( "@CustomerSeqNum", customerSeqNum );
					command.Parameters.AddWithValue( "@Message", message );
					SqlHelper.ExecuteInsert( command );
				}
			} catch ( Exception e ) {
				LOG.Error( e );
			}
		}
	}
}
