/*
 * Maps one row of the TaxRates table onto a model object and loads, saves and deletes it, along
 * with lookups of related rate rows. Each column has a public property with the current value and
 * a private underscore field with the value as last loaded. Init fills both from a data reader.
 * Save compares the two to write only changed columns in an UPDATE, or writes every column in an
 * INSERT, then calls Refresh so both sides agree again. Static finders return null or an empty
 * list after logging any failure, and GetFederalTaxRate and GetStateTaxRates choose codes from an
 * employee's details and fetch them through GetBySubstCode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Find.Payroll;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{ 
	public class TaxRates : AbstractModel, ITaxRates
	{
		/// <summary>
		/// Equals 9.99999999 times 10^6, that is 9,999,999.99. The MaxEarnings property returns it
		/// unchanged, and no stored column holds it.
		/// </summary>
		private const double _maxEarnings = 9.99999999e+006;

		/// <summary>
		/// These underscore fields are a snapshot of the row as last read or created. The
		/// constructors, Init and Delete write them; ordinary edits go only to the properties. Save
		/// treats any property that differs from its field as dirty, and ResetFromCached copies the
		/// fields back over the properties.
		/// </summary>
		private int _seqnum;
		private string _subst_Code;
		private string _description;
		private Date _effectiveDate;
		/// <summary>
		/// Backing snapshot for the Empty column, a VarChar of at most EMPTY_SIZE characters that
		/// is read and written like the other text columns.
		/// </summary>
		private string _empty;
		private double _earnings1;
		private double _earnings2;
		private double _earnings3;
		private double _earnings4;
		private double _earnings5;
		private double _earnings6;
		private double _earnings7;
		private double _earnings8;
		private double _earnings9;
		private double _earnings10;
		private double _earnings11;
		private double _earnings12;
		private double _base1;
		private double _base2;
		private double _base3;
		private double _base4;
		private double _base5;
		private double _base6;
		private double _base7;
		private double _base8;
		private double _base9;
		private double _base10;
		private double _base11;
		private double _base12;
		private double _percent1;
		private double _percent2;
		private double _percent3;
		private double _percent4;
		private double _percent5;
		private double _percent6;
		private double _percent7;
		private double _percent8;
		private double _percent9;
		private double _percent10;
		private double _percent11;
		private double _percent12;
		private double _miscField1;
		private double _miscField2;
		private double _miscField3;
		private double _miscField4;
		private double _miscField5;
		private double _miscField6;
		/// <summary>
		/// Snapshot of the MethodNo column. The TaxMethod setter writes this column, but the
		/// TaxMethod getter does not read it.
		/// </summary>
		private byte _methodNo;
		/// <summary>
		/// Snapshot of the CountryCode column, stored as a byte and exposed as the Country enum
		/// through a cast.
		/// </summary>
		private byte _countryCode;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		
		/// <summary>
		/// Receives every exception that the data-access methods below catch. Those methods log and
		/// then return an empty or default result.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TaxRates).FullName);
		
		/// <summary>
		/// Table name, also returned by DefaultFriendlyName. The SQL strings below spell the table
		/// out instead of using this constant.
		/// </summary>
		public static readonly string TABLE = "TaxRates";
		/// <summary>
		/// Column names of the TaxRates table, spelled exactly as they appear in brackets inside
		/// the SQL text of this class.
		/// </summary>
		public static readonly string CN_Seqnum = "Seqnum";
		public static readonly string CN_Subst_Code = "Subst_Code";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_EffectiveDate = "EffectiveDate";
		public static readonly string CN_Empty = "Empty";
		public static readonly string CN_Earnings1 = "Earnings1";
		public static readonly string CN_Earnings2 = "Earnings2";
		public static readonly string CN_Earnings3 = "Earnings3";
		public static readonly string CN_Earnings4 = "Earnings4";
		public static readonly string CN_Earnings5 = "Earnings5";
		public static readonly string CN_Earnings6 = "Earnings6";
		public static readonly string CN_Earnings7 = "Earnings7";
		public static readonly string CN_Earnings8 = "Earnings8";
		public static readonly string CN_Earnings9 = "Earnings9";
		public static readonly string CN_Earnings10 = "Earnings10";
		public static readonly string CN_Earnings11 = "Earnings11";
		public static readonly string CN_Earnings12 = "Earnings12";
		public static readonly string CN_Base1 = "Base1";
		public static readonly string CN_Base2 = "Base2";
		public static readonly string CN_Base3 = "Base3";
		public static readonly string CN_Base4 = "Base4";
		public static readonly string CN_Base5 = "Base5";
		public static readonly string CN_Base6 = "Base6";
		public static readonly string CN_Base7 = "Base7";
		public static readonly string CN_Base8 = "Base8";
		public static readonly string CN_Base9 = "Base9";
		public static readonly string CN_Base10 = "Base10";
		public static readonly string CN_Base11 = "Base11";
		public static readonly string CN_Base12 = "Base12";
		public static readonly string CN_Percent1 = "Percent1";
		public static readonly string CN_Percent2 = "Percent2";
		public static readonly string CN_Percent3 = "Percent3";
		public static readonly string CN_Percent4 = "Percent4";
		public static readonly string CN_Percent5 = "Percent5";
		public static readonly string CN_Percent6 = "Percent6";
		public static readonly string CN_Percent7 = "Percent7";
		public static readonly string CN_Percent8 = "Percent8";
		public static readonly string CN_Percent9 = "Percent9";
		public static readonly string CN_Percent10 = "Percent10";
		public static readonly string CN_Percent11 = "Percent11";
		public static readonly string CN_Percent12 = "Percent12";
		public static readonly string CN_MiscField1 = "MiscField1";
		public static readonly string CN_MiscField2 = "MiscField2";
		public static readonly string CN_MiscField3 = "MiscField3";
		public static readonly string CN_MiscField4 = "MiscField4";
		public static readonly string CN_MiscField5 = "MiscField5";
		public static readonly string CN_MiscField6 = "MiscField6";
		public static readonly string CN_MethodNo = "MethodNo";
		public static readonly string CN_CountryCode = "CountryCode";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		
		#region SIZE vars
		/// <summary>
		/// Parameter lengths for the VarChar columns. Save passes them to SqlHelper.AddWithValue
		/// for Subst_Code, Description and Empty in both the UPDATE and the INSERT.
		/// </summary>
		public static readonly int SUBST_CODE_SIZE = 4;
		public static readonly int DESCRIPTION_SIZE = 31;
		/// <summary>
		/// The effective date is stored as text. Init parses column 3 with Date.DateFromString
		/// rather than reading a date type, and Save passes EffectiveDate without this size.
		/// </summary>
		public static readonly int EFFECTIVEDATE_SIZE = 9;
		public static readonly int EMPTY_SIZE = 23;
		/// <summary>
		/// Limits for the audit columns. Save never writes those columns; they are only read back.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		
		/// <summary>
		/// Shared SELECT for Refresh and both Get overloads. It ends with a space so callers can
		/// append "WHERE ..." directly. Its 53 columns are in the order that Init reads them by
		/// ordinal, so adding, removing or reordering a column here requires the same change in
		/// Init. WITH(NOLOCK) reads without shared locks and can see uncommitted rows.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [TaxRates].[Seqnum],[TaxRates].[Subst_Code],[TaxRates].[Description],[TaxRates].[EffectiveDate],[TaxRates].[Empty],[TaxRates].[Earnings1],[TaxRates].[Earnings2],[TaxRates].[Earnings3],[TaxRates].[Earnings4],[TaxRates].[Earnings5],[TaxRates].[Earnings6],[TaxRates].[Earnings7],[TaxRates].[Earnings8],[TaxRates].[Earnings9],[TaxRates].[Earnings10],[TaxRates].[Earnings11],[TaxRates].[Earnings12],[TaxRates].[Base1],[TaxRates].[Base2],[TaxRates].[Base3],[TaxRates].[Base4],[TaxRates].[Base5],[TaxRates].[Base6],[TaxRates].[Base7],[TaxRates].[Base8],[TaxRates].[Base9],[TaxRates].[Base10],[TaxRates].[Base11],[TaxRates].[Base12],[TaxRates].[Percent1],[TaxRates].[Percent2],[TaxRates].[Percent3],[TaxRates].[Percent4],[TaxRates].[Percent5],[TaxRates].[Percent6],[TaxRates].[Percent7],[TaxRates].[Percent8],[TaxRates].[Percent9],[TaxRates].[Percent10],[TaxRates].[Percent11],[TaxRates].[Percent12],[TaxRates].[MiscField1],[TaxRates].[MiscField2],[TaxRates].[MiscField3],[TaxRates].[MiscField4],[TaxRates].[MiscField5],[TaxRates].[MiscField6],[TaxRates].[MethodNo],[TaxRates].[CountryCode],[TaxRates].[InsertedBy],[TaxRates].[InsertedDateTime],[TaxRates].[LastChangedBy],[TaxRates].[LastChangedDateTime] FROM [dbo].[TaxRates] WITH(NOLOCK) ";
		
		#region ITaxRates Implementation

		/// <summary>
		/// Array view over the twelve Earnings properties, with index 0 mapping to Earnings1 and
		/// index 11 to Earnings12.
		/// </summary>
		public double[] Earnings
		{
			get
			{
				// A new array is built on every get. Writing into the returned array does not
				// change the object; assign a whole array through the setter instead.
				return new double[] {
					Earnings1, Earnings2, Earnings3, Earnings4, Earnings5, Earnings6, 
					Earnings7, Earnings8, Earnings9, Earnings10, Earnings11, Earnings12 };
			}
			set
			{
				// The setter rejects null and any length other than twelve before assigning
				// anything, so a bad array never leaves the properties partly updated.
				if (value == null)
					throw new ArgumentNullException();
				if (value.Length != 12)
					throw new ArgumentException();

				// Assigns the properties, not the snapshot fields, so a later Save sees these as
				// changes and includes them in the UPDATE.
				Earnings1 = value[0];
				Earnings2 = value[1];
				Earnings3 = value[2];
				Earnings4 = value[3];
				Earnings5 = value[4];
				Earnings6 = value[5];
				Earnings7 = value[6];
				Earnings8 = value[7];
				Earnings9 = value[8];
				Earnings10 = value[9];
				Earnings11 = value[10];
				Earnings12 = value[11];
			}
		}

		/// <summary>
		/// Same twelve-slot array view as Earnings, over Base1 to Base12. The getter returns a
		/// fresh copy and the setter requires exactly twelve values.
		/// </summary>
		public double[] Bases
		{
			get
			{
				return new double[] { 
					Base1, Base2, Base3, Base4, Base5, Base6,
					Base7, Base8, Base9, Base10, Base11, Base12 };
			}
			set
			{
				if (value == null)
					throw new System.ArgumentNullException();
				if (value.Length != 12)
					throw new System.ArgumentException();

				Base1 = value[0];
				Base2 = value[1];
				Base3 = value[2];
				Base4 = value[3];
				Base5 = value[4];
				Base6 = value[5];
				Base7 = value[6];
				Base8 = value[7];
				Base9 = value[8];
				Base10 = value[9];
				Base11 = value[10];
				Base12 = value[11];
			}
		}

		/// <summary>
		/// Same twelve-slot array view over Percent1 to Percent12. The getter returns a copy; the
		/// setter throws on null or a length other than twelve.
		/// </summary>
		public double[] Percents
		{
			get
			{
				return new double[] {
					Percent1, Percent2, Percent3, Percent4, Percent5, Percent6, 
					Percent7, Percent8, Percent9, Percent10, Percent11, Percent12 };
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				if (value.Length != 12)
					throw new ArgumentException();

				Percent1 = value[0];
				Percent2 = value[1];
				Percent3 = value[2];
				Percent4 = value[3];
				Percent5 = value[4];
				Percent6 = value[5];
				Percent7 = value[6];
				Percent8 = value[7];
				Percent9 = value[8];
				Percent10 = value[9];
				Percent11 = value[10];
				Percent12 = value[11];
			}
		}

		/// <summary>
		/// Six-slot array view over MiscField1 to MiscField6. A setter array of length 12, like the
		/// other views take, throws ArgumentException.
		/// </summary>
		public double[] MiscFields
		{
			get
			{
				return new double[] {
					MiscField1, MiscField2, MiscField3, MiscField4, MiscField5, MiscField6 };
			}
			set
			{
				if (value == null)
					throw new System.ArgumentNullException();
				if (value.Length != 6)
					throw new System.ArgumentException();

				MiscField1 = value[0];
				MiscField2 = value[1];
				MiscField3 = value[2];
				MiscField4 = value[3];
				MiscField5 = value[4];
				MiscField6 = value[5];
			}
		}

		/// <summary>
		/// Plain cast between the stored byte and the Country enum. A byte with no matching enum
		/// member still casts and returns that raw value.
		/// </summary>
		public Country Country
		{
			get { return (Country)CountryCode; }
			set { CountryCode = (byte)value; }
		}

		/// <summary>
		/// The getter and setter use different data. Get derives the method from Subst_Code through
		/// PayrollTaxMethodMethods, while set converts the value into MethodNo. Setting TaxMethod
		/// therefore does not change what a later get returns unless Subst_Code also changes.
		/// </summary>
		public PayrollTaxMethod TaxMethod
		{
			get	{ return PayrollTaxMethodMethods.SubstCodeToTaxMethod(Subst_Code); }
			set	{ MethodNo = PayrollTaxMethodMethods.PayrollTaxMethodToOldMethod(value); }
		}

		public double MaxEarnings
		{
			get { return _maxEarnings; }
		}

		/// <summary>
		/// Takes the first two characters of Subst_Code. For example, "ABC" gives "AB".
		/// </summary>
		public string State
		{
			get 
			{
				string state = string.Empty;

				// The length check keeps Substring from throwing on one-character codes. Null, ""
				// and "A" all yield string.Empty.
				if (!string.IsNullOrEmpty(Subst_Code) && Subst_Code.Length >= 2)
				{
					state = Subst_Code.Substring(0, 2);
				}

				return state;
			}
		}

		#endregion ITaxRates Implementation
		


		#region IDataObject Implementation

		/// <summary>
		/// Save and Delete call this only when skipValidation is false, and pass the operation to
		/// the validator's Validate.
		/// </summary>
		public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
		{
			return new Zenlavo.Model.Validation.Common.TaxRatesValidator(this);
		}

		#endregion

		/// <summary>
		/// Reads one Description from the StateTax table, not from TaxRates, for the given code.
		/// The result is string.Empty when the query throws, and otherwise whatever ExecuteScalar
		/// returns with string.Empty as its default argument.
		/// </summary>
		public static string GetDescription(string StateCode)
		{
			var description = string.Empty;

			try
			{
				// DbLogon.SqlCommand supplies the command, and the using block disposes it when
				// the lookup ends.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT [Description] FROM dbo.StateTax WHERE [subst_Code]=@StateCode";
					SqlHelper.AddWithValue(cmd, "@StateCode", StateCode);
					description = SqlHelper.ExecuteScalar<string>(cmd, string.Empty);
				}
			}
			catch (Exception x)
			{
				// Any error, including connection failure, is logged and turned into an empty
				// description, so callers cannot tell a failure from a missing row.
				LOG.Error(x);
				description = string.Empty;
			}

			return description;
		}

		/// <summary>
		/// Multiplies MiscField1 by the count and rounds to two decimals. For example, MiscField1 =
		/// 33.333 and dependentCount = 3 give 99.999, which rounds to 100.00. A count of zero gives
		/// 0, and a negative count gives a negative total.
		/// </summary>
		public double TotalDependentExemption(int dependentCount)
		{
			return MathHelper.Round(MiscField1 * dependentCount, 2);
		}

		/// <summary>
		/// Loads every TaxRates row with no filter or ordering. Each row becomes a TaxRates through
		/// the reader constructor.
		/// </summary>
		public static List<ITaxRates> GetAll()
		{
			var taxRates = new List<ITaxRates>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The column order here must match the ordinals in Init, the same as in
					// BASE_QUERY.
					cmd.CommandText = "SELECT [Seqnum],[Subst_Code],[Description],[EffectiveDate],[Empty],[Earnings1],[Earnings2],[Earnings3],[Earnings4],[Earnings5],[Earnings6],[Earnings7],[Earnings8],[Earnings9],[Earnings10],[Earnings11],[Earnings12],[Base1],[Base2],[Base3],[Base4],[Base5],[Base6],[Base7],[Base8],[Base9],[Base10],[Base11],[Base12],[Percent1],[Percent2],[Percent3],[Percent4],[Percent5],[Percent6],[Percent7],[Percent8],[Percent9],[Percent10],[Percent11],[Percent12],[MiscField1],[MiscField2],[MiscField3],[MiscField4],[MiscField5],[MiscField6],[MethodNo],[CountryCode],[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastChangedDateTime] FROM [dbo].[TaxRates] WITH (NOLOCK) ";

					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						while (dr.Read())
						{
							// The reader constructor calls Init, which uses GetString on the
							// Subst_Code, Description, EffectiveDate, Empty and InsertedBy
							// columns. A NULL in any of them throws out of the loop.
							taxRates.Add(new TaxRates(dr));
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				// On any failure, including one partway through the rows, the partial list is
				// discarded and an empty list is returned, so callers never receive a truncated
				// result.
				taxRates = new List<ITaxRates>();
			}

			return taxRates;
		}

		/// <summary>
		/// Reads from StateTax rather than TaxRates, filtered only by CountryCode. The enum is sent
		/// as its byte value to match the column. Nothing in the query filters by effective date.
		/// </summary>
		public static List<ITaxRates> GetActive(Country country)
		{
			var taxRates = new List<ITaxRates>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT [Seqnum],[Subst_Code],[Description],[EffectiveDate],[Empty],[Earnings1],[Earnings2],[Earnings3],[Earnings4],[Earnings5],[Earnings6],[Earnings7],[Earnings8],[Earnings9],[Earnings10],[Earnings11],[Earnings12],[Base1],[Base2],[Base3],[Base4],[Base5],[Base6],[Base7],[Base8],[Base9],[Base10],[Base11],[Base12],[Percent1],[Percent2],[Percent3],[Percent4],[Percent5],[Percent6],[Percent7],[Percent8],[Percent9],[Percent10],[Percent11],[Percent12],[MiscField1],[MiscField2],[MiscField3],[MiscField4],[MiscField5],[MiscField6],[MethodNo],[CountryCode],[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastChangedDateTime] FROM [dbo].[StateTax] WITH (NOLOCK) WHERE [CountryCode] = @Country";
					// The cast to byte keeps the parameter type aligned with CountryCode, which
					// Init reads with GetByte.
					SqlHelper.AddWithValue(cmd, "@Country", (byte)country);

					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						while (dr.Read())
						{
							taxRates.Add(new TaxRates(dr));
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				taxRates = new List<ITaxRates>();
			}

			return taxRates;
		}

		/// <summary>
		/// Lets an AnnualizedTaxRatesFind add its own filter to a SELECT over StateTax. It returns
		/// an empty list if anything fails, including the find's filter building.
		/// </summary>
		public static List<ITaxRates> Query(AnnualizedTaxRatesFind find)
		{
			var list = new List<ITaxRates>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The find is handed the command before CommandText is set and before
					// BuildFilter runs, so the filter works on this same command and the reader
					// executes it. The using block still owns and disposes the command.
					find.SqlCommand = cmd;
					find.SqlCommand.CommandText = "SELECT [Seqnum],[Subst_Code],[Description],[EffectiveDate],[Empty],[Earnings1],[Earnings2],[Earnings3],[Earnings4],[Earnings5],[Earnings6],[Earnings7],[Earnings8],[Earnings9],[Earnings10],[Earnings11],[Earnings12],[Base1],[Base2],[Base3],[Base4],[Base5],[Base6],[Base7],[Base8],[Base9],[Base10],[Base11],[Base12],[Percent1],[Percent2],[Percent3],[Percent4],[Percent5],[Percent6],[Percent7],[Percent8],[Percent9],[Percent10],[Percent11],[Percent12],[MiscField1],[MiscField2],[MiscField3],[MiscField4],[MiscField5],[MiscField6],[MethodNo],[CountryCode],[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastChangedDateTime] FROM [dbo].[StateTax] WITH (NOLOCK) ";

					// Runs after the base SELECT is in place. Setting CommandText after this call
					// would discard whatever the filter built.
					find.BuildFilter(false);

					using (SqlDataReader dr = find.SqlCommand.ExecuteReader())
					{
						while (dr.Read())
						{
							list.Add(new TaxRates(dr));
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				list = new List<ITaxRates>();
			}

			return list;
		}

		/// <summary>
		/// Looks up a row in StateTax by Subst_Code. It returns null both when no row matches and
		/// when the query fails.
		/// </summary>
		public static TaxRates GetBySubstCode(string substCode)
		{
			TaxRates find = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT [Seqnum],[Subst_Code],[Description],[EffectiveDate],[Empty],[Earnings1],[Earnings2],[Earnings3],[Earnings4],[Earnings5],[Earnings6],[Earnings7],[Earnings8],[Earnings9],[Earnings10],[Earnings11],[Earnings12],[Base1],[Base2],[Base3],[Base4],[Base5],[Base6],[Base7],[Base8],[Base9],[Base10],[Base11],[Base12],[Percent1],[Percent2],[Percent3],[Percent4],[Percent5],[Percent6],[Percent7],[Percent8],[Percent9],[Percent10],[Percent11],[Percent12],[MiscField1],[MiscField2],[MiscField3],[MiscField4],[MiscField5],[MiscField6],[MethodNo],[CountryCode],[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastChangedDateTime] FROM [dbo].[StateTax] WITH (NOLOCK) WHERE [Subst_Code]=@SubstCode ";

					SqlHelper.AddWithValue(cmd, "@SubstCode", substCode);

					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						// Only the first row is read. If several StateTax rows share the code,
						// which one is returned depends on the order the server produces, because
						// the query has no ORDER BY.
						if (dr.Read())
						{
							find = new TaxRates(dr);
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				find = null;
			}

			return find;
		}

		/// <summary>
		/// Picks a Subst_Code from the country and, for some countries, the employee, then
		/// delegates to GetBySubstCode. Unsupported cases throw NotImplementedException here
		/// instead of returning null. Only the final lookup converts errors to null.
		/// </summary>
		public static TaxRates GetFederalTaxRate(Country country, IEmployee employee)
		{
			string substCode = null;

			// For the United States, the pair (W4Step2C, Marital) selects one of six codes. For
			// example, W4Step2C true with Married gives "FDX", and false with HeadOfHouse gives
			// "FDH".
			if (country == Country.UnitedStates)
			{
				if (employee.W4Step2C && employee.Marital == Marital.Single)
				{
					substCode = "FDY";
				}
				else if (employee.W4Step2C && employee.Marital == Marital.Married)
				{
					substCode = "FDX";
				}
				else if (employee.W4Step2C && employee.Marital == Marital.HeadOfHouse)
				{
					substCode = "FDZ";
				}
				else if (!employee.W4Step2C && employee.Marital == Marital.Single)
				{
					substCode = "FDS";
				}
				else if (!employee.W4Step2C && employee.Marital == Marital.Married)
				{
					substCode = "FDM";
				}
				else if (!employee.W4Step2C && employee.Marital == Marital.HeadOfHouse)
				{
					substCode = "FDH";
				}
				else
				{
					// Reached for any Marital value other than Single, Married or HeadOfHouse. The
					// message includes both inputs.
					throw new NotImplementedException(string.Format(
						"Can not find federal tax rate for W4Step2C:{0} Marital:{1}",
						employee.W4Step2C, employee.Marital));
				}
			}
			else if (country == Country.Canada)
			{
				// Canada uses one fixed code and never reads employee, so a null employee passes
				// here but would throw a NullReferenceException in every other branch.
				substCode = "CNF";
			}
			else if (country == Country.Australia)
			{
				// Australia and New Zealand use the employee's ProvinceForTax directly as the
				// code. A null or unknown value simply yields null from GetBySubstCode.
				substCode = employee.ProvinceForTax;
			}
			else if (country == Country.NewZealand)
			{
				substCode = employee.ProvinceForTax;
			}
			else
			{
				// Countries without a branch throw rather than returning null, so callers must
				// handle the exception separately from a missing rate.
				throw new NotImplementedException(string.Format(
					"Can not find federal tax rate for country: {0}", country.ToString()));
			}

			// GetBySubstCode returns null when no StateTax row has this code.
			return TaxRates.GetBySubstCode(substCode);
		}

		/// <summary>
		/// Builds the list of state or province rate rows for an employee. Codes that find no row
		/// are skipped silently, so the list can be shorter than the assignments or empty.
		/// </summary>
		public static List<TaxRates> GetStateTaxRates(Country country, IEmployee employee)
		{
			var stateTaxRates = new List<TaxRates>();

			if (country == Country.UnitedStates)
			{
				// Visits each state assigned to the employee in the order AssignedStateTaxRates
				// yields them, and the result keeps that order.
				foreach (PersonnelState state in employee.AssignedStateTaxRates)
				{
					// A Method of 0 excludes the assignment, so no lookup is made for that state.
					if (state.Method != 0)
					{
						var taxRate = GetBySubstCode(state.State_Subst);
						if (taxRate != null)
						{
							stateTaxRates.Add(taxRate);
						}
					}
				}
			}
			else if (country == Country.Canada)
			{
				// In Canada only employees whose TaxType is Employee get a provincial rate. Every
				// other tax type returns an empty list.
				if (employee.TaxType == EmployeeTaxType.Employee)
				{
					var taxRate = GetBySubstCode(employee.ProvinceForTax);
					if (taxRate != null)
					{
						stateTaxRates.Add(taxRate);
					}
				}
			}
			else if (country == Country.Australia
				|| country == Country.NewZealand)
			{
				// ignore
			}
			else
			{
				// Same rule as GetFederalTaxRate: countries without a branch throw, while
				// Australia and New Zealand deliberately return an empty list.
				throw new NotImplementedException(string.Format(
					"Can not find state tax rates for country: {0}", country.ToString()));
			}

			return stateTaxRates;
		}

		/// <summary>
		/// Counts TaxRates rows with this object's Subst_Code and EffectiveDate. It returns true
		/// only when the count is 0. A saved row whose code and date are unchanged matches itself,
		/// so the result is false for it.
		/// </summary>
		public bool IsUniqueTaxRate()
		{
			bool isUnique = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = @"SELECT COUNT(*) FROM dbo.[TaxRates] WHERE [Subst_Code]=@StateCode AND [EffectiveDate]=@EffectiveDate;";
					SqlHelper.AddWithValue(cmd, "@StateCode", this.Subst_Code);
					SqlHelper.AddWithValue(cmd, "@EffectiveDate", this.EffectiveDate);

					// ExecuteScalar is given 0 as its default argument. isUnique starts false and
					// stays false if anything throws, so an error reads as "not unique".
					isUnique = (SqlHelper.ExecuteScalar<int>(cmd, 0) == 0);
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
			}

			return isUnique;
		}

		/// <summary>
		/// Builds an unsaved object: Seqnum 0, empty strings, zero numbers and null dates in both
		/// the properties and the snapshot. No column starts out dirty. LastChangedBy starts as
		/// null while InsertedBy starts as "".
		/// </summary>
		public TaxRates()
			: base()
		{
			// Each line sets the snapshot field and then the property to the same value, keeping
			// the pair equal so Save finds nothing to write.
			this.Seqnum = _seqnum = 0;
			this.Subst_Code = _subst_Code = "";
			this.Description = _description = "";
			this.EffectiveDate = _effectiveDate = null;
			this.Empty = _empty = "";
			this.Earnings1 = _earnings1 = 0;
			this.Earnings2 = _earnings2 = 0;
			this.Earnings3 = _earnings3 = 0;
			this.Earnings4 = _earnings4 = 0;
			this.Earnings5 = _earnings5 = 0;
			this.Earnings6 = _earnings6 = 0;
			this.Earnings7 = _earnings7 = 0;
			this.Earnings8 = _earnings8 = 0;
			this.Earnings9 = _earnings9 = 0;
			this.Earnings10 = _earnings10 = 0;
			this.Earnings11 = _earnings11 = 0;
			this.Earnings12 = _earnings12 = 0;
			this.Base1 = _base1 = 0;
			this.Base2 = _base2 = 0;
			this.Base3 = _base3 = 0;
			this.Base4 = _base4 = 0;
			this.Base5 = _base5 = 0;
			this.Base6 = _base6 = 0;
			this.Base7 = _base7 = 0;
			this.Base8 = _base8 = 0;
			this.Base9 = _base9 = 0;
			this.Base10 = _base10 = 0;
			this.Base11 = _base11 = 0;
			this.Base12 = _base12 = 0;
			this.Percent1 = _percent1 = 0;
			this.Percent2 = _percent2 = 0;
			this.Percent3 = _percent3 = 0;
			this.Percent4 = _percent4 = 0;
			this.Percent5 = _percent5 = 0;
			this.Percent6 = _percent6 = 0;
			this.Percent7 = _percent7 = 0;
			this.Percent8 = _percent8 = 0;
			this.Percent9 = _percent9 = 0;
			this.Percent10 = _percent10 = 0;
			this.Percent11 = _percent11 = 0;
			this.Percent12 = _percent12 = 0;
			this.MiscField1 = _miscField1 = 0;
			this.MiscField2 = _miscField2 = 0;
			this.MiscField3 = _miscField3 = 0;
			this.MiscField4 = _miscField4 = 0;
			this.MiscField5 = _miscField5 = 0;
			this.MiscField6 = _miscField6 = 0;
			this.MethodNo = _methodNo = 0;
			this.CountryCode = _countryCode = 0;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = null;
			this.LastChangedDateTime = _lastChangedDateTime = null;
			
			// Called with true here. The copy and reader constructors, and Merge, call it again
			// with false after filling the values.
			this.AddOnInit(true);
		}
		/// <summary>
		/// Copies another TaxRates into both properties and snapshot. With the default
		/// clearPrimaryKey = true, Seqnum stays 0, so the copy counts as not in the database and
		/// its Save inserts a new row.
		/// </summary>
		public TaxRates(TaxRates taxrates, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the defaults from this() in place, and AddOnInit(false) is then
			// not called.
			if (taxrates != null)
			{
				if (!clearPrimaryKey)
				{
					// Only when clearPrimaryKey is false does the copy keep the source's key, so
					// its Save updates that same row.
					this.Seqnum = _seqnum = taxrates.Seqnum;
				}
				this.Subst_Code = _subst_Code = taxrates.Subst_Code;
				this.Description = _description = taxrates.Description;
				this.EffectiveDate = _effectiveDate = taxrates.EffectiveDate;
				this.Empty = _empty = taxrates.Empty;
				this.Earnings1 = _earnings1 = taxrates.Earnings1;
				this.Earnings2 = _earnings2 = taxrates.Earnings2;
				this.Earnings3 = _earnings3 = taxrates.Earnings3;
				this.Earnings4 = _earnings4 = taxrates.Earnings4;
				this.Earnings5 = _earnings5 = taxrates.Earnings5;
				this.Earnings6 = _earnings6 = taxrates.Earnings6;
				this.Earnings7 = _earnings7 = taxrates.Earnings7;
				this.Earnings8 = _earnings8 = taxrates.Earnings8;
				this.Earnings9 = _earnings9 = taxrates.Earnings9;
				this.Earnings10 = _earnings10 = taxrates.Earnings10;
				this.Earnings11 = _earnings11 = taxrates.Earnings11;
				this.Earnings12 = _earnings12 = taxrates.Earnings12;
				this.Base1 = _base1 = taxrates.Base1;
				this.Base2 = _base2 = taxrates.Base2;
				this.Base3 = _base3 = taxrates.Base3;
				this.Base4 = _base4 = taxrates.Base4;
				this.Base5 = _base5 = taxrates.Base5;
				this.Base6 = _base6 = taxrates.Base6;
				this.Base7 = _base7 = taxrates.Base7;
				this.Base8 = _base8 = taxrates.Base8;
				this.Base9 = _base9 = taxrates.Base9;
				this.Base10 = _base10 = taxrates.Base10;
				this.Base11 = _base11 = taxrates.Base11;
				this.Base12 = _base12 = taxrates.Base12;
				this.Percent1 = _percent1 = taxrates.Percent1;
				this.Percent2 = _percent2 = taxrates.Percent2;
				this.Percent3 = _percent3 = taxrates.Percent3;
				this.Percent4 = _percent4 = taxrates.Percent4;
				this.Percent5 = _percent5 = taxrates.Percent5;
				this.Percent6 = _percent6 = taxrates.Percent6;
				this.Percent7 = _percent7 = taxrates.Percent7;
				this.Percent8 = _percent8 = taxrates.Percent8;
				this.Percent9 = _percent9 = taxrates.Percent9;
				this.Percent10 = _percent10 = taxrates.Percent10;
				this.Percent11 = _percent11 = taxrates.Percent11;
				this.Percent12 = _percent12 = taxrates.Percent12;
				this.MiscField1 = _miscField1 = taxrates.MiscField1;
				this.MiscField2 = _miscField2 = taxrates.MiscField2;
				this.MiscField3 = _miscField3 = taxrates.MiscField3;
				this.MiscField4 = _miscField4 = taxrates.MiscField4;
				this.MiscField5 = _miscField5 = taxrates.MiscField5;
				this.MiscField6 = _miscField6 = taxrates.MiscField6;
				this.MethodNo = _methodNo = taxrates.MethodNo;
				this.CountryCode = _countryCode = taxrates.CountryCode;
				this.InsertedBy = _insertedBy = taxrates.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = taxrates.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = taxrates.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = taxrates.LastChangedDateTime;
				
				// Because the snapshot is filled together with the properties, the copy starts
				// with no dirty columns even though its values differ from the defaults.
				this.AddOnInit(false);
			}
		}
		/// <summary>
		/// Used by the finders. It expects the reader already positioned on a row whose columns
		/// follow BASE_QUERY's order.
		/// </summary>
		internal TaxRates(SqlDataReader rs)
			: this()
		{						
			// Init overwrites the defaults from this() in both properties and snapshot, so the
			// loaded object has no dirty columns.
			Init(rs);
			this.AddOnInit(false);
		}
		/// <summary>
		/// Reads columns by position: 0 Seqnum, 1-4 text, 5-16 Earnings, 17-28 Base, 29-40 Percent,
		/// 41-46 MiscField, 47-48 bytes, 49-52 audit. Refresh also calls this to reload an existing
		/// object in place.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Typed getters throw if the column holds NULL or has another SQL type. The caller's
			// catch then discards the whole result.
			this.Seqnum = _seqnum = rs.GetInt32(0);
			// Text columns pass through Utilities.EvalStringIgnoreTab before being stored.
			this.Subst_Code = _subst_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			// The stored text is converted through Date.DateFromString, which also decides how an
			// unparsable string is handled.
			this.EffectiveDate = _effectiveDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(3));
			this.Empty = _empty = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.Earnings1 = _earnings1 = rs.GetDouble(5);
			this.Earnings2 = _earnings2 = rs.GetDouble(6);
			this.Earnings3 = _earnings3 = rs.GetDouble(7);
			this.Earnings4 = _earnings4 = rs.GetDouble(8);
			this.Earnings5 = _earnings5 = rs.GetDouble(9);
			this.Earnings6 = _earnings6 = rs.GetDouble(10);
			this.Earnings7 = _earnings7 = rs.GetDouble(11);
			this.Earnings8 = _earnings8 = rs.GetDouble(12);
			this.Earnings9 = _earnings9 = rs.GetDouble(13);
			this.Earnings10 = _earnings10 = rs.GetDouble(14);
			this.Earnings11 = _earnings11 = rs.GetDouble(15);
			this.Earnings12 = _earnings12 = rs.GetDouble(16);
			this.Base1 = _base1 = rs.GetDouble(17);
			this.Base2 = _base2 = rs.GetDouble(18);
			this.Base3 = _base3 = rs.GetDouble(19);
			this.Base4 = _base4 = rs.GetDouble(20);
			this.Base5 = _base5 = rs.GetDouble(21);
			this.Base6 = _base6 = rs.GetDouble(22);
			this.Base7 = _base7 = rs.GetDouble(23);
			this.Base8 = _base8 = rs.GetDouble(24);
			this.Base9 = _base9 = rs.GetDouble(25);
			this.Base10 = _base10 = rs.GetDouble(26);
			this.Base11 = _base11 = rs.GetDouble(27);
			this.Base12 = _base12 = rs.GetDouble(28);
			this.Percent1 = _percent1 = rs.GetDouble(29);
			this.Percent2 = _percent2 = rs.GetDouble(30);
			this.Percent3 = _percent3 = rs.GetDouble(31);
			this.Percent4 = _percent4 = rs.GetDouble(32);
			this.Percent5 = _percent5 = rs.GetDouble(33);
			this.Percent6 = _percent6 = rs.GetDouble(34);
			this.Percent7 = _percent7 = rs.GetDouble(35);
			this.Percent8 = _percent8 = rs.GetDouble(36);
			this.Percent9 = _percent9 = rs.GetDouble(37);
			this.Percent10 = _percent10 = rs.GetDouble(38);
			this.Percent11 = _percent11 = rs.GetDouble(39);
			this.Percent12 = _percent12 = rs.GetDouble(40);
			this.MiscField1 = _miscField1 = rs.GetDouble(41);
			this.MiscField2 = _miscField2 = rs.GetDouble(42);
			this.MiscField3 = _miscField3 = rs.GetDouble(43);
			this.MiscField4 = _miscField4 = rs.GetDouble(44);
			this.MiscField5 = _miscField5 = rs.GetDouble(45);
			this.MiscField6 = _miscField6 = rs.GetDouble(46);
			this.MethodNo = _methodNo = rs.GetByte(47);
			this.CountryCode = _countryCode = rs.GetByte(48);
			// InsertedBy is read with GetString, so it must be non-NULL, unlike LastChangedBy
			// below.
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			// Only the audit date columns and LastChangedBy go through the nullable helpers. Every
			// other column must hold a value.
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 50);
			this.LastChangedBy = _lastChangedBy = SqlHelper.GetNullableString(rs, 51);
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 52);
		}
		
		/// <summary>
		/// Copies every column except Seqnum into the properties only, leaving the snapshot as it
		/// was. A later Save therefore updates this object's row with the merged values.
		/// </summary>
		public void Merge(TaxRates taxrates)
		{
			if (taxrates != null)
			{
				// Assigning properties without the snapshot marks each differing column dirty for
				// Save.
				this.Subst_Code = taxrates.Subst_Code;
				this.Description = taxrates.Description;
				this.EffectiveDate = taxrates.EffectiveDate;
				this.Empty = taxrates.Empty;
				this.Earnings1 = taxrates.Earnings1;
				this.Earnings2 = taxrates.Earnings2;
				this.Earnings3 = taxrates.Earnings3;
				this.Earnings4 = taxrates.Earnings4;
				this.Earnings5 = taxrates.Earnings5;
				this.Earnings6 = taxrates.Earnings6;
				this.Earnings7 = taxrates.Earnings7;
				this.Earnings8 = taxrates.Earnings8;
				this.Earnings9 = taxrates.Earnings9;
				this.Earnings10 = taxrates.Earnings10;
				this.Earnings11 = taxrates.Earnings11;
				this.Earnings12 = taxrates.Earnings12;
				this.Base1 = taxrates.Base1;
				this.Base2 = taxrates.Base2;
				this.Base3 = taxrates.Base3;
				this.Base4 = taxrates.Base4;
				this.Base5 = taxrates.Base5;
				this.Base6 = taxrates.Base6;
				this.Base7 = taxrates.Base7;
				this.Base8 = taxrates.Base8;
				this.Base9 = taxrates.Base9;
				this.Base10 = taxrates.Base10;
				this.Base11 = taxrates.Base11;
				this.Base12 = taxrates.Base12;
				this.Percent1 = taxrates.Percent1;
				this.Percent2 = taxrates.Percent2;
				this.Percent3 = taxrates.Percent3;
				this.Percent4 = taxrates.Percent4;
				this.Percent5 = taxrates.Percent5;
				this.Percent6 = taxrates.Percent6;
				this.Percent7 = taxrates.Percent7;
				this.Percent8 = taxrates.Percent8;
				this.Percent9 = taxrates.Percent9;
				this.Percent10 = taxrates.Percent10;
				this.Percent11 = taxrates.Percent11;
				this.Percent12 = taxrates.Percent12;
				this.MiscField1 = taxrates.MiscField1;
				this.MiscField2 = taxrates.MiscField2;
				this.MiscField3 = taxrates.MiscField3;
				this.MiscField4 = taxrates.MiscField4;
				this.MiscField5 = taxrates.MiscField5;
				this.MiscField6 = taxrates.MiscField6;
				this.MethodNo = taxrates.MethodNo;
				this.CountryCode = taxrates.CountryCode;
				this.InsertedBy = taxrates.InsertedBy;
				// The merged LastChangedDateTime is what Save later puts in its WHERE clause. The
				// UPDATE then matches only if the stored value equals the one copied from the
				// source.
				this.InsertedDateTime = taxrates.InsertedDateTime;
				this.LastChangedBy = taxrates.LastChangedBy;
				this.LastChangedDateTime = taxrates.LastChangedDateTime;
			}
			// Runs even when taxrates is null.
			this.AddOnInit(false);
		}
		/// <summary>
		/// Set internally by Init, the copy constructor, Save after an insert, and Delete. It is
		/// also the key behind ExistsInDatabase, Equals and GetHashCode.
		/// </summary>
		public int Seqnum { get; internal set; }
		public string Subst_Code { get; set; }
		public string Description { get; set; }
		public Date EffectiveDate { get; set; }
		public string Empty { get; set; }
		public double Earnings1 { get; set; }
		public double Earnings2 { get; set; }
		public double Earnings3 { get; set; }
		public double Earnings4 { get; set; }
		public double Earnings5 { get; set; }
		public double Earnings6 { get; set; }
		public double Earnings7 { get; set; }
		public double Earnings8 { get; set; }
		public double Earnings9 { get; set; }
		public double Earnings10 { get; set; }
		public double Earnings11 { get; set; }
		public double Earnings12 { get; set; }
		public double Base1 { get; set; }
		public double Base2 { get; set; }
		public double Base3 { get; set; }
		public double Base4 { get; set; }
		public double Base5 { get; set; }
		public double Base6 { get; set; }
		public double Base7 { get; set; }
		public double Base8 { get; set; }
		public double Base9 { get; set; }
		public double Base10 { get; set; }
		public double Base11 { get; set; }
		public double Base12 { get; set; }
		public double Percent1 { get; set; }
		public double Percent2 { get; set; }
		public double Percent3 { get; set; }
		public double Percent4 { get; set; }
		public double Percent5 { get; set; }
		public double Percent6 { get; set; }
		public double Percent7 { get; set; }
		public double Percent8 { get; set; }
		public double Percent9 { get; set; }
		public double Percent10 { get; set; }
		public double Percent11 { get; set; }
		public double Percent12 { get; set; }
		public double MiscField1 { get; set; }
		public double MiscField2 { get; set; }
		public double MiscField3 { get; set; }
		public double MiscField4 { get; set; }
		public double MiscField5 { get; set; }
		public double MiscField6 { get; set; }
		public byte MethodNo { get; set; }
		public byte CountryCode { get; set; }
		/// <summary>
		/// The audit values are only read from the database. Save writes none of them, and changing
		/// them through these setters has no effect on the stored row.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		
		/// <summary>
		/// An object is treated as stored exactly when it has a nonzero Seqnum. Save uses this to
		/// choose between UPDATE and INSERT.
		/// </summary>
		public override bool ExistsInDatabase 
		{ 
			get 
			{ 
				return  Seqnum != 0;
			} 
		}
		public override bool IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}

		/// <summary>
		/// The key as text, for example "42". Unsaved objects report "0".
		/// </summary>
		public override string DefaultFriendlyIdentity 
		{ 
			get 
			{ 
				return Seqnum.ToString();
			}
		}
		
		public override string DefaultFriendlyName 
		{ 
			get 
			{ 
				return TABLE;    
			}
		}
		
		/// <summary>
		/// Either updates the stored row with only its changed columns or inserts a new one,
		/// depending on ExistsInDatabase. It returns an OperationResponseList holding the
		/// validation result and a "Save" result. Exceptions are logged and added to the response
		/// instead of being thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Left null until a branch creates it, so the catch block can tell whether it must
			// build one itself.
			OperationResponseList response = null;
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{					
					if (this.ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so any changes it makes to the
						// properties are validated and written.
						this.PreSave(response, skipValidation);
						
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							// A validation error sets response.IsError, and the block below then
							// skips the SQL and PostSave entirely.
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!response.IsError)
						{	
							// first controls the comma before each SET item. anyDirty records
							// whether any column made it into the SET list.
							bool first = true;
							bool anyDirty = false;
							cmd.CommandText = "UPDATE [dbo].[TaxRates] SET ";
							// Each block compares the property with its snapshot field. If they
							// differ, it appends "[Column]=@Column" and adds the parameter. For
							// example, if only Base3 and Percent3 changed, the SET clause reads
							// "[Base3]=@Base3,[Percent3]=@Percent3".
							if (Subst_Code != _subst_Code)
							{
								cmd.CommandText += (first ? "" : ",") + "[Subst_Code]=@Subst_Code";
								// Text values go through AbstractBaseModel.EvalSqlString and are
								// sent as VarChar with the size constants above.
								SqlHelper.AddWithValue(cmd, "@Subst_Code", SqlDbType.VarChar, SUBST_CODE_SIZE, AbstractBaseModel.EvalSqlString(false,true,Subst_Code));
								anyDirty = true; first = false;
							}
							
							if (Description != _description)
							{
								cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false,true,Description));
								anyDirty = true; first = false;
							}
							
							// Date is compared with !=, so whether this column is written depends
							// on how Date defines that operator.
							if (EffectiveDate != _effectiveDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[EffectiveDate]=@EffectiveDate";
								SqlHelper.AddWithValue(cmd, "@EffectiveDate", EffectiveDate);
								anyDirty = true; first = false;
							}
							
							if (Empty != _empty)
							{
								cmd.CommandText += (first ? "" : ",") + "[Empty]=@Empty";
								SqlHelper.AddWithValue(cmd, "@Empty", SqlDbType.VarChar, EMPTY_SIZE, AbstractBaseModel.EvalSqlString(false,true,Empty));
								anyDirty = true; first = false;
							}
							
							// Doubles are compared exactly. Any bit difference, even one from
							// rounding, marks the column dirty.
							if (Earnings1 != _earnings1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings1]=@Earnings1";
								SqlHelper.AddWithValue(cmd, "@Earnings1", Earnings1);
								anyDirty = true; first = false;
							}
							
							if (Earnings2 != _earnings2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings2]=@Earnings2";
								SqlHelper.AddWithValue(cmd, "@Earnings2", Earnings2);
								anyDirty = true; first = false;
							}
							
							if (Earnings3 != _earnings3)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings3]=@Earnings3";
								SqlHelper.AddWithValue(cmd, "@Earnings3", Earnings3);
								anyDirty = true; first = false;
							}
							
							if (Earnings4 != _earnings4)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings4]=@Earnings4";
								SqlHelper.AddWithValue(cmd, "@Earnings4", Earnings4);
								anyDirty = true; first = false;
							}
							
							if (Earnings5 != _earnings5)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings5]=@Earnings5";
								SqlHelper.AddWithValue(cmd, "@Earnings5", Earnings5);
								anyDirty = true; first = false;
							}
							
							if (Earnings6 != _earnings6)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings6]=@Earnings6";
								SqlHelper.AddWithValue(cmd, "@Earnings6", Earnings6);
								anyDirty = true; first = false;
							}
							
							if (Earnings7 != _earnings7)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings7]=@Earnings7";
								SqlHelper.AddWithValue(cmd, "@Earnings7", Earnings7);
								anyDirty = true; first = false;
							}
							
							if (Earnings8 != _earnings8)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings8]=@Earnings8";
								SqlHelper.AddWithValue(cmd, "@Earnings8", Earnings8);
								anyDirty = true; first = false;
							}
							
							if (Earnings9 != _earnings9)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings9]=@Earnings9";
								SqlHelper.AddWithValue(cmd, "@Earnings9", Earnings9);
								anyDirty = true; first = false;
							}
							
							if (Earnings10 != _earnings10)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings10]=@Earnings10";
								SqlHelper.AddWithValue(cmd, "@Earnings10", Earnings10);
								anyDirty = true; first = false;
							}
							
							if (Earnings11 != _earnings11)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings11]=@Earnings11";
								SqlHelper.AddWithValue(cmd, "@Earnings11", Earnings11);
								anyDirty = true; first = false;
							}
							
							if (Earnings12 != _earnings12)
							{
								cmd.CommandText += (first ? "" : ",") + "[Earnings12]=@Earnings12";
								SqlHelper.AddWithValue(cmd, "@Earnings12", Earnings12);
								anyDirty = true; first = false;
							}
							
							if (Base1 != _base1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base1]=@Base1";
								SqlHelper.AddWithValue(cmd, "@Base1", Base1);
								anyDirty = true; first = false;
							}
							
							if (Base2 != _base2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base2]=@Base2";
								SqlHelper.AddWithValue(cmd, "@Base2", Base2);
								anyDirty = true; first = false;
							}
							
							if (Base3 != _base3)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base3]=@Base3";
								SqlHelper.AddWithValue(cmd, "@Base3", Base3);
								anyDirty = true; first = false;
							}
							
							if (Base4 != _base4)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base4]=@Base4";
								SqlHelper.AddWithValue(cmd, "@Base4", Base4);
								anyDirty = true; first = false;
							}
							
							if (Base5 != _base5)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base5]=@Base5";
								SqlHelper.AddWithValue(cmd, "@Base5", Base5);
								anyDirty = true; first = false;
							}
							
							if (Base6 != _base6)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base6]=@Base6";
								SqlHelper.AddWithValue(cmd, "@Base6", Base6);
								anyDirty = true; first = false;
							}
							
							if (Base7 != _base7)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base7]=@Base7";
								SqlHelper.AddWithValue(cmd, "@Base7", Base7);
								anyDirty = true; first = false;
							}
							
							if (Base8 != _base8)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base8]=@Base8";
								SqlHelper.AddWithValue(cmd, "@Base8", Base8);
								anyDirty = true; first = false;
							}
							
							if (Base9 != _base9)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base9]=@Base9";
								SqlHelper.AddWithValue(cmd, "@Base9", Base9);
								anyDirty = true; first = false;
							}
							
							if (Base10 != _base10)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base10]=@Base10";
								SqlHelper.AddWithValue(cmd, "@Base10", Base10);
								anyDirty = true; first = false;
							}
							
							if (Base11 != _base11)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base11]=@Base11";
								SqlHelper.AddWithValue(cmd, "@Base11", Base11);
								anyDirty = true; first = false;
							}
							
							if (Base12 != _base12)
							{
								cmd.CommandText += (first ? "" : ",") + "[Base12]=@Base12";
								SqlHelper.AddWithValue(cmd, "@Base12", Base12);
								anyDirty = true; first = false;
							}
							
							if (Percent1 != _percent1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent1]=@Percent1";
								SqlHelper.AddWithValue(cmd, "@Percent1", Percent1);
								anyDirty = true; first = false;
							}
							
							if (Percent2 != _percent2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent2]=@Percent2";
								SqlHelper.AddWithValue(cmd, "@Percent2", Percent2);
								anyDirty = true; first = false;
							}
							
							if (Percent3 != _percent3)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent3]=@Percent3";
								SqlHelper.AddWithValue(cmd, "@Percent3", Percent3);
								anyDirty = true; first = false;
							}
							
							if (Percent4 != _percent4)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent4]=@Percent4";
								SqlHelper.AddWithValue(cmd, "@Percent4", Percent4);
								anyDirty = true; first = false;
							}
							
							if (Percent5 != _percent5)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent5]=@Percent5";
								SqlHelper.AddWithValue(cmd, "@Percent5", Percent5);
								anyDirty = true; first = false;
							}
							
							if (Percent6 != _percent6)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent6]=@Percent6";
								SqlHelper.AddWithValue(cmd, "@Percent6", Percent6);
								anyDirty = true; first = false;
							}
							
							if (Percent7 != _percent7)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent7]=@Percent7";
								SqlHelper.AddWithValue(cmd, "@Percent7", Percent7);
								anyDirty = true; first = false;
							}
							
							if (Percent8 != _percent8)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent8]=@Percent8";
								SqlHelper.AddWithValue(cmd, "@Percent8", Percent8);
								anyDirty = true; first = false;
							}
							
							if (Percent9 != _percent9)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent9]=@Percent9";
								SqlHelper.AddWithValue(cmd, "@Percent9", Percent9);
								anyDirty = true; first = false;
							}
							
							if (Percent10 != _percent10)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent10]=@Percent10";
								SqlHelper.AddWithValue(cmd, "@Percent10", Percent10);
								anyDirty = true; first = false;
							}
							
							if (Percent11 != _percent11)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent11]=@Percent11";
								SqlHelper.AddWithValue(cmd, "@Percent11", Percent11);
								anyDirty = true; first = false;
							}
							
							if (Percent12 != _percent12)
							{
								cmd.CommandText += (first ? "" : ",") + "[Percent12]=@Percent12";
								SqlHelper.AddWithValue(cmd, "@Percent12", Percent12);
								anyDirty = true; first = false;
							}
							
							if (MiscField1 != _miscField1)
							{
								cmd.CommandText += (first ? "" : ",") + "[MiscField1]=@MiscField1";
								SqlHelper.AddWithValue(cmd, "@MiscField1", MiscField1);
								anyDirty = true; first = false;
							}
							
							if (MiscField2 != _miscField2)
							{
								cmd.CommandText += (first ? "" : ",") + "[MiscField2]=@MiscField2";
								SqlHelper.AddWithValue(cmd, "@MiscField2", MiscField2);
								anyDirty = true; first = false;
							}
							
							if (MiscField3 != _miscField3)
							{
								cmd.CommandText += (first ? "" : ",") + "[MiscField3]=@MiscField3";
								SqlHelper.AddWithValue(cmd, "@MiscField3", MiscField3);
								anyDirty = true; first = false;
							}
							
							if (MiscField4 != _miscField4)
							{
								cmd.CommandText += (first ? "" : ",") + "[MiscField4]=@MiscField4";
								SqlHelper.AddWithValue(cmd, "@MiscField4", MiscField4);
								anyDirty = true; first = false;
							}
							
							if (MiscField5 != _miscField5)
							{
								cmd.CommandText += (first ? "" : ",") + "[MiscField5]=@MiscField5";
								SqlHelper.AddWithValue(cmd, "@MiscField5", MiscField5);
								anyDirty = true; first = false;
							}
							
							if (MiscField6 != _miscField6)
							{
								cmd.CommandText += (first ? "" : ",") + "[MiscField6]=@MiscField6";
								SqlHelper.AddWithValue(cmd, "@MiscField6", MiscField6);
								anyDirty = true; first = false;
							}
							
							// MethodNo and CountryCode are the last columns in the SET list. The
							// audit columns are not part of the UPDATE.
							if (MethodNo != _methodNo)
							{
								cmd.CommandText += (first ? "" : ",") + "[MethodNo]=@MethodNo";
								SqlHelper.AddWithValue(cmd, "@MethodNo", MethodNo);
								anyDirty = true; first = false;
							}
							
							if (CountryCode != _countryCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[CountryCode]=@CountryCode";
								SqlHelper.AddWithValue(cmd, "@CountryCode", CountryCode);
								anyDirty = true; first = false;
							}
														
							// The WHERE is appended even when nothing is dirty. That leaves the
							// text "SET  WHERE", but it is never executed because of the anyDirty
							// check.
							cmd.CommandText += " WHERE [Seqnum]=@Seqnum ";
							SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
							// Optimistic concurrency: the row must still have the
							// LastChangedDateTime this object loaded. If another save changed that
							// value since, the WHERE matches no row.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								// Uses the property, not the snapshot field. After Merge or a
								// direct assignment, the concurrency check uses that newer value.
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// With no dirty column, no SQL runs and no "Save" result is added, but
							// PostSave below still runs.
							if (anyDirty)
							{
								// ExecuteUpdateWithErrorReporting receives 1 together with the
								// command, and its outcome is recorded under "Save".
								var updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", updateResponse);

								if (!updateResponse.IsError)
								{
									// Reloading resets the snapshot to the stored values, so the
									// columns just written are no longer dirty, and it picks up
									// audit values set in the database.
									Refresh();
								}
							}
							
							// Called on every path that passed validation, whether or not an
							// UPDATE ran or succeeded.
							this.PostSave(response, skipValidation);
						}
					}
					else
					{
						// The insert path follows the same PreSave, validate, PostSave sequence
						// under ModelOperation.Insert.
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(response, skipValidation);

						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!response.IsError)
						{
							// Lists every data column but neither Seqnum nor the audit columns.
							// The new key comes back as the identity, and the audit values are
							// read by the Refresh that follows.
							cmd.CommandText = "INSERT INTO [dbo].[TaxRates] ([Subst_Code],[Description],[EffectiveDate],[Empty],[Earnings1],[Earnings2],[Earnings3],[Earnings4],[Earnings5],[Earnings6],[Earnings7],[Earnings8],[Earnings9],[Earnings10],[Earnings11],[Earnings12],[Base1],[Base2],[Base3],[Base4],[Base5],[Base6],[Base7],[Base8],[Base9],[Base10],[Base11],[Base12],[Percent1],[Percent2],[Percent3],[Percent4],[Percent5],[Percent6],[Percent7],[Percent8],[Percent9],[Percent10],[Percent11],[Percent12],[MiscField1],[MiscField2],[MiscField3],[MiscField4],[MiscField5],[MiscField6],[MethodNo],[CountryCode]) VALUES (@Subst_Code,@Description,@EffectiveDate,@Empty,@Earnings1,@Earnings2,@Earnings3,@Earnings4,@Earnings5,@Earnings6,@Earnings7,@Earnings8,@Earnings9,@Earnings10,@Earnings11,@Earnings12,@Base1,@Base2,@Base3,@Base4,@Base5,@Base6,@Base7,@Base8,@Base9,@Base10,@Base11,@Base12,@Percent1,@Percent2,@Percent3,@Percent4,@Percent5,@Percent6,@Percent7,@Percent8,@Percent9,@Percent10,@Percent11,@Percent12,@MiscField1,@MiscField2,@MiscField3,@MiscField4,@MiscField5,@MiscField6,@MethodNo,@CountryCode)";
							// Each parameter name must match a placeholder in the VALUES list. A
							// missing or misspelled one makes the whole INSERT fail.
							SqlHelper.AddWithValue(cmd, "@Subst_Code", SqlDbType.VarChar, SUBST_CODE_SIZE, AbstractBaseModel.EvalSqlString(false,true,Subst_Code));
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false,true,Description));
							SqlHelper.AddWithValue(cmd, "@EffectiveDate", EffectiveDate);
							SqlHelper.AddWithValue(cmd, "@Empty", SqlDbType.VarChar, EMPTY_SIZE, AbstractBaseModel.EvalSqlString(false,true,Empty));
							SqlHelper.AddWithValue(cmd, "@Earnings1", Earnings1);
							SqlHelper.AddWithValue(cmd, "@Earnings2", Earnings2);
							SqlHelper.AddWithValue(cmd, "@Earnings3", Earnings3);
							SqlHelper.AddWithValue(cmd, "@Earnings4", Earnings4);
							SqlHelper.AddWithValue(cmd, "@Earnings5", Earnings5);
							SqlHelper.AddWithValue(cmd, "@Earnings6", Earnings6);
							SqlHelper.AddWithValue(cmd, "@Earnings7", Earnings7);
							SqlHelper.AddWithValue(cmd, "@Earnings8", Earnings8);
							SqlHelper.AddWithValue(cmd, "@Earnings9", Earnings9);
							SqlHelper.AddWithValue(cmd, "@Earnings10", Earnings10);
							SqlHelper.AddWithValue(cmd, "@Earnings11", Earnings11);
							SqlHelper.AddWithValue(cmd, "@Earnings12", Earnings12);
							SqlHelper.AddWithValue(cmd, "@Base1", Base1);
							SqlHelper.AddWithValue(cmd, "@Base2", Base2);
							SqlHelper.AddWithValue(cmd, "@Base3", Base3);
							SqlHelper.AddWithValue(cmd, "@Base4", Base4);
							SqlHelper.AddWithValue(cmd, "@Base5", Base5);
							SqlHelper.AddWithValue(cmd, "@Base6", Base6);
							SqlHelper.AddWithValue(cmd, "@Base7", Base7);
							SqlHelper.AddWithValue(cmd, "@Base8", Base8);
							SqlHelper.AddWithValue(cmd, "@Base9", Base9);
							SqlHelper.AddWithValue(cmd, "@Base10", Base10);
							SqlHelper.AddWithValue(cmd, "@Base11", Base11);
							SqlHelper.AddWithValue(cmd, "@Base12", Base12);
							SqlHelper.AddWithValue(cmd, "@Percent1", Percent1);
							SqlHelper.AddWithValue(cmd, "@Percent2", Percent2);
							SqlHelper.AddWithValue(cmd, "@Percent3", Percent3);
							SqlHelper.AddWithValue(cmd, "@Percent4", Percent4);
							SqlHelper.AddWithValue(cmd, "@Percent5", Percent5);
							SqlHelper.AddWithValue(cmd, "@Percent6", Percent6);
							SqlHelper.AddWithValue(cmd, "@Percent7", Percent7);
							SqlHelper.AddWithValue(cmd, "@Percent8", Percent8);
							SqlHelper.AddWithValue(cmd, "@Percent9", Percent9);
							SqlHelper.AddWithValue(cmd, "@Percent10", Percent10);
							SqlHelper.AddWithValue(cmd, "@Percent11", Percent11);
							SqlHelper.AddWithValue(cmd, "@Percent12", Percent12);
							SqlHelper.AddWithValue(cmd, "@MiscField1", MiscField1);
							SqlHelper.AddWithValue(cmd, "@MiscField2", MiscField2);
							SqlHelper.AddWithValue(cmd, "@MiscField3", MiscField3);
							SqlHelper.AddWithValue(cmd, "@MiscField4", MiscField4);
							SqlHelper.AddWithValue(cmd, "@MiscField5", MiscField5);
							SqlHelper.AddWithValue(cmd, "@MiscField6", MiscField6);
							SqlHelper.AddWithValue(cmd, "@MethodNo", MethodNo);
							SqlHelper.AddWithValue(cmd, "@CountryCode", CountryCode);

							// On success the helper's response carries the new row's identity
							// value.
							var insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", insertResponse);

							if (!insertResponse.IsError)
							{
								// Storing the identity first is required: Refresh reloads by
								// Seqnum, and ExistsInDatabase turns true only once Seqnum is
								// nonzero.
								this.Seqnum = insertResponse.Identity;
								this.Refresh();
							}

							this.PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				// If the failure happened before a response was built, for example while getting
				// the command, one is created here. Insert or Update is chosen by the key as it
				// stands now.
				if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", x);
			}
			
			return response;
		}
		
		/// <summary>
		/// Rereads this object's row by Seqnum and replaces both properties and snapshot through
		/// Init, discarding unsaved edits. It returns false if no row has this key or the query
		/// fails, and the object is left untouched in both cases.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = TaxRates.BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						// A Seqnum of 0 or a deleted row reads nothing, so success stays false.
						if (dr.Read())
						{
							Init(dr);
							success = true;
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				success = false;
			}

			return success;
		}
		
		
		/// <summary>
		/// Loads one row by key. It returns null when the key is absent or the query fails.
		/// </summary>
		public static TaxRates Get(int Seqnum)
		{
			TaxRates find = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = TaxRates.BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						if (dr.Read())
						{
							find = new TaxRates(dr);
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				find = null;
			}

			return find;
		}
		
		
		
		/// <summary>
		/// Loads the rows whose keys are in the list. Keys with no row are skipped, and the list's
		/// order is not kept because the query has no ORDER BY.
		/// </summary>
		public static List<TaxRates> Get(List<int> Seqnum)
		{
			List<TaxRates> list = new List<TaxRates>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = TaxRates.BASE_QUERY + "WHERE ";
					// SqlHelper.AddSqlInClause writes the "[Seqnum] IN (...)" condition after the
					// "WHERE " already in the text and adds its parameters named from "@Param".
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Seqnum]", Seqnum, false, false);
					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						while (dr.Read())
						{
							list.Add(new TaxRates(dr));
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				list = new List<TaxRates>();
			}

			return list;
		}
		
		/// <summary>
		/// Discards unsaved edits by copying every snapshot field back into its property, Seqnum
		/// and audit values included. Afterwards Save would find nothing dirty.
		/// </summary>
		public void ResetFromCached()
		{
			this.Seqnum = this._seqnum;
			this.Subst_Code = this._subst_Code;
			this.Description = this._description;
			this.EffectiveDate = this._effectiveDate;
			this.Empty = this._empty;
			this.Earnings1 = this._earnings1;
			this.Earnings2 = this._earnings2;
			this.Earnings3 = this._earnings3;
			this.Earnings4 = this._earnings4;
			this.Earnings5 = this._earnings5;
			this.Earnings6 = this._earnings6;
			this.Earnings7 = this._earnings7;
			this.Earnings8 = this._earnings8;
			this.Earnings9 = this._earnings9;
			this.Earnings10 = this._earnings10;
			this.Earnings11 = this._earnings11;
			this.Earnings12 = this._earnings12;
			this.Base1 = this._base1;
			this.Base2 = this._base2;
			this.Base3 = this._base3;
			this.Base4 = this._base4;
			this.Base5 = this._base5;
			this.Base6 = this._base6;
			this.Base7 = this._base7;
			this.Base8 = this._base8;
			this.Base9 = this._base9;
			this.Base10 = this._base10;
			this.Base11 = this._base11;
			this.Base12 = this._base12;
			this.Percent1 = this._percent1;
			this.Percent2 = this._percent2;
			this.Percent3 = this._percent3;
			this.Percent4 = this._percent4;
			this.Percent5 = this._percent5;
			this.Percent6 = this._percent6;
			this.Percent7 = this._percent7;
			this.Percent8 = this._percent8;
			this.Percent9 = this._percent9;
			this.Percent10 = this._percent10;
			this.Percent11 = this._percent11;
			this.Percent12 = this._percent12;
			this.MiscField1 = this._miscField1;
			this.MiscField2 = this._miscField2;
			this.MiscField3 = this._miscField3;
			this.MiscField4 = this._miscField4;
			this.MiscField5 = this._miscField5;
			this.MiscField6 = this._miscField6;
			this.MethodNo = this._methodNo;
			this.CountryCode = this._countryCode;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

		/// <summary>
		/// Deletes this object's row by Seqnum after optional validation. Any exception is logged
		/// and recorded under "Delete" in the returned response instead of being thrown.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{							
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!response.IsError)
					{	
						cmd.CommandText = "DELETE FROM [dbo].[TaxRates] WHERE [Seqnum]=@Seqnum";
						SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

						var deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", deleteResponse);

						// PostDelete runs whenever validation passed, whether or not the DELETE
						// itself reported an error.
						this.PostDelete(response);

						if (!deleteResponse.IsError)
						{
							// On success, clearing the key makes ExistsInDatabase false. The data
							// columns keep their values, so a later Save would insert them as a
							// new row. LastChangedBy becomes "" here, while the default
							// constructor uses null.
							this.Seqnum = this._seqnum = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				response.AddResult("Delete", x);
			}
			
			return response;
		}
		
		public override string ToString() { return "TaxRates"; }

		/// <summary>
		/// Identity is the key alone. Two unsaved objects, both with Seqnum 0, compare equal
		/// whatever their other values.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is TaxRates && ((TaxRates)obj).Seqnum == this.Seqnum);
		}

		/// <summary>
		/// Hashes the same Seqnum that Equals compares. Saving an object changes its hash, so a
		/// saved object that was already in a hashed collection must be removed first and added
		/// back afterward.
		/// </summary>
		public override int GetHashCode()
		{
			return Seqnum.GetHashCode();
		}
	}
}
