/*
 * Supplier data access. Get and Save pass straight through to the Supplier model's static methods.
 * Retrieve832Supplier resolves the supplier name for an 832 product import from the
 * EC_832SupplierXRef cross-reference table, falling back step by step until it has a name.
 */
using System;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Contexts.EC;


namespace Zenlavo.Repositories
{
  public class SupplierRepository
  {
    public SupplierRepository(ECProductImportContext dbContext)
    {
      DbContext = dbContext;
    }

    public ECProductImportContext DbContext { get; set; }


    public Supplier Get(int seqNum)
    {
      return Supplier.Get(seqNum);
    }

    public Supplier Get(string supplierName)
    {
      return Supplier.Get(supplierName);
    }

    public OperationResponseList Save(Supplier supplier)
    {
      return supplier.Save(false);
    }


    /// <summary>
    /// Lookup order: first the row for this sender, account and store; then, only when
    /// store-specific pricing is on, the store 0 row; finally the supplier name passed in from the
    /// import file.
    /// </summary>
    public string Retrieve832Supplier(string type, string supplier, string accountNumber, string senderId, int storeCode, bool isStoreSpecificPricing)
    {
      string retVal = string.Empty;

      using (SqlCommand cmd = DbLogon.SqlCommand)
      {
        // Type "S" reads SupplierSeqNum and any other value reads PSupplierSeqNum; only these two
        // literals are concatenated into the SQL, while the caller's values go in as parameters.
        string columnName = type == "S" ? "[SupplierSeqNum]" : "[PSupplierSeqNum]";
        cmd.CommandText = @"
        SELECT [Supplier]
        FROM Supplier WITH (NOLOCK) 
        WHERE [SeqNum] = (
	        SELECT " + columnName + @"
	        FROM EC_832SupplierXRef 
	        WHERE [SenderID] = @SenderId AND [AcctNum] = @AccountNumber AND [StoreCode] = @StoreCode)";

        SqlHelper.AddWithValue(cmd, "@SenderId", senderId);
        SqlHelper.AddWithValue(cmd, "@AccountNumber", accountNumber);
        SqlHelper.AddWithValue(cmd, "@StoreCode", storeCode);
        // The result is trimmed, so a whitespace-only name counts as empty in the checks that
        // follow.
        retVal = SqlHelper.ExecuteScalar<string>(cmd, string.Empty).Trim();

        // If the supplier is still empty, try it again with store code 0
        if (string.IsNullOrEmpty(retVal) && isStoreSpecificPricing)
        {
          // Reuses the same command and its parameters; @StoreCode is still bound but unused,
          // because this text fixes the store code at 0.
          cmd.CommandText = @"
          SELECT [Supplier]
          FROM Supplier WITH (NOLOCK)
          WHERE [SeqNum] = (
	          SELECT " + columnName + @" 
	          FROM EC_832SupplierXRef 
	          WHERE [SenderID] = @SenderId AND [AcctNum] = @AccountNumber AND [StoreCode] = 0)";

          retVal = SqlHelper.ExecuteScalar<string>(cmd, string.Empty).Trim();
        }
      }

      // If it is still empty, just use the one supplied in product import file
      if (string.IsNullOrEmpty(retVal))
      {
        retVal = supplier;
      }

      return retVal;
    }
  }
}
