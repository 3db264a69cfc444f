/*
 * Plain data holders with no logic: ForceMatch groups two sequence numbers, two boolean options, a
 * ForceMatchType and a list of MatchedColors, each pairing a ColorSeqnum with an EcColorSeqnum.
 */
using System.Collections.Generic;

namespace Zenlavo.Model.Common
{
    public class ForceMatch
    {
        public int PriceListSeqnum { get; set; }
        public int EC382ProductSeqnum { get; set; }
        public bool ImportAllNonMatchedECommerceColorsToProduct { get; set; }
        public bool RemoveAllNonECommerceColorsToProduct { get; set; }
        public ForceMatchType ForceMatchType { get; set; }
        public List<MatchedColors> MatchColors { get; set; }

        /// <summary>
        /// Starts with zero keys, both options off and an empty MatchColors list, so callers can
        /// add pairs without a null check. ForceMatchType keeps its type's default value.
        /// </summary>
        public ForceMatch()
        {
            this.PriceListSeqnum = 0;
            this.EC382ProductSeqnum = 0;
            this.ImportAllNonMatchedECommerceColorsToProduct = false;
            this.RemoveAllNonECommerceColorsToProduct = false;
            this.MatchColors = new List<MatchedColors>();
        }
    }

    public class MatchedColors
    {
        public int ColorSeqnum { get; set; }
        public int EcColorSeqnum { get; set; }
    }
}
