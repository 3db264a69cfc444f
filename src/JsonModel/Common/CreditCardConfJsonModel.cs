/*
 * Converts between CreditCardConf and a JSON shape with renamed fields: CardPrefix becomes Prefix,
 * and RecpSeq becomes ReceiptConfig. The properties from SeqNum through MerchantCode have private
 * setters, so only the constructors and Json.NET can fill them. GenerateModel copies the values
 * onto the CreditCardConf found by SeqNum, or onto a new one.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class CreditCardConfJsonModel
  {
    /// <summary>
    /// Json.NET creates instances here. Fields absent from the JSON stay at these defaults, for
    /// example DefaultStore 0.
    /// </summary>
    [JsonConstructor]
    private CreditCardConfJsonModel()
    {
      SeqNum = 0;
      Prefix = "";
      ReceiptConfig = 0;
      DefaultStore = 0;
      MerchantCode = "";
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    public CreditCardConfJsonModel(CreditCardConf cc) : this()
    {
      if (cc != null)
      {
        SeqNum = cc.SeqNum;
        Prefix = cc.CardPrefix;
        ReceiptConfig = cc.RecpSeq;
        // When the source DefaultStore is null, the property keeps 0. GenerateModel then writes 0
        // back where the source had no value.
        if (cc.DefaultStore.HasValue) {
          DefaultStore = cc.DefaultStore.Value;
        }
        MerchantCode = cc.MerchantCode;
        InsertedBy = cc.InsertedBy;
        InsertedDateTime = cc.InsertedDateTime;
        LastChangedBy = cc.LastChangedBy;
        LastChangedDateTime = cc.LastChangedDateTime;
      }
    }
    
    /// <summary>
    /// Json.NET can set this private setter because the property is marked with JsonProperty.
    /// </summary>
    [JsonProperty]
    public int SeqNum { get; private set; }
    
    [JsonProperty]
    public string Prefix { get; private set; }
    
    [JsonProperty]
    public int ReceiptConfig { get; private set; }
    
    [JsonProperty]
    public int DefaultStore { get; private set; }
    
    [JsonProperty]
    public string MerchantCode { get; private set; }

    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    public CreditCardConf GenerateModel()
    {
      // Looks up the existing CreditCardConf by SeqNum, or creates a fresh one if the lookup
      // returns null.
      CreditCardConf cc = CreditCardConf.Get(SeqNum);

      if (cc == null)
      {
        cc = new CreditCardConf();
      }

      cc.SeqNum = SeqNum;
      cc.CardPrefix = Prefix;
      // ReceiptConfig is stored as an int but RecpSeq takes a byte, so only values from 0 to 255
      // carry over unchanged.
      cc.RecpSeq = (byte)ReceiptConfig;
      cc.DefaultStore = DefaultStore;
      cc.MerchantCode = MerchantCode;
      cc.InsertedBy = InsertedBy;
      cc.InsertedDateTime = InsertedDateTime;
      cc.LastChangedBy = LastChangedBy;
      cc.LastChangedDateTime = LastChangedDateTime;

      return cc;
    }

    public static List<CreditCardConfJsonModel> ToJsonModel(List<CreditCardConf> confs)
    {
      List<CreditCardConfJsonModel> models = new List<CreditCardConfJsonModel>();

      // A null list yields an empty list.
      if (confs != null)
      {
        foreach (CreditCardConf conf in confs)
        {
          models.Add(new CreditCardConfJsonModel(conf));
        }
      }

      return models;
    }
  }
}
