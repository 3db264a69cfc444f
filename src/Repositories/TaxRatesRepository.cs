/*
 * Repository for tax rate records typed as ITaxRates. Reads and single saves forward to the
 * TaxRates model's static methods. The list Save gathers each item's results into one response
 * list. Delete looks the rate up first, so a missing SeqNum returns an error result instead of
 * calling Delete on null.
 */
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Find.Payroll;
using C = Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model;

namespace Zenlavo.Repositories
{
  /// <summary>
  /// Provides access to annualized tax table.
  /// </summary>
  public class TaxRatesRepository : C.Interfaces.IRepository<C.Interfaces.ITaxRates>
  {

    public TaxRatesRepository() 
    {    
    }

    public C.Interfaces.ITaxRates GetBySeqNum(int seqNum)
    {
      return TaxRates.Get(seqNum);
    }

    public List<C.Interfaces.ITaxRates> List()
    {
      return TaxRates.GetAll();
    }

    public List<C.Interfaces.ITaxRates> Query(AnnualizedTaxRatesFind find)
    {
      return TaxRates.Query(find);
    }

    public List<C.Interfaces.ITaxRates> ListActive(Country country)
    {
      return TaxRates.GetActive(country);
    }

    public OperationResponseList Save(C.Interfaces.ITaxRates taxRate)
    {
      return taxRate.Save(false);
    }

    public OperationResponseList Save(List<C.Interfaces.ITaxRates> taxRates)
    {
      var responseList = new OperationResponseList(ModelOperation.Save, false, "TaxRates");

      foreach (var taxrate in taxRates)
      {
        // Every item is saved even if an earlier one failed, and results accumulate in input
        // order; an empty input returns the newly created list with nothing added.
        responseList.AddResults(taxrate.Save(false));
      }

      return responseList;
    }

    /// <summary>
    /// Deletes the rate with this SeqNum; a SeqNum with no rate gives an error result.
    /// </summary>
    public OperationResponseList Delete(int seqNum)
    {
      C.Interfaces.ITaxRates taxRate = TaxRates.Get(seqNum);
      if (taxRate == null)
      {
        var responseList = new OperationResponseList(ModelOperation.Delete, false, "TaxRates");
        responseList.AddResult("Delete", "No tax rate with SeqNum " + seqNum);
        return responseList;
      }
      return taxRate.Delete(false);
    }

  }
}
