/*
 * Sends payment, capture and refund requests as named messages on StoreQueue, then asks the cloud
 * API at CloudApiUrl over HTTP for the answer, keyed by the message ID that SendMessage returned.
 * MakePayment first polls for a payment link, shows it in a modal ObvitecPayForm, and fetches the
 * payment result only after that form closes. PreAuthorization and Refund poll their own result
 * endpoints and store the raw response body as a NewCoPayTransaction once it deserializes to a
 * non-null object. Each JSON reply becomes a GetInvoiceResponse, which turns the invoice's
 * PaymentStatus and card data into the ICreditCardResponse fields. The remaining classes are the
 * JSON shapes for the queued requests and for the nested reply objects.
 */
using NLog;
using Zenlavo.CardConnectApi;
using Zenlavo.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace Zenlavo.NewCoPay
{
  public static class NewCoPay
  {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(NewCoPay).FullName);
    private static HttpClient httpClient = HttpFactory.Get();

    /// <summary>
    /// The cloud API that answers the requests sent on the store queue (the mobile settings'
    /// CloudApiUrl).
    /// </summary>
    private static string CloudApiUrl => Database.DbLogon.SystemConfiguration.MobileSettings.CloudApiUrl.TrimEnd('/');

    /// <summary>
    /// Blocks the calling thread through the queue send, up to five link polls and the modal
    /// dialog. It returns null if any step throws, because the catch only logs. It returns a fresh
    /// response with PaymentStatus None and RespText "could not reach server" when no link arrives,
    /// so RespStat on that response gives "Z".
    /// </summary>
    public static GetInvoiceResponse MakePayment(
      List<InvoiceAmount> invoices,
      double amount,
      int store,
      int customerSeqNum,
      int terminalStoreCode
    )
    {
      GetInvoiceResponse invoiceResponse = null;
      try
      {
        // The request carries the logged-on username from Database.DbLogon alongside the invoices
        // and amounts.
        ObvitecPayMessageIdRequest request = new ObvitecPayMessageIdRequest(invoices, customerSeqNum, store, amount, Database.DbLogon.Username, terminalStoreCode);
        // The message ID is the only key that links the link lookup and the result lookup to this
        // request.
        string messageId = StoreQueue.SendMessage("sendcynclypaylink", request);
        string obvitecUrl = GetObvitecPaymentUrl(messageId);

        if (!string.IsNullOrWhiteSpace(obvitecUrl))
        {
          ObvitecPayForm obvitecForm = new ObvitecPayForm(obvitecUrl);
          // ShowDialog returns only when the form is closed. The result is therefore read at close
          // time and reflects whatever state the payment has reached by then.
          obvitecForm.ShowDialog();

          // This is a single GET with no retry. An HTTP failure returns a default response with
          // status None, and a deserialization throw reaches the catch below, which returns null.
          invoiceResponse = GetObvitecPayment(messageId);
        }
        else
        {
          invoiceResponse = new GetInvoiceResponse();
          invoiceResponse.Invoice.PaymentStatus = PaymentStatus.None;
          invoiceResponse.RespText = "could not reach server";
        }
      }
      catch (Exception ex)
      {
        // Exceptions go only to the log, so callers must handle a null return.
        LOG.Error(ex, "Make Payment");
      }
      return invoiceResponse;
    }

    /// <summary>
    /// retryLimit - number of times to re-execute retryMethod.
    /// durationInMilliSeconds - time in between re-executions.
    /// condition - takes a input of the expected return type of the retryMethod and will retry the method until this condition returns false.
    /// retryMethod - the method that you are re-executing, could be validation method or call to API.
    /// </summary>
    private static Tuple<int, T> Retry<T>(int retryLimit, int durationInMilliSeconds, Func<T, bool> condition, Func<T> retryMethod)
    {
      // The retry count excludes the first call. Example: with retryLimit 3 and a condition that
      // stays true, retryMethod runs 4 times with 3 sleeps, and the result is (3, last result). If
      // the condition is false after the first call, the result is (0, first result) with no
      // sleep.
      int retryCount = 0;
      T result = retryMethod();
      while (condition(result) && retryCount < retryLimit)
      {
        System.Threading.Thread.Sleep(durationInMilliSeconds);
        result = retryMethod();
        retryCount++;
      }
      LOG.Info("Number of retries: " + retryCount);
      return new Tuple<int, T>(retryCount, result);
    }

    /// <summary>
    /// Sends one GET to the cancel endpoint for the message ID. A thrown request or a non-success
    /// status gives back the default GetInvoiceResponse, whose PaymentStatus is None.
    /// </summary>
    private static GetInvoiceResponse CancelObvitecPayment(string messageId)
    {
      GetInvoiceResponse response = new GetInvoiceResponse();
      HttpClient httpClient = HttpFactory.Get();
      HttpResponseMessage result = null;
      try
      {
        result = httpClient.GetAsync(CloudApiUrl + "/api/export/getrfmscynclypaycancel/" + messageId).Result;
      }
      catch (Exception ex)
      {
        LOG.Error(ex.Message);
      }
      if (result != null && result.IsSuccessStatusCode)
      {
        // If the body is not valid JSON for GetInvoiceResponse, DeserializeObject throws out of
        // this method to the caller.
        response = Newtonsoft.Json.JsonConvert.DeserializeObject<GetInvoiceResponse>(result.Content.ReadAsStringAsync().Result);
      }
      return response;
    }

    /// <summary>
    /// Makes one request for the final payment result of a queued message, with the same fallback
    /// to a default response as the cancel call.
    /// </summary>
    private static GetInvoiceResponse GetObvitecPayment(string messageId)
    {
      GetInvoiceResponse response = new GetInvoiceResponse();
      HttpClient httpClient = HttpFactory.Get();
      HttpResponseMessage result = null;
      try
      {
        result = httpClient.GetAsync(CloudApiUrl + "/api/export/getrfmscynclypayresult/" + messageId).Result;
      }
      catch (Exception ex)
      {
        LOG.Error(ex.Message);
      }
      if (result != null && result.IsSuccessStatusCode)
      {
        response = Newtonsoft.Json.JsonConvert.DeserializeObject<GetInvoiceResponse>(result.Content.ReadAsStringAsync().Result);
      }
      return response;
    }

    /// <summary>
    /// Gets the url from the messageID
    /// </summary>
    private static string GetObvitecPaymentUrl(string messageId)
    {
      // An empty string is the "no link" value that MakePayment tests with IsNullOrWhiteSpace.
      string url = "";
      HttpClient httpClient = HttpFactory.Get();
      HttpResponseMessage result = null;
      // Makes up to 5 attempts and stops at the first success status. A thrown request leaves
      // result as it was and the loop continues. The 1000 ms sleep follows every attempt,
      // including a successful one, so the wait is at least 1 second and at most about 5 seconds
      // plus request time.
      for (int i = 0; (result == null || !result.IsSuccessStatusCode) && i < 5; i++)
      {
        try
        {
          result = httpClient.GetAsync(CloudApiUrl + "/api/export/getrfmscynclypaylink/" + messageId).Result;
        }
        catch (Exception ex)
        {
          LOG.Error(ex.Message);
        }
        System.Threading.Thread.Sleep(1000);
      }

      if (result != null && result.IsSuccessStatusCode)
      {
        // The body is read as a bare JSON string, not as a ObvitecPayUrlResponse object. If all 5
        // attempts fail, an empty string is returned, and MakePayment treats that as an
        // unreachable server.
        url = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(result.Content.ReadAsStringAsync().Result);
      }
      return url;
    }

    /// <summary>
    /// Returns null in three cases: the queue gives back a blank message ID, no poll succeeds, or
    /// the body deserializes to null or throws. A non-null result is also saved as a
    /// NewCoPayTransaction before it is returned.
    /// </summary>
    public static GetInvoiceResponse PreAuthorization(string retref, int store, double amount, string invoiceNumber)
    {
      // The invoice number is passed here, unlike in Refund, which leaves it at its "" default.
      ObvitecRequest obvitecCaptureRequest = new ObvitecRequest(retref, store, amount, invoiceNumber);
      string messageId = StoreQueue.SendMessage("sendcynclypaycapture", obvitecCaptureRequest);
      GetInvoiceResponse captureResponse = null;

      if (!string.IsNullOrWhiteSpace(messageId))
      {
        HttpClient httpClient = HttpFactory.Get();
        HttpResponseMessage preAuthResult = null;
        // Same polling shape as GetObvitecPaymentUrl but with 500 ms sleeps, so the wait is at
        // most about 2.5 seconds.
        for (int i = 0; (preAuthResult == null
              || !preAuthResult.IsSuccessStatusCode) && i < 5; i++)
        {
          try
          {
            preAuthResult = httpClient.GetAsync(CloudApiUrl + "/api/export/getrfmscynclypaycapture/" + messageId).Result;
          }
          catch (Exception ex)
          {
            LOG.Error(ex.Message);
          }
          // The sleep also runs after a successful attempt, so every call waits at least 500 ms.
          System.Threading.Thread.Sleep(500);
        }
        // Both null and the status code are checked here, so only a success response reaches
        // deserialization and may be saved as a transaction.
        if(preAuthResult != null && preAuthResult.IsSuccessStatusCode)
        {
          try
          {
            captureResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<GetInvoiceResponse>(preAuthResult.Content.ReadAsStringAsync().Result);
          }
          catch(Exception ex)
          {
            LOG.Error(ex, "Error while deserializing the PreAuth response");
          }
          if(captureResponse != null)
          {
            // The transaction stores the body text re-read from Content, not the deserialized
            // object.
            Model.Common.NewCoPayTransaction transaction = new Model.Common.NewCoPayTransaction()
            {
              Data = preAuthResult.Content.ReadAsStringAsync().Result
            };
            transaction.Save(false);
          }
          else
          {
            LOG.Info("refundresponse is null");
            LOG.Info("refundresponse:" + preAuthResult.Content.ReadAsStringAsync().Result);
          }
        }
        else
        {
          // When no response arrived at all, the status part of this message is empty.
          LOG.Error("Response to PreAuth endpoint was null or returned a non success status code: " + ((preAuthResult != null) ? preAuthResult.StatusCode.ToString() : ""));
        }
      }
      else
      {
        LOG.Info("messageID is blank");
      }
      return captureResponse;
    }

    /// <summary>
    /// Sends a refund for retref and amount, then polls the refund endpoint up to 5 times at 500 ms
    /// intervals. It returns null when the message ID is blank, every poll fails, or
    /// deserialization fails. A non-null response is saved as a NewCoPayTransaction.
    /// </summary>
    public static GetInvoiceResponse Refund(
      string retref,
      int store,
      double amount
    )
    {
      {
        // The four-argument constructor is not used here, so InvoiceNumber is sent as "".
        ObvitecRequest obvitecRefundRequest = new ObvitecRequest(retref, store, amount);
        string messageId = StoreQueue.SendMessage("sendcynclypayrefund", obvitecRefundRequest);
        GetInvoiceResponse refundResponse = null;

        if (!string.IsNullOrWhiteSpace(messageId))
        {

          HttpClient httpClient = HttpFactory.Get();
          HttpResponseMessage refundResult = null;
          for (int i = 0; (refundResult == null
                || !refundResult.IsSuccessStatusCode) && i < 5; i++)
          {
            try
            {
              refundResult = httpClient.GetAsync(CloudApiUrl + "/api/export/getrfmscynclypayrefund/" + messageId).Result;
            }
            catch (Exception ex)
            {
              LOG.Error(ex.Message);
            }
            System.Threading.Thread.Sleep(500);
          }

          if (refundResult != null && refundResult.IsSuccessStatusCode)
          {
            try
            {
              refundResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<GetInvoiceResponse>(refundResult.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex)
            {
              LOG.Error(ex, "Error while deserializing the RefundResponse");
            }

            if (refundResponse != null)
            {
              LOG.Error("error deserializing refund response. Data from response: " + refundResult.Content.ReadAsStringAsync().Result);
              // As in PreAuthorization, the raw body text is saved rather than the parsed
              // response.
              Model.Common.NewCoPayTransaction transaction = new Model.Common.NewCoPayTransaction()
              {
                Data = refundResult.Content.ReadAsStringAsync().Result
              };
              transaction.Save(false);
            }
          }
          else
          {
            LOG.Error("Response to Refund endpoint was null or returned a non success status code: " + ((refundResult != null) ? refundResult.StatusCode.ToString() : ""));
          }
        }
        return refundResponse;
      }
    }

  }


  /// <summary>
  /// JSON payload of the payment-link message that MakePayment queues. terminalStoreCode is stored
  /// under the property TerminalStore.
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class ObvitecPayMessageIdRequest
  {
    [Newtonsoft.Json.JsonConstructor]
    public ObvitecPayMessageIdRequest(List<InvoiceAmount> invoices, int customerSeqNum, int store, double amount, string username, int terminalStoreCode)
    {
      Invoices = invoices;
      CustomerSeqNum = customerSeqNum;
      Store = store;
      Amount = amount;
      UserName = username;
      TerminalStore = terminalStoreCode;
    }

    [Newtonsoft.Json.JsonProperty]
    public List<InvoiceAmount> Invoices { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public int CustomerSeqNum { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public int Store { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public double Amount { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string UserName { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public int TerminalStore { get; set; }

  }

  /// <summary>
  /// Link has a private setter, but JsonProperty lets Json.NET fill it from a "Link" member. With
  /// no such member it stays "".
  /// </summary>
  public class ObvitecPayUrlResponse
  {
    [Newtonsoft.Json.JsonProperty]
    public string Link { get; private set; }

    [Newtonsoft.Json.JsonConstructor]
    public ObvitecPayUrlResponse()
    {
      Link = "";
    }
  }

  /// <summary>
  /// Request body shared by capture and refund messages. InvoiceNumber defaults to "" when the
  /// caller leaves it out.
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class ObvitecRequest
  {
    [Newtonsoft.Json.JsonConstructor]
    public ObvitecRequest(string retref, int store, double amount, string invoiceNumber = "")
    {
      RetRef = retref;
      Store = store;
      Amount = amount;
      InvoiceNumber = invoiceNumber;
    }

    [Newtonsoft.Json.JsonProperty]
    public string RetRef { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public int Store { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public double Amount { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string InvoiceNumber { get; set; }
  }

  /// <summary>
  /// Reply to payment, capture, refund and cancel lookups. Its ICreditCardResponse members are
  /// computed from the deserialized Invoice and PaymentMethod, and they carry JsonIgnore, so they
  /// are never read from or written to JSON.
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class GetInvoiceResponse : CardConnectApi.ICreditCardResponse
  {
    [Newtonsoft.Json.JsonProperty]
    public Invoice Invoice { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Dispute Dispute { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public List<Invoice> RelatedInvoices { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public PaymentMethod PaymentMethod { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public RiskEvaluation RiskEvaluation { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public List<Event> Events { get; set; }

    #region ICreditCardResponse

    /// <summary>
    /// Succeeded, Refunded and PartiallyRefunded map to "A". Failed and Pending map to "C". Every
    /// other status, such as the default None, maps to "Z".
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string RespStat =>
      Invoice.PaymentStatus == PaymentStatus.Succeeded
        || Invoice.PaymentStatus == PaymentStatus.Refunded
        || Invoice.PaymentStatus == PaymentStatus.PartiallyRefunded
        ? "A"
        : Invoice.PaymentStatus == PaymentStatus.Failed
          || Invoice.PaymentStatus == PaymentStatus.Pending
          ? "C"
          : "Z";

    /// <summary>
    /// Because this property is ignored by JSON, it stays "" unless code sets it, as MakePayment
    /// does on an unreachable server.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string RespText { get; set; }

    /// <summary>
    /// Uses the same mapping as RespStat, but any exception during evaluation, such as a null
    /// Invoice, returns "Z".
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string RespCode
    {
      get
      {
        try
        {
          return Invoice.PaymentStatus == PaymentStatus.Succeeded
            || Invoice.PaymentStatus == PaymentStatus.Refunded
            || Invoice.PaymentStatus == PaymentStatus.PartiallyRefunded
            ? "A"
            : Invoice.PaymentStatus == PaymentStatus.Failed
              || Invoice.PaymentStatus == PaymentStatus.Pending
              ? "C"
              : "Z";
        }
        catch (Exception)
        {
          return "Z";
        }
      }
    }

    /// <summary>
    /// Gives the invoice ID, or "" when Invoice or its ID is null.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string RetRef => Invoice != null && Invoice.ID != null ? Invoice.ID : "";

    /// <summary>
    /// Prefers the keyed card's authorization code and falls back to the card-present one. It gives
    /// "" when both are blank or when evaluation throws, such as with a null PaymentMethod.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string AuthCode
    {
      get
      {
        try
        {
          return PaymentMethod.Card != null && !string.IsNullOrWhiteSpace(PaymentMethod.Card.AuthorizationCode)
            ? PaymentMethod.Card.AuthorizationCode
            : PaymentMethod.CardPresent != null && !string.IsNullOrWhiteSpace(PaymentMethod.CardPresent.AuthorizationCode)
              ? PaymentMethod.CardPresent.AuthorizationCode
              : "";
        }
        catch (Exception)
        {
          return "";
        }
      }
    }

    /// <summary>
    /// Builds "0", then a brand digit, then LastFour, matching the brand without regard to case.
    /// Example: brand "Visa" with Number "1234" gives "041234", and an unrecognized brand gives
    /// "0x1234". LastFour is used exactly as stored, with no trimming.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string Token
    {
      get
      {
        var token = "0";

        switch (PaymentMethod.CardType.ToLower())
        {
          case "amex":
            token += "3" + PaymentMethod.LastFour;
            break;
          case "visa":
            token += "4" + PaymentMethod.LastFour;
            break;
          case "mastercard":
            token += "5" + PaymentMethod.LastFour;
            break;
          case "discover":
            token += "6" + PaymentMethod.LastFour;
            break;
          default:
            token += "x" + PaymentMethod.LastFour;
            break;
        }

        return token;
      }
    }

    /// <summary>
    /// This value and AVSResponseCode are constant empty strings, since the reply has no receipt or
    /// address-check data.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string Receipt => "";

    [Newtonsoft.Json.JsonIgnore]
    public string AVSResponseCode => "";

    #endregion ICreditCardResponse

    /// <summary>
    /// Json.NET calls this constructor first, so nested objects missing from the JSON keep these
    /// non-null defaults. A default instance has PaymentStatus None and therefore RespStat "Z".
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    public GetInvoiceResponse()
    {
      Invoice = new Invoice();
      Dispute = new Dispute();
      RelatedInvoices = new List<Invoice>();
      PaymentMethod = new PaymentMethod();
      RiskEvaluation = new RiskEvaluation();
      Events = new List<Event>();
      RespText = "";
    }
  }

  /// <summary>
  /// One invoice number and the amount paid toward it, sent in the Invoices list of a payment-link
  /// request.
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class InvoiceAmount
  {
    [Newtonsoft.Json.JsonProperty]
    public string InvoiceNumber { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public double Amount { get; set; }

    [Newtonsoft.Json.JsonConstructor]
    public InvoiceAmount()
    {
      InvoiceNumber = "";
      Amount = 0;
    }

    /// <summary>
    /// Used by code that builds payment lists. The parameterless constructor is the one marked for
    /// JSON.
    /// </summary>
    public InvoiceAmount(string i, double a)
    {
      InvoiceNumber = i;
      Amount = a;
    }
  }

  /// <summary>
  /// ICreditCardResponse whose status fields come straight from JSON properties, unlike
  /// GetInvoiceResponse, which derives them. Receipt and AVSResponseCode are always "".
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class NewCoPayResponse : CardConnectApi.ICreditCardResponse
  {
    #region ICreditCardResponse

    [Newtonsoft.Json.JsonProperty]
    public string RespStat { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string RespText { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string RespCode { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string RetRef { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string AuthCode { get; set; }

    public string Receipt => "";

    public string AVSResponseCode => "";

    #endregion ICreditCardResponse

    [Newtonsoft.Json.JsonConstructor]
    public NewCoPayResponse()
    {
      RespStat = "";
      RespText = "";
      RespCode = "";
      RetRef = "";
      AuthCode = "";
    }

  }

  /// <summary>
  /// Each computed property below returns the keyed card's value when it is non-blank, otherwise
  /// the card-present value when that is non-blank, otherwise "".
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class PaymentMethod
  {
    [Newtonsoft.Json.JsonProperty]
    public Card Card { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Card CardPresent { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public AchDebit AchDebit { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public AchTransfer AchTransfer { get; set; }

    [Newtonsoft.Json.JsonIgnore]
    public string CardType => Card != null && !string.IsNullOrWhiteSpace(Card.Brand)
          ? Card.Brand
          : CardPresent != null && !string.IsNullOrWhiteSpace(CardPresent.Brand)
            ? CardPresent.Brand
            : "";

    /// <summary>
    /// This returns the card's Number unchanged, not a four-character slice. Token relies on that
    /// stored value.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string LastFour => Card != null && !string.IsNullOrWhiteSpace(Card.Number)
          ? Card.Number
          : CardPresent != null && !string.IsNullOrWhiteSpace(CardPresent.Number)
            ? CardPresent.Number
            : "";

    [Newtonsoft.Json.JsonIgnore]
    public string Address => Card != null && !string.IsNullOrWhiteSpace(Card.Address)
          ? Card.Address
          : CardPresent != null && !string.IsNullOrWhiteSpace(CardPresent.Address)
            ? CardPresent.Address
            : "";

    [Newtonsoft.Json.JsonIgnore]
    public string Expires => Card != null && !string.IsNullOrWhiteSpace(Card.Expires)
          ? Card.Expires
          : CardPresent != null && !string.IsNullOrWhiteSpace(CardPresent.Expires)
            ? CardPresent.Expires
            : "";

    /// <summary>
    /// Both card objects start out non-null, so the computed properties only test for blank strings
    /// on a default instance.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    public PaymentMethod()
    {
      Card = new Card();
      CardPresent = new Card();
      AchDebit = new AchDebit();
      AchTransfer = new AchTransfer();
    }

  }

  /// <summary>
  /// Invoice state read from the reply. PaymentStatus drives RespStat and RespCode, and ID becomes
  /// RetRef.
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class Invoice
  {
    [Newtonsoft.Json.JsonProperty]
    public string CustomerName { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public double Fee { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public double NetAmount { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public double RefundedValue { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public PaymentStatus PaymentStatus { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? Created { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? Due { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? Finalized { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public int LastSequence { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string Description { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string OriginExternalID { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string ID { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string ExternalID { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public DateTime? Expiration { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public double Amount { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string PaymentMethod { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string AccessLink { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public Status Status { get; set; }

    public DateTime? SettleDate { get; set; }

    /// <summary>
    /// Strings start as "" and statuses as None, so a reply that omits these members leaves them at
    /// these values rather than null.
    /// </summary>
    [Newtonsoft.Json.JsonConstructor]
    public Invoice()
    {
      CustomerName = "";
      Fee = 0;
      Amount = 0;
      RefundedValue = 0;
      PaymentStatus = PaymentStatus.None;
      LastSequence = 0;
      Description = "";
      OriginExternalID = "";
      ID = "";
      ExternalID = "";
      PaymentMethod = "";
      AccessLink = "";
      Status = Status.None;
      SettleDate = null;
    }
  }

}
