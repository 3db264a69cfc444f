/*
 * Builds a fixed-width direct-deposit transfer file from a set of accounts-payable checks and
 * writes it to disk. The checks constructor turns each check into a DDHist record through
 * ImportFromAP. CreateFileBody then walks those records in order and calls the CreateSection
 * builders, which all read the shared Parameters, Setup and configuration settings and update
 * shared counters such as TraceNumber, Hash, Total, Lines and Blocks. A record with one of two
 * literal SSNumber values gets its own tax batch, and every other record goes into one shared
 * batch that is closed after the loop along with the file control and filler lines. The building
 * steps do not throw; they catch exceptions into IsError and ErrorMessage, so callers check those
 * before using FileBody with PostToFile or CreateAuditReport.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Zenlavo.BusinessLogic.Accounting.Checking
{
  public class DirectDepositEFT
  {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(DirectDepositEFT).FullName);


    public CheckWritingParameters Parameters { get; set; }
    public ESetup Setup { get; set; }
    /// <summary>
    /// Source selects the transaction codes and field layouts in CreateSection5, CreateSection6 and
    /// CreateSection6Last, and the result of GetMode; the checks constructor sets it to
    /// AccountsPayable.
    /// </summary>
    public EFTSource Source { get; set; }



    /// <summary>
    /// Holds only the file name; PostToFile chooses the directory.
    /// </summary>
    public string FileName { get; set; }
    public string FileBody { get; set; }

    /// <summary>
    /// Each of these keeps its own copy of lines that are also appended to FileBody: the header,
    /// the batch headers, the entry and offset lines, the addenda lines, the last batch control
    /// written, the file control and the filler lines.
    /// </summary>
    public string Section1 { get; set; }
    public List<string> Section5 { get; set; }
    public List<string> Section6 { get; set; }
    public List<string> Section7 { get; set; }
    public string Section8 { get; set; }
    public string Section9 { get; set; }
    public List<string> LastLines { get; set; }



    /// <summary>
    /// Holds the records built by ImportFromAP. CreateFileBody and CreateSection6 set Amount to
    /// zero on some of them in place, so CreateAuditReport reports the amounts as they were
    /// written.
    /// </summary>
    public List<DDHist> DDHRecords { get; set; }


    /// <summary>
    /// Section5Count numbers the batch headers and is the batch count in the file control;
    /// Section6Count counts lines in the current batch and is set back to 0 whenever a batch header
    /// is written.
    /// </summary>
    public int Section5Count { get; set; }
    public int Section6Count { get; set; }
    /// <summary>
    /// The batch number written in each batch control; it starts at 1 and goes up after each tax
    /// batch.
    /// </summary>
    public int Batches { get; set; }
    /// <summary>
    /// Lines counts lines within the current block of ten and Blocks counts blocks; after
    /// CreateFileBody starts both at 1, only SetLineBlock changes them.
    /// </summary>
    public int Blocks { get; set; }
    public int Lines { get; set; }
    /// <summary>
    /// Goes up by one for each entry and offset line across all batches and is written as the
    /// seven-digit sequence at the end of those lines.
    /// </summary>
    public int TraceNumber { get; set; }
    /// <summary>
    /// TotalTax sums the tax-batch amounts and Total sums the shared-batch amounts, both in
    /// currency units that are multiplied by 100 when written; Hash sums the routing values divided
    /// by ten for the batch now being built.
    /// </summary>
    public double TotalTax { get; set; }
    public double Total { get; set; }
    public double Hash { get; set; }


    /// <summary>
    /// Each building step that catches an exception sets IsError and puts its own method name in
    /// front of the message, so a later failure replaces an earlier message.
    /// </summary>
    public bool IsError { get; set; }
    public string ErrorMessage { get; set; }



    /// <summary>
    /// Starts every counter at zero and Source at Unknown; the checks constructor chains to this
    /// one so CreateFileBody begins from that state.
    /// </summary>
    public DirectDepositEFT()
    {
      Parameters = null;
      Setup = null;
      Source = EFTSource.Unknown;

      FileName = null;
      FileBody = null;

      Section1 = null;
      Section5 = null;
      Section6 = null;
      Section7 = null;
      Section8 = null;
      Section9 = null;

      DDHRecords = null;

      Section5Count = 0;
      Section6Count = 0;
      Batches = 0;
      Blocks = 0;
      Lines = 0;
      TraceNumber = 0;
      TotalTax = 0.00;
      Total = 0.00;
      Hash = 0.00;

      IsError = false;
      ErrorMessage = null;
    }

    /// <summary>
    /// Builds the whole file during construction. If an exception occurs it sets IsError instead of
    /// rethrowing, and FileBody stays null when the failure happens before CreateFileBody returns.
    /// </summary>
    public DirectDepositEFT(CheckWritingParameters inParameters, SortedDictionary<int, Check> inChecks)
      : this()
    {
      try
      {
        Parameters = inParameters;
        Setup = ESetup.Get();
        Source = EFTSource.AccountsPayable;

        FileName = inParameters.EFTBusinessInformation.ACHAccessNumber;
        // ACHAccessNumber is used as a file name template, so "ach.txt" becomes
        // "ach_<database>_<MMDDYY>_<HHMMSS>.txt" and each run gets a new name.
        FileName = (Path.GetFileNameWithoutExtension(FileName) + "_" + DbLogon.Database + "_" + Date.Now.ToMMDDYY() + "_" + Time.Now.ToHHMMSS() + Path.GetExtension(FileName));

        FileBody = CreateFileBody(inChecks);
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "Init: " + e.Message;
      }
    }



    /// <summary>
    /// Returns whatever body has been built so far, even after a failure, because the catch only
    /// flags the error.
    /// </summary>
    private string CreateFileBody(SortedDictionary<int, Check> inChecks)
    {
      StringBuilder body = new StringBuilder();

      Section5 = new List<string>();
      Section6 = new List<string>();
      Section7 = new List<string>();
      LastLines = new List<string>();
      string line;

      bool isSection5Written = false;
      bool fedTax = false;


      // Lines starts at 1 to count the header line written next; SetLineBlock is called after each
      // later line.
      Blocks = 1;
      Batches = 1;
      Lines = 1;

      try
      {
        Section1 = CreateSection1();
        body.AppendLine(Section1);

        DDHRecords = ImportFromAP(inChecks);

        foreach (DDHist record in DDHRecords)
        {
          // Each record whose SSNumber is one of these two literal values forms its own batch with
          // a header, entry, addenda, optional offset and control.
          if (record.SSNumber == "000-00-0940" || record.SSNumber == "000-00-0941")
          {
            // fedTax is only ever set to true, so once a tax record has been seen, a shared batch
            // header written later also gets the tax description from CreateSection5.
            fedTax = true;
            Section5Count++;
            // Each tax batch counts only its own entry, addenda and offset records.
            Section6Count = 0;

            line = CreateSection5(EFTType.CCD, Section5Count, record.PDate, record.DateAvail, fedTax);
            Section5.Add(line);
            body.AppendLine(line);

            // SetLineBlock returns true after every tenth line, and an empty line is then written
            // to separate the blocks.
            if (SetLineBlock())
            {
              body.AppendLine(); ;
            }

            // CreateSection6 may set record.Amount to 0, and it runs before the sums below, so
            // such a record adds 0 to TotalTax.
            line = CreateSection6(record);
            Section6.Add(line);
            body.AppendLine(line);
            Section6Count++;


            Hash += (record.BankTr / 10);
            TotalTax += record.Amount;

            if (SetLineBlock())
            {
              body.AppendLine();
            }

            // Only tax records get an addenda line after their entry.
            line = CreateSection7(record);
            Section7.Add(line);
            body.AppendLine(line);
            Section6Count++;

            if (SetLineBlock())
            {
              body.AppendLine();
            }

            // With Unbalanced_DD off, each tax batch gets an offset line for the same amount, and
            // the company routing value is added to Hash.
            if (DbLogon.SystemConfiguration.AccountingSettings.Unbalanced_DD == false)
            {
              line = CreateSection6Last(record.Amount);
              Section6.Add(line);
              body.AppendLine(line);
              Section6Count++;
              // Integer division drops the last digit, so 123456789 adds 12345678.
              Hash += Utilities.ConvertType<int>(Parameters.EFTBusinessInformation.BankTR, 0) / 10;

              if (SetLineBlock())
              {
                body.AppendLine();
              }
            }

            // The tax batch control counts the entry, the addenda and any offset line: 3 with an
            // offset and 2 without.
            Section8 = CreateSection8(Section6Count, Batches, record.Amount, Hash);
            body.AppendLine(Section8);
            Batches++;
            if (SetLineBlock())
            {
              body.AppendLine();
            }

            // The hash is reset after each tax batch so the next batch control starts from zero.
            Hash = 0.00;

          }
          else
          {
            // The shared batch header is written only once, at the first non-tax record, and uses
            // that record's dates.
            if (isSection5Written == false)
            {
              Section5Count = Section5Count + 1;

              // Payroll uses PPD; every other source, AccountsPayable included, uses CCD.
              if (Source == EFTSource.Payroll)
              {
                line = CreateSection5(EFTType.PPD, Section5Count, record.PDate, record.DateAvail, fedTax);
              }
              else
              {
                line = CreateSection5(EFTType.CCD, Section5Count, record.PDate, record.DateAvail, fedTax);
              }
              Section5.Add(line);
              body.AppendLine(line);

              Section6Count = 0;
              if (SetLineBlock())
              {
                body.AppendLine();
              }

              isSection5Written = true;
            }

            // A record that GetMode reports as "P" is written with a zero amount and adds nothing
            // to Total.
            if (GetMode(record.SSNumber, record.FirstName) == "P")
            {
              record.Amount = 0.00;
            }

            Total += record.Amount;
            Hash += (record.BankTr / 10);


            line = CreateSection6(record);
            Section6.Add(line);
            body.AppendLine(line);
            Section6Count++;
            if (SetLineBlock())
            {
              body.AppendLine();
            }
          }
        }


        // The shared batch's control, the file control and the padding are written when the shared
        // batch was started or no tax payment was seen; a run of tax payments alone ends after its
        // last tax batch control.
        if ((fedTax == false) || (isSection5Written == true))
        {
          // The shared batch gets a single offset line carrying the batch Total; when Total is 0,
          // CreateSection6Last chooses its zero-amount codes.
          if (DbLogon.SystemConfiguration.AccountingSettings.Unbalanced_DD == false)
          {
            Hash += (Utilities.ConvertType<int>(Parameters.EFTBusinessInformation.BankTR, 0) / 10);
            line = CreateSection6Last(Total);
            Section6.Add(line);
            body.AppendLine(line);
            Section6Count++;
            if (SetLineBlock())
            {
              body.AppendLine();
            }
          }

          // The shared batch control uses the current Batches value, which is one more than the
          // number of tax batches written.
          Section8 = CreateSection8(Section6Count, Batches, Total, Hash);
          body.AppendLine(Section8);
          // Section6Count is increased once more after the batch control, and that value goes into
          // the file control.
          Section6Count++;
          if (SetLineBlock())
          {
            body.AppendLine();
          }


          // Blocks already counts the block being filled, so a partly filled last block is
          // included; for example, after 23 lines Blocks is 3 and Lines is 3.
          if (Lines < 10)
          {
            // The file control gets the combined shared and tax amounts, but only the Hash left
            // from the shared batch, because Hash is cleared after each tax batch.
            Section9 = CreateSection9(Blocks, Section5Count, Section6Count, (Total + TotalTax), Hash);
          }
          else
          {
            Section9 = CreateSection9(Blocks + 1, Section5Count, Section6Count, (Total + TotalTax), Hash);
          }
          body.AppendLine(Section9);
          if (SetLineBlock())
          {
            body.AppendLine();
          }

          for (int i = Lines + 1; i < 11; i++)
          {
            line = "9".PadRight(94, '9');
            LastLines.Add(line);
            body.AppendLine(line);
          }
        }
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "CreateFileBody: " + e.Message;
      }

      return body.ToString();
    }



    /// <summary>
    /// Reads checks in key order and skips any check for which Supplier.Get returns null, so
    /// DDHRecords can hold fewer records than inChecks.
    /// </summary>
    private List<DDHist> ImportFromAP(SortedDictionary<int, Check> inChecks)
    {
      List<DDHist> records = new List<DDHist>();
      DDHist record;
      Supplier supplier;

      try
      {
        foreach (KeyValuePair<int, Check> kvp in inChecks)
        {
          supplier = Supplier.Get(kvp.Value.Supplier);

          if (supplier != null)
          {
            record = new DDHist();

            // SSNumber and LastName both take the supplier Description; SSNumber is the value
            // CreateFileBody compares against the two tax values.
            record.SSNumber = supplier.Description;
            record.LastName = supplier.Description;
            // FirstName holds the supplier PreNote value as text, such as "1", which GetMode
            // tests.
            record.FirstName = Utilities.ConvertType<byte>(supplier.PreNote, 0).ToString();
            record.PDate = new Date(Parameters.CheckDate);
            if (Parameters.FundsAvailableDate != null)
            {
              record.DateAvail = new Date(Parameters.FundsAvailableDate);
            }
            else
            {
              // A missing FundsAvailableDate flags the error, but the record is still added
              // without DateAvail being set here.
              IsError = true;
              ErrorMessage = "FundsAvailableDate equals null";
            }
            record.ActNum = supplier.BankActNumber;
            record.Amount = kvp.Value.Amount;
            record.Type = supplier.Type; //"C", "S", "F"
            record.BankTr = Utilities.ConvertType<int>(supplier.TRNumber, 0);
            record.Status = "";
            if (DbLogon.SystemConfiguration.CommonSettings.CountryCode != Country.Canada)
            {
              // CustName fills the 15-character field that CreateSection6 writes for
              // AccountsPayable; in Canada it is left empty.
              record.CustName = supplier.Account_No;
            }
            else
            {
              record.CustName = "";
            }
            records.Add(record);
          }
        }
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "ImportFromAP: " + e.Message;
      }

      return records;
    }


    /// <summary>
    /// Builds the file header line. The advanced setup takes destination and origin fields from
    /// Parameters; otherwise the routing value comes from Setup.ACHTR and the origin from either
    /// the tax ID or the bank routing value, as OriginTaxID_DD decides.
    /// </summary>
    private string CreateSection1()
    {
      string section1 = "";
      string taxIdPrefix = " ";
      string strTR = "";

      try
      {
        if (DbLogon.SystemConfiguration.AccountingSettings.UsingAdvancedSetup_DD == true)
        {
          section1 = "101" +
            Parameters.EFTBusinessInformation.ImmDest.PadRight(10) +
            Parameters.EFTBusinessInformation.ImmOrigin.PadRight(10) +
            Date.Now.ToYYMMDD() +
            Time.Now.ToHHMM() +
            "A094101" +
            Parameters.EFTBusinessInformation.ImmDestName.PadRight(23) +
            Parameters.EFTBusinessInformation.ImmOriginName.PadRight(23) +
            Parameters.EFTBusinessInformation.RefCode.PadRight(8);
        }
        else
        {
          if (DbLogon.SystemConfiguration.AccountingSettings.OriginTaxID_DD == true)
          {
            strTR = Setup.TaxID.PadRight(9);
          }
          else
          {
            strTR = Parameters.EFTBusinessInformation.BankTR.PadRight(9);
          }

          taxIdPrefix = DbLogon.SystemConfiguration.AccountingSettings.PrependTaxID_DD;
          // The business name is cut to 23 characters and then padded to 30.
          section1 = "101 " + Setup.ACHTR.PadRight(9) + taxIdPrefix + strTR +
            Date.Now.ToYYMMDD() +
            Time.Now.ToHHMM() +
            "A094101" +
            Parameters.EFTBusinessInformation.BankName.PadRight(23) +
            (Setup.BusName.Length > 23 ? Setup.BusName.Substring(0, 23).PadRight(30) : Setup.BusName.PadRight(30)) +
            "A";
        }
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "CreateSection1: " + e.Message;
      }

      return section1;
    }

    /// <summary>
    /// Builds a batch header; inSection5Count becomes its seven-digit batch number, so 2 is written
    /// as 0000002.
    /// </summary>
    private string CreateSection5(EFTType inType, int inSection5Count, Date inPayDate, Date inDateAvailable, bool inFedTax)
    {
      string section5 = "";
      string recordTypeAndServiceClass;
      string str5Des = "";
      string taxIdPrefix = DbLogon.SystemConfiguration.AccountingSettings.PrependTaxID_DD;

      try
      {
        if (DbLogon.SystemConfiguration.AccountingSettings.UsingAdvancedSetup_DD == true)
        {
          // In the advanced setup DataBits chooses the service-class prefix; otherwise
          // Unbalanced_DD chooses between the same two values.
          if (Parameters.EFTBusinessInformation.DataBits != 0)
          {
            recordTypeAndServiceClass = "5200";
          }
          else
          {
            recordTypeAndServiceClass = "5220";
          }

          section5 = recordTypeAndServiceClass +
            Parameters.EFTBusinessInformation.CompanyName.PadRight(16) +
            Parameters.EFTBusinessInformation.CompanyDescretionary.PadRight(20) +
            Parameters.EFTBusinessInformation.CompanyID.PadRight(10) +
            Parameters.EFTBusinessInformation.StandardEntryCode.PadRight(3) +
            Parameters.EFTBusinessInformation.CompanyEntryDesc.PadRight(10) +
            inPayDate.ToYYMMDD() +
            inDateAvailable.ToYYMMDD() +
            "   1" +
            (Parameters.EFTBusinessInformation.BankTR.Length > 8 ? Parameters.EFTBusinessInformation.BankTR.Substring(0, 8) : Parameters.EFTBusinessInformation.BankTR.PadRight(8)) +
            inSection5Count.ToString().PadLeft(7, '0');
        }
        else
        {
          // The description is FED TAX for tax batches, NET BILL or NET PAY for PPD depending on
          // Source, and EFT for CCD.
          if (inFedTax == true)
          {
            str5Des = "FED TAX";
          }
          else
          {
            if (inType == EFTType.PPD)
            {
              if (Source == EFTSource.OrderEntry)
              {
                str5Des = "NET BILL";
              }
              else
              {
                str5Des = "NET PAY";
              }
            }
            else if (inType == EFTType.CCD)
            {
              str5Des = "EFT";
            }
          }

          if (DbLogon.SystemConfiguration.AccountingSettings.Unbalanced_DD == false)
          {
            recordTypeAndServiceClass = "5200";
          }
          else
          {
            recordTypeAndServiceClass = "5220";
          }

          // The prefix is stored back into Setup.TaxID, so lines built from it later in
          // CreateSection6, CreateSection7 and CreateSection8 see the longer value.
          if (Setup.TaxID.Trim().Length == 9)
          {
            Setup.TaxID = taxIdPrefix + Setup.TaxID;
          }

          // The company name field is the business name cut or padded to 16 characters, the
          // discretionary field is the same name cut or padded to 20, and the BankTR field keeps
          // only its first eight characters.
          section5 = recordTypeAndServiceClass +
            (Setup.BusName.Length > 16 ? Setup.BusName.Substring(0, 16) : Setup.BusName.PadRight(16)) +
            (Setup.BusName.Length > 20 ? Setup.BusName.Substring(0, 20) : Setup.BusName.PadRight(20)) +
            Setup.TaxID.PadRight(10) + inType.ToString().PadRight(3) +
            str5Des.PadRight(10) +
            inPayDate.ToYYMMDD() +
            inDateAvailable.ToYYMMDD() +
            "   1" +
            (Parameters.EFTBusinessInformation.BankTR.Length > 8 ? Parameters.EFTBusinessInformation.BankTR.Substring(0, 8) : Parameters.EFTBusinessInformation.BankTR.PadRight(8)) +
            inSection5Count.ToString().PadLeft(7, '0');
        }
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "CreateSection5: " + e.Message;
      }

      return section5;
    }

    /// <summary>
    /// Builds one entry line from a record, picking a two-digit code from the record Type, Source
    /// and GetMode, and advances TraceNumber.
    /// </summary>
    private string CreateSection6(DDHist inRecord)
    {
      string section6 = "";

      try
      {
        string chkAccount;
        string svgAccount;
        string balance;
        string empBalance;
        string brkCode;

        // OrderEntry uses a different set of codes from the other sources, and an unknown Type
        // gets 00.
        if (Source == EFTSource.OrderEntry)
        {
          chkAccount = "27";
          svgAccount = "28";
          balance = "37";
          empBalance = "38";
        }
        else
        {
          chkAccount = "22";
          svgAccount = "23";
          balance = "32";
          empBalance = "33";
        }

        switch (inRecord.Type)
        {
          case "C": //checking
            if (GetMode(inRecord.SSNumber, inRecord.FirstName) == "L")
            {
              brkCode = chkAccount;
            }
            else
            {
              brkCode = svgAccount;
            }
            break;
          case "S": //savings
            if (GetMode(inRecord.SSNumber, inRecord.FirstName) == "L")
            {
              brkCode = balance;
            }
            else
            {
              brkCode = empBalance;
            }
            break;
          case "F": //fed tax
            // Type F passes a fixed SSNumber, which GetMode does not read, so only FirstName and
            // the settings decide the code.
            if (GetMode("000-00-0000", inRecord.FirstName) == "L")
            {
              brkCode = "22";
            }
            else
            {
              brkCode = "23";
            }
            break;
          default:
            brkCode = "00";
            break;
        }

        // Setting the amount to zero here changes the caller's record, which stays in DDHRecords.
        if (GetMode(inRecord.SSNumber, inRecord.FirstName) == "P")
        {
          inRecord.Amount = 0.00;
        }

        // TraceNumber is increased before use, so the first line written gets 0000001.
        TraceNumber += 1;

        if (inRecord.Type == "F")
        {
          // Amounts are written in cents and padded with zeros, so 12.34 becomes 0000001234; tax
          // entries put the tax ID and the amount in the identification and name fields.
          section6 = "6" +
            brkCode +
            inRecord.BankTr.ToString().PadLeft(9, '0') +
            inRecord.ActNum.PadRight(17) +
            (inRecord.Amount * 100.00).ToString().PadLeft(10, '0') +
            Setup.TaxID.PadRight(15) +
            "IRS " +
            (inRecord.Amount * 100.00).ToString().PadLeft(10, '0') +
            "ileng     1" +
            (Parameters.EFTBusinessInformation.BankTR.Length > 8 ? Parameters.EFTBusinessInformation.BankTR.Substring(0, 8) : Parameters.EFTBusinessInformation.BankTR.PadRight(8)) +
            TraceNumber.ToString().PadLeft(7, '0');
        }
        else if (Source == EFTSource.OrderEntry)
        {
          // The Canadian OrderEntry layout adds TraceNumber padded to 4 after the routing value
          // and shortens the account field to 13, so the fields after it keep their positions.
          if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
          {
            section6 = "6" +
            brkCode +
            inRecord.BankTr.ToString().PadRight(9, '0') +
            TraceNumber.ToString().PadRight(4, '0') +
            inRecord.ActNum.PadRight(13) +
            (inRecord.Amount * 100.00).ToString().PadLeft(10, '0') +
            inRecord.SSNumber.PadRight(15) +
            (inRecord.LastName.Trim() + "," + inRecord.FirstName.Trim()).PadRight(22) +
            "  0" +
            (Parameters.EFTBusinessInformation.BankTR.Length > 8 ? Parameters.EFTBusinessInformation.BankTR.Substring(0, 8) : Parameters.EFTBusinessInformation.BankTR.PadRight(8)) +
            TraceNumber.ToString().PadLeft(7, '0');
          }
          else
          {
            section6 = "6" +
            brkCode +
            inRecord.BankTr.ToString().PadRight(9, '0') +
            inRecord.ActNum.PadRight(17) +
            (inRecord.Amount * 100.00).ToString().PadLeft(10, '0') +
            inRecord.SSNumber.PadRight(15) +
            (inRecord.LastName.Trim() + "," + inRecord.FirstName.Trim()).PadRight(22) +
            "  0" +
            (Parameters.EFTBusinessInformation.BankTR.Length > 8 ? Parameters.EFTBusinessInformation.BankTR.Substring(0, 8) : Parameters.EFTBusinessInformation.BankTR.PadRight(8)) +
            TraceNumber.ToString().PadLeft(7, '0');
          }
        }
        else
        {
          // For AccountsPayable the 15-character field holds CustName and the name field holds
          // LastName alone; other sources use PerSeqNum and "last,first".
          section6 = "6" +
            brkCode +
            inRecord.BankTr.ToString().PadLeft(9, '0') +
            inRecord.ActNum.PadRight(17) +
            (inRecord.Amount * 100.00).ToString().PadLeft(10, '0') +
            (Source == EFTSource.AccountsPayable ? inRecord.CustName.PadRight(15) : inRecord.PerSeqNum.ToString().PadRight(15, '0')) +
            (Source == EFTSource.AccountsPayable ? inRecord.LastName.PadRight(22) : (inRecord.LastName.Trim() + "," + inRecord.FirstName.Trim()).PadRight(22)) +
            "  0" +
            (Parameters.EFTBusinessInformation.BankTR.Length > 8 ? Parameters.EFTBusinessInformation.BankTR.Substring(0, 8) : Parameters.EFTBusinessInformation.BankTR.PadRight(8)) +
            TraceNumber.ToString().PadLeft(7, '0');
        }
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "CreateSection6: " + e.Message;
      }

      return section6;
    }

    /// <summary>
    /// Builds the offset line against the company bank account in Parameters for inTotal. The code
    /// depends on Source, on whether inTotal is zero, and on AccountType, where 0 picks the first
    /// code of each pair.
    /// </summary>
    private string CreateSection6Last(double inTotal)
    {
      string section6 = "";

      try
      {
        string chkAccount;
        string svgAccount;
        string debitAccount;

        if (Source == EFTSource.OrderEntry)
        {
          if (inTotal == 0)
          {
            chkAccount = "23";
            svgAccount = "33";
          }
          else
          {
            chkAccount = "22";
            svgAccount = "32";
          }
        }
        else
        {
          if (inTotal == 0)
          {
            chkAccount = "28";
            svgAccount = "38";
          }
          else
          {
            chkAccount = "27";
            svgAccount = "37";
          }
        }

        if (Parameters.EFTBusinessInformation.AccountType == 0)
        {
          debitAccount = chkAccount;
        }
        else
        {
          debitAccount = svgAccount;
        }

        // Shares TraceNumber with CreateSection6, so the offset line continues the same sequence.
        TraceNumber += 1;

        section6 = "6" +
          debitAccount +
          Parameters.EFTBusinessInformation.BankTR.PadRight(9) +
          Parameters.EFTBusinessInformation.ActNumber.PadRight(17) +
          (inTotal * 100.00).ToString().PadLeft(10, '0') +
          " ".PadRight(15) +
          Setup.BusName.PadRight(22) +
          "  0" +
          (Parameters.EFTBusinessInformation.BankTR.Length > 8 ? Parameters.EFTBusinessInformation.BankTR.Substring(0, 8) : Parameters.EFTBusinessInformation.BankTR.PadRight(8)) +
          TraceNumber.ToString().PadLeft(7, '0');
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "CreateSection6Last: " + e.Message;
      }

      return section6;
    }

    /// <summary>
    /// Builds the addenda line for a tax record from Setup.TaxID, a type code, the pay date and the
    /// amount in cents, which is written twice.
    /// </summary>
    private string CreateSection7(DDHist inRecord)
    {
      string section7 = "";

      try
      {
        string typeDescription;

        // FirstName must have at least five characters; a shorter value makes Substring throw, and
        // the catch then sets IsError and returns an empty line. The first five characters,
        // trimmed, pick the type code, and an unlisted value leaves the code empty.
        switch (inRecord.FirstName.Substring(0, 5).Trim())
        {
          case "720":
            typeDescription = "72005";
            break;
          case "940":
            typeDescription = "09405";
            break;
          case "941":
            typeDescription = "94105";
            break;
          case "943":
            typeDescription = "09435";
            break;
          case "945":
            typeDescription = "09455";
            break;
          case "990C":
            typeDescription = "99026";
            break;
          case "990PF":
            typeDescription = "99036";
            break;
          case "990T":
            typeDescription = "99046";
            break;
          case "1041":
            typeDescription = "10416";
            break;
          case "1120":
            typeDescription = "11206";
            break;
          case "CT-1":
            typeDescription = "94105";
            break;
          default:
            typeDescription = "";
            break;
        }

        section7 = "705TXP*" +
          Setup.TaxID.PadRight(9) +
          "*" + typeDescription +
          "*" + inRecord.PDate.ToYYMMDD() +
          "*1*" +
          (inRecord.Amount * 100.00).ToString().PadLeft(10, '0') +
          "*2*0000000000*3*0000000000*" +
          (inRecord.Amount * 100.00).ToString().PadLeft(10, '0') +
          '\\' + "   00010000001";
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "CreateSection7: " + e.Message;
      }

      return section7;
    }

    /// <summary>
    /// Builds a batch control line from the line count, hash and total for one batch, with
    /// inBatches as its batch number.
    /// </summary>
    private string CreateSection8(int inSection6Count, int inBatches, double inTotal, double inHash)
    {
      string section8 = "";
      string recordTypeAndServiceClass;
      int amt;

      string hashText = inHash.ToString();

      try
      {
        // Hash text longer than ten characters keeps only its last ten, so 123456789012 becomes
        // 3456789012.
        if (hashText.Length > 10)
        {
          hashText = hashText.Substring((hashText.Length - 10), 10);
          inHash = Utilities.ConvertType<double>(hashText, 0);
        }

        // amt is 1 or 0 and multiplies the first total field. With amt 0 that field is all zeros
        // while the second still holds the total, so 150.25 gives 000000000000 and 000000015025.
        if (DbLogon.SystemConfiguration.AccountingSettings.UsingAdvancedSetup_DD == true)
        {
          if (Parameters.EFTBusinessInformation.DataBits != 0)
          {
            recordTypeAndServiceClass = "8200";
            amt = 1;
          }
          else
          {
            recordTypeAndServiceClass = "8220";
            amt = 0;
          }
        }
        else
        {
          if (DbLogon.SystemConfiguration.AccountingSettings.Unbalanced_DD == false)
          {
            recordTypeAndServiceClass = "8200";
            amt = 1;
          }
          else
          {
            recordTypeAndServiceClass = "8220";
            amt = 0;
          }
        }

        section8 = recordTypeAndServiceClass +
          inSection6Count.ToString().PadLeft(6, '0') +
          inHash.ToString().PadLeft(10, '0') +
          (inTotal * amt * 100.00).ToString().PadLeft(12, '0') +
          (inTotal * 100.00).ToString().PadLeft(12, '0') +
          DbLogon.SystemConfiguration.AccountingSettings.PrependTaxID_DD + Setup.TaxID.PadRight(9) +
          " ".PadRight(25) +
          (Parameters.EFTBusinessInformation.BankTR.Length > 8 ? Parameters.EFTBusinessInformation.BankTR.Substring(0, 8) : Parameters.EFTBusinessInformation.BankTR.PadRight(8)) +
          inBatches.ToString().PadLeft(7, '0');
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "CreateSection8: " + e.Message;
      }

      return section8;
    }

    /// <summary>
    /// Builds the file control from the batch count, block count, line count, hash and combined
    /// total, using the same ten-character hash cut and amt rule as CreateSection8.
    /// </summary>
    private string CreateSection9(int inBlocks, int inSection5Count, int inSection6Count, double inTotal, double inHash)
    {
      string section9 = "";
      int amt;

      string hashText = inHash.ToString();

      try
      {
        if (hashText.Length > 10)
        {
          hashText = hashText.Substring((hashText.Length - 10), 10);
          inHash = Utilities.ConvertType<double>(hashText, 0);
        }

        if (DbLogon.SystemConfiguration.AccountingSettings.UsingAdvancedSetup_DD == true)
        {
          if (Parameters.EFTBusinessInformation.DataBits != 0)
          {
            amt = 1;
          }
          else
          {
            amt = 0;
          }
        }
        else
        {
          if (DbLogon.SystemConfiguration.AccountingSettings.Unbalanced_DD == false)
          {
            amt = 1;
          }
          else
          {
            amt = 0;
          }
        }

        section9 = "9" +
          inSection5Count.ToString().PadLeft(6, '0') +
          inBlocks.ToString().PadLeft(6, '0') +
          inSection6Count.ToString().PadLeft(8, '0') +
          inHash.ToString().PadLeft(10, '0') +
          (inTotal * amt * 100.00).ToString().PadLeft(12, '0') +
          (inTotal * 100.00).ToString().PadLeft(12, '0') +
          " ".PadRight(39);
      }
      catch (Exception e)
      {
        IsError = true;
        ErrorMessage = "CreateSection9: " + e.Message;
      }

      return section9;
    }

    /// <summary>
    /// Counts one more written line. At the tenth it starts a new block, sets Lines back to 0 and
    /// returns true so the caller appends an empty line; for example, with Lines at 9 the next call
    /// returns true, leaves Lines at 0 and adds one to Blocks.
    /// </summary>
    private bool SetLineBlock()
    {
      bool isWritten = false;

      Lines++;
      if (Lines == 10)
      {
        Blocks++;
        Lines = 0;
        isWritten = true;
      }

      return isWritten;
    }

    /// <summary>
    /// Returns "P" for every record when PreNoteAll_DD is set. Otherwise, for AccountsPayable it
    /// returns "P" when FirstName is "1" and "L" in all other cases, and for any other Source it
    /// returns an empty string, so CreateSection6 takes the second code of each pair.
    /// </summary>
    private string GetMode(string inSS, string inFirstName)
    {
      string mode = "";

      if (DbLogon.SystemConfiguration.AccountingSettings.PreNoteAll_DD == true)
      {
        mode = "P";
      }
      else
      {
        switch (Source)
        {
          case EFTSource.AccountsPayable:
            if (inFirstName == "1")
            {
              mode = "P";
            }
            else
            {
              mode = "L";
            }
            break;
          case EFTSource.OrderEntry:
            break;
          default:
            break;
        }
      }
      return mode;
    }



    public string PostToBlob()
    {
      return null;
    }

    /// <summary>
    /// Writes FileBody to FileName under inPath, or under DbLogon.ZenlavoDir when inPath is empty
    /// or not an existing directory, and returns the full path. File.WriteAllText replaces an
    /// existing file, and its exceptions are not caught here.
    /// </summary>
    public string PostToFile(string inPath = null)
    {
      string result;

      if (string.IsNullOrWhiteSpace(inPath) || (Directory.Exists(inPath) == false))
      {
        result = DbLogon.ZenlavoDir + "\\" + FileName;
      }
      else if (inPath.EndsWith("\\") == true)
      {
        result = inPath + FileName;
      }
      else
      {
        result = inPath + "\\" + FileName;
      }

      File.WriteAllText(result, FileBody);

      return result;
    }

    /// <summary>
    /// Returns one row per DDHRecords entry, or an empty list when no records were built; amounts
    /// that were set to zero while building are reported as zero.
    /// </summary>
    public List<AuditReportDataRow> CreateAuditReport()
    {
      List<AuditReportDataRow> result = new List<AuditReportDataRow>();

      if ((DDHRecords != null) && (DDHRecords.Count > 0))
      {
        foreach (DDHist ddh in DDHRecords)
        {
          result.Add(new AuditReportDataRow(ddh));
        }
      }

      return result;
    }
  }
}
