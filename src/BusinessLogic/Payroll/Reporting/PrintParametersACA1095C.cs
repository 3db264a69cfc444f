/*
 * Carries the employer name, EIN, address, contact phone and output directory for printing ACA
 * 1095-C forms. Every field starts as an empty string rather than null.
 */
namespace Zenlavo.BusinessLogic.Payroll.Reporting
{
    public class PrintParametersACA1095C
    {
        public string EmployerName { get; set; } = string.Empty;
        public string EmployerEIN { get; set; } = string.Empty;
        public string EmployerAddress { get; set; } = string.Empty;
        public string EmployerCity { get; set; } = string.Empty;
        public string EmployerState { get; set; } = string.Empty;
        public string EmployerZip { get; set; } = string.Empty;
        /// <summary>
        /// The ZIP code and its add-on are kept in separate fields.
        /// </summary>
        public string EmployerZipAddon { get; set; } = string.Empty;

        public string EmployerContactPhone { get; set; } = string.Empty;

        public string OutputDirectory { get; set; } = string.Empty;
    }
}
