/*
 * Builds an accounts-payable record from costing parameters and returns it with an operation
 * response list that collects validation and error messages. GenerateAP picks one of two paths by
 * DirectPost. The costing path groups inventory rows into one inventory line per store and product
 * code, while direct post makes one line per e-commerce invoice line. Both paths validate first,
 * build the header through CostingCalculateTotals, stamp any attached e-commerce invoice as
 * processed and add its adjustment lines, then add freight and extra-cost lines for non-zero
 * amounts. Failures are caught and recorded rather than thrown.
 */
#region

using System;
using System.Collections.Generic;
using NLog;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Repositories;
using Zenlavo.Settings;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.BusinessLogic.Inventory
{
    public class CostingGeneratePayable
    {
        #region Private Fields

        private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

        #endregion

        #region Public Methods

        /// <summary>
        /// For a costing post with an e-commerce invoice, the parameter rows are replaced by rows
        /// built from its matched lines before either path runs. The parameters object is changed
        /// in place.
        /// </summary>
        public static Tuple<Payable, OperationResponseList> GenerateAP(InventoryCostingParameters inputParameters)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Unknown, false, "CostingGeneratePayable");
            InventoryCostingParameters icp = inputParameters;
            Payable ap = null;

            
            if (icp.EcommerceInvoice != null && icp.DirectPost == false)
            {
                icp.InventoryDataRows = InventoryCostingParameters.FillInventoryFromMatchedECLines(icp.EcommerceInvoice.Details);
            }

            Tuple<Payable, OperationResponseList> tuple = null;
            if (icp.DirectPost == false)
            {
                tuple = GeneratePayableForCosting(icp);
            }
            else
            {
                tuple = GeneratePayableForDirectPost(icp);
            }

            ap = tuple.Item1;
            orl = tuple.Item2;

            return new Tuple<Payable, OperationResponseList>(ap, orl);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Validation errors leave the payable null, and the message is added to the response
        /// instead.
        /// </summary>
        private static Tuple<Payable, OperationResponseList> GeneratePayableForCosting(InventoryCostingParameters icp)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Unknown, false, "GeneratePayableForCosting");
            Payable ap = null;

            int firstStore = 0;


            InventorySettings settings = new InventorySettings("");

            #region INPUT VALIDATION 
            orl.Validation = icp.Validate(ModelOperation.Unknown);

            if (orl.IsError)
            {
                orl.AddResult("GeneratePayableForCosting", " There are errors with the costing data");
            }
            else
            {

                #endregion
                try
                {
                    Dictionary<string, ChtActs> chartof = ChtActs.ChtActsDct;


                    // CreatePayableHeader runs Calculate first. For parameters without an
                    // e-commerce invoice, Calculate works on these same row objects and may
                    // recompute each TotalValue, so it has to run before the grouping loop reads
                    // those values.
                    ap = CreatePayableHeader(icp);
                    Dictionary<string, InventoryCostingTotalsDataRow> totalsByStoreAndCategory = new Dictionary<string, InventoryCostingTotalsDataRow>();

                    foreach (InventoryDataRow row in icp.InventoryDataRows)
                    {

                        // Rows with the same store and product code collapse into one total. For
                        // example, two rows for store 3 and code "120", worth 40 and 60, give one
                        // key "3|120" totalling 100.
                        string dictKey = row.Store.ToString() + "|" + row.ProductCode;
                        InventoryCostingTotalsDataRow findRow;
                        if (totalsByStoreAndCategory.TryGetValue(dictKey, out findRow))
                        {
                            findRow.TotalValue = findRow.TotalValue + row.TotalValue;
                        }
                        else
                        {
                            InventoryCostingTotalsDataRow newRow = new InventoryCostingTotalsDataRow(row.Store, row.ProductCode, row.TotalValue);
                            totalsByStoreAndCategory.Add(dictKey, newRow);
                        }

                    }

                    foreach (InventoryCostingTotalsDataRow row in totalsByStoreAndCategory.Values)
                    {
                        // Every grouped total posts to the standard inventory account. The product
                        // code, converted to an int with 0 as the fallback argument, becomes the
                        // sub-account.
                        string actCode = AccountCode.GetStandardAccountCode("INV").ActCode;
                        int subActCode = Utilities.ConvertType<int>(row.ProductCode, 0);

                        PayableDetail detail = new PayableDetail(CreateAPDetail(actCode, subActCode, row.TotalValue, row.Store, chartof), true, true);
                        ap.PayableDetails.Add(detail);
                        // After the loop, firstStore holds the store of the last group visited, or
                        // 0 when there were no rows. Freight, extra costs and e-commerce charges
                        // are all posted to that store.
                        firstStore = row.Store;

                    }




                    ap.Status = "";
                    ap.TransDate = Date.Now;

                    if (icp.EcommerceInvoice != null)
                    {
                        // The invoice is stamped with this payable's number and supplier and
                        // marked processed before its charges are read.
                        icp.EcommerceInvoice = PrepareECommerceInvoiceForCosting(icp.EcommerceInvoice, icp.InvoiceNumber, icp.Supplier);

                        ECommerce.Costing.InvoiceCalculateCharges calculateECCharges = new ECommerce.Costing.InvoiceCalculateCharges(icp.EcommerceInvoice, firstStore, chartof, true);
                        var apAdjustResults = calculateECCharges.GetAPDetails();
                        // Adjustment lines are added only when the first item of the result is
                        // false.
                        if (apAdjustResults.Item1 == false)
                        {
                            foreach (var detail in apAdjustResults.Item2)
                            {
                                ap.PayableDetails.Add(new PayableDetail(detail, true, true));
                            }
                        }
                    }


                    // Freight posts to the standard freight account with the sub-account from the
                    // inventory settings. The extra costs below use account codes from the
                    // settings with sub-account 0.
                    if (icp.Freight != 0d)
                    {
                        string actCode = AccountCode.GetStandardAccountCode("FRT").ActCode;
                        int subActCode = settings.GetFreightSubAcct();

                        PayableDetail detail = new PayableDetail(CreateAPDetail(actCode, subActCode, icp.Freight, firstStore, chartof), true, true);
                        ap.PayableDetails.Add(detail);
                    }


                    if (icp.ExtraCost1 != 0d)
                    {
                        string actCode = settings.GetExtraCostingActCode(1);
                        int subActCode = 0;

                        PayableDetail detail = new PayableDetail(CreateAPDetail(actCode, subActCode, icp.ExtraCost1, firstStore, chartof), true, true);
                        ap.PayableDetails.Add(detail);
                    }

                    if (icp.ExtraCost2 != 0d)
                    {
                        string actCode = settings.GetExtraCostingActCode(2);
                        int subActCode = 0;

                        PayableDetail detail = new PayableDetail(CreateAPDetail(actCode, subActCode, icp.ExtraCost2, firstStore, chartof), true, true);
                        ap.PayableDetails.Add(detail);
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text goes into the response, and whatever payable was
                    // built so far is still returned.
                    orl.AddResult("GeneratePayableForCosting", "Error generating Payable: " + ex.ToString());
                }
            }

            return new Tuple<Payable, OperationResponseList>(ap, orl);

        }


        /// <summary>
        /// Runs the full totals calculation with the default calling location, so freight stays as
        /// given in the parameters. The discountable and non-discountable totals are then copied
        /// into the header.
        /// </summary>
        private static Payable CreatePayableHeader(InventoryCostingParameters costingParams)
        {
            CostingCalculateTotals totals = new CostingCalculateTotals(costingParams);
            totals.Calculate();

            Payable header = new Payable(costingParams.Supplier, costingParams.InvoiceNumber, false, false, false, false)
            {
                InvoiceDate  = costingParams.InvoiceDate,
                DueDate = costingParams.DueDate,
                DiscountRate = costingParams.DiscountRate,
                Discountable = totals.TotalDiscountable,
                NonDiscountable = totals.TotalNonDiscountable,
                OriginFlag = PayableOrigin.Inventory_EC
            };

            return header;
        }

        /// <summary>
        /// The GST code comes from the chart-of-accounts entry for the account code.
        /// </summary>
        private static APDetail CreateAPDetail(string actCode, int subActCode, double amount, int store, Dictionary<string, ChtActs> chartAccounts)
        {
            int gstCodeSeqNum = GetGSTCode(actCode, chartAccounts);
            APDetail apd = new APDetail();
            apd.Act = actCode;
            apd.Amt = amount;
            apd.Sub = subActCode;
            apd.GSTCodeSeqNum = gstCodeSeqNum;
            apd.Store_Loc = store;
            apd.GSTCodeSeqNum = gstCodeSeqNum;


            return apd;
        }


        /// <summary>
        /// Returns 0 when the chart is null or has no entry for the account code.
        /// </summary>
        private static int GetGSTCode(string actCode, Dictionary<string, ChtActs> chartAccounts)
        {
            int gstCodeSeqNum = 0;

            ChtActs chartAct;
            if (chartAccounts != null)
            {
                if (chartAccounts.TryGetValue(actCode, out chartAct))
                {
                    gstCodeSeqNum = chartAct.GSTCodeSeqNum;
                }
            }

            return gstCodeSeqNum;
        }


        /// <summary>
        /// Changes the invoice in place and returns the same object; both dates are set to the
        /// current time.
        /// </summary>
        private static ECInvoice PrepareECommerceInvoiceForCosting(ECInvoice invoice, string invoiceNumber, string supplier)
        {
            invoice.ZENLAVO_Invoice_Num = invoiceNumber;
            invoice.ZENLAVO_Supplier = supplier;
            invoice.Date_Prepared = new Date(DateTime.Now);
            invoice.Date_Processed = new Date(DateTime.Now);
            invoice.Status = ECInvoiceStatus.ProcessedAP;

            return invoice;

        }



        /// <summary>
        /// Needs an e-commerce invoice, because its details are read before the null check further
        /// down.
        /// </summary>
        private static Tuple<Payable, OperationResponseList> GeneratePayableForDirectPost(InventoryCostingParameters icp)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Unknown, false, "GeneratePayableDirectPost");
            Payable ap = null;
            int firstStore = 0;

            InventorySettings settings = new InventorySettings("");

            #region INPUT VALIDATION 
            orl.Validation = icp.Validate(ModelOperation.Unknown);

            if (orl.IsError)
            {
                orl.AddResult("GeneratePayableForDirectPost", "There are errors with the costing data");
            }
            else
            {

                #endregion

                try
                {
                    Dictionary<string, ChtActs> chartof = ChtActs.ChtActsDct;

                    ap = CreatePayableHeader(icp);


                    // Each e-commerce line becomes one detail for its LineTotal, with an empty
                    // account code, sub-account 0 and store 0, since firstStore is not changed on
                    // this path.
                    foreach (var row in icp.EcommerceInvoice.Details)
                    {

                        string actCode = "";
                        int subActCode = 0;

                        PayableDetail detail = new PayableDetail(CreateAPDetail(actCode, subActCode, row.LineTotal, firstStore, chartof), true, true);
                        ap.PayableDetails.Add(detail);

                    }
                    
                    

                    




                    ap.Status = "";
                    ap.TransDate = Date.Now;

                    if (icp.EcommerceInvoice != null)
                    {
                        icp.EcommerceInvoice = PrepareECommerceInvoiceForCosting(icp.EcommerceInvoice, icp.InvoiceNumber, icp.Supplier);

                        ECommerce.Costing.InvoiceCalculateCharges calculateECCharges = new ECommerce.Costing.InvoiceCalculateCharges(icp.EcommerceInvoice, firstStore, chartof, true);
                        var apAdjustResults = calculateECCharges.GetAPDetails();
                        // Freight is replaced by the e-commerce freight, and the parameters object
                        // keeps this new value. The freight line below posts it.
                        icp.Freight = calculateECCharges.Freight;
                        if (apAdjustResults.Item1 == false)
                        {
                            foreach (var detail in apAdjustResults.Item2)
                            {
                                ap.PayableDetails.Add(new PayableDetail(detail, true, true));
                            }
                        }
                    }


                    if (icp.Freight != 0d)
                    {
                        string actCode = AccountCode.GetStandardAccountCode("FRT").ActCode;
                        int subActCode = settings.GetFreightSubAcct();

                        PayableDetail detail = new PayableDetail(CreateAPDetail(actCode, subActCode, icp.Freight, firstStore, chartof), true, true);
                        ap.PayableDetails.Add(detail);
                    }


                    if (icp.ExtraCost1 != 0d)
                    {
                        string actCode = settings.GetExtraCostingActCode(1);
                        int subActCode = 0;

                        PayableDetail detail = new PayableDetail(CreateAPDetail(actCode, subActCode, icp.ExtraCost1, firstStore, chartof), true, true);
                        ap.PayableDetails.Add(detail);
                    }

                    if (icp.ExtraCost2 != 0d)
                    {
                        string actCode = settings.GetExtraCostingActCode(2);
                        int subActCode = 0;

                        PayableDetail detail = new PayableDetail(CreateAPDetail(actCode, subActCode, icp.ExtraCost2, firstStore, chartof), true, true);
                        ap.PayableDetails.Add(detail);
                    }
                }
                catch (Exception ex)
                {
                    // Whatever payable was built before the failure is still returned with the
                    // message.
                    orl.AddResult("GeneratePayableForDirectPost", "Error generating Payable: " + ex.ToString());
                }
                #region INPUT VALIDATION 
            }
            #endregion

            return new Tuple<Payable, OperationResponseList>(ap, orl);
        }
        #endregion
    }
}
