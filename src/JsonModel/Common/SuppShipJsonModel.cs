/*
 * Carries a supplier ship-to address between the domain model and JSON. The private constructor
 * gives the defaults Json.NET starts from, the public constructor copies a model, and ToJsonModel
 * maps a list. GenerateModel fetches the stored record by SeqNum, or builds a new one, and copies
 * all properties onto it, the reverse of the copying constructor.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
  public class SuppShipJsonModel
  {
    [JsonConstructor]
    private SuppShipJsonModel()
    {
      SeqNum = 0;
      SuppSeqNum = 0;
      ShipTo = "";
      Address1 = "";
      Address2 = "";
      City = "";
      State = "";
      Zip = "";
      ShipVia = "";
      // From the Model
      FlagForDelete = false;
      InsertedBy = "";
      InsertedDateTime = null;
      LastChangedBy = "";
      LastChangedDateTime = null;
    }

    public SuppShipJsonModel(Zenlavo.Model.Common.SuppShip suppship) : this()
    {
      if (suppship != null)
      {
        SeqNum = suppship.SeqNum;
        SuppSeqNum = suppship.SuppSeqNum;
        ShipTo = suppship.ShipTo;
        Address1 = suppship.Address1;
        Address2 = suppship.Address2;
        City = suppship.City;
        State = suppship.State;
        Zip = suppship.Zip;
        // From the Model
        ShipVia = suppship.ShipVia;
        // The JSON name FlagForDelete stands for the model's DeleteSupplierShipTo in both
        // directions; renaming either side means changing this line and the matching one in
        // GenerateModel.
        FlagForDelete = suppship.DeleteSupplierShipTo;
        InsertedBy = suppship.InsertedBy;
        InsertedDateTime = suppship.InsertedDateTime;
        LastChangedBy = suppship.LastChangedBy;
        LastChangedDateTime = suppship.LastChangedDateTime;
      }
    }

    [JsonProperty]
    public int SeqNum { get; set; }

    [JsonProperty]
    public int SuppSeqNum { get; set; }

    [JsonProperty]
    public string ShipTo { get; set; }

    [JsonProperty]
    public string Address1 { get; set; }

    [JsonProperty]
    public string Address2 { get; set; }

    [JsonProperty]
    public string City { get; set; }

    [JsonProperty]
    public string State { get; set; }

    [JsonProperty]
    public string Zip { get; set; }

    [JsonProperty]
    public string ShipVia { get; set; }

    [JsonProperty]
    public bool FlagForDelete { get; set; }


    [JsonProperty]
    public string InsertedBy { get; set; }

    [JsonProperty]
    public DateTime? InsertedDateTime { get; set; }

    [JsonProperty]
    public string LastChangedBy { get; set; }

    [JsonProperty]
    public DateTime? LastChangedDateTime { get; set; }

    /// <summary>
    /// Because SuppSeqNum is copied too, incoming JSON can move an existing address to another
    /// supplier's key, and a missing SuppSeqNum sets it to 0.
    /// </summary>
    public Zenlavo.Model.Common.SuppShip GenerateModel()
    {
      //if existing, pull it
      Zenlavo.Model.Common.SuppShip model = Zenlavo.Model.Common.SuppShip.Get(SeqNum);
      //otherwise create new
      if (model == null) { model = new Zenlavo.Model.Common.SuppShip(); }

      model.SeqNum = SeqNum;
      model.SuppSeqNum = SuppSeqNum;
      model.ShipTo = ShipTo;
      model.Address1 = Address1;
      model.Address2 = Address2;
      model.City = City;
      model.State = State;
      model.Zip = Zip;
      model.ShipVia = ShipVia;
      model.DeleteSupplierShipTo = FlagForDelete;
      model.InsertedBy = InsertedBy;
      model.InsertedDateTime = InsertedDateTime;
      model.LastChangedBy = LastChangedBy;
      model.LastChangedDateTime = LastChangedDateTime;
      return model;
    }

    public override string ToString() { return "SuppShipJsonModel"; }
    /// <summary>
    /// Equality rests on SeqNum only and agrees with GetHashCode, so in a list of unsaved
    /// addresses, all with SeqNum 0, every item compares equal to every other.
    /// </summary>
    public override bool Equals(object obj) { return obj != null && obj is SuppShipJsonModel && ((SuppShipJsonModel)obj).SeqNum == SeqNum; }
    public override int GetHashCode() { return SeqNum.GetHashCode(); }

    public static List<SuppShipJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SuppShip> models)
    {
      // Returns an empty list for null input; each model, even a null entry, becomes one JSON
      // item, and a null entry gets the constructor defaults.
      List<SuppShipJsonModel> json = new List<SuppShipJsonModel>();
      if (models != null)
      {
        foreach (Zenlavo.Model.Common.SuppShip suppship in models)
        {
          json.Add(new SuppShipJsonModel(suppship));
        }
      }
      return json;
    }
  }
}
