/*
 * Declares the date record contract: three license or certificate entries (ContractorLic,
 * SelfInsCert, SpecialtyLic) and WorkCompPolicy, each with Begin and End dates, plus birth,
 * terminate and five user dates, the audit fields and the Save/Delete/Refresh/ResetFromCached
 * operations.
 */
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.Model.Interfaces
{
   public interface IPersonnelDate
   {
      Date BirthDate { get; set; }
      string ContractorLic { get; set; }
      Date ContractorLicBegin { get; set; }
      Date ContractorLicEnd { get; set; }
      bool ExistsInDatabase { get; }
      string InsertedBy { get; }
      DateTime? InsertedDateTime { get; }
      string LastChangedBy { get; }
      DateTime? LastChangedDateTime { get; }
      string SelfInsCert { get; set; }
      Date SelfInsCertBegin { get; set; }
      Date SelfInsCertEnd { get; set; }
      /// <summary>
      /// SeqNum here has a setter, unlike IPersonnel where it is read-only, so callers can assign
      /// this record's key.
      /// </summary>
      int SeqNum { get; set; }
      string SpecialtyLic { get; set; }
      Date SpecialtyLicBegin { get; set; }
      Date SpecialtyLicEnd { get; set; }
      Date TerminateDate { get; set; }
      Date UserDate1 { get; set; }
      Date UserDate2 { get; set; }
      Date UserDate3 { get; set; }
      Date UserDate4 { get; set; }
      Date UserDate5 { get; set; }
      string WorkCompPolicy { get; set; }
      Date WorkCompPolicyBegin { get; set; }
      Date WorkCompPolicyEnd { get; set; }

      OperationResponseList Delete(bool skipValidation = false);
      bool Equals(object obj);
      int GetHashCode();
      bool Refresh();
      void ResetFromCached();
      OperationResponseList Save(bool skipValidation = false);
      string ToString();
   }
}
