/*
 * Carries a ZENLAVOBarCode record, a bar code number plus audit fields, to and from JSON.
 * Newtonsoft.Json builds instances through the private constructor, and the public constructor
 * copies from a model. GenerateModel writes the fields onto the record that ZENLAVOBarCode.Get
 * returns for SystemRefNum, or onto a new one. Equality, hashing and lookup all use that same key.
 */
using System;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  /// <summary>
  /// Transfer copy of a ZENLAVOBarCode record. Its key is SystemRefNum, not SeqNum.
  /// </summary>
  [JsonObject]
  public class ZENLAVOBarCodeJsonModel
  {
    /// <summary>
    /// Newtonsoft.Json uses this constructor, so omitted numbers stay 0 and omitted audit
    /// timestamps stay null.
    /// </summary>
    [JsonConstructor]
    private ZENLAVOBarCodeJsonModel()
    {
      SystemRefNum = 0;
      BarCode = 0;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// The defaults are set first, so a null source gives a default instance. Otherwise all six
    /// fields are copied.
    /// </summary>
    public ZENLAVOBarCodeJsonModel(ZENLAVOBarCode rfmsbarcode) : this()
    {
      if (rfmsbarcode != null)
      {
        SystemRefNum = rfmsbarcode.SystemRefNum;
        BarCode = rfmsbarcode.BarCode;
        InsertedBy = rfmsbarcode.InsertedBy;
        InsertedDateTime = rfmsbarcode.InsertedDateTime;
        LastChangedBy = rfmsbarcode.LastChangedBy;
        LastChangedDateTime = rfmsbarcode.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SystemRefNum { get; set; }
    [JsonProperty]
    public int BarCode { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// The lookup passes SystemRefNum, not BarCode. For example, an instance with SystemRefNum 5
    /// and BarCode 9 updates the record keyed 5 and sets its BarCode to 9. Every field, the audit
    /// values included, is overwritten.
    /// </summary>
    public ZENLAVOBarCode GenerateModel()
    {
      ZENLAVOBarCode model = ZENLAVOBarCode.Get(SystemRefNum);
      if (model == null)
      {
        model = new ZENLAVOBarCode();
      }

      model.SystemRefNum = SystemRefNum;
      model.BarCode = BarCode;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "ZENLAVOBarCodeJsonModel";
    }

    /// <summary>
    /// Instances with equal SystemRefNum are equal even if their BarCode values differ.
    /// </summary>
    public override bool Equals(object obj) => obj != null && obj is ZENLAVOBarCodeJsonModel && ((ZENLAVOBarCodeJsonModel)obj).SystemRefNum == SystemRefNum;

    public override int GetHashCode() => SystemRefNum.GetHashCode();

    /// <summary>
    /// A null list gives an empty list, and a null element gives a default entry.
    /// </summary>
    public static List<ZENLAVOBarCodeJsonModel> ToJsonModel(List<ZENLAVOBarCode> models)
    {
      List<ZENLAVOBarCodeJsonModel> jsonmodels = new List<ZENLAVOBarCodeJsonModel>();
      if (models != null)
      {
        foreach (ZENLAVOBarCode model in models)
        {
          jsonmodels.Add(new ZENLAVOBarCodeJsonModel(model));
        }
      }
      return jsonmodels;
    }

  }
}
