/*
 * Loads one employee's perpetual deduction totals. GetAll runs a grouped query that sums perpetual
 * amounts per deduction description, account and sub-account for a personnel sequence number. The
 * reader constructor then turns each result row into an object. Column positions in the
 * constructor follow the SELECT list order, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.BusinessLogic.Payroll.Employee
{
  public class PerpetualYTDTotals
  {
    #region Police

    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(
    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName);

    #endregion

    #region Constructor

    private PerpetualYTDTotals()
    {
      this.Description = string.Empty;
      this.AccountCode = 0;
      this.SubAccountCode = 0;
      this.TotalDeducted = 0.0;
    }

    /// <summary>
    /// Reads columns by position 0 to 3 after the private constructor has set defaults, passing a
    /// fallback value to each helper read. The summed amount is rounded to two decimals before it
    /// is stored.
    /// </summary>
    public PerpetualYTDTotals(SqlDataReader sqlDataReader) :
      this()
    {
      this.Description = Zenlavo.Utility.SqlHelper.GetString(sqlDataReader, 0, string.Empty);
      this.AccountCode = Zenlavo.Utility.SqlHelper.GetInt32(sqlDataReader, 1, 0);
      this.SubAccountCode = Zenlavo.Utility.SqlHelper.GetByte(sqlDataReader, 2, 0);
      double amount = Utility.SqlHelper.GetDouble(sqlDataReader, 3, 0.0);
      this.TotalDeducted = Zenlavo.Utility.MathHelper.Round(amount, 2);
    }
    #endregion

    #region Properties

    public string Description { get; set; }

    public int AccountCode { get; set; }

    public byte SubAccountCode { get; set; }

    public double TotalDeducted { get; set; }
    #endregion

    public static List<PerpetualYTDTotals> GetAll(int personnelSeqNum)
    {
      List<PerpetualYTDTotals> retVal = new List<PerpetualYTDTotals>();

      // Any failure, even after some rows were read, is logged and replaced by an empty list, so
      // callers cannot tell an error from an employee with no perpetual deductions.
      try
      {
        using (var cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = "SELECT d.[Desc], d.[Act], d.[Sub], SUM(p.[Amount]) AS [TotalAmount] FROM dbo.perpetual p " +
                            " JOIN dbo.Deductions d ON (p.[DedSeqNum]=d.[SeqNum]) " +
                            "WHERE d.[PerSeqNum]=@PerSeqNum GROUP BY d.[Desc], d.[Act], d.[Sub]";

          Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PerSeqNum", personnelSeqNum);

          using (var rdr = cmd.ExecuteReader())
          {
            while (rdr.Read())
            {
              retVal.Add(new PerpetualYTDTotals(rdr));
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        retVal = new List<PerpetualYTDTotals>();
      }

      return retVal;
    }
  }
}
