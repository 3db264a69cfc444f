/*
 * Passes tax form AP requests through to the TaxFormAP model: single, listed, filtered and
 * 1099-type lookups, delete, transfer to TaxForms and generation. It also provides a canned
 * two-row sample list.
 */
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;

namespace Zenlavo.Repositories
{
    public class TaxFormAPRepository
    {
        /// <summary>
        /// Gives a new, unsaved TaxFormAP rather than loading one.
        /// </summary>
        public TaxFormAP Get()
        {
            return new TaxFormAP();
        }

        public TaxFormAP Get(int taxFormAPSeqNum)
        {
            return TaxFormAP.Get(taxFormAPSeqNum);
        }

        public List<TaxFormAP> GetAll()
        {
            return TaxFormAP.GetAll();
        }

        public List<TaxFormAP> GetBy1099Type(byte typeOf1099)
        {
            return TaxFormAP.GetBy1099Type(typeOf1099);
        }

        public OperationResponseList Delete(TaxFormAP t)
        {
            return t.Delete();
        }

        public TaxForms TaxFormTransfer(TaxFormAP t)
        {
            return t.TaxFormTransfer();
        }

        public OperationResponseList Generate(GenerateTaxFormAPFind find)
        {
            return TaxFormAP.Generate(find);
        }

        /// <summary>
        /// Builds sample data without touching the database; the same taxForm is added twice, so
        /// the list holds two identical rows with SeqNum 1 and the requested 1099 type.
        /// </summary>
        public List<TaxFormAP> GetTestBy1099Type(byte typeOf1099)
        {
            var list = new List<TaxFormAP>();
            var taxForm = new TaxFormAP {SeqNum = 1, Supplier = "Test Supplier", TaxID = "999-99-9999", Gross = 25000, TypeOf1099 = typeOf1099};
            list.Add(taxForm);
            list.Add(taxForm);
            return list;
        }

        public List<TaxFormAP> List(TaxFormAPFind find)
        {
            return TaxFormAP.Get(find);
        }
    }
}
