/*
 * Loads product rows for the EC 832 product grid from [EC_832Product], joined through a supplier
 * cross-reference to two supplier rows. List puts a new command on the EC832Find, sets the query
 * text, has the find build its filter, then turns each reader record into a row through the
 * private constructor, which is the only way rows are made. The constructor reads columns by
 * ordinal and picks supplier names from the join or from the product row. It finishes by composing
 * the Dimensions text from the raw length and width it stored.
 */
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// Data structure for a product row of the EC 832 product grid.
    /// </summary>
    public class EC832ProductDataRow
    {
        /// <summary>
        /// Logging object for this class.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC832ProductDataRow).FullName);

        /// <summary>
        /// The constructor reads columns by ordinal, so this order is fixed. Ordinals 0 to 14 come
        /// from the product row, 15 and 16 are the joined supplier's name and SeqNum, and 17 and 18
        /// are the private supplier's. The left joins leave those four null when no cross-reference
        /// or supplier matches, and COALESCE turns them into '' and 0 so GetString and GetInt32
        /// still succeed.
        /// </summary>
        private static string BASE_QUERY = "SELECT [EC_832Product].[PrCode], [EC_832Product].[Manufacturer], [EC_832Product].[SellingCompany], " 
            +" [EC_832Product].[Pid_Collection], [EC_832Product].[Pid_StyleName], [EC_832Product].[StyleNum], [EC_832Product].[AccountNum], "
            + "[EC_832Product].[Pid_MaterClass], [EC_832Product].[PrivSupplier], [EC_832Product].[SellingUnit_Uom], "
            + "[EC_832Product].[StdLength_Qty], [EC_832Product].[StdLength_Uom], [EC_832Product].[StdWidth_Qty], [EC_832Product].[StdWidth_Uom], [EC_832Product].[DroppedDate], "
            + "COALESCE([S].[Supplier],'') as Supplier, COALESCE([S].[SeqNum],0), COALESCE([PS].[Supplier],'') as PrivateSupplier, COALESCE([PS].[SeqNum],0) "
            + "From [dbo].[EC_832Product] with (NOLOCK) "
            + "Left outer join [dbo].[EC_832SupplierXRef] Xref with(noLock) on [EC_832Product].[SenderID] = Xref.[SenderID] and [EC_832Product].[AccountNum] = Xref.[AcctNum] "
            +"Left outer join [dbo].[Supplier] S with (noLock) on Xref.SupplierSeqNum = S.SeqNum "
            + "Left outer join [dbo].[Supplier] PS with (noLock) on Xref.PSupplierSeqNum = PS.SeqNum ";

        #region Properties

        public string ProductCode { get; set; }
        public string Manufacturer { get; set; }
        /// <summary>
        /// Holds the cross-referenced supplier name when there is one, otherwise the product's
        /// SellingCompany.
        /// </summary>
        public string Supplier { get; set; }
        public string Collection { get; set; }
        public string Style { get; set; }
        public string StyleNum { get; set; }
        public string AccountNum { get; set; }
        public string MaterialClassification { get; set; }
        public string PrivateSupplier { get; set; }
        public fcB2BUOMType SellingUOM { get; set; }
        public string Dimensions { get; set; }
        public Date DroppedDate { get; set; }
        /// <summary>
        /// Is 0 when no supplier row matched, because the query coalesces the missing SeqNum to 0.
        /// </summary>
        public Int32 SupplierSeqNum { get; set; }
        public Int32 PrivateSupplierSeqNum { get; set; }

        #endregion

        #region _Fields

        /// <summary>
        /// The raw dimension values and units are kept only for building Dimensions and are not
        /// exposed to the grid.
        /// </summary>
        private double _length { get; set; }
        private fcB2BUOMType _lengthUOM { get; set; }
        private double _width { get; set; }
        private fcB2BUOMType _widthUOM { get; set; }

        #endregion


        /// <summary>
        /// Constructor that loads the product row from the database.
        /// </summary>
        private EC832ProductDataRow(SqlDataReader rs)
        {
            ProductCode = rs.GetString(0);
            Manufacturer = rs.GetString(1);
            // A product with no matching cross-reference gets '' in column 15, so Supplier falls
            // back to column 2: no Xref row means Supplier is the SellingCompany text.
            if (!string.IsNullOrWhiteSpace(rs.GetString(15)))
            {
                Supplier = rs.GetString(15);
            }
            else
            {
                Supplier = rs.GetString(2);
            }
            Collection = rs.GetString(3);
            Style = rs.GetString(4);
            StyleNum = rs.GetString(5);
            AccountNum = rs.GetString(6);
            MaterialClassification = rs.GetString(7);
            if (!string.IsNullOrWhiteSpace(rs.GetString(15)))
            {
                PrivateSupplier = rs.GetString(17);
            }
            else
            {
                PrivateSupplier = rs.GetString(8);
            }
            SellingUOM = fcB2BUOMHelper.Get(rs.GetString(9));
            _length = Utilities.ConvertType<double>(rs.GetString(10),0);
            _lengthUOM = fcB2BUOMHelper.Get(rs.GetString(11));
            _width = Utilities.ConvertType<double>(rs.GetString(12),0);
            _widthUOM = fcB2BUOMHelper.Get(rs.GetString(13));
            DroppedDate = Date.DateFromString(rs.GetString(14));
            SupplierSeqNum = rs.GetInt32(16);
            PrivateSupplierSeqNum = rs.GetInt32(18);

            // This call must come last, because DimensionsString reads _width, _widthUOM, _length
            // and _lengthUOM, which are set above.
            Dimensions = DimensionsString();
        }

        public static List<EC832ProductDataRow> List(EC832Find inEC832Find)
        {
            List<EC832ProductDataRow> returnValue = new List<EC832ProductDataRow>();

            try
            {
                // The same command object is stored on the find and disposed when the block ends.
                // BuildFilter works through inEC832Find.SqlCommand, so the command must be
                // assigned before the filter is built.
                using (var tCmd = inEC832Find.SqlCommand = DbLogon.SqlCommand)
                {
                    //--- Setup the find command with sql command.
                    inEC832Find.SqlCommand.CommandText = BASE_QUERY;
                    if (!string.IsNullOrEmpty(inEC832Find.SKU))
                    {
                        // Only a SKU search adds the join to [EC_832Color] on the product's
                        // Seqnum, and the join is in place before BuildFilter(false) is called.
                        inEC832Find.SqlCommand.CommandText = BASE_QUERY + " Left outer join [dbo].[EC_832Color] with (noLock) on [EC_832Product].[Seqnum] = [EC_832Color].[ProdSeqNum]";
                    }
                    inEC832Find.BuildFilter(false);
                    inEC832Find.SqlCommand.DumpSqlCommand(false);
                    //--- Execute command retrieving the product rows.
                    using (var rs = inEC832Find.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnValue.Add(new EC832ProductDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so failures reach the caller, whereas the
                // ScheduleProDataRow and ScheduleProJobLineDataRow lists log and return an empty
                // list.
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// DecimalFeet and Foot values both go through FeetInchesToString. Any other unit prints
        /// the number as is, so 12.5 becomes "12.5" in the current culture.
        /// </summary>
        private static string FormatDimensions(double value, fcB2BUOMType uom)
        {
            var returnValue = "";
            switch (uom)
            {
                case fcB2BUOMType.DecimalFeet:
                    var tFeetInches = UnitQuantityConversionHelper.DecimalFeetToFeetInches(value);
                    var tFeet = tFeetInches.Item1;
                    var tInches = tFeetInches.Item2;
                    returnValue = UnitQuantityConversionHelper.FeetInchesToString(value);
                    break;
                case fcB2BUOMType.Foot:
                    returnValue = UnitQuantityConversionHelper.FeetInchesToString(value);
                    break;
                default:
                    returnValue = value.ToString();
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Builds "&lt;width&gt; W x &lt;length&gt; L", dropping either part whose text is blank,
        /// then appends the length unit's description unless that unit is DecimalFeet or Foot. The
        /// width unit is never printed: width 12 and length 100 in a non-feet unit give "12 W x 100
        /// L" followed by the length unit's description.
        /// </summary>
        private string DimensionsString()
        {
            var returnValue = "";
            var tTemp = "";


            tTemp = FormatDimensions(_width, _widthUOM);
            if (!string.IsNullOrWhiteSpace(tTemp))
            {
                returnValue = tTemp + " W";
            }

            tTemp = FormatDimensions(_length, _lengthUOM);
            if (!string.IsNullOrWhiteSpace(tTemp))
            {
                if (!string.IsNullOrWhiteSpace(returnValue))
                {
                    returnValue = returnValue + " x " + tTemp + " L";
                }
                else
                {
                    returnValue = tTemp + " L";
                }
            }

            if (!string.IsNullOrWhiteSpace(returnValue) &&(_lengthUOM != fcB2BUOMType.DecimalFeet) &&(_lengthUOM != fcB2BUOMType.Foot))
            {
                returnValue = returnValue + " " + fcB2BUOMHelper.GetDesc(_lengthUOM);
            }
            return returnValue;
        }

    }
}
