/*
 * Holds one detail line of a bundle template, read from GenericBundleDetail and serialized to JSON
 * through its getters. Get loads all lines whose BundleMasterSeqNum equals a given master SeqNum,
 * and ProductTemplate's reader constructor calls it for each template it builds. The reader
 * constructor maps columns by position, so Get's SELECT list and that constructor must change
 * together. Equality and hashing use SeqNum only.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Core.Api.Products {

    /// <summary>
    /// Opt-in serialization writes only the JsonProperty getters.
    /// </summary>
    [JsonObject( MemberSerialization.OptIn )]
	public class ProductTemplateLine {
		private int _seqNum;
		private int _productTemplate;
		private string _productCode;
		private string _style;
		private string _privateStyle;
		private string _styleNumber;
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

        /// <summary>
        /// Starts every string as empty and every number as zero so the reader constructor only
        /// overwrites values.
        /// </summary>
        [JsonConstructor]
		private ProductTemplateLine() {
			_seqNum = 0;
            _productTemplate = 0;
            _productCode = "";
			_style = "";
			_privateStyle = "";
			_styleNumber = "";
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
        }

		/// <summary>
		/// Ordinal order here is Style, PrivateStyle, StyleNumber, PrivateStyleNumber, matching
		/// Get's SELECT. Ordinal 1 is BundleMasterSeqNum, which ties the line to its master. A NULL
		/// in any text column makes GetString throw, and Get then returns no lines at all.
		/// </summary>
		private ProductTemplateLine( SqlDataReader rs ) : this() {
			_seqNum = rs.GetInt32( 0 );
			_productTemplate = rs.GetInt32( 1 );
			_productCode = rs.GetString( 2 );
			_style = rs.GetString( 3 );
			_privateStyle = rs.GetString( 4 );
			_styleNumber = rs.GetString( 5 );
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
        }

		[JsonProperty]
		public int SeqNum {
			get {
				return _seqNum;
			}
		}

		/// <summary>
		/// This is the owning master's SeqNum, stored as a number rather than as a ProductTemplate
		/// object.
		/// </summary>
		[JsonProperty]
		public int ProductTemplate {
			get {
				return _productTemplate;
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
        public string PrivateStyle {
            get {
                return _privateStyle;
            }
        }

        [JsonProperty]
        public string StyleNumber {
            get {
                return _styleNumber;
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
        /// Only the style is returned, so lines of the same style print alike.
        /// </summary>
        public override string ToString() {
			return _style;
		}

		/// <summary>
		/// Lines are equal only when their SeqNum matches; the hash uses the same key.
		/// </summary>
		public override bool Equals( Object obj ) {
			return ( obj != null && obj is ProductTemplateLine && ( ( ProductTemplateLine )obj ).SeqNum == _seqNum );
		}

		public override int GetHashCode() {
			return _seqNum.GetHashCode();
		}

		/// <summary>
		/// Returns the lines of one master in whatever order the server yields, since the query has
		/// no ORDER BY. A master with no lines and a failed query both produce an empty list, so
		/// callers cannot tell the two apart.
		/// </summary>
		public static List<ProductTemplateLine> Get( int productTemplate ) {
			List<ProductTemplateLine> result = new List<ProductTemplateLine>();
			try {
				using( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = "SELECT [SeqNum],[BundleMasterSeqNum],[ProdCode],[Style],[PrivateStyle],[StyleNumber],[PrivateStyleNumber],[ColorDesc],[ColorNumber],[ColorSeqNum],[PricelistSeqNum],[Width],[Length],[DefaultQty],[Store_Code],[Source],[Units],[Supplier],[PrivateSupplier] FROM [dbo].[GenericBundleDetail] WITH(NOLOCK) WHERE [BundleMasterSeqNum]=@SeqNum";
					cmd.AddWithValue( "@SeqNum", productTemplate );
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						while ( rs.Read() ) {
							result.Add( new ProductTemplateLine( rs ) );
						}
					}
				}
			} catch ( Exception ) {
				// Rows read before a failure are discarded, so the list is either complete or
				// empty.
				result = new List<ProductTemplateLine>();
			}
			return result;
		}
	}

}
