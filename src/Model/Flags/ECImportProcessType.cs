/*
 * Import process kinds 0 to 4, each named after the screen or step it belongs to.
 */
namespace Zenlavo.Model.Flags {
    public enum ECImportProcessType {
        Unknown,
        ECDownloadScreenTaggedRecords,
        ForceMatchScreenSingleRecord,
        After832Download,
        PreImportReportFileCreation,
    }
}
