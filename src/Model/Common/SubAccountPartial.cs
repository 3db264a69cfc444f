#define UseAspNetLogger

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;

using NLog;

namespace Zenlavo.Model.Common {
  /// <summary>
  /// Instance of the generic SubAccount class
  /// </summary>
  public partial class SubAccount {

    /// <summary>
    /// Static method which returns list of sub-accounts for specific activity code,
    /// followed by an empty entry with sub code 99
    /// </summary>
    /// <param name="inActCode"></param>
    public static List<SubAccount> Get(string inActCode) {  
      List<SubAccount> res = new List<SubAccount>();

      try {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [Act_Code]=@Act_Code";
          SqlHelper.AddWithValue(cmd, "@Act_Code", inActCode);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            while (rs.Read()) {
              res.Add(new SubAccount(rs));
            }
          }
        }
        // The trailing entry with SubCode 99 and SeqNum 0 is unsaved. Saving it inserts a new
        // sub-account for inActCode.
        SubAccount AddNew = new SubAccount();
        AddNew.Act_Code = inActCode ; 
        AddNew.Description = "" ;
        AddNew.SubCode = 99 ;
        AddNew.SeqNum = 0 ;
        res.Add(AddNew);

       } catch (Exception ex) {
        LOG.Error(ex);
        // On failure the whole list is null, unlike the key-based Get, which returns an empty
        // list.
        res = null;
      }
      return res;
    } // end Get by activity code

    /// <summary>
    /// Return sub accounts for an activity code
    /// </summary>
    /// <param name="inActCode"></param>
    /// <returns></returns>
    public static List<SubAccount> GetSubAccounts(string inActCode) {
      List<SubAccount> res = new List<SubAccount>();
      try {
        using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
          // Only the exact empty string skips the query. A null code still goes to the database.
          if (inActCode != "") {
            cmd.CommandText = BASE_QUERY + "WHERE [Act_Code]=@Act_Code";
            SqlHelper.AddWithValue(cmd, "@Act_Code", inActCode);
            using (SqlDataReader rs = cmd.ExecuteReader()) {
              while (rs.Read()) {
                res.Add(new SubAccount(rs));
              }
            } 
          } else {
            // Without an activity code, 99 unsaved placeholders are returned with SubCodes 0 to 98
            // and no database access.
            for (int i = 0; i < 99; i++) {
              SubAccount AddNew = new SubAccount();
              AddNew.SubCode = i;
              res.Add(AddNew);
            }
          }
        } 
      } catch (Exception ex) {
        LOG.Error(ex);
        res = null;
      }
      return res;
    } 
  } // end class SubAccount
} // end namespace Zenlavo.Model.Common
