/*
 * Classifies product codes into roll, item and service ranges and reads their descriptions from
 * the ProdCode table. The range bounds come partly from fixed values and partly from the system
 * configuration. Lookups go through a dictionary keyed by Pr_Code. List() fills that dictionary
 * lazily under a lock, the Get overloads and GetDescription read through it, and Save empties it
 * after a successful update so the next read reloads. ListActiveProdCodes and the filtered
 * List(find) query the database on every call instead. ProdCodeDescriptor holds one row, and two
 * descriptors are equal when their Pr_Code matches.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{

   public static class ProdCode
   {
      /// <summary>
      /// Lowest code in the roll range; InvType returns Unknown for any number below it.
      /// </summary>
      public static int StartRollProductCodes
      {
         get
         {
            // This value is not configurable.
            return 1;
         }
      }

      /// <summary>
      /// The roll range ends one below the configured item start, so with an item start of 10 the
      /// roll codes are 1 to 9.
      /// </summary>
      public static int EndRollProductCodes
      {
         get
         {
            return DbLogon.SystemConfiguration.ProductSettings.StartItemProductCodes - 1;
         }
      }

      public static int StartItemProductCodes
      {
         get
         {
            return DbLogon.SystemConfiguration.ProductSettings.StartItemProductCodes;
         }
      }

      /// <summary>
      /// The item range ends one below the configured service start, so with an item start of 10
      /// and a service start of 80 the item codes are 10 to 79.
      /// </summary>
      public static int EndItemProductCodes
      {
         get
         {
            return DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes - 1;
         }
      }

      public static int StartServiceProductCodes
      {
         get
         {
            return DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes;
         }
      }

      /// <summary>
      /// Used only by ServiceProductCodes; InvType never tests this bound, so any number at or
      /// above the service start counts as Service.
      /// </summary>
      public static int EndServiceProductCodes
      {
         get
         {
            // This value is not configurable
            return 99;
         }
      }

      private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(ProdCode).FullName);
      /// <summary>
      /// Guards CACHE_TABLE. Get takes this lock and then calls List, which takes it again; C#
      /// locks are reentrant, so the nested acquire does not block.
      /// </summary>
      private static object LOCK = new object();
      /// <summary>
      /// Null means not loaded; the next List call queries the table and fills it.
      /// </summary>
      private static Dictionary<string, ProdCodeDescriptor> CACHE_TABLE = null;
      public static string UNDEFINED = "** UNDEFINED **";
      public static int DEFAULT_SERVICE_START = 80;

      public static OperationResponseList Save(string productCode, string newDescription)
      {
         // Failures are recorded as results on this response rather than thrown; exceptions are
         // logged and added the same way.
         OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, "ProdCode");

         try
         {
            // Codes 01 and 02 are refused before the blank checks, so a description can never be
            // changed for them.
            if (productCode == "01" || productCode == "02")
            {
               ret.AddResult("Save", "Cannot change roll good product codes");
            }
            else if (string.IsNullOrWhiteSpace(productCode))
            {
               ret.AddResult("Save", "no product code provided");
            }
            else if (string.IsNullOrWhiteSpace(newDescription))
            {
               ret.AddResult("Save", "new description cannot be blank");
            }
            else
            {
               using (SqlCommand rs = DbLogon.SqlCommand)
               {
                  rs.CommandText = "UPDATE [dbo].[ProdCode] SET [Description]=@Description WHERE [Pr_Code]=@Pr_Code";

                  // The description is uppercased and sent as VarChar(20); the code is sent as
                  // Char(2), matching the two-digit form from ToProductCodeString.
                  SqlHelper.AddWithValue(rs, "@Description", System.Data.SqlDbType.VarChar, 20, Utilities.EvalStringIgnoreTab(newDescription.ToUpper()));
                  SqlHelper.AddWithValue(rs, "@Pr_Code", System.Data.SqlDbType.Char, 2, Utilities.EvalStringIgnoreTab(productCode));

                  if (!SqlHelper.ExecuteUpdate(rs, 1))
                  {
                     ret.AddResult("Save", "Failed to update product code");
                  }
                  else
                  {
                     // The cache is cleared only after a successful update, so a failed save
                     // leaves the old descriptions cached.
                     ClearCachedData();
                  }
               }
            }

         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            ret.AddResult("Save", ex);
         }

         return ret;
      }


      public static void ClearCachedData()
      {
         lock (LOCK)
         {
            CACHE_TABLE = null;
         }
      }

      public static List<ProdCodeDescriptor> List()
      {
         lock (LOCK)
         {
            if (CACHE_TABLE == null)
            {
               // The dictionary is assigned before the query runs. If the query throws, the error
               // is only logged, and whatever was read so far stays cached until ClearCachedData
               // runs.
               CACHE_TABLE = new Dictionary<string, ProdCodeDescriptor>();

               try
               {
                  using (SqlCommand rs = DbLogon.SqlCommand)
                  {
                     rs.CommandText = BASE_QUERY + " ORDER BY [Description] ASC";

                     using (SqlDataReader rdr = rs.ExecuteReader())
                     {
                        while (rdr.Read())
                        {
                           ProdCodeDescriptor item = new ProdCodeDescriptor(rdr);
                           // Dictionary.Add throws on a repeated Pr_Code; that exception lands in
                           // the catch below and stops the load at that row.
                           CACHE_TABLE.Add(item.Pr_Code, item);
                        }
                     }
                  }
               }
               catch (Exception ex)
               {
                  LOG.Error(ex);
               }
            }

            // Returns a new list, so callers adding or removing entries do not change the cache,
            // though the descriptor objects are shared.
            var ret = new List<ProdCodeDescriptor>();
            foreach (var kvp in CACHE_TABLE)
            {
               ret.Add(kvp.Value);
            }

            return ret;
         }
      }

      public static Dictionary<string, ProdCodeDescriptor> GetLookupDictionary()
      {
         var list = ProdCode.List();
         Dictionary<string, ProdCodeDescriptor> ret = new Dictionary<string, ProdCodeDescriptor>();

         foreach (var td in list)
         {
            // Built from List's copy, so this dictionary is also independent of the cache.
            ret.Add(td.Pr_Code, td);
         }

         return ret;
      }

      public static ProdCodeDescriptor Get(string pr_Code)
      {
         ProdCodeDescriptor ret = null;

         lock (LOCK)
         {
            // Called only to make sure the cache is loaded; its returned list is discarded.
            List();

            // An unknown code returns null; a null pr_Code makes ContainsKey throw
            // ArgumentNullException.
            if (CACHE_TABLE.ContainsKey(pr_Code))
            {
               ret = CACHE_TABLE[pr_Code];
            }
         }

         return ret;
      }

      public static List<ProdCodeDescriptor> Get(List<string> pr_Codes)
      {
         var ret = new List<ProdCodeDescriptor>();

         lock (LOCK)
         {
            List();

            // Codes missing from the cache are skipped, so the result can be shorter than the
            // input; repeated input codes give repeated entries.
            foreach (var p in pr_Codes)
            {
               if (CACHE_TABLE.ContainsKey(p))
               {
                  ret.Add(CACHE_TABLE[p]);
               }
            }
         }

         return ret;
      }

      /// <summary>
      /// Convert.ToInt32 turns null into 0, which becomes Unknown, and a non-numeric string throws
      /// into the catch, which also gives Unknown. With an item start of 10 and a service start of
      /// 80, "05" gives Roll, "10" gives Item and "85" gives Service.
      /// </summary>
      public static InventoryType InvType(this string prCode)
      {
         try
         {
            int productCode = Convert.ToInt32(prCode);
            if (productCode < ProdCode.StartRollProductCodes) 
               return InventoryType.Unknown; // Numbers lower than this are not allowed

            if (productCode >= ProdCode.StartRollProductCodes &&
                productCode <  ProdCode.StartItemProductCodes)
            {
               return InventoryType.Roll;
            }
            if (productCode >= ProdCode.StartItemProductCodes &&
                productCode < ProdCode.StartServiceProductCodes)
            {
               return InventoryType.Item;
            }
            return InventoryType.Service;
         }
         catch (Exception)
         {
            return InventoryType.Unknown;
         }
      }

      /// <summary>
      /// Built from the cached descriptors, so it only holds codes present in the table.
      /// </summary>
      public static List<int> AllProductCodes
      {
         get
         {
            List<int> ret = new List<int>();
            foreach (var code in ProdCode.List())
            {
               ret.Add(code.ProductCode);
            }

            return ret;
         }
      }
      public static List<int> RollGoodProductCodes
      {
         get
         {
            // Fixed values, not derived from EndRollProductCodes.
            return new List<int>() { 1, 2 };
         }
      }
      public static List<int> ItemProductCodes
      {
         get
         {
            List<int> ret = new List<int>();
            // The bounds are inclusive, so an item start of 10 and a service start of 80 yield 10
            // through 79.
            for (int i = StartItemProductCodes; i <= EndItemProductCodes; i++)
            {
               ret.Add(i);
            }
            return ret;
         }
      }

      public static List<int> ServiceProductCodes
      {
         get
         {
            List<int> ret = new List<int>();
            for (int i = StartServiceProductCodes; i <= EndServiceProductCodes; i++)
            {
               ret.Add(i);
            }
            return ret;
         }
      }

      public static bool ProductCodeOK(string inPr_Code, InventoryTypeForFind inventoryTypeForFind)
      {
         bool ret = false;

         // All accepts every code, including ones InvType cannot parse. Material accepts both roll
         // and item codes, Service accepts only service codes, and Unknown codes fail every other
         // filter.
         if (inventoryTypeForFind != InventoryTypeForFind.All)
         {
            if (ProdCode.IsRollGoods(inPr_Code) && inventoryTypeForFind.Inlist(InventoryTypeForFind.Roll, InventoryTypeForFind.Material))
            {
               ret = true;
            }
            if (ProdCode.IsItemGoods(inPr_Code) && inventoryTypeForFind.Inlist(InventoryTypeForFind.Item, InventoryTypeForFind.Material))
            {
               ret = true;
            }
            if (ProdCode.IsService(inPr_Code) && inventoryTypeForFind == InventoryTypeForFind.Service)
            {
               ret = true;
            }
         }
         else
         {
            ret = true;
         }

         return ret;
      }

      public static List<ProdCodeDescriptor> ListActiveProdCodes()
      {
         List<ProdCodeDescriptor> ret = new List<ProdCodeDescriptor>();

         try
         {
            using (SqlCommand rs = DbLogon.SqlCommand)
            {
               // Bypasses the cache and reads the table on each call. Both spellings of the
               // undefined marker are excluded. Any exception yields an empty list.
               rs.CommandText = BASE_QUERY + " WHERE [Description]!='** UNDEFINED **' AND [Description]!='**UNDEFINED**' ORDER BY Pr_Code ASC";

               using (SqlDataReader rdr = rs.ExecuteReader())
               {
                  while (rdr.Read())
                  {
                     ret.Add(new ProdCodeDescriptor(rdr));
                  }
               }
            }
         }
         catch (Exception)
         {
            ret = new List<ProdCodeDescriptor>();
         }

         return ret;
      }

      /// <summary>
      /// The column order matters because ProdCodeDescriptor reads columns 0 and 1 as Pr_Code and
      /// Description. The trailing space lets WHERE and ORDER BY clauses be appended directly.
      /// </summary>
      internal static string BASE_QUERY = "SELECT " +
         "[ProdCode].[Pr_Code]," +
         "[ProdCode].[Description]," +
         "[ProdCode].[InsertedBy]," +
         "[ProdCode].[InsertedDateTime]," +
         "[ProdCode].[LastChangedBy]," +
         "[ProdCode].[LastChangedDateTime] " +
         "FROM [dbo].[ProdCode] WITH(NOLOCK) ";

      public static List<ProdCodeDescriptor> List(ProdCodeFind find)
      {
         // Description is tested with IsNullOrWhiteSpace but ProductCode with IsNullOrEmpty, so a
         // whitespace-only product code still takes the filtered database path.
         if (string.IsNullOrWhiteSpace(find.Description) && string.IsNullOrEmpty(find.ProductCode))
         {
            return List();
         }
         else
         {
            var ret = new List<ProdCodeDescriptor>();
            try
            {
               using (SqlCommand rs = DbLogon.SqlCommand)
               {
                  // BuildFilter works on find's command, so CommandText must hold BASE_QUERY
                  // before it runs, and the ORDER BY is appended only afterwards.
                  find.SqlCommand = rs;

                  find.SqlCommand.CommandText = BASE_QUERY;

                  find.BuildFilter(false);

                  find.SqlCommand.CommandText += " Order By [Pr_Code] DESC";

                  using (SqlDataReader rdr = find.SqlCommand.ExecuteReader())
                  {
                     while (rdr.Read())
                     {
                        var prode = new ProdCodeDescriptor(rdr);
                        ret.Add(prode);
                     }
                  }
                  
               }
            }
            catch(Exception)
            {
               // Unlike the other readers, errors here propagate to the caller.
               throw;
            }
            
            return ret;
         }
      }


      public static string ToProductCodeString(int productCode)
      {
         // 5 becomes "05"; values with two or more digits are unchanged.
         return productCode.ToString().PadLeft(2, '0');
      }

      public static bool IsRollGoods(string prCode)
      {
         return InvType(prCode) == InventoryType.Roll;
      }

      public static bool IsItemGoods(string prCode)
      {
         return InvType(prCode) == InventoryType.Item;
      }

      public static bool IsService(string prCode)
      {
         return InvType(prCode) == InventoryType.Service;
      }

      public static int ToProductCodeInt(string prCode)
      {
         // Unlike InvType, this throws on null or non-numeric input.
         return int.Parse(prCode);
      }

      public static bool IsLaborCode(string prCode)
      {
         // The test is strictly greater than, so with a service start of 80 the code "80" is
         // neither labor nor material.
         return ProdCode.ToProductCodeInt(prCode) > ProdCode.StartServiceProductCodes;
      }

      public static bool IsMaterialCode(string prCode)
      {
         return ProdCode.ToProductCodeInt(prCode) < ProdCode.StartServiceProductCodes;
      }

      public static string GetDescription(int prCode)
      {
         // Padding makes 5 look up "05", matching the cache keys.
         return GetDescription(ToProductCodeString(prCode));
      }

      public static string GetDescription(string prCode)
      {
         // An empty string is returned when the code is not in the cache.
         string ret = "";

         ProdCodeDescriptor ptd = Get(prCode);
         if (ptd != null)
         {
            ret = ptd.Description;
         }

         return ret;
      }

      public static string GetProductCodeCaption(string prCode)
      {
         ProdCodeDescriptor productCodeDescriptor = ProdCode.Get(prCode);
         string pcCaption = "";

         if(productCodeDescriptor != null)
         {
            // An empty Pr_Code gives an empty caption instead of "[] description".
            if (productCodeDescriptor.Pr_Code != "")
            {
               pcCaption = string.Format("[{0}] {1}", productCodeDescriptor.Pr_Code, productCodeDescriptor.Description);
            }
         }
         
         return pcCaption;
      }
   }

   /// <summary>
   /// One ProdCode row, with its code kept both as the padded string and as an integer.
   /// </summary>
   public class ProdCodeDescriptor
   {
      internal ProdCodeDescriptor()
      {
         Pr_Code = "";
         Description = "";
         ProductCode = 0;
      }

      internal ProdCodeDescriptor(SqlDataReader rs) : this()
      {
         Pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(0));
         Description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
         // int.Parse throws on a non-numeric code, which in List ends the cache load at that row.
         ProductCode = int.Parse(Pr_Code);
      }

      public string Pr_Code { get; private set; }

      public int ProductCode { get; private set; }

      public string Description { get; private set; }

      public string ProductCodeDescriptionString
      {
         get
         {
            return Pr_Code + " - " + Description;
         }
      }

      public InventoryType InventoryType
      {
         get
         {
            return ProdCode.InvType(this.Pr_Code);
         }
      }

      public override string ToString()
      {
         return Pr_Code;
      }

      public override bool Equals(object obj)
      {
         // Equality uses only Pr_Code, which matches GetHashCode, so descriptors with different
         // descriptions but the same code are equal.
         return obj != null && obj is ProdCodeDescriptor && ((ProdCodeDescriptor)obj).Pr_Code == Pr_Code;
      }

      public override int GetHashCode()
      {
         return this.Pr_Code.GetHashCode();
      }
   }
}
