/*
 * Imports EC error records as part of pre-import processing. It first generates 433 errors from
 * imported data, for the After832Download and ECDownloadScreenTaggedRecords process types only.
 * When Get433ErrorCount is above zero, it lists all EC products and handles header, color and cost
 * errors in that order. ECSentInError picks the action for each kind: false inactivates records
 * with a date, true deletes them.
 */
using System;
using NLog;
using Zenlavo.Contexts.EC;
using Zenlavo.Database;
using Zenlavo.Model.Types;
namespace Zenlavo.BusinessLogic.ECommerce.Importer
{
    public class ErrorImport
    {
        // private/local logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ErrorImport).FullName);

        public ErrorImport(ECProductImportContext ecProductImportContext)
        {
            ECProductImportContext = ecProductImportContext;
        }

        private ECProductImportContext ECProductImportContext { get; set; }
        public void ImportErrorRecordsFromEC(EcommerceImportParameters importParameters)
        {
            // The inactivation date is one day before now; header and color errors use it as the
            // inactive date and cost comparisons as the date to.
            var cancelDate = new Date(DateTime.Now.AddDays(-1));

            // Using the records that were transferred to the middle files table create a list of
            // header and color errors to take info account.
            Generate433ErrorsList(importParameters);
            var errorCount = ECProductImportContext.Get433ErrorCount();
            // With a count of zero nothing below runs, including CreateListOfAllECProducts.
            if (errorCount > 0)
            {
                ECProductImportContext.CreateListOfAllECProducts();
                HandleHeaderErrors(importParameters, cancelDate);
                HandleColorErrors(importParameters, cancelDate);
                ECProductImportContext.HandleCostErrors();
                HandleCostErrorCompares(importParameters, cancelDate);
            }
        }

        private void Generate433ErrorsList(EcommerceImportParameters importParameters)
        {
            // Some imports work differently than the ones coming from ECommerce.
            // This import generates the errors from the imported data.
            if (importParameters.ImportProcessType == Model.Flags.ECImportProcessType.After832Download)
            {
                // Any other process type generates no errors here.
                ECProductImportContext.Generate433ErrorsFor832Download();
            }
            else if (importParameters.ImportProcessType == Model.Flags.ECImportProcessType.ECDownloadScreenTaggedRecords)
            {
                ECProductImportContext.Generate433ErrorsForECDownloadTaggedRecords();
            }
        }
        private void HandleHeaderErrors(EcommerceImportParameters importParameters, Date cancelDate)
        {
            if (importParameters.ECSentInError == false)
            {
                ECProductImportContext.HandleHeaderErrors_InactivateRecords(cancelDate);
            }
            else
            {
                ECProductImportContext.HandleHeaderErrors_DeleteRecords();
            }
        }

        private void HandleColorErrors(EcommerceImportParameters importParameters, Date inActiveDate)
        {
            if (importParameters.ECSentInError == false)
            {
                ECProductImportContext.HandleColorErrors_InactivateRecords(inActiveDate);
            }
            else
            {
                ECProductImportContext.HandleColorErrors_DeleteRecords();
            }
        }

        private void HandleCostErrorCompares(EcommerceImportParameters importParameters, Date dateTo)
        {
            // The cost-compare table is created, filled and given its date from before its errors
            // are handled.
            ECProductImportContext.ECTempTableRepo.CreateECErrorCost2TempTable();
            ECProductImportContext.GenerateECErrorCost2Records();
            ECProductImportContext.UpdateECErrorCost2DateFrom();

            if (importParameters.ECSentInError == false)
            {
                ECProductImportContext.HandleECErrorCost2Errors_InactivateRecords(dateTo);
            }
            else
            {
                ECProductImportContext.HandleECErrorCost2Errors_DeleteRecords();
            }

            // EC832 color and then product records with errors are removed last, after the
            // inactivate or delete step.
            ECProductImportContext.RemoveEC832ColorRecordsWithColorError();
            ECProductImportContext.RemoveEC832ProductRecordsWithProductError();
        }
    }
}
