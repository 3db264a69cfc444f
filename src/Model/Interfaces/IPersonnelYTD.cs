/*
 * Declares a year-to-date amount contract keyed by PerSeqNum, Act, Sub, State and Type, with a
 * read-only SeqNum, audit fields and persistence operations.
 */
using System;

namespace Zenlavo.Model.Interfaces
{
   public interface IPersonnelYTD
   {
      int Act { get; set; }
      /// <summary>
      /// Amount is nullable, so a stored row can carry no value at all. Totals built from these
      /// rows must handle null separately from zero.
      /// </summary>
      double? Amount { get; set; }
      bool ExistsInDatabase { get; }
      string InsertedBy { get; }
      DateTime? InsertedDateTime { get; }
      string LastChangedBy { get; }
      DateTime? LastChangedDateTime { get; }
      int PerSeqNum { get; set; }
      int SeqNum { get; }
      string State { get; set; }
      byte Sub { get; set; }
      string Type { get; set; }

      OperationResponseList Delete(bool skipValidation = false);
      bool Equals(object obj);
      int GetHashCode();
      bool Refresh();
      void ResetFromCached();
      OperationResponseList Save(bool skipValidation = false);
      string ToString();
   }
}
