/*
 * Builds a quote or an order acknowledgment document from a Word template. Merge loads an estimate
 * or an order header by sequence number and wraps it in a composite Order. It then loads the
 * template into the base class's TemplateDocument, reads the table fields and merge flags, and
 * builds a field-name-to-value dictionary for the header. That dictionary is merged and pruned,
 * and only then is the line-item table filled from a database query and the result saved.
 * TemplateDocument and LineFields are shared base-class state, so the load must happen before
 * GetTableFields and before any header or line work.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using Zenlavo.Model.Common.Attachments;

using SautinSoft.Document;
using SautinSoft.Document.Drawing;
using SautinSoft.Document.Tables;

namespace Zenlavo.MailMerge
{
    public class OrderQuoteMailMerge : AbstractMailMerge
    {
        public OrderQuoteMailMerge() : base() { }

        /// <summary>
        /// Returns true only when the template exists, the record is found and the save completes.
        /// seqnum selects an estimate when isQuote is true and an order header otherwise. A null
        /// linesToPrint prints every line of the order, while an empty list prints none and the
        /// line table is removed.
        /// </summary>
        public bool Merge(string templateDocx, string outputFile, bool upperLowerCase, bool isQuote, int seqnum, List<int> linesToPrint = null)
        {
            bool merged = false;

            try
            {
                if (File.Exists(templateDocx))
                {
                    Zenlavo.Model.Composite.Order oCust = null;
                    if (isQuote)
                    {
                        Zenlavo.Model.Common.Estimate est = Zenlavo.Model.Common.Estimate.Get(seqnum);
                        if (est != null)
                        {
                            oCust = new Zenlavo.Model.Composite.Order(est, true, true);
                        }
                    }
                    else
                    {
                        Zenlavo.Model.Common.Header head = Zenlavo.Model.Common.Header.Get(seqnum);
                        if (head != null)
                        {
                            oCust = new Zenlavo.Model.Composite.Order(head, true, true);
                        }
                    }

                    if (oCust != null)
                    {
                        // TemplateDocument has to be set first, because GetTableFields, MergeFlags
                        // and all later steps read or change this same document.
                        TemplateDocument = DocumentCore.Load(templateDocx);
                        GetTableFields();

                        MergeFlags flags = new MergeFlags(TemplateDocument);
                        // Case handling comes from the argument, since templates carry no marker
                        // for it.
                        flags.UpperLowerCase = upperLowerCase;

                        // header fields
                        Dictionary<string, object> values = HandleHeader(oCust, flags);

                        // merge
                        MergeWorker(values);

                        // remove unused fields
                        PruneRemoveEntries();

                        // line items

                        HandleLines(oCust, linesToPrint, flags);

                        // Saving happens only after the header merge and line rows are finished,
                        // and merged becomes true only if the save returns.
                        TemplateDocument.Save(outputFile);
                        merged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in loading, querying, merging or saving is reported as false; the
                // exception never reaches the caller.
                merged = false;
            }

            return merged;
        }

        /// <summary>
        /// Builds the values for the template's header fields. Dictionary.Add throws on a repeated
        /// key, so each key is added exactly once, except Quote_Date, which is replaced later
        /// through the indexer. Order-only keys such as Balance, the due and paid dates and
        /// Total_Paid are left out for quotes, so those fields get no value from this dictionary.
        /// </summary>
        private Dictionary<string, object> HandleHeader(Order order, MergeFlags flags)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();

            string material = "";
            string labor = "";
            string misc_charge = "";

            // With tax-inclusive display, material, labor and misc charge use the Disp* amounts.
            // Otherwise they use the base amounts.
            bool disp_incl_gst = order.TaxInclusive;

            if (disp_incl_gst)
            {
                material = FormatDouble(order.DispMatOnly);
                labor = FormatDouble(order.DispLabor);
                misc_charge = FormatDouble(order.DispMiscCharge);
            }
            else
            {
                material = FormatDouble(order.Mat_Only);
                labor = FormatDouble(order.Labor);
                misc_charge = FormatDouble(order.MiscCharge);
            }
            if (!order.IsQuote) values.Add("Balance", FormatDouble(order.Balance));
            values.Add("Bldg/Unit", order.Unit);
            values.Add("Block", order.Block);
            values.Add("CA_Crpt_Stewardship_Assessment", FormatDouble(order.CA_RecycleFee));

            values.Add("Custom_Note", order.CustomNote.Text);
            // A customer sequence number of zero shows as blank rather than "0".
            values.Add("Customer_ID_Number", order.CustSeqNum == 0 ? "" : order.CustSeqNum.ToString());
            if (!order.IsQuote) values.Add("DateEntered", FormatDate(order.DateEntered));
            if (!order.IsQuote) values.Add("DatePaid", FormatDate(order.Date_Paid));
            if (!order.IsQuote) values.Add("DeliveryDate", FormatDate(order.Del_Date));
            if (!order.IsQuote) values.Add("DiscAmt", FormatDouble(order.Disc_Amt));
            if (!order.IsQuote) values.Add("DueDate", FormatDate(order.Due_Date));
            values.Add("Disclaimer", DbLogon.SystemConfiguration.OrderEntry.Disclaimer);

            if (order.IsQuote)
            {
                values.Add("DocumentTitle", "QUOTE");
            }
            else
            {
                values.Add("DocumentTitle", "ACKNOWLEDGMENT");
            }
            values.Add("Email", order.Email);
            values.Add("EstDeliveryDate", FormatDate(order.Prom_Date));
            values.Add("GrandInvTotal", FormatDouble(order.Grand_Inv_Total));
            // Quotes and orders fill differently named date, message and number fields, and each
            // pulls a different message from MessageFile.
            if (order.IsQuote)
            {
                values.Add("Quote_Date", FormatDate(order.InvPrtDate));
                values.Add("Quote_Message", MessageFile.GetMessage(5));
                values.Add("Quote_Number", order.Inv_Num);
            }
            else
            {
                values.Add("Invoice_Date", FormatDate(order.InvPrtDate));
                values.Add("Invoice_Message", MessageFile.GetMessage(2));
                values.Add("Invoice_Number", order.Inv_Num);
            }
            if (!order.IsQuote)
            {
                // A job-costed order, or one whose print date is already set, shows its print date
                // under the prompt "Invoice Date". Any other order shows Inv_Date under "Order
                // Date".
                if (order.IsJobCosted || order.InvPrtDate != null)
                {
                    values.Add("InvOrderDate", FormatDate(order.InvPrtDate));
                    values.Add("InvOrderDatePrompt", "Invoice Date");
                }
                else
                {
                    values.Add("InvOrderDate", FormatDate(order.Inv_Date));
                    values.Add("InvOrderDatePrompt", "Order Date");
                }
            }
            values.Add("Invoice_Total", FormatDouble(order.Inv_Total));
            values.Add("Job_Number", order.JobNumber);
            values.Add("Labor", labor);
            values.Add("Lot", order.Lot);
            values.Add("Material", material);
            values.Add("MeasureDate", FormatDate(order.MeasureDate));
            values.Add("Misc_Charge", misc_charge);
            values.Add("Misc_Tax", FormatDouble(order.MiscTax));
            values.Add("Model", order.Model);
            if (!order.IsQuote)
            {
                values.Add("OrderDate", FormatDate(order.Inv_Date));
            }
            else
            {
                // The indexer replaces the Quote_Date added from InvPrtDate above, so a quote
                // shows Inv_Date. Calling Add here would throw on the duplicate key.
                values["Quote_Date"] = FormatDate(order.Inv_Date);
            }
            values.Add("Phase", order.Phase);
            values.Add("PO_Number", order.LongPONum);
            values.Add("SalesPer1", UpperLowerName(order.Salesman1, flags.UpperLowerCase));
            values.Add("SalesPer2", UpperLowerName(order.Salesman2, flags.UpperLowerCase));
            values.Add("Ship_Address_1", CheckRemove(UpperLowerName(order.JobAddr1, flags.UpperLowerCase)));
            values.Add("Ship_Address_2", CheckRemove(UpperLowerName(order.JobAddr2, flags.UpperLowerCase)));
            values.Add("Ship_City", UpperLowerName(order.Job_City, flags.UpperLowerCase));
            values.Add("Ship_Name", CheckRemove(UpperLowerName(order.Job_Name, flags.UpperLowerCase)));
            values.Add("Ship_State", order.Job_State);
            values.Add("Ship_Zip", order.Job_Zip);
            values.Add("ShipCounty", UpperLowerName(order.Job_County, flags.UpperLowerCase));
            values.Add("Sold_Address_1", CheckRemove(UpperLowerName(order.Cust_Addr1, flags.UpperLowerCase)));
            values.Add("Sold_Address_2", CheckRemove(UpperLowerName(order.Cust_Addr2, flags.UpperLowerCase)));
            values.Add("Sold_City", UpperLowerName(order.Cust_City, flags.UpperLowerCase));
            values.Add("Sold_Name", CheckRemove(UpperLowerName(order.Cust_Name, flags.UpperLowerCase)));
            values.Add("Sold_State", order.Cust_State);
            values.Add("Sold_Zip", order.Cust_Zip);
            values.Add("SoldCounty", UpperLowerName(order.Cust_County, flags.UpperLowerCase));

            // store and retail
            PopulateStoreData(order.Store, false, values, flags.UpperLowerCase);

            values.Add("Tax", FormatDouble(order.CC_Tax));
            values.Add("Telephone_1", order.Telephone1);
            values.Add("Telephone2", order.Telephone2);
            values.Add("Terms", order.Terms);
            if (!order.IsQuote) values.Add("Total_Paid", FormatDouble(order.TotalPaid));
            values.Add("Tract", order.Tract);

            return values;
        }

        /// <summary>
        /// Fills the first table of the template with one row per printed line. The table is used
        /// only if it has exactly two rows; one row is removed through DeleteFirstRow before new
        /// rows are added. deleteTable becomes false only after a row has been added. The whole
        /// table is removed if PrintLines is off, the order has no lines, the table is missing or
        /// has another shape, no line numbers are requested, or the query yields no matching line.
        /// </summary>
        private void HandleLines(Order order, List<int> linesToPrint, MergeFlags mergeFlags)
        {
            bool deleteTable = true;
            if (mergeFlags.PrintLines && order.Lines.Count > 0)
            {
                Table table = GetFirstTable();

                if (table != null && table.Rows.Count == 2)
                {
                    // delete the second row
                    DeleteFirstRow(table);

                    List<int> printLines = new List<int>();
                    if (linesToPrint == null)
                    {
                        // print all lines..
                        foreach (OrderLine line in order.Lines)
                        {
                            printLines.Add(line.Line_Num);
                        }
                    }
                    else
                    {
                        // Caller-supplied numbers are used as given. Numbers with no matching
                        // order line produce no row and are skipped later when GetLine returns
                        // null.
                        printLines.AddRange(linesToPrint);
                    }

                    if (printLines.Count > 0)
                    {
                        using (SqlCommand oCmd = DbLogon.SqlCommand)
                        {
                            // Columns are read by position later: 0 is the line number, 1 the
                            // group description, 2 the sell conversion, 3 the ship weight and 4
                            // the weight unit text. GetLineValues and CalculateCartonQtyWeights
                            // rely on this order. The inner join to LineExtra drops lines that
                            // have no LineExtra row. The line numbers are joined straight into the
                            // IN list from an int list.
                            oCmd.CommandText = "SELECT DISTINCT C.[Line_Num],COALESCE(G.[Description], '') AS [GroupDesc],PA.[SellConversion],PA.[ShipWeight],COALESCE(S.[ShipWeightUOM],''),WO.[Area],C.[Pr_Code],C.[Style],C.[Roll_Item_Num],C.[LineGroup],G.[Description] "
                                + "FROM [dbo].[{0}] C WITH(NOLOCK) "
                                + "JOIN [dbo].[LineExtra] LE WITH(NOLOCK) ON LE.[Inv_Num]= C.[Inv_Num] AND LE.[Line_Num]= C.[Line_Num] "
                                + "LEFT OUTER JOIN [dbo].[{1}] WO WITH(NOLOCK) ON C.[Inv_Num]=WO.[Inv_Num] AND C.[Line_Num]=WO.[Line_Num] "
                                + "LEFT OUTER JOIN[dbo].[PriceList] PR WITH(NOLOCK) ON PR.[SeqNum]= LE.[PriceListSeqNum] "
                                + "LEFT OUTER JOIN[dbo].[ProdAdd] PA WITH(NOLOCK) ON PA.[PriceListSeqNum]= LE.[PriceListSeqNum] "
                                + "LEFT OUTER JOIN [dbo].[ShipWeightUOM] S WITH(NOLOCK) ON PA.[ShipWeightUOM]=S.[Seqnum] "
                                + "LEFT OUTER JOIN[dbo].[LineGroup] G WITH(NOLOCK) ON C.[LineGroup]= G.[GroupNo] "
                                + "WHERE C.[inv_num]=@InvNum AND C.[Line_Num] IN (" + String.Join(",", printLines) + ") ";

                            SqlHelper.AddWithValue(oCmd, "@InvNum", order.Inv_Num);

                            // Fills the {0} and {1} table placeholders: EstLine and WoLineQ for
                            // quotes, CustLine and WoLine for orders.
                            oCmd.CommandText = String.Format(oCmd.CommandText, (order.IsQuote ? "EstLine" : "CustLine"), (order.IsQuote ? "WoLineQ" : "WoLine"));

                            // The zero-total filter is appended before any ORDER BY, because the
                            // WHERE clause must come first.
                            if (mergeFlags.ExcludeZeroTotalLines) oCmd.CommandText += " AND C.[Line_Tot]<>0 ";

                            // Only one sort is applied. The first true flag wins, in this order:
                            // line number, area, product code, style, roll item, group number,
                            // group description. SortByStyleNumber has no branch here, so it falls
                            // through to the line-number default.
                            if (mergeFlags.SortByLineNumber) oCmd.CommandText += " ORDER BY C.[Line_Num] ASC ";
                            else if (mergeFlags.SortByArea) oCmd.CommandText += " ORDER BY WO.[Area] ASC ";
                            else if (mergeFlags.SortByPC) oCmd.CommandText += " ORDER BY C.[Pr_Code] ASC ";
                            else if (mergeFlags.SortByStyle) oCmd.CommandText += " ORDER BY C.[Style] ASC ";
                            else if (mergeFlags.SortByRollItemNumber) oCmd.CommandText += " ORDER BY C.[Roll_Item_Num] ASC ";
                            else if (mergeFlags.SortByLineGroupNumber) oCmd.CommandText += " ORDER BY C.[LineGroup] ASC ";
                            else if (mergeFlags.SortByLineGroupDescription) oCmd.CommandText += " ORDER BY G.[Description] ASC ";
                            else oCmd.CommandText += " ORDER BY C.[Line_Num] ASC ";

                            using (SqlDataReader rs = oCmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    // The line number is read as Int16 and looked up in the
                                    // in-memory order. Rows without a matching order line are
                                    // skipped.
                                    OrderLine line = order.GetLine(rs.GetInt16(0));
                                    if (line != null)
                                    {
                                        List<CellData> Values = GetLineValues(rs, line);
                                        if (Values != null)
                                        {
                                            AddRow(table, Values);
                                            // With line notes on, each attachment gets its own row
                                            // after the line row, followed by a note row when the
                                            // custom note is not empty.
                                            if (mergeFlags.PrintLineNotes)
                                            {
                                                foreach (Attachment attachment in line.Attachments)
                                                {
                                                    AddAttachmentRow(table, attachment);
                                                }
                                                if (line.CustomNote.Text.Length > 0)
                                                {
                                                    AddNoteRow(table, line.CustomNote.Text);
                                                }
                                            }
                                            deleteTable = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Removes the table when no row was printed, so an empty grid never appears in the
            // output.
            if (deleteTable) DeleteFirstTable(); // nothing printed
        }

        /// <summary>
        /// Returns one CellData for each entry of LineFields, in that order. A field with no case
        /// here, or a case that finds nothing, gets an empty string. Quantity, price, carton and
        /// weight values are worked out once up front, so rs must already be on this line's row.
        /// </summary>
        private List<CellData> GetLineValues(SqlDataReader rs, OrderLine line)
        {
            List<CellData> Values = new List<CellData>();
            double val;
            string s = null;

            // Calculate Qty and Price values
            double[] QtyPrice = CalculateQuantityPrice(line);
            double Qty = QtyPrice[0];
            double unitPrice = QtyPrice[1];

            // Calculate CartonQty and Weight
            string[] CartonQtyWeight = CalculateCartonQtyWeights(line, Qty, rs);
            string cartonQty = CartonQtyWeight[0];
            string unitWeight = CartonQtyWeight[1];
            string totalWeight = CartonQtyWeight[2];

            // go through each merge field and get the data from the line based on the field name

            foreach (string fieldName in LineFields)
            {
                s = "";
                switch (fieldName)
                {
                    case "Line_Area":
                        if (line.WorkOrderLines.Count > 0)
                        {
                            // Only the first work order line's area is shown.
                            s = line.WorkOrderLines[0].Area;
                        }
                        break;

                    case "Line_Carton_Qty":
                        s = cartonQty;
                        break;

                    case "Line_Color_Name":
                        s = line.Color;
                        break;

                    case "Line_Style_Name":
                        s = line.Style;
                        break;

                    case "Line_Serial_Number":
                        s = line.SerialNo;
                        break;

                    case "Line_Group_Number":
                        int temp = line.LineGroup;
                        s = temp.ToString();
                        break;

                    case "Line_Group_Description":
                        // The query wraps this column in COALESCE with '', so GetString does not
                        // meet a database null.
                        s = rs.GetString(1).Trim();
                        break;

                    case "Line_Number":
                        s = line.Line_Num.ToString();
                        break;

                    case "Line_Original_Price":
                        // The original price is the displayed unit price minus the change, shown
                        // only when a change exists. For example, a price of 12 with a change of 2
                        // gives 10.
                        if (line.Change != 0.0)
                        {
                            s = FormatDouble(unitPrice - line.Change);
                        }
                        break;

                    case "Line_Price":
                        // Uses fixed two-decimal text rather than FormatDouble, unlike the other
                        // money fields.
                        s = unitPrice.ToString("F2");
                        break;

                    case "Line_Price_Modifier":
                        if (line.Change != 0.0)
                        {
                            s = FormatDouble(line.Change);
                        }
                        break;

                    // The percent is taken against the original price (price minus change). For a
                    // negative change the sign is flipped. For example, a price of 8 with a change
                    // of -2 gives 100*(-2/10)*-1 = 20, and a price of 12 with a change of 2 gives
                    // 100*2/10 = 20.
                    case "Line_Price_Modifier_Percent":
                        if (line.Change < 0.0)
                        {
                            val = 100.0 * (line.Change / (unitPrice - line.Change));
                            val *= -1.0;
                        }
                        else
                        {
                            val = 100.0 * (line.Change / (unitPrice - line.Change));
                        }
                        s = FormatDouble(val);
                        break;

                    case "Line_Product_Code":
                        s = line.Pr_Code;
                        break;

                    case "Line_Qty":
                        s = FormatDouble(Qty);
                        break;

                    case "Line_RollItem_Number":
                        s = line.Roll_Item_Num;
                        break;

                    case "Line_RunLotDye_Lot":
                        // Dye lot is shown only on orders, and only when inventory info is
                        // present.
                        if (!line.OwningOrder.IsQuote && line.LineInvInfo != null)
                        {
                            s = line.LineInvInfo.Dye_Lot;
                        }
                        break;

                    case "Line_Supplier":
                        s = line.Supplier;
                        break;

                    case "Line_Total":
                        val = line.Line_Tot;
                        // Tax-inclusive orders add GST to the line total. For example, a total of
                        // 100 with GST of 10 shows 110.
                        if (line.OwningOrder.TaxInclusive)
                        {
                            val += line.GST;
                        }
                        s = FormatDouble(val);
                        break;

                    case "Line_Total_Weight":
                        s = totalWeight;
                        break;

                    case "Line_Unit":
                        // Roll goods show the unit configured for roll goods; other products show
                        // the line's own unit.
                        if (ProdCode.IsRollGoods(line.Pr_Code))
                        {
                            s = DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.ToZenlavoString();
                        }
                        else
                        {
                            s = line.Units;
                        }
                        break;

                    case "Line_Unit_Weight":
                        s = unitWeight;
                        break;

                    case "Line_WxL":
                        s = this.GetWXLSize(line);
                        break;
                }
                Values.Add(new CellData(fieldName, s));
            }

            return Values;
        }

        /// <summary>
        /// Returns {quantity, unit price} after conversion to display units. When bill quantities
        /// are allowed and BillQty is positive, the price is rescaled per billed unit as Price *
        /// Qty / BillQty. For example, a price of 10 with Qty 6 and BillQty 4 gives 15.
        /// Tax-inclusive prices add GST spread over BillQty in that branch, or over Qty elsewhere.
        /// A Qty of 0 counts as 1 there to avoid dividing by zero, so GST of 12 over Qty 4 adds 3
        /// per unit.
        /// </summary>
        private double[] CalculateQuantityPrice(OrderLine oLine)
        {
            double Qty = 0, unitPrice = 0;
            if (DbLogon.SystemConfiguration.OrderEntry.AllowBillQuantity)
            {
                if (oLine.LineExtra.BillQty > 0)
                {
                    //Parse Price Per BillQty as it will be adjusted in the db code by UnitQuantityConversionHelper
                    double calculatedLinePrice = oLine.Price * (oLine.Qty / oLine.LineExtra.BillQty);
                    Qty = UnitQuantityConversionHelper.AdjustQuantityToDisplay(oLine.Pr_Code, oLine.BillQty);
                    if (oLine.OwningOrder.TaxInclusive)
                        unitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(oLine.Pr_Code, (calculatedLinePrice + oLine.GST / oLine.LineExtra.BillQty));
                    else
                        unitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(oLine.Pr_Code, calculatedLinePrice);
                }
                else
                {
                    Qty = UnitQuantityConversionHelper.AdjustQuantityToDisplay(oLine.Pr_Code, oLine.Qty);
                    if (oLine.OwningOrder.TaxInclusive)
                        unitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(oLine.Pr_Code, (oLine.Price + oLine.GST / (oLine.Qty != 0 ? oLine.Qty : 1)));
                    else
                        unitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(oLine.Pr_Code, oLine.Price);
                }
            }
            else
            {
                Qty = UnitQuantityConversionHelper.AdjustQuantityToDisplay(oLine.Pr_Code, oLine.Qty);
                if (oLine.OwningOrder.TaxInclusive)
                    unitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(oLine.Pr_Code, (oLine.Price + oLine.GST / (oLine.Qty != 0 ? oLine.Qty : 1)));
                else
                    unitPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(oLine.Pr_Code, oLine.Price);
            }

            return new double[] { Qty, unitPrice };
        }
        /// <summary>
        /// Returns {carton quantity, unit weight, total weight} as display strings, reading the
        /// sell conversion, ship weight and weight unit from columns 2 to 4 of the current row.
        /// </summary>
        private string[] CalculateCartonQtyWeights(OrderLine oLine, double Qty, SqlDataReader rs)
        {
            double SellConversion = rs.GetDouble(2);
            double ShipWeight = MathHelper.Round(rs.GetDouble(3), 2);
            string ShipWeightUom = rs.GetString(4).Trim();

            if (DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations && ProdCode.IsRollGoods(oLine.Pr_Code))
            {
                // For roll goods under square-foot calculations, the weight is divided by 9, the
                // number of square feet in a square yard.
                ShipWeight = ShipWeight / 9;
            }

            double totalWeight = ShipWeight * Qty;
            string unitWeight = "";
            // The unit weight stays blank when the weight is zero. Its unit suffix uses the
            // untrimmed column text.
            if (ShipWeight > 0)
            {
                unitWeight = this.FormatDouble(ShipWeight) + " " + rs.GetString(4);
            }
            // The carton quantity defaults to the quantity itself. A non-zero sell conversion
            // divides it, so a quantity of 30 with a conversion of 12 gives 2.5.
            string cartonQty = Qty.ToString("F2");
            if (SellConversion != 0.0)
                cartonQty = this.FormatDouble(MathHelper.Round(Qty / SellConversion, 2));

            string totalWeightUnits = "";
            // The total moves up to a larger unit only when it strictly exceeds the threshold. For
            // example, 40 OZ becomes 2.5 lb, exactly 16 OZ becomes "1.00 lb", and exactly 2000 LB
            // stays in lb. A unit with no case here, including an empty one, leaves the total
            // weight blank.
            switch (ShipWeightUom.ToUpper())
            {
                case "OZ":
                    if (totalWeight > 16.0)
                        totalWeightUnits = this.FormatDouble(totalWeight / 16.0) + " lb";
                    else if (totalWeight == 16.0)
                        totalWeightUnits = "1.00 lb";
                    else
                        totalWeightUnits = this.FormatDouble(totalWeight) + " " + ShipWeightUom;
                    break;
                case "LB":
                    if (totalWeight > 2000.0)
                        totalWeightUnits = this.FormatDouble(totalWeight / 2000.0) + " T";
                    else
                        totalWeightUnits = this.FormatDouble(totalWeight) + " " + ShipWeightUom;
                    break;
                case "T":
                    totalWeightUnits = this.FormatDouble(totalWeight) + " " + ShipWeightUom;
                    break;
                case "MG":
                    if (totalWeight > 1000.0)
                    {
                        totalWeightUnits = this.FormatDouble(totalWeight / 1000.0) + "  g";
                    }
                    else
                    {
                        totalWeightUnits = this.FormatDouble(totalWeight) + " " + ShipWeightUom;
                    }
                    break;
                case "G":
                    if (totalWeight > 1000.0)
                        totalWeightUnits = this.FormatDouble(totalWeight / 1000.0) + "  kg";
                    else
                        totalWeightUnits = this.FormatDouble(totalWeight) + " " + ShipWeightUom;
                    break;
                case "KG":
                    totalWeightUnits = this.FormatDouble(totalWeight) + " " + ShipWeightUom;
                    break;
                case "MT":
                    totalWeightUnits = this.FormatDouble(totalWeight) + " " + ShipWeightUom;
                    break;
            }

            return new string[] { cartonQty, unitWeight, totalWeightUnits };
        }
        /// <summary>
        /// Roll goods show roll width X roll length. Other products with both dimensions zero, or
        /// lines without product info, show "------". With as-entered display, both dimensions show
        /// as "WxL" text, or a single non-zero dimension shows alone. Otherwise both dimensions are
        /// converted to feet and inches and shown as F'I"XF'I".
        /// </summary>
        private string GetWXLSize(OrderLine oLine)
        {
            string result = "";

            if (oLine.LineProductInfo != null)
            {
                if (ProdCode.IsRollGoods(oLine.Pr_Code))
                    result = oLine.LineProductInfo.RollWidth.ToString() + "X" + oLine.RollLength.ToString();
                else
                {
                    double width = Utilities.ConvertType(oLine.LineProductInfo.ItemWidth, 0d);
                    double length = Utilities.ConvertType(oLine.LineProductInfo.ItemLength, 0d);
                    if (width == 0 && length == 0)
                        result = "------";
                    else if (DbLogon.SystemConfiguration.ProductSettings.GetProdSize() == Zenlavo.Model.Flags.ItemProductSizeDisplay.AsEntered)
                    {
                        if (width != 0 && length != 0)
                            result = width.ToString() + "X" + length.ToString();
                        else if (width == 0 && length == 0)
                            result = "";
                        else if (width != 0 && length == 0)
                            result = FormatDouble(width);
                        else if (width == 0 && length != 0)
                            result = FormatDouble(length);
                    }
                    else
                    {
                        Tuple<double, double> w = UnitQuantityConversionHelper.DecimalFeetToFeetInches(width);
                        Tuple<double, double> l = UnitQuantityConversionHelper.DecimalFeetToFeetInches(length);

                        result = w.Item1.ToString() + "'" + w.Item2.ToString() + "\"X" + l.Item1.ToString() + "'" + l.Item2.ToString() + "\"";
                    }
                }
            }
            else
                result = "------";

            return result;
        }

    }
}
