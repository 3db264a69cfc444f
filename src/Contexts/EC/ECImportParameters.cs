namespace Zenlavo.Contexts.EC
{
    /// <summary>
    /// InfoAction codes of the EC_IMP_Change_Rpt rows the product import writes (the impRpt
    /// arguments of the cost import).
    /// </summary>
    public static class ECImportParameters
    {
        /// <summary>
        /// A cost brought in by the import as new.
        /// </summary>
        public const int _1_NEW = 1;
    }
}
