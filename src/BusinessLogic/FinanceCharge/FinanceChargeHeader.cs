/*
 * Finds invoices that qualify for a finance charge and posts those charges, with one instance
 * holding one invoice row and its projected charge. Query builds the SQL that selects eligible
 * invoices and computes Change and NewBalance in the database, then reads each row through the
 * private reader constructor. PostCharges takes a list of invoice numbers, loads each order,
 * rejects missing, held or claim orders, and records each charge as a FinanceCharge payment in one
 * shared JournalBatchPostings. The batch is then posted once, all inside one transaction that is
 * committed only when every step succeeded. Headers compare and hash by invoice number alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model.Types;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.FinanceCharge
{
    public class FinanceChargeHeader
    {
        /// <summary>
        /// Starts with empty strings, zero amounts and null dates; the JSON model's GetModel builds
        /// headers this way and then fills in the properties.
        /// </summary>
        public FinanceChargeHeader()
        {
            SeqNum = 0;
            InvoiceNumber = "";
            Store = 0;
            InvoiceDate = null;
            CustomerName = "";
            Telephone1 = "";
            DeliveryDate = null;
            CurrentFinanceCharge = 0;
            Balance = 0;
            Change = 0;
            NewBalance = 0;
            JobNumber = "";
        }

        /// <summary>
        /// Reads by column position, so ordinals 0 to 11 must keep the order of the SELECT list
        /// that Query builds, including the Change and NewBalance columns placed between Balance
        /// and JobNumber.
        /// </summary>
        private FinanceChargeHeader(SqlDataReader rs)
            : this()
        {
            SeqNum = rs.GetInt32(0);
            InvoiceNumber = rs.GetString(1);
            Store = rs.GetInt32(2);
            // Dates come back from the table as strings and are converted here; a NULL in any
            // string column makes GetString throw, which Query's catch turns into an empty list.
            InvoiceDate = Date.DateFromString(rs.GetString(3));
            CustomerName = rs.GetString(4);
            Telephone1 = rs.GetString(5);
            DeliveryDate = Date.DateFromString(rs.GetString(6));
            CurrentFinanceCharge = rs.GetDouble(7);
            Balance = rs.GetDouble(8);
            Change = rs.GetDouble(9);
            NewBalance = rs.GetDouble(10);
            JobNumber = rs.GetString(11);
        }

        /// <summary>
        /// Internal setters let FinanceChargeHeaderJsonModel rebuild a header, while code outside
        /// the assembly can only read it.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string InvoiceNumber { get; internal set; }
        public int Store { get; internal set; }
        public Date InvoiceDate { get; internal set; }
        public string CustomerName { get; internal set; }
        public string Telephone1 { get; internal set; }
        public Date DeliveryDate { get; internal set; }
        public double CurrentFinanceCharge { get; internal set; }
        public double Balance { get; internal set; }
        public double Change { get; internal set; }
        public double NewBalance { get; internal set; }
        public string JobNumber { get; internal set; }

        public override string ToString()
        {
            return InvoiceNumber;
        }

        /// <summary>
        /// Equality uses only the invoice number, so two headers with different amounts but the
        /// same invoice are equal; GetHashCode uses the same key to stay consistent.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is FinanceChargeHeader && ((FinanceChargeHeader)obj).InvoiceNumber == InvoiceNumber);
        }

        public override int GetHashCode()
        {
            return InvoiceNumber.GetHashCode();
        }

        /// <summary>
        /// Returns Item1 true when any result is an error, with Item2 holding one result per
        /// invoice that was handled before processing stopped, plus any general error result.
        /// </summary>
        public static Tuple<bool, List<FinanceChargeResult>> PostCharges(List<string> invoices, Date glDate, bool compound, double financeChargePercent)
        {
            var processingError = new Tuple<bool, List<FinanceChargeResult>>(false, new List<FinanceChargeResult>());
            var processed = new List<FinanceChargeResult>();
            FinanceChargeResult processResult = null;
            var isSuccess = true;

            // The GL date must be set, fall in an open accounting period and be no more than 30
            // days after today; otherwise nothing touches the database and one error result is
            // returned.
            if (glDate != null && !DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(glDate) && glDate <= Date.Now.AddDays(30))
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    try
                    {
                        // Every payment and the final batch post run in this one transaction, and
                        // the finally block commits or rolls it back according to isSuccess.
                        DbLogon.BeginTransation(cmd);
                        //Create posting service
                        var postings = new JournalBatchPostings();

                        //Cycle through all invoices
                        foreach (var invoice in invoices)
                        {
                            // Get order data for invoice
                            var thisOrder = Order.Get(OrderTypeFlag.Order, invoice, false, false);
                            // Each rejection stops the loop, so later invoices get no result, and
                            // the rollback also undoes payments already made for earlier invoices
                            // in this run.
                            if (thisOrder == null)
                            {
                                processResult = new FinanceChargeResult(invoice, "Order was not found");
                                isSuccess = false;
                                processed.Add(processResult);
                                break;
                            }

                            if (thisOrder.Hold != 0)
                            {
                                processResult = new FinanceChargeResult(invoice, "Order is on hold");
                                isSuccess = false;
                                processed.Add(processResult);
                                break;
                            }

                            if (thisOrder.Inv_Type == InvoiceType.Claim)
                            {
                                processResult = new FinanceChargeResult(invoice, "Order is a claim");
                                isSuccess = false;
                                processed.Add(processResult);
                                break;
                            }

                            // For example, with Balance 200, FC_Current 20 and a 1.5 percent rate,
                            // compound gives 200 × 0.015 = 3.00 and non-compound gives 180 × 0.015
                            // = 2.70; this matches the Change column in Query.
                            var chargeAmount = 0.0;
                            if (compound)
                            {
                                chargeAmount = MathHelper.Round(thisOrder.Balance * (financeChargePercent / 100), 2);
                            }
                            else
                            {
                                chargeAmount = MathHelper.Round((thisOrder.Balance - thisOrder.FC_Current) * (financeChargePercent / 100), 2);
                            }

                            //Make the Finance Payment
                            var paymentInfo = new PaymentInfo();
                            paymentInfo.PaymentType = PaymentType.FinanceCharge;
                            paymentInfo.PaymentAmount = chargeAmount;
                            paymentInfo.PaymentDate = glDate;

                            // MakePayment adds its journal entries to the shared postings batch,
                            // and the result takes its error flag and message from MakePayment's
                            // response.
                            processResult = new FinanceChargeResult(global::Zenlavo.BusinessLogic.OrderEntry.Payment.MakePayment(thisOrder, paymentInfo, postings), chargeAmount, financeChargePercent);
                            // The &= keeps isSuccess false once any payment has failed.
                            isSuccess &= !processResult.IsError;
                            processed.Add(processResult);

                            //If there is a problem with an invoice, quit
                            if (!isSuccess)
                            {
                                break;
                            }
                        }

                        //Post
                        OperationResponseList postResponse = null;
                        // The batch is posted only once, after every invoice has been paid without
                        // error, so a failure before this point means nothing is posted.
                        if (isSuccess)
                        {
                            postResponse = postings.Post();
                        }

                        //If the post failed, update the processed to mark all as failed
                        if (postResponse != null && postResponse.IsError)
                        {
                            // A failed post marks every result as an error with the post messages
                            // and clears isSuccess, so the finally block rolls back.
                            isSuccess = false;
                            foreach (var process in processed)
                            {
                                process.IsError = true;
                                process.Message = postResponse.AllMessages;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception rolls back and marks every result gathered so far as an
                        // error, adding one more error result for the exception itself.
                        isSuccess = false;
                        foreach (var process in processed)
                        {
                            process.IsError = true;
                            process.Message = ex.Message;
                        }
                        // This extra result has an empty invoice number, so callers can tell it
                        // apart from the per-invoice results.
                        processed.Add(new FinanceChargeResult("", ex.Message));
                    }
                    finally
                    {
                        if (isSuccess)
                        {
                            DbLogon.Commit(cmd);
                        }
                        else
                        {
                            DbLogon.RollBack(cmd);
                        }
                    }
                }
            }
            else
            {
                // This path never touches isSuccess or the transaction, and its result also has an
                // empty invoice number.
                processResult = new FinanceChargeResult("", "Invalid / Closed GL post date");
                processed.Add(processResult);
            }

            //Check if Error
            var hasError = false;
            // The error flag is taken from the results rather than from isSuccess, so the invalid
            // GL date path is still reported as an error.
            foreach (FinanceChargeResult fcr in processed)
            {
                if (fcr.IsError)
                {
                    hasError = true;
                    break;
                }
            }

            return new Tuple<bool, List<FinanceChargeResult>>(hasError, processed);
        }

        /// <summary>
        /// Returns the eligible invoices ordered by invoice number, each with its projected charge.
        /// An empty stores or jobType list produces an "IN ()" clause that fails in SQL, and the
        /// catch then returns an empty list.
        /// </summary>
        public static List<FinanceChargeHeader> Query(List<Int32> stores, List<Int32> jobType, Date financeChargeDate, bool compound, double financeChargePercent)
        {
            List<FinanceChargeHeader> headers = new List<FinanceChargeHeader>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT H.[SeqNum],H.[Inv_Num],H.[Store],H.[Inv_Date],H.[Cust_Name],H.[Telephone1],H.[Del_Date],H.[FC_Current],H.[Balance],";

                    // With compound set, the charge applies to the whole balance; otherwise
                    // FC_Current is first taken out of the base. In both cases NewBalance is
                    // Balance plus Change, for example 200 + 3.00 = 203.00.
                    if (compound)
                    {
                        cmd.CommandText += "ROUND((H.[Balance] * @FCP), 2) AS [Change]," +
                            "ROUND((H.[Balance] * @FCP) + H.[Balance], 2) AS [NewBalance],";
                    }
                    else
                    {
                        cmd.CommandText += "ROUND(((H.[Balance]-H.[FC_Current]) * @FCP), 2) AS [Change], " +
                            "ROUND(((H.[Balance]-H.[FC_Current]) * @FCP) + H.[Balance], 2) AS [NewBalance],";
                    }

                    // Rows qualify with a non-empty AgeFrom, no hold, and a matching store and job
                    // type. Customers without term days, including headers with no customer row
                    // through the COALESCE on the left join, qualify when AgeFrom is on or before
                    // financeChargeDate. Customers with term days qualify when AgeFrom plus those
                    // days is on or before the server's current time.
                    cmd.CommandText += " H.[JobNumber] " +
                        "FROM [dbo].[Header] H WITH(NOLOCK) " +
                        "LEFT OUTER JOIN [dbo].[Customer] C WITH(NOLOCK) " +
                        "ON H.[CustSeqNum]=C.[SeqNum] " +
                        "WHERE H.[AgeFrom]!='' AND H.[Inv_Type]!='L' AND H.[Hold]=0 " +
                        "AND H.[Store] IN (" + String.Join(",", stores) + ") " +
                        "AND ((COALESCE(C.[TermDays], 0) = 0 AND H.[AgeFrom]<=@AgeFrom) OR (COALESCE(C.[TermDays], 0) != 0 " +
                        "AND DATEADD(day, COALESCE(C.[TermDays], 0), dbo.GetDateTime(H.[AgeFrom]))<=GetDate())) AND ";

                    // The non-compound filter subtracts H.[Tot_FC_Charge], while the Change column
                    // above subtracts H.[FC_Current].
                    if (compound)
                    {
                        cmd.CommandText += "ROUND((H.[Balance]), 2) > 0 ";
                    }
                    else
                    {
                        cmd.CommandText += "ROUND((H.[Balance] - H.[Tot_FC_Charge]), 2) > 0 ";
                    }

                    // The store and job type values are integers joined straight into the IN
                    // lists, while the percent and date go in as parameters.
                    cmd.CommandText += "AND H.[Job_Type] IN (" + String.Join(",", jobType) + ") " +
                                       "ORDER BY h.[Inv_Num] ASC";

                    //add params
                    SqlHelper.AddWithValue(cmd, "@FCP", financeChargePercent / 100);
                    SqlHelper.AddWithValue(cmd, "@AgeFrom", financeChargeDate);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            headers.Add(new FinanceChargeHeader(rs));
                        }
                    }

                }

            }
            catch (Exception)
            {
                // Any failure gives an empty list, so callers cannot tell a failed query apart
                // from having no eligible invoices.
                headers = new List<FinanceChargeHeader>();
            }

            return headers;
        }
    }
}
