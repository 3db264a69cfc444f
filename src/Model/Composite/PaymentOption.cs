/*
 * Describes one way to pay an invoice, either a card terminal or a row returned by the
 * GetPaymentOptionsForInvoice stored procedure, and builds the list of such options.
 * GetPaymentOptions first adds terminals for the store when a store number is given and the
 * configured country is the United States. It then appends the stored procedure's rows and, as a
 * last step, strips slashes from each expiry and appends the formatted expiry to the display text.
 * GetPreAuth runs that list with no store and returns the first pre-authorization entry. Any
 * exception along the way yields an empty list.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.CardConnectApi;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace Zenlavo.Model.Composite
{
    public class PaymentOption
    {
        private static Logger LOG = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Every string starts as "" rather than null. Terminal options built here then survive the
        /// expiry Replace and the display-text concatenation done later in GetPaymentOptions.
        /// </summary>
        public PaymentOption()
        {
            this.DispalyInfo = "";
            this.Token = "";
            this.SortOrder = 0;
            this.BillingZip = "";
            this.Expiry = "";
            this.PreAuthAmount = 0;
            this.RetRef = "";
            this.SeqNum = 0;
        }

        /// <summary>
        /// Column positions are fixed, so the stored procedure must return display text, token,
        /// sort order, zip, expiry, pre-auth amount, retrieval reference and seq num in that order.
        /// </summary>
        private PaymentOption(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            
                this.DispalyInfo = rs.GetString(0);
                this.Token = rs.GetString(1);
                this.SortOrder = rs.GetInt32(2);
                this.BillingZip = rs.GetString(3);
                this.Expiry = rs.GetString(4);
                this.PreAuthAmount = rs.GetDouble(5);
                this.RetRef = rs.GetString(6);
                this.SeqNum = rs.GetInt32(7);
        }



        public String DispalyInfo { get; set; }
        public String Token { get; set; }
        public int SortOrder { get; set; }
        /// <summary>
        /// Has no storage of its own: reading maps SortOrder to a type, and writing overwrites
        /// SortOrder with the number for that type.
        /// </summary>
        public PaymentOptionType PaymentType
        {
            get => PaymentOptionTypeHelper.GetPaymentOptionType(this.SortOrder);
            set => this.SortOrder = PaymentOptionTypeHelper.GetPaymentOptionType(value);
        }

        public String BillingZip { get; set; }
        public String Expiry { get; set; }
        public double PreAuthAmount { get; set; }
        public String RetRef { get; set; }
        public int SeqNum { get; set; }





        public static List<PaymentOption> GetPaymentOptions(string inInv_Num, Int32 inStore, Boolean mustBeSavedToken, Boolean includePreAuth, bool isForcedCredit)
        {
            List<PaymentOption> paymentOptions = new List<PaymentOption>();
            try
            {
                //get terminals
                if (inStore != 0)
                {
                    // Terminals are listed only when the store is found and the system country is
                    // the United States. Otherwise only stored rows are returned.
                    Store store = Store.GetByStoreNumber(inStore);
                    if (store != null && DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedStates)
                    {                       

                        ICreditCardTerminalApi terminalApi = CreditCardTerminalFactory.Get(CreditCardTerminalType.Bolt);
                        ListTerminalResponse terminals = terminalApi.ListTerminals(store);
                        if (terminals.terminalData != null)
                        {
                            // Each terminal's hsn becomes the token, so a terminal option is
                            // identified by its hardware serial string.
                            foreach (string terminal in terminals.terminalData.ConvertAll(t => t.hsn))
                            {
                                PaymentOption option = new PaymentOption();
                                // Shows the last five characters of the serial. A serial shorter
                                // than five characters throws, and the catch then discards the
                                // whole list.
                                option.DispalyInfo = "Terminal " + terminal.Substring(terminal.Length - 5, 5);
                                option.Token = terminal;
                                option.PaymentType = PaymentOptionType.Terminal;
                                paymentOptions.Add(option);
                            }
                        }


                    }

                }

                //get tokens
                using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The caller's mustBeSavedToken is overwritten here. A forced credit sends 0
                    // and any other call sends 1, whatever value was passed in.
                    if (isForcedCredit)
                    {
                        mustBeSavedToken = false;
                    }
                    else
                    {
                        mustBeSavedToken = true;
                    }

                    cmd.CommandText = "GetPaymentOptionsForInvoice";

                    SqlHelper.AddWithValue(cmd, "@InInv_Num", inInv_Num);
                    // With no store given, the procedure is told to return tokens only.
                    SqlHelper.AddWithValue(cmd, "@TokensOnly", inStore == 0 ? 1 : 0);
                    SqlHelper.AddWithValue(cmd, "@MustBeSavedToken", mustBeSavedToken ? 1 : 0);
                    SqlHelper.AddWithValue(cmd, "@IncludePreAuth", includePreAuth ? 1 : 0);

                    // Parameters are addressed by position, which matches the order of the four
                    // AddWithValue calls above.
                    cmd.Parameters[0].Direction = ParameterDirection.Input;
                    cmd.Parameters[1].Direction = ParameterDirection.Input;
                    cmd.Parameters[2].Direction = ParameterDirection.Input;
                    cmd.Parameters[3].Direction = ParameterDirection.Input;

                    cmd.CommandType = CommandType.StoredProcedure;
                    

                    using (System.Data.SqlClient.SqlDataReader rs = SqlHelper.ExecuteReader(cmd))
                    {
                        while (rs.Read())
                        {
                            paymentOptions.Add(new Composite.PaymentOption(rs));
                        }
                    }
                }

                // Runs over terminal options too. Their expiry is "", so they get an empty expiry
                // and whatever FormatExpiry returns for it.
                foreach (PaymentOption option in paymentOptions)
                {
                    option.Expiry = option.Expiry.Replace("/", ""); //remove forward slashes

                    option.DispalyInfo = option.DispalyInfo + "    " + TokenInfo.FormatExpiry(option.Expiry);  //add expiration date to description
                }
            }
            catch (Exception)
            {
                // Any failure, from either the terminal listing or the database read, throws away
                // options already collected and returns an empty list.
                paymentOptions = new List<PaymentOption>();
            }
            return paymentOptions;
        }

        /// <summary>
        /// Store 0 skips terminals and asks for tokens only, with pre-authorizations included.
        /// Because isForcedCredit is false, MustBeSavedToken is sent as 1.
        /// </summary>
        static public PaymentOption GetPreAuth(string inInv_Num)
        {
            PaymentOption preAuth = null;
            foreach (PaymentOption po in PaymentOption.GetPaymentOptions(inInv_Num, 0, true, true, false))
            {
                // The first quote, order or estimate pre-authorization in procedure order is
                // returned. The result is null when none is present or when the lookup failed.
                if (po.PaymentType == PaymentOptionType.QuotePreAuth
                    || po.PaymentType == PaymentOptionType.OrderPreAuth
                    || po.PaymentType == PaymentOptionType.EstimatePreAuth)
                {
                    preAuth = po;
                    break;
                }
            }
            return preAuth;
        }



    }

}
