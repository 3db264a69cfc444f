/*
 * Declares a department entry contract with a name, inactive flag, PassLevl, Sub, UserName and
 * last pay date, plus audit fields and persistence operations.
 */
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.Model.Interfaces
{
   public interface IPersonnelDept
   {
      /// <summary>
      /// SeqNum is read-only, and Inactive is settable, so a department can be marked inactive
      /// without changing its key.
      /// </summary>
      int SeqNum { get; }
      string Department { get; set; }
      bool ExistsInDatabase { get; }
      bool Inactive { get; set; }
      string InsertedBy { get; }
      DateTime? InsertedDateTime { get; }
      string LastChangedBy { get; }
      DateTime? LastChangedDateTime { get; }
      Date LastPayDate { get; set; }
      int PassLevl { get; set; }
      int Sub { get; set; }
      string Unused { get; set; }
      string UserName { get; set; }

      OperationResponseList Delete(bool skipValidation = false);
      bool Equals(object obj);
      int GetHashCode();
      bool Refresh();
      void ResetFromCached();
      OperationResponseList Save(bool skipValidation = false);
      string ToString();
   }
}
