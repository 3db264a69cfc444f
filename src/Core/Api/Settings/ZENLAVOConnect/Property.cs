/*
 * Represents a property as a sequence number and a name, serialized with Json.NET through its
 * private constructor and private setters, and compared by sequence number alone. GetProperties
 * loads the list saved for an API login under the PropertyConnect.PropertyList setting name and
 * turns the stored JSON text back into these objects.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Newtonsoft.Json;

namespace Zenlavo.Core.Api.Settings.ZENLAVOConnect
{
  [JsonObject]
  public class Property
  {
    private int _seqNum;
    private string _name;

    #region [Constructor(s)]
    /// <summary>
    /// Json.NET uses this private constructor to create an instance, then fills SeqNum and Name
    /// through their private setters because they carry JsonProperty.
    /// </summary>
    [JsonConstructor]
    private Property()
    {
      this._seqNum = 0;
      this._name = "";
    }

    internal Property(int seqNum, string name) : this()
    {
      this._seqNum = seqNum;
      this._name = name;
    }
    #endregion

    #region [Propterties]
    [JsonProperty]
    public int SeqNum { get { return this._seqNum; } private set { this._seqNum = value; } }

    [JsonProperty]
    public string Name { get { return this._name; } private set { this._name = value; } }
    #endregion

    #region [Object Override(s)]
    public override string ToString()
    {
      return this._name;
    }

    /// <summary>
    /// Only SeqNum counts, so two properties with the same number but different names are equal,
    /// which matches GetHashCode.
    /// </summary>
    public override bool Equals(Object obj)
    {
      if (obj != null && obj is Property)
      {
        return ((Property)obj).SeqNum == this._seqNum;
      }

      return false;
    }

    public override int GetHashCode()
    {
      return this._seqNum.GetHashCode();
    }
    #endregion

    #region [Static Methods]
    /// <summary>
    /// Reads only the first matching row. No row, an empty value, or any exception (including a
    /// NULL value or malformed JSON) gives an empty list, while stored text of JSON null
    /// deserializes to null and is returned as is.
    /// </summary>
    public static List<Property> GetProperties(int siteUserSeqNum)
    {
      List<Property> retList = new List<Property>();

      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = "SELECT [Value] FROM [dbo].[Api_Application_Settings] WITH(NOLOCK) WHERE [ApiLogin]=@Login AND [Name]='PropertyConnect.PropertyList'";

          cmd.Parameters.AddWithValue("@Login", siteUserSeqNum);

          using (SqlDataReader rdr = cmd.ExecuteReader())
          {
            if (rdr.Read())
            {
              String jsonList = rdr.GetString(0);

              if (jsonList != null && jsonList.Length > 0)
              {
                retList = JsonConvert.DeserializeObject<List<Property>>(jsonList);
              }
            }
          }
        }
      }
      catch (Exception)
      {
        retList = new List<Property>();
      }

      return retList;
    }
    #endregion
  }
}
