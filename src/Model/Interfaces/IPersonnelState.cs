/*
 * Declares a state tax setting contract with the same members as IPersonnelLocal, except that it
 * has Allowances in place of LocalCode. It also has the same audit fields and persistence
 * operations.
 */
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.Model.Interfaces
{
   public interface IPersonnelState
   {
      int Act { get; set; }
      int Allowances { get; set; }
      int Depend { get; set; }
      /// <summary>
      /// Exempt, Method and Sub are bytes, while Act and Depend are ints, so the two groups have
      /// different value ranges.
      /// </summary>
      byte Exempt { get; set; }
      bool ExistsInDatabase { get; }
      Date HireDate { get; set; }
      string InsertedBy { get; }
      DateTime? InsertedDateTime { get; }
      string LastChangedBy { get; }
      DateTime? LastChangedDateTime { get; }
      byte Method { get; set; }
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
