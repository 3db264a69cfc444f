using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Composite
{
    public class BidProLineColor
    {
        #region construction

        /// <summary>
        /// Creates an empty instance of BidProLineColor.
        /// </summary>
        private BidProLineColor()
        {
            ColorSeqNum = 0;
            Color = "";
            PriceListSeqNum = 0;
            PrivateColor = "";
        }

        /// <summary>
        /// Creates a new instance from the current row of the reader
        /// </summary>
        private BidProLineColor(SqlDataReader rs) : this()
        {
                // Column order must match the select list in GetTemplateColors: color seq, color,
                // ColorDesc SeqNum, private color.
                ColorSeqNum = rs.GetInt32(0);
                Color = rs.GetString(1);
                PriceListSeqNum = rs.GetInt32(2);
                PrivateColor = rs.GetString(3);
        }
        #endregion construction

        #region public properties

        /// <summary>
        /// Gets the color sequence number
        /// </summary>
        public int ColorSeqNum { get; private set; }

        /// <summary>
        /// Gets the color description
        /// </summary>
        public string Color { get; private set; }

        /// <summary>
        /// Gets the sequence number of the color description record
        /// </summary>
        public int PriceListSeqNum { get; private set; }

        /// <summary>
        /// Gets the vendor color name
        /// </summary>
        public string PrivateColor { get; private set; }
        #endregion public properties
        #region public methods

        /// <summary>
        /// Returns the color description
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Color;
        }
        
        /// <summary>
        /// Uses ColorSeqNum to determine uniqueness.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Only ColorSeqNum is compared. Two rows with the same colour but different ColorDesc
            // records count as equal.
            return obj != null && 
                   obj is BidProLineColor && 
                   ((BidProLineColor) obj).ColorSeqNum == ColorSeqNum;
        }

        /// <summary>
        /// Enables use of this structure in a dictionary.
        /// </summary>
        /// <returns>The hash code of
        /// <see cref="ColorSeqNum"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Kept consistent with Equals, so colours sharing a ColorSeqNum fall into the same
            // hash bucket.
            return ColorSeqNum.GetHashCode();
        }
        
        #endregion public methods

        #region public static methods

        /// <summary>
        /// Searches the database for all distinct contract colors of the given company and price list.
        /// </summary>
        /// <param name="customerSeqNum">The company sequence number</param>
        /// <param name="priceListSeqNum">The price list sequence number</param>
        /// <returns>An empty list if nothing was found otherwise a distinct collection of colors</returns>
        public static List<BidProLineColor> GetTemplateColors(int customerSeqNum, int priceListSeqNum)
        {
            List<BidProLineColor> colors = new List<BidProLineColor>();

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // DISTINCT covers all four columns. A colour with several ColorDesc rows can
                    // therefore appear more than once in the list, ordered by colour name.
                    command.CommandText = "SELECT DISTINCT B.[ColorSeqNum],B.[Color],C.[SeqNum],C.[PrivateColor] FROM [dbo].[PM_Contract] A WITH(NOLOCK) JOIN [dbo].[PM_ContractItem] B WITH(NOLOCK) ON A.[SeqNum]=B.[ContractSeqNum] JOIN [dbo].[ColorDesc] C WITH(NOLOCK) ON B.[ColorSeqNum]=C.[ColorSeqNum] WHERE [CompanySeqNum]=@CompanySeqNum AND [PriceListSeqNum]=@PriceListSeqNum ORDER BY [Color] ASC";

                    command.Parameters.AddWithValue("@CompanySeqNum", customerSeqNum);
                    command.Parameters.AddWithValue("@PriceListSeqNum", priceListSeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            colors.Add(new BidProLineColor(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure returns an empty list, so callers cannot tell an error from no
                // contract colours.
                colors = new List<BidProLineColor>();
            }

            return colors;
        }

        #endregion public static methods
    }

}
