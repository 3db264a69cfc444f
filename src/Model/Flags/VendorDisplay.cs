using System;

namespace Zenlavo.Model.Flags
{
    public enum VendorDisplay
    {
        /// <summary>
        /// Always display the Supplier column
        /// </summary>
        SupplierOnly = 0,
        /// <summary>
        /// Display the Manufacturer column unless empty, then display Supplier
        /// </summary>
        ManufacturerOnly = 1,
        /// <summary>
        /// When the Manufacturer exists show both Manufacturer and Supplier in their
        /// respected columns.  When Manufacturer does not exist, show the supplier
        /// in the Supplier column
        /// </summary>
        Both = 2,
        /// <summary>
        /// Ignore and show nothing for either columns
        /// </summary>
        Neither = 3
    }
}
