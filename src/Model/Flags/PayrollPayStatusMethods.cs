using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Class for use with PayrollPayStatus enum.
    /// </summary>
    public static class PayrollPayStatusMethods
    {
        /// <summary>
        /// Converts the PayrollPayStatus to a string value.
        /// </summary>
        /// <param name="payStatus">PayrollPayStatus.OkToPay, PayrollPayStatus.DoNotPay, PayrollPayStatus.JobNotComplete or PayrollPayStatus.CustomerNotHappy</param>
        /// <returns></returns>
        public static string PayrollPayStatusToString(PayrollPayStatus payStatus)
        {
            switch (payStatus)
            {
                case PayrollPayStatus.OkToPay:
                    return "OK To Pay";

                case PayrollPayStatus.DoNotPay:
                    return "Do Not Pay";

                case PayrollPayStatus.JobNotComplete:
                    return "Job Not Complete";

                case PayrollPayStatus.CustomerNotHappy:
                    return "Customer Not Happy";

                // Any value outside the four known statuses displays as "OK To Pay", so an
                // unrecognised status reads the same as an approved one.
                default:
                    return "OK To Pay";
            }
        }

        /// <summary>
        /// Converts the PayrollPayStatus to a byte value.
        /// </summary>
        /// <param name="payStatus">PayrollPayStatus.OkToPay, PayrollPayStatus.DoNotPay, PayrollPayStatus.JobNotComplete or PayrollPayStatus.CustomerNotHappy</param>
        /// <returns></returns>
        public static byte PayrollPayStatusToByte(PayrollPayStatus payStatus)
        {
            switch (payStatus)
            {
                case PayrollPayStatus.OkToPay:
                    return 0;

                case PayrollPayStatus.DoNotPay:
                    return 1;

                case PayrollPayStatus.JobNotComplete:
                    return 2;

                case PayrollPayStatus.CustomerNotHappy:
                    return 3;

                // Unknown values fall back to 0, the OkToPay code, which keeps the byte inside the
                // 0 to 3 range that ByteToPayrollPayStatus reads back.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Converts the byte to a PayrollPayStatus enum value.
        /// </summary>
        /// <param name="payStatus">0, 1, 2 or 3</param>
        /// <returns></returns>
        public static PayrollPayStatus ByteToPayrollPayStatus(byte payStatus)
        {
            switch (payStatus)
            {
                case 0:
                    return PayrollPayStatus.OkToPay;

                case 1:
                    return PayrollPayStatus.DoNotPay;

                case 2:
                    return PayrollPayStatus.JobNotComplete;

                case 3:
                    return PayrollPayStatus.CustomerNotHappy;

                // Bytes above 3 decode as OkToPay rather than failing, so a corrupt stored value
                // is treated as payable.
                default:
                    return PayrollPayStatus.OkToPay;
            }
        }

        /// <summary>
        /// Converts the string to a PayrollPayStatus enum value.
        /// </summary>
        /// <param name="payStatusString">OK To Pay, Do Not Pay, Job Not Complete or Customer Not Happy</param>
        /// <returns></returns>
        public static PayrollPayStatus StringToPayrollPayStatus(string payStatusString)
        {
            // Matching ignores case, but a null string throws here. The input must match the
            // display text exactly apart from case; extra spaces are not trimmed.
            switch (payStatusString.ToUpper())
            {
                case "OK TO PAY":
                    return PayrollPayStatus.OkToPay;

                case "DO NOT PAY":
                    return PayrollPayStatus.DoNotPay;

                case "JOB NOT COMPLETE":
                    return PayrollPayStatus.JobNotComplete;

                case "CUSTOMER NOT HAPPY":
                    return PayrollPayStatus.CustomerNotHappy;

                default:
                    return PayrollPayStatus.OkToPay;
            }
        }
    }
}
