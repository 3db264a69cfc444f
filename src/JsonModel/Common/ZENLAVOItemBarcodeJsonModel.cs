/*
 * Carries a ZENLAVOItemBarcode record to and from JSON: bar code references, three quantity
 * figures, status and reconciliation flags, store, bar code text and audit fields. A model comes
 * in through the public constructor, or Newtonsoft.Json builds an instance through the private
 * constructor. GenerateModel copies every field back onto the record that ZENLAVOItemBarcode.Get
 * returns for SEQNUM, or onto a new one. Equals and GetHashCode rest on SEQNUM alone, and
 * ToJsonModel converts lists.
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
  /// Transfer copy of a ZENLAVOItemBarcode record, keyed by SEQNUM. SysRefNum is a separate field
  /// and is not used for the lookup.
  /// </summary>
  [JsonObject]
  public class ZENLAVOItemBarcodeJsonModel
  {
    /// <summary>
    /// Newtonsoft.Json deserializes through this constructor, so absent fields keep these values.
    /// The quantities start at 0, the flags start false, STATUS and Store start at 0, and
    /// BarcodeStr starts as an empty string.
    /// </summary>
    [JsonConstructor]
    private ZENLAVOItemBarcodeJsonModel()
    {
      SEQNUM = 0;
      RFMSBARCODE = 0;
      SYSTEM = 0d;
      ADJUSTED = 0d;
      PHYSICAL = 0d;
      PREPARED = false;
      STATUS = 0;
      QTYRECONCILED = false;
      LOCATIONRECONCILED = false;
      SysRefNum = 0;
      Store = 0;
      BarcodeStr = "";
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    /// <summary>
    /// The defaults run first, so a null source yields a default instance. A non-null source has
    /// all sixteen fields copied over them.
    /// </summary>
    public ZENLAVOItemBarcodeJsonModel(ZENLAVOItemBarcode rfmsitembarcode) : this()
    {
      if (rfmsitembarcode != null)
      {
        SEQNUM = rfmsitembarcode.SEQNUM;
        RFMSBARCODE = rfmsitembarcode.RFMSBARCODE;
        SYSTEM = rfmsitembarcode.SYSTEM;
        ADJUSTED = rfmsitembarcode.ADJUSTED;
        PHYSICAL = rfmsitembarcode.PHYSICAL;
        PREPARED = rfmsitembarcode.PREPARED;
        STATUS = rfmsitembarcode.STATUS;
        QTYRECONCILED = rfmsitembarcode.QTYRECONCILED;
        LOCATIONRECONCILED = rfmsitembarcode.LOCATIONRECONCILED;
        SysRefNum = rfmsitembarcode.SysRefNum;
        Store = rfmsitembarcode.Store;
        BarcodeStr = rfmsitembarcode.BarcodeStr;
        InsertedBy = rfmsitembarcode.InsertedBy;
        InsertedDateTime = rfmsitembarcode.InsertedDateTime;
        LastChangedBy = rfmsitembarcode.LastChangedBy;
        LastChangedDateTime = rfmsitembarcode.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SEQNUM { get; set; }
    [JsonProperty]
    public int RFMSBARCODE { get; set; }
    /// <summary>
    /// SYSTEM, ADJUSTED and PHYSICAL are doubles copied as they are. This class neither computes
    /// one from the others nor compares them.
    /// </summary>
    [JsonProperty]
    public double SYSTEM { get; set; }
    [JsonProperty]
    public double ADJUSTED { get; set; }
    [JsonProperty]
    public double PHYSICAL { get; set; }
    [JsonProperty]
    public bool PREPARED { get; set; }
    /// <summary>
    /// STATUS is a bare int with no mapping here; any value in the JSON passes straight through to
    /// the model.
    /// </summary>
    [JsonProperty]
    public int STATUS { get; set; }
    [JsonProperty]
    public bool QTYRECONCILED { get; set; }
    [JsonProperty]
    public bool LOCATIONRECONCILED { get; set; }
    [JsonProperty]
    public int SysRefNum { get; set; }
    [JsonProperty]
    public int Store { get; set; }
    [JsonProperty]
    public string BarcodeStr { get; set; }
    [JsonProperty]
    public string InsertedBy { get; set; }
    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
    public string LastChangedBy { get; set; }
    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// All sixteen properties are assigned, the reconciliation flags and audit fields included. A
    /// found record has its values replaced wholesale; for example, JSON that omits PHYSICAL writes
    /// 0 into it.
    /// </summary>
    public ZENLAVOItemBarcode GenerateModel()
    {
      ZENLAVOItemBarcode model = ZENLAVOItemBarcode.Get(SEQNUM);
      if (model == null)
      {
        model = new ZENLAVOItemBarcode();
      }

      model.SEQNUM = SEQNUM;
      model.RFMSBARCODE = RFMSBARCODE;
      model.SYSTEM = SYSTEM;
      model.ADJUSTED = ADJUSTED;
      model.PHYSICAL = PHYSICAL;
      model.PREPARED = PREPARED;
      model.STATUS = STATUS;
      model.QTYRECONCILED = QTYRECONCILED;
      model.LOCATIONRECONCILED = LOCATIONRECONCILED;
      model.SysRefNum = SysRefNum;
      model.Store = Store;
      model.BarcodeStr = BarcodeStr;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;

      return model;
    }

    public override string ToString()
    {
      return "ZENLAVOItemBarcodeJsonModel";
    }

    /// <summary>
    /// Only SEQNUM is compared, so two instances with different quantities or barcode values are
    /// still equal when their SEQNUM matches.
    /// </summary>
    public override bool Equals(object obj) => obj != null && obj is ZENLAVOItemBarcodeJsonModel && ((ZENLAVOItemBarcodeJsonModel)obj).SEQNUM == SEQNUM;

    public override int GetHashCode() => SEQNUM.GetHashCode();

    /// <summary>
    /// A null list gives an empty list, and a null element becomes an entry holding the defaults.
    /// </summary>
    public static List<ZENLAVOItemBarcodeJsonModel> ToJsonModel(List<ZENLAVOItemBarcode> models)
    {
      List<ZENLAVOItemBarcodeJsonModel> jsonmodels = new List<ZENLAVOItemBarcodeJsonModel>();
      if (models != null)
      {
        foreach (ZENLAVOItemBarcode model in models)
        {
          jsonmodels.Add(new ZENLAVOItemBarcodeJsonModel(model));
        }
      }
      return jsonmodels;
    }

  }
}
