/*
 * Loads estimate header summaries from the database for a search and exposes them as read-only
 * values that serialize to JSON. Query builds one parameterized SELECT over the estimate header
 * joined to a search view, adds optional filters, runs it and turns each row into an instance
 * through the private reader constructor. That constructor reads columns by position, so the
 * SELECT column order and the constructor must change together. Equality and hashing use SeqNum
 * alone. Any exception during the query yields an empty list instead of being thrown.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Query;
using Newtonsoft.Json;
using System.Text;

namespace Zenlavo.Core.Api.LightWeight {

    /// <summary>
    /// With opt-in serialization, only members marked JsonProperty are written to JSON, so the
    /// public getters below are the serialized shape and the private fields are not.
    /// </summary>
    [JsonObject( MemberSerialization.OptIn )]
	public class LightWeightEstimate {
		private int _seqNum;
		private string _estimateNumber;
		private byte _estimateSubNumber;
		private string _estimateDate;
		private string _customerName;
		private string _customerAddress1;
		private string _customerAddress2;
		private string _customerCity;
		private string _customerState;
		private string _customerZip;
		private string _customerCounty;
		private string _projectName;
		private string _projectAddress1;
		private string _projectAddress2;
		private string _projectCity;
		private string _projectState;
		private string _projectZip;
		private string _projectCounty;
		private string _model;
		private string _telephone;
		private string _salesPerson1;
		private string _jobNumber;
		private double _material;
		private double _installService;
		private double _salesTax;
		private double _estimatedTotal;
		private double _estimatedGrossProfit;
		private double _estimatedCost;
        private int _store;

        /// <summary>
        /// Sets every string to empty and every number to zero, so an instance built here holds no
        /// null strings; the reader constructor chains to it before it overwrites the fields.
        /// </summary>
        [JsonConstructor]
		private LightWeightEstimate() {
			_seqNum = 0;
			_estimateNumber = "";
			_estimateSubNumber = 0;
			_estimateDate = "";
			_customerName = "";
			_customerAddress1 = "";
			_customerAddress2 = "";
			_customerCity = "";
			_customerState = "";
			_customerZip = "";
			_customerCounty = "";
			_projectName = "";
			_projectAddress1 = "";
			_projectAddress2 = "";
			_projectCity = "";
			_projectState = "";
			_projectZip = "";
			_projectCounty = "";
			_model = "";
			_telephone = "";
			_salesPerson1 = "";
			_jobNumber = "";
			_material = 0;
			_installService = 0;
			_salesTax = 0;
			_estimatedTotal = 0;
			_estimatedGrossProfit = 0;
			_estimatedCost = 0;
            _store = 0;
		}

		/// <summary>
		/// Reads columns by ordinal 0 to 28 in exactly the order of Query's SELECT list; moving or
		/// inserting a column there shifts every later field. Text columns are trimmed of
		/// surrounding whitespace. SqlDataReader.GetString throws on a database NULL, and that
		/// exception reaches Query's catch, which then returns an empty list for the whole search.
		/// </summary>
		private LightWeightEstimate( SqlDataReader rs ) : this() {
			_seqNum = rs.GetInt32( 0 );
			_estimateNumber = rs.GetString( 1 ).Trim();
			_estimateSubNumber = rs.GetByte( 2 );
			_estimateDate = rs.GetString( 3 ).Trim();
			_customerName = rs.GetString( 4 ).Trim();
			_customerAddress1 = rs.GetString( 5 ).Trim();
			_customerAddress2 = rs.GetString( 6 ).Trim();
			_customerCity = rs.GetString( 7 ).Trim();
			_customerState = rs.GetString( 8 ).Trim();
			_customerZip = rs.GetString( 9 ).Trim();
			_customerCounty = rs.GetString( 10 ).Trim();
			_projectName = rs.GetString( 11 ).Trim();
			_projectAddress1 = rs.GetString( 12 ).Trim();
			_projectAddress2 = rs.GetString( 13 ).Trim();
			_projectCity = rs.GetString( 14 ).Trim();
			_projectState = rs.GetString( 15 ).Trim();
			_projectZip = rs.GetString( 16 ).Trim();
			_projectCounty = rs.GetString( 17 ).Trim();
			_model = rs.GetString( 18 ).Trim();
			_telephone = rs.GetString( 19 ).Trim();
			_salesPerson1 = rs.GetString( 20 ).Trim();
			_jobNumber = rs.GetString( 21 ).Trim();
			// Money values are rounded to two decimals with Math.Round's default midpoint-to-even
			// rule, so a stored 10.125 becomes 10.12, not 10.13.
			_material = Math.Round( rs.GetDouble( 22 ), 2 );
			_installService = Math.Round( rs.GetDouble( 23 ), 2 );
			_salesTax = Math.Round( rs.GetDouble( 24 ), 2 );
			_estimatedTotal = Math.Round( rs.GetDouble( 25 ), 2 );
			_estimatedGrossProfit = Math.Round( rs.GetDouble( 26 ), 2 );
			_estimatedCost = Math.Round( rs.GetDouble( 27 ), 2 );
            // Store comes from Store_Loc, the same column Query limits to the stores the user may
            // see.
            _store = rs.GetInt32( 28 );
		}

		[JsonProperty]
		public int SeqNum {
			get {
				return _seqNum;
			}
		}

		[JsonProperty]
		public string EstimateNumber {
			get {
				return _estimateNumber;
			}
		}

		[JsonProperty]
		public byte EstimateSubNumber {
			get {
				return _estimateSubNumber;
			}
		}

		[JsonProperty]
		public string EstimateDate {
			get {
				return _estimateDate;
			}
		}

		[JsonProperty]
		public string CustomerName {
			get {
				return _customerName;
			}
		}

		[JsonProperty]
		public string CustomerAddress1 {
			get {
				return _customerAddress1;
			}
		}

		[JsonProperty]
		public string CustomerAddress2 {
			get {
				return _customerAddress2;
			}
		}

		[JsonProperty]
		public string CustomerCity {
			get {
				return _customerCity;
			}
		}

		[JsonProperty]
		public string CustomerState {
			get {
				return _customerState;
			}
		}

		[JsonProperty]
		public string CustomerZip {
			get {
				return _customerZip;
			}
		}

		[JsonProperty]
		public string CustomerCounty {
			get {
				return _customerCounty;
			}
		}

		[JsonProperty]
		public string ProjectName {
			get {
				return _projectName;
			}
		}

		[JsonProperty]
		public string ProjectAddress1 {
			get {
				return _projectAddress1;
			}
		}

		[JsonProperty]
		public string ProjectAddress2 {
			get {
				return _projectAddress2;
			}
		}

		[JsonProperty]
		public string ProjectCity {
			get {
				return _projectCity;
			}
		}

		[JsonProperty]
		public string ProjectState {
			get {
				return _projectState;
			}
		}

		[JsonProperty]
		public string ProjectZip {
			get {
				return _projectZip;
			}
		}

		[JsonProperty]
		public string ProjectCounty {
			get {
				return _projectCounty;
			}
		}

		[JsonProperty]
		public string Model {
			get {
				return _model;
			}
		}

		[JsonProperty]
		public string Telephone {
			get {
				return _telephone;
			}
		}

		[JsonProperty]
		public string Salesperson1 {
			get {
				return _salesPerson1;
			}
		}

		[JsonProperty]
		public string JobNumber {
			get {
				return _jobNumber;
			}
		}

		[JsonProperty]
		public double Material {
			get {
				return _material;
			}
		}

		[JsonProperty]
		public double InstallService {
			get {
				return _installService;
			}
		}

		[JsonProperty]
		public double SalesTax {
			get {
				return _salesTax;
			}
		}

		[JsonProperty]
		public double EstimatedTotal {
			get {
				return _estimatedTotal;
			}
		}

		[JsonProperty]
		public double EstimatedGrossProfit {
			get {
				return _estimatedGrossProfit;
			}
		}

		[JsonProperty]
		public double EstimatedCost {
			get {
				return _estimatedCost;
			}
		}

        [JsonProperty]
        public int Store {
            get {
                return _store;
            }
        }

        /// <summary>
        /// Only the estimate number is returned, so sub-numbers of one estimate display
        /// identically.
        /// </summary>
        public override string ToString() {
			return _estimateNumber;
		}

		/// <summary>
		/// Two estimates are equal when their SeqNum matches, whatever their other fields hold;
		/// GetHashCode uses the same key so hashed collections agree with Equals.
		/// </summary>
		public override bool Equals( Object obj ) {
			return ( obj != null && obj is LightWeightEstimate && ( ( LightWeightEstimate )obj ).SeqNum == _seqNum );
		}

		public override int GetHashCode() {
			return _seqNum.GetHashCode();
		}

		/// <summary>
		/// Returns matching estimates ordered by estimate number and then sub-number. It returns an
		/// empty list when nothing matches or when anything fails.
		/// </summary>
		public static List<LightWeightEstimate> Query( QueryParameters queryParameters ) {
			List<LightWeightEstimate> result = new List<LightWeightEstimate>();
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					// The base statement already ends in a WHERE condition, so every later filter
					// is appended as an AND clause; the leading and trailing spaces keep the
					// appended fragments separated.
					cmd.CommandText = "SELECT J.[SeqNum],J.[EstNum],J.[SubNum],J.[EstDate],J.[CustName],J.[CustAddr1],J.[CustAddr2],J.[CustCity],J.[CustState],J.[CustZip],J.[CustCnty],J.[ProjName],J.[ProjAddr1],J.[ProjAddr2],J.[ProjCity],J.[ProjSt],J.[ProjZip],J.[ProjCnty],J.[Model],J.[Telephone],J.[SalesPer1],J.[JobNumber],J.[Material],J.[InstService],J.[SalesTax],J.[EstTotal],J.[EstGp],J.[EstCost],J.[Store_Loc] FROM [dbo].[JeHdrWin] J WITH(NOLOCK) JOIN [dbo].[rf_fv_JeHdrWin] V WITH(NOLOCK) ON V.[Seqnum]=J.[SeqNum] WHERE V.[FindCol] LIKE @Term ";
					String queryTerm = queryParameters.QueryString;
					// A null or empty QueryString falls back to the NAME parameter, and that
					// parameter defaults to an empty string.
					if( queryTerm == null || queryTerm.Length == 0 ) {
						queryTerm = queryParameters.GetParameter<String>( ParameterNames.NAME, "" );
					}
					// The term is bound as a parameter rather than concatenated into the SQL text.
					cmd.Parameters.AddWithValue( "@Term", QueryParameters.FormatSearchString( queryTerm ) );
					// get the exported flag
					Zenlavo.Model.Flags.Exported exportedFlag = queryParameters.GetParameter( ParameterNames.EXPORTED, Zenlavo.Model.Flags.Exported.Both );
					// The default, Both, adds no clause; Exported keeps rows exported at least
					// once, and NotExported keeps rows with a zero export count.
					if( exportedFlag == Zenlavo.Model.Flags.Exported.Exported ) {
						cmd.CommandText += " AND J.[Number_Times_Exported]>0 ";
					}
					else if( exportedFlag == Zenlavo.Model.Flags.Exported.NotExported ) {
						cmd.CommandText += " AND J.[Number_Times_Exported]=0 ";
					}
					// get the date range and convert
					Zenlavo.Model.Types.Date rangeDate = null;
					// Each bound is optional and inclusive (>= and <=). It is sent as the Date's
					// string form and compared with EstDate, which this class reads as a string.
					rangeDate = queryParameters.GetParameter<Zenlavo.Model.Types.Date>( ParameterNames.DATE_FROM, null );
					if( rangeDate != null ) {
						cmd.CommandText += " AND J.[EstDate]>=@DateFrom ";
						cmd.Parameters.AddWithValue( "@DateFrom", rangeDate.ToString() );
					}
					rangeDate = queryParameters.GetParameter<Zenlavo.Model.Types.Date>( ParameterNames.DATE_TO, null );
					if( rangeDate != null ) {
						cmd.CommandText += " AND J.[EstDate]<=@DateTo ";
						cmd.Parameters.AddWithValue( "@DateTo", rangeDate.ToString() );
					}
                    // Limits Store_Loc to the store list returned for the current user. It must
                    // run before the ORDER BY is appended so that its condition stays inside the
                    // WHERE clause.
                    cmd.AddSqlInClause<int>( "@Vis", "J.[Store_Loc]", DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoresVisibleToUser(), true, false );
                    // ORDER BY is appended last because every filter above must come before it in
                    // the statement.
                    cmd.CommandText += " ORDER BY J.[EstNum] ASC, J.[SubNum] ASC";
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						while ( rs.Read() ) {
							result.Add( new LightWeightEstimate( rs ) );
						}
					}
				}
			} catch ( Exception ) {
				// Rows already read before a failure are discarded, so the caller gets either the
				// full result or nothing.
				result = new List<LightWeightEstimate>();
			}
			return result;
		}
	}

}
