/*
 * Finds contacts by replacing the command text with the CMCNTCTS base query and adding one WHERE
 * clause each time filters are applied. A non-empty refresh list of contact IDs takes priority
 * over SearchValue, and with neither the query returns no rows and FilterActive stays false.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Find
{
    public class CMCNTCTSFind : AbstractReportFindFilter
    {
        /// <summary>
        ///  Initializes a new empty instance of CMCNTCTSFind
        /// </summary>
        public CMCNTCTSFind()
        {
            Reset();
        }

        // Name and Company
        public string SearchValue { get; set; }

        protected override string RefreshListColumn => "[CMCNTCTS].[ContactID]";

        public override void Reset()
        {
            SearchValue = "";
        }

        protected override void ApplyFilters()
        {
            SqlCommand.CommandText = CMCNTCTS.BASE_QUERY;

            if (!string.IsNullOrWhiteSpace(RefreshListColumn)
                && RefreshList != null
                && RefreshList.Count > 0)
            {
                // The IDs are written into the SQL as a literal list, so RefreshList [3, 7] gives
                // "WHERE [CMCNTCTS].[ContactID] IN (3,7)".
                SqlCommand.CommandText += $" WHERE {RefreshListColumn} IN ({string.Join(",", RefreshList.Select(x => x.ToString()))})";
                FilterActive = true;
            }
            else if (!string.IsNullOrWhiteSpace(SearchValue))
            {
                SqlCommand.CommandText += @" WHERE [FirstName] LIKE @Param OR [LastName] LIKE @Param OR [JobTitle] LIKE @Param OR [CompanyName] LIKE @Param";
                // One LIKE parameter is used for all four columns, so a contact matches if any of
                // first name, last name, job title or company name matches.
                SqlHelper.AddWithValue(SqlCommand, "@Param", SqlHelper.AddLikeToTerm(SearchValue));
                FilterActive = true;
            }
            else
            {
                // WHERE 1=0 makes the query return no rows while keeping the command valid.
                SqlCommand.CommandText += " WHERE 1=0";
                FilterActive = false;
            }

        }
    }
}
