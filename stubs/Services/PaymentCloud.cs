// Stands in for the payment cloud behind NewCoPay. It receives the requests that StoreQueue sends
// to the store queue (a MessageQueue), carries them out in order, and answers on its export API,
// keyed by the message id: GET {base}/api/export/get...pay{link|result|capture|refund}/{id}.
// - A ...paylink message {Invoices, CustomerSeqNum, Store, Amount, UserName, TerminalStore} opens
//   a payment; its link reply is the address of the payment's hosted page, as a JSON string, and
//   its result reply is the payment as an invoice reply: Open until paid, then Succeeded (Status
//   Paid, or Authorized when the amount is held) or Failed.
// - The hosted page, {base}/pay/{payment id}: GET shows the payment; POST {"number","expiry",
//   "capture"} pays it with a card, declined (Failed) when the number is not 12 to 19 digits or the
//   card has expired; capture false holds the amount for a later capture.
// - A ...paycapture message {RetRef, Store, Amount, InvoiceNumber} captures a held payment, up to
//   the amount held; a ...payrefund message {RetRef, Store, Amount} refunds a captured payment, up
//   to what is left of it. Their replies are the payment afterwards, or a Failed reply naming why.
// A message the cloud has not received answers 404.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public sealed class PaymentCloud : HttpStandIn
    {
        private static readonly Regex Label = new Regex(@"^send\w*pay(link|capture|refund)$");
        private static readonly Regex ReplyPath = new Regex(@"^/api/export/get\w*pay(link|result|capture|refund)/([^/]+)$");
        private static readonly Regex PagePath = new Regex(@"^/pay/([^/]+)$");

        private sealed class Payment
        {
            public string Id, Link, Description, InvoiceNumber = "", PaymentStatus = "Open", Status = "Open";
            public decimal Amount, Refunded;
            public DateTime Created;
            public DateTime? Finalized;
            public JObject Card;
        }

        private readonly MessageQueue queue;
        private readonly Dictionary<string, Payment> payments = new Dictionary<string, Payment>();
        /// <summary>
        /// By message id: what the message was ("link", "capture" or "refund"), the payment it
        /// opened or named, and the reply to a capture or refund.
        /// </summary>
        private readonly Dictionary<string, (string Kind, Payment Payment, JObject Outcome)> replies = new Dictionary<string, (string, Payment, JObject)>();
        private int nextAuthCode = 10001;

        public PaymentCloud(MessageQueue queue)
        {
            this.queue = queue;
        }

        /// <summary>The hosted page of the payment that the given link message opened; null when there is none.</summary>
        public string LinkOf(string messageId)
        {
            lock (payments)
            {
                Receive();
                return replies.TryGetValue(messageId, out var reply) && reply.Kind == "link" ? reply.Payment?.Link : null;
            }
        }

        protected override (int Status, object Body) Handle(string method, string path, string user, string password, JObject body)
        {
            lock (payments)
            {
                Receive();
                Match m = ReplyPath.Match(path);
                if (method == "GET" && m.Success)
                {
                    string wanted = m.Groups[1].Value == "result" ? "link" : m.Groups[1].Value;
                    if (!replies.TryGetValue(m.Groups[2].Value, out var reply) || reply.Kind != wanted)
                    {
                        return (404, "No reply for this message");
                    }
                    if (wanted == "link" && reply.Payment == null)
                    {
                        return (400, "Invalid amount");
                    }
                    return (200, m.Groups[1].Value == "link" ? new JValue(reply.Payment.Link) : m.Groups[1].Value == "result" ? Reply(reply.Payment) : reply.Outcome);
                }
                m = PagePath.Match(path);
                if (!m.Success || !payments.TryGetValue(m.Groups[1].Value, out Payment payment))
                {
                    return (404, "Not Found");
                }
                if (method == "GET")
                {
                    return (200, Reply(payment));
                }
                if (method != "POST" || body == null)
                {
                    return (400, "Card details required");
                }
                if (payment.PaymentStatus != "Open" && payment.PaymentStatus != "Failed")
                {
                    return (409, "Payment already made");
                }
                Pay(payment, (string)body["number"] ?? "", (string)body["expiry"] ?? "", (bool?)body["capture"] != false);
                return (200, Reply(payment));
            }
        }

        /// <summary>Carries out the messages waiting on the queue, oldest first.</summary>
        private void Receive()
        {
            for (MessageQueue.Message message = queue.Take(); message != null; message = queue.Take())
            {
                Match m = Label.Match(message.Label);
                if (!m.Success)
                {
                    continue;
                }
                JObject body = message.Body;
                decimal amount = decimal.TryParse((string)body["Amount"], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal a) ? Math.Round(a, 2) : 0;
                if (m.Groups[1].Value == "link")
                {
                    if (amount <= 0)
                    {
                        replies[message.MessageId] = ("link", null, null);
                        continue;
                    }
                    string id = Guid.NewGuid().ToString("N");
                    IEnumerable<string> invoices = (body["Invoices"] as JArray ?? new JArray()).Select(i => (string)i["InvoiceNumber"]);
                    Payment payment = new Payment { Id = id, Link = Url + "pay/" + id, Amount = amount, Created = DateTime.UtcNow, Description = "Invoices " + string.Join(", ", invoices) };
                    payments[id] = payment;
                    replies[message.MessageId] = ("link", payment, null);
                }
                else
                {
                    string retRef = (string)body["RetRef"] ?? "";
                    payments.TryGetValue(retRef, out Payment payment);
                    string kind = m.Groups[1].Value;
                    replies[message.MessageId] = (kind, payment, kind == "capture" ? Capture(payment, retRef, amount, (string)body["InvoiceNumber"] ?? "") : Refund(payment, retRef, amount));
                }
            }
        }

        private void Pay(Payment payment, string number, string expiry, bool capture)
        {
            bool valid = number.Length >= 12 && number.Length <= 19 && number.All(char.IsDigit);
            string brand = !valid ? "" : number[0] == '3' ? "amex" : number[0] == '4' ? "visa" : number[0] == '5' ? "mastercard" : number[0] == '6' ? "discover" : "";
            payment.Card = new JObject { ["Brand"] = brand, ["Number"] = valid ? number.Substring(number.Length - 4) : "", ["Expires"] = expiry, ["AuthorizationCode"] = "" };
            if (!valid || !CardGateway.Unexpired(expiry))
            {
                payment.PaymentStatus = "Failed";
                payment.Status = "PaymentFailed";
                return;
            }
            payment.Card["AuthorizationCode"] = "A" + nextAuthCode++;
            payment.PaymentStatus = "Succeeded";
            payment.Status = capture ? "Paid" : "Authorized";
            payment.Finalized = DateTime.UtcNow;
        }

        private JObject Capture(Payment payment, string retRef, decimal amount, string invoiceNumber)
        {
            string problem = payment == null ? "Payment not found"
                : payment.Status != "Authorized" ? "Payment is not held for capture"
                : amount <= 0 || amount > payment.Amount ? "Invalid amount"
                : null;
            if (problem != null)
            {
                return Failed(retRef, amount, problem);
            }
            payment.Amount = amount;
            payment.Status = "Paid";
            payment.InvoiceNumber = invoiceNumber;
            payment.Finalized = DateTime.UtcNow;
            return Reply(payment);
        }

        private JObject Refund(Payment payment, string retRef, decimal amount)
        {
            string problem = payment == null ? "Payment not found"
                : payment.Status != "Paid" || (payment.PaymentStatus != "Succeeded" && payment.PaymentStatus != "PartiallyRefunded") ? "Payment not refundable"
                : amount <= 0 || amount > payment.Amount - payment.Refunded ? "Invalid amount"
                : null;
            if (problem != null)
            {
                return Failed(retRef, amount, problem);
            }
            payment.Refunded += amount;
            payment.PaymentStatus = payment.Refunded == payment.Amount ? "Refunded" : "PartiallyRefunded";
            return Reply(payment);
        }

        private static JObject Reply(Payment p)
        {
            JObject reply = new JObject
            {
                ["Invoice"] = new JObject
                {
                    ["ID"] = p.Id,
                    ["Amount"] = p.Amount,
                    ["Fee"] = 0m,
                    ["NetAmount"] = p.Amount - p.Refunded,
                    ["RefundedValue"] = p.Refunded,
                    ["PaymentStatus"] = p.PaymentStatus,
                    ["Status"] = p.Status,
                    ["Created"] = p.Created,
                    ["Finalized"] = p.Finalized,
                    ["Description"] = p.Description,
                    ["ExternalID"] = p.InvoiceNumber,
                    ["AccessLink"] = p.Link,
                    ["PaymentMethod"] = p.Card == null ? "" : "Card"
                }
            };
            if (p.Card != null)
            {
                reply["PaymentMethod"] = new JObject { ["Card"] = p.Card.DeepClone() };
            }
            return reply;
        }

        private static JObject Failed(string retRef, decimal amount, string reason)
        {
            return new JObject { ["Invoice"] = new JObject { ["ID"] = retRef, ["Amount"] = amount, ["PaymentStatus"] = "Failed", ["Description"] = reason } };
        }
    }
}
