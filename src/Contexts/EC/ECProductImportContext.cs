/*
 * Carries out the database side of a supplier product import: it checks the EC_832 staging
 * headers, colors and costs for errors, matches them to existing price lists, colors and SKUs,
 * moves or deactivates colors, writes costs and report rows, and builds ECOMMERCE product bundles.
 * Most methods take a command from DbLogon.SqlCommand, run one or more SQL statements and dispose
 * it. A few others hand the work to the repositories built in the constructor or to static model
 * calls. Many statements read or write scratch tables named by ECTempTableRepo, so a step that
 * builds one with SELECT ... INTO must run before the steps that read it, and its table must not
 * exist yet. Transactions go through the unit of work passed in, which is disposed with the
 * context. The two cost-procedure steps also take a record lock, which they release in a finally
 * block.
 */
using Zenlavo.BusinessLogic.ECommerce.Importer;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using Zenlavo.Utility;
using System.Data;
using Zenlavo.Repositories;
using NLog;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model;

namespace Zenlavo.Contexts.EC
{
    public class ECProductImportContext : IDbContext, IDisposable
    {
        /// <summary>
        /// Static logger named after this class's full name; the Trace, Warn and Error calls below
        /// all write through it.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECProductImportContext).FullName);
        /// <summary>
        /// Becomes true after the first Dispose(true), so any later Dispose call skips the cleanup
        /// block.
        /// </summary>
        private bool _disposedValue;
        /// <summary>
        /// Holds the unit of work passed to the constructor; BeginTransaction, Commit and RollBack
        /// delegate to it, and Dispose(true) disposes it.
        /// </summary>
        private IUnitOfWork UnitOfWork { get; set; }
        /// <summary>
        /// Each repository below is created once in the constructor and receives this same context
        /// instance.
        /// </summary>
        public EC832ProductRepository EC832ProductRepo { get; set; }
        public EC832ColorRepository EC832ColorRepo { get; set; }
        public ProductRepository ProductRepo { get; set; }
        public ColorRepository ColorRepo { get; set; }
        public CostRepository CostRepo { get; set; }
        public SupplierRepository SupplierRepo { get; set; }

        /// <summary>
        /// Supplies the scratch-table names spliced into the SQL below, plus drop and create
        /// helpers. A SELECT ... INTO fails when its target table already exists, which is why
        /// several methods call one of its Drop helpers first.
        /// </summary>
        public ECTempTableRepository ECTempTableRepo { get; set; }
        public ECProductImportContext(IUnitOfWork unitOfWork)
        {
            UnitOfWork = unitOfWork;
            // Every repository is handed this context itself; only the temp-table repository also
            // receives DbLogon.Database.
            EC832ProductRepo = new EC832ProductRepository(this);
            EC832ColorRepo = new EC832ColorRepository(this);
            ProductRepo = new ProductRepository(this);
            ColorRepo = new ColorRepository(this);
            CostRepo = new CostRepository(this);
            SupplierRepo = new SupplierRepository(this);
            ECTempTableRepo = new ECTempTableRepository(this, DbLogon.Database);
        }

        /// <summary>
        /// Transaction control goes straight to the unit of work, while the raw SqlCommand steps in
        /// this class take their commands from DbLogon.SqlCommand.
        /// </summary>
        public void BeginTransaction()
        {
            UnitOfWork.BeginTransaction();
        }

        public void Commit()
        {
            UnitOfWork.Commit();
        }

        public void RollBack()
        {
            UnitOfWork.RollBack();
        }

        public void Dispose()
        {
            // Always passes true, so the first call disposes the unit of work and sets the flag.
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                // disposing is false only when a subclass calls this from its own cleanup; the
                // unit of work is then left alone and only the flag is set.
                if (disposing)
                {
                    UnitOfWork.Dispose();
                }
                _disposedValue = true;
            }
        }

        /// <summary>
        /// Checks if Import is already running at another instance
        /// </summary>
        /// <returns></returns>
        public bool IsImportAlreadyRunning()
        {
            // The stored procedure answers through an output parameter rather than a result set,
            // so ExecuteNonQuery is enough and the value is read back from the parameter
            // afterwards.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "[dbo].[EC_VerifyImportRunning]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Result", SqlDbType.Int);
                cmd.Parameters["@Result"].Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                // Only an output of exactly 1 counts as running; 0 or any other integer returns
                // false.
                return Convert.ToInt32(cmd.Parameters["@Result"].Value) == 1;
            }
        }

        /// <summary>
        /// Copies fees from Headers to details
        /// </summary>
        public void CopyRecoveryFeeFromHeaderToDetail()
        {
            // The three fee copies run in this fixed order against the staging color rows. Each is
            // a separate static call, so an exception in one stops the later ones from running.
            EC_832Color.CopyRecoverFeeForRollGoods();
            EC_832Color.CopyRecoveryFeeForItemsWithMatchingUOM();
            EC_832Color.CopyRecoveryFeeForItemsConvertSFToSY();
        }

        /// <summary>
        /// Posts new Suppliers
        /// </summary>
        public void PostNewSuppliers()
        {
            EC_832Product.PostNewSuppliers();
        }

        /// <summary>
        /// Insert new BACK values into BACK data file
        /// </summary>
        public void InsertBackingRecordsFromNewEC832ProductData()
        {
            Backing.InsertRecordsFromNewEC832ProductData();
        }

        /// <summary>
        /// Insert new Style Types into Style Type data file
        /// </summary>
        public void InsertStyleTypeRecordsFromNewEC832ProductData()
        {
            StyleType.InsertRecordsFromNewEC832ProductData();

        }

        /// <summary>
        /// Insert new Fibers into Fiber data file
        /// </summary>
        public void InsertFiberTypeRecordsFromNewEC832ProductData()
        {
            Fiber.InsertRecordsFromNewEC832ProductData();
        }

        /// <summary>
        /// Set Pallet and Carton pricing to zero
        /// </summary>
        public void CleanUpPalletandCartonCost()
        {
            EC_832ProdCost.CleanUpPalletandCartonCost();
        }

        /// <summary>
        /// Collects records with 832 download errors
        /// </summary>
        public void Generate433ErrorsFor832Download()
        {
            // The snapshot is created by SELECT ... INTO, so the FindDuplicates1 table must not
            // exist yet. The tagged variant below writes the same table name, so calling both
            // without a drop in between fails on the second call.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Builds one row per staging color. The left joins pull in its cost line and
                // product header, and a row is kept when any of the three ErrorDate columns is
                // non-empty. The error columns are renamed CostError, ProductError and ColorError
                // so the Handle methods below can filter on each one separately. A color with no
                // cost row has a NULL CostError, which the <> '' test does not treat as true, so
                // that color is kept only if its own date or its product's date is set.
                cmd.CommandText = $@"
        SELECT A.[ProdSeqNum], A.[SeqNum], B.[SeqNum] AS [CostSeqNum], A.[Sku], B.[FOB], C.[AccountNum], C.[SenderID], B.[ErrorDate] AS [CostError], C.[ErrorDate] AS [ProductError], A.[ErrorDate] AS [ColorError] 
        INTO {ECTempTableRepo.FindDuplicates1TempTableName} 
        FROM EC_832Color A WITH (NOLOCK) 
        LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[ProdSeqNum] = B.[ProdSeqNum]) 
        LEFT OUTER JOIN EC_832Product C WITH (NOLOCK) ON (A.[ProdSeqNum] = C.[SeqNum]) 
        WHERE (B.[ErrorDate] <> '' or C.[ErrorDate] <> '' or  A.[ErrorDate] <> '') ";
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Collects tagged records with 832 download errors
        /// </summary>
        public void Generate433ErrorsForECDownloadTaggedRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same snapshot as the untagged version, restricted to headers with Tag = 1.
                // Because that test sits on the left-joined header table C, colors whose header
                // row is missing drop out as well.
                cmd.CommandText = $@"
        SELECT A.[ProdSeqNum], A.[SeqNum], B.[SeqNum] AS [CostSeqNum], A.[Sku], B.[FOB], C.[AccountNum], C.[SenderID], B.[ErrorDate] AS [CostError], C.[ErrorDate] AS [ProductError], A.[ErrorDate] AS [ColorError] 
        INTO {ECTempTableRepo.FindDuplicates1TempTableName} 
        FROM EC_832Color A WITH (NOLOCK) 
        LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[ProdSeqNum] = B.[ProdSeqNum]) 
        LEFT OUTER JOIN EC_832Product C WITH (NOLOCK) ON (A.[ProdSeqNum] = C.[SeqNum]) 
        WHERE (B.[ErrorDate] <> '' OR C.[ErrorDate] <> '' OR  A.[ErrorDate] <> '') AND C.[Tag] = 1 ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Get Count of 433 errors
        /// </summary>
        public int Get433ErrorCount()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // OBJECT_ID returns NULL when the snapshot was never built, and the ELSE branch
                // then yields 0 instead of an invalid-object error. For example, if neither
                // Generate433 method ran, the count is 0.
                cmd.CommandText = "IF OBJECT_ID('" + ECTempTableRepo.FindDuplicates1TempTableName + "') IS NOT NULL SELECT COUNT(*) FROM " + ECTempTableRepo.FindDuplicates1TempTableName + " WITH (NOLOCK) ELSE SELECT 0; ";
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        public void CreateListOfAllECProducts()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Writes the existing-product lookup (EcProdInFoP) that the Handle error methods
                // join against on SKU, FOBPoint, AcctNum and SenderID. It starts from Sku, so each
                // SKU row yields one output row. The D.Entrytype = 5 test discards rows whose
                // ProdAdd join failed, and the status test keeps a row when either the product
                // status or the color status is not 1.
                cmd.CommandText = $@"
        SELECT A.[SeqNum], B.[ColorSeqNum], C.[SKU], D.[FOBPoint], E.[AcctNum], E.[SenderID] INTO {ECTempTableRepo.EcProdInFoPTempTableName} 
        FROM Sku C WITH (NOLOCK) 
        LEFT OUTER JOIN ColorAdd B WITH (NOLOCK) ON (C.[ColorSeqNum] = B.[ColorSeqNum]) 
        LEFT OUTER JOIN PriceList A WITH (NOLOCK) ON (B.[PriceListSeqNum] = A.[SeqNum]) 
        LEFT OUTER JOIN ProdAdd D WITH (NOLOCK) ON (A.[SeqNum] = D.[PriceListSeqNum]) 
        LEFT OUTER JOIN PriceEC E WITH (NOLOCK) ON (A.[SeqNum] = E.[PriceListSeqNum]) 
        WHERE D.[Entrytype] = 5 AND (D.[Status] <> 1 or B.[Status] <> 1) ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes EC 832 products when the EC_UniqueID from the 832 has not match in our system
        /// </summary>
        public void DeleteUniqueIDNoMatch()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Step one collects every distinct ECUniqueID, SenderID and AcctNum triple already
                // on a price list. Price lists with an empty ECUniqueID are left out, so they can
                // never satisfy the match in step two. The target table is created by SELECT ...
                // INTO and must not exist when this runs.
                cmd.CommandText = $@"
          SELECT DISTINCT Pricelist.[ECUniqueID], PriceEC.[SenderID], PriceEC.[AcctNum] INTO {ECTempTableRepo.EcUniqueDeleteTempTableName} 
          FROM Pricelist WITH (NOLOCK) 
          LEFT OUTER JOIN PriceEC  WITH (NOLOCK) ON (Pricelist.[SeqNum] = PriceEC.[PriceListSeqNum]) 
          WHERE Pricelist.[ECUniqueID] <> '' ";
                cmd.ExecuteNonQuery();

                // Step two reuses the same command, since neither statement takes parameters. It
                // deletes staging headers that have no color rows and whose triple found no match.
                // For example, a header with ECUniqueID U, sender S, account A and no EC_832Color
                // rows is deleted unless some price list carries U under S and A. A header with at
                // least one color row is always kept.
                cmd.CommandText = $@"
          DELETE FROM EC_832Product WHERE [Seqnum] IN (
              SELECT EC_832Product.[Seqnum] FROM EC_832Product WITH (NOLOCK) 
              LEFT OUTER JOIN {ECTempTableRepo.EcUniqueDeleteTempTableName} A ON (EC_832Product.[ECUniqueID] = A.[ECUniqueID] and EC_832Product.[SenderID] = A.[SenderID] and EC_832Product.[AccountNum] = A.[AcctNum]) 
              WHERE EC_832Product.[Seqnum] NOT IN (
                  SELECT DISTINCT [ProdSeqNum] 
                  FROM EC_832Color WITH (NOLOCK)) 
              AND A.[ECUniqueID] IS NULL )";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Retrieve all EC_IMP_InsertTable records that are not in the ECIMPECInfo table
        /// </summary>
        public List<EC_IMP_InsertTable> GetECIMPInsertTableRecords()
        {
            return EC_IMP_InsertTable.GetAllNotInECIMPECInFo();
        }

        /// <summary>
        /// Inactivates all priceLists with header issues
        /// </summary>
        public void HandleHeaderErrors_InactivateRecords(Date cancelDate)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Each error row is matched to the existing-product list on SKU, FOB, account and
                // sender. Rows with a non-empty ProductError and a real match (B.SeqNum not NULL)
                // give the price list numbers whose ProdAdd rows get Status 1 and the supplied
                // cancel date. Both the FindDuplicates1 and EcProdInFoP tables must exist.
                cmd.CommandText = $@"
        UPDATE ProdAdd 
        SET [Status] = 1, [CancelDate] = @CancelDate 
        WHERE PricelistSeqNum IN (
            SELECT DISTINCT B.[Seqnum] 
            FROM {ECTempTableRepo.FindDuplicates1TempTableName} A  WITH (NOLOCK) 
            LEFT OUTER JOIN {ECTempTableRepo.EcProdInFoPTempTableName} B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] AND A.[FOB] = B.[FobPoint] AND A.[AccountNum] = B.[AcctNum] AND A.[SenderID] = B.[SenderID]) 
            WHERE [ProductError] <> '' and B.[SeqNum] IS NOT NULL) ";
                SqlHelper.AddWithValue(cmd, "@CancelDate", cancelDate);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes all priceLists with header issues
        /// </summary>
        public void HandleHeaderErrors_DeleteRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Uses the same selection as HandleHeaderErrors_InactivateRecords but deletes the
                // PriceList rows. The selection reads only the two scratch tables, so both methods
                // pick the same price lists whichever runs first.
                cmd.CommandText = $@"
        DELETE FROM Pricelist 
        WHERE [SeqNum] IN ( 
            SELECT DISTINCT B.[Seqnum] 
            FROM {ECTempTableRepo.FindDuplicates1TempTableName} A  WITH (NOLOCK) 
            LEFT OUTER JOIN {ECTempTableRepo.EcProdInFoPTempTableName} B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] AND A.[FOB] = B.[FobPoint] AND A.[AccountNum] = B.[AcctNum] AND A.[SenderID] = B.[SenderID]) 
            WHERE [ProductError] <> '' and B.[SeqNum] IS NOT NULL) ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inactivates all colors with color errors
        /// </summary>
        public void HandleColorErrors_InactivateRecords(Date inActiveDate)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Color errors follow the header-error pattern but take ColorSeqNum from the match
                // and require it to be non-NULL; the matched ColorAdd rows get Status 1 and the
                // given inactive date.
                cmd.CommandText = $@"
        UPDATE ColorAdd 
        SET [Status] = 1, [InActiveDate] = @InActiveDate 
        WHERE [ColorSeqNum] IN (
            SELECT DISTINCT B.[ColorSeqnum]
            FROM {ECTempTableRepo.FindDuplicates1TempTableName} A WITH (NOLOCK) 
            LEFT OUTER JOIN {ECTempTableRepo.EcProdInFoPTempTableName} B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] and A.[FOB] = B.[FobPoint] AND A.[AccountNum] = B.[AcctNum] AND A.[SenderID] = B.[SenderID]) 
            WHERE [ColorError] <> '' and B.[ColorSeqNum] IS NOT NULL )";
                SqlHelper.AddWithValue(cmd, "@InActiveDate", inActiveDate);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete all colors with color errors
        /// </summary>
        public void HandleColorErrors_DeleteRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same color selection as HandleColorErrors_InactivateRecords, but it deletes the
                // ColorDesc rows; ColorAdd rows are not touched by this statement.
                cmd.CommandText = $@"
        DELETE FROM ColorDesc 
        WHERE ColorSeqNum IN ( 
            SELECT DISTINCT B.[ColorSeqnum] 
            FROM {ECTempTableRepo.FindDuplicates1TempTableName} A WITH (NOLOCK) 
            LEFT OUTER JOIN {ECTempTableRepo.EcProdInFoPTempTableName} B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] and A.[FOB] = B.[FobPoint] and A.[AccountNum] = B.[AcctNum] and A.[SenderID] = B.[SenderID]) 
            WHERE [ColorError] <> '' AND B.[ColorSeqNum] IS NOT NULL )";
                cmd.ExecuteNonQuery();
            }
        }

        public void HandleCostErrors()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Collects each distinct pair of staging cost row (CostSeqNum) and matched price
                // list (PLSeqNum) where the cost side carries an error. EcErrorCost is created
                // here by SELECT ... INTO, and GenerateECErrorCost2Records reads it, so this
                // method must run first.
                cmd.CommandText = $@"
          SELECT DISTINCT [CostSeqNum], B.[SeqNum] AS [PLSeqNum] INTO {ECTempTableRepo.EcErrorCostTempTableName} 
          FROM {ECTempTableRepo.FindDuplicates1TempTableName} A WITH (NOLOCK)
          LEFT OUTER JOIN {ECTempTableRepo.EcProdInFoPTempTableName} B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] and A.[FOB] = B.[FobPoint] and A.[AccountNum] = B.[AcctNum] and A.[SenderID] = B.[SenderID])
          Where [CostError] <> '' and B.[SeqNum] IS NOT NULL";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete already processed, dropped products
        /// </summary>
        public void DeleteInActiveEC832ProductRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Trace marker that places this step in the log; it carries no data.
                LOG.Trace("Import - DeleteDupDrops - 5");
                // First delete: staging headers listed in the drops table whose SKU appears in the
                // inactive-SKU table under a price list that is also in the completely-inactive
                // table. All three scratch tables must already exist.
                cmd.CommandText = $@"DELETE FROM EC_832Product WHERE [SeqNum] IN (SELECT [SeqNum] FROM {ECTempTableRepo.EcDropsTempTableName} WITH (NOLOCK) WHERE [SKU] IN (SELECT [Sku] 
          FROM {ECTempTableRepo.InActiveSKUTempTableName} WITH (NOLOCK) 
          WHERE [PricelistSeqNum] IN (SELECT [PriceListSeqNum] FROM {ECTempTableRepo.CompleteInActiveTempTableName} WITH (NOLOCK) ))) ";
                cmd.ExecuteNonQuery();

                // Second delete: drop rows whose SKU also appears among the active duplicates,
                // joined to the completely-inactive table through the duplicate's price list. Both
                // statements share one command because neither takes parameters.
                cmd.CommandText = $@"DELETE FROM EC_832Product WHERE [Seqnum] IN (SELECT EC_832Product.[SeqNum] From EC_832Product WITH (NOLOCK) 
          JOIN {ECTempTableRepo.EcDropsTempTableName} WITH (NOLOCK) ON (EC_832Product.[Seqnum] = {ECTempTableRepo.EcDropsTempTableName}.[SeqNum]) 
          JOIN {ECTempTableRepo.ActiveDupsTempTableName} WITH (NOLOCK) ON ({ECTempTableRepo.ActiveDupsTempTableName}.[SKU] = {ECTempTableRepo.EcDropsTempTableName}.[SKU]) 
          JOIN {ECTempTableRepo.CompleteInActiveTempTableName} WITH (NOLOCK) ON ({ECTempTableRepo.ActiveDupsTempTableName}.[PriceListSeqNum] = {ECTempTableRepo.CompleteInActiveTempTableName}.[PriceListSeqNum]) 
          WHERE {ECTempTableRepo.CompleteInActiveTempTableName}.PriceListSeqNum IS NOT NULL OR {ECTempTableRepo.CompleteInActiveTempTableName}.[PriceListSeqNum] <> 0) ";
                cmd.ExecuteNonQuery();
            }
        }

        public void GenerateECErrorCost2Records()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // This is INSERT INTO rather than SELECT ... INTO, so EcErrorCost2 must already
                // exist. With no column list, the nine selected values must stay in that table's
                // column order. Each error cost is paired with the price list's ProdCost rows for
                // ColorSeqNum 2 whose cost equals the staging unit price after ROUND(x, 2, 1). A
                // non-zero third argument truncates instead of rounding, so 12.349 and 12.341 both
                // become 12.34 and match.
                cmd.CommandText = $@"
        INSERT INTO [dbo].{ECTempTableRepo.EcErrorCost2TempTableName}
        SELECT B.[ProdSeqNum], A.[CostSeqNum], B.[PromoStartDate], B.[PromoEndDate], ROUND(B.[UnitPrice], 2, 1), C.[SeqNum], C.[Datefrom], C.[DateTo], ROUND(C.[Cost], 2, 1)
        FROM {ECTempTableRepo.EcErrorCostTempTableName} A WITH(NOLOCK)
        LEFT OUTER JOIN EC_832ProdCost B ON (A.[CostSeqNum] = B.[SeqNum])
        LEFT OUTER JOIN ProdCost C ON (A.[PLSeqNum] = C.[PriceListSeqNum])
        WHERE ROUND(B.[UnitPrice],2,1) = ROUND(C.[Cost], 2, 1) AND C.[ColorSeqNum] = 2 ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Update EC_ErrorCost2.[EC_DateFrom] with correct EC_ErrorDate 
        /// </summary>
        public void UpdateECErrorCost2DateFrom()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Copies each staging cost row's ErrorDate into EC_DateFrom, matched on
                // EC_CostSeqNum; an updated row with no staging match gets NULL from the subquery.
                // Must run before the two HandleECErrorCost2Errors methods, which compare
                // EC_DateFrom with Prod_DateFrom.
                cmd.CommandText = $@"
        UPDATE [dbo].{ECTempTableRepo.EcErrorCost2TempTableName}
        SET [EC_DateFrom] = (
            SELECT [ErrorDate] 
	          FROM EC_832ProdCost WITH (NOLOCK)
            WHERE {ECTempTableRepo.EcErrorCost2TempTableName}.[EC_CostSeqNum] = EC_832ProdCost.[SeqNum])
        WHERE EXISTS (SELECT [EC_CostSeqNum] FROM EC_832ProdCost WITH (NOLOCK) ) ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Age out old costs
        /// </summary>
        public void HandleECErrorCost2Errors_InactivateRecords(Date dateTo)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Ends only the cost rows whose staging and existing date range and cost agree
                // exactly. For example, EC_DateFrom, EC_DateTo and EC_Cost equal to Prod_DateFrom,
                // Prod_DateTo and Prod_Cost selects that Prod_PriceSeqNum, while a one-cent cost
                // difference leaves it alone. NULL values never compare equal, so a row with a
                // NULL date is skipped.
                cmd.CommandText = $@"
        UPDATE ProdCost 
        SET [DateTo] = @DateTo, [Comment] = 'EC - Sent in Error' 
        WHERE [SeqNum] IN (
	          SELECT [Prod_PriceSeqNum] 
	          FROM {ECTempTableRepo.EcErrorCost2TempTableName}
	          WHERE [EC_DateFrom] = [Prod_DateFrom] AND [EC_DateTo] = [Prod_DateTo] AND [EC_Cost] = [Prod_Cost]) ";
                SqlHelper.AddWithValue(cmd, "@DateTo", dateTo);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete Costs
        /// </summary>
        public void HandleECErrorCost2Errors_DeleteRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Zeroes Roll_Price and Cut_Price on every price list that owns any ProdCost row
                // listed in EcErrorCost2, without the exact date-and-cost test the delete uses.
                // This statement must run first because it finds the price lists through ProdCost
                // rows that the delete then removes.
                cmd.CommandText = $@"
        UPDATE PriceList 
        SET [Roll_Price] = 0.0, [Cut_Price] = 0.0 
        WHERE SeqNum in (
	          SELECT DISTINCT [PricelistSeqnum]
	          FROM ProdCost A WITH (NOLOCK)
	          LEFT OUTER JOIN {ECTempTableRepo.EcErrorCost2TempTableName} B WITH (NOLOCK) ON (A.[SeqNum] = B.[Prod_PriceSeqNum])
	          WHERE B.[Prod_PriceSeqNum] IS NOT NULL) ";
                cmd.ExecuteNonQuery();

                // Deletes only the exactly matching cost rows, with the same test as the
                // inactivate method. The test reads the snapshot columns in EcErrorCost2, not
                // ProdCost.DateTo, so an earlier inactivate run does not change which rows match.
                cmd.CommandText = $@"
        DELETE FROM ProdCost 
        WHERE [SeqNum] IN (
	          SELECT [Prod_PriceSeqNum] 
	          FROM {ECTempTableRepo.EcErrorCost2TempTableName}
            WHERE [EC_DateFrom] = [Prod_DateFrom] AND [EC_DateTo] = [Prod_DateTo] AND [EC_Cost] = [Prod_Cost]) ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete EC832Colors with EC colors that have an error
        /// </summary>
        public void RemoveEC832ColorRecordsWithColorError()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The snapshot's SeqNum is the staging color's own SeqNum (A.SeqNum in the
                // Generate433 queries), so this deletes exactly the color rows flagged with a
                // color error.
                cmd.CommandText = $@"DELETE FROM EC_832Color WHERE [SeqNum] IN (SELECT [SeqNum] FROM {ECTempTableRepo.FindDuplicates1TempTableName} WHERE [ColorError] <> '')";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete EC_832Products with EC products that have error
        /// </summary>
        public void RemoveEC832ProductRecordsWithProductError()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Uses ProdSeqNum because SeqNum in the snapshot is the color row. A header with
                // several flagged colors appears several times, and IN still deletes it once.
                cmd.CommandText = $@"DELETE FROM EC_832Product WHERE [SeqNum] IN (SELECT [ProdSeqNum] FROM {ECTempTableRepo.FindDuplicates1TempTableName} WHERE [ProductError] <> '')";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns number of EC records in gateway
        /// </summary>
        public int GetGatewayRecordCount()
        {
            return ProdAdd.GetGatewayRecordCount();
        }

        /// <summary>
        /// Execute stored procedure to match ZENLAVO and EC products
        /// </summary>
        public void ExecuteECToGatewayStoredProcedure()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Runs the matching procedure with no parameters; ExecuteNonQuery discards any
                // result sets, and the affected-row count is not used.
                cmd.CommandText = "dbo.EC_ECToGatewayMatch";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copy EC link info from PriceEC to SKU where missing
        /// </summary>
        public void UpdateSKUFromPriceEC()
        {
            SKU.UpdateFromPriceEC();
        }

        /// <summary>
        /// Creates EC_IMP_HeaderOnlyDeleteList records 
        /// </summary>
        public void AddECHeaderOnlyDeleteListRecord(int dlSeqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Queues one staging header number in a table that must already exist.
                // DeleteEC832ProductHeaderOnlyRecords later deletes every queued number in one
                // statement, so all numbers must be queued before that call.
                cmd.CommandText = $@"INSERT INTO {ECTempTableRepo.EcHeaderOnlyDeleteListTempTableName} ([DLSeqnum]) VALUES (@DLSeqNum)";
                cmd.Parameters.AddWithValue("@DLSeqNum", dlSeqNum);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deactivates products which have no active colors
        /// </summary>
        public void DeactivateProductswithNoActiveColors()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Targets price lists whose ColorAdd rows include at least one with Status 1 and
                // none with Status 0. For example, statuses {1, 1} qualify, while {1, 0} and a
                // price list with no ColorAdd rows do not. Their ProdAdd rows with EntryType 5, a
                // Status other than 1 and a blank CancelDate get Status 1 and today's date, which
                // CONVERT style 112 writes as yyyymmdd text.
                cmd.CommandText = $@"
        UPDATE ProdAdd
        SET [Status] = 1, [CancelDate] = CONVERT(VARCHAR, GETDATE(), 112)
        WHERE [SeqNum] IN ( 
	        SELECT [SeqNum] FROM ProdAdd WHERE EntryType = 5 AND [Status] <> 1 AND CancelDate = '' AND [PriceListSeqNum] IN ( 
		        SELECT DISTINCT [PriceListSeqNum] FROM ColorAdd WITH (NOLOCK) WHERE [Status] = 1 AND [PriceListSeqNum] NOT IN ( 
			        SELECT DISTINCT [PriceListSeqNum] FROM ColorAdd WITH (NOLOCK) WHERE [Status] = 0 
			        )
		        )
	        )";
                cmd.ExecuteNonQuery();
            }
        }

        public void MeasureConsistencyCheck(Date cancelDate)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Both statements count only dated cancels on or before the supplied date:
                // CancelDate must differ from the empty string and be <= @Today, and the ProdAdd
                // row must have Status 1. A price list qualifies if any one of its ProdAdd rows
                // matches.
                SqlHelper.AddWithValue(cmd, "@Status", 1);
                SqlHelper.AddWithValue(cmd, "@MP1", 1);
                SqlHelper.AddWithValue(cmd, "@MP3", 3);
                SqlHelper.AddWithValue(cmd, "@MP4", 4);
                SqlHelper.AddWithValue(cmd, "@CancelBlank", "");
                SqlHelper.AddWithValue(cmd, "@Today", cancelDate);
                //Indoor_Count -> Checks discontinued wallcovering units and updates to Indoor MeasureType
                cmd.CommandText = $@"
        UPDATE Pricelist 
        SET [MeasureProduct] = @MP4 
        WHERE ([MeasureProduct] = @MP1 OR [MeasureProduct] = @MP3) AND [SeqNum] IN (
	        SELECT [PricelistSeqNum] 
	        FROM ProdAdd WITH (NOLOCK) 
	        WHERE [CancelDate] <> @CancelBlank AND [CancelDate] <= @Today AND ProdAdd.[Status] = @Status
	      )";
                cmd.ExecuteNonQuery();

                // WO_Count -> Checks for discontinued indoor products and updated to Wallcovering
                cmd.Parameters.Clear();
                // The collection was cleared just before, so this statement is bound only to the
                // five values it names; @MP1, @MP3 and @MP4 from the first statement are gone.
                SqlHelper.AddWithValue(cmd, "@Status", 1);
                SqlHelper.AddWithValue(cmd, "@MP0", 0);
                SqlHelper.AddWithValue(cmd, "@MP2", 2);
                SqlHelper.AddWithValue(cmd, "@CancelBlank", "");
                SqlHelper.AddWithValue(cmd, "@Today", cancelDate);
                // The two updates do not feed each other: the first writes 4 from 1 or 3, and the
                // second writes 0 from 2. Neither result value is an input of the other statement,
                // so their order does not change the outcome.
                cmd.CommandText = $@"
        UPDATE Pricelist 
        SET [MeasureProduct] = @MP0 
        WHERE [MeasureProduct] = @MP2 AND [SeqNum] IN (
	        SELECT [PricelistSeqNum]
	        FROM ProdAdd WITH (NOLOCK)
	        WHERE [CancelDate] <> @CancelBlank AND [CancelDate] <= @Today AND ProdAdd.[Status] = @Status
	      )";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts missing cost records
        /// </summary>
        public bool InsertMissingProdCostRecords()
        {
            bool isMissedProdCostInsertSuccessful = false;
            // When another process owns the lock, this logs a warning and returns false without
            // running the procedure.
            LockResults lr = DbLogon.RecordLocking.LockInsertMissingProducts();
            if (lr.OwnLock)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        Date d = new Date(DateTime.Now);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "[InsertMissingProdcostRecords]";
                        SqlHelper.AddWithValue(cmd, "@Dat", d);
                        cmd.ExecuteNonQuery();
                        // Set only after the procedure returns, so an exception leaves the result
                        // false.
                        isMissedProdCostInsertSuccessful = true;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed; the caller sees only the false
                    // result.
                    LOG.Error(ex, "ProdcutCost.InsertMissingCost");
                }
                finally
                {
                    // Runs on success and on failure, so the lock is released even when the
                    // procedure throws.
                    DbLogon.RecordLocking.UnLock(lr.LockEntry);
                }
            }
            else
            {
                LOG.Warn("Unable to obtain lock for inserting missing costs.");
            }
            return isMissedProdCostInsertSuccessful;
        }

        /// <summary>
        /// Retrieve all unprocessed records from EC_IMP_UpdateTable
        /// </summary>
        public List<EC_IMP_UpdateTable> GetAllUnprocessedUpdateRecords()
        {
            return EC_IMP_UpdateTable.GetAllUnprocessedRecords();
        }

        /// <summary>
        /// Updates all costs which are marked via Import flag
        /// </summary>
        public void UpdateAllCosts(bool didInsertMissingProdCostRecords)
        {
            // The whole update is skipped when true is passed. With false it runs, whether the
            // insert failed, did not get its lock, or was never attempted.
            if (!didInsertMissingProdCostRecords)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Must run before the next statement. It selects rows by colorseqnum = 0,
                    // which the next statement rewrites to 17, after which this filter would match
                    // nothing.
                    cmd.CommandText = "UPDATE dbo.prodcost SET [MinQty] = 1 WHERE [MinQty] = 0 AND [colorseqnum] = 0";
                    cmd.ExecuteNonQuery();

                    // These two updates run before the cost lock is requested and outside any try
                    // block. They take effect even when the lock is not obtained, and any
                    // exception they throw reaches the caller.
                    cmd.CommandText = "UPDATE dbo.prodcost SET [colorseqnum] = 17 WHERE [colorseqnum] = 0";
                    cmd.ExecuteNonQuery();
                    LockResults lr = DbLogon.RecordLocking.LockUpdateCost();
                    if (lr.OwnLock)
                    {
                        try
                        {
                            Date d = new Date();
                            // The same command is switched to stored-procedure mode; no parameters
                            // were ever added to it, so the procedure is called with none.
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandText = "NewUpdateAllProdCost";
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            LOG.Error(ex, "ProdcutCost.InsertMissingCost");
                        }
                        finally
                        {
                            // Released in finally, so a failure in the procedure does not leave
                            // the cost lock held.
                            DbLogon.RecordLocking.UnLock(lr.LockEntry);
                        }
                    }
                    else
                    {
                        LOG.Warn("Unable to obtain lock for updating costs.");
                    }
                }
            }
        }

        public EC832Product GetEC832Product(int inDLSeqNum)
        {
            return EC832ProductRepo.Get(inDLSeqNum);
        }

        public Product AddProduct(int inDLSeqNum, string inDLFOB, int inDLStore, bool copyBuyToSell, bool isStoreSpecificPricing, bool CommCostToZero)
        {
            // Loads the staging header and delegates; a missing header reaches the other overload
            // as null and throws there.
            EC832Product ec832Product = EC832ProductRepo.Get(inDLSeqNum);
            return AddProduct(inDLSeqNum, inDLFOB, inDLStore, copyBuyToSell, isStoreSpecificPricing, CommCostToZero, ec832Product);
        }

        public Product AddProduct(int inDLSeqNum, string inDLFOB, int inDLStore, bool copyBuyToSell, bool isStoreSpecificPricing, bool CommCostToZero, EC832Product ec832Product)
        {
            // A null header throws, whereas the checks below return null for headers that exist
            // but cannot be imported.
            if (ec832Product == null)
            {
                throw new NullReferenceException($"Unable to find EC832Product record associated with dlSeqNum: {inDLSeqNum}");
            }

            // Without a product code nothing is written: the method logs and returns null before
            // any repository call.
            if (String.IsNullOrEmpty(ec832Product.PrCode))
            {
                LOG.Warn($"Unable to import EC832Product. No product code. Seqnum:{ec832Product.SeqNum} Pid_StyleName:{ec832Product.Pid_StyleName} ");
                return null;
            }

            // An unknown selling unit stops the import only for item inventory. Roll goods get
            // SquareYard written onto ec832Product itself, so the caller's object carries the
            // change. Any other inventory type continues with Unknown.
            if (ec832Product.SellingUnit_UomType == fcB2BUOMType.Unknown)
            {
                if (ec832Product.InventoryType == InventoryType.Item)
                {
                    LOG.Warn($"Unable to import EC832Product. UOM is Unknown. Seqnum:{ec832Product.SeqNum} Pid_StyleName:{ec832Product.Pid_StyleName} ");
                    return null;
                }

                else if (ec832Product.InventoryType == InventoryType.Roll)
                {
                    ec832Product.SellingUnit_UomType = fcB2BUOMType.SquareYard;
                }
            }

            // Costs are required only when colors exist. A header with colors but no cost rows is
            // rejected, while one with neither colors nor costs goes on to be added.
            if (ec832Product.EC_832ProdCosts.Count == 0 && ec832Product.EC832Colors.Count > 0)
            {
                LOG.Warn($"Unable to import EC832Product. Cost is missing. Seqnum:{ec832Product.SeqNum} Pid_StyleName:{ec832Product.Pid_StyleName} ");
                return null;
            }

            // The product is created first because each cost call below needs the returned
            // Product.
            Product product = ProductRepo.Add(ec832Product, inDLFOB, inDLStore, copyBuyToSell, isStoreSpecificPricing, CommCostToZero);

            // The cost date is chosen in the order EffectiveDate, then PendingDate, then null. For
            // example, a header with no effective date but a pending date gets its cost dated by
            // the pending date. Every branch passes _1_NEW as the report value.
            if (ec832Product.EffectiveDate != null)
            {
                CostRepo.Add(inDLSeqNum, inDLFOB, product, ec832Product, ec832Product.EffectiveDate, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, CommCostToZero);
            }
            else if (ec832Product.PendingDate != null)
            {
                CostRepo.Add(inDLSeqNum, inDLFOB, product, ec832Product, ec832Product.PendingDate, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, CommCostToZero);
            }
            else
            {
                CostRepo.Add(inDLSeqNum, inDLFOB, product, ec832Product, null, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, CommCostToZero);
            }

            return product;
        }

        public void AddCost(int dlSeqNum, string dlFob, Product product, EC832Product ec832Product, Date effectiveDate, int impRpt, fcB2BUOMType uom, bool CommCostToZero)
        {
            // Pass-through that lets a caller choose the date and report value, unlike AddProduct
            // and UpdateProduct, which always use _1_NEW.
            CostRepo.Add(dlSeqNum, dlFob, product, ec832Product, effectiveDate, impRpt, uom, CommCostToZero);
        }

        public Product UpdateProduct(int inDLSeqNum, int prodSeqNum, string fob, int headerOnly, EcommerceImportParameters importParameters)
        {
            // No null check happens here; a missing header reaches the overload below, which
            // throws.
            EC832Product ec832Product = EC832ProductRepo.Get(inDLSeqNum);
            return UpdateProduct(ec832Product, prodSeqNum, fob, headerOnly, importParameters);
        }

        public Product UpdateProduct(EC832Product ec832Product, int prodSeqNum, string fob, int headerOnly, EcommerceImportParameters importParameters)
        {
            if (ec832Product == null)
            {
                throw new NullReferenceException($"EC832Product record can not be null");
            }
            // Reloads the existing product by number, since its ECProductID decides which path
            // runs below.
            Product product = Product.Get(prodSeqNum);

            // When gateway headers may be updated and the product already carries an ECProductID,
            // the product itself is not rewritten. Only a cost is added, and the loaded product is
            // refreshed before it is returned.
            if (importParameters.CanUpdateGatewayHeaders && !String.IsNullOrEmpty(product.ECProductID))
            {
                // The date follows the same EffectiveDate, PendingDate, null order as AddProduct,
                // and the header's own SeqNum is passed as the download number.
                if (ec832Product.EffectiveDate != null)
                {
                    CostRepo.Add(ec832Product.SeqNum, fob, product, ec832Product, ec832Product.EffectiveDate, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, importParameters.CommCostToZero);
                }

                else if (ec832Product.PendingDate != null)
                {
                    CostRepo.Add(ec832Product.SeqNum, fob, product, ec832Product, ec832Product.PendingDate, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, importParameters.CommCostToZero);
                }

                else
                {
                    CostRepo.Add(ec832Product.SeqNum, fob, product, ec832Product, null, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, importParameters.CommCostToZero);
                }

                product.Refresh();
                return product;
            }

            // Otherwise the repository rewrites the product, and its result replaces the loaded
            // instance before the cost is added against it.
            product = ProductRepo.Update(ec832Product, prodSeqNum, fob, headerOnly, importParameters);

            if (ec832Product.EffectiveDate != null)
            {
                CostRepo.Add(ec832Product.SeqNum, fob, product, ec832Product, ec832Product.EffectiveDate, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, importParameters.CommCostToZero);
            }

            else if (ec832Product.PendingDate != null)
            {
                CostRepo.Add(ec832Product.SeqNum, fob, product, ec832Product, ec832Product.PendingDate, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, importParameters.CommCostToZero);
            }

            else
            {
                CostRepo.Add(ec832Product.SeqNum, fob, product, ec832Product, null, ECImportParameters._1_NEW, ec832Product.SellingUnit_UomType, importParameters.CommCostToZero);
            }

            return product;
        }

        public Product CloneProduct(int productSeqNum)
        {
            return ProductRepo.Clone(productSeqNum);
        }

        public List<Zenlavo.Model.Composite.Color> AddColor(int dlSeqNum, int prodSeqNum, string senderID, bool inColorMove, bool copyBuyToSell)
        {
            return ColorRepo.Add(dlSeqNum, prodSeqNum, senderID, inColorMove, copyBuyToSell);
        }

        public void UpdateColor(Product product, int dlSeqNum, bool canCopyBuyToSell)
        {
            // Each call starts from freshly dropped and recreated scratch tables, so rows from a
            // previous header cannot mix with this one. The tables are filled for this download
            // number and product before ColorRepo.Update runs.
            ECTempTableRepo.DropECIMPColorDescTable();
            ECTempTableRepo.DropECIMPColorAddTable();
            ECTempTableRepo.DropECIMPSKUTable();

            EC_IMP_ColorDesc.CreateTable();
            EC_IMP_ColorAdd.CreateTable();
            EC_IMP_SKU.CreateTable();

            EC_IMP_ColorDesc.GenerateRecords(dlSeqNum, product.SeqNum);
            EC_IMP_ColorAdd.GenerateRecords(dlSeqNum, product.SeqNum);
            EC_IMP_SKU.GenerateRecords(dlSeqNum, product.SeqNum);

            ColorRepo.Update(product, dlSeqNum, canCopyBuyToSell);
        }

        public int GetEC832ProductMissingColorRecordCount()
        {
            int recordCount = 0;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Counts staging headers with no color rows at all; a header with even one color
                // row is not counted.
                cmd.CommandText = @"SELECT COUNT(*) FROM EC_832Product WHERE [Seqnum] NOT IN (    SELECT [ProdSeqnum]    FROM EC_832Color WITH (NOLOCK) )";
                recordCount = Convert.ToInt32((cmd.ExecuteScalar()));
            }
            return recordCount;
        }

        public void DeleteEC832ProductHeaderOnlyRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Deletes every header queued by AddECHeaderOnlyDeleteListRecord; the queue table
                // is left in place, and its numbers remain after the delete.
                cmd.CommandText = $@"
          DELETE FROM EC_832Product 
          WHERE [SeqNum] IN (
	            SELECT [DLSeqNum] 
	            FROM {ECTempTableRepo.EcHeaderOnlyDeleteListTempTableName} WITH (NOLOCK) )";
                cmd.ExecuteNonQuery();
            }
        }

        public void Delete832ProductWithoutColorOrUniqueID()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Removes headers that have no color rows and an empty ECUniqueID. Headers without
                // colors but with a unique ID are kept, since the no-color lookups below only
                // handle headers that have one.
                cmd.CommandText = $@"DELETE FROM EC_832Product WHERE [SeqNum] NOT IN (SELECT DISTINCT [ProdSeqnum] FROM EC_832Color) AND [ECUniqueID] = '' ";
                cmd.ExecuteNonQuery();
            }
        }

        public List<int> GetECStoreSpecificStoreCodes(int dlSeqNum)
        {
            List<int> li = new List<int>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The WHERE on B.seqNum means a store row is returned only when the given header
                // has the same sender and account. Duplicate store rows come back duplicated, and
                // no match gives an empty list.
                cmd.CommandText = "SELECT [StoreCode] FROM EC_StoreSpec A WITH (NOLOCK) LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) ON (A.[Senderid] = B.[senderid] AND A.[accountnum] = B.[accountnum]) WHERE B.[seqNum] = @SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", dlSeqNum);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public List<int> GetECStoreSpecificStoreCodes(string senderID, string accountNumber)
        {
            List<int> li = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same store list, looked up directly by sender and account without going through
                // a staging header.
                cmd.CommandText = "SELECT [StoreCode] FROM EC_StoreSpec WITH (NOLOCK) WHERE [SenderID] = @SenderID AND [AccountNum] = @AccountNumber";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public void MergeProducts(int mergeSeqNum, int duplicateSeqNum)
        {
            ProductRepo.Merge(mergeSeqNum, duplicateSeqNum);
        }

        public List<(int, string, string)> RetrieveStoreSpecificNoColorTupleList()
        {
            List<(int, string, string)> li = new List<(int, string, string)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Reads the whole table with no filter and returns each row as (store code,
                // sender, account).
                cmd.CommandText = "SELECT [StoreCode], [SenderID], [AccountNum] FROM EC_StoreSpec WITH (NOLOCK)";
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetString(1), results.GetString(2)));
                    }
                }
            }

            return li;
        }

        public int GetECListNoColorRecordCount()
        {
            int recordCount;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The no-color scratch table must exist; every row in it is counted.
                cmd.CommandText = "SELECT COUNT(*) FROM  " + ECTempTableRepo.EcListNoColorTempTableName;
                recordCount = Convert.ToInt32(cmd.ExecuteScalar());
            }

            return recordCount;
        }

        public List<(int, int, string, string)> GetECListNoColor_SingleMatchesWithCost()
        {
            List<(int, int, string, string)> li = new List<(int, int, string, string)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Keeps no-color headers with VersionType below 3.2 whose SeqNum occurs exactly
                // once in the join to the product list, that is, exactly one product matched on
                // sender, account, unique ID and FOB. A header with no match also occurs once, but
                // its NULL b.SeqNum is filtered out, so only real single matches return. Each
                // tuple is (staging SeqNum, product SeqNum, staging FOB, product ECuniqueID).
                cmd.CommandText = $@"
        SELECT A.[SeqNum] AS [DL_SeqNum], b.[SeqNum] AS [Prod_SeqNum], A.[Fob] AS [DL_FOB], B.[ECuniqueID]
        FROM {ECTempTableRepo.EcListNoColorTempTableName} A WITH (NOLOCK)
        LEFT OUTER JOIN {ECTempTableRepo.EcProductsListTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[ECUniqueID] = B.[ECUniqueID] AND A.[Fob] = B.[FobPoint])
        WHERE A.[VersionType] < 3.2 AND A.[SeqNum] IN (
	        SELECT A.[SeqNum] 
	        FROM {ECTempTableRepo.EcListNoColorTempTableName} A WITH (NOLOCK) 
	        LEFT OUTER JOIN {ECTempTableRepo.EcProductsListTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[ECUniqueID] = B.[ECUniqueID] AND A.[Fob] = B.[FobPoint])
	        GROUP BY A.[SeqNum]
	        HAVING COUNT(A.[SeqNum]) = 1)
        AND b.[SeqNum] IS NOT NULL
        ORDER BY A.[SeqNum], B.[SeqNum]";
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetInt32(1), results.GetString(2), results.GetString(3)));
                    }
                }
            }

            return li;
        }

        public List<(int, int, string, string)> GetECListNoColor_MultipleMatchesWithCost()
        {
            List<(int, int, string, string)> li = new List<(int, int, string, string)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same join, but keeps headers that matched more than one product. Ordering by
                // ECuniqueID first keeps the rows for one unique ID together, then by staging and
                // product number. For example, header 10 matching products 5 and 7 yields (10, 5,
                // ...) before (10, 7, ...).
                cmd.CommandText = $@"
        SELECT A.[SeqNum] AS [DL_SeqNum], b.[SeqNum] AS [Prod_SeqNum], A.[Fob] AS [DL_FOB], B.[ECuniqueID]
        FROM {ECTempTableRepo.EcListNoColorTempTableName} A WITH (NOLOCK)
        LEFT OUTER JOIN {ECTempTableRepo.EcProductsListTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[ECUniqueID] = B.[ECUniqueID] AND A.[Fob] = B.[FobPoint])
        WHERE A.[VersionType] < 3.2 AND A.[SeqNum] in (
	        SELECT A.[SeqNum] 
	        FROM {ECTempTableRepo.EcListNoColorTempTableName} A WITH (NOLOCK)
	        LEFT OUTER JOIN {ECTempTableRepo.EcProductsListTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[ECUniqueID] = B.[ECUniqueID] AND A.[Fob] = B.[FobPoint])
	        GROUP BY A.[SeqNum]
	        HAVING COUNT(A.[SeqNum]) > 1)
        AND B.[SeqNum] IS NOT NULL
        ORDER BY B.[ECuniqueID], A.[SeqNum], B.[SeqNum]";
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetInt32(1), results.GetString(2), results.GetString(3)));
                    }
                }
            }

            return li;
        }

        public List<(int, int, string, string)> GetECListNoColor_Version32WithCost()
        {
            List<(int, int, string, string)> li = new List<(int, int, string, string)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // For VersionType 3.2 and above the GROUP BY has no HAVING clause, so every
                // matched header is returned, whether it matched one product or several.
                cmd.CommandText = $@"
        SELECT A.[SeqNum] AS [DL_SeqNum], b.[SeqNum] AS [Prod_SeqNum], A.[Fob] AS [DL_FOB], B.[ECuniqueID]
        FROM {ECTempTableRepo.EcListNoColorTempTableName} A WITH (NOLOCK)
        LEFT OUTER JOIN {ECTempTableRepo.EcProductsListTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[ECUniqueID] = B.[ECUniqueID] AND A.[Fob] = B.[FobPoint])
        WHERE A.[VersionType] >= 3.2 AND A.[SeqNum] IN (
	        SELECT A.[SeqNum] 
	        FROM {ECTempTableRepo.EcListNoColorTempTableName} A WITH (NOLOCK) 
	        LEFT OUTER JOIN {ECTempTableRepo.EcProductsListTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[ECUniqueID] = B.[ECUniqueID] AND A.[Fob] = B.[FobPoint])
	        GROUP BY A.[SeqNum])
        AND b.[SeqNum] IS NOT NULL
        ORDER BY A.[SeqNum], B.[SeqNum]";
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetInt32(1), results.GetString(2), results.GetString(3)));
                    }
                }
            }

            return li;
        }

        /// <summary>
        /// Each query also selects the matched header's FOB and unique ID, which are read as
        /// ordinals 2 and 3.
        /// </summary>
        public List<(int, int, string, string)> GetECListNoColor_RecordsWithNoCost(bool isStoreSpecific, bool isOnlyTaggedRecords, string senderId = null, string accountNumber = null)
        {
            List<(int, int, string, string)> li = new List<(int, int, string, string)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                if (isStoreSpecific)
                {
                    // Headers qualify when they have no color rows, no cost rows and a non-empty
                    // ECUniqueID, and match the product list on sender, account and unique ID. FOB
                    // is not part of this join, so the FOB comes from the matched product, and
                    // COALESCE turns a NULL FobPoint into an empty string. This form also pins
                    // sender and account to the parameters, and the flag appends the fixed Tag = 1
                    // text.
                    cmd.CommandText = $@"
          SELECT A.[SeqNum] AS [DL_SeqNum], B.[SeqNum] AS [Prod_SeqNum], COALESCE(B.[FobPoint], '') AS [DL_FOB], B.[ECUniqueID]
          FROM EC_832Product A WITH (NOLOCK)
          LEFT OUTER JOIN {ECTempTableRepo.EcProductsListTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[ECUniqueID] = B.[ECUniqueID])
          WHERE A.[SeqNum] NOT IN (
	          SELECT DISTINCT [ProdSeqnum]
	          FROM EC_832Color WITH (NOLOCK)) 
          AND A.[ECUniqueID] <> ''
          AND A.[SeqNum] NOT IN (
	          SELECT DISTINCT [ProdSeqnum]
	          FROM EC_832ProdCost WITH (NOLOCK)) 
          AND B.[SeqNum] IS NOT NULL AND A.[SenderId] = @SenderId AND A.[AccountNum] = @AccountNumber {(isOnlyTaggedRecords ? "AND A.[Tag] = 1" : "")}";
                    SqlHelper.AddWithValue(cmd, "@SenderId", senderId);
                    SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
                }
                else
                {
                    // Without store specificity, senderId and accountNumber are ignored and all
                    // qualifying headers are returned.
                    cmd.CommandText = $@"
          SELECT A.[SeqNum] AS [DL_SeqNum], B.[SeqNum] AS [Prod_SeqNum], COALESCE(B.[FobPoint], '') AS [DL_FOB], B.[ECUniqueID]
          FROM EC_832Product A WITH (NOLOCK)
          LEFT OUTER JOIN {ECTempTableRepo.EcProductsListTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[ECUniqueID] = B.[ECUniqueID])
          WHERE A.[SeqNum] NOT IN (
          	SELECT DISTINCT [ProdSeqnum]
          	FROM EC_832Color WITH (NOLOCK)) 
          AND A.[ECUniqueID] <> ''
          AND A.[SeqNum] NOT IN (
          	SELECT DISTINCT [ProdSeqnum]
          	FROM EC_832ProdCost WITH (NOLOCK)) 
          AND B.[SeqNum] IS NOT NULL {(isOnlyTaggedRecords ? "AND A.[Tag] = 1" : "")}";
                }
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetInt32(1), results.GetString(2), results.GetString(3)));
                    }
                }
            }

            return li;
        }

        public void CreateHeaderImportTable()
        {
            // Dropped first because CREATE TABLE fails when the table already exists.
            ECTempTableRepo.DropHeaderImportTempTable();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // SeqNum is an identity starting at 1. The other columns default to 0 or an empty
                // string, and the inserts in GenerateHeaderImportRecords fill every column except
                // SeqNum.
                cmd.CommandText = $@"
        CREATE TABLE {ECTempTableRepo.HeaderImportTempTableName} (
	      [SeqNum] [INT] IDENTITY(1,1) NOT NULL,
	      [Type]   [INT] NOT NULL DEFAULT(0),
	      [TableNumber] [INT] DEFAULT (0),
	      [SenderID] VARCHAR(15) NOT NULL DEFAULT (''),
	      [AccountNum] VARCHAR(30) NOT NULL DEFAULT (''),
	      [SKU] VARCHAR(48) NOT NULL DEFAULT (''), 
	      [AssocProdNum] VARCHAR(48) NOT NULL DEFAULT ('') )";
                cmd.ExecuteNonQuery();
            }
        }

        public void GenerateHeaderImportRecords(int type, int seqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Type 1 builds rows for every header listed in EC_IMP_ECImported and ignores
                // seqNum; any other type builds rows only for the header seqNum.
                if (type == 1)
                {
                    // Type 1 rows come from product-level associations. The color join repeats
                    // each association once per color of the header so each SKU gets a row, and
                    // GROUP BY keeps one row per sender, account, SKU and associated product,
                    // carrying the highest association SeqNum. For example, a header with two
                    // colors of different SKUs and one association yields two rows.
                    cmd.CommandText = $@"
          INSERT INTO {ECTempTableRepo.HeaderImportTempTableName} ([Type],[TableNumber],[SenderID],[AccountNum],[SKU],[AssocProdNum])
          SELECT 1, MAX(A.[SeqNum]), [SenderID], [AccountNum], [Sku], A.[AssocProdNum]
          FROM EC_832ProdAssoc A WITH (NOLOCK)
          LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) ON (A.[ProdSeqNum] = B.[SeqNum])
          LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (C.[ProdSeqNum] = B.[SeqNum])
          WHERE B.[SeqNum] IN (SELECT [ProdSeqNum] FROM EC_IMP_ECImported WITH (NOLOCK))
          GROUP BY [SenderID], [AccountNum], [Sku], A.[AssocProdNum]";
                    cmd.ExecuteNonQuery();

                    // Type 2 rows come from color-level associations, joined through the color to
                    // its header; rows without a SKU are skipped.
                    cmd.CommandText = $@"
          INSERT INTO {ECTempTableRepo.HeaderImportTempTableName} ([Type],[TableNumber],[SenderID],[AccountNum],[SKU],[AssocProdNum])
          SELECT 2, MAX(A.[SeqNum]), [SenderID], [AccountNum], [Sku], A.[AssocProdNum]
          FROM EC_832ProdAssocColor A WITH (NOLOCK)
          LEFT OUTER JOIN EC_832Color B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[SeqNum])
          LEFT OUTER JOIN EC_832Product C WITH (NOLOCK) ON (B.[ProdSeqNum] = C.[SeqNum])
          WHERE [Sku] IS NOT NULL AND B.[ProdSeqNum] IN (SELECT [ProdSeqNum] FROM EC_IMP_ECImported WITH (NOLOCK))
          GROUP BY [SenderID], [AccountNum], [Sku], A.[AssocProdNum]";
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // Added once before the text, because both statements in this branch use
                    // @SeqNum.
                    SqlHelper.AddWithValue(cmd, "@SeqNum", seqNum);
                    // The single-header form has no GROUP BY, so repeated sender, account, SKU and
                    // association combinations stay as separate rows, each with its own
                    // association SeqNum.
                    cmd.CommandText = $@"
          INSERT INTO {ECTempTableRepo.HeaderImportTempTableName} ([Type],[TableNumber],[SenderID],[AccountNum],[SKU],[AssocProdNum])
          SELECT 1, A.[SeqNum], [SenderID], [AccountNum], [Sku], A.[AssocProdNum]
          FROM EC_832ProdAssoc A WITH (NOLOCK)
          LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) ON (A.[ProdSeqNum] = B.[SeqNum])
          LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (C.[ProdSeqNum] = B.[SeqNum])
          WHERE B.[SeqNum] = @SeqNum";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $@"
          INSERT INTO {ECTempTableRepo.HeaderImportTempTableName} ([Type],[TableNumber],[SenderID],[AccountNum],[SKU],[AssocProdNum])
          SELECT 2, A.[SeqNum], [SenderID], [AccountNum], [Sku], A.[AssocProdNum]
          FROM EC_832ProdAssocColor A WITH (NOLOCK)
          LEFT OUTER JOIN EC_832Color B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[SeqNum])
          LEFT OUTER JOIN EC_832Product C WITH (NOLOCK) ON (B.[ProdSeqNum] = C.[SeqNum])
          WHERE [Sku] IS NOT NULL AND B.[ProdSeqNum] = @SeqNum";
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void GenerateCurrentProductRecords()
        {
            // Dropped first because the SELECT ... INTO below recreates it.
            ECTempTableRepo.DropCurrentProductTempTable();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Snapshot of existing price-list colors with their SKU and EC sender and account,
                // limited to rows with a non-empty sender and SKU. GenerateHeaderAssociatedRecords
                // joins it twice, once for the parent and once for the child.
                cmd.CommandText = $@"
        SELECT A.[SeqNum], A.[Supplier_Style], C.[ColorSeqNum], C.[ColorDesc], B.[SenderID], [AcctNum], [Sku], A.[Store_Code]
        INTO {ECTempTableRepo.CurrentProductTempTableName}
        FROM PriceList A WITH (NOLOCK)
        LEFT OUTER JOIN PriceEC B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum])
        LEFT OUTER JOIN ColorDesc C WITH (NOLOCK) ON (A.[SeqNum] = C.[SeqNum])
        LEFT OUTER JOIN Sku D WITH (NOLOCK) ON (D.[ColorSeqNum] = C.[ColorSeqNum])
        WHERE B.[SenderID] <> '' AND [SKU] <> '' ";
                cmd.ExecuteNonQuery();
            }
        }

        public void GenerateHeaderAssociatedRecords()
        {
            ECTempTableRepo.DropHeaderAssocListTempTableName();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Each header-import row is resolved twice. B finds the existing product for the
                // parent SKU, C finds the one for the associated product number, both under the
                // same sender and account, and the pair is kept when both are on the same store
                // code.
                cmd.CommandText = $@"
        SELECT B.[SeqNum] AS [Parent_Head], B.[Supplier_Style], B.[ColorSeqNum] AS [Parent_Color], B.[ColorDesc], B.[SKU] AS [Parent_Sku], C.[SeqNum] AS [Child_Head], C.[ColorSeqNum] AS [Child_Color], C.[Sku] AS [Child_SKU], B.[Store_Code] AS [Store]
        INTO {ECTempTableRepo.HeaderAssocListTempTableName}
        FROM {ECTempTableRepo.HeaderImportTempTableName} A WITH (NOLOCK)
        LEFT OUTER JOIN {ECTempTableRepo.CurrentProductTempTableName} B WITH (NOLOCK) ON (A.[SenderID] = B.[SenderID] AND A.[AccountNum] = B.[AcctNum] AND A.[Sku] = b.[SKU])
        LEFT OUTER JOIN {ECTempTableRepo.CurrentProductTempTableName} C WITH (NOLOCK) ON (A.[SenderID] = C.[SenderID] AND A.[AccountNum] = C.[AcctNum] AND A.[AssocProdNum] = C.[Sku])
        WHERE (B.[SeqNum] IS NOT NULL OR C.[SeqNum] IS NOT NULL) AND B.[Store_Code] = C.[Store_Code]";
                cmd.ExecuteNonQuery();
            }
        }

        public void RemoveNullHeaderAssociatedRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Removes rows whose associated product was not found, so the later steps only see
                // parent rows that have a child.
                cmd.CommandText = "DELETE FROM " + ECTempTableRepo.HeaderAssocListTempTableName + " WHERE [Child_Head] IS NULL";
                cmd.ExecuteNonQuery();
            }
        }

        public void GenerateDistinctHeaderRecords()
        {
            ECTempTableRepo.DropDistinctHeaderTempTable();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // One row per parent price list, color, SKU and store, however many children it
                // has, so each parent becomes a single header candidate.
                cmd.CommandText = $@"
        SELECT DISTINCT [Parent_Head], [Supplier_Style], [Parent_Color], [ColorDesc], [Parent_SKU], [Store]
        INTO {ECTempTableRepo.DistinctHeaderTempTableName}
        FROM {ECTempTableRepo.HeaderAssocListTempTableName} WITH (NOLOCK)";
                cmd.ExecuteNonQuery();
            }
        }

        public void GenerateHeaderExistsRecords()
        {
            ECTempTableRepo.DropHeaderExistsTempTable();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Finds ECOMMERCE bundle masters that already exist for a parent, matched on price
                // list, color and store. The master's SeqNum carried into this table is what
                // RemoveExistingEcommerceChildren deletes by.
                cmd.CommandText = $@"
        SELECT *
        INTO {ECTempTableRepo.HeaderExistsTempTableName}
        FROM dbo.ProductBundleMaster A WITH (NOLOCK)
        LEFT OUTER JOIN {ECTempTableRepo.DistinctHeaderTempTableName} B WITH (NOLOCK) ON (A.[PricelistSeqNum] = B.[Parent_Head] AND A.[ColorSeqNum] = B.[Parent_Color] AND A.[Store_Code] = B.[Store])
        WHERE B.[Parent_Head] IS NOT NULL AND A.[Source] = 'ECOMMERCE'";
                cmd.ExecuteNonQuery();
            }
        }

        public void RemoveExistingEcommerceChildren()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Clears the ECOMMERCE children of existing bundles so
                // InsertNewProductBundleChildren adds the current set without keeping old ones;
                // children from any other source stay.
                cmd.CommandText = $@"DELETE FROM ProductBundleDetail WHERE [Source] = 'ECOMMERCE' AND [BundleSeqNum] IN (SELECT [SeqNum] FROM {ECTempTableRepo.HeaderExistsTempTableName} WITH (NOLOCK))";
                cmd.ExecuteNonQuery();
            }
        }

        public void InsertNewProductBundleHeaders()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Adds a master only for parents not found in the exists table. The name is the
                // style, ' - ' and the color description, cut to 79 characters by SUBSTRING. For
                // example, a 60-character style and a 30-character description give 93 characters,
                // of which the first 79 are kept.
                cmd.CommandText = $@"
        INSERT INTO [dbo].[ProductBundleMaster] ([BundleName],[PriceListSeqNum],[ColorSeqNum],[SKU],[DefaultQty],[Store_Code],[Source],[Width],[Length])
        SELECT SUBSTRING(A.[Supplier_Style] + ' - ' + A.[ColorDesc],1,79) as [BundleName], A.[Parent_Head], A.[Parent_Color], A.[Parent_SKU],0,A.[Store],'ECOMMERCE','',''  
        FROM {ECTempTableRepo.DistinctHeaderTempTableName} A WITH (NOLOCK)
        LEFT OUTER JOIN {ECTempTableRepo.HeaderExistsTempTableName} B WITH (NOLOCK) ON (A.[Parent_Head] = B.[Parent_Head] AND A.[Parent_Color] = B.[Parent_Color])
        WHERE B.[Parent_Head] IS NULL";
                cmd.ExecuteNonQuery();
            }
        }

        public void InsertNewProductBundleChildren()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Must run after the header insert so new masters can be found. Each associated
                // child row takes BundleSeqNum from the ECOMMERCE master matched on its parent
                // price list and color.
                cmd.CommandText = $@"
        INSERT INTO [dbo].[ProductBundleDetail] ([BundleSeqNum],[PriceListSeqNum],[ColorSeqNum],[SKU],[DetailName],[DefaultQty],[Store_Code],[Source],[Width],[Length])
        SELECT [SeqNum], [Child_Head], [Child_Color], [Child_SKu],'',0,A.[Store],'ECOMMERCE','','' 
        FROM {ECTempTableRepo.HeaderAssocListTempTableName} A WITH (NOLOCK)
        LEFT OUTER JOIN [ProductBundleMaster] B WITH (NOLOCK) ON (A.[Parent_Head] = B.[PriceListSeqNum] AND A.[Parent_Color] = B.[ColorSeqNum] AND [Source] = 'ECOMMERCE' AND ([Seqnum] IS NOT NULL OR [Child_Head] IS NOT NULL) )";
                cmd.ExecuteNonQuery();
            }
        }

        public void DeleteImportedRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Deletes every staging header listed in EC_IMP_ECImported; the list itself is not
                // cleared here.
                cmd.CommandText = "DELETE FROM EC_832Product WHERE [SeqNum] IN (SELECT [ProdSeqNum] FROM EC_IMP_ECImported WITH (NOLOCK))";
                cmd.ExecuteNonQuery();
            }
        }

        public void DeleteEcommercePriceListRecordsMissingColorDesc()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Removes price lists that have an EntryType 5 ProdAdd row but no ColorDesc rows
                // at all.
                cmd.CommandText = "DELETE FROM Pricelist WHERE [SeqNum] IN (SELECT [PriceListSeqNum] FROM ProdAdd WITH (NOLOCK) WHERE [EntryType] = 5 AND [PricelistSeqNum] NOT IN (SELECT DISTINCT [SeqNum] FROM ColorDesc WITH (NOLOCK)))";
                cmd.ExecuteNonQuery();
            }
        }

        public void FindDuplicatesInProducts()
        {
            // The three helper tables are created before the duplicate list is built and dropped
            // after it, so only DupliclatesEC outlasts this method.
            ECTempTableRepo.CreateProductsInfoTempTable();
            ECTempTableRepo.CreateDuplicatesTempTable();
            ECTempTableRepo.CreateFindDuplicate1TempTable();

            // Dropped first because the SELECT ... INTO below recreates it.
            ECTempTableRepo.DropDupliclatesECTempTable();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // For each duplicate product key (sender, account, FOB, SKU), the matching
                // FindDuplicates1 SeqNum is collected; a key with no match yields a NULL SeqNum.
                cmd.CommandText = $@"
        SELECT DISTINCT B.[SeqNum] INTO {ECTempTableRepo.DupliclatesECTempTableName}
        FROM {ECTempTableRepo.DuplicatesTempTableName} A WITH (NOLOCK)
        LEFT OUTER JOIN {ECTempTableRepo.FindDuplicates1TempTableName} B WITH (NOLOCK) ON (A.[SenderId] = B.[SenderId] AND B.[AccountNum] = A.[AcctNum] AND B.[Fob] = A.[FobPoint] AND A.[Sku] = B.[Sku])";
                cmd.ExecuteNonQuery();

                // NULLs become 0 because the cost-level queries exclude rows with NOT IN over this
                // table. A NULL in a NOT IN list makes the test unknown for every row, which would
                // exclude them all.
                cmd.CommandText = "UPDATE " + ECTempTableRepo.DupliclatesECTempTableName + " SET [SeqNum] = 0 WHERE [SeqNum] IS NULL";
                cmd.ExecuteNonQuery();
            }

            ECTempTableRepo.DropProductsInfoTempTable();
            ECTempTableRepo.DropDuplicatesTempTable();
            ECTempTableRepo.DropFindDuplicates1TempTable();
        }

        public void CreateCostLevelProducts_Version2(ECImportProcessType processType)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Outside the after-download process, candidates are tagged headers (Tag = 1) with
                // at least one color. Right after a download the tag is not checked, but at least
                // one color must carry a SKU already in the SKU table. Both forms skip headers
                // listed as duplicates, exclude VersionType 0 and accept versions up to 3.1.
                if (processType != ECImportProcessType.After832Download)
                {
                    // The cost join gives one row per distinct FOB of a header, and a header
                    // without cost rows gets the literal '<NULL>' so string reads and the unique
                    // index always see a value. For example, a header with FOBs X and Y yields two
                    // rows.
                    cmd.CommandText = $@"
          SELECT DISTINCT A.[SeqNum], A.[SenderID], A.[AccountNum], COALESCE(B.[Fob], '<NULL>') AS [Fob] INTO {ECTempTableRepo.EcPrimaryFileTempTableName}
          FROM EC_832Product A WITH (NOLOCK) 
          LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum])
          WHERE CAST(A.[VersionType] AS FLOAT) <> 0 AND CAST(A.[VersionType] AS FLOAT) <= 3.1  AND A.[Tag] = 1 AND A.[SeqNum] NOT IN (
	          SELECT [SeqNum] 
	          FROM {ECTempTableRepo.DupliclatesECTempTableName} WITH (NOLOCK) )
          AND A.[Seqnum] IN (
	          SELECT DISTINCT [ProdSeqNum] 
	          FROM EC_832Color WITH (NOLOCK) )";
                }
                else
                {
                    cmd.CommandText = $@"
          SELECT DISTINCT A.[SeqNum], A.[SenderID], A.[AccountNum], COALESCE(B.[Fob], '<NULL>') AS [Fob] INTO {ECTempTableRepo.EcPrimaryFileTempTableName} 
          FROM EC_832Product A WITH (NOLOCK)
          LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum])
          WHERE CAST(A.[VersionType] AS FLOAT) <> 0  AND CAST(A.[VersionType] AS FLOAT) <= 3.1  AND A.[SeqNum] NOT IN (
	          SELECT [SeqNum] 
	          FROM {ECTempTableRepo.DupliclatesECTempTableName} WITH (NOLOCK))
          AND A.[Seqnum] IN (
	          SELECT DISTINCT [ProdSeqNum] 
	          FROM EC_832Color WITH (NOLOCK) 
	          WHERE [SKU] IN (
		          SELECT [SKU] 
		          FROM SKU WITH (NOLOCK) ))";
                }
                cmd.ExecuteNonQuery();
                // SQL Server numbers the existing rows when an identity column is added. That
                // column then becomes the primary key, so the identity must be added before the
                // key.
                cmd.CommandText = "ALTER TABLE " + ECTempTableRepo.EcPrimaryFileTempTableName + " ADD [SysID] INT IDENTITY(1,1)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "ALTER TABLE " + ECTempTableRepo.EcPrimaryFileTempTableName + " ADD PRIMARY KEY ([SysID])";
                cmd.ExecuteNonQuery();
                // Indexes the same four columns the DISTINCT select produced, so each combination
                // is already unique when the index is built.
                cmd.CommandText = "CREATE UNIQUE INDEX TT_1 ON " + ECTempTableRepo.EcPrimaryFileTempTableName + " ([SeqNum], [SenderID], [AccountNum], [Fob])";
                cmd.ExecuteNonQuery();
            }
        }

        public void CreateCostLevelProducts_Version3(ECImportProcessType processType)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                if (processType != ECImportProcessType.After832Download)
                {
                    // Same selection as Version 2 but for VersionType 3.2 and above. The unique ID
                    // is carried along and becomes part of the unique index.
                    cmd.CommandText = $@"
          SELECT DISTINCT A.[SeqNum], A.[SenderID], A.[AccountNum], COALESCE(B.[Fob], '<NULL>') AS [Fob], [ECUniqueID] INTO {ECTempTableRepo.EcPrimaryFileTempTableName}
          FROM EC_832Product A WITH (NOLOCK) 
          LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum])
          WHERE CAST(A.[VersionType] AS FLOAT) >= 3.2 AND A.[Tag] = 1 AND A.[SeqNum] NOT IN (
	          SELECT [SeqNum] 
	          FROM {ECTempTableRepo.DupliclatesECTempTableName} WITH (NOLOCK) )
          AND A.[Seqnum] IN (
	          SELECT DISTINCT [ProdSeqNum] 
	          FROM EC_832Color WITH (NOLOCK) )";
                }
                else
                {
                    cmd.CommandText = $@"
          SELECT DISTINCT A.[SeqNum], A.[SenderID], A.[AccountNum], COALESCE(B.[Fob], '<NULL>') AS [Fob], [ECUniqueID] INTO {ECTempTableRepo.EcPrimaryFileTempTableName} 
          FROM EC_832Product A WITH (NOLOCK)
          LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum])
          WHERE CAST(A.[VersionType] AS FLOAT) >= 3.2 AND A.[SeqNum] NOT IN (
	          SELECT [SeqNum] 
	          FROM {ECTempTableRepo.DupliclatesECTempTableName} WITH (NOLOCK))
          AND A.[Seqnum] IN (
	          SELECT DISTINCT [ProdSeqNum] 
	          FROM EC_832Color WITH (NOLOCK) 
	          WHERE [SKU] IN (
		          SELECT [SKU] 
		          FROM SKU WITH (NOLOCK) ))";
                }
                cmd.ExecuteNonQuery();
                cmd.CommandText = "ALTER TABLE " + ECTempTableRepo.EcPrimaryFileTempTableName + " ADD [SysID] INT IDENTITY(1,1)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "ALTER TABLE " + ECTempTableRepo.EcPrimaryFileTempTableName + " ADD PRIMARY KEY ([SysID])";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE UNIQUE INDEX TT_1 ON " + ECTempTableRepo.EcPrimaryFileTempTableName + " ([SeqNum], [SenderID], [AccountNum], [Fob], [ECUniqueID])";
                cmd.ExecuteNonQuery();
            }
        }

        public List<(int, string, string, string)> RetrieveCostLevelProducts_Version2()
        {
            List<(int, string, string, string)> li = new List<(int, string, string, string)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The table already holds '<NULL>' in place of a missing FOB, so each tuple's FOB
                // is either a real FOB or that marker.
                cmd.CommandText = "SELECT [SeqNum], [SenderID], [AccountNum], COALESCE([Fob], '<NULL>') AS [Fob] FROM " + ECTempTableRepo.EcPrimaryFileTempTableName;
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        (int, string, string, string) costLevelProduct = (
                            results.GetInt32(0), results.GetString(1), results.GetString(2), results.GetString(3));

                        li.Add(costLevelProduct);
                    }
                }
            }

            return li;
        }

        public List<(int, string, string, string, string)> RetrieveCostLevelProducts_Version3()
        {
            List<(int, string, string, string, string)> li = new List<(int, string, string, string, string)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // FOB is read without COALESCE because CreateCostLevelProducts_Version3 already
                // stored the marker in place of NULL.
                cmd.CommandText = "SELECT [SeqNum], [SenderID], [AccountNum], [Fob], [ECUniqueID] FROM " + ECTempTableRepo.EcPrimaryFileTempTableName;
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        (int, string, string, string, string) costLevelProduct = (
                        results.GetInt32(0), results.GetString(1), results.GetString(2), results.GetString(3), results.GetString(4));

                        li.Add(costLevelProduct);
                    }
                }
            }

            return li;
        }

        public string GetStyle(int seqNum)
        {
            string result = string.Empty;
            // An unknown header returns an empty string; a found one returns its manufacturer
            // style name, trimmed.
            EC832Product ec832Product = EC832ProductRepo.Get(seqNum);
            if (ec832Product != null)
            {
                result = ec832Product.ManufStyleName.Trim();
            }
            return result;
        }

        public List<int> RetrieveDistinctProductSKUs_Version2(string senderID, string accountNumber, string fob, int prodSeqNum)
        {
            List<int> li = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Returns distinct Pricelist SeqNums that meet all of these tests: ProdAdd Status
                // 0, ColorAdd Status 0, the given EC sender, account and FOB, and at least one SKU
                // that also appears among the staging colors of prodSeqNum. The WHERE tests on B,
                // C, E and F discard rows whose left joins found nothing.
                cmd.CommandText = @"SELECT DISTINCT A.[SeqNum] FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNum AND B.[FOBPoINt] = @FOB AND E.[Sku] IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum ) ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNum", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public List<int> RetrieveDistinctProductSKUsStoreSpecific_Version2(string senderID, string accountNumber, string fob, int prodSeqNum, int store)
        {
            List<int> li = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same as the non-store form, but the store test on A.Store_Code sits inside the
                // SKU subquery, where it refers to the outer price list.
                cmd.CommandText = @"SELECT DISTINCT A.SeqNum FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.SeqNum = B.PricelistSeqNum) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.SeqNum = C.PricelistSeqNum) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.SeqNum = D.SeqNum) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.ColorSeqNum = F.ColorSeqNum) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.ColorSeqNum = E.ColorSeqNum) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNum AND B.[FOBPoINt] = @FOB AND E.[Sku] IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum AND A.[Store_Code] = @Store)";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNum", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@Store", store);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public List<int> RetrieveDistinctProductSKUs_Version3(string senderID, string accountNumber, string fob, string uniqueID, int prodSeqNum)
        {
            List<int> li = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Adds an ECUniqueID match to the Version 2 search, so only price lists carrying
                // the given unique ID are returned.
                cmd.CommandText = @"SELECT DISTINCT A.[SeqNum] FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNum AND B.[FOBPoINt] = @FOB AND A.[ECUniqueID] = @UniqueID AND E.[Sku] IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum ) ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNum", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@UniqueID", uniqueID);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public List<int> RetrieveDistinctProductSKUsStoreSpecific_Version3(string senderID, string accountNumber, string fob, string uniqueID, int prodSeqNum, int store)
        {
            List<int> li = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Combines the unique-ID match with the store test placed inside the SKU subquery.
                cmd.CommandText = @"SELECT DISTINCT A.SeqNum FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.SeqNum = B.PricelistSeqNum) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.SeqNum = C.PricelistSeqNum) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.SeqNum = D.SeqNum) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.ColorSeqNum = F.ColorSeqNum) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.ColorSeqNum = E.ColorSeqNum) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNum AND B.[FOBPoINt] = @FOB AND A.[ECUniqueID] = @UniqueID AND E.[Sku] IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum AND A.[Store_Code] = @Store )";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNum", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@UniqueID", uniqueID);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@Store", store);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public void UpdateMatchedUniqueIDMissingSKU(string senderID, string accountNumber, string fob, string uniqueID, int prodSeqNum, Date inactiveDate)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Marks colors a matched price list no longer receives. For price lists found as
                // in RetrieveDistinctProductSKUs_Version3, every ColorAdd row whose SKU is not
                // among the staging colors of prodSeqNum gets Status 1 and the given inactive
                // date. UPDATE F ... FROM changes only the ColorAdd alias. For example, existing
                // SKUs S1, S2, S3 against staging S1, S2 mark only the S3 color.
                cmd.CommandText = "UPDATE F SET F.[InActiveDate] = @InActiveDate, F.[Status]=1 FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNum AND B.[FOBPoINt] = @FOB AND A.[ECUniqueID] = @UniqueID AND E.[Sku] NOT IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum ) ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNum", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@UniqueID", uniqueID);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@InActiveDate", inactiveDate);
                cmd.ExecuteNonQuery();
            }
        }

        public void UpdateMatchedUniqueIDMissingSKUStoreSpecific(string senderID, string accountNumber, string fob, string uniqueID, int prodSeqNum, int store, Date inactiveDate)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same as the unique-ID form, with the store number added inside the NOT IN
                // subquery.
                cmd.CommandText = @"UPDATE F SET F.[InActiveDate] = @InActiveDate, F.[Status]=1 FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.SeqNum = B.PricelistSeqNum) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.SeqNum = C.PricelistSeqNum) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.SeqNum = D.SeqNum) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.ColorSeqNum = F.ColorSeqNum) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.ColorSeqNum = E.ColorSeqNum) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNum AND B.[FOBPoINt] = @FOB AND A.[ECUniqueID] = @UniqueID AND E.[Sku] NOT IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum AND A.[Store_Code] = @Store )";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNum", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@UniqueID", uniqueID);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@Store", store);
                SqlHelper.AddWithValue(cmd, "@InActiveDate", inactiveDate);
                cmd.ExecuteNonQuery();
            }
        }

        public int RetrieveExtraSKUCount(int prodSeqNum, int firstSeqNum)
        {
            int countExtraSKUs;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Counts SKUs under price list firstSeqNum (ColorDesc.SeqNum) that no staging
                // color of prodSeqNum carries. The product test is in the ON clause, so unmatched
                // SKUs survive the left join with a NULL C.SeqNum and are counted. For example,
                // SKUs S1, S2, S3 against staging S1, S2 give 1. A ColorDesc row with no SKU also
                // counts, because its NULL Sku matches nothing.
                cmd.CommandText = "SELECT COUNT(*) FROM ColorDesc A WITH (NOLOCK) LEFT OUTER JOIN Sku B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum]) LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (B.[Sku] = C.[Sku] AND C.[ProdSeqNum] = @ProdSeqNum) WHERE A.[SeqNum] = @FirstSeqNum AND C.[SeqNum] IS NULL ";
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@FirstSeqNum", firstSeqNum);
                countExtraSKUs = Convert.ToInt32(cmd.ExecuteScalar());
            }

            return countExtraSKUs;
        }

        public void DeactivateMissingSKUs(int ecColorProductSeqNum, int colorDescSeqNum, Date inactiveDate)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Marks the ColorAdd rows behind the SKUs that RetrieveExtraSKUCount counts for
                // the same two numbers, setting Status 1 and the inactive date.
                cmd.CommandText = "UPDATE D SET D.[InActiveDate] = @InActiveDate, D.[Status]=1 FROM ColorDesc A WITH (NOLOCK) LEFT OUTER JOIN ColorAdd D WITH (NOLOCK) ON (A.[ColorSeqNum] = D.[ColorSeqNum]) LEFT OUTER JOIN Sku B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum]) LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (B.[Sku] = C.[Sku] AND C.[ProdSeqNum] = @ECColorProdSeqNum) WHERE A.[SeqNum] = @ColorDescSeqNum AND C.[SeqNum] IS NULL; ";
                SqlHelper.AddWithValue(cmd, "@ECColorProdSeqNum", ecColorProductSeqNum);
                SqlHelper.AddWithValue(cmd, "@ColorDescSeqNum", colorDescSeqNum);
                SqlHelper.AddWithValue(cmd, "@InActiveDate", inactiveDate);
                cmd.ExecuteNonQuery();
            }
        }

        public void TruncateECColorMoveTempTable()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // TRUNCATE empties the table but keeps it, so the move-tracking inserts can reuse
                // it for the next product.
                cmd.CommandText = "TRUNCATE TABLE " + ECTempTableRepo.EcColorMoveTempTableName + ";";
                cmd.ExecuteNonQuery();
            }
        }

        public void TruncateECMultiMoveTempTable()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Empties the multi-move queue so the next GenerateECMultiMoveRecords call starts
                // from nothing.
                cmd.CommandText = "TRUNCATE TABLE " + ECTempTableRepo.EcMultiMoveTempTableName + ";";
                cmd.ExecuteNonQuery();
            }
        }

        public List<int> RetrieveMultipleHeaderList_Version2(string senderID, string accountNumber, string fob, int prodSeqNum, int store)
        {
            List<int> li = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same price-list search as RetrieveDistinctProductSKUs_Version2, with the store
                // test on the outer query; each returned SeqNum is a price list holding at least
                // one SKU of the staging header.
                cmd.CommandText = @"SELECT DISTINCT A.[SeqNum] FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNumber AND B.[FOBPoint] = @FOB AND E.[Sku] IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)     WHERE [ProdSeqNum] = @ProdSeqNum) AND A.Store_Code = @Store ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@Store", store);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public List<int> RetrieveMultipleHeaderList_Version3(string senderID, string accountNumber, string fob, int prodSeqNum, int store, string uniqueID)
        {
            List<int> li = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Store-limited search that also requires the price list's ECUniqueID to equal
                // uniqueID.
                cmd.CommandText = @"SELECT DISTINCT A.[SeqNum] FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNumber AND B.[FOBPoint] = @FOB AND A.[ECUniqueID] = @UniqueID AND E.[Sku] IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)     WHERE [ProdSeqNum] = @ProdSeqNum) AND A.Store_Code = @Store ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@Store", store);
                SqlHelper.AddWithValue(cmd, "@UniqueID", uniqueID);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public int GetProductExtraSKUCount(int prodSeqnum, int colorDescSeqNum)
        {
            int countExtraSKUs;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Same count as RetrieveExtraSKUCount, with the price list number passed as
                // colorDescSeqNum.
                cmd.CommandText = "SELECT COUNT(*) FROM ColorDesc A WITH (NOLOCK) LEFT OUTER JOIN Sku B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum]) LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (B.[Sku] = C.[Sku] AND C.ProdSeqNum = @ProdSeqNum) WHERE A.[SeqNum] = @ColorDescSeqNum AND C.[SeqNum] IS NULL ";
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqnum);
                SqlHelper.AddWithValue(cmd, "@ColorDescSeqNum", colorDescSeqNum);
                countExtraSKUs = Convert.ToInt32(cmd.ExecuteScalar());
            }

            return countExtraSKUs;
        }

        public void GenerateECMultiMoveRecords(int colorDescSeqNum, int prodSeqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // For one price list, queues each color number whose SKU matches a staging color
                // of prodSeqNum, together with that staging color's SeqNum. Staging colors already
                // in the color-move table are skipped, so a staging color is not queued again for
                // a later price list.
                cmd.CommandText = $@"
        INSERT INTO {ECTempTableRepo.EcMultiMoveTempTableName} ([ColorSeqNum],[SeqNum])
        SELECT A.[ColorSeqNum], C.[SeqNum]
        FROM ColorDesc A WITH (NOLOCK)
        LEFT OUTER JOIN Sku B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum])
        LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (B.[Sku] = C.[Sku] AND C.ProdSeqNum = @ProdSeqNum)
        WHERE A.[SeqNum] = @ColorDescSeqNum AND C.[SeqNum] IS NOT NULL 
        AND C.[SeqNum] NOT IN (
	        SELECT [ColorNum] 
	        FROM {ECTempTableRepo.EcColorMoveTempTableName} WITH (NOLOCK) );";
                SqlHelper.AddWithValue(cmd, "@ColorDescSeqNum", colorDescSeqNum);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                cmd.ExecuteNonQuery();
            }
        }

        public void MoveColorsToClonedProduct(int oldSeqNum, int newSeqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Both updates use the same two values, so they are bound once before the first
                // statement. ColorDesc and ColorAdd are both repointed to the new price list for
                // every queued color; updating only one would leave the two tables pointing at
                // different price lists for that color.
                SqlHelper.AddWithValue(cmd, "@OldSeqNum", oldSeqNum);
                SqlHelper.AddWithValue(cmd, "@NewSeqNum", newSeqNum);
                cmd.CommandText = $@"
        UPDATE ColorDesc 
        SET [SeqNum] = @NewSeqNum
        WHERE [SeqNum] = @OldSeqNum 
        AND [ColorSeqNum] IN (
	        SELECT [ColorSeqNum] 
	        FROM {ECTempTableRepo.EcMultiMoveTempTableName} WITH (NOLOCK) );";
                cmd.ExecuteNonQuery();
                cmd.CommandText = $@"
        UPDATE ColorAdd 
        SET [PricelistSeqNum] = @NewSeqNum
        WHERE [PricelistSeqNum] = @OldSeqNum 
        AND [ColorSeqNum] IN (
	        SELECT [ColorSeqNum] 
	        FROM {ECTempTableRepo.EcMultiMoveTempTableName} WITH (NOLOCK) );";
                cmd.ExecuteNonQuery();
            }
        }

        public List<int> RetrieveColorSeqNumForProduct(int colorDescSeqNum, int ecProdSeqNum)
        {
            List<int> li = new List<int>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Returns the color numbers under the price list whose SKU matches a staging color
                // of the product. There is no DISTINCT, so a color with several matching SKUs or
                // staging rows appears more than once.
                cmd.CommandText = @"
        SELECT A.[ColorSeqNum] 
        FROM ColorDesc A WITH (NOLOCK)
        LEFT OUTER JOIN Sku B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum])
        LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (B.[Sku] = C.[Sku] AND C.ProdSeqNum = @ProdSeqNum)
        WHERE A.[SeqNum] = @ColorDescSeqNum AND C.[SeqNum] IS NOT NULL ;";
                SqlHelper.AddWithValue(cmd, "@ColorDescSeqNum", colorDescSeqNum);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ecProdSeqNum);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add(results.GetInt32(0));
                    }
                }
            }

            return li;
        }

        public void MoveColorsToNewProduct(int newPriceListSeqNum, int oldPriceListSeqNum, int colorSeqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Moves one color. ColorDesc and ColorAdd are both repointed from the old price
                // list to the new one, and the two statements share this single bound set of
                // values.
                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", newPriceListSeqNum);
                SqlHelper.AddWithValue(cmd, "@ColorMovePriceNum", oldPriceListSeqNum);
                SqlHelper.AddWithValue(cmd, "@ColorMoveColorNum", colorSeqNum);
                cmd.CommandText = "UPDATE ColorDesc SET [SeqNum] = @PriceListSeqNum WHERE [SeqNum] = @ColorMovePriceNum AND [ColorSeqNum] = @ColorMoveColorNum ";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "UPDATE ColorAdd SET [PricelistSeqNum] = @PriceListSeqNum WHERE [PricelistSeqNum] = @ColorMovePriceNum AND [ColorSeqNum] = @ColorMoveColorNum ";
                cmd.ExecuteNonQuery();
            }
        }

        public List<(int, int)> RetrieveMatchedColors_StoreSpecific_Version2(string senderID, string accountNumber, string fob, int prodSeqNum, int store)
        {
            List<(int, int)> li = new List<(int, int)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Returns (price list SeqNum, ColorSeqNum) pairs for colors on a Status 0 product
                // and color that carry one of the staging SKUs, limited to the given sender,
                // account, FOB and store.
                cmd.CommandText = @"SELECT DISTINCT A.[SeqNum], D.[ColorSeqNum] FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE  B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNumber AND B.[FOBPoint] = @FOB AND E.[Sku] IN (    SELECT [Sku]     FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum) AND A.[Store_Code] = @Store ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@Store", store);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetInt32(1)));
                    }
                }
            }

            return li;
        }

        public List<(int, int)> RetrieveMatchedColors_StoreSpecific_Version3(string senderID, string accountNumber, string fob, int prodSeqNum, int store, string uniqueID)
        {
            List<(int, int)> li = new List<(int, int)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Adds the ECUniqueID test to the store-specific color match.
                cmd.CommandText = @"SELECT DISTINCT A.[SeqNum], D.[ColorSeqNum] FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE  B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNumber AND B.[FOBPoint] = @FOB AND A.[ECUniqueID] = @UniqueID AND E.[Sku] IN (    SELECT [Sku]     FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum) AND A.[Store_Code] = @Store ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@Store", store);
                SqlHelper.AddWithValue(cmd, "@UniqueID", uniqueID);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetInt32(1)));
                    }
                }
            }

            return li;
        }

        public List<(int, int)> RetrieveMatchedColors_Version2(string senderID, string accountNumber, string fob, int prodSeqNum)
        {
            List<(int, int)> li = new List<(int, int)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Color match without the store test, so colors from price lists on every store
                // are returned.
                cmd.CommandText = @"SELECT DISTINCT A.[SeqNum], D.[ColorSeqNum] FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNumber AND B.[FOBPoint] = @FOB AND E.[Sku] IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum) ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetInt32(1)));
                    }
                }
            }

            return li;
        }


        public List<(int, int)> RetrieveMatchedColors_Version3(string senderID, string accountNumber, string fob, int prodSeqNum, string uniqueID)
        {
            List<(int, int)> li = new List<(int, int)>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Color match by unique ID, across all stores.
                cmd.CommandText = @"SELECT DISTINCT A.[SeqNum], D.[ColorSeqNum] FROM Pricelist A WITH (NOLOCK) LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PricelistSeqNum]) LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PricelistSeqNum]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (A.[SeqNum] = D.[SeqNum]) LEFT OUTER JOIN ColorAdd F WITH (NOLOCK) ON (D.[ColorSeqNum] = F.[ColorSeqNum]) LEFT OUTER JOIN SKU E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum]) WHERE B.[Status] = 0 AND F.[Status] = 0 AND C.[SenderID] = @SenderID AND C.[AcctNum] = @AccountNumber AND B.[FOBPoint] = @FOB AND A.[ECUniqueID] = @UniqueID AND E.[Sku] IN (    SELECT [Sku]    FROM EC_832Color WITH (NOLOCK)    WHERE [ProdSeqNum] = @ProdSeqNum) ";
                SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
                SqlHelper.AddWithValue(cmd, "@FOB", fob);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@UniqueID", uniqueID);
                using (SqlDataReader results = cmd.ExecuteReader())
                {
                    while (results.Read())
                    {
                        li.Add((results.GetInt32(0), results.GetInt32(1)));
                    }
                }
            }

            return li;
        }

        public int RetrieveUnmovedEC832ColorCount(int prodSeqNum)
        {
            int countExtraSKUs;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Counts the product's staging colors not yet recorded in the color-move table; 0
                // means every staging color has been recorded as moved.
                cmd.CommandText = $@"
        SELECT COUNT(A.[SeqNum]) 
        FROM EC_832Color A WITH (NOLOCK) 
        WHERE [ProdSeqNum] = @ProdSeqNum 
        AND [SeqNum] NOT IN (
	        SELECT [ColorNum] 
	        FROM {ECTempTableRepo.EcColorMoveTempTableName} WITH (NOLOCK) ); ";
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                countExtraSKUs = Convert.ToInt32(cmd.ExecuteScalar());
            }

            return countExtraSKUs;
        }

        public void GenerateECColorMoveRecords(int colorDescSeqNum, int prodSeqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Records the staging color numbers matched under one price list, so
                // RetrieveUnmovedEC832ColorCount and GenerateECMultiMoveRecords treat them as
                // already handled.
                cmd.CommandText = $@"
        INSERT INTO {ECTempTableRepo.EcColorMoveTempTableName} ([ColorNum]) 
        SELECT C.[SeqNum] 
        FROM ColorDesc A WITH (NOLOCK)
        LEFT OUTER JOIN Sku B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum])
        LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (B.[Sku] = C.[Sku] AND C.ProdSeqNum = @ProdSeqNum)
        WHERE A.[SeqNum] = @ColorDescSeqNum AND C.[SeqNum] IS NOT NULL";
                SqlHelper.AddWithValue(cmd, "@ColorDescSeqNum", colorDescSeqNum);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                cmd.ExecuteNonQuery();
            }
        }

        public void InsertECColorCostChangeRecord(int oldSeqNum, int newSeqNum, Date dateChanged)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Writes one change row per color in the multi-move queue, all with the same old
                // and new price list numbers, the same date and Source '1'. Must run before the
                // queue is truncated.
                cmd.CommandText = $@"
        INSERT INTO EC_ColorCostChange ([ColorSeqNum], [OrginalSeqNum], [NewSeqNum], [DateChanged], [Source]) 
        SELECT [ColorSeqNum], @OldSeqNum, @NewSeqNum, @DateChanged,'1' 
        FROM {ECTempTableRepo.EcMultiMoveTempTableName} WITH (NOLOCK)";
                SqlHelper.AddWithValue(cmd, "@OldSeqNum", oldSeqNum);
                SqlHelper.AddWithValue(cmd, "@NewSeqNum", newSeqNum);
                SqlHelper.AddWithValue(cmd, "@DateChanged", dateChanged);
                cmd.ExecuteNonQuery();
            }
        }

        public void InsertECColorCostChangeRecord(int colorSeqNum, int oldSeqNum, int newSeqNum, Date dateChanged)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Single-color form, writing one change row from explicit values.
                cmd.CommandText = $@"
        INSERT INTO EC_ColorCostChange ([ColorSeqNum], [OrginalSeqNum], [NewSeqNum], [DateChanged], [Source]) 
        VALUES (@ColorSeqNum, @OldSeqNum, @NewSeqNum, @DateChanged,'1') ";
                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", colorSeqNum);
                SqlHelper.AddWithValue(cmd, "@OldSeqNum", oldSeqNum);
                SqlHelper.AddWithValue(cmd, "@NewSeqNum", newSeqNum);
                SqlHelper.AddWithValue(cmd, "@DateChanged", dateChanged);
                cmd.ExecuteNonQuery();
            }
        }

        public void InsertRecordsIntoECColorMoveFromECMultiMove()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Copies the queued staging color numbers (the multi-move SeqNum) into the
                // color-move list, so later GenerateECMultiMoveRecords calls skip those colors.
                cmd.CommandText = $@"
        INSERT INTO {ECTempTableRepo.EcColorMoveTempTableName} ([ColorNum]) 
        SELECT [SeqNum] 
        FROM {ECTempTableRepo.EcMultiMoveTempTableName} WITH (NOLOCK)";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Converts a measurement to inches. For Foot, the fractional part is read as a count of
        /// inches, not as a decimal fraction of a foot. For example, 5.06 gives (0.06 * 100) + (5 *
        /// 12) = 6 + 60 = 66. Centimeter input is divided by 2.54. Unit
        /// types not listed in the switch return 0.
        /// </summary>
        public double ToInch(double measurement, fcB2BUOMType unitOfMeasure)
        {
            double result = 0.0;

            switch (unitOfMeasure)
            {
                case fcB2BUOMType.Foot:
                    int tempFeet = (int)(measurement);
                    result = ((measurement - tempFeet) * 100) + (tempFeet * 12);
                    break;

                case fcB2BUOMType.Inch:
                    result = measurement;
                    break;

                case fcB2BUOMType.Centimeter:
                    result = measurement / 2.54;
                    break;

                // Decimal feet multiply straight by 12, so 5.5 gives 66 inches, the same result
                // the Foot case gives for 5.06.
                case fcB2BUOMType.DecimalFeet:
                    result = measurement * 12;
                    break;
            }
            return result;
        }

        public int ShipWeightRef(fcB2BUOMType unitOfMeasure)
        {
            // Looks up the ship-weight row for this unit. If none exists, one is built from the
            // unit's code and description and saved, so later calls can find it.
            ShipWeightUOM shipUOM = ShipWeightUOM.Get(unitOfMeasure);

            if (shipUOM == null)
            {
                shipUOM = new ShipWeightUOM();
                shipUOM.UOM = fcB2BUOMHelper.Get(unitOfMeasure);
                shipUOM.ShipWeightDescription = fcB2BUOMHelper.GetDesc(unitOfMeasure);
                // The new row is saved before its Seqnum is read back and returned.
                shipUOM.Save(false);
            }

            return shipUOM.Seqnum;
        }

        public double SizeConversion(double qty, fcB2BUOMType uom)
        {
            double convertedMeasurement = 0.0;
            int measurement;
            double remainder;

            switch (uom)
            {
                // For Foot, the two fractional digits are read as whole inches and turned into
                // twelfths of a foot rounded to two places: 6 inches give 0.5, 9 give 0.75 and 12
                // give one whole foot. The inner rounding fixes the value to two decimals before
                // the whole feet are subtracted.
                case fcB2BUOMType.Foot:
                    measurement = (int)qty;
                    remainder = (int)((MathHelper.Round(MathHelper.Round(qty, 2) - ((int)qty), 2)) * 100);

                    // Only remainders 0 through 12 have a branch. Any other remainder, such as 25
                    // from 5.25, leaves the result at 0.
                    if (remainder == 0)
                    {
                        convertedMeasurement = measurement;
                    }

                    else if (remainder == 1)
                    {
                        convertedMeasurement = measurement + 0.08;
                    }

                    else if (remainder == 2)
                    {
                        convertedMeasurement = measurement + 0.17;
                    }

                    else if (remainder == 3)
                    {
                        convertedMeasurement = measurement + 0.25;
                    }

                    else if (remainder == 4)
                    {
                        convertedMeasurement = measurement + 0.33;
                    }

                    else if (remainder == 5)
                    {
                        convertedMeasurement = measurement + 0.42;
                    }

                    else if (remainder == 6)
                    {
                        convertedMeasurement = measurement + 0.5;
                    }

                    else if (remainder == 7)
                    {
                        convertedMeasurement = measurement + 0.58;
                    }

                    else if (remainder == 8)
                    {
                        convertedMeasurement = measurement + 0.66;
                    }

                    else if (remainder == 9)
                    {
                        convertedMeasurement = measurement + 0.75;
                    }

                    else if (remainder == 10)
                    {
                        convertedMeasurement = measurement + 0.83;
                    }

                    else if (remainder == 11)
                    {
                        convertedMeasurement = measurement + 0.92;
                    }

                    else if (remainder == 12)
                    {
                        convertedMeasurement = measurement + 1;
                    }

                    break;

                case fcB2BUOMType.DecimalFeet:
                    convertedMeasurement = qty;
                    break;

                // Centimeters are divided by 100, so that result is in meters, and Meter passes
                // through unchanged; the foot and inch cases return feet. Unit types not listed
                // return 0.
                case fcB2BUOMType.Centimeter:
                    convertedMeasurement = qty / 100;
                    break;

                case fcB2BUOMType.Meter:
                    convertedMeasurement = qty;
                    break;

                case fcB2BUOMType.Inch:
                    // Inches split into whole feet and leftover inches: 30 gives 2 feet and 6
                    // inches, so 2.5; 7 gives 0 feet and 7 inches, so 0.58.
                    if (qty < 12)
                    {
                        measurement = 0;
                        remainder = qty;
                    }

                    else
                    {
                        measurement = (int)(qty / 12);
                        remainder = qty - (12 * measurement);
                    }

                    // The leftover must be a whole number of inches from 0 to 11 to reach a
                    // branch. For example, 30.5 leaves 6.5 and returns 0, and 12 cannot occur
                    // because whole feet were already removed.
                    if (remainder == 0)
                    {
                        convertedMeasurement = measurement;
                    }

                    else if (remainder == 1)
                    {
                        convertedMeasurement = measurement + 0.08;
                    }

                    else if (remainder == 2)
                    {
                        convertedMeasurement = measurement + 0.17;
                    }

                    else if (remainder == 3)
                    {
                        convertedMeasurement = measurement + 0.25;
                    }

                    else if (remainder == 4)
                    {
                        convertedMeasurement = measurement + 0.33;
                    }

                    else if (remainder == 5)
                    {
                        convertedMeasurement = measurement + 0.42;
                    }

                    else if (remainder == 6)
                    {
                        convertedMeasurement = measurement + 0.5;
                    }

                    else if (remainder == 7)
                    {
                        convertedMeasurement = measurement + 0.58;
                    }

                    else if (remainder == 8)
                    {
                        convertedMeasurement = measurement + 0.66;
                    }

                    else if (remainder == 9)
                    {
                        convertedMeasurement = measurement + 0.75;
                    }

                    else if (remainder == 10)
                    {
                        convertedMeasurement = measurement + 0.83;
                    }

                    else if (remainder == 11)
                    {
                        convertedMeasurement = measurement + 0.92;
                    }

                    break;
            }

            return convertedMeasurement;
        }

        public string Update832PrivateSupplier(string accountNumber, string senderId)
        {
            string result = string.Empty;

            // Returns the private supplier only when every check passes, otherwise an empty
            // string. The EComm2 row found by account must equal the account after trimming both,
            // its linked EDI supplier must exist, senderId must equal the supplier's trimmed
            // Sender_ID (senderId itself is not trimmed), and the private supplier must be
            // non-blank.
            EComm2 eComm2 = EComm2.GetByAccountNumber(accountNumber);

            if (eComm2 != null)
            {
                if (eComm2.Account_Num.Trim() == accountNumber.Trim())
                {
                    PO_EDI_Suppliers poEdiSupplier = PO_EDI_Suppliers.GetBySeq_Num(eComm2.EComm_Seq_Num);

                    if (poEdiSupplier != null)
                    {
                        if ((senderId == poEdiSupplier.Sender_ID.Trim()) &&
                            (!String.IsNullOrEmpty(eComm2.Priv_Supplier.Trim())))
                        {
                            result = eComm2.Priv_Supplier.Trim();
                        }
                    }
                }
            }
            return result;
        }

        public string FindForceMatchFOB(int prodSeqNum)
        {
            string fob;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Reads the FOB from the staging header's cost rows; a scalar read returns a
                // single value from the first row the query yields.
                cmd.CommandText = "SELECT [FOB] FROM EC_832ProdCost WITH (NOLOCK) WHERE [ProdSeqNum] = @SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", prodSeqNum);
                fob = SqlHelper.ExecuteScalar<string>(cmd, String.Empty);
            }
            return fob;
        }

        public void HeaderOnlyDeactivateColor(int seqNum, Date cancelDate, StatusFlag status)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Only rows not already at Status 1 are changed, so colors already at 1 keep their
                // InActiveDate. Any non-zero status flag is written as 1 and a zero flag as 0.
                cmd.CommandText = "UPDATE ColorAdd SET [Status] = @Status, [InActiveDate] = @CancelDate WHERE [PriceListSeqNum] = @SeqNum and [Status] <> 1";
                SqlHelper.AddWithValue(cmd, "@SeqNum", seqNum);
                SqlHelper.AddWithValue(cmd, "@CancelDate", cancelDate);
                SqlHelper.AddWithValue(cmd, "@Status", status != 0 ? 1 : 0);
                cmd.ExecuteNonQuery();
            }
        }


        public void InsertECIMPChangeRptRecord(EC832Product ec832Product, EC_832ProdCost ec832ProdCost, ProdCost prodCost, int impRpt, int costChange, double currentCost, double percentChange, int prp)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Writes one report row per cost change, built from the staging header, its cost
                // line and the new ProdCost. ColorsAdded is always 0, OldCost is the passed
                // current cost, NewCost and the dates come from prodCost, and ProdSeqNum holds the
                // price list number. String values are trimmed before insert.
                cmd.CommandText = "INSERT INTO [dbo].[EC_IMP_Change_Rpt] ([Style],[StyleNum],[Supplier],[InfoAction],[CostChange],[ColorsAdded],[InActiveDate],[FOBPoint],[SenderID],[Account],[FileInfo],[CostType], [OldCost],[NewCost],[PercentChange],[PRP],[DFrom],[DTo],[ProdSeqNum],[ImportDate]) VALUES (@Style, @StyleNum, @Supplier, @InfoAction, @CostChange, @ColorsAdded, @InActiveDate, @FOBPoint, @SenderID, @Account, @FileInfo, @CostType, @OldCost, @NewCost, @PercentChange,  @PRP, @DFrom, @DTo, @ProdSeqNum, @ImportDate)";
                SqlHelper.AddWithValue(cmd, "@Style", ec832Product.Pid_StyleName.Trim());
                SqlHelper.AddWithValue(cmd, "@StyleNum", ec832Product.StyleNum.Trim());
                SqlHelper.AddWithValue(cmd, "@Supplier", ec832Product.SellingCompany.Trim());
                SqlHelper.AddWithValue(cmd, "@InfoAction", impRpt);
                SqlHelper.AddWithValue(cmd, "@CostChange", costChange);
                SqlHelper.AddWithValue(cmd, "@ColorsAdded", 0);
                SqlHelper.AddWithValue(cmd, "@InActiveDate", ec832Product.DroppedDate);
                SqlHelper.AddWithValue(cmd, "@FOBPoint", ec832ProdCost.FOB.Trim());
                SqlHelper.AddWithValue(cmd, "@SenderID", ec832Product.SenderID.Trim());
                SqlHelper.AddWithValue(cmd, "@Account", ec832Product.AccountNum.Trim());
                SqlHelper.AddWithValue(cmd, "@FileInfo", ec832Product.GS_ControlNum.Trim());
                SqlHelper.AddWithValue(cmd, "@CostType", prodCost.CostType);
                SqlHelper.AddWithValue(cmd, "@OldCost", currentCost);
                SqlHelper.AddWithValue(cmd, "@NewCost", prodCost.Cost);
                SqlHelper.AddWithValue(cmd, "@PercentChange", percentChange);
                SqlHelper.AddWithValue(cmd, "@PRP", prp);
                SqlHelper.AddWithValue(cmd, "@DFrom", prodCost.DateFrom);
                SqlHelper.AddWithValue(cmd, "@DTo", prodCost.DateTo);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodCost.PriceListSeqNum);
                SqlHelper.AddWithValue(cmd, "@ImportDate", new Date());
                cmd.ExecuteNonQuery();
            }
        }

        public void UpdatePriceListUnits(int priceListSeqNum, string unit, string rollMinLength = null)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // ItemLength is written only when a roll minimum length is given; null or empty
                // leaves it unchanged and only Units is updated.
                if (!String.IsNullOrEmpty(rollMinLength))
                {
                    cmd.CommandText = "UPDATE PriceList SET [Units] = @UOM, [ItemLength] = @RollMinLength WHERE [SeqNum] = @PriceListSeqNum";
                    SqlHelper.AddWithValue(cmd, "@RollMinLength", rollMinLength);
                }
                else
                {
                    cmd.CommandText = "UPDATE PriceList SET [Units] = @UOM WHERE [SeqNum] = @PriceListSeqNum";
                }
                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", priceListSeqNum);
                SqlHelper.AddWithValue(cmd, "@UOM", unit);
                cmd.ExecuteNonQuery();
            }
        }

        public void SupplementalItems(int type, int seqNum)
        {
            // Runs the bundle build in sequence: a fresh header-import table, association rows, a
            // current-product snapshot, parent and child pairing, removal of childless pairs,
            // distinct parents, the existing-bundle lookup, clearing old children, new headers and
            // then children. Each step reads the scratch table written by an earlier one, so the
            // order cannot change. Type 1 covers all imported headers, while any other type covers
            // only seqNum.
            CreateHeaderImportTable();
            GenerateHeaderImportRecords(type, seqNum);
            GenerateCurrentProductRecords();
            GenerateHeaderAssociatedRecords();
            RemoveNullHeaderAssociatedRecords();
            GenerateDistinctHeaderRecords();
            GenerateHeaderExistsRecords();
            RemoveExistingEcommerceChildren();
            InsertNewProductBundleHeaders();
            InsertNewProductBundleChildren();
        }
    }
}
