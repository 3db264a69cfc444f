/*
 * Maps one row of dbo.Supplier to an object and holds the static queries, save, refresh and delete
 * for it. Every load goes through BASE_QUERY and Init, which read columns by ordinal and fill each
 * property together with a private snapshot field. Save compares the properties with those
 * snapshot fields, so an update writes only changed columns, and it guards the update with
 * LastChangedDateTime. The reader constructor, the copy constructor given a non-null source, and
 * Merge call AddOnInit(false), which replaces the year-to-date purchase properties with totals
 * summed from dbo.ActsPay for the supplier's name. The name-based lookups, the list queries and
 * the active check swallow any exception and return null, an empty list or true. The key-based
 * methods do the same but also log the exception.
 */
namespace Zenlavo.Model.Common
{
	using Zenlavo.Database;
	using Zenlavo.Model.Common.Attachments;
	using Zenlavo.Model.Types;
	using Zenlavo.Model.Validation;
	using Zenlavo.Model.Validation.Common;
	using Zenlavo.Utility;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// Class for managing Supplier data
	/// </summary>
	public class Supplier : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
	{
		// Loggging
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Supplier).FullName);
		
		// Constants for table and field names and sizes
		public static readonly string TABLE = "Supplier";
		/// <summary>
		/// Column names of [dbo].[Supplier]. The SQL text in this class spells the same names out
		/// literally, so renaming a column means changing both places.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Description = "Supplier";
		public static readonly string CN_Supl_Address1 = "Supl_Address1";
		public static readonly string CN_Supl_Address2 = "Supl_Address2";
		public static readonly string CN_Supl_City_State = "Supl_City_State";
		public static readonly string CN_Supl_Cont = "Supl_Cont";
		public static readonly string CN_Supl_Cont_Phone = "Supl_Cont_Phone";
		public static readonly string CN_Pay_To = "Pay_To";
		public static readonly string CN_Address1 = "Address1";
		public static readonly string CN_Address2 = "Address2";
		public static readonly string CN_City_State = "City_State";
		public static readonly string CN_Payee_Cont = "Payee_Cont";
		public static readonly string CN_Payee_Cont_Phone = "Payee_Cont_Phone";
		public static readonly string CN_Terms_Days = "Terms_Days";
		public static readonly string CN_Disc_Perc = "Disc_Perc";
		public static readonly string CN_Ytd_Purch_Grs = "Ytd_Purch_Grs";
		public static readonly string CN_Ytd_Purch_Net = "Ytd_Purch_Net";
		public static readonly string CN_Account_No = "Account_No";
		public static readonly string CN_SS_Number = "SS_Number";
		public static readonly string CN_EMail = "EMail";
		public static readonly string CN_Load = "Load";
		public static readonly string CN_Supl_Cont_FaxNumber = "Supl_Cont_FaxNumber";
		public static readonly string CN_FaxNumber = "FaxNumber";
		public static readonly string CN_OrderDesk = "OrderDesk";
		public static readonly string CN_CustomerService = "CustomerService";
		public static readonly string CN_SalesRepPhone = "SalesRepPhone";
		public static readonly string CN_SalesRepCell = "SalesRepCell";
		public static readonly string CN_SalesRepEMail = "SalesRepEMail";
		public static readonly string CN_DistrictManager = "DistrictManager";
		public static readonly string CN_CreditDept = "CreditDept";
		public static readonly string CN_BankActNumber = "BankActNumber";
		public static readonly string CN_TRNumber = "TRNumber";
		public static readonly string CN_Type = "Type";
		public static readonly string CN_PreNote = "PreNote";
		public static readonly string CN_InActive = "InActive";
		public static readonly string CN_DoNotPay = "DoNotPay";
		public static readonly string CN_DoNotAccrue = "DoNotAccrue";
		public static readonly string CN_RemittanceEMail = "RemittanceEMail";
		public static readonly string CN_LodgementRef = "LodgementRef";
		public static readonly string CN_NoTaxDoc = "NoTaxDoc";
		public static readonly string CN_ContractorLic = "ContractorLic";
		public static readonly string CN_ContractorLicBegin = "ContractorLicBegin";
		public static readonly string CN_ContractorLicEnd = "ContractorLicEnd";
		public static readonly string CN_SpecialtyLic = "SpecialtyLic";
		public static readonly string CN_SpecialtyLicBegin = "SpecialtyLicBegin";
		public static readonly string CN_SpecialtyLicEnd = "SpecialtyLicEnd";
		public static readonly string CN_SelfInsCert = "SelfInsCert";
		public static readonly string CN_SelfInsCertBegin = "SelfInsCertBegin";
		public static readonly string CN_SelfInsCertEnd = "SelfInsCertEnd";
		public static readonly string CN_WorkCompPolicy = "WorkCompPolicy";
		public static readonly string CN_WorkCompPolicyBegin = "WorkCompPolicyBegin";
		public static readonly string CN_WorkCompPolicyEnd = "WorkCompPolicyEnd";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_GST_Number = "GST_Number";

		/// <summary>
		/// Maximum lengths, passed as the VarChar size of each text parameter in both branches of
		/// Save; SUPPLIER_SIZE applies to Description. Type has no size constant and is sent as a
		/// Char of length 1.
		/// </summary>
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int SUPL_ADDRESS1_SIZE = 30;
		public static readonly int SUPL_ADDRESS2_SIZE = 30;
		public static readonly int SUPL_CITY_STATE_SIZE = 30;
		public static readonly int SUPL_CONT_SIZE = 30;
		public static readonly int SUPL_CONT_PHONE_SIZE = 12;
		public static readonly int PAY_TO_SIZE = 80;
		public static readonly int ADDRESS1_SIZE = 30;
		public static readonly int ADDRESS2_SIZE = 30;
		public static readonly int CITY_STATE_SIZE = 30;
		public static readonly int PAYEE_CONT_SIZE = 30;
		public static readonly int PAYEE_CONT_PHONE_SIZE = 12;
		public static readonly int ACCOUNT_NO_SIZE = 20;
		public static readonly int SS_NUMBER_SIZE = 11;
		public static readonly int EMAIL_SIZE = 100;
		public static readonly int SUPL_CONT_FAXNUMBER_SIZE = 12;
		public static readonly int FAXNUMBER_SIZE = 12;
		public static readonly int ORDERDESK_SIZE = 12;
		public static readonly int CUSTOMERSERVICE_SIZE = 12;
		public static readonly int SALESREPPHONE_SIZE = 12;
		public static readonly int SALESREPCELL_SIZE = 12;
		public static readonly int SALESREPEMAIL_SIZE = 100;
		public static readonly int DISTRICTMANAGER_SIZE = 12;
		public static readonly int CREDITDEPT_SIZE = 12;
		public static readonly int BANKACTNUMBER_SIZE = 17;
		public static readonly int TRNUMBER_SIZE = 9;
		public static readonly int REMITTANCEEMAIL_SIZE = 100;
		public static readonly int LODGEMENTREF_SIZE = 18;
		public static readonly int CONTRACTORLIC_SIZE = 30;
		public static readonly int CONTRACTORLICBEGIN_SIZE = 8;
		public static readonly int CONTRACTORLICEND_SIZE = 8;
		public static readonly int SPECIALTYLIC_SIZE = 30;
		public static readonly int SPECIALTYLICBEGIN_SIZE = 8;
		public static readonly int SPECIALTYLICEND_SIZE = 8;
		public static readonly int SELFINSCERT_SIZE = 30;
		public static readonly int SELFINSCERTBEGIN_SIZE = 8;
		public static readonly int SELFINSCERTEND_SIZE = 8;
		public static readonly int WORKCOMPPOLICY_SIZE = 30;
		public static readonly int WORKCOMPPOLICYBEGIN_SIZE = 8;
		public static readonly int WORKCOMPPOLICYEND_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int GST_NUMBER_SIZE = 30;

		// Query that can be used to fetch everything in the corresponding table
		internal static string BASE_QUERY = "SELECT [Supplier].[SeqNum],"
			+ "[Supplier].[Supplier],[Supplier].[Supl_Address1],[Supplier].[Supl_Address2],[Supplier].[Supl_City_State],"
			+ "[Supplier].[Supl_Cont],[Supplier].[Supl_Cont_Phone],[Supplier].[Pay_To],[Supplier].[Address1],[Supplier].[Address2],"
			+ "[Supplier].[City_State],[Supplier].[Payee_Cont],[Supplier].[Payee_Cont_Phone],[Supplier].[Terms_Days],"
			+ "[Supplier].[Disc_Perc],[Supplier].[Ytd_Purch_Grs],[Supplier].[Ytd_Purch_Net],[Supplier].[Account_No],"
			+ "[Supplier].[SS_Number],[Supplier].[EMail],[Supplier].[Load],[Supplier].[Supl_Cont_FaxNumber],[Supplier].[FaxNumber],"
			+ "[Supplier].[OrderDesk],[Supplier].[CustomerService],[Supplier].[SalesRepPhone],[Supplier].[SalesRepCell],"
			+ "[Supplier].[SalesRepEMail],[Supplier].[DistrictManager],[Supplier].[CreditDept],[Supplier].[BankActNumber],"
			+ "[Supplier].[TRNumber],[Supplier].[Type],[Supplier].[PreNote],[Supplier].[InActive],[Supplier].[DoNotPay],"
			+ "[Supplier].[DoNotAccrue],[Supplier].[RemittanceEMail],[Supplier].[LodgementRef],[Supplier].[NoTaxDoc],"
			+ "[Supplier].[ContractorLic],[Supplier].[ContractorLicBegin],[Supplier].[ContractorLicEnd],[Supplier].[SpecialtyLic],"
			+ "[Supplier].[SpecialtyLicBegin],[Supplier].[SpecialtyLicEnd],[Supplier].[SelfInsCert],[Supplier].[SelfInsCertBegin],"
			+ "[Supplier].[SelfInsCertEnd],[Supplier].[WorkCompPolicy],[Supplier].[WorkCompPolicyBegin],[Supplier].[WorkCompPolicyEnd],"
			+ "[Supplier].[InsertedBy],[Supplier].[InsertedDateTime],[Supplier].[LastChangedBy],[Supplier].[LastChangedDateTime],"
			+ "[Supplier].[GST_Number] "
			+ "FROM [dbo].[Supplier] WITH(NOLOCK) ";

		#region Fields
		/// <summary>
		/// Snapshot of each column as last loaded by Init or copied by the copy constructor. Save
		/// compares the public properties with these fields to decide which columns go into the
		/// UPDATE, and ResetFromCached copies them back. Assigning a property never touches its
		/// field, so an edit stays pending until a load or Delete rewrites the snapshot.
		/// </summary>
		private int _seqNum;
		private string _description;
		private string _supl_Address1;
		private string _supl_Address2;
		private string _supl_City_State;
		private string _supl_Cont;
		private string _supl_Cont_Phone;
		private string _pay_To;
		private string _address1;
		private string _address2;
		private string _city_State;
		private string _payee_Cont;
		private string _payee_Cont_Phone;
		private short _terms_Days;
		private double _disc_Perc;
		private double _ytd_Purch_Grs;
		private double _ytd_Purch_Net;
		private string _account_No;
		private string _sS_Number;
		private string _eMail;
		private double _load;
		private string _supl_Cont_FaxNumber;
		private string _faxNumber;
		private string _orderDesk;
		private string _customerService;
		private string _salesRepPhone;
		private string _salesRepCell;
		private string _salesRepEMail;
		private string _districtManager;
		private string _creditDept;
		private string _bankActNumber;
		private string _tRNumber;
		private string _type;
		private bool _preNote;
		private bool _inActive;
		private byte _doNotPay;
		private bool _doNotAccrue;
		private string _remittanceEMail;
		private string _lodgementRef;
		private bool _noTaxDoc;
		private string _contractorLic;
		/// <summary>
		/// Parsed by Date.DateFromString from the string columns at ordinals 41 to 51. Save
		/// compares these with != against the property, so the way Date defines that operator
		/// decides whether a date counts as changed.
		/// </summary>
		private Date _contractorLicBegin;
		private Date _contractorLicEnd;
		private string _specialtyLic;
		private Date _specialtyLicBegin;
		private Date _specialtyLicEnd;
		private string _selfInsCert;
		private Date _selfInsCertBegin;
		private Date _selfInsCertEnd;
		private string _workCompPolicy;
		private Date _workCompPolicyBegin;
		private Date _workCompPolicyEnd;
		private string _insertedBy;
		/// <summary>
		/// Nullable because SqlHelper.GetNullableDate can yield no value. A null
		/// LastChangedDateTime makes Save match the row with IS NULL instead of an equality test.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private string _gST_Number;
		#endregion

		/// <summary>
		/// Override of the database object abstract new object initializer
		/// </summary>
		protected override void AddOnInit(bool isDefaultConstructor)
		{
			// Both totals start at 0 on every path. A supplier from the default constructor
			// therefore reports 0, and Merge's copied totals are discarded before they are
			// recomputed.
			Ytd_Purch_Grs = 0;
			Ytd_Purch_Net = 0;

			//if this isn't a new Supplier and it is not coming from the default build
			//we want to do the query for this Supplier's gross/net purchase YTD
			if (!isDefaultConstructor)
			{
				// Runs one ActsPay query per call. For reader-built objects this replaces the Ytd
				// values Init just read from the Supplier row, while the snapshot fields keep the
				// column values. A later Save then writes the computed totals back whenever they
				// differ from the stored ones.
				GetPastYearPurchases();
			}
		}

		/// <summary>
		/// Returns the Supplier SeqNum as this object's CommentRecSeqNum
		/// </summary>
		public int CommentRecordSeqNum
		{
			// Comment records are keyed by the supplier's primary key, so an unsaved supplier
			// yields 0.
			get { return this.SeqNum; }
		}


		/// <summary>
		/// Returns PictureGroups.Supplier.
		/// </summary>
		public PictureGroups AttachmentPictureGroup
		{
			// Attachments are grouped under PictureGroups.Supplier and identified within that
			// group by AttachmentParam1.
			get { return PictureGroups.Supplier; }
		}

		/// <summary>
		/// Returns the flag that indicates if this class can provide valid
		/// attachment parameters.
		/// </summary>
		public bool HasValidParams
		{
			// Only positive keys count here, while ExistsInDatabase treats any non-zero key as
			// saved. A negative key would therefore exist but still offer no attachment
			// parameters.
			get { return (SeqNum > 0); }
		}

		/// <summary>
		/// Attachment parameter 1, as string. In the Supplier object, we need the SeqNum.
		/// </summary>
		public string AttachmentParam1
		{
			// The key as decimal text; for example, key 42 gives "42".
			get { return SeqNum.ToString(); }
		}

		/// <summary>
		/// Attachment parameter 2, as string.
		/// </summary>
		public string AttachmentParam2
		{
			// Suppliers use only the first attachment parameter, so this one and the third are
			// always null.
			get { return null; }
		}

		/// <summary>
		/// Attachment parameter 3, as string.
		/// </summary>
		public string AttachmentParam3
		{
			get { return null; }
		}

		/// <summary>
		/// Override for the default friendly name.
		/// </summary>
		public override string FriendlyNameOverride
		{
			// A fixed display name. DefaultFriendlyName returns TABLE, which is the same text
			// "Supplier".
			get { return "Supplier"; }
		}

		/// <summary>
		/// Override for the default friendly identity.
		/// </summary>
		public override string FriendlyIdentityOverride
		{
			// The friendly identity is the supplier's name from the [Supplier] column, where
			// DefaultFriendlyIdentity gives the key instead.
			get { return this.Description; }
		}


		/// <summary>
		/// Get the validator instance for this data object model
		/// </summary>
		/// <returns></returns>
		public override IDataValidator GetDataValidator()
		{
			// Creates a new validator around this instance on each call. Save and Delete each
			// request one per run unless validation is skipped.
			return new SupplierValidator(this);
		}

		/// <summary>
		/// Gets or sets the InActive flag in a "Active" form.
		/// </summary>
		/// <returns></returns>
		public bool Active
		{
			// Has no storage of its own and only negates InActive. Setting it therefore marks
			// InActive as changed for the next Save.
			get { return !this.InActive; }
			set { this.InActive = !value; }
		}

		/// <summary>
		/// Returns the list of Pay/DoNotPay options for the user to select
		/// </summary>
		/// <returns></returns>
		public static List<Tuple<bool, string>> GetPayActions()
		{
			// Pairs each bool with its display label: false is "OK TO PAY" and true is "DO NOT
			// PAY". A new list is built on each call, so callers may modify it freely.
			return new List<Tuple<bool, string>>()
			{
			  new Tuple<bool, string>(false, "OK TO PAY"),
			  new Tuple<bool, string>(true, "DO NOT PAY")
			};
		}

		/// <summary>
		/// Queries the database for past-year gross/net purchases
		/// from this supplier
		/// </summary>
		private void GetPastYearPurchases()
		{
			// Any exception, including a failed connection, drops to the catch below, which sets
			// both totals to 0 and logs nothing.
			try
			{
				// Each query method takes its command from DbLogon.SqlCommand and disposes it when
				// the using block ends.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The window runs from Date.YearAgo(now) to now, and BETWEEN includes both
					// ends.
					Date currentDate = Date.Now;
					Date yearAgoDate = Date.YearAgo(currentDate);

					// Gross sums Discountable + Non_Disc over the matching invoices, and Net also
					// subtracts Disc_Rate × Discountable per row. For one invoice with
					// Discountable 100, Non_Disc 20 and Disc_Rate 0.02, Gross is 120 and Net is
					// 120 − 2 = 118. COALESCE turns the NULL sum of zero matching rows into 0.0,
					// so a supplier with no invoices reads 0 rather than DBNull.
					cmd.CommandText = "SELECT COALESCE(Sum(Discountable + Non_Disc), 0.0) AS [Gross], "
						+ "COALESCE(Sum(Discountable + Non_Disc - Disc_Rate * Discountable), 0.0) AS [Net] "
						+ "FROM [dbo].[ActsPay] WITH(NOLOCK) WHERE [Supplier]=@Supplier AND [Inv_Date] BETWEEN @YearAgoDate AND @CurrentDate";
					// ActsPay rows are matched on the current Description value, not on the key,
					// so changing Description changes which invoices are summed.
					SqlHelper.AddWithValue(cmd, "@Supplier", this.Description);
					SqlHelper.AddWithValue(cmd, "@CurrentDate", currentDate);
					SqlHelper.AddWithValue(cmd, "@YearAgoDate", yearAgoDate);

					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						// An aggregate without GROUP BY returns exactly one row, so a single Read
						// is enough.
						if (reader.Read())
						{
							this.Ytd_Purch_Grs = reader.GetDouble(0);
							// Ordinal 0 is Gross and ordinal 1 is Net, following the SELECT order.
							this.Ytd_Purch_Net = reader.GetDouble(1);
						}
					}
				}
			}
			catch (Exception)
			{
				//reset to 0 on error
				Ytd_Purch_Grs = 0;
				Ytd_Purch_Net = 0;
			}
		}

		/// <summary>
		/// Creates and returns a new Supplier loaded with all of the fields found in the database whose name matches the given name.
		/// </summary>
		/// <returns></returns>
		public static Supplier Get(string inSupplier)
		{
			// Null means either that no supplier has that name or that the query failed; the empty
			// catch does not log.
			Supplier supplier = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// This is an equality match on the full name. If several rows share the name,
					// only the first returned is used, and no ORDER BY fixes which one that is.
					cmd.CommandText = Supplier.BASE_QUERY
						+ " Where Supplier = @Supplier";
					SqlHelper.AddWithValue(cmd, "@Supplier", inSupplier);
					// Only this lookup runs its reader through SqlHelper.ExecuteReader; the other
					// methods call cmd.ExecuteReader directly.
					using (SqlDataReader reader = SqlHelper.ExecuteReader(cmd))
					{
						if (reader.Read())
						{
							// Building from the reader also runs the ActsPay totals query for this
							// supplier.
							supplier = new Supplier(reader);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return supplier;
		}


		/// <summary>
		/// Load the supplier list
		/// </summary>
		/// <returns></returns>
		public static List<Supplier> List(bool activeOnly)
		{
			List<Supplier> list = new List<Supplier>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = Supplier.BASE_QUERY;
					// InActive=0 keeps only active rows; without the flag, inactive rows are
					// included as well.
					if (activeOnly)
					{
						cmd.CommandText += " WHERE [InActive]=0 ";
					}
					// Ordered ascending by name, using the server's collation.
					cmd.CommandText += " ORDER BY [Supplier] ASC";

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each row built this way runs its own ActsPay totals query, so
							// listing N suppliers costs N + 1 queries.
							list.Add(new Supplier(rs));
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure, even after some rows were read, returns an empty list rather than a
				// partial one.
				list = new List<Supplier>();
			}
			return list;
		}

		/// <summary>
		/// Load the supplier names list
		/// </summary>
		/// <returns></returns>
		public static List<string> ListNames(bool activeOnly)
		{
			List<string> list = new List<string>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Reads only the name column and builds no Supplier objects, so unlike List it
					// runs no ActsPay queries.
					cmd.CommandText = "SELECT [Supplier] FROM [dbo].[Supplier] WITH(NOLOCK) ";
					if (activeOnly)
					{
						cmd.CommandText += " WHERE [InActive]=0 ";
					}
					cmd.CommandText += " ORDER BY [Supplier] ASC";

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each name is trimmed of leading and trailing white space before it
							// reaches the caller.
							list.Add(rs.GetString(0).Trim());
						}
					}
				}
			}
			catch (Exception)
			{
				// A failure returns an empty list, discarding any names already read.
				list = new List<string>();
			}
			return list;
		}

		/// <summary>
		/// Load the list of Suppliers whose name contains the given text
		/// </summary>
		/// <returns></returns>
		public static List<Supplier> LegacyQuery(string name, bool activeOnly)
		{
			List<Supplier> list = new List<Supplier>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// LIKE with the text wrapped in % matches any supplier whose name contains it;
					// for example, "Acme" becomes "%Acme%". A null name concatenates as empty,
					// giving "%%", which matches every non-null name. Any % or _ inside the text
					// also acts as a LIKE wildcard.
					cmd.CommandText = Supplier.BASE_QUERY + " WHERE [Supplier] LIKE @Supplier ";
					// Unlike the other methods, this parameter goes through
					// SqlCommand.Parameters.AddWithValue, which infers the SQL type from the
					// string, instead of through SqlHelper.
					cmd.Parameters.AddWithValue("@Supplier", "%" + name + "%");

					if (activeOnly)
					{
						// The active filter is joined with AND because this query already has a
						// WHERE clause, unlike List and ListNames.
						cmd.CommandText += " AND [InActive]=0 ";
					}
					cmd.CommandText += " ORDER BY [Supplier] ASC";

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// As in List, each matching row triggers its own ActsPay totals query.
							list.Add(new Supplier(rs));
						}
					}
				}
			}
			catch (Exception)
			{
				list = new List<Supplier>();
			}
			return list;
		}

		/// <summary>
		/// Returns false if the Supplier's InActive flag is set
		/// </summary>
		/// <param name="inSupplier">Supplier Description/Name to check</param>
		/// <returns></returns>
		public static bool SupplierActive(string inSupplier)
		{
			// Starts as true, so every path that does not read a 1, including no match and any
			// failure, reports the supplier as active.
			bool retval = true;

			// Removes line feeds before the lookup. Replace runs outside the try, so a null name
			// throws to the caller instead of returning true.
			inSupplier = inSupplier.Replace("\n", "");

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Matches the name exactly. When several rows share it, ExecuteScalar returns
					// the first row's value.
					cmd.CommandText = "Select Inactive From dbo.Supplier Where Supplier = @P1";
					SqlHelper.AddWithValue(cmd, "@P1", inSupplier);

					// ExecuteScalar gives null when no row matches, so an unknown name counts as
					// active.
					object o = cmd.ExecuteScalar();
					if (o != null)
					{
						// The unboxing cast expects a byte (tinyint), and only exactly 1 makes the
						// result false. A DBNull or any other type throws InvalidCastException,
						// which the empty catch turns into true.
						if ((byte)o == 1)
						{
							retval = false;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return retval;
		}

		/// <summary>
		/// Constructor. Instantiate a new Supplier data.
		/// </summary>
		public Supplier()
		{
			// Key 0 marks the instance as unsaved, so ExistsInDatabase is false and Save inserts.
			this.SeqNum = _seqNum = 0;

			// Passing true skips the purchase query, since Description is still null at this
			// point.
			AddOnInit(true);
		}

		// Construct a new Supplier instance and copy values from the given Supplier instance
		public Supplier(Supplier supplier, bool clearPrimaryKey = true)
		  : this()
		{
			// A null source leaves the blank supplier built by this() and skips the ActsPay query.
			if (supplier != null)
			{
				// By default the key stays 0, so the copy saves as a new row. Passing
				// clearPrimaryKey as false keeps the key, and the copy then updates the source's
				// row.
				if (!clearPrimaryKey)
				{
					// Both the property and the snapshot get the source key, so Save treats the
					// copy as an existing row.
					this.SeqNum = _seqNum = supplier.SeqNum;
				}
				// Each property and its snapshot field receive the same value, so the copy starts
				// with no pending changes relative to the copied values. With the key cleared,
				// Save inserts every column anyway.
				this.Description = _description = supplier.Description;
				this.Supl_Address1 = _supl_Address1 = supplier.Supl_Address1;
				this.Supl_Address2 = _supl_Address2 = supplier.Supl_Address2;
				this.Supl_City_State = _supl_City_State = supplier.Supl_City_State;
				this.Supl_Cont = _supl_Cont = supplier.Supl_Cont;
				this.Supl_Cont_Phone = _supl_Cont_Phone = supplier.Supl_Cont_Phone;
				this.Pay_To = _pay_To = supplier.Pay_To;
				this.Address1 = _address1 = supplier.Address1;
				this.Address2 = _address2 = supplier.Address2;
				this.City_State = _city_State = supplier.City_State;
				this.Payee_Cont = _payee_Cont = supplier.Payee_Cont;
				this.Payee_Cont_Phone = _payee_Cont_Phone = supplier.Payee_Cont_Phone;
				this.Terms_Days = _terms_Days = supplier.Terms_Days;
				this.Disc_Perc = _disc_Perc = supplier.Disc_Perc;
				// These copied totals are overwritten by AddOnInit(false) below, which recomputes
				// them for the copied name. The snapshot fields keep the copied values.
				this.Ytd_Purch_Grs = _ytd_Purch_Grs = supplier.Ytd_Purch_Grs;
				this.Ytd_Purch_Net = _ytd_Purch_Net = supplier.Ytd_Purch_Net;
				this.Account_No = _account_No = supplier.Account_No;
				this.SS_Number = _sS_Number = supplier.SS_Number;
				this.EMail = _eMail = supplier.EMail;
				this.Load = _load = supplier.Load;
				this.Supl_Cont_FaxNumber = _supl_Cont_FaxNumber = supplier.Supl_Cont_FaxNumber;
				this.FaxNumber = _faxNumber = supplier.FaxNumber;
				this.OrderDesk = _orderDesk = supplier.OrderDesk;
				this.CustomerService = _customerService = supplier.CustomerService;
				this.SalesRepPhone = _salesRepPhone = supplier.SalesRepPhone;
				this.SalesRepCell = _salesRepCell = supplier.SalesRepCell;
				this.SalesRepEMail = _salesRepEMail = supplier.SalesRepEMail;
				this.DistrictManager = _districtManager = supplier.DistrictManager;
				this.CreditDept = _creditDept = supplier.CreditDept;
				this.BankActNumber = _bankActNumber = supplier.BankActNumber;
				this.TRNumber = _tRNumber = supplier.TRNumber;
				this.Type = _type = supplier.Type;
				this.PreNote = _preNote = supplier.PreNote;
				this.InActive = _inActive = supplier.InActive;
				this.DoNotPay = _doNotPay = supplier.DoNotPay;
				this.DoNotAccrue = _doNotAccrue = supplier.DoNotAccrue;
				this.RemittanceEMail = _remittanceEMail = supplier.RemittanceEMail;
				this.LodgementRef = _lodgementRef = supplier.LodgementRef;
				this.NoTaxDoc = _noTaxDoc = supplier.NoTaxDoc;
				this.ContractorLic = _contractorLic = supplier.ContractorLic;
				this.ContractorLicBegin = _contractorLicBegin = supplier.ContractorLicBegin;
				this.ContractorLicEnd = _contractorLicEnd = supplier.ContractorLicEnd;
				this.SpecialtyLic = _specialtyLic = supplier.SpecialtyLic;
				this.SpecialtyLicBegin = _specialtyLicBegin = supplier.SpecialtyLicBegin;
				this.SpecialtyLicEnd = _specialtyLicEnd = supplier.SpecialtyLicEnd;
				this.SelfInsCert = _selfInsCert = supplier.SelfInsCert;
				this.SelfInsCertBegin = _selfInsCertBegin = supplier.SelfInsCertBegin;
				this.SelfInsCertEnd = _selfInsCertEnd = supplier.SelfInsCertEnd;
				this.WorkCompPolicy = _workCompPolicy = supplier.WorkCompPolicy;
				this.WorkCompPolicyBegin = _workCompPolicyBegin = supplier.WorkCompPolicyBegin;
				this.WorkCompPolicyEnd = _workCompPolicyEnd = supplier.WorkCompPolicyEnd;
				this.InsertedBy = _insertedBy = supplier.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = supplier.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = supplier.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = supplier.LastChangedDateTime;
				this.GST_Number = _gST_Number = supplier.GST_Number;

				// Recomputes the year-to-date totals from ActsPay using the copied Description.
				AddOnInit(false);
			}
		}

		// Construct a new Supplier instance and initialize properties from database results
		internal Supplier(SqlDataReader rs)
		  : this()
		{
			// Init must run before AddOnInit, so that Description is set when the ActsPay query
			// uses it.
			Init(rs);

			AddOnInit(false);
		}

		// Initialize properties from database results
		private void Init(SqlDataReader rs)
		{
			// Ordinals 0 to 56 follow the column order of BASE_QUERY exactly, so adding or
			// reordering a column there means shifting these indexes too. The typed getters throw
			// on a NULL value, so these reads expect non-null columns. The two audit dates are the
			// exception, since they are read through GetNullableDate.
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.Supl_Address1 = _supl_Address1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.Supl_Address2 = _supl_Address2 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.Supl_City_State = _supl_City_State = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.Supl_Cont = _supl_Cont = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.Supl_Cont_Phone = _supl_Cont_Phone = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.Pay_To = _pay_To = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.City_State = _city_State = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.Payee_Cont = _payee_Cont = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.Payee_Cont_Phone = _payee_Cont_Phone = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			// Terms_Days is read as a 16-bit integer, while Disc_Perc, both Ytd columns and Load
			// are read with GetDouble. The column types must match these getters or the read
			// throws.
			this.Terms_Days = _terms_Days = rs.GetInt16(13);
			this.Disc_Perc = _disc_Perc = rs.GetDouble(14);
			this.Ytd_Purch_Grs = _ytd_Purch_Grs = rs.GetDouble(15);
			this.Ytd_Purch_Net = _ytd_Purch_Net = rs.GetDouble(16);
			this.Account_No = _account_No = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			this.SS_Number = _sS_Number = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			this.EMail = _eMail = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			this.Load = _load = rs.GetDouble(20);
			this.Supl_Cont_FaxNumber = _supl_Cont_FaxNumber = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			this.FaxNumber = _faxNumber = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			this.OrderDesk = _orderDesk = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			this.CustomerService = _customerService = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			this.SalesRepPhone = _salesRepPhone = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			this.SalesRepCell = _salesRepCell = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			this.SalesRepEMail = _salesRepEMail = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			this.DistrictManager = _districtManager = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			this.CreditDept = _creditDept = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			this.BankActNumber = _bankActNumber = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			this.TRNumber = _tRNumber = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			this.Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			// The flag columns come back as bytes and are turned into bool through
			// Utilities.ConvertType.
			this.PreNote = _preNote = Utilities.ConvertType<bool>(rs.GetByte(33), false);
			this.InActive = _inActive = Utilities.ConvertType<bool>(rs.GetByte(34), false);
			// DoNotPay is the only byte column kept as the raw byte, so every bit of it survives
			// the load.
			this.DoNotPay = _doNotPay = rs.GetByte(35);
			this.DoNotAccrue = _doNotAccrue = Utilities.ConvertType<bool>(rs.GetByte(36), false);
			this.RemittanceEMail = _remittanceEMail = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			this.LodgementRef = _lodgementRef = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			this.NoTaxDoc = _noTaxDoc = Utilities.ConvertType<bool>(rs.GetByte(39), false);
			this.ContractorLic = _contractorLic = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			// The license, certificate and policy dates are stored as strings and parsed with
			// Date.DateFromString.
			this.ContractorLicBegin = _contractorLicBegin = Date.DateFromString(rs.GetString(41));
			this.ContractorLicEnd = _contractorLicEnd = Date.DateFromString(rs.GetString(42));
			this.SpecialtyLic = _specialtyLic = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			this.SpecialtyLicBegin = _specialtyLicBegin = Date.DateFromString(rs.GetString(44));
			this.SpecialtyLicEnd = _specialtyLicEnd = Date.DateFromString(rs.GetString(45));
			this.SelfInsCert = _selfInsCert = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			this.SelfInsCertBegin = _selfInsCertBegin = Date.DateFromString(rs.GetString(47));
			this.SelfInsCertEnd = _selfInsCertEnd = Date.DateFromString(rs.GetString(48));
			this.WorkCompPolicy = _workCompPolicy = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			this.WorkCompPolicyBegin = _workCompPolicyBegin = Date.DateFromString(rs.GetString(50));
			this.WorkCompPolicyEnd = _workCompPolicyEnd = Date.DateFromString(rs.GetString(51));
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			// The two audit dates may be NULL in the database; here they become null instead of
			// throwing.
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 53);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(54));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 55);
			// GST_Number is ordinal 56, the final column of BASE_QUERY.
			this.GST_Number = _gST_Number = Utilities.EvalStringIgnoreTab(rs.GetString(56));
		}

		/// <summary>
		/// Merge the given Supplier instance into this instance.
		/// </summary>
		/// <param name="supplier"></param>
		public void Merge(Supplier supplier)
		{
			if (supplier != null)
			{
				// Copies every property except SeqNum, but not the snapshot fields, so the merged
				// values become pending changes for this instance's next Save. The audit
				// properties are copied too. Because Save puts LastChangedDateTime in its WHERE
				// clause, merging another instance's timestamp changes which row version the
				// update expects.
				this.Description = supplier.Description;
				this.Supl_Address1 = supplier.Supl_Address1;
				this.Supl_Address2 = supplier.Supl_Address2;
				this.Supl_City_State = supplier.Supl_City_State;
				this.Supl_Cont = supplier.Supl_Cont;
				this.Supl_Cont_Phone = supplier.Supl_Cont_Phone;
				this.Pay_To = supplier.Pay_To;
				this.Address1 = supplier.Address1;
				this.Address2 = supplier.Address2;
				this.City_State = supplier.City_State;
				this.Payee_Cont = supplier.Payee_Cont;
				this.Payee_Cont_Phone = supplier.Payee_Cont_Phone;
				this.Terms_Days = supplier.Terms_Days;
				this.Disc_Perc = supplier.Disc_Perc;
				this.Ytd_Purch_Grs = supplier.Ytd_Purch_Grs;
				this.Ytd_Purch_Net = supplier.Ytd_Purch_Net;
				this.Account_No = supplier.Account_No;
				this.SS_Number = supplier.SS_Number;
				this.EMail = supplier.EMail;
				this.Load = supplier.Load;
				this.Supl_Cont_FaxNumber = supplier.Supl_Cont_FaxNumber;
				this.FaxNumber = supplier.FaxNumber;
				this.OrderDesk = supplier.OrderDesk;
				this.CustomerService = supplier.CustomerService;
				this.SalesRepPhone = supplier.SalesRepPhone;
				this.SalesRepCell = supplier.SalesRepCell;
				this.SalesRepEMail = supplier.SalesRepEMail;
				this.DistrictManager = supplier.DistrictManager;
				this.CreditDept = supplier.CreditDept;
				this.BankActNumber = supplier.BankActNumber;
				this.TRNumber = supplier.TRNumber;
				this.Type = supplier.Type;
				this.PreNote = supplier.PreNote;
				this.InActive = supplier.InActive;
				this.DoNotPay = supplier.DoNotPay;
				this.DoNotAccrue = supplier.DoNotAccrue;
				this.RemittanceEMail = supplier.RemittanceEMail;
				this.LodgementRef = supplier.LodgementRef;
				this.NoTaxDoc = supplier.NoTaxDoc;
				this.ContractorLic = supplier.ContractorLic;
				this.ContractorLicBegin = supplier.ContractorLicBegin;
				this.ContractorLicEnd = supplier.ContractorLicEnd;
				this.SpecialtyLic = supplier.SpecialtyLic;
				this.SpecialtyLicBegin = supplier.SpecialtyLicBegin;
				this.SpecialtyLicEnd = supplier.SpecialtyLicEnd;
				this.SelfInsCert = supplier.SelfInsCert;
				this.SelfInsCertBegin = supplier.SelfInsCertBegin;
				this.SelfInsCertEnd = supplier.SelfInsCertEnd;
				this.WorkCompPolicy = supplier.WorkCompPolicy;
				this.WorkCompPolicyBegin = supplier.WorkCompPolicyBegin;
				this.WorkCompPolicyEnd = supplier.WorkCompPolicyEnd;
			  this.InsertedBy = supplier.InsertedBy;
			  this.InsertedDateTime = supplier.InsertedDateTime;
			  this.LastChangedBy = supplier.LastChangedBy;
			  this.LastChangedDateTime = supplier.LastChangedDateTime;
				this.GST_Number = supplier.GST_Number;
			}

			// Runs even when the source is null. The totals copied above are replaced by a fresh
			// ActsPay sum for the merged Description.
			AddOnInit(false);
		}

		/// <summary>
		/// Primary Key
		/// </summary>
		public int SeqNum { get; internal set; }

			/// <summary>
			/// Stored in the [Supplier] column. It is the lookup value for Get(string) and
			/// SupplierActive and the match value for the ActsPay totals query.
			/// </summary>
			public string Description { get; set; }

			public string Supl_Address1 { get; set; }

			public string Supl_Address2 { get; set; }

			public string Supl_City_State { get; set; }

			public string Supl_Cont { get; set; }

			public string Supl_Cont_Phone { get; set; }

			public string Pay_To { get; set; }

			public string Address1 { get; set; }

			public string Address2 { get; set; }

			public string City_State { get; set; }

			public string Payee_Cont { get; set; }

			public string Payee_Cont_Phone { get; set; }

			public short Terms_Days { get; set; }

			public double Disc_Perc { get; set; }

			/// <summary>
			/// After a constructor or Merge this holds the ActsPay gross total. After Refresh it
			/// holds the stored column value, because Refresh calls Init without AddOnInit.
			/// </summary>
			public double Ytd_Purch_Grs { get; set; }

			/// <summary>
			/// Follows the same rule as Ytd_Purch_Grs, but for the net total.
			/// </summary>
			public double Ytd_Purch_Net { get; set; }

			public string Account_No { get; set; }

			public string SS_Number { get; set; }

			public string EMail { get; set; }

			public double Load { get; set; }

			public string Supl_Cont_FaxNumber { get; set; }

			public string FaxNumber { get; set; }

			public string OrderDesk { get; set; }

			public string CustomerService { get; set; }

			public string SalesRepPhone { get; set; }

			public string SalesRepCell { get; set; }

			public string SalesRepEMail { get; set; }

			public string DistrictManager { get; set; }

			public string CreditDept { get; set; }

			public string BankActNumber { get; set; }

			public string TRNumber { get; set; }

		/// <summary>
		/// Vendor receiving remmitance via Tax Withholding or Pre-Note ACH 
		/// </summary>
			public string Type { get; set; }

			public bool PreNote { get; set; }

			/// <summary>
			/// This is the flag that List, ListNames and LegacyQuery filter on and that
			/// SupplierActive reads; Active is its negated view.
			/// </summary>
			public bool InActive { get; set; }

		/// <summary>
		/// Set on Supplier; bit flags.
		/// check does not need issuance
		/// do not issue payment without check/release #
		/// do not apply discounts
		/// </summary>
			public byte DoNotPay { get; set; }

		/// <summary>
		/// Set on Supplier. 
		/// Do not accrue discounts toward the 1099 report
		/// </summary>
			public bool DoNotAccrue { get; set; }

			public string RemittanceEMail { get; set; }

			public string LodgementRef { get; set; }

		/// <summary>
		/// Tax documentation on file-file 1099s will not print
		/// </summary>
			public bool NoTaxDoc { get; set; }

			public string ContractorLic { get; set; }

			public Date ContractorLicBegin { get; set; }

			public Date ContractorLicEnd { get; set; }

			public string SpecialtyLic { get; set; }

			public Date SpecialtyLicBegin { get; set; }

			public Date SpecialtyLicEnd { get; set; }

			public string SelfInsCert { get; set; }

			public Date SelfInsCertBegin { get; set; }

			public Date SelfInsCertEnd { get; set; }

			public string WorkCompPolicy { get; set; }

			public Date WorkCompPolicyBegin { get; set; }

			public Date WorkCompPolicyEnd { get; set; }

		/// <summary>
		/// Admin login of user who inserted this record
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// DateTime when this record was inserted
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Admin login of user who last changed this record
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// DateTime when this record was last changed
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

			/// <summary>
			/// GST_Number is the last column in BASE_QUERY and the last candidate in Save's SET
			/// list.
			/// </summary>
			public string GST_Number { get; set; }


		/// <summary>
		/// Returns true if this object's primary key value is not zero.
		/// </summary>
		public override bool ExistsInDatabase
		{
			// Any non-zero key, negative included, counts as saved. Save uses this to choose
			// UPDATE over INSERT, and Delete resets the key to 0, so a deleted instance saves as a
			// new row.
			get { return (this.SeqNum != 0); }
		}

		/// <summary>
		/// Returns true if this object's primary key value is zero.
		/// </summary>
		public override bool IsInsert
		{
			// This is always the opposite of ExistsInDatabase.
			get { return (this.ExistsInDatabase == false); }
		}

		/// <summary>
		/// Returns the Primary key value by default.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// The key as text, so an unsaved supplier shows "0".
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Returns "Supplier" by default
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				// TABLE, which holds the text "Supplier".
				return Supplier.TABLE;
			}
		}

		/// <summary>
		/// Save this object model to the database using insert/update command SQL based on this object's primary key. If the
		/// primary key is zero it does an insert, otherwise it does an update.
		/// </summary>
		/// <returns>Returns OperationResponse instance that indicates if an error was encountered and any associated messages.</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until one of the branches creates it; the catch builds a response if an
			// exception comes first.
			OperationResponseList response = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation on both paths, so anything it changes on
						// this instance is seen by the validator and by the SQL built afterwards.
						PreSave(response, skipValidation);

						if (skipValidation == false)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						// When the response reports an error, no SQL runs and PostSave is not
						// called; the response returns with its errors.
						if (response.IsError == false)
						{
							// first decides whether a comma precedes each SET item, and
							// recordsToSave records whether any column changed. If only Address1
							// and EMail changed, the text becomes "UPDATE [dbo].[Supplier] SET
							// [Address1]=@Address1,[EMail]=@EMail WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							bool first = true;
							bool recordsToSave = false;

							cmd.CommandText = "UPDATE [dbo].[Supplier] SET ";

							// String != compares by value in C#, so reassigning an equal string is
							// not a change, but null versus "" is.
							if (this.Description != _description)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Description));
								recordsToSave = true;
								first = false;
							}

							if (this.Supl_Address1 != _supl_Address1)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Supl_Address1]=@Supl_Address1";
								SqlHelper.AddWithValue(cmd, "@Supl_Address1", System.Data.SqlDbType.VarChar, SUPL_ADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Address1));
								recordsToSave = true;
								first = false;
							}

							if (this.Supl_Address2 != _supl_Address2)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Supl_Address2]=@Supl_Address2";
								SqlHelper.AddWithValue(cmd, "@Supl_Address2", System.Data.SqlDbType.VarChar, SUPL_ADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Address2));
								recordsToSave = true;
								first = false;
							}

							if (this.Supl_City_State != _supl_City_State)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Supl_City_State]=@Supl_City_State";
								SqlHelper.AddWithValue(cmd, "@Supl_City_State", System.Data.SqlDbType.VarChar, SUPL_CITY_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_City_State));
								recordsToSave = true;
								first = false;
							}

							if (this.Supl_Cont != _supl_Cont)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Supl_Cont]=@Supl_Cont";
								SqlHelper.AddWithValue(cmd, "@Supl_Cont", System.Data.SqlDbType.VarChar, SUPL_CONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Cont));
								recordsToSave = true;
								first = false;
							}

							if (this.Supl_Cont_Phone != _supl_Cont_Phone)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Supl_Cont_Phone]=@Supl_Cont_Phone";
								SqlHelper.AddWithValue(cmd, "@Supl_Cont_Phone", System.Data.SqlDbType.VarChar, SUPL_CONT_PHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Cont_Phone));
								recordsToSave = true;
								first = false;
							}

							if (this.Pay_To != _pay_To)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Pay_To]=@Pay_To";
								SqlHelper.AddWithValue(cmd, "@Pay_To", System.Data.SqlDbType.VarChar, PAY_TO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Pay_To));
								recordsToSave = true;
								first = false;
							}

							if (this.Address1 != _address1)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Address1]=@Address1";
								SqlHelper.AddWithValue(cmd, "@Address1", System.Data.SqlDbType.VarChar, ADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Address1));
								recordsToSave = true;
								first = false;
							}

							if (this.Address2 != _address2)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Address2]=@Address2";
								SqlHelper.AddWithValue(cmd, "@Address2", System.Data.SqlDbType.VarChar, ADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Address2));
								recordsToSave = true;
								first = false;
							}

							if (this.City_State != _city_State)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[City_State]=@City_State";
								SqlHelper.AddWithValue(cmd, "@City_State", System.Data.SqlDbType.VarChar, CITY_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.City_State));
								recordsToSave = true;
								first = false;
							}

							if (this.Payee_Cont != _payee_Cont)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Payee_Cont]=@Payee_Cont";
								SqlHelper.AddWithValue(cmd, "@Payee_Cont", System.Data.SqlDbType.VarChar, PAYEE_CONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Payee_Cont));
								recordsToSave = true;
								first = false;
							}

							if (this.Payee_Cont_Phone != _payee_Cont_Phone)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Payee_Cont_Phone]=@Payee_Cont_Phone";
								SqlHelper.AddWithValue(cmd, "@Payee_Cont_Phone", System.Data.SqlDbType.VarChar, PAYEE_CONT_PHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Payee_Cont_Phone));
								recordsToSave = true;
								first = false;
							}

							// Numeric and flag values are sent without an explicit size or SQL
							// type, so the helper works from the .NET value.
							if (this.Terms_Days != _terms_Days)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Terms_Days]=@Terms_Days";
								SqlHelper.AddWithValue(cmd, "@Terms_Days", this.Terms_Days);
								recordsToSave = true;
								first = false;
							}

							if (this.Disc_Perc != _disc_Perc)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Disc_Perc]=@Disc_Perc";
								SqlHelper.AddWithValue(cmd, "@Disc_Perc", this.Disc_Perc);
								recordsToSave = true;
								first = false;
							}

							if (this.Ytd_Purch_Grs != _ytd_Purch_Grs)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Ytd_Purch_Grs]=@Ytd_Purch_Grs";
								SqlHelper.AddWithValue(cmd, "@Ytd_Purch_Grs", this.Ytd_Purch_Grs);
								recordsToSave = true;
								first = false;
							}

							if (this.Ytd_Purch_Net != _ytd_Purch_Net)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Ytd_Purch_Net]=@Ytd_Purch_Net";
								SqlHelper.AddWithValue(cmd, "@Ytd_Purch_Net", this.Ytd_Purch_Net);
								recordsToSave = true;
								first = false;
							}

							if (this.Account_No != _account_No)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Account_No]=@Account_No";
								SqlHelper.AddWithValue(cmd, "@Account_No", System.Data.SqlDbType.VarChar, ACCOUNT_NO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Account_No));
								recordsToSave = true;
								first = false;
							}

							if (this.SS_Number != _sS_Number)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SS_Number]=@SS_Number";
								SqlHelper.AddWithValue(cmd, "@SS_Number", System.Data.SqlDbType.VarChar, SS_NUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SS_Number));
								recordsToSave = true;
								first = false;
							}

							if (this.EMail != _eMail)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[EMail]=@EMail";
								// The three e-mail columns pass false as EvalSqlString's second
								// argument, where the other text columns pass true.
								SqlHelper.AddWithValue(cmd, "@EMail", System.Data.SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.EMail));
								recordsToSave = true;
								first = false;
							}

							if (this.Load != _load)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Load]=@Load";
								SqlHelper.AddWithValue(cmd, "@Load", this.Load);
								recordsToSave = true;
								first = false;
							}

							if (this.Supl_Cont_FaxNumber != _supl_Cont_FaxNumber)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Supl_Cont_FaxNumber]=@Supl_Cont_FaxNumber";
								SqlHelper.AddWithValue(cmd, "@Supl_Cont_FaxNumber", System.Data.SqlDbType.VarChar, SUPL_CONT_FAXNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Cont_FaxNumber));
								recordsToSave = true;
								first = false;
							}

							if (this.FaxNumber != _faxNumber)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[FaxNumber]=@FaxNumber";
								SqlHelper.AddWithValue(cmd, "@FaxNumber", System.Data.SqlDbType.VarChar, FAXNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FaxNumber));
								recordsToSave = true;
								first = false;
							}

							if (this.OrderDesk != _orderDesk)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[OrderDesk]=@OrderDesk";
								SqlHelper.AddWithValue(cmd, "@OrderDesk", System.Data.SqlDbType.VarChar, ORDERDESK_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrderDesk));
								recordsToSave = true;
								first = false;
							}

							if (this.CustomerService != _customerService)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[CustomerService]=@CustomerService";
								SqlHelper.AddWithValue(cmd, "@CustomerService", System.Data.SqlDbType.VarChar, CUSTOMERSERVICE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustomerService));
								recordsToSave = true;
								first = false;
							}

							if (this.SalesRepPhone != _salesRepPhone)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SalesRepPhone]=@SalesRepPhone";
								SqlHelper.AddWithValue(cmd, "@SalesRepPhone", System.Data.SqlDbType.VarChar, SALESREPPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SalesRepPhone));
								recordsToSave = true;
								first = false;
							}

							if (this.SalesRepCell != _salesRepCell)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SalesRepCell]=@SalesRepCell";
								SqlHelper.AddWithValue(cmd, "@SalesRepCell", System.Data.SqlDbType.VarChar, SALESREPCELL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SalesRepCell));
								recordsToSave = true;
								first = false;
							}

							if (this.SalesRepEMail != _salesRepEMail)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SalesRepEMail]=@SalesRepEMail";
								SqlHelper.AddWithValue(cmd, "@SalesRepEMail", System.Data.SqlDbType.VarChar, SALESREPEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.SalesRepEMail));
								recordsToSave = true;
								first = false;
							}

							if (this.DistrictManager != _districtManager)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[DistrictManager]=@DistrictManager";
								SqlHelper.AddWithValue(cmd, "@DistrictManager", System.Data.SqlDbType.VarChar, DISTRICTMANAGER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DistrictManager));
								recordsToSave = true;
								first = false;
							}

							if (this.CreditDept != _creditDept)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[CreditDept]=@CreditDept";
								SqlHelper.AddWithValue(cmd, "@CreditDept", System.Data.SqlDbType.VarChar, CREDITDEPT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreditDept));
								recordsToSave = true;
								first = false;
							}

							if (this.BankActNumber != _bankActNumber)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[BankActNumber]=@BankActNumber";
								SqlHelper.AddWithValue(cmd, "@BankActNumber", System.Data.SqlDbType.VarChar, BANKACTNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BankActNumber));
								recordsToSave = true;
								first = false;
							}

							if (this.TRNumber != _tRNumber)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[TRNumber]=@TRNumber";
								SqlHelper.AddWithValue(cmd, "@TRNumber", System.Data.SqlDbType.VarChar, TRNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TRNumber));
								recordsToSave = true;
								first = false;
							}

							// Type is sent as a Char of length 1.
							if (this.Type != _type)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[Type]=@Type";
								SqlHelper.AddWithValue(cmd, "@Type", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Type));
								recordsToSave = true;
								first = false;
							}

							if (this.PreNote != _preNote)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[PreNote]=@PreNote";
								SqlHelper.AddWithValue(cmd, "@PreNote", this.PreNote);
								recordsToSave = true;
								first = false;
							}

							if (this.InActive != _inActive)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[InActive]=@InActive";
								SqlHelper.AddWithValue(cmd, "@InActive", this.InActive);
								recordsToSave = true;
								first = false;
							}

							if (this.DoNotPay != _doNotPay)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[DoNotPay]=@DoNotPay";
								SqlHelper.AddWithValue(cmd, "@DoNotPay", this.DoNotPay);
								recordsToSave = true;
								first = false;
							}

							if (this.DoNotAccrue != _doNotAccrue)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[DoNotAccrue]=@DoNotAccrue";
								SqlHelper.AddWithValue(cmd, "@DoNotAccrue", this.DoNotAccrue);
								recordsToSave = true;
								first = false;
							}

							if (this.RemittanceEMail != _remittanceEMail)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[RemittanceEMail]=@RemittanceEMail";
								SqlHelper.AddWithValue(cmd, "@RemittanceEMail", System.Data.SqlDbType.VarChar, REMITTANCEEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.RemittanceEMail));
								recordsToSave = true;
								first = false;
							}

							if (this.LodgementRef != _lodgementRef)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[LodgementRef]=@LodgementRef";
								SqlHelper.AddWithValue(cmd, "@LodgementRef", System.Data.SqlDbType.VarChar, LODGEMENTREF_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LodgementRef));
								recordsToSave = true;
								first = false;
							}

							if (this.NoTaxDoc != _noTaxDoc)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[NoTaxDoc]=@NoTaxDoc";
								SqlHelper.AddWithValue(cmd, "@NoTaxDoc", this.NoTaxDoc);
								recordsToSave = true;
								first = false;
							}

							if (this.ContractorLic != _contractorLic)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[ContractorLic]=@ContractorLic";
								SqlHelper.AddWithValue(cmd, "@ContractorLic", System.Data.SqlDbType.VarChar, CONTRACTORLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ContractorLic));
								recordsToSave = true;
								first = false;
							}

							// Date columns count as changed according to Date's != operator.
							if (this.ContractorLicBegin != _contractorLicBegin)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[ContractorLicBegin]=@ContractorLicBegin";
								SqlHelper.AddWithValue(cmd, "@ContractorLicBegin", this.ContractorLicBegin);
								recordsToSave = true;
								first = false;
							}

							if (this.ContractorLicEnd != _contractorLicEnd)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[ContractorLicEnd]=@ContractorLicEnd";
								SqlHelper.AddWithValue(cmd, "@ContractorLicEnd", this.ContractorLicEnd);
								recordsToSave = true;
								first = false;
							}

							if (this.SpecialtyLic != _specialtyLic)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SpecialtyLic]=@SpecialtyLic";
								SqlHelper.AddWithValue(cmd, "@SpecialtyLic", System.Data.SqlDbType.VarChar, SPECIALTYLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SpecialtyLic));
								recordsToSave = true;
								first = false;
							}

							if (this.SpecialtyLicBegin != _specialtyLicBegin)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SpecialtyLicBegin]=@SpecialtyLicBegin";
								SqlHelper.AddWithValue(cmd, "@SpecialtyLicBegin", this.SpecialtyLicBegin);
								recordsToSave = true;
								first = false;
							}

							if (this.SpecialtyLicEnd != _specialtyLicEnd)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SpecialtyLicEnd]=@SpecialtyLicEnd";
								SqlHelper.AddWithValue(cmd, "@SpecialtyLicEnd", this.SpecialtyLicEnd);
								recordsToSave = true;
								first = false;
							}

							if (this.SelfInsCert != _selfInsCert)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SelfInsCert]=@SelfInsCert";
								SqlHelper.AddWithValue(cmd, "@SelfInsCert", System.Data.SqlDbType.VarChar, SELFINSCERT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SelfInsCert));
								recordsToSave = true;
								first = false;
							}

							if (this.SelfInsCertBegin != _selfInsCertBegin)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SelfInsCertBegin]=@SelfInsCertBegin";
								SqlHelper.AddWithValue(cmd, "@SelfInsCertBegin", this.SelfInsCertBegin);
								recordsToSave = true;
								first = false;
							}

							if (this.SelfInsCertEnd != _selfInsCertEnd)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[SelfInsCertEnd]=@SelfInsCertEnd";
								SqlHelper.AddWithValue(cmd, "@SelfInsCertEnd", this.SelfInsCertEnd);
								recordsToSave = true;
								first = false;
							}

							if (this.WorkCompPolicy != _workCompPolicy)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[WorkCompPolicy]=@WorkCompPolicy";
								SqlHelper.AddWithValue(cmd, "@WorkCompPolicy", System.Data.SqlDbType.VarChar, WORKCOMPPOLICY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.WorkCompPolicy));
								recordsToSave = true;
								first = false;
							}

							if (this.WorkCompPolicyBegin != _workCompPolicyBegin)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[WorkCompPolicyBegin]=@WorkCompPolicyBegin";
								SqlHelper.AddWithValue(cmd, "@WorkCompPolicyBegin", this.WorkCompPolicyBegin);
								recordsToSave = true;
								first = false;
							}

							if (this.WorkCompPolicyEnd != _workCompPolicyEnd)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[WorkCompPolicyEnd]=@WorkCompPolicyEnd";
								SqlHelper.AddWithValue(cmd, "@WorkCompPolicyEnd", this.WorkCompPolicyEnd);
								recordsToSave = true;
								first = false;
							}

							// The four audit columns are never in the SET list, so this method
							// does not write them; their current values arrive through Refresh.
							if (this.GST_Number != _gST_Number)
							{
								cmd.CommandText += ((first == true) ? "" : ",") + "[GST_Number]=@GST_Number";
								SqlHelper.AddWithValue(cmd, "@GST_Number", System.Data.SqlDbType.VarChar, GST_NUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.GST_Number));
								recordsToSave = true;
								first = false;
							}

							// The leading space ends the SET list before the key filter.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// Parameters bind by name, so adding the key after the SET parameters
							// is harmless.
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

							// The UPDATE matches only if the row's LastChangedDateTime still
							// equals the value loaded here. If it has changed since, no row
							// matches and nothing is written; ExecuteUpdateWithErrorReporting
							// produces the reported result.
							if (!this.LastChangedDateTime.HasValue)
							{
								// IS NULL is needed because an equality test against NULL never
								// matches in SQL.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							//save updates
							if (recordsToSave == true)
							{
								// With no changed columns the command never runs and Refresh is
								// skipped, although PostSave below still runs.
								SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", resp);

								if (resp.IsError == false)
								{
									// Reloads the row so the snapshot fields and audit values
									// match the database. Refresh uses Init only, so afterwards
									// the Ytd properties show the stored column values, not
									// ActsPay totals.
									Refresh();
								}
							}

							// Runs whether or not the SQL succeeded, as long as the response
							// reported no error before the SQL.
							PostSave(response, skipValidation);
						}
					}
					else
					{
						// Follows the same PreSave, validation and error-gate sequence as the
						// update path.
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);

						if (skipValidation == false)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (response.IsError == false)
						{
							// Inserts every column except SeqNum, which the database assigns, and
							// the four audit columns. All values are sent whether or not they
							// differ from the snapshot.
							cmd.CommandText = "INSERT INTO [dbo].[Supplier] ([Supplier],[Supl_Address1],[Supl_Address2],[Supl_City_State],[Supl_Cont],[Supl_Cont_Phone],[Pay_To],[Address1],[Address2],[City_State],[Payee_Cont],[Payee_Cont_Phone],"
								+ "[Terms_Days],[Disc_Perc],[Ytd_Purch_Grs],[Ytd_Purch_Net],[Account_No],[SS_Number],[EMail],[Load],[Supl_Cont_FaxNumber],[FaxNumber],[OrderDesk],[CustomerService],[SalesRepPhone],[SalesRepCell],"
								+ "[SalesRepEMail],[DistrictManager],[CreditDept],[BankActNumber],[TRNumber],[Type],[PreNote],[InActive],[DoNotPay],[DoNotAccrue],[RemittanceEMail],[LodgementRef],[NoTaxDoc],[ContractorLic],"
								+ "[ContractorLicBegin],[ContractorLicEnd],[SpecialtyLic],[SpecialtyLicBegin],[SpecialtyLicEnd],[SelfInsCert],[SelfInsCertBegin],[SelfInsCertEnd],[WorkCompPolicy],[WorkCompPolicyBegin],[WorkCompPolicyEnd],[GST_Number]) "
								+ "VALUES (@Supplier,@Supl_Address1,@Supl_Address2,@Supl_City_State,@Supl_Cont,@Supl_Cont_Phone,@Pay_To,@Address1,@Address2,@City_State,@Payee_Cont,@Payee_Cont_Phone,"
								+ "@Terms_Days,@Disc_Perc,@Ytd_Purch_Grs,@Ytd_Purch_Net,@Account_No,@SS_Number,@EMail,@Load,@Supl_Cont_FaxNumber,@FaxNumber,@OrderDesk,@CustomerService,@SalesRepPhone,@SalesRepCell,"
								+ "@SalesRepEMail,@DistrictManager,@CreditDept,@BankActNumber,@TRNumber,@Type,@PreNote,@InActive,@DoNotPay,@DoNotAccrue,@RemittanceEMail,@LodgementRef,@NoTaxDoc,@ContractorLic,"
								+ "@ContractorLicBegin,@ContractorLicEnd,@SpecialtyLic,@SpecialtyLicBegin,@SpecialtyLicEnd,@SelfInsCert,@SelfInsCertBegin,@SelfInsCertEnd,@WorkCompPolicy,@WorkCompPolicyBegin,@WorkCompPolicyEnd,@GST_Number)";

							// Description goes into the [Supplier] column.
							SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Description));
							SqlHelper.AddWithValue(cmd, "@Supl_Address1", System.Data.SqlDbType.VarChar, SUPL_ADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Address1));
							SqlHelper.AddWithValue(cmd, "@Supl_Address2", System.Data.SqlDbType.VarChar, SUPL_ADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Address2));
							SqlHelper.AddWithValue(cmd, "@Supl_City_State", System.Data.SqlDbType.VarChar, SUPL_CITY_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_City_State));
							SqlHelper.AddWithValue(cmd, "@Supl_Cont", System.Data.SqlDbType.VarChar, SUPL_CONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Cont));
							SqlHelper.AddWithValue(cmd, "@Supl_Cont_Phone", System.Data.SqlDbType.VarChar, SUPL_CONT_PHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Cont_Phone));
							SqlHelper.AddWithValue(cmd, "@Pay_To", System.Data.SqlDbType.VarChar, PAY_TO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Pay_To));
							SqlHelper.AddWithValue(cmd, "@Address1", System.Data.SqlDbType.VarChar, ADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Address1));
							SqlHelper.AddWithValue(cmd, "@Address2", System.Data.SqlDbType.VarChar, ADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Address2));
							SqlHelper.AddWithValue(cmd, "@City_State", System.Data.SqlDbType.VarChar, CITY_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.City_State));
							SqlHelper.AddWithValue(cmd, "@Payee_Cont", System.Data.SqlDbType.VarChar, PAYEE_CONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Payee_Cont));
							SqlHelper.AddWithValue(cmd, "@Payee_Cont_Phone", System.Data.SqlDbType.VarChar, PAYEE_CONT_PHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Payee_Cont_Phone));
							SqlHelper.AddWithValue(cmd, "@Terms_Days", this.Terms_Days);
							SqlHelper.AddWithValue(cmd, "@Disc_Perc", this.Disc_Perc);
							SqlHelper.AddWithValue(cmd, "@Ytd_Purch_Grs", this.Ytd_Purch_Grs);
							SqlHelper.AddWithValue(cmd, "@Ytd_Purch_Net", this.Ytd_Purch_Net);
							SqlHelper.AddWithValue(cmd, "@Account_No", System.Data.SqlDbType.VarChar, ACCOUNT_NO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Account_No));
							SqlHelper.AddWithValue(cmd, "@SS_Number", System.Data.SqlDbType.VarChar, SS_NUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SS_Number));
							SqlHelper.AddWithValue(cmd, "@EMail", System.Data.SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.EMail));
							SqlHelper.AddWithValue(cmd, "@Load", this.Load);
							SqlHelper.AddWithValue(cmd, "@Supl_Cont_FaxNumber", System.Data.SqlDbType.VarChar, SUPL_CONT_FAXNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supl_Cont_FaxNumber));
							SqlHelper.AddWithValue(cmd, "@FaxNumber", System.Data.SqlDbType.VarChar, FAXNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.FaxNumber));
							SqlHelper.AddWithValue(cmd, "@OrderDesk", System.Data.SqlDbType.VarChar, ORDERDESK_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OrderDesk));
							SqlHelper.AddWithValue(cmd, "@CustomerService", System.Data.SqlDbType.VarChar, CUSTOMERSERVICE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustomerService));
							SqlHelper.AddWithValue(cmd, "@SalesRepPhone", System.Data.SqlDbType.VarChar, SALESREPPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SalesRepPhone));
							SqlHelper.AddWithValue(cmd, "@SalesRepCell", System.Data.SqlDbType.VarChar, SALESREPCELL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SalesRepCell));
							SqlHelper.AddWithValue(cmd, "@SalesRepEMail", System.Data.SqlDbType.VarChar, SALESREPEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.SalesRepEMail));
							SqlHelper.AddWithValue(cmd, "@DistrictManager", System.Data.SqlDbType.VarChar, DISTRICTMANAGER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.DistrictManager));
							SqlHelper.AddWithValue(cmd, "@CreditDept", System.Data.SqlDbType.VarChar, CREDITDEPT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreditDept));
							SqlHelper.AddWithValue(cmd, "@BankActNumber", System.Data.SqlDbType.VarChar, BANKACTNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BankActNumber));
							SqlHelper.AddWithValue(cmd, "@TRNumber", System.Data.SqlDbType.VarChar, TRNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TRNumber));
							SqlHelper.AddWithValue(cmd, "@Type", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Type));
							SqlHelper.AddWithValue(cmd, "@PreNote", this.PreNote);
							SqlHelper.AddWithValue(cmd, "@InActive", this.InActive);
							SqlHelper.AddWithValue(cmd, "@DoNotPay", this.DoNotPay);
							SqlHelper.AddWithValue(cmd, "@DoNotAccrue", this.DoNotAccrue);
							SqlHelper.AddWithValue(cmd, "@RemittanceEMail", System.Data.SqlDbType.VarChar, REMITTANCEEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.RemittanceEMail));
							SqlHelper.AddWithValue(cmd, "@LodgementRef", System.Data.SqlDbType.VarChar, LODGEMENTREF_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LodgementRef));
							SqlHelper.AddWithValue(cmd, "@NoTaxDoc", this.NoTaxDoc);
							SqlHelper.AddWithValue(cmd, "@ContractorLic", System.Data.SqlDbType.VarChar, CONTRACTORLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ContractorLic));
							SqlHelper.AddWithValue(cmd, "@ContractorLicBegin", this.ContractorLicBegin);
							SqlHelper.AddWithValue(cmd, "@ContractorLicEnd", this.ContractorLicEnd);
							SqlHelper.AddWithValue(cmd, "@SpecialtyLic", System.Data.SqlDbType.VarChar, SPECIALTYLIC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SpecialtyLic));
							SqlHelper.AddWithValue(cmd, "@SpecialtyLicBegin", this.SpecialtyLicBegin);
							SqlHelper.AddWithValue(cmd, "@SpecialtyLicEnd", this.SpecialtyLicEnd);
							SqlHelper.AddWithValue(cmd, "@SelfInsCert", System.Data.SqlDbType.VarChar, SELFINSCERT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SelfInsCert));
							SqlHelper.AddWithValue(cmd, "@SelfInsCertBegin", this.SelfInsCertBegin);
							SqlHelper.AddWithValue(cmd, "@SelfInsCertEnd", this.SelfInsCertEnd);
							SqlHelper.AddWithValue(cmd, "@WorkCompPolicy", System.Data.SqlDbType.VarChar, WORKCOMPPOLICY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.WorkCompPolicy));
							SqlHelper.AddWithValue(cmd, "@WorkCompPolicyBegin", this.WorkCompPolicyBegin);
							SqlHelper.AddWithValue(cmd, "@WorkCompPolicyEnd", this.WorkCompPolicyEnd);
							SqlHelper.AddWithValue(cmd, "@GST_Number", System.Data.SqlDbType.VarChar, GST_NUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.GST_Number));
							// The helper returns the new identity value. On success it becomes
							// SeqNum, and Refresh then loads the row by that key, filling the
							// snapshot and audit values so that an immediate second Save finds no
							// changes.
							SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", resp);

							// On a failed insert SeqNum stays 0, so the instance remains an insert
							// candidate.
							if (resp.IsError == false)
							{
								this.SeqNum = resp.Identity;
								Refresh();
							}

							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and added to the response as a "Save" result instead of
				// being rethrown.
				LOG.Error(ex);
				// The response is null only if the exception came before either branch created
				// one, for example from DbLogon.SqlCommand. In that case the operation is inferred
				// from the current key.
				if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", ex);
			}
			return response;
		}

		/// <summary>
		/// Repopulate this instance using data in the database based on this instance's primary key.
		/// </summary>
		/// <returns>True on success, false on failure</returns>
		public override bool Refresh()
		{
			bool success = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so "WHERE" can be appended directly.
					cmd.CommandText = Supplier.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// If the key matches no row, Init is skipped, the instance keeps its
						// values and the method returns false. On success both properties and
						// snapshot fields are overwritten, dropping unsaved edits, and AddOnInit
						// is not called.
						if (rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Static method of the Supplier class for loading a specific Supplier given its unique primary key.
		/// </summary>
		/// <param name="SeqNum">Primary key of Supplier record to load</param>
		/// <returns></returns>
		public static Supplier Get(int SeqNum)
		{
			// Returns null both when no row has that key and on error; only the error is logged.
			Supplier supplier = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Runs the same query as Refresh but builds a new instance through the reader
					// constructor, which also runs the ActsPay totals query.
					cmd.CommandText = Supplier.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							supplier = new Supplier(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				supplier = null;
			}
			return supplier;
		}

		/// <summary>
		/// Static method of the Supplier class for loading a list of Supplier given a list of primary keys.
		/// </summary>
		/// <returns></returns>
		public static List<Supplier> Get(List<int> SeqNum)
		{
			List<Supplier> supplier = new List<Supplier>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// AddSqlInClause appends the key filter and its parameters after WHERE. With
					// no ORDER BY, rows come back in whatever order the server returns rather than
					// in list order, and keys without a row are simply absent.
					cmd.CommandText = Supplier.BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]",
						SeqNum, false,
					  false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							supplier.Add(new Supplier(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// A failure returns an empty list, discarding rows already read.
				supplier = new List<Supplier>();
			}
			return supplier;
		}

		/// <summary>
		/// Resets the model to its originally received state.
		/// </summary>
		public void ResetFromCached()
		{
			// Restores every property, including the key, from the snapshot fields, discarding
			// edits made since the last load or copy. The Ytd properties return to the snapshot
			// values, not to freshly computed ActsPay totals.
			this.SeqNum = _seqNum;
			this.Description = _description;
			this.Supl_Address1 = _supl_Address1;
			this.Supl_Address2 = _supl_Address2;
			this.Supl_City_State = _supl_City_State;
			this.Supl_Cont = _supl_Cont;
			this.Supl_Cont_Phone = _supl_Cont_Phone;
			this.Pay_To = _pay_To;
			this.Address1 = _address1;
			this.Address2 = _address2;
			this.City_State = _city_State;
			this.Payee_Cont = _payee_Cont;
			this.Payee_Cont_Phone = _payee_Cont_Phone;
			this.Terms_Days = _terms_Days;
			this.Disc_Perc = _disc_Perc;
			this.Ytd_Purch_Grs = _ytd_Purch_Grs;
			this.Ytd_Purch_Net = _ytd_Purch_Net;
			this.Account_No = _account_No;
			this.SS_Number = _sS_Number;
			this.EMail = _eMail;
			this.Load = _load;
			this.Supl_Cont_FaxNumber = _supl_Cont_FaxNumber;
			this.FaxNumber = _faxNumber;
			this.OrderDesk = _orderDesk;
			this.CustomerService = _customerService;
			this.SalesRepPhone = _salesRepPhone;
			this.SalesRepCell = _salesRepCell;
			this.SalesRepEMail = _salesRepEMail;
			this.DistrictManager = _districtManager;
			this.CreditDept = _creditDept;
			this.BankActNumber = _bankActNumber;
			this.TRNumber = _tRNumber;
			this.Type = _type;
			this.PreNote = _preNote;
			this.InActive = _inActive;
			this.DoNotPay = _doNotPay;
			this.DoNotAccrue = _doNotAccrue;
			this.RemittanceEMail = _remittanceEMail;
			this.LodgementRef = _lodgementRef;
			this.NoTaxDoc = _noTaxDoc;
			this.ContractorLic = _contractorLic;
			this.ContractorLicBegin = _contractorLicBegin;
			this.ContractorLicEnd = _contractorLicEnd;
			this.SpecialtyLic = _specialtyLic;
			this.SpecialtyLicBegin = _specialtyLicBegin;
			this.SpecialtyLicEnd = _specialtyLicEnd;
			this.SelfInsCert = _selfInsCert;
			this.SelfInsCertBegin = _selfInsCertBegin;
			this.SelfInsCertEnd = _selfInsCertEnd;
			this.WorkCompPolicy = _workCompPolicy;
			this.WorkCompPolicyBegin = _workCompPolicyBegin;
			this.WorkCompPolicyEnd = _workCompPolicyEnd;
		  this.InsertedBy = _insertedBy;
		  this.InsertedDateTime = _insertedDateTime;
		  this.LastChangedBy = _lastChangedBy;
		  this.LastChangedDateTime = _lastChangedDateTime;
			this.GST_Number = _gST_Number;
		}

		/// <summary>
		/// Delete this Supplier data
		/// </summary>
		/// <returns>Returns OperationResponse instance that indicates if an error was encountered and any associated messages.</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Created up front, so unlike Save the catch always has a response to add to.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Validation runs before any SQL; when the response reports an error, nothing
					// is deleted.
					if (skipValidation == false)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (response.IsError == false)
					{
						// Deletes by key alone, without the LastChangedDateTime check that Save's
						// update uses.
						cmd.CommandText = "DELETE FROM [dbo].[Supplier] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

						response.AddResult("Delete", resp);
						// PostDelete is called whether or not the delete succeeded.
						PostDelete(response);

						if (resp.IsError == false)
						{
							// After a successful delete the key and audit values reset in both
							// property and snapshot. The instance then counts as unsaved, and a
							// later Save would insert its remaining values as a new row.
							this.SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				response.AddResult("Delete", ex);
			}
			// Returns the response created at the start, holding any validation, SQL and exception
			// results.
			return response;
		}

		/// <summary>
		/// Default string representation
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns the fixed text "Supplier" for every instance; the name is in Description.
			return "Supplier";
		}

		/// <summary>
		/// Returns true if the given obj is a Supplier with the same primary key.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Identity is the key only, so two unsaved suppliers, both with SeqNum 0, are equal
			// whatever their other values.
			return (obj != null && obj is Supplier && ((Supplier)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// Hashcode maps to underlying primary key
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashes the key to match Equals. Because an insert and a successful Delete change
			// SeqNum, the hash changes then too, so an instance should not sit in a hashed
			// collection across those calls.
			return SeqNum.GetHashCode();
		}
	}
}
