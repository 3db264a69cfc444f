namespace Zenlavo.NewCoPay
{
  /// <summary>
  /// Card or card-present details of a payment method, as the payment service reports them. Every
  /// text starts as "" so PaymentMethod can test it without null checks.
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class Card
  {
    [Newtonsoft.Json.JsonProperty]
    public string Brand { get; set; }

    /// <summary>
    /// The number as the service sends it (its last four digits).
    /// </summary>
    [Newtonsoft.Json.JsonProperty]
    public string Number { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string Address { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string Expires { get; set; }

    [Newtonsoft.Json.JsonProperty]
    public string AuthorizationCode { get; set; }

    [Newtonsoft.Json.JsonConstructor]
    public Card()
    {
      Brand = "";
      Number = "";
      Address = "";
      Expires = "";
      AuthorizationCode = "";
    }
  }

  /// <summary>
  /// The parts of an invoice reply below are kept as objects of their own; the library reads none
  /// of their fields.
  /// </summary>
  [Newtonsoft.Json.JsonObject]
  public class Dispute
  {
  }

  [Newtonsoft.Json.JsonObject]
  public class RiskEvaluation
  {
  }

  [Newtonsoft.Json.JsonObject]
  public class Event
  {
  }

  [Newtonsoft.Json.JsonObject]
  public class AchDebit
  {
  }

  [Newtonsoft.Json.JsonObject]
  public class AchTransfer
  {
  }
}
