using System;

namespace Zenlavo.Endpoints.ZenDesk {
	/// <summary>
	/// Holds the minimum necissary data to determine active support based on a set of customers in the ZENLAVO Database
	/// </summary>
	public class ZenlavoCustomerData {
		private int _seqNum = 0;
		private string _customerName = "";

		private string _address1 = "";
		private string _address2 = "";
		private string _city = "";
		private string _state = "";
		private string _zip = "";

		private string _telephone1 = "";
		private string _telephone2 = "";
		private string _telephone3 = "";
		private string _telephone4 = "";
		private string _telephone5 = "";

		private string _email = "";

		private string _contact1 = "";
		private string _contact2 = "";

		private bool _supportActive = false;

		private int _glAcctLength = 0;

		private int _userCount = 0;

		private string _customerType = "";

		/// <summary>
		/// Minimum info needed to identify if support is active for a support bot
		/// </summary>
		/// <param name="rs">The customer, license and job type data from the zenlavo database</param>
		/// <param name="ignoreActiveSupport">Indicates if we should skip the activity check (for lifetime and other customers that don't pay support based upon this seqNum)</param>
		private ZenlavoCustomerData(System.Data.SqlClient.SqlDataReader rs, System.Collections.Generic.List<int> ignoreActiveSupport) {
			// Columns are read by position, so the order must match both SELECT statements.
			// GetString and GetInt16 throw on DBNull, so any NULL customer column fails the whole
			// read.
			_seqNum = rs.GetInt32(0);
			_customerName = rs.GetString(1);

			_address1 = rs.GetString(2);
			_address2 = rs.GetString(3);
			_city = rs.GetString(4);
			_state = rs.GetString(5);
			_zip = rs.GetString(6);

			_telephone1 = rs.GetString(7);
			_telephone2 = rs.GetString(8);
			_telephone3 = rs.GetString(9);
			_telephone4 = rs.GetString(10);
			_telephone5 = rs.GetString(11);

			_email = rs.GetString(12);

			_contact1 = rs.GetString(13);
			_contact2 = rs.GetString(14);

			// GLACTLEN is read as text and parsed. The query turns a missing license into '0', but
			// non-numeric text throws.
			_glAcctLength = Convert.ToInt32(rs.GetString(15));
			// RFMSCNT must be a smallint column. The query casts its default so an unlicensed
			// customer reads as 0 users.
			_userCount = Convert.ToInt32(rs.GetInt16(16));

			_customerType = rs.GetString(17);

			// Support status is worked out once when the object is built. Later changes in the
			// database are not reflected.
			_supportActive = Zenlavo.Website.Downloads.DownloadPermissions.CheckSupportActive(_seqNum, ignoreActiveSupport);
		}
		/// <summary>
		/// Get the ZENLAVO Customer sequence number
		/// </summary>
		public int SeqNum {
			get {
				return _seqNum;
			}
		}
		/// <summary>
		/// Get the ZENLAVO Customer Name
		/// </summary>
		public string CustomerName {
			get {
				return _customerName;
			}
		}
		/// <summary>
		/// The address
		/// </summary>
		public string Address1 {
			get {
				return _address1;
			}
		}
		/// <summary>
		/// Address2
		/// </summary>
		public string Address2 {
			get {
				return _address2;
			}
		}
		/// <summary>
		/// City, State and Zip can be used to "fill in" an empty address.
		/// </summary>
		public string City {
			get {
				return _city;
			}
		}
		/// <summary>
		/// State
		/// </summary>
		public string State {
			get {
				return _state;
			}
		}
		/// <summary>
		/// Zip
		/// </summary>
		public string Zip {
			get {
				return _zip;
			}
		}
		/// <summary>
		/// Preferred Telephone #1 (Work)
		/// </summary>
		public string Telephone1 {
			get {
				return _telephone1;
			}
		}
		/// <summary>
		/// Telephone 2nd #2 (Cell)
		/// </summary>
		public string Telephone2 {
			get {
				return _telephone2;
			}
		}
		/// <summary>
		/// Telephone #3 (Fax)
		/// </summary>
		public string Telephone3 {
			get {
				return _telephone3;
			}
		}
		/// <summary>
		/// Telephone #4 (Alt)
		/// </summary>
		public string Telephone4 {
			get {
				return _telephone4;
			}
		}
		/// <summary>
		/// Telephone #5 (Alt 2)
		/// </summary>
		public string Telephone5 {
			get {
				return _telephone5;
			}
		}
		/// <summary>
		/// Preferred Email
		/// </summary>
		public string Email {
			get {
				return _email;
			}
		}
		/// <summary>
		/// Primary Contact
		/// </summary>
		public string Contact1 {
			get {
				return _contact1;
			}
		}
		/// <summary>
		/// Secondary Contact
		/// </summary>
		public string Contact2 {
			get {
				return _contact2;
			}
		}
		/// <summary>
		/// Store's General Ledger (GL) Length
		/// </summary>
		public int GlAcctLength {
			get {
				return _glAcctLength;
			}
		}
		/// <summary>
		/// Store's ZENLAVO (licensed) User Count
		/// </summary>
		public int UserCount {
			get {
				return _userCount;
			}
		}

		/// <summary>
		/// Weather the support is active or not
		/// </summary>
		public bool SupportActive {
			get {
				return _supportActive;
			}
		}

		/// <summary>
		/// The customer's type (full job type name)
		/// </summary>
		public string CustomerType {
			get {
				return _customerType;
			}
		}


		/// <summary>
		/// Summarized object information
		/// </summary>
		/// <returns>Customer Name</returns>
		public override string ToString() {
			return _customerName;
		}

		/// <summary>
		/// Object Compare
		/// </summary>
		/// <param name="obj">Object from Which to base the hasher</param>
		/// <returns>True if Equal</returns>
		public override bool Equals(Object obj) {
			// Equality and hashing use only SeqNum, so two reads of the same customer with
			// different fields count as equal.
			return ((obj != null) &&
					(obj is ZenlavoCustomerData) &&
					(((ZenlavoCustomerData)obj).SeqNum == _seqNum)
					);
		}

		/// <summary>
		/// Object Hashcode
		/// </summary>
		/// <returns>Hashcode</returns>
		public override int GetHashCode() {
			return _seqNum.GetHashCode();
		}

		/// <summary>
		/// Get all of the customers from the ZENLAVO Database
		/// </summary>
		/// <param name="ignoreActiveSupport">If we should include our license and other accounts that don't have to pay support</param>
		/// <returns>A non-null list (possibly empty list) of all the customers in the DB, excluding practice licenses</returns>
		public static System.Collections.Generic.List<ZenlavoCustomerData> GetZenlavoCustomers(System.Collections.Generic.List<int> ignoreActiveSupport) {
			System.Collections.Generic.List<ZenlavoCustomerData> customers = new System.Collections.Generic.List<ZenlavoCustomerData>();
			try {
				using( System.Data.SqlClient.SqlCommand cmdZenlavo = Database.DbLogon.SqlCommand ) {
					// The NOT LIKE test on the left-joined License table also drops customers with
					// no license row, because NULL NOT LIKE is not true. A customer with several
					// license rows appears once per row.
					cmdZenlavo.CommandText = "SELECT C.[SeqNum],C.[Cust_Name],C.[Cust_Addr1],C.[Cust_Addr2],C.[City],C.[State],C.[Zip],C.[Telephone1],C.[Telephone2],C.[Telephone3],C.[Tele4],C.[Tele5],C.[Email],C.[Contact1],C.[Contact2],COALESCE(L.[GLACTLEN],'0'),COALESCE(L.[RFMSCNT],CAST(0 AS smallint)),J.[JobTypeFullName]  FROM [dbo].[Customer] C WITH(NOLOCK) JOIN[dbo].[JobType] J WITH(NOLOCK) ON C.[Cust_Type]=J.[JobType] LEFT OUTER JOIN [dbo].[License] L WITH(NOLOCK) ON C.[SeqNum]=L.[Cust_SeqNum] WHERE L.[CONAME] NOT LIKE '%Practice%'ORDER BY C.[SeqNum] ASC";  //screening out the practice license
					using( System.Data.SqlClient.SqlDataReader rs = cmdZenlavo.ExecuteReader() ) {
						while( rs.Read() ) {
							customers.Add(new ZenlavoCustomerData(rs, ignoreActiveSupport));
						}
					}
				}
			}
			catch( Exception ) {
				// Any database or conversion error discards rows already read and returns an empty
				// list. Callers cannot tell an error from no customers.
				customers = new System.Collections.Generic.List<ZenlavoCustomerData>();
			}
			return customers;
		}

		/// <summary>
		/// Get support info on a single ZENLAVO Customer
		/// </summary>
		/// <param name="customerNumber">ZENLAVO PKey Number</param>
		/// <param name="ignoreActiveSupport">If we should include our license and other accounts that don't have to pay support</param>
		/// <returns>Object with support info (or null on error)</returns>
		public static ZenlavoCustomerData GetZenlavoCustomer(int customerNumber, System.Collections.Generic.List<int> ignoreActiveSupport) {
			ZenlavoCustomerData zenlavoCustomerData = null;
			try {
				using( System.Data.SqlClient.SqlCommand cmdZenlavo = Database.DbLogon.SqlCommand ) {
					// Only the first row is used when several license rows match. Returns null
					// when the customer is missing, has no license row, or has only a practice
					// license.
					cmdZenlavo.CommandText = "SELECT C.[SeqNum],C.[Cust_Name],C.[Cust_Addr1],C.[Cust_Addr2],C.[City],C.[State],C.[Zip],C.[Telephone1],C.[Telephone2],C.[Telephone3],C.[Tele4],C.[Tele5],C.[Email],C.[Contact1],C.[Contact2],COALESCE(L.[GLACTLEN], '0'),COALESCE(L.[RFMSCNT],CAST(0 AS smallint)),J.[JobTypeFullName] FROM[dbo].[Customer] C WITH(NOLOCK) JOIN[dbo].[JobType] J WITH(NOLOCK) ON C.[Cust_Type]=J.[JobType] LEFT OUTER JOIN[dbo].[License] L WITH(NOLOCK) ON C.[SeqNum]=L.[Cust_SeqNum] WHERE C.[SeqNum]=@SeqNum AND L.[CONAME] NOT LIKE '%Practice%'"; //screening out the practice license
					cmdZenlavo.Parameters.AddWithValue("@SeqNum", customerNumber);

					using( System.Data.SqlClient.SqlDataReader rs = cmdZenlavo.ExecuteReader() ) {
						if( rs.Read() ) {
							zenlavoCustomerData = new ZenlavoCustomerData(rs, ignoreActiveSupport);
						}
					}
				}
			}
			catch( Exception ) {
				zenlavoCustomerData = null;
			}
			return zenlavoCustomerData;
		}
	}
}
