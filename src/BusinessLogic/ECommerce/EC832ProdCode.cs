using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.ECommerce
{
    /// <summary>
    /// Assigns product codes (PrCode) to imported EC_832Product rows: it clears them, then matches
    /// them against existing products, then against material classification.
    /// </summary>
    public class EC832ProdCode
    {

        // clear the assigned product codes
        public static OperationResponseList EC832ClearProdCodes()
        {
            OperationResponseList rval = new OperationResponseList(ModelOperation.Update, false, "EC832ProdCode");
            using (SqlCommand sql = DbLogon.SqlCommand)
            {
                // Codes '01' and '02' are kept through the clear; every other code goes back to
                // empty and the row is untagged.
                sql.CommandText = "Update dbo.EC_832Product Set [PrCode] = '', Tag = 0 Where PrCode <> '01' and PrCode <> '02'";
                sql.ExecuteNonQuery();                
            }
            return rval;
        }

        // assign the product code where the code matches
        public static OperationResponseList EC832AssignFromProducts()
        {
            // The response is created with false and returned as it is; exceptions from the SQL
            // are not caught here.
            OperationResponseList rval = new OperationResponseList(ModelOperation.Update, false, "EC832ProdCode");
            using (SqlCommand sql = DbLogon.SqlCommand)
            {
                //Createa a temp table that holds the supplier code for matching color records
                String t1 = SqlHelper.CreateTempTableName("EC832AssignFromProducts", true);

                // Changed from a [Table] to Temp so that the database does not lock up.
                String t2 = SqlHelper.CreateTempTableName("EC832AssignFromProducts2", true);

                // Step 1 collects SKU, account, sender and price-list product code for active
                // product additions. Step 2 links each 832 product to a code through matching
                // color SKU and account number. Step 3 writes that code back. If one product
                // matches several codes, the UPDATE picks one of them in no set order.
                sql.CommandText = "Select D.SeqNum, A.SKU, C.AcctNum, C.SenderID, D.Pr_Code Into " + t1 + " From Sku A With (NoLock) " +
                    "Left Outer Join ColorAdd B With(NoLock) "  +
                    "on A.ColorSeqNum = B.ColorSeqNum " +
                    "Left Outer Join PriceEC C With(NoLock) " + 
                    "on B.PriceListSeqNum = C.PriceListSeqNum " +
                    "Left Outer Join PriceList D With(NoLock) " +
                    "on B.PriceListSeqNum = D.SeqNum " +
                    "Left Outer Join ProdAdd E With(NoLock) " +
                    "on E.PriceListSeqNum = D.SeqNum " +
                    "Where A.SKU <> '' and C.AcctNum is not Null and D.Pr_Code is not null and C.AcctNum <> '' and(E.[Status] = 0); " +
                    "Select Distinct(A.ProdSeqNum), C.Pr_Code Into " + t2 + " From EC_832Color A With (NoLock) " +
                    "Left Outer Join EC_832Product B With(NoLock) on A.ProdSeqNum = B.SeqNum, " + t1 + " C With (NoLock) " +
                    "Where C.Sku = A.Sku and C.AcctNum = B.AccountNum " +
                    "Order by A.ProdSeqNum; " +
                    "Update EC_832Product Set PrCode = B.Pr_Code From EC_832Product A, " + t2 + " B Where A.SeqNum = B.ProdSeqNum ";
                sql.ExecuteNonQuery();
            }
            return rval;
        }

        // assign the produc code from the material classification 
        public static OperationResponseList EC832AssignFromMaterialClassification()
        {
            // Only rows whose PrCode is still empty are looked at, so this should run after the
            // SKU-based assignment.
            OperationResponseList rval = new OperationResponseList(ModelOperation.Update, false, "EC832ProdCode");
            int count = 0;
            using (SqlCommand sql = DbLogon.SqlCommand)
            {
                // gather teh product items to be assigned based on the material classification
                sql.CommandText = "Select [Pid_MaterClass], [SenderID], [SeqNum] from dbo.EC_832Product With (NoLock) Where PrCode = ''";
                using (SqlDataReader sr = SqlHelper.ExecuteReader(sql))
                {
                    while (sr.Read())
                    {
                        //go through each product record assign the product code if there is a match
                        count += EC832GetPrCodeForAssignment(sr.GetString(0), sr.GetString(1), sr.GetInt32(2));
                    }
                }
            }

            return rval;
        }
        /// <summary>
        /// assign the product code
        /// </summary>
        /// <param name="inMatClass"></param>
        /// <param name="inSenderID"></param>
        /// <returns></returns>
        private static int EC832GetPrCodeForAssignment(string inMatClass, string inSenderID, int inSeqNum)
        {
            //check the value of the ECSettings.UniversalECMaterialClass, if it is == 2, then we look for the UNIVERSAL  sender id
            //check the value of the ECSettings.UniversalECMaterialClass, if it is == 3 (the option in general settings),  we check both supplier and unviersal

            //these windows settings were moved to the manufacturor, class tab
            string isUniversalChecked = Zenlavo.Database.DbLogon.SystemConfiguration.ECSettings.UniversalECMaterialClass;

            String mfrClass = String.Empty;
            String cls = String.Empty;
            String typeCode = String.Empty;
            Int32 resCom;
            String query = String.Empty;

            String prCode = String.Empty;

            int count = 0;

            // Setting "2" always searches under the UNIVERSAL sender; setting "3" tries the
            // supplier first and then UNIVERSAL.
            if (isUniversalChecked == "2")
            {
                // if there's a value we know it was checked by the user.
                // we don't need to bother of there is a sender ID passed in since we know the user checked the box
                // use a known sender id value.
                inSenderID = "UNIVERSAL";
            }

            // set the variables to break down the material classification
            if (inMatClass.Length == 7)
            {
                mfrClass = inMatClass.Substring(0, 3);
                cls = inMatClass.Substring(3, 3);
                typeCode = inMatClass.Substring(6, 1);

                // Substring(3, 3) always returns three characters, so this branch never runs for a
                // 7-character string.
                if (cls == "") { cls = "999"; typeCode = "R"; }
            }
            else if (inMatClass.Length == 6)
            {
                mfrClass = inMatClass.Substring(0, 3);
                cls = inMatClass.Substring(3, 3);
            }
            else if (inMatClass.Length == 3)
            {
                mfrClass = inMatClass.Substring(0, 3);
            }
            // Only "C" marks commercial (1); anything else, including no type letter, counts as
            // residential (0).
            switch (typeCode)
            {
                case "R":
                    resCom = 0;
                    break;
                case "C":
                    resCom = 1;
                    break;
                default:
                    resCom = 0;
                    break;
            }

            //build the where phrase based on what data is available from the EC Import
            switch (inMatClass.Length)
            {
                case 7:
                    // if it's 7 then go all out
                    query = "Select PrCode From MaterClass with (NoLock) " +
                        "Where SenderID = @SenderID and Class = @Class and SClass = @SClass and ResCom = @ResCom";
                    break;
                case 6:
                    //if it's 6 then match on the class and sub class
                    query = "Select PrCode From MaterClass with (NoLock) " +
                        "Where SenderID = @SenderID and Class = @Class and SClass = @SClass and ResCom = @ResCom";
                    break;
                // With no subclass, the search accepts subclass '999' or empty and needs a
                // non-empty PrCode; ExecuteScalar takes the first row in SClass order, so '' comes
                // before '999'.
                case 3:
                    //if we don't have an SClass, then look for a single match in the Class where there is an SClass
                    query = "Select PrCode From MaterClass with (NoLock) " +
                        "Where SenderID = @SenderID and Class = @Class and SClass in ('999','') and ResCom = @ResCom " +
                        "and PrCode <> '' Order By SClass";
                    break;
            }

            if (String.IsNullOrEmpty(query)) return count;

            using (SqlCommand sql = DbLogon.SqlCommand)
            {
                // get the product code
                sql.CommandText = query;
                sql.Parameters.AddWithValue("@SenderID", inSenderID);
                sql.Parameters.AddWithValue("@Class", mfrClass);
                sql.Parameters.AddWithValue("@SClass", cls);
                sql.Parameters.AddWithValue("@ResCom", resCom);
                // ExecuteScalar returns null when no row matches; a DBNull PrCode would make this
                // cast throw.
                prCode = (String)sql.ExecuteScalar();
            }

            // The fallback runs only when the supplier search found nothing, and it reuses the
            // same class, subclass and type values.
            if (isUniversalChecked == "3" && String.IsNullOrEmpty(prCode))
            {
                // Windows settings for supplier/universal match is checked, and there's no match with the supplier
                // use the UNIVERSAL sender id to search again.
                inSenderID = "UNIVERSAL";

                switch (inMatClass.Length)
                {
                    case 7:
                        // if it's 7 then go all out
                        query = "Select PrCode From MaterClass with (NoLock) " +
                            "Where SenderID = @SenderID and Class = @Class and SClass = @SClass and ResCom = @ResCom";
                        break;
                    case 6:
                        //if it's 6 then match on the class and sub class
                        query = "Select PrCode From MaterClass with (NoLock) " +
                            "Where SenderID = @SenderID and Class = @Class and SClass = @SClass and ResCom = @ResCom";
                        break;
                    case 3:
                        //if we don't have an SClass, then look for a single match in the Class where there is an SClass
                        query = "Select PrCode From MaterClass with (NoLock) " +
                            "Where SenderID = @SenderID and Class = @Class and SClass in ('999','') and ResCom = @ResCom " +
                            "and PrCode <> '' Order By SClass";
                        break;
                }

                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // get the product code
                    sql.CommandText = query;
                    sql.Parameters.AddWithValue("@SenderID", inSenderID);
                    sql.Parameters.AddWithValue("@Class", mfrClass);
                    sql.Parameters.AddWithValue("@SClass", cls);
                    sql.Parameters.AddWithValue("@ResCom", resCom);
                    prCode = (String)sql.ExecuteScalar();
                }
            }


            // Rows with no code found are left empty for a later pass.
            if (!String.IsNullOrEmpty(prCode))
            {
                // update the product 
                using (SqlCommand sql = DbLogon.SqlCommand)
                {
                    // save the product code
                    sql.CommandText = "Update EC_832Product Set PrCode = @PrCode Where SeqNum = " + inSeqNum.ToString();
                    sql.Parameters.AddWithValue("@PrCode", prCode);
                    count = sql.ExecuteNonQuery();
                }
            }

            return count;
        }
    }
}
