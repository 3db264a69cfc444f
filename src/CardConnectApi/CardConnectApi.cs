/*
 * Contracts and data shapes for card payments. ICreditCardApi covers authorize, capture, inquiry,
 * refund and void calls, each of which takes a store. ICreditCardTerminalApi covers listing
 * terminals, connecting to them and authorizing through them. Results come back as interfaces or
 * plain structs whose values, amounts included, are strings. Later calls on a transaction take a
 * retRef, the value that ICreditCardResponse exposes as RetRef. The terminal calls after
 * ConnectToServer take the terminal hsn and a session key.
 */
namespace Zenlavo.CardConnectApi
{
    using System.Collections.Generic;

    public interface ICreditCardResponse
    {
      string RespStat { get; }
      string RespText { get; }
      string RespCode { get; }
      string RetRef { get; }
      string AuthCode { get; }
      string Receipt { get; }
      string AVSResponseCode { get; }
    }

    /// <summary>
    /// Because this is a struct, assignment copies every field, and a default instance has every
    /// field null.
    /// </summary>
    public struct InquiryResponse
    {
      public string RespStat;
      public string RespText;
      public string RespCode;
      public string RetRef;
      public string AuthCode;
      public string AcctType;
      public string AuthAmount;
      public string Amount;
      public string PrdBalAmount;
      public string CaptureStatus;
      public string Refundable;
      public string Voidable;
    };

    public interface IAuthResponse
    {
      string respstat { get;}
      string resptext { get; }
      string retref { get; }
      string authcode { get; }
      string expiry { get; }
      string respcode { get; }
      string token { get; }
      string amount { get; }
      /// <summary>
      /// Besides the raw response strings, a caller can check IsError and read errorResponse.
      /// </summary>
      bool IsError { get; }
      ErrorResponse errorResponse { get; }
    }

    public struct BaseTerminalResponse
    {
      public string respproc;
      public string respstat;
      public string resptext;
    }

    public struct TerminalInfo
    {
      public string status;
      public int terminalId;
      public string merchId;
      public string clientId;
      public string profileId;
    }

    /// <summary>
    /// Copying this struct copies only the reference to terminals, so both copies share one list;
    /// in a default instance, terminals is null.
    /// </summary>
    public struct TerminalData
    {
      public string hsn;
      public string model;

      public string xrestricted;

      public List<TerminalInfo> terminals;
    }

    public struct ListTerminalResponse
    {
      public BaseTerminalResponse baseTerminalResponse;
      public List<TerminalData> terminalData;
    } 

    public struct BaseBoltResponse
    {
      public int errorCode;
      public string message;
      public string respProc;
      public string respStat;
      public string respText;
      public string sessionkey;
    }

    /// <summary>
    /// None is 0, so it is the default RefundVoid.
    /// </summary>
    public enum RefundVoid
    {
      None,
      Refund,
      Void
    }

    public interface ICreditCardTerminalApi
    {
      ListTerminalResponse ListTerminals(Zenlavo.Model.Common.Store inStore);

      TerminalDetailsResponse TerminalDetails(Zenlavo.Model.Common.Store inStore);

      /// <summary>
      /// force is false when the caller leaves it out.
      /// </summary>
      ConnectBoltServerResponse ConnectToServer(string hsn, Zenlavo.Model.Common.Store inStore, string token, bool force = false);

      string DisconnectFromBoltServer(Zenlavo.Model.Common.Store inStore, string hsn, string xCardConnectSessionKey);

      AuthCardResponse AuthCard(string hsn, string xCardConnectSessionKey, Zenlavo.Model.Common.Store inStore, string amount, string header, Zenlavo.Model.Common.Store termStore);

      /// <summary>
      /// The parameter order differs from AuthCard: here the store comes first and the session key
      /// fifth, so a positional call cannot be copied from one method to the other.
      /// </summary>
      AuthManualResponse AuthManual(Zenlavo.Model.Common.Store authStore, string hsn, string amount, string header, string xCardConnectSessionKey, Zenlavo.Model.Common.Store termStore);
    }

    public interface ICreditCardApi
    {
      /// <summary>
      /// Two overloads: this one takes a recurring record and token info, while the next one takes
      /// token, expiry, billing ZIP and amount as separate strings.
      /// </summary>
      ICreditCardResponse AuthorizeAndCapturePayment(Zenlavo.Model.Common.Recur_AR_CC recur_AR_CC, Zenlavo.Model.Common.TokenInfo tokenInfo, string cof, string cofscheduled, Zenlavo.Model.Common.Store inStore);

      ICreditCardResponse AuthorizeAndCapturePayment(string token, string expiry, string billingzip, string amount, string cof, string cofscheduled, string inv_num, Zenlavo.Model.Common.Store inStore);

      ICreditCardResponse Authorize(string token, string expiry, string billingzip, string amount, string cof, string cofscheduled, string inv_num, Zenlavo.Model.Common.Store inStore);

      ICreditCardResponse CapturePayment(string amount, Zenlavo.Model.Common.Store inStore, string retRef, string header);

      InquiryResponse Inquire(Zenlavo.Model.Common.Store inStore, string retref);

      RefundResponse Refund(Zenlavo.Model.Common.Store inStore, string retRef, string amount, string inv_num);

      VoidResponse Void(Zenlavo.Model.Common.Store inStore, string retRef, string amount);
    }
}
