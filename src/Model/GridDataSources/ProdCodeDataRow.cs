using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
  public class ProdCodeDataRow
  {
    //Logger for the class.
    private static readonly Logger LOG = LogManager.GetLogger(typeof(ProdCodeDataRow).FullName);

    #region Constructors
    //Default Constructor - set all props so no nulls.
    public ProdCodeDataRow()
    {
      ProductCode = "";
      Description = "";
    }
    //Constructor with reader fills the props from an existing sqldatareader.
    private ProdCodeDataRow(SqlDataReader rs)
      : this()
    {
      //Do all the member assignment in the pivate constructor - this one first.
      ProductCode = rs.GetString(0);
      Description = rs.GetString(1);
    }
    //Constructor with found product fills the props from an existing Zenlavo.Model.Common.ProdCodeDescriptor.
    public ProdCodeDataRow(ProdCodeDescriptor found) :this()
    {
      if (found != null)
      {
        // ProductCode is converted to text, so the grid column stays a string whatever type the
        // descriptor holds.
        ProductCode = found.ProductCode.ToString();
        Description = found.Description;
      }
    }

    public string ProductCode { get; internal set; }
    public string Description { get; internal set; }
    #endregion Constructors.


    public static List<ProdCodeDataRow> List(ProdCodeFind inProdCodeFind)
    {
        List<ProdCodeDataRow> rstRet = new List<ProdCodeDataRow>();
        try
        {
            using (SqlCommand SqlCommand = DbLogon.SqlCommand)
            {
                inProdCodeFind.SqlCommand = SqlCommand;
                // The reader expects exactly code then description, at ordinals 0 and 1.
                inProdCodeFind.SqlCommand.CommandText = "SELECT [Pr_Code],[Description] FROM [dbo].[ProdCode] WITH(NOLOCK) ";
                // BuildFilter appends the WHERE clause to the base text, so it must run after
                // CommandText is set.
                inProdCodeFind.BuildFilter(false);
                using (SqlDataReader reader = inProdCodeFind.SqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rstRet.Add(new ProdCodeDataRow(reader));
                    }
                }
            }
        }
        catch (Exception)
        {
            // Unlike the other grid sources, errors propagate to the caller; a null find object
            // throws here as well.
            throw;
        }
        return rstRet;
    }
  }
}
