// Stands in for the CardConnect card gateway's REST service that CardConnectApi calls
// ({base}/cardconnect/rest/auth, capture, refund, void and inquire/{retref}/{merchid}). Merchants
// sign in with HTTP Basic; each card account has a credit limit that authorisations use up and
// voids and refunds give back. A request is approved or declined from what it asks for: the
// merchant, the card's expiry, the amount against the card's open credit, and the state of the
// transaction its retref names.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    /// <summary>
    /// Holds all state in memory: registered merchants, every transaction by retref, and the amount
    /// each card account has in use. Handle checks the path and the Basic credentials, then sends
    /// each call to Auth, Capture, Refund, Void or Inquire. Each of these mutates the transaction
    /// and the account's used total together, so that open credit stays equal to creditLimit minus
    /// used.
    /// </summary>
    public sealed class CardGateway : HttpStandIn
    {
        private const string Prefix = "/cardconnect/rest/";

        private sealed class Txn
        {
            public string RetRef, MerchId, Account, OrderId;
            public decimal Amount, Captured, Refunded;
            public bool Approved, Voided, IsCredit;
        }

        /// <summary>
        /// Keyed by merchant id; one user may own several merchant ids.
        /// </summary>
        private readonly Dictionary<string, (string User, string Password)> merchants = new Dictionary<string, (string, string)>();
        private readonly Dictionary<string, Txn> txns = new Dictionary<string, Txn>();
        /// <summary>
        /// Per card account: the approved amounts still held, lowered by credits, refunds, voids
        /// and partial captures. An account not in the map counts as zero.
        /// </summary>
        private readonly Dictionary<string, decimal> used = new Dictionary<string, decimal>();
        private readonly decimal creditLimit;
        /// <summary>
        /// Gives each new authorisation and refund its retref, in ascending order.
        /// </summary>
        private long nextRetRef = 100000000001;

        /// <summary>creditLimit is each card account's credit.</summary>
        public CardGateway(decimal creditLimit)
        {
            this.creditLimit = creditLimit;
        }

        public CardGateway AddMerchant(string merchId, string user, string password)
        {
            lock (merchants) merchants[merchId] = (user, password);
            return this;
        }

        protected override (int Status, object Body) Handle(string method, string path, string user, string password, JObject body)
        {
            if (!path.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
            {
                return (404, "Not Found");
            }
            bool known = false;
            lock (merchants)
            {
                // Any registered merchant's user and password sign in. Whether that user owns the
                // merchid the request names is checked separately, so a wrong merchid still gets
                // 200, with a declined reply.
                foreach (var m in merchants.Values) known |= m.User == user && m.Password == password;
            }
            if (!known)
            {
                return (401, "Unauthorized");
            }
            // "inquire/123/m1" splits into three parts and "auth" into one. "auth/" gives two
            // parts and so falls through to 404.
            string[] parts = path.Substring(Prefix.Length).Split('/');
            if (method == "GET" && parts[0] == "inquire" && parts.Length == 3)
            {
                return (200, Inquire(Uri.UnescapeDataString(parts[1]), Uri.UnescapeDataString(parts[2]), user));
            }
            if ((method != "PUT" && method != "POST") || parts.Length != 1 || body == null)
            {
                return (404, "Not Found");
            }
            // A missing merchid becomes "", which fails OwnedBy unless a merchant was added under
            // an empty id.
            string merchId = (string)body["merchid"] ?? "";
            if (!OwnedBy(merchId, user))
            {
                return (200, Reply(false, "Invalid merchant", new JObject { ["merchid"] = merchId }));
            }
            switch (parts[0])
            {
                case "auth": return (200, Auth(merchId, body));
                case "capture": return (200, Capture(merchId, body));
                case "refund": return (200, Refund(merchId, body));
                case "void": return (200, Void(merchId, body));
                default: return (404, "Not Found");
            }
        }

        private bool OwnedBy(string merchId, string user)
        {
            lock (merchants) return merchants.TryGetValue(merchId, out var m) && m.User == user;
        }

        private JObject Auth(string merchId, JObject body)
        {
            string account = (string)body["account"] ?? "";
            string expiry = (string)body["expiry"] ?? "";
            // The retref is issued and the transaction stored before any check. A declined
            // authorisation therefore still has a retref, which Inquire reports as Declined.
            Txn txn = new Txn { RetRef = (nextRetRef++).ToString(), MerchId = merchId, Account = account, OrderId = (string)body["orderid"] ?? "" };
            txns[txn.RetRef] = txn;
            // token carries the raw account number; account carries only its masked form.
            JObject fields = new JObject { ["merchid"] = merchId, ["retref"] = txn.RetRef, ["account"] = Mask(account), ["token"] = account, ["expiry"] = expiry, ["orderid"] = txn.OrderId };
            if (account.Length < 12)
            {
                return Reply(false, "Invalid card", fields);
            }
            if (!Amount(body, out txn.Amount))
            {
                return Reply(false, "Invalid amount", fields);
            }
            if (!Unexpired(expiry))
            {
                return Reply(false, "Expired card", fields);
            }
            // A negative amount is a credit. It skips the funds check, lowers used and counts as
            // captured at once. Example with limit 1000 and used 900: an auth of 150 sees open
            // credit 100 and is declined; an auth of -50 leaves used at 850.
            txn.IsCredit = txn.Amount < 0;
            decimal open = creditLimit - Used(account);
            if (!txn.IsCredit && txn.Amount > open)
            {
                return Reply(false, "Insufficient funds", fields);
            }
            txn.Approved = true;
            // The whole authorised amount is held, whether or not it is captured now.
            used[account] = Used(account) + txn.Amount;
            if (txn.IsCredit || (string)body["capture"] == "Y")
            {
                txn.Captured = txn.Amount;
            }
            fields["amount"] = Format(txn.Amount);
            // Retref 100000000001 gives authcode "A00001".
            fields["authcode"] = "A" + txn.RetRef.Substring(txn.RetRef.Length - 5);
            return Reply(true, "Approval", fields);
        }

        private JObject Capture(string merchId, JObject body)
        {
            Txn txn = Find(merchId, body, out JObject fields);
            decimal amount = 0;
            // With no amount sent, the capture takes the full authorised amount; smaller amounts
            // are allowed. Credits are already captured, so they fail here with "Txn already
            // captured".
            string problem = txn == null ? "Txn not found"
                : !txn.Approved || txn.Voided ? "Txn not approved"
                : txn.Captured != 0 ? "Txn already captured"
                : !Amount(body, out amount, txn.Amount) || amount <= 0 || amount > txn.Amount ? "Invalid amount"
                : null;
            if (problem != null)
            {
                return Reply(false, problem, fields);
            }
            txn.Captured = amount;
            // Swaps the hold from the authorised amount to the captured one. Auth 100 then capture
            // 60 lowers used by 40.
            used[txn.Account] = Used(txn.Account) - txn.Amount + amount;
            fields["amount"] = Format(amount);
            fields["setlstat"] = "Queued for Capture";
            return Reply(true, "Approval", fields);
        }

        private JObject Refund(string merchId, JObject body)
        {
            Txn txn = Find(merchId, body, out JObject fields);
            decimal amount = 0;
            // Only a captured, non-credit sale can be refunded, and only up to what is still
            // unrefunded. With no amount sent, that whole remainder is refunded.
            string problem = txn == null ? "Txn not found"
                : !txn.Approved || txn.Voided || txn.IsCredit ? "Txn not refundable"
                : txn.Captured == 0 ? "Txn not settled"
                : !Amount(body, out amount, txn.Captured - txn.Refunded) || amount <= 0 ? "Invalid amount"
                : amount > txn.Captured - txn.Refunded ? "Refund exceeds amount"
                : null;
            if (problem != null)
            {
                return Reply(false, problem, fields);
            }
            txn.Refunded += amount;
            used[txn.Account] = Used(txn.Account) - amount;
            // The refund becomes its own captured credit transaction, and the reply returns its
            // new retref rather than the sale's.
            Txn refund = new Txn { RetRef = (nextRetRef++).ToString(), MerchId = merchId, Account = txn.Account, Amount = -amount, Captured = -amount, Approved = true, IsCredit = true, OrderId = (string)body["orderid"] ?? txn.OrderId };
            txns[refund.RetRef] = refund;
            fields["retref"] = refund.RetRef;
            fields["amount"] = Format(amount);
            fields["orderId"] = refund.OrderId;
            return Reply(true, "Approval", fields);
        }

        private JObject Void(string merchId, JObject body)
        {
            Txn txn = Find(merchId, body, out JObject fields);
            string problem = txn == null ? "Txn not found"
                : !txn.Approved || txn.Voided ? "Txn not voidable"
                : txn.Refunded != 0 ? "Txn already refunded"
                : null;
            if (problem != null)
            {
                return Reply(false, problem, fields);
            }
            txn.Voided = true;
            // Releases the captured amount if there is one, otherwise the authorised amount. Auth
            // 100 captured 60 releases 60. For a credit, whose amounts are negative, used rises
            // instead.
            used[txn.Account] = Used(txn.Account) - (txn.Captured != 0 ? txn.Captured : txn.Amount);
            fields["amount"] = Format(txn.Amount);
            fields["authcode"] = "REVERS";
            return Reply(true, "Approval", fields);
        }

        private JObject Inquire(string retRef, string merchId, string user)
        {
            JObject fields = new JObject { ["merchid"] = merchId, ["retref"] = retRef };
            // The caller must own merchId and the transaction must belong to it; otherwise it
            // looks the same as an unknown retref.
            if (!OwnedBy(merchId, user) || !txns.TryGetValue(retRef, out Txn txn) || txn.MerchId != merchId)
            {
                return Reply(false, "Txn not found", fields);
            }
            fields["account"] = Mask(txn.Account);
            fields["authamount"] = Format(txn.Amount);
            // Voided gives 0. Captured gives captured minus refunded. Otherwise it gives the
            // authorised amount.
            fields["amount"] = Format(txn.Voided ? 0 : txn.Captured != 0 ? txn.Captured - txn.Refunded : txn.Amount);
            fields["capturestatus"] = txn.Captured != 0 && !txn.Voided ? "Y" : "N";
            fields["refundable"] = txn.Approved && !txn.Voided && !txn.IsCredit && txn.Captured - txn.Refunded > 0 ? "Y" : "N";
            fields["voidable"] = txn.Approved && !txn.Voided && txn.Refunded == 0 ? "Y" : "N";
            return Reply(txn.Approved, txn.Voided ? "Txn voided" : txn.Approved ? "Approval" : "Declined", fields);
        }

        private Txn Find(string merchId, JObject body, out JObject fields)
        {
            string retRef = (string)body["retref"] ?? "";
            fields = new JObject { ["merchid"] = merchId, ["retref"] = retRef };
            // A retref owned by another merchant is treated as not found.
            return txns.TryGetValue(retRef, out Txn txn) && txn.MerchId == merchId ? txn : null;
        }

        private decimal Used(string account)
        {
            return used.TryGetValue(account, out decimal amount) ? amount : 0;
        }

        /// <summary>The request's amount in currency units; fallback when it sends none.</summary>
        private static bool Amount(JObject body, out decimal amount, decimal? fallback = null)
        {
            string text = (string)body["amount"];
            // A blank amount takes the fallback when one is given. Without a fallback, TryParse
            // fails and the caller replies "Invalid amount".
            if (string.IsNullOrWhiteSpace(text) && fallback.HasValue)
            {
                amount = fallback.Value;
                return true;
            }
            // Number style accepts a sign, a decimal point and thousands separators, so "1,250.50"
            // parses as 1250.50.
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
        }

        /// <summary>Expiry as MMYY (or MMYYYY): the card is good through the end of that month.</summary>
        internal static bool Unexpired(string expiry)
        {
            // The first two characters are the month; the rest is the year. Month 00 or 13 is
            // rejected.
            if (expiry.Length < 4 || !int.TryParse(expiry.Substring(0, 2), out int month) || !int.TryParse(expiry.Substring(2), out int year) || month < 1 || month > 12)
            {
                return false;
            }
            // Two-digit years are read as 20YY. Longer years are used as given.
            year += year < 100 ? 2000 : 0;
            // The card stays valid until the first day of the month after its expiry month.
            return new DateTime(year, month, 1).AddMonths(1) > DateTime.Today;
        }

        private static string Mask(string account)
        {
            // "123456789012" becomes "********9012". Four characters or fewer are returned
            // unmasked.
            return account.Length <= 4 ? account : new string('*', account.Length - 4) + account.Substring(account.Length - 4);
        }

        private static string Format(decimal amount)
        {
            // Always two decimals, invariant culture: 5 becomes "5.00".
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static JObject Reply(bool approved, string text, JObject fields)
        {
            // Approved replies carry respstat A and respcode 00; all others carry C and 05.
            fields["respstat"] = approved ? "A" : "C";
            fields["respcode"] = approved ? "00" : "05";
            fields["resptext"] = text;
            fields["respproc"] = "PPS";
            return fields;
        }
    }
}
