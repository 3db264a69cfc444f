/*
 * Decides whether a customer or order may go ahead with order-entry actions. HoldActionHelper
 * converts between HoldAction values and the stored hold text, and builds messages for users.
 * HoldSystem reads hold texts for a customer and, optionally, one order header, maps each through
 * the helper, and CanDoAction tests the loaded list. CreditChecker separately approves or refuses
 * an order from open balances and the age of delivered balances, and returns a CreditCheckResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zenlavo.Database;
using System.Data.SqlClient;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public static class HoldActionHelper
    {
        public static string GetHoldFlag(HoldAction inAction)
        {
            // An action with no case below returns an empty string.
            string result="";
            switch (inAction)
            {
                case HoldAction.Lines :
                    result = "Cannot Add Lines"; 
                    break;
                case HoldAction.Orders:
                    result = "Cannot Add Order";
                    break;
                case HoldAction.PickingTicket:
                    result = "Cannot Generate Picking Ticket";
                    break;
                case HoldAction.PurchaseOrder:
                    result = "Cannot Generate Purchase Order";
                    break;
                case HoldAction.Schedule:
                    result = "Cannot Schedule";
                    break;
            }
            return result;
        }

        public static HoldAction GetHoldFlag(string inAction)
        {
            // Inverse of the method above, with exact, case-sensitive matching; any other text,
            // including empty, gives UnKnown.
            HoldAction result = HoldAction.UnKnown;
            switch (inAction)
            {
                case "Cannot Add Lines":
                    result = HoldAction.Lines;
                    break;
                case "Cannot Add Order":
                    result = HoldAction.Orders;
                    break;
                case "Cannot Generate Picking Ticket":
                    result = HoldAction.PickingTicket;
                    break;
                case "Cannot Generate Purchase Order":
                    result = HoldAction.PurchaseOrder;
                    break;
                case "Cannot Schedule":
                    result = HoldAction.Schedule;
                    break;
            }
            return result;
        }

        public static string GetNotAllowedMessage(HoldAction action)
        {
            // Only the listed actions get text; any other action returns an empty string without
            // the prefix.
            string message = "";
            string prefix = "Hold System: ";
            switch (action)
            {
                case HoldAction.Orders :
                    message = prefix + "Cannot Add Orders for This Customer.";
                    break;
                case HoldAction.Lines :
                    message = prefix + "Customer is restricted from having lines added to orders.";
                    break;
                case HoldAction.PickingTicket :
                    message = prefix + "Customer is restricted from having picking tickets run.";
                    break;
                case HoldAction.PurchaseOrder :
                    message = prefix + "Customer is restricted from creating purchase orders.";
                    break;
                case HoldAction.Schedule:
                    message = prefix + "Customer is restricted from scheduling.";
                    break;
            }
            return message;
        }


    }

    public class CreditChecker
    {
        public CreditChecker()
        {
        }

        public CreditCheckResult IsCreditApproved(Model.Composite.Order order)
        {
            double creditUsed=0;
            int daysDue=0;

            CreditCheckResult results=new CreditCheckResult();

            // Claims, quotes, or automatic credit checking turned off all approve the order
            // without reading the customer.
            if (order.IsClaim||order.IsQuote||!DbLogon.SystemConfiguration.OrderEntry.AutomaticCreditCheck)
            {
                //this is handled by maintaining custmoer credit
                results.CreditOk = true;
            }
            else
            {
                Model.Common.Customer cust=Model.Common.Customer.Get(order.CustSeqNum);
                if (cust==null)
                {
                    // A customer that isn't found is approved.
                    results.CreditOk = true;
                }
                else
                {
                    // A zero credit limit without member client credit approves the order with no
                    // balance lookups.
                    if (cust.Credit_Limit==0.0 && !cust.MemberClientCredit)
                    {
                        results.CreditOk = true;
                    }
                    else
                    {
                        // The customer's own credit is used unless member client credit is on;
                        // P_Type "M" uses its own credit even then. Otherwise the referring
                        // member's limit and terms apply.
                        if (!cust.MemberClientCredit||cust.P_Type=="M")
                        {
                            creditUsed = GetBalance(order.CustSeqNum, order.Inv_Num);
                            daysDue = GetDaysDue(order.CustSeqNum, order.Inv_Num);
                            results.CreditUsed = creditUsed;
                            results.CreditAvailable = cust.Credit_Limit - creditUsed;
                            results.DaysDue = daysDue;
                            results.TermDays = cust.TermDays;
                        }
                        else
                        {
                            //Based off of Servicing Member Credit
                            Model.Common.Customer servicingCust=Model.Common.Customer.Get(cust.ReferringMember);
                            if (servicingCust==null)
                            {
                                // Failure is recorded here, while CreditAvailable, TermDays and
                                // DaysDue stay at zero for the checks below.
                                results.CreditOk = false;
                                results.ResultsMessage="Error finding referring member";
                            }
                            else
                            {
                                // Both customers' open balances are added and set against the
                                // member's limit. The older of the two ages is kept, so 30 and 45
                                // days give 45.
                                creditUsed = GetBalance(order.CustSeqNum, order.Inv_Num);
                                creditUsed += GetBalance(servicingCust.SeqNum, order.Inv_Num);
                                daysDue = GetDaysDue(order.CustSeqNum, order.Inv_Num);
                                int memberDaysDue = GetDaysDue(servicingCust.SeqNum, order.Inv_Num);
                                if(memberDaysDue>daysDue)
                                {
                                    daysDue = memberDaysDue;
                                }
                                results.CreditUsed = creditUsed;
                                results.CreditAvailable = servicingCust.Credit_Limit - creditUsed;
                                results.DaysDue = daysDue;
                                results.TermDays = servicingCust.TermDays;
                            }
                        }

                        // Credit is checked before terms. For example, limit 5000 and used 4200
                        // leave 800, so an order balance of 1000 fails here and the term check is
                        // not reached.
                        if (results.CreditAvailable < order.Balance)
                        {
                            results.CreditOk = false;
                            results.ResultsMessage = "Order total is greater than remaining credit available for customer";
                        }
                        else if(results.TermDays < results.DaysDue)
                        {
                            results.CreditOk = false;
                            results.ResultsMessage = "Customer has an outstanding balance exceeding the term days";
                        }
                        else
                        {
                            results.CreditOk = true;
                            results.ResultsMessage = "Customer credit is approved for current order";
                        }
                    }
                }
            }


            return results;
        }

        private double GetBalance(int CustSeqNum,string InvNum)
        {
            double balance = 0;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Sums the other open orders, leaving out the one being checked, whose own balance
                // is compared as order.Balance. Rows count only when not partially billed, with a
                // nonzero balance and Inv_Type blank or O.
                cmd.CommandText = @"SELECT Balance,Del_Date FROM dbo.[Header] WHERE CustSeqNum = @CustSeqNum AND (PartialBill = 0) AND (Balance <> 0) AND (Inv_Type IN (' ','O')) AND ((@IncludeWritten = 1) OR (Del_Date > '')) AND (Inv_Num <> @Inv_Num) ORDER BY SeqNum";
                SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
                SqlHelper.AddWithValue(cmd, "@Inv_Num", InvNum);
                // IncludeWritten is 1 when the delivered-only setting is off; in that case
                // undelivered orders with a blank Del_Date are also counted.
                SqlHelper.AddWithValue(cmd, "@IncludeWritten", DbLogon.SystemConfiguration.OrderEntry.CreditCheckDeliveredOnly ? "0":"1");
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        balance += reader.GetDouble(0);
                    }
                }
            }
            return balance;
        }

        private int GetDaysDue(int CustSeqNum, string InvNum)
        {
            int maxDaysDue = 0;
            int daysDue = 0;
            Model.Types.Date deliveryDate = null ;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same row filter as GetBalance, so both figures cover the same orders.
                cmd.CommandText = @"SELECT Del_Date FROM dbo.[Header] WHERE CustSeqNum = @CustSeqNum AND (PartialBill = 0) AND (Balance <> 0) AND (Inv_Type IN (' ','O')) AND ((@IncludeWritten = 1) OR (Del_Date > '')) AND (Inv_Num <> @Inv_Num) ORDER BY Del_Date";
                SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
                SqlHelper.AddWithValue(cmd, "@Inv_Num", InvNum);
                SqlHelper.AddWithValue(cmd, "@IncludeWritten", DbLogon.SystemConfiguration.OrderEntry.CreditCheckDeliveredOnly ? "0" : "1");
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        deliveryDate = Model.Types.Date.DateFromString(reader.GetString(0));
                        // An undelivered order has a blank Del_Date and no age yet.
                        if (deliveryDate == null)
                        {
                            continue;
                        }
                        // Age is today's ToClarionInt value minus the delivery date's. The largest
                        // age wins, so orders delivered 10 and 40 days ago give 40, whatever the
                        // row order.
                        daysDue = Model.Types.Date.Now.ToClarionInt() - deliveryDate.ToClarionInt();
                        if (daysDue > maxDaysDue)
                        {
                            maxDaysDue = daysDue;
                        }
                    }
                }
            }
            // Returns 0 when no rows match or none has a delivery date.
            return maxDaysDue;
        }


    }

    public class CreditCheckResult
    {
        public bool CreditOk { get; set; }
        public double CreditUsed { get; set; }
        public double CreditAvailable { get; set; }
        public int TermDays { get; set; }
        public int DaysDue { get; set; }
        public string ResultsMessage { get; set; }

        public CreditCheckResult()
        {
            // Defaults to refused, so any path that never sets CreditOk reads as not approved.
            CreditOk = false;
            CreditUsed = 0;
            CreditAvailable = 0;
            TermDays = 0;
            DaysDue = 0;
            ResultsMessage = "";
        }
    }

    public class HoldSystem
    {
        private HoldSystem()
        {
            CustomerSeqNum = 0;
            // The list is created here so the public constructor can add to it while loading.
            Holds = new List<HoldAction>();
        }
        public HoldSystem(int customerSeqNum, int inHeaderSeqNum = 0)
            : this()
        {
            this.CustomerSeqNum = customerSeqNum;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [HoldAction] FROM [dbo].[rfv_CustomersWithHolds] WITH(NOLOCK) WHERE [Seqnum]=@P1 AND [HoldAction] IS NOT NULL";
                SqlHelper.AddWithValue(cmd, "@P1", customerSeqNum);
                using (SqlDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {   
                        // Each text is mapped by the helper, so unrecognised text adds an UnKnown
                        // entry.
                        Holds.Add(HoldActionHelper.GetHoldFlag(SqlHelper.GetString(reader, 0, "")));
                    }
                }
                // Order holds are read only for a nonzero header number, and they are appended to
                // the customer holds, so the same action can appear twice.
                if (inHeaderSeqNum != 0)
                {
                    // The command is reused, so the old @P1 must be removed before it is added
                    // again.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT [HoldAction] FROM [dbo].[rfv_OrdersWithHolds] WITH(NOLOCK) WHERE [Seqnum]=@P1 AND [HoldAction] IS NOT NULL";
                    SqlHelper.AddWithValue(cmd, "@P1", inHeaderSeqNum);
                    using (SqlDataReader reader = SqlHelper.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            Holds.Add(HoldActionHelper.GetHoldFlag(SqlHelper.GetString(reader, 0, "")));
                        }
                    }
                }
            }

        }

        public int CustomerSeqNum { get; private set; }
        public List<HoldAction> Holds { get; private set;}

        public bool CanDoAction(HoldAction inAction)
        {
            // Returns false as soon as any loaded hold equals the action; an empty list allows
            // everything.
            bool results = true;
            foreach (HoldAction a in Holds)
            {
                if (a == inAction)
                {
                    results = false;
                    break;
                }
            }
            return results;
        }
    }
}
