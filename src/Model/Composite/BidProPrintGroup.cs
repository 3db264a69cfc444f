using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// This class was developer to support the BidPro Templates that are editing in the Connections Window:  Bidpro
    /// </summary>
    public class BidProPrintGroup
    {
        private JePrGHdr _jePrGHdr;

        #region construction

        /// <summary>
        /// Creates a new instance of BidProPrintGroup
        /// </summary>
        private BidProPrintGroup(JePrGHdr jePrGHdr)
        {
            // Wraps the header record. The properties read and write straight through to it.
            _jePrGHdr = jePrGHdr;
        }

        #endregion construction
        #region public properties

        /// <summary>
        /// Gets the unique identifier of this BidPro print group
        /// </summary>
        public int SysId
        {
            get { return _jePrGHdr.SysId; }
        }

        /// <summary>
        /// Gets or sets the name of the sort group.
        /// </summary>
        public string Name
        {
            get { return _jePrGHdr.SortName; }
            set { _jePrGHdr.SortName = value; }
        }

        /// <summary>
        /// Gets or sets the estimate number
        /// </summary>
        public string EstimateNumber
        {
            get { return _jePrGHdr.EstNum; }
            set { _jePrGHdr.EstNum = value; }
        }

        /// <summary>
        /// Gets or sets the sub number
        /// </summary>
        public byte SubNumber
        {
            get { return _jePrGHdr.SubNum; }
            set { _jePrGHdr.SubNum = value; }
        }

        /// <summary>
        /// Gets or sets the collection of print line groups associated with this instance
        /// </summary>
        public List<BidProPrintLineGroup> PrintLineGroups { get; set; }
        #endregion public properties

        /// <summary>
        /// Maps each estimate line number to the name and print order of its group for one estimate
        /// and sub number. An empty dictionary means either nothing matched or the query failed.
        /// </summary>
        public static Dictionary<int,(string name, int order)> GetPrintGroupMappings(string estimateNumber, byte subNumber)
        {
            Dictionary<int, (string name, int order)> printGroupMapping = new Dictionary<int, (string name, int order)>();
            int detailSysId;
            
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // DISTINCT removes duplicate rows. A line number that still appears in more
                    // than one group keeps only the first row read.
                    sqlCommand.CommandText = "SELECT DISTINCT P.[LineNum],G.[GroupName],G.[PrintOrder] FROM [dbo].[JePrGLin] P WITH(NOLOCK) JOIN [dbo].[JePrGDtl] G WITH(NOLOCK) ON P.[JPDSysId]=G.[SysId] WHERE P.[EstNum]=@EstNum AND P.[SubNum]=@SubNum ORDER BY P.[LineNum] ASC";

                    SqlHelper.AddWithValue(sqlCommand, "@EstNum", estimateNumber);
                    SqlHelper.AddWithValue(sqlCommand, "@SubNum", subNumber);

                    using (SqlDataReader rReader = sqlCommand.ExecuteReader())
                    {
                        while (rReader.Read())
                        {
                            detailSysId = rReader.GetInt32(0);

                            // The first row read for a line number wins. Later rows for the same
                            // key are dropped instead of throwing on a duplicate key.
                            if (!printGroupMapping.ContainsKey(detailSysId))
                                printGroupMapping.Add(detailSysId, (name: rReader.GetString(1), order: rReader.GetInt32(2)));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure yields an empty mapping rather than an exception, so callers cannot
                // tell an error from no data.
                printGroupMapping = new Dictionary<int, (string name, int order)>();
            }
                
            return printGroupMapping;
        }
    }
}
