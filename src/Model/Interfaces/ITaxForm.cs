/*
 * Declares a tax form contract with a read-only SeqNum, tax id and type, state entries keyed by
 * string, an address check and Save.
 */
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.Model.Interfaces
{
    public interface ITaxForm
    {
        int SeqNum { get;}
        string TaxId { get; set; }
        string TaxType { get; set; }
        /// <summary>
        /// The dictionary property has a setter, so a caller can replace the whole map and not just
        /// its entries.
        /// </summary>
        Dictionary<string,ITaxState> TaxStateDictionary { get;set; }
        bool HasAddress();
        OperationResponseList Save(bool skipValidation = false);

    }
}
