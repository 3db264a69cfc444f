/*
 * Runs one EC product import by calling ECProductImportContext and its ECTempTableRepo in a fixed
 * order. ImportToProducts does the pre-import cleanup first. Then, unless another import is
 * running, it refreshes reference data, optionally matches to the gateway, runs the no-color
 * import, builds the FOB, info and dups temp tables, and runs the version 1, 2 and 3 imports in
 * turn. It finishes with temp table drops, deactivation, a measure check and cost records. The
 * context and parameters are fixed at construction and shared by every step.
 */
using System;
using NLog;
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
namespace Zenlavo.BusinessLogic.ECommerce.Importer
{
    public class ECImportStrategy : IECImportStrategy
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECImportStrategy).FullName);

        /// <summary>
        /// Both arguments are checked here, so every other member can use ImportParameters and
        /// ECProductImportContext without a null check; a null throws ArgumentNullException naming
        /// the argument.
        /// </summary>
        public ECImportStrategy(ECProductImportContext ecProductImportContext, EcommerceImportParameters importParameters)
        {
            if (ecProductImportContext == null)
            {
                throw new ArgumentNullException("ecProductImportContext");
            }
            if (importParameters == null)
            {
                throw new ArgumentNullException("importParameters");
            }
            ImportParameters = importParameters;
            ECProductImportContext = ecProductImportContext;
        }
        private EcommerceImportParameters ImportParameters { get; set; }
        private ECProductImportContext ECProductImportContext { get; set; }
        /// <summary>
        /// The processType argument is not used; the type comes from ImportParameters. Every
        /// exception is logged and passed on to the caller, so a failed import is not taken for a
        /// finished one.
        /// </summary>
        public void ImportToProducts(ECImportProcessType processType)
        {
            try
            {
                // Pre-import cleanup runs before the running check, so its drops, purges and error
                // import happen even when IsOkToRunImport returns false and the rest is skipped.
                PreImportProcess();

                if (IsOkToRunImport(ImportParameters.ImportProcessType))
                {
                    // Backing, style type and fiber type records are added from new EC832 product
                    // data before any product import step.
                    UpdateReferenceFiles();

                    //this checks to see if the user wants to use the other import process
                    if (ImportParameters.ECToGateWayMatch)
                    {
                        EcommerceToGatewayMatch();
                    }

                    NoColorImport noColor = new NoColorImport(ECProductImportContext);
                    noColor.ImportProductsFromEC(ImportParameters);

                    ECProductImportContext.ECTempTableRepo.GatherProductsInformation();

                    // The distinct FOB table is created before its records are written into it.
                    ECProductImportContext.ECTempTableRepo.CreateECIMPDistinctFOBTable();
                    ECProductImportContext.ECTempTableRepo.CreateECIMPDistinctFOBRecords();

                    ECProductImportContext.ECTempTableRepo.ImportRptSetup();
                    // The info and imported tables are created before CreateEC_IMP_ECInFoRecords
                    // writes the info records.
                    ECProductImportContext.ECTempTableRepo.CreateECIMPECInfoTable();
                    ECProductImportContext.ECTempTableRepo.CreateECIMPECImportedTable();
                    CreateEC_IMP_ECInFoRecords(ImportParameters.ECDisableColorCost, ImportParameters.ImportProcessType);

                    ECProductImportContext.ECTempTableRepo.CreateECIMPDupsTable();
                    ECProductImportContext.ECTempTableRepo.CreateECIMPDupsRecords();

                    // The three version imports run in order 1, 2, 3, each with the same context
                    // and parameters.
                    Version1Import version1Import = new Version1Import(ECProductImportContext);
                    version1Import.ImportProductsFromEC(ImportParameters);

                    Version2Import version2Import = new Version2Import(ECProductImportContext);
                    version2Import.ImportProductsFromEC(ImportParameters);

                    Version3Import version3Import = new Version3Import(ECProductImportContext);
                    version3Import.ImportProductsFromEC(ImportParameters);

                    // These drops run only when the import was allowed to run.
                    ECProductImportContext.ECTempTableRepo.DropECImportRunningTempTable();
                    ECProductImportContext.ECTempTableRepo.DropECIMPECImportedTable();
                    ECProductImportContext.ECTempTableRepo.DropECColorCostChangeTable();
                    // Deactivation of products with no active colors follows the drops, after all
                    // three version imports.
                    ECProductImportContext.DeactivateProductswithNoActiveColors();

                    Date dateUpdated = new Date();
                    ECProductImportContext.MeasureConsistencyCheck(dateUpdated);

                    // The flag telling whether cost records were inserted goes to UpdateAllCosts,
                    // which runs only when ECApplyCostAfterImport is set.
                    bool newCostRecords = ECProductImportContext.InsertMissingProdCostRecords();

                    if (ImportParameters.ECApplyCostAfterImport)
                    {
                        ECProductImportContext.UpdateAllCosts(newCostRecords);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                throw;
            }
        }

        public void ImportToProductsForceMatch(ECImportProcessType processType, int inDL, int inProd)
        {
        }

        private void PreImportProcess()
        {
            // Every EC temp table is dropped first, so the Create calls in BuildStoreProcedures
            // and PurgeDeletes start with none left from an earlier run.
            ECProductImportContext.ECTempTableRepo.DropAllECTempTables();
            ECProductImportContext.CopyRecoveryFeeFromHeaderToDetail();
            if (ImportParameters.SupplierSelect)
            {
                ECProductImportContext.PostNewSuppliers();
            }
            BuildStoreProcedures();
            PurgeDeletes();
            ECProductImportContext.CleanUpPalletandCartonCost();
            // Error records are imported after the purge, and DeleteUniqueIDNoMatch runs last in
            // the pre-import steps.
            ErrorImport errorImport = new ErrorImport(ECProductImportContext);
            errorImport.ImportErrorRecordsFromEC(ImportParameters);
            ECProductImportContext.DeleteUniqueIDNoMatch();
        }
        private bool IsOkToRunImport(ECImportProcessType importType)
        {
            bool rval = true;
            // Only ForceMatchScreenSingleRecord and PreImportReportFileCreation skip the running
            // check; any other type returns false when IsImportAlreadyRunning reports a running
            // import.
            if (importType != ECImportProcessType.ForceMatchScreenSingleRecord && importType != ECImportProcessType.PreImportReportFileCreation)
            {
                if (ECProductImportContext.IsImportAlreadyRunning())
                {
                    rval = false;
                }
            }
            return rval;
        }
        private void BuildStoreProcedures()
        {
            // The verify-running stored procedure is dropped and then created again, so each run
            // rebuilds it before the move and cost change temp tables are created.
            ECProductImportContext.ECTempTableRepo.DropECVerifyImportRunningSP();
            ECProductImportContext.ECTempTableRepo.CreateECVerifyImportRunningStoredProcedure();
            ECProductImportContext.ECTempTableRepo.CreateECMultiMoveTempTable();
            ECProductImportContext.ECTempTableRepo.CreateECColorMoveTempTable();
            ECProductImportContext.ECTempTableRepo.CreateECColorCostChangeTempTable();
        }

        private void PurgeDeletes()
        {
            // The four temp tables are built before DeleteInActiveEC832ProductRecords, which runs
            // last.
            ECProductImportContext.ECTempTableRepo.CreateInActiveSKUTempTable();
            ECProductImportContext.ECTempTableRepo.CreateActiveDupsTempTable();
            ECProductImportContext.ECTempTableRepo.CreateCompleteInActiveTempTable();
            ECProductImportContext.ECTempTableRepo.CreateECDropsTempTable();
            ECProductImportContext.DeleteInActiveEC832ProductRecords();
        }

        private void UpdateReferenceFiles()
        {
            ECProductImportContext.InsertBackingRecordsFromNewEC832ProductData();
            ECProductImportContext.InsertStyleTypeRecordsFromNewEC832ProductData();
            ECProductImportContext.InsertFiberTypeRecordsFromNewEC832ProductData();
        }

        private void EcommerceToGatewayMatch()
        {
            // The gateway stored procedure and the SKU update from PriceEC run only when at least
            // one gateway record exists, and the SKU update always follows the procedure.
            if (ECProductImportContext.GetGatewayRecordCount() > 0)
            {
                ECProductImportContext.ExecuteECToGatewayStoredProcedure();
                ECProductImportContext.UpdateSKUFromPriceEC();
            }
        }

        private void CreateEC_IMP_ECInFoRecords(bool edDisableColorCost, ECImportProcessType processType)
        {
            // Records count as random stock only for ECDownloadScreenTaggedRecords; for
            // After832Download, for example, false is passed.
            bool recordsAreRandomStockRecords = (processType == ECImportProcessType.ECDownloadScreenTaggedRecords);
            ECProductImportContext.ECTempTableRepo.CreateEC_IMP_ECInFoRecords(edDisableColorCost, recordsAreRandomStockRecords);
        }
    }
}
