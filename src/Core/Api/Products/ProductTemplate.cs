/*
 * Reads bundle templates from GenericBundleMaster and attaches each template's detail lines from
 * GenericBundleDetail. Every lookup builds a parameterized SqlCommand, reads rows through the
 * private reader constructor, and that constructor immediately calls ProductTemplateLine.Get with
 * the row's SeqNum. As a result, one extra query runs per template while the outer reader is still
 * open. Lookups go by price list and color, exact product code, style and color substrings, or
 * bundle name. HasBunble only counts matches. Each lookup turns any exception into an empty list,
 * or into false for HasBunble.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Core.Api.Products {

    /// <summary>
    /// Only JsonProperty members are serialized, including the nested list of template lines.
    /// </summary>
    [JsonObject( MemberSerialization.OptIn )]
	public class ProductTemplate {
		private int _seqNum;
		private string _name;
		private string _productCode;
		private string _style;
		private string _styleNumber;
		private string _privateStyle;
		private string _privateStyleNumber;
        private string _colorDescription;
        private string _colorNumber;
		private int _colorSeqNum;
		private int _priceListSeqNum;
		private string _width;
		private string _length;
		private double _defaultQuantity;
        private int _storeCode;
        private string _source;
        private string _units;
        private string _supplier;
        private string _privateSupplier;
        private List<ProductTemplateLine> _productTemplateLines;

        /// <summary>
        /// Gives every string an empty value and starts with an empty, non-null line list; the
        /// reader constructor chains here first.
        /// </summary>
        [JsonConstructor]
		private ProductTemplate() {
			_seqNum = 0;
			_name = "";
			_productCode = "";
			_style = "";
            _styleNumber = "";
            _privateStyle = "";
            _privateStyleNumber = "";
			_colorDescription = "";
            _colorNumber = "";
			_colorSeqNum = 0;
			_priceListSeqNum = 0;
			_width = "";
			_length = "";
			_defaultQuantity = 0;
            _storeCode = 0;
            _source = "";
            _units = "";
            _supplier = "";
            _privateSupplier = "";
            _productTemplateLines = new List<ProductTemplateLine>();
		}

		/// <summary>
		/// Reads by ordinal in the order Style, PrivateStyle, StyleNumber, PrivateStyleNumber,
		/// which is why StyleNumber takes ordinal 5 and PrivateStyle takes ordinal 4. Every SELECT
		/// that feeds this constructor must keep that column order. Strings are not trimmed, and a
		/// NULL text column makes GetString throw, which empties the caller's whole result.
		/// </summary>
		private ProductTemplate( SqlDataReader rs ) : this() {
			_seqNum = rs.GetInt32( 0 );
			_name = rs.GetString( 1 );
			_productCode = rs.GetString( 2 );
			_style = rs.GetString( 3 );
            _styleNumber = rs.GetString( 5 );
            _privateStyle = rs.GetString( 4 );
            _privateStyleNumber = rs.GetString( 6 );
			_colorDescription = rs.GetString( 7 );
            _colorNumber = rs.GetString( 8 );
			_colorSeqNum = rs.GetInt32( 9 );
			_priceListSeqNum = rs.GetInt32( 10 );
			_width = rs.GetString( 11 );
			_length = rs.GetString( 12 );
			_defaultQuantity = rs.GetDouble( 13 );
            _storeCode = rs.GetInt32( 14 );
            _source = rs.GetString( 15 );
            _units = rs.GetString( 16 );
            _supplier = rs.GetString( 17 );
            _privateSupplier = rs.GetString( 18 );
            // Runs last so that _seqNum is already set. If loading the lines fails, Get returns an
            // empty list, and the template is still built without lines.
            _productTemplateLines = ProductTemplateLine.Get( _seqNum );
        }

		[JsonProperty]
		public int SeqNum {
			get {
				return _seqNum;
			}
		}

		[JsonProperty]
		public string Name {
			get {
				return _name;
			}
		}

        [JsonProperty]
        public string ProductCode {
            get {
                return _productCode;
            }
        }

        [JsonProperty]
        public string Style {
            get {
                return _style;
            }
        }

        [JsonProperty]
        public string StyleNumber {
            get {
                return _styleNumber;
            }
        }

        [JsonProperty]
        public string PrivateStyle {
            get {
                return _privateStyle;
            }
        }

        [JsonProperty]
        public string PrivateStyleNumber {
            get {
                return _privateStyleNumber;
            }
        }

        [JsonProperty]
        public string ColorDescription {
            get {
                return _colorDescription;
            }
        }

        [JsonProperty]
        public string ColorNumber {
            get {
                return _colorNumber;
            }
        }

        [JsonProperty]
        public int ColorSeqNum {
			get {
				return _colorSeqNum;
			}
		}

        [JsonProperty]
        public int PriceListSeqNum {
			get {
				return _priceListSeqNum;
			}
		}

        [JsonProperty]
        public string Width {
            get {
                return _width;
            }
        }

        [JsonProperty]
        public string Length {
            get {
                return _length;
            }
        }

        [JsonProperty]
        public double DefaultQuantity {
			get {
				return _defaultQuantity;
			}
		}

        [JsonProperty]
        public int StoreCode {
            get {
                return _storeCode;
            }
        }

        [JsonProperty]
        public string Source {
            get {
                return _source;
            }
        }

        [JsonProperty]
        public string Units {
            get {
                return _units;
            }
        }

        [JsonProperty]
        public string Supplier {
            get {
                return _supplier;
            }
        }

        [JsonProperty]
        public string PrivateSupplier {
            get {
                return _privateSupplier;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so a caller that changes it changes this template's
        /// lines.
        /// </summary>
        [JsonProperty]
        public List<ProductTemplateLine> ProductTemplateLines {
            get {
                return _productTemplateLines;
            }
        }

        /// <summary>
        /// Only the bundle name is returned, so templates sharing a name print alike.
        /// </summary>
        public override string ToString() {
			return _name;
		}

		/// <summary>
		/// Equality and the hash code rely on SeqNum alone, consistent with each other.
		/// </summary>
		public override bool Equals( Object obj ) {
            return ( obj != null && obj is ProductTemplate && ( ( ProductTemplate )obj ).SeqNum == _seqNum );
		}

		public override int GetHashCode() {
			return _seqNum.GetHashCode();
		}

		/// <summary>
		/// Returns true when the price list and color pair matches either a master row or one of
		/// its detail rows. Because of the inner JOIN, a master with no detail rows is never
		/// counted, even if its own columns match. A failed query returns false, the same answer as
		/// no match.
		/// </summary>
		public static bool HasBunble( int priceListSeqNum, int colorSeqNum ) {
			bool result = false;
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[GenericBundleMaster] M WITH(NOLOCK) JOIN [dbo].[GenericBundleDetail] D WITH(NOLOCK) ON M.[SeqNum] = D.[BundleMasterSeqNum] WHERE (M.[PricelistSeqNum]=@Price AND M.[ColorSeqNum]=@Color) OR (D.[PricelistSeqNum]=@Price AND D.[ColorSeqNum]=@Color)";
					cmd.AddWithValue( "@Price", priceListSeqNum );
					cmd.AddWithValue( "@Color", colorSeqNum );
					// COUNT(*) counts joined rows, so a single bundle can add several; only
					// whether the count is above zero matters.
					result = SqlHelper.ExecuteScalar<int>( cmd, 0 ) > 0;
				}
			}
			catch ( Exception ) {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Uses the same match as HasBunble but returns the masters. DISTINCT is needed because the
		/// join yields one row per detail, so a master with three matching details would otherwise
		/// appear three times. The result has no ORDER BY.
		/// </summary>
		public static List<ProductTemplate> Get( int priceListSeqNum, int colorSeqNum ) {
			List<ProductTemplate> result = new List<ProductTemplate>();
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = "SELECT DISTINCT M.[SeqNum],M.[BundleName],M.[ProdCode],M.[Style],M.[PrivateStyle],M.[StyleNumber],M.[PrivateStyleNumber],M.[ColorDesc],M.[ColorNumber],M.[ColorSeqNum],M.[PricelistSeqNum],M.[Width],M.[Length],M.[DefaultQty],M.[Store_Code],M.[Source],M.[Units],M.[Supplier],M.[PrivateSupplier] FROM [dbo].[GenericBundleMaster] M WITH(NOLOCK) JOIN [dbo].[GenericBundleDetail] D WITH(NOLOCK) ON M.[SeqNum] = D.[BundleMasterSeqNum] WHERE (M.[PricelistSeqNum]=@Price AND M.[ColorSeqNum]=@Color) OR (D.[PricelistSeqNum]=@Price AND D.[ColorSeqNum]=@Color)";
					cmd.AddWithValue( "@Price", priceListSeqNum );
					cmd.AddWithValue( "@Color", colorSeqNum );
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						while ( rs.Read() ) {
							result.Add( new ProductTemplate( rs ) );
						}
					}
				}
			}
			catch ( Exception ) {
				result = new List<ProductTemplate>();
			}
			return result;
		}

		/// <summary>
		/// Exact product-code match on the master table only, with no join. Masters without details
		/// are therefore included, and the order is whatever the server returns.
		/// </summary>
		public static List<ProductTemplate> FromProductCode( String productCode ) {
			List<ProductTemplate> result = new List<ProductTemplate>();
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = "SELECT [SeqNum],[BundleName],[ProdCode],[Style],[PrivateStyle],[StyleNumber],[PrivateStyleNumber],[ColorDesc],[ColorNumber],[ColorSeqNum],[PricelistSeqNum],[Width],[Length],[DefaultQty],[Store_Code],[Source],[Units],[Supplier],[PrivateSupplier] FROM [dbo].[GenericBundleMaster] WITH(NOLOCK) WHERE [ProdCode]=@ProdCode";
					cmd.AddWithValue( "@ProdCode", productCode );
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						while ( rs.Read() ) {
							result.Add( new ProductTemplate( rs ) );
						}
					}
				}
			}
			catch ( Exception ) {
				result = new List<ProductTemplate>();
			}
			return result;
		}

		/// <summary>
		/// Substring search: each term is wrapped in % for LIKE. A null style becomes "%%", which
		/// matches every non-null style. The color filter is added only for a non-empty color.
		/// </summary>
		public static List<ProductTemplate> QueryByStyleColor( String style, String color = null ) {
			List<ProductTemplate> result = new List<ProductTemplate>();
			try {
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.AddWithValue( "@Style", "%" + style + "%" );
					Boolean hasColor = false;
					if( color != null && color.Length > 0 ) {
						hasColor = true;
						cmd.AddWithValue( "@Color", "%" + color + "%" );
					}
					// The LEFT OUTER JOIN keeps masters that have no details; for those, the D
					// columns are NULL, so only the master's own style and color can match.
					// DISTINCT collapses the repeated master rows that the join produces.
					cmd.CommandText = "SELECT DISTINCT M.[SeqNum],M.[BundleName],M.[ProdCode],M.[Style],M.[PrivateStyle],M.[StyleNumber],M.[PrivateStyleNumber],M.[ColorDesc],M.[ColorNumber],M.[ColorSeqNum],M.[PricelistSeqNum],M.[Width],M.[Length],M.[DefaultQty],M.[Store_Code],M.[Source],M.[Units],M.[Supplier],M.[PrivateSupplier] FROM [dbo].[GenericBundleMaster] M WITH(NOLOCK) LEFT OUTER JOIN [dbo].[GenericBundleDetail] D WITH(NOLOCK) ON M.[SeqNum]=D.[BundleMasterSeqNum] WHERE (M.[Style] LIKE @Style OR M.[PrivateStyle] LIKE @Style OR D.[Style] LIKE @Style OR D.[PrivateStyle] LIKE @Style) ";
                    if( hasColor ) {
						// Combined with AND, a row must match both the style condition and this
						// color condition, on either its master or its detail columns.
						cmd.CommandText += "AND (M.[ColorDesc] LIKE @Color OR D.[ColorDesc] LIKE @Color) ";
					}
					// The leading space keeps ORDER BY apart from the preceding fragment whether
					// or not the color clause was appended.
					cmd.CommandText += " ORDER BY M.[Style] ASC, M.[ColorDesc] ASC";
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						while( rs.Read() ) {
							result.Add( new ProductTemplate( rs ) );
						}
					}
				}
			}
			catch( Exception ) {
				result = new List<ProductTemplate>();
			}
			return result;
		}

		/// <summary>
		/// Matches the search text anywhere in BundleName; a null name becomes "%%" and matches
		/// every non-null name. The join adds duplicate master rows, which DISTINCT removes.
		/// </summary>
		public static List<ProductTemplate> QueryByName( String bundelName ) {
			List<ProductTemplate> result = new List<ProductTemplate>();
			try {
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = "SELECT DISTINCT M.[SeqNum],M.[BundleName],M.[ProdCode],M.[Style],M.[PrivateStyle],M.[StyleNumber],M.[PrivateStyleNumber],M.[ColorDesc],M.[ColorNumber],M.[ColorSeqNum],M.[PricelistSeqNum],M.[Width],M.[Length],M.[DefaultQty],M.[Store_Code],M.[Source],M.[Units],M.[Supplier],M.[PrivateSupplier] FROM [dbo].[GenericBundleMaster] M WITH(NOLOCK) LEFT OUTER JOIN [dbo].[GenericBundleDetail] D WITH(NOLOCK) ON M.[SeqNum]=D.[BundleMasterSeqNum] WHERE M.[BundleName] LIKE @Name ORDER BY M.[Style] ASC, M.[ColorDesc] ASC";
					cmd.AddWithValue( "@Name", "%" + bundelName + "%" );
					using( SqlDataReader rs = cmd.ExecuteReader() ) {
						while( rs.Read() ) {
							result.Add( new ProductTemplate( rs ) );
						}
					}
				}
			}
			catch( Exception ) {
				result = new List<ProductTemplate>();
			}
			return result;
		}

	}

}
