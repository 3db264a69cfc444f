namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Stored code 0 means OK to pay and 1 means do not pay.
    /// </summary>
    public static class SupplierPayStatusMethods
    {
        public static byte GetSupplierPayStatus(this SupplierPayStatus payStatus)
        {
            switch (payStatus)
            {
                case SupplierPayStatus.OkToPay:
                    return 0;
                case SupplierPayStatus.DoNotPay:
                    return 1;
                // Any unlisted value is written as 0, the same as OkToPay.
                default:
                    return 0;
            }
        }

        public static SupplierPayStatus GetSupplierPayStatus(byte payStatus)
        {
            switch (payStatus)
            {
                case 0:
                    return SupplierPayStatus.OkToPay;
                case 1:
                    return SupplierPayStatus.DoNotPay;
                // Any code other than 1 reads as OkToPay, so unrecognised codes never block
                // payment.
                default:
                    return SupplierPayStatus.OkToPay;
            }
        }
    }
}
