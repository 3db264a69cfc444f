/*
 * Carries the details of one payment to be posted, and the values returned after posting.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Composite;

namespace Zenlavo.BusinessLogic.OrderEntry
{

  public class PaymentInfo
  {

    /// <summary>
    /// Takes the user from the current logon and the discount account from the standard "DIS"
    /// account code. Most strings start empty and amounts at 0, while PaymentDate and
    /// ManualPostCreditCardAmount keep their type defaults.
    /// </summary>
    public PaymentInfo()
    {
      User = DbLogon.Username;

      PaymentType = Zenlavo.Model.Flags.PaymentType.Unknown;

      PaymentAmount = 0.0;

      CCPrefix = "";
      LastFour = "";
      Check_Num = "";

      ReceiptFileToPost = 0;

      ApprovalCode = "";

      Disc_Act = AccountCode.GetStandardAccountCode("DIS").ActCode;

      Disc_Sub = 0;

      Ref_No = "";

      ExpDate = "";

      Comments = "";

      Chk_Act = "";

      Token = "";

      SaveToken = false;

      BillingZip = "";

      Expiry = "";

      RetRef = "";

      CustSeqNum = 0;

      CreditCardFee = 0.0;

    }

    public string User { get; set; }
    public Zenlavo.Model.Flags.PaymentType PaymentType { get; set; }
    public double PaymentAmount { get; set; }
    public string CCPrefix { get; set; }
    public string LastFour { get; set; }
    public string Check_Num { get; set; }
    public byte ReceiptFileToPost { get; set; }
    public string ApprovalCode { get; set; }
    public string Disc_Act { get; set; }
    public int Disc_Sub { get; set; }
    public string Ref_No { get; set; }
    public string ExpDate { get; set; }
    public Date PaymentDate { get; set; }
    public string Comments { get; set; }
    public string Chk_Act { get; set; }
    public string Token { get; set; }
    public bool SaveToken { get; set; }
    public string BillingZip { get; set; }
    public string Expiry { get; set; }
    public string RetRef { get; set; }
    public int CustSeqNum { get; set; }
    public bool ManualPostCreditCardAmount { get; set; }
    public double CreditCardFee { get; set; }

  }

  /// <summary>
  /// Returned after posting: the order's new balance, reference and receipt numbers, and any
  /// journal error text.
  /// </summary>
  public class PaymentReturnInfo
  {
    public string Inv_Num { get; set; }
    public double NewBalance { get; set; }
    public int SystemRefNum { get; set; }

    public int ReceiptConfigSeqNum { get; set; }
    public int ReceiptNumber { get; set; }

    public string JournalError { get; set; }

  }

}
