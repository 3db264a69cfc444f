/*
 * Fills a Word template with one estimate's data and saves the result as a new document. Merge
 * loads the estimate header by sequence number, runs the order totaler over it and decides whether
 * prices should be shown with GST included. It then loads the template, replaces header merge
 * fields from the dictionary HandleHeader builds, and fills the first table with one row per
 * selected line, built by GetLineValues and GetWXLSize. The GstIncluded flag is set in Merge and
 * read later by HandleHeader and GetLineValues, so it must be settled before either runs.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace Zenlavo.MailMerge
{
    public class EstimateMailMerge : AbstractMailMerge
    {
        /// <summary>
        /// Starts with GST-inclusive display off; only Merge turns it on.
        /// </summary>
        public EstimateMailMerge()
        {
            GstIncluded = false;
        }

        /// <summary>
        /// Chooses between plain totals and totals with included GST added, both for header totals
        /// and for each line's price and total.
        /// </summary>
        private bool GstIncluded { get; set; }

        /// <summary>
        /// Returns true only when the template exists, the header record is found and the output is
        /// saved. A missing template or a missing record returns false without throwing, and any
        /// exception on the way is also turned into false, so callers see no error detail.
        /// </summary>
        public bool Merge(string templateDocx, string outputFile, bool upperLowerCase, int seqnum, List<int> linesToPrint = null)
        {
            bool ok = false;
            try
            {
                if (File.Exists(templateDocx))
                {
                    // No record for seqnum means nothing is loaded and no output file is written.
                    var dbData = JeHdrWin.Get(seqnum);
                    if (dbData != null)
                    {
                        var estimate = new BidProEstimate(dbData, true, true);
                        // The totaler object is not kept, and it runs before any total on the
                        // estimate is read below.
                        new Utility.OrderTotaler(estimate, true);
                        // The tax method is worked out from the project's city, state and zip, not
                        // from the store's location.
                        var method = Model.Flags.TaxMethodHelper.GetTaxMethod(estimate.ProjectCity, estimate.ProjectState, estimate.ProjectZip);
                        // GST-inclusive display needs all three conditions together: the setting
                        // is on, the country is Australia or New Zealand, and the project's tax
                        // method is SalesTax.
                        if (DbLogon.SystemConfiguration.BidProSettings.ISBidProGSTIncluded)
                        {
                            if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Model.Flags.Country.Australia || DbLogon.SystemConfiguration.CommonSettings.CountryCode == Model.Flags.Country.NewZealand)
                                if (method == TaxMethod.SalesTax)
                                {
                                    GstIncluded = true;
                                }
                        }

                        // The template is loaded before the table fields are read, and the header
                        // merge and pruning run before lines are added to the table.
                        TemplateDocument = SautinSoft.Document.DocumentCore.Load(templateDocx);
                        GetTableFields();

                        // UpperLowerCase comes from the caller. The other flags, such as
                        // PrintLines and the sort choices, come from the loaded template.
                        var flags = new MergeFlags(TemplateDocument) { UpperLowerCase = upperLowerCase };

                        var replaceItems = HandleHeader(estimate, flags);

                        MergeWorker(replaceItems);
                        PruneRemoveEntries();

                        HandleLines(estimate, linesToPrint, flags);
                        TemplateDocument.Save(outputFile);
                        ok = true;
                    }
                }

            }
            catch (Exception)
            {
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Builds merge-field-name to value pairs, with store fields added first. Because
        /// Dictionary.Add throws on a repeated key, a field name used twice makes Merge return
        /// false.
        /// </summary>
        private Dictionary<string, object> HandleHeader(BidProEstimate estimate, MergeFlags flags)
        {
            Dictionary<string, object> replaceItems = new Dictionary<string, object>();
            PopulateStoreData(estimate.Store, true, replaceItems, flags.UpperLowerCase);
            replaceItems.Add("CA_Carpet_Assessment", FormatDouble(estimate.CARecycleFee));
            replaceItems.Add("Ad_Source", AdSource.GetName(estimate.AdSource));
            replaceItems.Add("Contract_Type", ContractType.GetName(estimate.ContractType));
            replaceItems.Add("Custom_Note", estimate.CustomNote.Text);
            replaceItems.Add("Customer_Addr1", CheckRemove(UpperLowerName(estimate.CustomerAddress1, flags.UpperLowerCase)));
            replaceItems.Add("Customer_Addr2", CheckRemove(UpperLowerName(estimate.CustomerAddress2, flags.UpperLowerCase)));
            replaceItems.Add("Customer_City", UpperLowerName(estimate.CustomerCity, flags.UpperLowerCase));
            replaceItems.Add("Customer_Email", estimate.CustomerEmailAddress);
            // A customer sequence number of 0 is shown as an empty field rather than "0".
            replaceItems.Add("Customer_ID_Number", estimate.CustomerSeqNum != 0 ? estimate.CustomerSeqNum.ToString() : "");
            replaceItems.Add("Customer_Name", CheckRemove(UpperLowerName(estimate.CustomerName, flags.UpperLowerCase)));
            replaceItems.Add("Customer_State", estimate.CustomerState);
            replaceItems.Add("Customer_Zip", estimate.CustomerZip);
            replaceItems.Add("End_Date", FormatDate(estimate.EndDate));
            replaceItems.Add("Estimate_Date", FormatDate(estimate.EstimateDate));
            replaceItems.Add("Estimate_Header_User_Field_1", estimate.UserLabel1);
            replaceItems.Add("Estimate_Header_User_Field_2", estimate.UserLabel2);
            replaceItems.Add("Estimate_Number", estimate.EstimateNumber);
            replaceItems.Add("Estimate_Total", FormatDouble(estimate.Total));
            replaceItems.Add("Job_Name", estimate.JobSuper);
            replaceItems.Add("Job_Number", estimate.JobNumber);
            replaceItems.Add("Job_Phone", estimate.SuperPhone);
            // Service_Total and Material_Total come from two sources. With GST included they are
            // summed from the detail rows in the database, otherwise they are read from the
            // estimate.
            double service_total = 0;
            if (GstIncluded)
            {
                // One command is used for both queries. The three parameters stay attached and
                // only CommandText changes between the two calls.
                using (var cmd = DbLogon.SqlCommand)
                {
                    SqlHelper.AddWithValue(cmd, "@P1", estimate.EstimateNumber);
                    SqlHelper.AddWithValue(cmd, "@P2", estimate.SubNumber);
                    SqlHelper.AddWithValue(cmd, "@P3", "S");
                    // Sums total plus included GST over detail rows whose inventory type is "S".
                    // For example, rows totalling 100 with 10 GST give a Service_Total of 110.
                    cmd.CommandText = "Select Sum(OTotal)+Sum(OGSTIncl) From JeDtlWin With (NoLock) Where EstNum = @P1 And SubNum = @P2 And dbo.InvType(Pr_Code) = @P3";
                    service_total = SqlHelper.ExecuteScalar<double>(cmd, 0);
                    // Same sum over every row whose type is not "S". For example, other rows
                    // totalling 200 plus 20 GST give a Material_Total of 220, and 0 is passed as
                    // the fallback result.
                    cmd.CommandText = "Select Sum(OTotal)+Sum(OGSTIncl) From JeDtlWin With (NoLock) Where EstNum = @P1 And SubNum = @P2 And dbo.InvType(Pr_Code) <> @P3";
                    replaceItems.Add("Material_Total", FormatDouble(SqlHelper.ExecuteScalar<double>(cmd, 0)));
                }
            }
            else
            {
                service_total = estimate.InstallerService;
                replaceItems.Add("Material_Total", FormatDouble(estimate.Material));
            }
            replaceItems.Add("Measure_Date", FormatDate(estimate.MeasureDate));
            replaceItems.Add("Misc_Charges", FormatDouble(estimate.MiscellaneousCharge));
            replaceItems.Add("Misc_Tax", FormatDouble(estimate.MiscellaneousTax));
            replaceItems.Add("Model", estimate.Model);
            replaceItems.Add("Order_Type", OrderType.GetName(estimate.OrderType));
            replaceItems.Add("PO_Number", estimate.PONumber);
            replaceItems.Add("Project_Name", CheckRemove(UpperLowerName(estimate.ProjectName, flags.UpperLowerCase)));
            replaceItems.Add("Project_Addr1", CheckRemove(UpperLowerName(estimate.ProjectAddress1, flags.UpperLowerCase)));
            replaceItems.Add("Project_Addr2", CheckRemove(UpperLowerName(estimate.ProjectAddress2, flags.UpperLowerCase)));
            replaceItems.Add("Project_City", UpperLowerName(estimate.ProjectCity, flags.UpperLowerCase));
            replaceItems.Add("Project_State", estimate.ProjectState);
            replaceItems.Add("Project_Zip", estimate.ProjectZip);
            replaceItems.Add("Sales_Tax", FormatDouble(estimate.SalesTax));
            replaceItems.Add("Salesperson_1", UpperLowerName(estimate.SalesPerson1, flags.UpperLowerCase));
            replaceItems.Add("Salesperson_2", UpperLowerName(estimate.SalesPerson2, flags.UpperLowerCase));
            replaceItems.Add("Service_Offering", ServiceType.GetName(estimate.ServiceType));
            replaceItems.Add("Service_Total", FormatDouble(service_total));
            replaceItems.Add("Standard_Note", estimate.StandardNote.Text);
            replaceItems.Add("Start_Date", FormatDate(estimate.StartDate));
            replaceItems.Add("Sub_Number", estimate.SubNumber.ToString());
            replaceItems.Add("Telephone_1", estimate.Telephone);
            replaceItems.Add("Telephone_2", estimate.CustomerTelephone2);
            return replaceItems;
        }

        /// <summary>
        /// Adds the line rows to the template's first table, or deletes that table when no row gets
        /// added. That happens when line printing is off, there are no lines, the table does not
        /// have exactly two rows, or no selected line yields a row.
        /// </summary>
        private void HandleLines(BidProEstimate estimate, List<int> linesToPrint, MergeFlags mergeFlags)
        {
            bool remove = true;
            if (mergeFlags.PrintLines && estimate.Lines.Count > 0)
            {
                var table = GetFirstTable();
                if (table != null && table.Rows.Count == 2)
                {
                    // The first of the two rows is removed before any rows are appended.
                    DeleteFirstRow(table);

                    var lineNumbers = new List<int>();
                    // A null list means every line on the estimate. An empty list selects nothing,
                    // so no query runs and the table is deleted.
                    if (linesToPrint != null)
                    {
                        lineNumbers.AddRange(linesToPrint);
                    }
                    else
                    {
                        foreach (BidProLine line in estimate.Lines)
                        {
                            lineNumbers.Add(line.LineNumber);
                        }
                    }

                    if (lineNumbers.Count > 0)
                    {
                        using (var cmd = DbLogon.SqlCommand)
                        {
                            // The line numbers are ints joined into the IN list, so [3,5,7]
                            // becomes "IN (3,5,7)". COALESCE turns a missing price list match into
                            // empty strings, so the GetString calls later do not meet DBNull.
                            cmd.CommandText = $"SELECT D.[LineNum],COALESCE(P.[Manufacturer],''),COALESCE(P.[ItemLength],''),COALESCE(P.[ItemWidth],'') F" +
                                $"ROM [dbo].[JeDtlWin] D WITH(NOLOCK) LEFT OUTER JOIN [dbo].[PriceList] P ON D.[HeaSeqNum]=P.[SeqNum]" +
                                $" WHERE D.[EstNum]=@EstNum AND D.[SubNum]=@SubNum AND D.[LineNum] IN (" + string.Join(",", lineNumbers) + ") ";
                            SqlHelper.AddWithValue(cmd, "@EstNum", estimate.EstimateNumber);
                            SqlHelper.AddWithValue(cmd, "@SubNum", estimate.SubNumber);
                            // The zero-total filter must be appended before any ORDER BY clause so
                            // that it stays part of the WHERE clause.
                            if (mergeFlags.ExcludeZeroTotalLines)
                            {
                                cmd.CommandText += " AND D.[OTotal]<>0 ";
                            }
                            // Only the first sort flag that is set applies, checked in this order.
                            // With none set, rows are ordered by line number.
                            if (mergeFlags.SortByLineNumber)
                            {
                                cmd.CommandText += " ORDER BY D.[LineNum] ASC ";
                            }
                            else if (mergeFlags.SortByArea)
                            {
                                cmd.CommandText += " ORDER BY D.[Area] ASC ";
                            }
                            else if (mergeFlags.SortByPC)
                            {
                                cmd.CommandText += " ORDER BY D.[Pr_Code] ASC ";
                            }
                            else if (mergeFlags.SortByStyle)
                            {
                                cmd.CommandText += " ORDER BY D.[Style] ASC ";
                            }
                            else if (mergeFlags.SortByStyleNumber)
                            {
                                cmd.CommandText += " ORDER BY D.[Item_Num] ASC ";
                            }
                            else
                            {
                                cmd.CommandText += " ORDER BY D.[LineNum] ASC ";
                            }
                            // Column 0 is the line number. Columns 1 to 3 are manufacturer, item
                            // length and item width, which GetLineValues and GetWXLSize read by
                            // position.
                            using (SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    // Rows whose line number has no matching line on the estimate
                                    // are skipped.
                                    var line = estimate.GetLine(rs.GetInt32(0));
                                    if (line != null)
                                    {
                                        var cellValues = GetLineValues(line, estimate.Store, rs, mergeFlags.UpperLowerCase);
                                        if (cellValues != null)
                                        {
                                            AddRow(table, cellValues);

                                            // When notes are printed, each attachment gets its own
                                            // row directly after its line's row, followed by a
                                            // custom note row if that note is non-empty.
                                            if (mergeFlags.PrintLineNotes)
                                            {
                                                foreach (Attachment attachment in line.Attachments)
                                                {
                                                    AddAttachmentRow(table, attachment);
                                                }
                                            }

                                            if (mergeFlags.PrintLineNotes && line.CustomNote.Text.Length > 0)
                                            {
                                                AddNoteRow(table, line.CustomNote.Text);
                                            }

                                            // The table is kept once at least one line row has
                                            // been added.
                                            remove = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (remove)
            {
                DeleteFirstTable();
            }
        }


        /// <summary>
        /// Produces one CellData per entry in LineFields, in that order. A field name not matched
        /// below still gets a cell with an empty string.
        /// </summary>
        private List<CellData> GetLineValues(BidProLine line, int store, SqlDataReader rs, bool upperLowerCase)
        {
            List<CellData> cellData = new List<CellData>();
            string cellValue = null;
            foreach (string sfield in LineFields)
            {
                cellValue = "";
                switch (sfield)
                {
                    case "Line_Area":
                        cellValue = UpperLowerName(line.Area, upperLowerCase);
                        break;
                    // Roll goods show the configured roll-good unit instead of the line's own unit
                    // text.
                    case "Line_Unit":
                        if (ProdCode.IsRollGoods(line.Pr_Code))
                            cellValue = DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.ToZenlavoString();
                        else
                            cellValue = line.Units;
                        break;
                    case "Line_Color_Name":
                        cellValue = UpperLowerName(line.Color, upperLowerCase);
                        break;
                    case "Line_Style_Name":
                        cellValue = UpperLowerName(line.Style, upperLowerCase);
                        break;
                    case "Line_Manufacturer":
                        // The manufacturer comes from the price list column of the current reader
                        // row, not from the line.
                        cellValue = UpperLowerName(rs.GetString(1), upperLowerCase);
                        break;
                    case "Line_Product_Code":
                        cellValue = line.ProductCode;
                        break;
                    case "Line_Style_Number":
                        cellValue = line.ItemNumber;
                        break;
                    case "Line_Number":
                        cellValue = line.LineNumber.ToString();
                        break;
                    // Billing-quantity lines show total divided by display bill quantity, rounded
                    // to 2 places; for example, 250 / 100 gives 2.50. Otherwise the hide-prices
                    // setting and negative prices both give 0.
                    case "Line_Price":
                        if (line.UseBillQty)
                        {
                            cellValue = FormatDouble(MathHelper.Round(line.ActualTotal / UnitQuantityConversionHelper.AdjustQuantityToDisplay(line.Pr_Code, line.AllowedBillQuantity), 2));
                        }
                        else
                        {
                            if (DbLogon.SystemConfiguration.BidProSettings.HidePrices)
                            {
                                cellValue = FormatDouble(0);
                            }
                            else
                            {
                                if (line.ActualPrice < 0)
                                {
                                    cellValue = FormatDouble(0);
                                }
                                else
                                {
                                    bool prodIsSvc = ProdCode.IsService(line.Pr_Code);
                                    TaxBase taxBase = Model.Flags.TaxBase.UnDefined;
                                    TaxMethod taxMethod = TaxMethod.SalesTax;
                                    // With no store record, the tax base stays UnDefined and the
                                    // method stays SalesTax, so services never take the
                                    // tax-inclusive path here.
                                    Store storeObj = Store.GetByStoreNumber(store);
                                    if (storeObj != null)
                                    {
                                        taxBase = TaxBaseHelper.GetTaxBase(storeObj.SalesTaxBase);
                                        taxMethod = TaxMethodHelper.GetTaxMethodFlag(storeObj.TaxMethod);
                                    }
                                    // The tax-inclusive price applies to non-service lines when
                                    // GST is included and the store uses SalesTax. It also applies
                                    // to service lines whose store tax base includes labor.
                                    if ((GstIncluded && taxMethod == TaxMethod.SalesTax && !prodIsSvc) || (prodIsSvc && (taxBase == Model.Flags.TaxBase.MaterialLabor || taxBase == Model.Flags.TaxBase.MaterialLaborMiscCharges)))
                                    {
                                        // A zero display quantity cannot be divided by, so the
                                        // unit price is grossed up by the store's rate instead.
                                        // For example, 10 at a rate of 0.1 gives 11 before display
                                        // conversion.
                                        if (UnitQuantityConversionHelper.AdjustQuantityToDisplay(line.Pr_Code, line.ActualQuantity) == 0 && storeObj != null)
                                        {
                                            var price = UnitQuantityConversionHelper.AdjustPriceToDisplay(line.Pr_Code, line.ActualPrice * (1 + storeObj.SalesTaxPerc));
                                            cellValue = FormatDouble(price);
                                        }
                                        else
                                        {
                                            // Otherwise the line's total plus its included GST,
                                            // divided by the display quantity, is shown, rounded
                                            // to 2 places, e.g. (100 + 10) / 2 gives 55.00.
                                            var displayQty = UnitQuantityConversionHelper.AdjustQuantityToDisplay(line.Pr_Code, line.ActualQuantity);
                                            // A zero display quantity only reaches this branch
                                            // when there is no store record, and then the sum is
                                            // divided by 1.
                                            cellValue = FormatDouble(MathHelper.Round((line.ActualTotal + line.ActualGSTIncluded) / (displayQty != 0 ? displayQty : 1), 2));
                                        }
                                    }
                                    else
                                    {
                                        // Outside the tax-inclusive cases, the stored unit price
                                        // is shown after conversion to display units.
                                        cellValue = FormatDouble(UnitQuantityConversionHelper.AdjustPriceToDisplay(line.Pr_Code, line.ActualPrice));
                                    }
                                }
                            }
                        }
                        break;
                    case "Line_Qty":
                        // Uses the same quantity choice as Line_Price, so price times quantity
                        // lines up with the billed figures.
                        if (line.UseBillQty)
                        {
                            cellValue = FormatDouble(UnitQuantityConversionHelper.AdjustQuantityToDisplay(line.Pr_Code, line.AllowedBillQuantity));
                        }
                        else
                        {
                            cellValue = FormatDouble(UnitQuantityConversionHelper.AdjustQuantityToDisplay(line.Pr_Code, line.ActualQuantity));
                        }
                        break;
                    case "Line_Total":
                        // With GST included, the line's included GST is added, so a total of 100
                        // with 10 GST shows 110.
                        if (GstIncluded)
                        {
                            cellValue = FormatDouble(line.ActualTotal + line.ActualGSTIncluded);
                        }
                        else
                        {
                            cellValue = FormatDouble(line.ActualTotal);
                        }
                        break;
                    case "Line_WxL":
                        // Reader columns 2 and 3 are the price list length and width as strings,
                        // passed in that order.
                        cellValue = GetWXLSize(line, rs.GetString(2), rs.GetString(3));
                        break;
                }

                cellData.Add(new CellData(sfield, cellValue));
            }
            return cellData;
        }

        /// <summary>
        /// Builds width-by-length text in feet and inches. Price list sizes are used unless the
        /// line is roll goods, whose own width and actual or billed length replace them.
        /// </summary>
        private string GetWXLSize(BidProLine line, string strLength, string strWidth)
        {
            string cellValue = "";
            // Text that does not convert becomes 0, so an empty price list size counts as no size.
            double length = Utilities.ConvertType<double>(strLength, 0);
            double width = Utilities.ConvertType<double>(strWidth, 0);
            if (ProdCode.IsRollGoods(line.Pr_Code))
            {
                if (!line.UseBillQty)
                {
                    length = line.ActualLength;
                    width = line.ActualWidth;
                }
                else
                {
                    length = line.ActualBillLength;
                    width = line.ActualWidth;
                }
            }
            // Only when both dimensions are 0 is the cell left blank; a single zero dimension
            // still prints as 0'0".
            if (length == 0 && width == 0)
            {
                cellValue = "";
            }
            else
            {
                var width_in = UnitQuantityConversionHelper.DecimalFeetToFeetInches(width);
                var length_in = UnitQuantityConversionHelper.DecimalFeetToFeetInches(length);
                // Width comes first. If the helper gives (12, 6) for width and (10, 0) for length,
                // the text is 12'6"X10'0".
                cellValue = width_in.Item1.ToString() + "'" + width_in.Item2.ToString() + "\"" + "X" + length_in.Item1.ToString() + "'" + length_in.Item2.ToString() + "\"";
            }
            return cellValue;
        }
    }
}
