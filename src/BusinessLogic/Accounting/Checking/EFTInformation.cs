/*
 * Defines the JSON-serializable shapes that carry a built transfer file and its audit rows.
 * AuditReportDataRow copies one DDHist record for reporting, and EFTInformation bundles a file
 * name, a file body and those rows.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
  [JsonObject]
  public class AuditReportDataRow
  {
    [JsonProperty]
    public string LastName { get; set; }

    [JsonProperty]
    public string FirstName { get; set; }

    [JsonProperty]
    public string SSNumber { get; set; }

    [JsonProperty]
    public Date TransmitDate { get; set; }

    [JsonProperty]
    public Date PayDate { get; set; }

    [JsonProperty]
    public Date AvailableDate { get; set; }

    [JsonProperty]
    public double Amount { get; set; }

    [JsonProperty]
    public string AccountNumber { get; set; }

    [JsonProperty]
    public string AccountType { get; set; }


    /// <summary>
    /// Private and marked for Json.NET, so deserialization can create rows while other code builds
    /// them from a DDHist.
    /// </summary>
    [JsonConstructor]
    private AuditReportDataRow()
    {
      LastName = null;
      FirstName = null;
      SSNumber = null;
      TransmitDate = null;
      PayDate = null;
      AvailableDate = null;
      Amount = 0.00;
      AccountNumber = null;
      AccountType = null;
    }

    /// <summary>
    /// A null record leaves every field at the defaults set by the private constructor.
    /// </summary>
    public AuditReportDataRow(DDHist inDDHist)
      : this()
    {
      if (inDDHist != null)
      {
        LastName = inDDHist.LastName;
        FirstName = inDDHist.FirstName;
        SSNumber = inDDHist.SSNumber;
        // TransmitDate is the moment the row is built, not a value taken from the record.
        TransmitDate = Date.Now;
        PayDate = inDDHist.PDate;
        AvailableDate = inDDHist.DateAvail;
        Amount = inDDHist.Amount;
        AccountNumber = inDDHist.ActNum;

        // In Australia and New Zealand AccountType stays null; elsewhere the S, C and F type
        // letters get names and any other letter gives null.
        if (DbLogon.SystemConfiguration.CommonSettings.CountryCode != Country.Australia
          && DbLogon.SystemConfiguration.CommonSettings.CountryCode != Country.NewZealand)
        {
          switch (inDDHist.Type)
          {
            case "S":
              AccountType = "Savings";
              break;
            case "C":
              AccountType = "Checking";
              break;
            case "F":
              AccountType = "Fed Tax";
              break;
            default:
              AccountType = null;
              break;
          }
        }
      }
    }
  }

  [JsonObject]
  public class EFTInformation
  {
    [JsonProperty]
    public string EFTFileName { get; set; }

    [JsonProperty]
    public string EFTFileBody { get; set; }

    [JsonProperty]
    public List<AuditReportDataRow> EFTAuditReportDataRows { get; set; }


    /// <summary>
    /// All three members start null until a caller fills them.
    /// </summary>
    [JsonConstructor]
    public EFTInformation()
    {
      EFTFileName = null;
      EFTFileBody = null;
      EFTAuditReportDataRows = null;
    }
  }
}
