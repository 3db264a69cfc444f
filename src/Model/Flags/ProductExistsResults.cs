/*
 * Holds the result of a product lookup: a pricelist sequence number, a color sequence number and a
 * flag derived from them. The values can be serialized to and from JSON through Newtonsoft.Json.
 * Code outside this assembly can only read the values, because the constructors and setters are
 * internal.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Utility;

namespace Zenlavo.Model.Flags
{
    [JsonObject]
    public class ProductExistsResults
    {
        private ProductExistsFlag _existsFlag;
        private int _pricelistSeqnum;
        private int _colorSeqnum;

        /// <summary>
        /// This constructor is also the one Newtonsoft.Json uses when deserializing. It starts from
        /// NotFound and zeros, and then fills the properties marked JsonProperty through their
        /// internal setters.
        /// </summary>
        [JsonConstructor]
        internal ProductExistsResults()
        {
            _existsFlag = ProductExistsFlag.NotFound;
            _pricelistSeqnum = 0;
            _colorSeqnum = 0;
        }

        /// <summary>
        /// The flag comes from the two numbers. Pricelist 12 with color 5 gives ProductColorFound.
        /// Pricelist 12 with color 0 gives ProductFound. Pricelist 0 keeps NotFound, even when the
        /// color is positive, for example 0 with 5.
        /// </summary>
        internal ProductExistsResults(int productSeqnum, int colorSeqnum) : this()
        {
            _pricelistSeqnum = productSeqnum;
            _colorSeqnum = colorSeqnum;

            if (_pricelistSeqnum > 0 && _colorSeqnum > 0)
            {
                _existsFlag = ProductExistsFlag.ProductColorFound;
            }
            else if (_pricelistSeqnum > 0 && _colorSeqnum <= 0)
            {
                _existsFlag = ProductExistsFlag.ProductFound;
            }
        }

        /// <summary>
        /// The flag is converted with ZenlavoEnumConverter, with NotFound passed as its argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ProductExistsFlag.NotFound)]
        public ProductExistsFlag ExistsFlag
        {
            get { return _existsFlag; }
            // A caller that sets the flag or either number directly can leave the flag out of step
            // with the numbers, because nothing recomputes the flag.
            internal set { _existsFlag = value; }
        }

        [JsonProperty]
        public int PricelistSeqnum
        {
            get { return _pricelistSeqnum; }
            internal set { _pricelistSeqnum = value; }
        }

        [JsonProperty]
        public int ColorSeqnum
        {
            get { return _colorSeqnum; }
            internal set { _colorSeqnum = value; }
        }

        /// <summary>
        /// Returns the text that Utilities.EnumToString produces for the flag. The sequence numbers
        /// are not included.
        /// </summary>
        public override string ToString()
        {
            return Utilities.EnumToString(_existsFlag);
        }
    }
}
