/*
 * Declares a contract for extra tax settings. It mixes bool switches (Spouse, StudentLoan,
 * TaxFreeThreshold, ValidTFN and others) with double amounts such as Alimony, PensionPlan and
 * several tax credits, and it adds the same audit fields and persistence operations as the other
 * personnel contracts.
 */
using System;

namespace Zenlavo.Model.Interfaces
{
   public interface IPersonnelExtra
   {
      string ActNo { get; set; }
      double Alimony { get; set; }
      double AnnualDeducts { get; set; }
      bool AustralianResident { get; set; }
      bool CombinedWeeklyIncome { get; set; }
      bool DependentChildren { get; set; }
      double DesigArea { get; set; }
      double DisabledDepend { get; set; }
      double EstAnnualPay { get; set; }
      bool ExistsInDatabase { get; }
      double FedFundsTaxCred { get; set; }
      bool FinancialSupplement { get; set; }
      string InsertedBy { get; }
      DateTime? InsertedDateTime { get; }
      string LastChangedBy { get; }
      DateTime? LastChangedDateTime { get; }
      double NetTaxCredit { get; set; }
      double OtherFedTaxCred { get; set; }
      double PensionPlan { get; set; }
      /// <summary>
      /// ProvForTax is a string code, while the Prov credit members beside it are doubles.
      /// </summary>
      string ProvForTax { get; set; }
      double ProvFundsTaxCred { get; set; }
      double ProvNetTaxCredit { get; set; }
      bool SeniorsTaxOffset { get; set; }
      /// <summary>
      /// SeqNum is settable here, as in IPersonnelDate, whereas IPersonnel, IPersonnelDept,
      /// IPersonnelLocal, IPersonnelState and IPersonnelYTD expose it read-only.
      /// </summary>
      int SeqNum { get; set; }
      bool Spouse { get; set; }
      bool StudentLoan { get; set; }
      bool TaxFreeThreshold { get; set; }
      /// <summary>
      /// TaxOffsetAmount is a separate double from the TaxOffsets and SeniorsTaxOffset flags, and
      /// the contract does not link them.
      /// </summary>
      double TaxOffsetAmount { get; set; }
      bool TaxOffsets { get; set; }
      double TotExpDeducts { get; set; }
      string UnionAct { get; set; }
      bool ValidTFN { get; set; }

      OperationResponseList Delete(bool skipValidation = false);
      bool Equals(object obj);
      int GetHashCode();
      bool Refresh();
      void ResetFromCached();
      OperationResponseList Save(bool skipValidation = false);
      string ToString();
   }
}
