/*
 * Declares a local tax setting contract: act, dependents, exempt and method bytes, rate, sub, hire
 * date and a LocalCode string. Its shape matches IPersonnelState except that it has LocalCode
 * where that interface has Allowances.
 */
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.Model.Interfaces
{
   public interface IPersonnelLocal
   {
      int Act { get; set; }
      int Depend { get; set; }
      byte Exempt { get; set; }
      bool ExistsInDatabase { get; }
      Date HireDate { get; set; }
      string InsertedBy { get; }
      DateTime? InsertedDateTime { get; }
      string LastChangedBy { get; }
      DateTime? LastChangedDateTime { get; }
      string LocalCode { get; set; }
      byte Method { get; set; }
      /// <summary>
      /// PerSeqNum is settable and separate from the read-only SeqNum, so a setting can be moved
      /// under a different PerSeqNum without touching its own key.
      /// </summary>
      int PerSeqNum { get; set; }
      double Rate { get; set; }
      int SeqNum { get; }
      string State_Subst { get; set; }
      byte Sub { get; set; }

      OperationResponseList Delete(bool skipValidation = false);
      bool Equals(object obj);
      int GetHashCode();
      bool Refresh();
      void ResetFromCached();
      OperationResponseList Save(bool skipValidation = false);
      string ToString();
   }
}
