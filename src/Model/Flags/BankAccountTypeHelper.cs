/*
 * Converts a bank account type between its stored byte code and the BankAccountType enum. The two
 * overloads share one table: 0 is PrintedChecks, 1 is EFT and 2 is OnLine.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class BankAccountTypeHelper
    {
        /// <summary>
        /// A byte from 3 through 255 matches no case and returns Unknown.
        /// </summary>
        public static BankAccountType GetBankAccountType(byte inValue)
        {
            BankAccountType type = BankAccountType.Unknown;

            switch (inValue)
            {
                case 0:
                    type = BankAccountType.PrintedChecks;
                    break;
                case 1:
                    type = BankAccountType.EFT;
                    break;
                case 2:
                    type = BankAccountType.OnLine;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Unknown and any unlisted value keep the starting 0. For example, byte 7 reads as
        /// Unknown, is written back as 0, and then reads as PrintedChecks.
        /// </summary>
        public static byte GetBankAccountType(BankAccountType inValue)
        {
            byte type = 0;

            switch (inValue)
            {
                case BankAccountType.PrintedChecks:
                    type = 0;
                    break;
                case BankAccountType.EFT:
                    type = 1;
                    break;
                case BankAccountType.OnLine:
                    type = 2;
                    break;
            }

            return type;
        }
    }
}
