/*
 * Loads products and their colors from the price list tables in two queries, and shapes them into
 * objects that Json.NET can serialize and rebuild. GetShownOnWeb runs one joined product query and
 * builds a ProductInfo for each row, keyed by SeqNum. It then runs a color query on the same
 * command and attaches each ColorInfo to the product whose SeqNum matches the row's first column.
 * Both reader constructors pull columns by position, so each must stay in step with the SELECT
 * list that feeds it. Private parameterless constructors give every property a non-null default,
 * both for deserialization and for the reader constructors that chain to them.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.DataDump
{
    /// <summary>
    /// One color of a product; equality and hashing depend only on ColorSeqNum.
    /// </summary>
    [JsonObject]
    public class ColorInfo
    {
        /// <summary>
        /// Json.NET uses this to create an instance before it sets the private setters; the reader
        /// constructor also chains to it, so strings start empty rather than null.
        /// </summary>
        [JsonConstructor]
        private ColorInfo()
        {
            ColorSeqNum = 0;
            PrivateColor = "";
            PrivateColorNumber = "";
            ManufacturerSKU = "";
            SKU = "";
            ECColorId = "";
            Active = false;
        }

        /// <summary>
        /// Reads a row of the color query starting at index 1, because index 0 holds the
        /// PriceListSeqNum that GetShownOnWeb uses to find the owning product. Columns 2 to 6 are
        /// wrapped in ISNULL or COALESCE in that query, so GetString never meets a database null
        /// there. Column 7 is read with GetByte, so the Status column must be non-null and of
        /// tinyint type.
        /// </summary>
        internal ColorInfo(SqlDataReader rs) : this()
        {
            ColorSeqNum			= rs.GetInt32(1);
			PrivateColor		= rs.GetString(2);
			PrivateColorNumber	= rs.GetString(3);
			ManufacturerSKU		= rs.GetString(4);
			SKU					= rs.GetString(5);
			ECColorId			= rs.GetString(6);
			// Active is the negation of the converted Status byte: it is true whenever ConvertType
			// yields false.
			Active				= !Utilities.ConvertType<bool>(rs.GetByte(7), false);
        }

        [JsonProperty]
        public int ColorSeqNum { get; private set; }

        [JsonProperty]
        public string PrivateColor { get; private set; }

        [JsonProperty]
        public string PrivateColorNumber { get; private set; }

        [JsonProperty]
        public string ManufacturerSKU { get; private set; }

        [JsonProperty]
        public string SKU { get; private set; }

        [JsonProperty]
        public string ECColorId { get; private set; }

        [JsonProperty]
        public bool Active { get; private set; }

        /// <summary>
        /// Returns the color name for display.
        /// </summary>
        public override string ToString()
        {
            return PrivateColor;
        }

        /// <summary>
        /// Two colors are equal when their ColorSeqNum values match, whatever the other fields
        /// hold; the color query maps a missing ColorDesc row to 0, so all such colors compare
        /// equal to each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ColorInfo && ((ColorInfo)obj).ColorSeqNum == ColorSeqNum;
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, which keeps the two consistent in
        /// hash sets and dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return ColorSeqNum.GetHashCode();
        }
    }


    /// <summary>
    /// A product row from the price list joined with its extra tables, plus the colors that
    /// GetShownOnWeb attaches.
    /// </summary>
    [JsonObject]
    public class ProductInfo
    {
        /// <summary>
        /// Gives every property a default, including an empty Colors list, so deserialized and
        /// reader-built instances can always have colors added to them.
        /// </summary>
        [JsonConstructor]
        private ProductInfo()
        {
            SeqNum				= 0;
			ProductCode			= "";
			Store				= 0;
			PrivateStyle		= "";
			PrivateStyleNumber	= "";
			Units				= "";
			Supplier			= "";
			Manufacturer		= "";
			Width				= 0.0;
			Length				= 0.0;
			Price1				= 0.0;
			Price2				= 0.0;
			Price3				= 0.0;
			Price4				= 0.0;
			Price5				= 0.0;
			Price6				= 0.0;
			Price7				= 0.0;
			Price8				= 0.0;
			Price9				= 0.0;
			Price10				= 0.0;
			Price11				= 0.0;
			Price12				= 0.0;
			Active				= false;
			BuyConversion		= 0.0;
			BuyUnits			= "";
			SellConversion		= 0.0;
			SellUnits			= "";
			ActualLength		= 0.0;
			ActualWidth			= 0.0;
			ActualWidthUnits	= "";
			PatternLength		= 0.0;
			PatternWidth		= 0.0;
			ItemThickness		= 0.0;
			ThicknessUnits		= "";
			ItemLength			= 0.0;
			ItemWidth			= 0.0;
			CutGap				= 0.0;
			WasteFactor			= 0.0;
			SeamWidth			= 0.0;
			PatternDrop			= 0.0;
			EstimatingUnits		= "";
			TSeams				= 0;
			RollPrice			= 0.0;
			CutPrice			= 0.0;
			CutSquare			= false;
			CutGapType			= "";
			PrivateCompany		= "";
			WasteFactorType		= WasteFactorTypeFlag.Percentage;
			Load				= 0.0;
			FreightFactor		= 0.0;
			MSRP				= 0.0;
			SenderId			= "";
			MinPlankLength		= 0;
			WasteRotation		= 0;
			CutIncrement		= 0;
			LoadPercent			= 0.0;
			ECProductId			= "";
			ECSizeId			= "";
			ECUniqueId			= "";
			Colors				= new List<ColorInfo>();
        }

        /// <summary>
        /// Maps one row of the product query by position: the index passed to each getter is the
        /// column's place in the SELECT list, so adding or moving a column there means renumbering
        /// here. GetString, GetDouble, GetInt32 and GetByte throw on a database null and on a type
        /// mismatch. Columns read without COALESCE or ISNULL in the query must therefore be
        /// non-null and of the matching SQL type.
        /// </summary>
        private ProductInfo(SqlDataReader rs) : this()
        {
            SeqNum = rs.GetInt32(0);
            ProductCode = rs.GetString(1);
            Store = rs.GetInt32(2);
            PrivateStyle = rs.GetString(3);
            PrivateStyleNumber = rs.GetString(4);
            Units = rs.GetString(5);
            Supplier = rs.GetString(6);
            Manufacturer = rs.GetString(7);
            // Width and Length arrive as text because the query casts the roll dimensions to
            // varchar and turns a missing RollAdd row into an empty string; ConvertType parses
            // them back, with 0.0 passed as the default.
            Width = Utilities.ConvertType<double>(rs.GetString(8), 0.0);
            Length = Utilities.ConvertType<double>(rs.GetString(9), 0.0);
            Price1 = rs.GetDouble(10);
            Price2 = rs.GetDouble(11);
            Price3 = rs.GetDouble(12);
            Price4 = rs.GetDouble(13);
            Price5 = rs.GetDouble(14);
            Price6 = rs.GetDouble(15);
            Price7 = rs.GetDouble(16);
            Price8 = rs.GetDouble(17);
            Price9 = rs.GetDouble(18);
            Price10 = rs.GetDouble(19);
            Price11 = rs.GetDouble(20);
            Price12 = rs.GetDouble(21);
            // Active is the negation of the converted ProdAdd Status byte, the same rule ColorInfo
            // applies to its own status.
            Active = !Utilities.ConvertType<bool>(rs.GetByte(22), false);
            BuyConversion = rs.GetDouble(23);
            BuyUnits = rs.GetString(24);
            SellConversion = rs.GetDouble(25);
            SellUnits = rs.GetString(26);
            ActualLength = rs.GetDouble(27);
            ActualWidth = rs.GetDouble(28);
            ActualWidthUnits = rs.GetString(29);
            PatternLength = rs.GetDouble(30);
            PatternWidth = rs.GetDouble(31);
            ItemThickness = rs.GetDouble(32);
            ThicknessUnits = rs.GetString(33);
            // ItemLength and ItemWidth are read with GetString and then parsed, so those PriceList
            // columns must be character columns.
            ItemLength = Utilities.ConvertType<double>(rs.GetString(34), 0.0);
            ItemWidth = Utilities.ConvertType<double>(rs.GetString(35), 0.0);
            CutGap = rs.GetDouble(36);
            WasteFactor = rs.GetDouble(37);
            SeamWidth = rs.GetDouble(38);
            PatternDrop = rs.GetDouble(39);
            EstimatingUnits = rs.GetString(40);
            TSeams = rs.GetInt32(41);
            RollPrice = rs.GetDouble(42);
            CutPrice = rs.GetDouble(43);
            // Unlike Active, CutSquare is not negated; the query turns a missing RollAdd row into
            // 0 for this column.
            CutSquare = Utilities.ConvertType<bool>(rs.GetByte(44), false);
            CutGapType = rs.GetString(45);
            PrivateCompany = rs.GetString(46);
            // WasteFactorTypeHelper.Get maps the stored text to the enum.
            WasteFactorType = WasteFactorTypeHelper.Get(rs.GetString(47));
            Load = rs.GetDouble(48);
            FreightFactor = rs.GetDouble(49);
            MSRP = rs.GetDouble(50);
            SenderId = rs.GetString(51);
            MinPlankLength = rs.GetInt32(52);
            WasteRotation = rs.GetInt32(53);
            CutIncrement = rs.GetInt32(54);
            // LoadPercent comes from the FreeNumeric column, with null turned into 0 by the query.
            LoadPercent = rs.GetDouble(55);
            ECProductId = rs.GetString(56);
            ECSizeId = rs.GetString(57);
            ECUniqueId = rs.GetString(58);
        }

        /// <summary>
        /// Every property has a private setter, so only the reader constructor or Json.NET, through
        /// JsonProperty, fills them in.
        /// </summary>
        [JsonProperty] public int					SeqNum              { get; private set; }
		[JsonProperty] public string				ProductCode         { get; private set; }
		[JsonProperty] public int					Store               { get; private set; }
		[JsonProperty] public string				PrivateStyle        { get; private set; }
		[JsonProperty] public string				PrivateStyleNumber  { get; private set; }
		[JsonProperty] public string				Units               { get; private set; }
		[JsonProperty] public string				Supplier            { get; private set; }
		[JsonProperty] public string				Manufacturer        { get; private set; }
		[JsonProperty] public double				Width               { get; private set; }
		[JsonProperty] public double				Length              { get; private set; }
		[JsonProperty] public double				Price1              { get; private set; }
		[JsonProperty] public double				Price2              { get; private set; }
		[JsonProperty] public double				Price3              { get; private set; }
		[JsonProperty] public double				Price4              { get; private set; }
		[JsonProperty] public double				Price5              { get; private set; }
		[JsonProperty] public double				Price6              { get; private set; }
		[JsonProperty] public double				Price7              { get; private set; }
		[JsonProperty] public double				Price8              { get; private set; }
		[JsonProperty] public double				Price9              { get; private set; }
		[JsonProperty] public double				Price10             { get; private set; }
		[JsonProperty] public double				Price11             { get; private set; }
		[JsonProperty] public double				Price12             { get; private set; }
		[JsonProperty] public bool					Active              { get; private set; }
		[JsonProperty] public double				BuyConversion       { get; private set; }
		[JsonProperty] public string				BuyUnits            { get; private set; }
		[JsonProperty] public double				SellConversion      { get; private set; }
		[JsonProperty] public string				SellUnits           { get; private set; }
		[JsonProperty] public double				ActualLength        { get; private set; }
		[JsonProperty] public double				ActualWidth         { get; private set; }
		[JsonProperty] public string				ActualWidthUnits    { get; private set; }
		[JsonProperty] public double				PatternLength       { get; private set; }
		[JsonProperty] public double				PatternWidth        { get; private set; }
		[JsonProperty] public double				ItemThickness       { get; private set; }
		[JsonProperty] public string				ThicknessUnits      { get; private set; }
		[JsonProperty] public double				ItemLength          { get; private set; }
		[JsonProperty] public double				ItemWidth           { get; private set; }
		[JsonProperty] public double				CutGap              { get; private set; }
		[JsonProperty] public double				WasteFactor         { get; private set; }
		[JsonProperty] public double				SeamWidth           { get; private set; }
		[JsonProperty] public double				PatternDrop         { get; private set; }
		[JsonProperty] public string				EstimatingUnits     { get; private set; }
		[JsonProperty] public int					TSeams              { get; private set; }
		[JsonProperty] public double				RollPrice           { get; private set; }
		[JsonProperty] public double				CutPrice            { get; private set; }
		[JsonProperty] public bool					CutSquare           { get; private set; }
		[JsonProperty] public string				CutGapType          { get; private set; }
		[JsonProperty] public string				PrivateCompany      { get; private set; }
		/// <summary>
		/// This property is serialized through ZenlavoEnumConverter rather than Json.NET's default
		/// enum handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), WasteRotationFlag.None)]
		public WasteFactorTypeFlag  WasteFactorType     {get; private set;}
		[JsonProperty] public double				Load                { get; private set; }
		[JsonProperty] public double				FreightFactor       { get; private set; }
		[JsonProperty] public double				MSRP                { get; private set; }
		[JsonProperty] public string				SenderId            { get; private set; }
		[JsonProperty] public int					MinPlankLength      { get; private set; }
		[JsonProperty] public int					WasteRotation       { get; private set; }
		[JsonProperty] public int					CutIncrement        { get; private set; }
		[JsonProperty] public double				LoadPercent         { get; private set; }
		[JsonProperty] public string				ECProductId         { get; private set; }
		[JsonProperty] public string				ECSizeId            { get; private set; }
		[JsonProperty] public string				ECUniqueId          { get; private set; }
		/// <summary>
		/// Starts empty and is filled only by the color pass in GetShownOnWeb; the setter is
		/// private, but the list itself can still be changed.
		/// </summary>
		[JsonProperty] public List<ColorInfo>		Colors              { get; private set; }


		/// <summary>
		/// Returns every product the joined query yields, each with its colors. One command runs
		/// both queries in turn and is disposed at the end. The using block closes the first reader
		/// before the second ExecuteReader, which the command needs unless the connection allows
		/// several open readers.
		/// </summary>
		public static List<ProductInfo> GetShownOnWeb()
		{
			List<ProductInfo> products = new List<ProductInfo>();
			using(SqlCommand cmd = DbLogon.SqlCommand)
			{
				// Indexes products by SeqNum so the color pass can attach colors without searching
				// the list.
				Dictionary<int, ProductInfo>    map = new Dictionary<int, ProductInfo>();

				// The inner join on ProdAdd drops price list rows that have no ProdAdd row. The
				// left joins on RollAdd and PriceEc keep such rows, and the COALESCE and ISNULL
				// wrappers replace the resulting nulls with defaults.
				cmd.CommandText = "SELECT"
								+ "   P.[SeqNum]"
								+ "  ,P.[Pr_Code] AS [Pr_Code]"
								+ "  ,P.[Store_Code] AS [Store]"
								+ "  ,P.[Private_Style]"
								+ "  ,P.[PrivStyleNum]"
								+ "  ,P.[Units]"
								+ "  ,P.[Supplier]"
								+ "  ,P.[Manufacturer]"
								+ "  ,ISNULL(CAST(RA.[RollWIdth] AS varchar), '') AS [Width]"
								+ "  ,ISNULL(CAST(RA.RollLength as varchar), '') AS [Length]"
								+ "  ,P.[Price1]"
								+ "  ,P.[Price2]"
								+ "  ,P.[Price3]"
								+ "  ,P.[Price4]"
								+ "  ,P.[Price5]"
								+ "  ,P.[Price6]"
								+ "  ,P.[Price7]"
								+ "  ,P.[Price8]"
								+ "  ,P.[Price9]"
								+ "  ,P.[Price10]"
								+ "  ,P.[Price11]"
								+ "  ,P.[Price12]"
								+ "  ,A.[Status]"
								+ "  ,A.[BuyConversion]"
								+ "  ,A.[BuyUnit]"
								+ "  ,A.[SellConversion]"
								+ "  ,A.[SellUnit]"
								+ "  ,P.[ActLength]"
								+ "  ,P.[ActWidth]"
								+ "  ,P.[ActWidthUnits]"
								+ "  ,P.[PatternLength]"
								+ "  ,P.[PatternWidth]"
								+ "  ,A.[ItemThickness]"
								+ "  ,A.[ThicknessUOM]"
								+ "  ,P.[ItemLength]"
								+ "  ,P.[ItemWidth]"
								+ "  ,COALESCE(RA.[CutGap], CAST(0.0 AS FLOAT)) AS [CutGap]"
								+ "  ,COALESCE(P.[WasteFactor], CAST(0.0 AS FLOAT)) AS [WasteFactor]"
								+ "  ,COALESCE(RA.[SeamWidth], CAST(0.0 AS FLOAT)) AS [SeamWidth]"
								+ "  ,COALESCE(P.[PatternDrop], CAST(0.0 AS FLOAT)) AS [PatternDrop]"
								+ "  ,P.[EstimatingUOM]"
								+ "  ,P.[TSeams]"
								+ "  ,P.[Roll_Price]"
								+ "  ,P.[Cut_Price]"
								+ "  ,COALESCE(RA.[CutSquare], CAST(0 AS TINYINT)) AS [CutSquare]"
								+ "  ,COALESCE(RA.[CutGapType], CAST('' AS VARCHAR)) AS [CutGapType]"
								+ "  ,P.[PrivLabelCo]"
								+ "  ,P.[WasteFactorType]"
								+ "  ,P.[Load]"
								+ "  ,P.[Freight_Factor]"
								+ "  ,P.[MSRP]"
								+ "  ,COALESCE(EC.[SenderID], CAST('' AS VARCHAR)) AS [SenderID]"
								+ "  ,P.[MinPlank_Length]"
								+ "  ,P.[WasteRotation]"
								+ "  ,COALESCE(RA.[CutIncrement], 0) AS [CutIncremen]"
								+ "  ,COALESCE(P.[FreeNumeric], 0)"
								+ "  ,P.[ECproductID]"
								+ "  ,P.[ECSizeID]"
								+ "  ,P.[ECUniqueID]"
								+ " FROM [dbo].[PriceList] P WITH(NOLOCK)"
								+ " JOIN [dbo].[ProdAdd] A WITH(NOLOCK) ON P.[SeqNum]=A.[PriceListSeqNum]"
								+ " LEFT OUTER JOIN [dbo].[RollAdd] RA WITH(NOLOCK) ON P.[SeqNum]=RA.[PriceListSeqNum]"
								+ " LEFT OUTER JOIN [dbo].[PriceEc] EC WITH(NOLOCK) ON P.[SeqNum]=EC.[PriceListSeqNum]";
				// Every product is built before any color is read, so the color pass finds its
				// owner whatever order the color rows come in.
				using(SqlDataReader rs = cmd.ExecuteReader())
				{
					while(rs.Read())
					{
						ProductInfo product = new ProductInfo(rs);

						// Dictionary.Add throws ArgumentException if the joins return a second row
						// for the same SeqNum, for example two ProdAdd rows for one product, and
						// that ends the whole load.
						map.Add(product.SeqNum, product);
					}
				}

				// PriceListSeqNum comes first and the ColorInfo fields follow it. The left joins
				// keep colors that have no ColorDesc or SKU row and fill in 0 or empty strings. A
				// color with several SKU rows comes back once per SKU.
				cmd.CommandText = "SELECT"
								+ "   CA.[PriceListSeqNum]"
								+ "  ,ISNULL(CD.[ColorSeqNum], 0) AS [ColorSeqNum]"
								+ "  ,ISNULL(CD.[PrivateColor], '') AS [PrivateColor]"
								+ "  ,ISNULL(CA.[PrivColorNum], '') AS [PrivColorNum]"
								+ "  ,ISNULL(S.[Manf_SKU], '') AS [Manf_SKU]"
								+ "  ,ISNULL(S.[SKU], '') AS [Color_SKU]"
								+ "  ,CAST(COALESCE(CD.[ECColorID], '') AS VARCHAR) AS [ECColorID]"
								+ "  ,CA.[Status]"
								+ " FROM [dbo].[ColorAdd] CA WITH(NOLOCK)"
								+ " LEFT OUTER JOIN [dbo].[ColorDesc] CD WITH(NOLOCK) ON CD.[ColorSeqNum]=CA.[ColorSeqNum]"
								+ " LEFT OUTER JOIN [dbo].[SKU] S WITH(NOLOCK) ON CA.[ColorSeqNum]=S.[ColorSeqNum]"
								+ " WHERE [PriceListSeqNum] IN("
								+ "  SELECT[SeqNum] FROM[dbo].[PriceList] WITH(NOLOCK)"
								+ ")";
				using(SqlDataReader rs = cmd.ExecuteReader())
				{
					int key = 0;
					while(rs.Read())
					{
						key = rs.GetInt32(0);
						// Colors whose product was not loaded are skipped, such as those of a
						// product dropped by the ProdAdd inner join.
						if (map.ContainsKey(key))
						{
							map[key].Colors.Add(new ColorInfo(rs));
						}
					}
				}

				// The result follows the dictionary's enumeration order, which is not guaranteed
				// to match the query's row order.
				foreach(KeyValuePair<int,ProductInfo> pair in map)
				{
					products.Add(pair.Value);
				}
			}

			return products;
		}
	}
}
