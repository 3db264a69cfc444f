/*
 * Contract for a deduction record with rate, limit and maximum amounts, lock flags, tax state and
 * exemption strings, and a pay cycle kept as a string. SeqNum, ExistsInDatabase and the audit
 * fields are get-only, so only the implementer sets them. Save and Delete take skipValidation,
 * false by default, and return an OperationResponseList.
 */
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Interfaces
{
    public interface IDeductions
    {
        int Act { get; set; }

        string Desc { get; set; }

        double EmpLimit { get; set; }

        double EmpRate { get; set; }

        byte Exempt { get; set; }

        bool ExistsInDatabase { get; }

        string GrossToUse { get; set; }

        string InsertedBy { get; }

        System.DateTime? InsertedDateTime { get; }

        string LastChangedBy { get; }

        System.DateTime? LastChangedDateTime { get; }

        double Limit { get; set; }

        bool LockDeducted { get; set; }

        bool LockMaxDeduction { get; set; }

        double MaxDeduction { get; set; }

        string PayCycle { get; set; }

        bool Perpetual { get; set; }

        int PerSeqNum { get; set; }

        double Rate { get; set; }

        int SeqNum { get; }

        string StateExempt { get; set; }

        byte Sub { get; set; }

        string TaxState { get; set; }

        string Type { get; set; }

        OperationResponseList Delete(bool skipValidation = false);

        /// <summary>
        /// Equals, GetHashCode and ToString restate members of object, so every implementing class
        /// already satisfies them without new code.
        /// </summary>
        bool Equals(object obj);

        int GetHashCode();

        bool Refresh();

        void ResetFromCached();

        OperationResponseList Save(bool skipValidation = false);

        string ToString();
    }
}
