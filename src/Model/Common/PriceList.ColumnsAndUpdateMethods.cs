/*
 * Holds the PriceList table's column-name constants, its size values and the base SELECT used to
 * read rows. It also has two static bulk updates that run raw SQL against dbo.PriceList.
 * UpdateTransDate stamps TransDate through a command the caller supplies. UpdateMeasureProduct
 * opens its own command and transaction and remaps MeasureProduct codes in two statements. Both
 * can be limited to a list of SeqNum values, and an empty list drops that filter. Exceptions from
 * either method are caught and recorded in the returned OperationResponseList instead of
 * propagating, so callers must inspect the result to learn whether the update failed.
 */
#region Using directives

using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

#endregion Using directives

namespace Zenlavo.Model.Common
{
    public partial class PriceList : AbstractModel, ICommentRecSeqnumProvider, Attachments.IAttachmentParameterProvider
    {
        /// <summary>
        /// Logger named after the class's full name, held in a static field and so shared by every
        /// instance.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PriceList).FullName);

        #region Data Layer


        /// <summary>
        /// Sets TransDate to the current date on PriceList rows, optionally limited to the given
        /// SeqNum values. The method neither opens, begins nor commits anything, so the caller owns
        /// the command's connection and any transaction around it. Exceptions are caught and
        /// recorded, not thrown, so the caller must check the returned list.
        /// </summary>
        public static OperationResponseList UpdateTransDate(SqlCommand command, List<int> seqnums)
        {
            // The response list is built for an Update on TABLE; this method adds to it only when
            // a step inside the try throws.
            OperationResponseList result = new OperationResponseList(ModelOperation.Update, false, TABLE);

            // Stays empty when no SeqNum values are passed, which leaves the subquery as the only
            // condition in the WHERE clause.
            string tablesAndSeqnums = "";

            if (seqnums.Count > 0)
            {
                // With items, for example seqnums {5, 9}, the text reads "where Seqnum in @seqnums
                // and SeqNum in (...)" and only rows 5 and 9 can change. The trailing "and" is
                // needed because the subquery condition always follows.
                tablesAndSeqnums = " Seqnum in @seqnums and ";
            }


            // Parameter setup, text building and execution all sit inside the try, so a failure at
            // any of these steps lands in the result rather than reaching the caller.
            try
            {
                // The command comes from the caller and may still carry parameters from an earlier
                // statement; clearing them first keeps stale names and values out of this update.
                command.Parameters.Clear();
                // The subquery left-joins PriceList to ProdAdd, RollAdd and PriceEC and has no
                // WHERE of its own. A left join keeps every PriceList row, so the subquery returns
                // every SeqNum in the table. With an empty seqnums list, every row gets the new
                // date. The subquery reads WITH(NOLOCK), so it can see rows that other
                // transactions have not yet committed.
                command.CommandText = " Update [dbo].[PriceList] set " +
                                    "[TransDate]= @date " +
                                    " where "
                                    + tablesAndSeqnums +
                                    " SeqNum in " +
                                    "   (" +
                                    "  Select Pricelist.SeqNum" +
                                    "  FROM " +
                                    "  dbo.PriceList with(noLock) " +
                                    " Left Outer Join " +
                                    "  dbo.ProdAdd with(noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
                                    " Left Outer Join " +
                                    "  dbo.RollAdd with(noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
                                    " LEFT OUTER JOIN " +
                                    "  dbo.PriceEC with(noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
                                    "  )";

                // @date is always bound, because the SET clause uses it whatever the list holds.
                SqlHelper.AddWithValue(command, "@date", Zenlavo.Model.Types.Date.Now);

                // Uses the same test that built tablesAndSeqnums, so the @seqnums placeholder and
                // its binding appear together or not at all.
                if (seqnums.Count > 0)
                {
                    SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
                }

                // Runs on whatever connection and transaction the caller attached to the command;
                // nothing here commits, so the change is only final once the caller commits it, if
                // a transaction is in use.
                SqlHelper.ExecuteNonQuery(command);
            }
            catch (Exception e)
            {
                // The exception is recorded under this method's name and swallowed, so a failed
                // update returns normally and is visible only through the result.
                result.AddResult("UpdateTransDate", e);
            }

            // Returned in both outcomes; on success this method adds nothing to it.
            return result;
        }

        /// <summary>
        /// Remaps MeasureProduct on PriceList rows that have a ProdAdd row with Status 0: codes 1
        /// and 3 become 4, and code 2 becomes 0. Both statements run in one transaction on a
        /// command this method creates and disposes. Either both changes apply, or on any exception
        /// both are rolled back and the error is recorded in the returned list.
        /// </summary>
        public static OperationResponseList UpdateMeasureProduct(List<int> seqnums)
        {
            // Built the same way as in UpdateTransDate; entries are added only from the catch
            // block below.
            OperationResponseList result = new OperationResponseList(ModelOperation.Update, false, TABLE);
            // Stays empty for an empty seqnums list, in which case both updates cover every
            // qualifying row in the table.
            string tablesAndSeqnums = "";

            if (seqnums.Count > 0)
            {
                // Starts with "and" because it is appended right after the MeasureProduct
                // condition. With seqnums {7}, the first statement reads "Pricelist.MeasureProduct
                // in (1,3) and Seqnum in @seqnums and Pricelist.Seqnum in (...)".
                tablesAndSeqnums = " and Seqnum in @seqnums ";
            }

            // The using block disposes the command after the commit or the rollback, on both
            // paths.
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // The transaction starts inside the try, so a failure while beginning it also goes
                // to the rollback and the result.
                try
                {
                    // Both statements below share this transaction, so a failure in the second
                    // also undoes the first.
                    DbLogon.BeginTransation(command);
                    // The WHERE inside the subquery tests ProdAdd.[Status] = 0. A PriceList row
                    // with no ProdAdd row gets NULL there and fails, so the ProdAdd left join
                    // behaves like an inner join. A row with several ProdAdd rows qualifies if any
                    // one of them has Status 0. Example: MeasureProduct 3 with a Status 0 ProdAdd
                    // row becomes 4, while MeasureProduct 1 with no ProdAdd row stays 1.
                    command.CommandText = " Update Pricelist " +
                                        " Set MeasureProduct = 4 " +
                                        " Where " +
                                        "  Pricelist.MeasureProduct in (1,3) " +
                                        tablesAndSeqnums +
                                        " and Pricelist.Seqnum in " +
                                        "  (" +
                                        "  Select Pricelist.SeqNum" +
                                        "  FROM " +
                                        "  dbo.PriceList with (noLock) " +
                                        " Left Outer Join " +
                                        "  dbo.ProdAdd with (noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
                                        " Left Outer Join " +
                                        "  dbo.RollAdd with (noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
                                        " LEFT OUTER JOIN " +
                                        "  dbo.PriceEC with (noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
                                        " WHERE " +
                                        " (PriceList.MeasureProduct in (1,2,3) ) " +
                                        " AND " +
                                        " (ProdAdd.[Status] = 0) " +
                                        " ) ";

                    // Bound after the text is set and only when the text holds @seqnums, mirroring
                    // the check that built tablesAndSeqnums.
                    if (seqnums.Count > 0)
                    {
                        SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
                    }

                    // First statement of the transaction; its changes stay uncommitted until the
                    // Commit call below.
                    SqlHelper.ExecuteNonQuery(command);

                    // Second statement: code 2 becomes 0 under the same ProdAdd Status 0 test and
                    // the same optional SeqNum filter. Its source and target codes do not overlap
                    // with the first statement's. A row just changed from 3 to 4 fails
                    // MeasureProduct = 2, and the 0 written here is not in (1,3), so neither
                    // statement's output feeds the other.
                    command.CommandText = " Update Pricelist " +
                                        " Set MeasureProduct = 0 " +
                                        " Where " +
                                        "  Pricelist.MeasureProduct = 2 " +
                                        tablesAndSeqnums +
                                        " and " +
                                        "  Pricelist.Seqnum in " +
                                        " ( " +
                                        " Select Pricelist.SeqNum" +
                                        "  FROM " +
                                        "  dbo.PriceList with (noLock) " +
                                        " Left Outer Join " +
                                        "  dbo.ProdAdd with (noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
                                        " Left Outer Join " +
                                        "  dbo.RollAdd with (noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
                                        " LEFT OUTER JOIN " +
                                        "  dbo.PriceEC with (noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
                                        " WHERE " +
                                        " ( PriceList.MeasureProduct in (1,2,3) ) " +
                                        " AND " +
                                        " (ProdAdd.[Status] = 0) " +
                                        " ) ";

                    // Drops the parameters added for the first statement so the second one runs
                    // only with the binding added just below.
                    command.Parameters.Clear();

                    // Same test as the one that built tablesAndSeqnums, so the reused fragment in
                    // the new text and its binding still agree.
                    if (seqnums.Count > 0)
                    {
                        SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
                    }

                    // Executes inside the same transaction as the first update.
                    SqlHelper.ExecuteNonQuery(command);
                    // Reached only when both statements succeed; this is the only point where the
                    // changes become permanent.
                    DbLogon.Commit(command);
                }
                catch (Exception e)
                {
                    // Undoes whichever of the two statements already ran, so the table is left as
                    // it was before the call.
                    DbLogon.RollBack(command);
                    // The exception is recorded under this method's name and not rethrown, so
                    // callers learn of the failure only from the returned list.
                    result.AddResult("UpdateMeasureProduct", e);
                }
            }

            // Returned after the using block has disposed the command, whether the transaction was
            // committed or rolled back.
            return result;
        }

        /// <summary>
        /// Table name used when building the OperationResponseList in both update methods above.
        /// </summary>
        public static readonly string TABLE = "PriceList";
        /// <summary>
        /// Column names of dbo.PriceList, one constant per column, in the same order as the SELECT
        /// list in BASE_QUERY. Each value is the exact column text, including forms such as
        /// FreeText_, Pr_Code and CountryofOrigin. Renaming a column means changing both its
        /// constant and the matching entry in BASE_QUERY.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_Supplier_Style = "Supplier_Style";
        public static readonly string CN_Private_Style = "Private_Style";
        public static readonly string CN_FiberManf = "FiberManf";
        public static readonly string CN_Roll_Price = "Roll_Price";
        public static readonly string CN_Cut_Price = "Cut_Price";
        public static readonly string CN_Contract_Labor = "Contract_Labor";
        public static readonly string CN_Retail_Labor = "Retail_Labor";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_StyleType = "StyleType";
        public static readonly string CN_SampleType = "SampleType";
        public static readonly string CN_FiberType = "FiberType";
        public static readonly string CN_AdhesiveType = "AdhesiveType";
        public static readonly string CN_SeamSealer = "SeamSealer";
        public static readonly string CN_Load = "Load";
        public static readonly string CN_FreeNumeric = "FreeNumeric";
        public static readonly string CN_FreeText_ = "FreeText_";
        public static readonly string CN_Quality = "Quality";
        public static readonly string CN_Warranty = "Warranty";
        public static readonly string CN_Freight_Factor = "Freight_Factor";
        public static readonly string CN_Round = "Round";
        public static readonly string CN_Formula1 = "Formula1";
        public static readonly string CN_Formula2 = "Formula2";
        public static readonly string CN_Formula3 = "Formula3";
        public static readonly string CN_Formula4 = "Formula4";
        public static readonly string CN_Formula5 = "Formula5";
        public static readonly string CN_Formula6 = "Formula6";
        public static readonly string CN_Price1 = "Price1";
        public static readonly string CN_Price2 = "Price2";
        public static readonly string CN_Price3 = "Price3";
        public static readonly string CN_Price4 = "Price4";
        public static readonly string CN_Price5 = "Price5";
        public static readonly string CN_Price6 = "Price6";
        public static readonly string CN_Commission1 = "Commission1";
        public static readonly string CN_Commission2 = "Commission2";
        public static readonly string CN_Commission3 = "Commission3";
        public static readonly string CN_Commission4 = "Commission4";
        public static readonly string CN_Commission5 = "Commission5";
        public static readonly string CN_Commission6 = "Commission6";
        public static readonly string CN_PadCost = "PadCost";
        public static readonly string CN_SpecialRoll = "SpecialRoll";
        public static readonly string CN_SpecialCut = "SpecialCut";
        public static readonly string CN_PurRebate = "PurRebate";
        public static readonly string CN_AdvRebate = "AdvRebate";
        public static readonly string CN_YarnType = "YarnType";
        public static readonly string CN_StyleNum = "StyleNum";
        public static readonly string CN_Manufacturer = "Manufacturer";
        public static readonly string CN_PrivLabelCo = "PrivLabelCo";
        public static readonly string CN_Units = "Units";
        /// <summary>
        /// Column written by UpdateTransDate with the current date.
        /// </summary>
        public static readonly string CN_TransDate = "TransDate";
        public static readonly string CN_SerialNo = "SerialNo";
        public static readonly string CN_PrivStyleNum = "PrivStyleNum";
        public static readonly string CN_ProdType = "ProdType";
        public static readonly string CN_ItemLength = "ItemLength";
        public static readonly string CN_ItemWidth = "ItemWidth";
        public static readonly string CN_BAProd = "BAProd";
        public static readonly string CN_ProdSpec1 = "ProdSpec1";
        public static readonly string CN_ProdSpec2 = "ProdSpec2";
        public static readonly string CN_ProdSpec3 = "ProdSpec3";
        public static readonly string CN_RoundDollarsLow = "RoundDollarsLow";
        public static readonly string CN_FreeSpace = "FreeSpace";
        public static readonly string CN_FHANum = "FHANum";
        public static readonly string CN_MSRP = "MSRP";
        public static readonly string CN_EquipmentRental = "EquipmentRental";
        public static readonly string CN_NonCommission = "NonCommission";
        public static readonly string CN_MP2 = "MP2";
        public static readonly string CN_ActLength = "ActLength";
        public static readonly string CN_ActWidth = "ActWidth";
        public static readonly string CN_ActLengthUnits = "ActLengthUnits";
        public static readonly string CN_ActWidthUnits = "ActWidthUnits";
        public static readonly string CN_Price7 = "Price7";
        public static readonly string CN_Price8 = "Price8";
        public static readonly string CN_Price9 = "Price9";
        public static readonly string CN_Price10 = "Price10";
        public static readonly string CN_Price11 = "Price11";
        public static readonly string CN_Price12 = "Price12";
        public static readonly string CN_Formula7 = "Formula7";
        public static readonly string CN_Formula8 = "Formula8";
        public static readonly string CN_Formula9 = "Formula9";
        public static readonly string CN_Formula10 = "Formula10";
        public static readonly string CN_Formula11 = "Formula11";
        public static readonly string CN_Formula12 = "Formula12";
        public static readonly string CN_Commission7 = "Commission7";
        public static readonly string CN_Commission8 = "Commission8";
        public static readonly string CN_Commission9 = "Commission9";
        public static readonly string CN_Commission10 = "Commission10";
        public static readonly string CN_Commission11 = "Commission11";
        public static readonly string CN_Commission12 = "Commission12";
        public static readonly string CN_RoundCent = "RoundCent";
        public static readonly string CN_RoundDollar = "RoundDollar";
        public static readonly string CN_RoundDollarsHigh = "RoundDollarsHigh";
        public static readonly string CN_RoundCentsHigh = "RoundCentsHigh";
        public static readonly string CN_RoundCentsLow = "RoundCentsLow";
        public static readonly string CN_RoundToDollarReg = "RoundToDollarReg";
        public static readonly string CN_RoundToCentReg = "RoundToCentReg";
        public static readonly string CN_Store_Code = "Store_Code";
        public static readonly string CN_Comm7 = "Comm7";
        public static readonly string CN_Comm8 = "Comm8";
        public static readonly string CN_Comm9 = "Comm9";
        public static readonly string CN_Comm10 = "Comm10";
        public static readonly string CN_Comm11 = "Comm11";
        public static readonly string CN_Comm12 = "Comm12";
        public static readonly string CN_ECDownLoadFileName = "ECDownLoadFileName";
        public static readonly string CN_ECProductID = "ECProductID";
        public static readonly string CN_SRPFormula = "SRPFormula";
        public static readonly string CN_PatternLength = "PatternLength";
        public static readonly string CN_PatternWidth = "PatternWidth";
        public static readonly string CN_PatternDrop = "PatternDrop";
        public static readonly string CN_BerberType = "BerberType";
        public static readonly string CN_OldSeqNum = "OldSeqNum";
        public static readonly string CN_EcSizeID = "EcSizeID";
        public static readonly string CN_XWarranty = "XWarranty";
        public static readonly string CN_XRank = "XRank";
        public static readonly string CN_XRanking = "XRanking";
        public static readonly string CN_LastPriceChangeSRP = "LastPriceChangeSRP";
        public static readonly string CN_LastPriceChangePrice1 = "LastPriceChangePrice1";
        public static readonly string CN_LastPriceChangePrice2 = "LastPriceChangePrice2";
        public static readonly string CN_LastPriceChangePrice3 = "LastPriceChangePrice3";
        public static readonly string CN_LastPriceChangePrice4 = "LastPriceChangePrice4";
        public static readonly string CN_LastPriceChangePrice5 = "LastPriceChangePrice5";
        public static readonly string CN_LastPriceChangePrice6 = "LastPriceChangePrice6";
        public static readonly string CN_LastPriceChangePrice7 = "LastPriceChangePrice7";
        public static readonly string CN_LastPriceChangePrice8 = "LastPriceChangePrice8";
        public static readonly string CN_LastPriceChangePrice9 = "LastPriceChangePrice9";
        public static readonly string CN_LastPriceChangePrice10 = "LastPriceChangePrice10";
        public static readonly string CN_LastPriceChangePrice11 = "LastPriceChangePrice11";
        public static readonly string CN_LastPriceChangePrice12 = "LastPriceChangePrice12";
        public static readonly string CN_LastTagPrintedSRP = "LastTagPrintedSRP";
        public static readonly string CN_LastTagPrintedPrice1 = "LastTagPrintedPrice1";
        public static readonly string CN_LastTagPrintedPrice2 = "LastTagPrintedPrice2";
        public static readonly string CN_LastTagPrintedPrice3 = "LastTagPrintedPrice3";
        public static readonly string CN_LastTagPrintedPrice4 = "LastTagPrintedPrice4";
        public static readonly string CN_LastTagPrintedPrice5 = "LastTagPrintedPrice5";
        public static readonly string CN_LastTagPrintedPrice6 = "LastTagPrintedPrice6";
        public static readonly string CN_LastTagPrintedPrice7 = "LastTagPrintedPrice7";
        public static readonly string CN_LastTagPrintedPrice8 = "LastTagPrintedPrice8";
        public static readonly string CN_LastTagPrintedPrice9 = "LastTagPrintedPrice9";
        public static readonly string CN_LastTagPrintedPrice10 = "LastTagPrintedPrice10";
        public static readonly string CN_LastTagPrintedPrice11 = "LastTagPrintedPrice11";
        public static readonly string CN_LastTagPrintedPrice12 = "LastTagPrintedPrice12";
        public static readonly string CN_User1 = "User1";
        public static readonly string CN_User2 = "User2";
        public static readonly string CN_User3 = "User3";
        public static readonly string CN_User4 = "User4";
        public static readonly string CN_User5 = "User5";
        public static readonly string CN_PtGroup = "PtGroup";
        public static readonly string CN_RegRollPrice = "RegRollPrice";
        public static readonly string CN_RegCutPrice = "RegCutPrice";
        public static readonly string CN_PromoRollPrice = "PromoRollPrice";
        public static readonly string CN_PromoCutPrice = "PromoCutPrice";
        public static readonly string CN_UserReal1 = "UserReal1";
        public static readonly string CN_ECUniqueID = "ECUniqueID";
        public static readonly string CN_ECPriComponent = "ECPriComponent";
        public static readonly string CN_ECComposition = "ECComposition";
        public static readonly string CN_ECType = "ECType";
        public static readonly string CN_ECShipWeight = "ECShipWeight";
        public static readonly string CN_ECShipWeightUOM = "ECShipWeightUOM";
        public static readonly string CN_RegularStartDate = "RegularStartDate";
        public static readonly string CN_PromoStartDate = "PromoStartDate";
        public static readonly string CN_PromoEndDate = "PromoEndDate";
        public static readonly string CN_LastCostUsed = "LastCostUsed";
        public static readonly string CN_LastRollCostUsed = "LastRollCostUsed";
        public static readonly string CN_LastCostDate = "LastCostDate";
        public static readonly string CN_LastPricingDate = "LastPricingDate";
        public static readonly string CN_GWPrivStyleName = "GWPrivStyleName";
        public static readonly string CN_GWPrivStyleNum = "GWPrivStyleNum";
        public static readonly string CN_OldRollCost = "OldRollCost";
        public static readonly string CN_OldCutCost = "OldCutCost";
        public static readonly string CN_OldPrice1 = "OldPrice1";
        public static readonly string CN_OldPrice2 = "OldPrice2";
        public static readonly string CN_OldPrice3 = "OldPrice3";
        public static readonly string CN_OldPrice4 = "OldPrice4";
        public static readonly string CN_OldPrice5 = "OldPrice5";
        public static readonly string CN_OldPrice6 = "OldPrice6";
        public static readonly string CN_OldPrice7 = "OldPrice7";
        public static readonly string CN_OldPrice8 = "OldPrice8";
        public static readonly string CN_OldPrice9 = "OldPrice9";
        public static readonly string CN_OldPrice10 = "OldPrice10";
        public static readonly string CN_OldPrice11 = "OldPrice11";
        public static readonly string CN_OldPrice12 = "OldPrice12";
        public static readonly string CN_OldPriceSRP = "OldPriceSRP";
        public static readonly string CN_PriceCode = "PriceCode";
        public static readonly string CN_Construction = "Construction";
        public static readonly string CN_CountryofOrigin = "CountryofOrigin";
        public static readonly string CN_LastUpdateEC = "LastUpdateEC";
        public static readonly string CN_LastUpdateGW = "LastUpdateGW";
        public static readonly string CN_PTLockPrice_1 = "PTLockPrice_1";
        public static readonly string CN_PTLockPrice_2 = "PTLockPrice_2";
        public static readonly string CN_PTLockPrice_3 = "PTLockPrice_3";
        public static readonly string CN_PTLockPrice_4 = "PTLockPrice_4";
        public static readonly string CN_PTLockPrice_5 = "PTLockPrice_5";
        public static readonly string CN_PTLockPrice_6 = "PTLockPrice_6";
        public static readonly string CN_PTLockPrice_7 = "PTLockPrice_7";
        public static readonly string CN_PTLockPrice_8 = "PTLockPrice_8";
        public static readonly string CN_PTLockPrice_9 = "PTLockPrice_9";
        public static readonly string CN_PTLockPrice_10 = "PTLockPrice_10";
        public static readonly string CN_PTLockPrice_11 = "PTLockPrice_11";
        public static readonly string CN_PTLockPrice_12 = "PTLockPrice_12";
        public static readonly string CN_GWFusionBaseStyle = "GWFusionBaseStyle";
        public static readonly string CN_PTLockPrice_SRP = "PTLockPrice_SRP";
        public static readonly string CN_NetCalcPercent = "NetCalcPercent";
        /// <summary>
        /// Column rewritten by UpdateMeasureProduct, which maps codes 1 and 3 to 4 and code 2 to 0
        /// for rows with a Status 0 ProdAdd row.
        /// </summary>
        public static readonly string CN_MeasureProduct = "MeasureProduct";
        public static readonly string CN_EstimatingUOM = "EstimatingUOM";
        public static readonly string CN_WasteFactor = "WasteFactor";
        public static readonly string CN_TSeams = "TSeams";
        public static readonly string CN_WasteFactorType = "WasteFactorType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_UseTaxRule = "UseTaxRule";
        public static readonly string CN_MinPlank_Length = "MinPlank_Length";
        public static readonly string CN_WasteRotation = "WasteRotation";

        /// <summary>
        /// Size values for a subset of the columns. Columns without an entry here, such as the
        /// prices, commissions and rounding fields, have no size constant. Each name is the column
        /// name upper-cased with _SIZE appended, so FreeText_ yields FREETEXT__SIZE with a double
        /// underscore.
        /// </summary>
        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int SUPPLIER_STYLE_SIZE = 80;
        public static readonly int PRIVATE_STYLE_SIZE = 80;
        public static readonly int PR_CODE_SIZE = 2;
        public static readonly int FREETEXT__SIZE = 81;
        public static readonly int FORMULA1_SIZE = 50;
        public static readonly int FORMULA2_SIZE = 50;
        public static readonly int FORMULA3_SIZE = 50;
        public static readonly int FORMULA4_SIZE = 50;
        public static readonly int FORMULA5_SIZE = 50;
        public static readonly int FORMULA6_SIZE = 50;
        public static readonly int STYLENUM_SIZE = 48;
        public static readonly int MANUFACTURER_SIZE = 80;
        public static readonly int PRIVLABELCO_SIZE = 80;
        public static readonly int UNITS_SIZE = 5;
        /// <summary>
        /// TRANSDATE_SIZE is 9, while the other date-named columns such as RegularStartDate and
        /// LastCostDate use 8, so these values cannot be swapped for one another.
        /// </summary>
        public static readonly int TRANSDATE_SIZE = 9;
        public static readonly int SERIALNO_SIZE = 40;
        public static readonly int PRIVSTYLENUM_SIZE = 48;
        public static readonly int ITEMLENGTH_SIZE = 7;
        public static readonly int ITEMWIDTH_SIZE = 8;
        public static readonly int FHANUM_SIZE = 15;
        /// <summary>
        /// Formula7 to Formula12 carry 49, one less than the 50 used for Formula1 to Formula6 and
        /// SRPFormula, so the two formula groups do not share one limit.
        /// </summary>
        public static readonly int FORMULA7_SIZE = 49;
        public static readonly int FORMULA8_SIZE = 49;
        public static readonly int FORMULA9_SIZE = 49;
        public static readonly int FORMULA10_SIZE = 49;
        public static readonly int FORMULA11_SIZE = 49;
        public static readonly int FORMULA12_SIZE = 49;
        public static readonly int ECDOWNLOADFILENAME_SIZE = 20;
        public static readonly int ECPRODUCTID_SIZE = 80;
        public static readonly int SRPFORMULA_SIZE = 50;
        public static readonly int ECSIZEID_SIZE = 80;
        public static readonly int XRANKING_SIZE = 5;
        /// <summary>
        /// PTGROUP_SIZE at 255 is the largest value in this group.
        /// </summary>
        public static readonly int PTGROUP_SIZE = 255;
        public static readonly int ECUNIQUEID_SIZE = 48;
        public static readonly int ECPRICOMPONENT_SIZE = 80;
        public static readonly int ECCOMPOSITION_SIZE = 80;
        public static readonly int ECTYPE_SIZE = 80;
        /// <summary>
        /// ECShipWeightUOM, EstimatingUOM and Pr_Code all carry 2.
        /// </summary>
        public static readonly int ECSHIPWEIGHTUOM_SIZE = 2;
        public static readonly int REGULARSTARTDATE_SIZE = 8;
        public static readonly int PROMOSTARTDATE_SIZE = 8;
        public static readonly int PROMOENDDATE_SIZE = 8;
        public static readonly int LASTCOSTDATE_SIZE = 8;
        public static readonly int LASTPRICINGDATE_SIZE = 8;
        public static readonly int PRICECODE_SIZE = 10;
        public static readonly int CONSTRUCTION_SIZE = 30;
        public static readonly int LASTUPDATEEC_SIZE = 8;
        public static readonly int LASTUPDATEGW_SIZE = 8;
        public static readonly int GWFUSIONBASESTYLE_SIZE = 100;
        public static readonly int ESTIMATINGUOM_SIZE = 2;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion Data Layer

        #region Model Layer

        /// <summary>
        /// Selects every column named by the CN_ constants, in the same order, each qualified with
        /// [PriceList] so names stay unambiguous when a caller appends joins to other tables.
        /// WITH(NOLOCK) lets reads see uncommitted rows from other transactions instead of waiting
        /// on their locks. The trailing space after the FROM clause lets callers append WHERE, JOIN
        /// or ORDER BY text directly. Any code that maps result columns by position depends on this
        /// order matching the constants above.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [PriceList].[SeqNum],[PriceList].[Supplier],[PriceList].[Supplier_Style],[PriceList].[Private_Style],[PriceList].[FiberManf],[PriceList].[Roll_Price],[PriceList].[Cut_Price],[PriceList].[Contract_Labor],[PriceList].[Retail_Labor],[PriceList].[Pr_Code],[PriceList].[StyleType],[PriceList].[SampleType],[PriceList].[FiberType],[PriceList].[AdhesiveType],[PriceList].[SeamSealer],[PriceList].[Load],[PriceList].[FreeNumeric],[PriceList].[FreeText_],[PriceList].[Quality],[PriceList].[Warranty],[PriceList].[Freight_Factor],[PriceList].[Round],[PriceList].[Formula1],[PriceList].[Formula2],[PriceList].[Formula3],[PriceList].[Formula4],[PriceList].[Formula5],[PriceList].[Formula6],[PriceList].[Price1],[PriceList].[Price2],[PriceList].[Price3],[PriceList].[Price4],[PriceList].[Price5],[PriceList].[Price6],[PriceList].[Commission1],[PriceList].[Commission2],[PriceList].[Commission3],[PriceList].[Commission4],[PriceList].[Commission5],[PriceList].[Commission6],[PriceList].[PadCost],[PriceList].[SpecialRoll],[PriceList].[SpecialCut],[PriceList].[PurRebate],[PriceList].[AdvRebate],[PriceList].[YarnType],[PriceList].[StyleNum],[PriceList].[Manufacturer],[PriceList].[PrivLabelCo],[PriceList].[Units],[PriceList].[TransDate],[PriceList].[SerialNo],[PriceList].[PrivStyleNum],[PriceList].[ProdType],[PriceList].[ItemLength],[PriceList].[ItemWidth],[PriceList].[BAProd],[PriceList].[ProdSpec1],[PriceList].[ProdSpec2],[PriceList].[ProdSpec3],[PriceList].[RoundDollarsLow],[PriceList].[FreeSpace],[PriceList].[FHANum],[PriceList].[MSRP],[PriceList].[EquipmentRental],[PriceList].[NonCommission],[PriceList].[MP2],[PriceList].[ActLength],[PriceList].[ActWidth],[PriceList].[ActLengthUnits],[PriceList].[ActWidthUnits],[PriceList].[Price7],[PriceList].[Price8],[PriceList].[Price9],[PriceList].[Price10],[PriceList].[Price11],[PriceList].[Price12],[PriceList].[Formula7],[PriceList].[Formula8],[PriceList].[Formula9],[PriceList].[Formula10],[PriceList].[Formula11],[PriceList].[Formula12],[PriceList].[Commission7],[PriceList].[Commission8],[PriceList].[Commission9],[PriceList].[Commission10],[PriceList].[Commission11],[PriceList].[Commission12],[PriceList].[RoundCent],[PriceList].[RoundDollar],[PriceList].[RoundDollarsHigh],[PriceList].[RoundCentsHigh],[PriceList].[RoundCentsLow],[PriceList].[RoundToDollarReg],[PriceList].[RoundToCentReg],[PriceList].[Store_Code],[PriceList].[Comm7],[PriceList].[Comm8],[PriceList].[Comm9],[PriceList].[Comm10],[PriceList].[Comm11],[PriceList].[Comm12],[PriceList].[ECDownLoadFileName],[PriceList].[ECProductID],[PriceList].[SRPFormula],[PriceList].[PatternLength],[PriceList].[PatternWidth],[PriceList].[PatternDrop],[PriceList].[BerberType],[PriceList].[OldSeqNum],[PriceList].[EcSizeID],[PriceList].[XWarranty],[PriceList].[XRank],[PriceList].[XRanking],[PriceList].[LastPriceChangeSRP],[PriceList].[LastPriceChangePrice1],[PriceList].[LastPriceChangePrice2],[PriceList].[LastPriceChangePrice3],[PriceList].[LastPriceChangePrice4],[PriceList].[LastPriceChangePrice5],[PriceList].[LastPriceChangePrice6],[PriceList].[LastPriceChangePrice7],[PriceList].[LastPriceChangePrice8],[PriceList].[LastPriceChangePrice9],[PriceList].[LastPriceChangePrice10],[PriceList].[LastPriceChangePrice11],[PriceList].[LastPriceChangePrice12],[PriceList].[LastTagPrintedSRP],[PriceList].[LastTagPrintedPrice1],[PriceList].[LastTagPrintedPrice2],[PriceList].[LastTagPrintedPrice3],[PriceList].[LastTagPrintedPrice4],[PriceList].[LastTagPrintedPrice5],[PriceList].[LastTagPrintedPrice6],[PriceList].[LastTagPrintedPrice7],[PriceList].[LastTagPrintedPrice8],[PriceList].[LastTagPrintedPrice9],[PriceList].[LastTagPrintedPrice10],[PriceList].[LastTagPrintedPrice11],[PriceList].[LastTagPrintedPrice12],[PriceList].[User1],[PriceList].[User2],[PriceList].[User3],[PriceList].[User4],[PriceList].[User5],[PriceList].[PtGroup],[PriceList].[RegRollPrice],[PriceList].[RegCutPrice],[PriceList].[PromoRollPrice],[PriceList].[PromoCutPrice],[PriceList].[UserReal1],[PriceList].[ECUniqueID],[PriceList].[ECPriComponent],[PriceList].[ECComposition],[PriceList].[ECType],[PriceList].[ECShipWeight],[PriceList].[ECShipWeightUOM],[PriceList].[RegularStartDate],[PriceList].[PromoStartDate],[PriceList].[PromoEndDate],[PriceList].[LastCostUsed],[PriceList].[LastRollCostUsed],[PriceList].[LastCostDate],[PriceList].[LastPricingDate],[PriceList].[GWPrivStyleName],[PriceList].[GWPrivStyleNum],[PriceList].[OldRollCost],[PriceList].[OldCutCost],[PriceList].[OldPrice1],[PriceList].[OldPrice2],[PriceList].[OldPrice3],[PriceList].[OldPrice4],[PriceList].[OldPrice5],[PriceList].[OldPrice6],[PriceList].[OldPrice7],[PriceList].[OldPrice8],[PriceList].[OldPrice9],[PriceList].[OldPrice10],[PriceList].[OldPrice11],[PriceList].[OldPrice12],[PriceList].[OldPriceSRP],[PriceList].[PriceCode],[PriceList].[Construction],[PriceList].[CountryofOrigin],[PriceList].[LastUpdateEC],[PriceList].[LastUpdateGW],[PriceList].[PTLockPrice_1],[PriceList].[PTLockPrice_2],[PriceList].[PTLockPrice_3],[PriceList].[PTLockPrice_4],[PriceList].[PTLockPrice_5],[PriceList].[PTLockPrice_6],[PriceList].[PTLockPrice_7],[PriceList].[PTLockPrice_8],[PriceList].[PTLockPrice_9],[PriceList].[PTLockPrice_10],[PriceList].[PTLockPrice_11],[PriceList].[PTLockPrice_12],[PriceList].[GWFusionBaseStyle],[PriceList].[PTLockPrice_SRP],[PriceList].[NetCalcPercent],[PriceList].[MeasureProduct],[PriceList].[EstimatingUOM],[PriceList].[WasteFactor],[PriceList].[TSeams],[PriceList].[WasteFactorType],[PriceList].[InsertedBy],[PriceList].[InsertedDateTime],[PriceList].[LastChangedBy],[PriceList].[LastChangedDateTime],[PriceList].[UseTaxRule],[PriceList].[MinPlank_Length],[PriceList].[WasteRotation] " +
                                          "FROM [dbo].[PriceList] WITH(NOLOCK) ";

        #endregion Model Layer
    }
}
