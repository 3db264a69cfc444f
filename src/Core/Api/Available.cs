/*
 * Reads stock availability for a style and color from CombineInv, joined with roll and item costs,
 * and turns each row into a read-only Available record for JSON. Query asks BuildSQL for the SQL
 * and skips rows that InvMove reports as in transit. When color cross-over is enabled, Query runs
 * the same filter again for each linked private style and color returned by ProdLink. The reader
 * constructor depends on BuildSQL's column order, converts units, prices, width and quantity for
 * display, and subtracts soft reserves to get the remaining quantity and length. Any exception in
 * Query turns the whole result into an empty list.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Core.Api {
    [JsonObject]
    public class Available {
        private int _seqNum;
        private int _sysRefNum;
        private string _prCode;
        private bool _isRollGood;
        private int _store;
        private string _styleName;
        private string _styleNum;
        private string _color;
        private string _colorNum;
        private string _units;
        private string _supplier;
        private string _manufacturer;
        private string _rollNum;
        private string _lot;
        private double _unitPrice;
        private double _width;
        private double _length;
        private double _quantity;
        private string _location;
        private double _rollPrice;
        private double _cutPrice;
        private List<SoftReserve> _softReserves;
        private double _availableWithReserves;
        private double _lengthWithReserves;
        private bool _onOrder;

        /// <summary>
        /// Every field gets a non-null default, including an empty reserve list, so values absent
        /// from the JSON never leave a null string or list.
        /// </summary>
        [JsonConstructor]
        private Available() {
            _seqNum = 0;
            _sysRefNum = 0;
            _prCode = "";
            _isRollGood = false;
            _store = 0;
            _styleName = "";
            _styleNum = "";
            _color = "";
            _colorNum = "";
            _units = "";
            _supplier = "";
            _manufacturer = "";
            _rollNum = "";
            _lot = "";
            _unitPrice = 0.0;
            _width = 0.0;
            _length = 0.0;
            _quantity = 0.0;
            _location = "";
            _rollPrice = 0.0;
            _cutPrice = 0.0;
            _softReserves = new List<SoftReserve>();
            _availableWithReserves = 0.0;
            _lengthWithReserves = 0.0;
            _onOrder = false;
        }

        /// <summary>
        /// The reader ordinals follow BuildSQL's SELECT list, from SeqNum at 0 to OnOrder at 20, so
        /// reordering columns in one place breaks the other. Any exception thrown here goes up to
        /// Query, which then returns an empty list.
        /// </summary>
        private Available(SqlDataReader rs) : this() {
            _seqNum = rs.GetInt32(0);
            _sysRefNum = rs.GetInt32(1);
            _prCode = rs.GetString(2);
            // The roll-good flag, derived from the product code, decides how quantity and cost are
            // read below.
            _isRollGood = ProdCode.IsRollGoods(_prCode);
            _store = rs.GetInt32(3);
            _styleName = rs.GetString(4);
            _styleNum = rs.GetString(5);
            _color = rs.GetString(6);
            _colorNum = rs.GetString(7);
            _units = UnitQuantityConversionHelper.AdjustUnitsToDisplay( _prCode, rs.GetString(8));
            _supplier = rs.GetString(9);
            _manufacturer = rs.GetString(10);
            _rollNum = rs.GetString(11);
            _lot = rs.GetString(12);
            _unitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, rs.GetDouble(13));
            // Width and length are stored as text. Unparseable text becomes 0.0. Width is rounded
            // to a whole number before GetWidth, and length is rounded to 2 decimals.
            _width = UnitQuantityConversionHelper.GetWidth(Math.Round(Utilities.ConvertType<double>(rs.GetString(14), 0.0)));
            _length = Math.Round(Utilities.ConvertType<double>(rs.GetString(15), 0.0), 2);
            _quantity = rs.GetDouble(16);
            // For roll goods, the stored Avail value is replaced by a display quantity computed
            // from length and width and then passed through ClosestInch.
            if (_isRollGood) {
                double sqyd = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(_prCode, _length, _width, 0);
                _quantity = UnitQuantityConversionHelper.ClosestInch(sqyd);
            }
            _location = rs.GetString(17);
            // Costs are filled only when ShowCost is on; otherwise RollPrice and CutPrice stay 0.
            // Roll goods use the roll inventory cost in column 18, adjusted for display. Other
            // goods use the item inventory cost in column 19 unchanged. Cut and roll price always
            // get the same value.
            if (DbLogon.SystemConfiguration.OrderEntry.ShowCost) {
                if (_isRollGood) {
                    _cutPrice = _rollPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, rs.GetDouble(18));
                }
                else {
                    _cutPrice = _rollPrice = rs.GetDouble(19);
                }
            }
            // The reserve lookup receives this partly built object. It runs after the identity,
            // quantity and length fields are set and before OnOrder, so anything Find reads from
            // the object must already be assigned above.
            _softReserves = SoftReserve.Find(this);
            _availableWithReserves = _quantity;
            _lengthWithReserves = _length;
            // Each reserve is subtracted, and the totals are rounded only afterwards. For example,
            // a quantity of 50 with reserves of 12.5 and 7.25 gives 30.25.
            foreach(SoftReserve sr in _softReserves) {
                _availableWithReserves -= sr.AmountReserved;
                _lengthWithReserves -= sr.LengthReserved;
            }
            _availableWithReserves = Math.Round(_availableWithReserves, 2);
            _lengthWithReserves = Math.Round(_lengthWithReserves, 2);
            // Column 20 is 1 when the received date is an empty string, which converts to true.
            _onOrder = Utilities.ConvertType<bool>(rs.GetInt32(20), false);
        }

        [JsonProperty]
        public int SeqNum {
            get {
                return _seqNum;
            }
        }

        [JsonProperty]
        public int SysRefNum {
            get {
                return _sysRefNum;
            }
        }

        [JsonProperty]
        public string PrCode {
            get {
                return _prCode;
            }
        }

        [JsonProperty]
        public bool IsRollGood {
            get {
                return _isRollGood;
            }
        }

        [JsonProperty]
        public int Store {
            get {
                return _store;
            }
        }

        [JsonProperty]
        public string StyleName {
            get {
                return _styleName;
            }
        }

        [JsonProperty]
        public string StyleNum {
            get {
                return _styleNum;
            }
        }

        [JsonProperty]
        public string Color {
            get {
                return _color;
            }
        }

        [JsonProperty]
        public string ColorNum {
            get {
                return _colorNum;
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
        public string Manufacturer {
            get {
                return _manufacturer;
            }
        }

        [JsonProperty]
        public string RollNum {
            get {
                return _rollNum;
            }
        }

        [JsonProperty]
        public string Lot {
            get {
                return _lot;
            }
        }

        [JsonProperty]
        public double UnitPrice {
            get {
                return _unitPrice;
            }
        }

        [JsonProperty]
        public double Width {
            get {
                return _width;
            }
        }

        [JsonProperty]
        public double Length {
            get {
                return _length;
            }
        }

        [JsonProperty]
        public double Quantity {
            get {
                return _quantity;
            }
        }

        [JsonProperty]
        public string Location {
            get {
                return _location;
            }
        }

        [JsonProperty]
        public double RollPrice {
            get {
                return _rollPrice;
            }
        }

        [JsonProperty]
        public double CutPrice {
            get {
                return _cutPrice;
            }
        }

        [JsonProperty]
        public List<SoftReserve> SoftReserves {
            get {
                return _softReserves;
            }
        }

        [JsonProperty]
        public double AvailableWithReserves {
            get {
                return _availableWithReserves;
            }
        }

        [JsonProperty]
        public double LengthWithReserves {
            get {
                return _lengthWithReserves;
            }
        }

        [JsonProperty]
        public bool OnOrder {
            get {
                return _onOrder;
            }
        }

        public override string ToString() {
            return _styleName + " / " + _color;
        }

        /// <summary>
        /// A null style or color drops that filter in BuildSQL. An empty prcode or an available
        /// amount of 0 or less drops the product code and minimum-quantity filters.
        /// </summary>
        public static List<Available> Query(string style, string color, string prcode, double available) {
            List<Available> results = new List<Available>();
            try {
                using(SqlCommand sqlCommand = DbLogon.SqlCommand) {
                    BuildSQL(sqlCommand, style, color, prcode, available);
                    using(SqlDataReader rs = sqlCommand.ExecuteReader()) {
                        while(rs.Read()) {
                            // The in-transit check uses the product code in column 2, the roll
                            // number in column 11 and the sequence number in column 0. Rows in
                            // transit are skipped before any Available object is built for them.
                            if(!InvMove.InTransit(rs.GetString(2), rs.GetString(11), rs.GetInt32(0))) {
                                results.Add(new Available(rs));
                            }
                        }
                    }
                    // Is Color Cross Over enable ?
                    if(DbLogon.SystemConfiguration.OrderEntry.ColorCrossOver) {
                        // The parameters are cleared and the SQL is rebuilt with null style and
                        // color, so BuildSQL adds no style or color clause of its own. The
                        // appended clause instead uses @Style and @Color, declared once and given
                        // new values for each link.
                        sqlCommand.Parameters.Clear();
                        BuildSQL(sqlCommand, null, null, prcode, available);
                        // The clause lands after the store filter, which is harmless because every
                        // condition is joined with AND.
                        sqlCommand.CommandText += " AND (C.[Style]=@Style AND C.[Color]=@Color) ";
                        // Add Private Style and Color
                        sqlCommand.Parameters.Add(new SqlParameter("@Style", System.Data.SqlDbType.VarChar, 80));
                        sqlCommand.Parameters.Add(new SqlParameter("@Color", System.Data.SqlDbType.VarChar, 80));
                        // Get all Links
                        List<ProdLink> plList = ProdLink.Query(style, color);
                        foreach(ProdLink pl in plList) {
                            // A link that points back to the requested style and color, compared
                            // case-insensitively in the current culture, is skipped because the
                            // first query already returned those rows.
                            if(!(style.Equals(pl.PrivateStyle, StringComparison.CurrentCultureIgnoreCase) && color.Equals(pl.PrivateColor, StringComparison.CurrentCultureIgnoreCase))) {
                                // change parameter and query
                                sqlCommand.Parameters["@Style"].Value = pl.PrivateStyle;
                                sqlCommand.Parameters["@Color"].Value = pl.PrivateColor;
                                using(SqlDataReader rs = sqlCommand.ExecuteReader()){
                                    while(rs.Read()) {
                                        if(!InvMove.InTransit(rs.GetString(2), rs.GetString(11), rs.GetInt32(0))) {
                                            results.Add(new Available(rs));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ) {
                results = new List<Available>();
            }
            return results;
        }

        /// <summary>
        /// The WHERE clause starts with "1=1" so that each optional filter can be appended
        /// beginning with AND. The column order here must stay in step with
        /// Available(SqlDataReader).
        /// </summary>
        private static void BuildSQL(SqlCommand command, string style, string color, string prcode, double avaiable) {
            command.CommandText =
                "SELECT C.[SeqNum],C.[SysRefNum],C.[Pr_code],C.[Store],C.[Style] AS [Private_Style],C.[Style_Num] AS [PrivStyleNum]," +
                "C.[Color] AS [PrivateColor],C.[ColorNum] AS [PrivColorNum],C.[Units],C.[Supplier],C.[Manf],C.[Roll_Num],C.[Lot]," +
                "C.[Unit_Price],C.[Width],C.[Length],C.[Avail],C.[Location],R.[Grs_Cost], I.[Grs_Cost],CAST((CASE C.[Date_Rcvd] WHEN '' THEN 1 ELSE 0 END) AS INT) AS [OnOrder] " +
                "FROM [dbo].[CombineInv] C WITH(NOLOCK) " +
                "LEFT OUTER JOIN [dbo].[RollInventory] R WITH(NOLOCK) ON C.[SysRefNum]= R.[SeqNum] " +
                "LEFT OUTER JOIN [dbo].[ItemInventory] I WITH(NOLOCK) ON C.[SysRefNum]= I.[SystemRefNum] AND C.[SeqNum]= I.[SeqNum] " +
                "WHERE 1=1 ";
            // Add style parameter if passed in
            if(style != null) {
                // The check is for null, not empty, so an empty style or color still filters on an
                // empty value.
                command.CommandText += "AND C.[Style]=@Style ";
                SqlHelper.AddWithValue(command, "@Style", style);
            }
            // Add color parameter if passed in
            if(color != null) {
                command.CommandText += "AND C.[Color]=@Color  ";
                SqlHelper.AddWithValue(command, "@Color", color);
            }
            // Add ProdCode if passed in
            if(prcode != null && prcode.Length > 0) {
                command.CommandText += "AND C.[Pr_code]=@PrCode ";
                command.Parameters.AddWithValue("@PrCode", prcode);
            }
            // Add the available greater or equal to  if passed in
            if(avaiable > 0.0) {
                command.CommandText += "AND C.[Avail]>=@Available ";
                command.Parameters.AddWithValue("@Available", avaiable);
            }
            // limit to StoreUse list
            StringBuilder sb = new StringBuilder();
            bool firstStore = true;
            // Keeps only stores whose InventoryStore is not None, joined by commas, such as "1,4,7".
            // If no store qualifies, no store filter is added.
            foreach(StoreUse xr in DbLogon.SystemConfiguration.OrderEntry.StoreUse) {
                if(xr.InventoryStore != Zenlavo.Model.Flags.UsedByInventory.None) {
                    if(firstStore) {
                        sb.Append(xr.Store);
                        firstStore = false;
                    }
                    else {
                        sb.Append("," + xr.Store.ToString());
                    }
                }
            }
            if(sb.Length > 0) {
                command.CommandText += " AND C.[Store] IN (" + sb.ToString() + ")";
            }
        }
    }
}
