namespace Zenlavo.CardConnectApi
{
    using System.Collections.Generic;

    /// <summary>
    /// A common shape for authorization and capture replies. Every field is a string as received,
    /// including codes.
    /// </summary>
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
    /// These response structs are value types. Fields that are never set stay null, so check each
    /// one before use.
    /// </summary>
    public struct RefundResponse
    {
      public string RespStat;
      public string RespText;
      public string RespCode;
      public string RetRef;
    }

    public struct VoidResponse
    {
      public string RespStat;
      public string RespText;
      public string RespCode;
      public string RetRef;
    }

    /// <summary>
    /// Amounts and flags such as Refundable and Voidable are kept as text and are not parsed.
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

    /// <summary>
    /// A struct, so when no error occurred errorCode is 0 and message is null.
    /// </summary>
    public struct ErrorResponse
    {
      public int errorCode;
      public string message;
      public string correlationId;
    }

    /// <summary>
    /// Check IsError before reading the other fields. When it is set, errorResponse holds the
    /// details.
    /// </summary>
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
      bool IsError { get; }
      ErrorResponse errorResponse { get; }
    }

    /// <summary>
    /// Common status fields shared by the terminal replies.
    /// </summary>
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
    /// One device (hsn) and the terminals registered for it. terminals is null unless filled in.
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

    /// <summary>
    /// Device details. Numeric fields default to 0 when the reply omits them.
    /// </summary>
    public struct TerminalDetailsResponse
    {
      public BaseTerminalResponse baseTerminalResponse;

      public string hsn;
      public string symVersion;
      public string browserDetails;     // -- browser version, OS
      public string modelName;          // -- S1F2, C2X
      public string dateTime;           // -- terminal current date time
      public string iPAddress;          // -- terminal IP on the local network
      public string connectionStatus;   // -- online or offline
      /// <summary>
      /// Percent, from 0 to 100.
      /// </summary>
      public int batteryLevelPercent;   // -- hand held battery level (0-100)
      public bool disconnectionAllowed; // -- true|false (only true for short connections)
      public string MACAddress;         // -- terminal MAC address / IMEI number
      public string serialNumber;       // -- full serial number of HSN
      public string maskedSerialNumber; // -- Masked serial number

      // Network information
      public string connectType;       // ethernet|wifi|cellular
      public int wifiRssi;             // -- Wi-Fi RSSI level
      public int cellularRssi;         // -- Cellular Signal strength
      public string cellularTech;      // -- Cellular Technology, e.g. CDMA, GPRS, etc.
      public string dns;               // -- DNS server for terminal network configuration
      public string ipMask;            // -- IP for terminal network configuration
      public string gateway;           // -- Device gateway for terminal network configuration
      public string boltServer;        // -- Zebra Bolt server

      // GPS specific information
      public string orientation;        // -- return direction (aprox) terminal is facing in Frame
      public string orientationPrev;    // -- return direction (aprox) terminal was facing in Frame, before last change
      public string latitudeAndLongitude; // - GPS latitude and longitude
    }

    public struct AuthCardResponse
    {
      public string RespStat;
      public string RespText;
      public string RespCode;
      public string RetRef;
      public string AuthCode;
      public string Token;
    }

    public struct AuthManualResponse
    {
      public string RespStat;
      public string RespText;
      public string RespCode;
      public string RetRef;
      public string AuthCode;
      public string Token;
    }

    /// <summary>
    /// Session key and status returned by the terminal server. errorCode is 0 when none was set.
    /// </summary>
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
    /// homeURLs is null unless the reply supplies it.
    /// </summary>
    public struct ConnectBoltServerResponse
    {
      public BaseBoltResponse baseBoltResponse;
      public bool allowDisconnect;
      public List<string> homeURLs;
    }

    /// <summary>
    /// None is 0, so a default value means neither refund nor void.
    /// </summary>
    public enum RefundVoid
    {
      None,
      Refund,
      Void
    }

    /// <summary>
    /// Terminal-side card operations. Most calls identify the device by hsn and need the session
    /// key obtained from ConnectToServer.
    /// </summary>
    public interface ICreditCardTerminalApi
    {
      ListTerminalResponse ListTerminals(Zenlavo.Model.Common.Store inStore);

      TerminalDetailsResponse TerminalDetails(Zenlavo.Model.Common.Store inStore);

      /// <summary>
      /// force defaults to false. Setting it to true asks the server to take the connection even if
      /// one is already held.
      /// </summary>
      ConnectBoltServerResponse ConnectToServer(string hsn, Zenlavo.Model.Common.Store inStore, string token, bool force = false);

      string DisconnectFromBoltServer(Zenlavo.Model.Common.Store inStore, string hsn, string xCardConnectSessionKey);

      /// <summary>
      /// Two stores are passed: inStore for the call itself and termStore for the terminal. The
      /// amount is passed as a string.
      /// </summary>
      AuthCardResponse AuthCard(string hsn, string xCardConnectSessionKey, Zenlavo.Model.Common.Store inStore, string amount, string header, Zenlavo.Model.Common.Store termStore);

      AuthManualResponse AuthManual(Zenlavo.Model.Common.Store authStore, string hsn, string amount, string header, string xCardConnectSessionKey, Zenlavo.Model.Common.Store termStore);
    }

    /// <summary>
    /// Card-not-present operations. Amounts are passed as strings, and later calls refer to a
    /// transaction by its retRef.
    /// </summary>
    public interface ICreditCardApi
    {
      /// <summary>
      /// This overload takes its token and account details from the recurring record and token
      /// info. The overload below takes them as separate values.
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
