/*
 * Reads the most recent Date_Paid from the Installer table by sorting descending and taking the
 * top row.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Repositories;

public class InstallerRepository
{
    public Date GetLastPaidDate()
    {
        Date lastDatePaid = null;
        // The command is disposed when the block ends.
        using (var cmd = DbLogon.SqlCommand)
        {
            cmd.CommandText = "SELECT TOP 1 [Date_Paid] FROM Installer ORDER BY [Date_Paid] DESC";
            lastDatePaid = SqlHelper.ExecuteScalar<Date>(cmd);
        }

        return lastDatePaid;
    }
}
