/*
 * A perpetual entry with an amount, a description, a settable DedSeqNum and a TransDate of the
 * Date type, while its audit stamps are nullable DateTime. As in IDeductions, SeqNum and the audit
 * fields are get-only, and Save, Delete, Refresh and ResetFromCached are declared.
 */
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Interfaces
{
    public interface IPerpetual
    {
        double Amount { get; set; }

        int DedSeqNum { get; set; }

        string Description { get; set; }

        bool ExistsInDatabase { get; }

        string InsertedBy { get; }

        System.DateTime? InsertedDateTime { get; }

        string LastChangedBy { get; }

        System.DateTime? LastChangedDateTime { get; }

        int SeqNum { get; }

        Date TransDate { get; set; }

        OperationResponseList Delete(bool skipValidation = false);

        bool Equals(object obj);

        int GetHashCode();

        bool Refresh();

        void ResetFromCached();

        OperationResponseList Save(bool skipValidation = false);

        string ToString();
    }
}
