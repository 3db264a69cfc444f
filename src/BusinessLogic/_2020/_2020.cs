/*
 * Models a Project XML document for XmlSerializer and turns its design into order or estimate
 * lines. Project.Load deserializes a file or stream and returns null on any failure. Design holds
 * a Catalog whose Items split into cabinets and charges; each item's Component holds Parts and
 * Assemblies, and parts point at catalog Materials by ID. PopulateOrder and PopulateEstimate walk
 * the cabinets and then the charges, and price each line from the item's PriceMap. For cabinets
 * they also write an HTML note listing assemblies, parts and materials. Several types build lookup
 * maps or parsed values on first access and keep them afterward.
 */
using Zenlavo.BusinessLogic._2020.Prices;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;

namespace Zenlavo.BusinessLogic._2020 {
    /// <summary>
    /// Integer coordinates, each read from an XML attribute rather than a child element; a missing
    /// attribute leaves 0 from the constructor.
    /// </summary>
    public class AbsolutePos {
        public AbsolutePos() {
            x = 0;
            y = 0;
            z = 0;
        }
        [XmlAttribute("x")]
        public int x { get; set; }
        [XmlAttribute("y")]
        public int y { get; set; }
        [XmlAttribute("z")]
        public int z { get; set; }
    }

    /// <summary>
    /// Groups parts of an item: PartRef holds part IDs that Component.GetPart resolves, and the
    /// cabinet notes print Description with Quantity.
    /// </summary>
    public class Assembly {
        public Assembly() {
            ID = "";
            Name = "";
            Description = "";
            Kind = "";
            Quantity = 0;
            // Width, Height and Depth are kept as the raw text from the XML, not parsed numbers.
            Width = "";
            Height = "";
            Depth = "";
            PartRef = new List<string>();
        }

        [XmlAttribute("ID")]
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Kind { get; set; }
        public double Quantity { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string Depth { get; set; }

        /// <summary>
        /// With XmlElement, each PartRef is a repeated sibling element with no wrapping list
        /// element.
        /// </summary>
        [XmlElement("PartRef")]
        public List<string> PartRef { get; set; }

        public override string ToString() {
            return Description;
        }
    }

    /// <summary>
    /// Catalog section of the design: materials, items and pricing, plus ID lookups for materials
    /// and items that are built on first use.
    /// </summary>
    public class Catalog {
        public Catalog() {
            this.Identification = new Identification();
            this.Material = new List<Material>();
            this.FeatureSet = new FeatureSet();
            this.Item = new List<Item>();
            this.Pricing = new Pricing();
            this.TotalWeight = 0;
            this.TotalVolume = 0;
        }
        public Identification Identification { get; set; }
        [XmlElement("Material")]
        public List<Material> Material { get; set; }
        public FeatureSet FeatureSet { get; set; }
        [XmlElement("Item")]
        public List<Item> Item { get; set; }
        public Pricing Pricing { get; set; }
        public double TotalWeight { get; set; }
        public double TotalVolume { get; set; }

        /// <summary>
        /// Manufacturer and Supplier both return the profile name, and that name becomes Supplier
        /// on every order and estimate line.
        /// </summary>
        public string Manufacturer => this.Identification.Profile.Name;
        public string Supplier => this.Identification.Profile.Name;

        public override string ToString() {
            return this.Manufacturer;
        }

        /// <summary>
        /// Filled on the first GetMaterial call from the Material list as it was then; materials
        /// added to the list later are not found.
        /// </summary>
        private Dictionary<string, Material> _materials = null;

        /// <summary>
        /// Returns the material with this ID, or null when id is null, blank or not listed.
        /// Dictionary.Add throws on a repeated or null ID. Because the field is set before the
        /// loop, a later call then finds the partly filled map and does not rebuild it.
        /// </summary>
        public Material GetMaterial(string id) {
            Material item = null;
            if (_materials == null) {
                _materials = new Dictionary<string, Material>();
                foreach (var m in this.Material) {
                    _materials.Add(m.ID, m);
                }
            }
            if (!String.IsNullOrWhiteSpace(id) && _materials.ContainsKey(id)) {
                item = _materials[id];
            }
            return item;
        }

        /// <summary>
        /// Same first-use caching as _materials, keyed by Item.ID.
        /// </summary>
        private Dictionary<string, Item> _items = null;

        public Item GetItem(string id) {
            Item item = null;
            if (_items == null) {
                _items = new Dictionary<string, Item>();
                foreach (var m in this.Item) {
                    _items.Add(m.ID, m);
                }
            }
            if (!String.IsNullOrWhiteSpace(id) && _items.ContainsKey(id)) {
                item = _items[id];
            }
            return item;
        }

        /// <summary>
        /// Returns cabinets in list order. IsCabinet excludes the Charge instance, so this list and
        /// GetCharges never share an item, and items that are neither appear in neither.
        /// </summary>
        public List<Item> GetCabinets() {
            var result = new List<Item>();
            foreach (var item in this.Item) {
                if (item.IsCabinet) {
                    result.Add(item);
                }
            }
            return result;
        }

        public List<Item> GetCharges() {
            var result = new List<Item>();
            foreach (var item in this.Item) {
                if (item.IsCharge) {
                    result.Add(item);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Parts and assemblies of one item; assemblies refer to parts by ID through GetPart.
    /// </summary>
    public class Component {
        public Component() {
            this.Part = new List<Part>();
            this.Assembly = new List<Assembly>();
        }
        [XmlElement("Part")]
        public List<Part> Part { get; set; }
        [XmlElement("Assembly")]
        public List<Assembly> Assembly { get; set; }

        /// <summary>
        /// Part lookup built once on first use, with the same duplicate-ID and stale-list behavior
        /// as the catalog maps.
        /// </summary>
        private Dictionary<string, Part> _parts = null;

        /// <summary>
        /// Returns null for blank or unknown ids; the note builders rely on this to skip PartRef
        /// entries with no matching part.
        /// </summary>
        public Part GetPart(string id) {
            Part item = null;
            if (_parts == null) {
                _parts = new Dictionary<string, Part>();
                foreach (var part in this.Part) {
                    _parts.Add(part.ID, part);
                }
            }
            if (!String.IsNullOrWhiteSpace(id) && _parts.ContainsKey(id)) {
                item = _parts[id];
            }
            return item;
        }

        private Dictionary<string, Assembly> _assemblies = null;

        public Assembly GetAssembly(string id) {
            Assembly item = null;
            if (_assemblies == null) {
                _assemblies = new Dictionary<string, Assembly>();
                foreach (var m in this.Assembly) {
                    _assemblies.Add(m.ID, m);
                }
            }
            if (!String.IsNullOrWhiteSpace(id) && _assemblies.ContainsKey(id)) {
                item = _assemblies[id];
            }
            return item;
        }
    }

    /// <summary>
    /// Phone numbers repeat as Phone elements; Type is an attribute.
    /// </summary>
    public class Contact {
        public Contact() {
            this.Type = "";
            this.Phone = new List<Phone>();
        }
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlElement("Phone")]
        public List<Phone> Phone { get; set; }
    }

    /// <summary>
    /// Design content of the project. Weight, volume and pricing here are kept separately from the
    /// same fields on Catalog, and TimeTracker holds JSON text that Sessions parses on demand.
    /// </summary>
    public class Design {
        public Design() {
            this.CheckSum = "";
            this.Document = new Document();
            this.JobInfo = new JobInfo();
            this.Catalog = new Catalog();
            this.Pricing = new Pricing();
            this.TotalWeight = 0;
            this.TotalVolume = 0;
            this.TimeTracker = "";
            _sessions = null;
        }
        public string CheckSum { get; set; }
        public Document Document { get; set; }
        public JobInfo JobInfo { get; set; }
        public Catalog Catalog { get; set; }
        public Pricing Pricing { get; set; }
        public double TotalWeight { get; set; }
        public double TotalVolume { get; set; }
        public string TimeTracker { get; set; }

        private List<Session> _sessions = null;

        /// <summary>
        /// Parses TimeTracker only while no sessions are cached and the text is not blank. Blank
        /// text, or JSON lacking a Sessions property, gives null, and the next read tries again.
        /// Text that is not JSON makes Json.NET throw from this getter.
        /// </summary>
        public List<Session> Sessions {
            get {
                if (_sessions == null && !String.IsNullOrWhiteSpace(TimeTracker))
                {
                    dynamic obj = Newtonsoft.Json.JsonConvert.DeserializeObject(TimeTracker, new Newtonsoft.Json.JsonSerializerSettings()
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
                    });
                    // Only a top-level JSON object is read; an array or plain value leaves the
                    // sessions null. The Sessions property name is matched ignoring case.
                    if (obj is Newtonsoft.Json.Linq.JObject jObj) {
                        _sessions = jObj.GetValue("Sessions", StringComparison.OrdinalIgnoreCase)?.ToObject<List<_2020.Session>>();
                    }
                }
                return _sessions;
            }
        }
    }
    public class Document {
        public Document() {
            this.DocType = "";
            this.FilePath = "";
            this.FileName = "";
        }

        public string DocType { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }

        public override string ToString() {
            return this.DocType;
        }
    }

    public class FeatureSet {
        public FeatureSet() {
            this.ID = "";
            this.Type = "";
            this.Code = "";
            this.Description = "";
        }
        [XmlAttribute("ID")]
        public string ID { get; set; }
        [XmlAttribute("Type")]
        public string Type { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }

        public override string ToString() {
            return this.Description;
        }
    }

    /// <summary>
    /// A named group of totals: Group comes from an attribute, and the Total elements repeat
    /// without a wrapper.
    /// </summary>
    public class GroupTotal {
        public GroupTotal() {
            this.Group = "";
            this.Reference = "";
            this.Name = "";
            this.Total = new List<Total>();
        }

        [XmlAttribute("Group")]
        public string Group { get; set; }
        public string Reference { get; set; }
        public string Name { get; set; }
        [XmlElement("Total")]
        public List<Total> Total { get; set; }

        public override string ToString() {
            return this.Group;
        }
    }

    /// <summary>
    /// Creation and modification dates are kept as the text found in the XML. Profile supplies the
    /// name used as both manufacturer and supplier.
    /// </summary>
    public class Identification {
        public Identification() {
            this.Name = "";
            this.ShortName = "";
            this.Description = "";
            this.CurrencyName = "";
            this.CreationDate = "";
            this.ModificationDate = "";
            this.MeasurementUnit = "";
            this.Profile = new Profile();
            this.CatalogHasStyle = false;
        }

        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Description { get; set; }
        public string CurrencyName { get; set; }
        public string CreationDate { get; set; }
        public string ModificationDate { get; set; }
        public string MeasurementUnit { get; set; }
        public Profile Profile { get; set; }
        public bool CatalogHasStyle { get; set; }

        public override string ToString() {
            return this.Description;
        }
    }

    /// <summary>
    /// One catalog entry: a cabinet, a charge or another kind, told apart by ItemTypeName and
    /// Instance. Its prices, parts and assemblies feed the order and estimate lines.
    /// </summary>
    public class Item {
        public Item() {
            this.ID = "";
            this.CheckSum = "";
            this.IsValid = false;
            this.UserCode = "";
            this.LinkCode = "";
            this.ManufCode = "";
            this.Description = "";
            this.Class = "";
            this.Instance = "";
            this.ItemTypeName = "";
            this.ItemType = 0;
            this.SubTypeName = "";
            this.SubType = 0;
            this.ChargeType = 0;
            this.EOType = "";
            this.IsCorner = false;
            this.LegendID = 0;
            this.IsPlaced = false;
            this.IsCustom = false;
            this.IsWallMounted = false;
            this.IsFloorstanding = false;
            this.Finish = "";
            this.Hinge = "";
            this.Quantity = 0;
            this.IsForeign = false;
            this.HasForeign = false;
            this.NbDoor = 0;
            this.NbDrawer = 0;
            this.NbPull = 0;
            this.NbDrawerPull = 0;
            this.NbShelf = 0;
            this.NbGlide = "";
            this.Price = new List<Price>();
            this.PriceQuantity = new List<Price>();
            this.ZoneID = 0;
            this.ZoneIDEnd = 0;
            this.StartPos = 0;
            this.EndPos = 0;
            this.AbsolutePos = new AbsolutePos();
            this.Direction = 0;
            this.NormDir = 0;
            this.Var = new List<Var>();
            this.Component = new Component();
            this.FeatureSetRef = "";
            // Both price maps start empty and are built on the first read of PriceMap or
            // PriceQuantityMap.
            _priceMap = null;
            _priceQuantityMap = null;
        }
        [XmlAttribute("ID")]
        public string ID { get; set; }
        public string CheckSum { get; set; }
        public bool IsValid { get; set; }
        public string UserCode { get; set; }
        public string LinkCode { get; set; }
        public string ManufCode { get; set; }
        public string Description { get; set; }
        public string Class { get; set; }
        public string Instance { get; set; }
        public string ItemTypeName { get; set; }
        public int ItemType { get; set; }
        public string SubTypeName { get; set; }
        public int SubType { get; set; }
        public int ChargeType { get; set; }
        public string EOType { get; set; }
        public bool IsCorner { get; set; }
        public int LegendID { get; set; }
        public bool IsPlaced { get; set; }
        public bool IsCustom { get; set; }
        public bool IsWallMounted { get; set; }
        public bool IsFloorstanding { get; set; }
        public string Finish { get; set; }
        public string Hinge { get; set; }
        public int Quantity { get; set; }
        public bool IsForeign { get; set; }
        public bool HasForeign { get; set; }
        public int NbDoor { get; set; }
        public int NbDrawer { get; set; }
        public int NbPull { get; set; }
        public int NbDrawerPull { get; set; }
        public int NbShelf { get; set; }
        public string NbGlide { get; set; }
        /// <summary>
        /// Price and PriceQuantity are both lists of Price elements repeated directly under the
        /// item, and each feeds its own PriceMap.
        /// </summary>
        [XmlElement("Price")]
        public List<Price> Price { get; set; }
        [XmlElement("PriceQuantity")]
        public List<Price> PriceQuantity { get; set; }

        /// <summary>
        /// Built on the first read from the Price list as it is then; editing or replacing Price
        /// afterward does not change the cached map.
        /// </summary>
        private _2020.Prices.PriceMap _priceMap = null;

        public _2020.Prices.PriceMap PriceMap {
            get {
                if (_priceMap == null) {
                    _priceMap = new _2020.Prices.PriceMap(this.Price, false);
                }
                return _priceMap;
            }
        }

        /// <summary>
        /// The PriceQuantity list gets its own map, built with the second argument true where
        /// PriceMap passes false.
        /// </summary>
        private _2020.Prices.PriceMap _priceQuantityMap = null;

        public _2020.Prices.PriceMap PriceQuantityMap {
            get {
                if (_priceQuantityMap == null) {
                    _priceQuantityMap = new _2020.Prices.PriceMap(this.PriceQuantity, true);
                }
                return _priceQuantityMap;
            }
        }

        public int ZoneID { get; set; }
        public int ZoneIDEnd { get; set; }
        public int StartPos { get; set; }
        public int EndPos { get; set; }
        public AbsolutePos AbsolutePos { get; set; }
        public int Direction { get; set; }
        public int NormDir { get; set; }
        [XmlElement("Var")]
        public List<Var> Var { get; set; }
        public Component Component { get; set; }
        public string FeatureSetRef { get; set; }

        /// <summary>
        /// True when ItemTypeName equals Cabinets ignoring case and Instance is not Charge. For
        /// example, a Cabinets item with Instance CHARGE counts as a charge, not a cabinet.
        /// </summary>
        public bool IsCabinet {
            get {
                if (this.ItemTypeName.Equals("Cabinets", StringComparison.OrdinalIgnoreCase)
                        && !this.Instance.Equals("Charge", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Any item whose Instance is Charge, ignoring case, is a charge whatever its ItemTypeName.
        /// </summary>
        public bool IsCharge {
            get {
                if (this.Instance.Equals("Charge", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Joins ManufCode, Description and a singular type name. TrimEnd removes every trailing
        /// lowercase s, then Trim removes outer spaces, so B24, Base and Cabinets give B24 Base
        /// Cabinet. Order and estimate lines use this as Style.
        /// </summary>
        public string ItemName {
            get {
                return this.ManufCode + " " + this.Description + " " + this.ItemTypeName.TrimEnd('s').Trim();
            }
        }

        public override string ToString() {
            return this.ItemName;
        }
    }

    public class JobInfo {
        public JobInfo() {
            this.FileName = "";
        }
        public string FileName { get; set; }
    }

    /// <summary>
    /// Address lines repeat as Address elements; Type is an attribute.
    /// </summary>
    public class Location {
        public Location() {
            this.Type = "";
            this.Address = new List<string>();
            this.City = "";
            this.State = "";
            this.Country = "";
            this.Zip = "";
            this.Note = "";
        }

        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlElement("Address")]
        public List<string> Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// Referenced by ID from Part.InsideMaterial and Part.OutsideMaterial. ToString gives Name,
    /// which is the text the cabinet notes print.
    /// </summary>
    public class Material {
        public Material() {
            this.ID = "";
            this.Name = "";
            this.Grain = "";
            this.Thickness = 0;
        }
        [XmlAttribute("ID")]
        public string ID { get; set; }
        public string Name { get; set; }
        public string Grain { get; set; }
        public double Thickness { get; set; }

        public override string ToString() {
            return this.Name;
        }
    }

    /// <summary>
    /// InsideMaterial and OutsideMaterial hold material IDs that are resolved through
    /// Catalog.GetMaterial; sizes are kept as text.
    /// </summary>
    public class Part {
        public Part() {
            this.ID = "";
            this.LinkCode = "";
            this.CheckSum = "";
            this.Description = "";
            this.Kind = "";
            this.Layer = "";
            this.Width = "";
            this.Length = "";
            this.Thickness = "";
            this.InsideMaterial = "";
            this.OutsideMaterial = "";
            this.MaxFaceArea = 0;
            this.Var = new List<Var>();
        }
        [XmlAttribute("ID")]
        public string ID { get; set; }
        public string Name { get; set; }
        public string LinkCode { get; set; }
        public string CheckSum { get; set; }
        public string Description { get; set; }
        public string Kind { get; set; }
        public string Layer { get; set; }
        public string Width { get; set; }
        public string Length { get; set; }
        public string Thickness { get; set; }
        public string InsideMaterial { get; set; }
        public string OutsideMaterial { get; set; }
        public double MaxFaceArea { get; set; }
        [XmlElement("Var")]
        public List<Var> Var { get; set; }

        public override string ToString() {
            return this.Description;
        }
    }

    public class Phone {
        public Phone() {
            this.Type = "";
            this.Number = "";
        }
        public string Type { get; set; }
        public string Number { get; set; }

        public override string ToString() {
            return this.Number;
        }
    }

    /// <summary>
    /// Type, Mode and Level come from attributes, and Value from a child element. The line builders
    /// copy Value as the unit price or cost.
    /// </summary>
    public class Price {
        public Price() {
            this.Type = "";
            this.Mode = "";
            this.Level = 0;
            this.Value = 0;
            this.FormattedValue = "";

        }
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Mode")]
        public string Mode { get; set; }
        [XmlAttribute("Level")]
        public int Level { get; set; }
        public double Value { get; set; }
        public string FormattedValue { get; set; }

        public override string ToString() {
            return this.FormattedValue;
        }
    }

    public class Pricing {
        public Pricing() {
            this.CurrencyCode = "";
            this.GroupTotal = new List<GroupTotal>();
        }
        public string CurrencyCode { get; set; }
        [XmlElement("GroupTotal")]
        public List<GroupTotal> GroupTotal { get; set; }

        public override string ToString() {
            return this.CurrencyCode;
        }
    }

    public class Profile {
        public Profile() {
            this.Type = "";
            this.Code = "";
            this.Name = "";
            this.Location = new Location();
            this.Contact = new Contact();
        }
        [XmlAttribute("Type")]
        public string Type { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public Location Location { get; set; }
        public Contact Contact { get; set; }
    }

    /// <summary>
    /// Root of the XML document, which must be a Project element for XmlSerializer to read it.
    /// </summary>
    [XmlRoot("Project")]
    public class Project {
        /// <summary>
        /// These defaults keep every nested object non-null when the XML leaves an element out,
        /// since XmlSerializer only replaces the members it reads.
        /// </summary>
        public Project() {
            this.Name = "";
            this.Version = "";
            this.ContentID = "";
            this.Source = new Source();
            this.SendSize = "";
            this.Priority = "";
            this.Design = new Design();
        }

        [XmlAttribute("Name")]
        public string Name { get; set; }
        public string Version { get; set; }
        public string ContentID { get; set; }
        public Source Source { get; set; }
        public string SendSize { get; set; }
        public string Priority { get; set; }
        public Design Design { get; set; }

        public override string ToString() {
            return this.Name;
        }

        /// <summary>
        /// Adds one order line for each cabinet, then one for each charge whose Quantity is above
        /// 0. Cabinets are added whatever their quantity. A null order does nothing.
        /// </summary>
        public void PopulateOrder(Model.Composite.Order order, string productCode) {
            if (order != null) {
                Model.Composite.OrderLine ol;
                // GetCabinets and GetCharges each build a new list per call, so the lines follow
                // catalog order, with all cabinets first and then all charges.
                foreach (var item in this.Design.Catalog.GetCabinets()) {
                    ol = order.AddOrderLine();
                    this.PopulateCabinetOrderLine(item, ol, productCode);
                }
                foreach (var item in this.Design.Catalog.GetCharges()) {
                    if (item.Quantity > 0) {
                        ol = order.AddOrderLine();
                        this.PopulateChargesOrderLine(item, ol, productCode);
                    }
                }
            }
        }

        private void PopulateCabinetOrderLine(Item item, OrderLine orderLine, string productCode) {
            if (item != null && orderLine != null) {
                orderLine.Pr_Code = productCode;
                orderLine.Units = "EA";
                orderLine.Qty = item.Quantity;
                orderLine.Roll_Item_Num = item.ManufCode;
                orderLine.Style = item.ItemName;
                orderLine.Supplier = this.Design.Catalog.Supplier;
                // When no Fixed Retail price is found, Price keeps the value the line already had,
                // and the total below uses that value.
                var p = item.PriceMap.GetFirstPrice("Fixed", "Retail");
                if (p != null) {
                    orderLine.Price = p.Value;
                }
                // Total is unit price times quantity, rounded to 2 places; for example, 150.25
                // times 3 gives 450.75.
                orderLine.Line_Tot = MathHelper.Round(orderLine.Price * orderLine.Qty, 2);
                Part part;
                // The note is HTML: a pre block keeps spaces and line breaks, and every value goes
                // through EncodeText so characters such as < or & show as text. Each assembly
                // prints as Description (Quantity), then each of its parts indented three spaces,
                // with that part's inside and outside materials indented five, then a blank line.
                var sb = new StringBuilder("<pre>" + Environment.NewLine);
                foreach (var a in item.Component.Assembly) {
                    sb.Append(EncodeText(a.Description) + " (" + a.Quantity.ToString() + ")" + Environment.NewLine);
                    foreach (var id in a.PartRef) {
                        part = item.Component.GetPart(id);
                        // A PartRef with no matching part in this item's Component is skipped
                        // without output.
                        if (part == null) continue;
                        sb.Append("   " + EncodeText(part.Description) + Environment.NewLine);
                        // GetMaterial returns null for an unknown or blank ID, which EncodeText
                        // turns into an empty string; a found material prints as its Name.
                        sb.Append("     Inside material: " + EncodeText(this.Design.Catalog.GetMaterial(part.InsideMaterial)) + Environment.NewLine);
                        sb.Append("     Outside material: " + EncodeText(this.Design.Catalog.GetMaterial(part.OutsideMaterial)) + Environment.NewLine);
                    }
                    sb.Append(Environment.NewLine);
                }
                sb.Append("</pre>");
                orderLine.InternalNote.Html = sb.ToString();
            }
        }

        /// <summary>
        /// Fills code, units, quantity, style, supplier, price and total the same way as the
        /// cabinet order line; only the note differs.
        /// </summary>
        private void PopulateChargesOrderLine(Item item, OrderLine orderLine, string productCode) {
            if (item != null && orderLine != null) {
                orderLine.Pr_Code = productCode;
                orderLine.Units = "EA";
                orderLine.Qty = item.Quantity;
                orderLine.Roll_Item_Num = item.ManufCode;
                orderLine.Style = item.ItemName;
                orderLine.Supplier = this.Design.Catalog.Supplier;
                var p = item.PriceMap.GetFirstPrice("Fixed", "Retail");
                if (p != null) {
                    orderLine.Price = p.Value;
                }
                orderLine.Line_Tot = MathHelper.Round(orderLine.Price * orderLine.Qty, 2);
                // Charge lines get a fixed note instead of the assembly listing.
                orderLine.InternalNote.Html = "Addon charge";
            }
        }

        /// <summary>
        /// Same walk as PopulateOrder, but it fills estimate lines: cabinets always, charges only
        /// with Quantity above 0. A null estimate does nothing.
        /// </summary>
        public void PopulateEstimate(BidProEstimate estimate, string productCode) {
            if (estimate != null) {
                BidProLine epl;
                foreach (var item in this.Design.Catalog.GetCabinets()) {
                    epl = estimate.AddLine();
                    this.PopulateCabinetEstimateLine(item, epl, productCode);
                }
                foreach (var item in this.Design.Catalog.GetCharges()) {
                    if (item.Quantity > 0) {
                        epl = estimate.AddLine();
                        this.PopulateChargesEstimateLine(item, epl, productCode);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the order line, the estimate line gets both a retail price and a cost, and each
        /// goes into matching actual and allowed fields.
        /// </summary>
        private void PopulateCabinetEstimateLine(Item item, BidProLine estLine, string productCode) {
            if (item != null && estLine != null) {
                estLine.Pr_Code = productCode;
                estLine.Units = "EA";
                // Actual and allowed values start equal for quantity, price, cost and total.
                estLine.ActualQuantity = estLine.AllowedQuantity = item.Quantity;
                estLine.Roll_Item_Num = item.ManufCode;
                estLine.Style = item.ItemName;
                estLine.Supplier = this.Design.Catalog.Supplier;
                Price p = null;
                p = item.PriceMap.GetFirstPrice("Fixed", "Retail");
                if (p != null) {
                    estLine.ActualPrice = estLine.AllowedPrice = p.Value;
                }
                // Cost comes from the first Fixed Cost price; when none is found, the cost fields
                // keep their previous values.
                p = item.PriceMap.GetFirstPrice("Fixed", "Cost");
                if (p != null) {
                    estLine.ActualCost = estLine.AllowedCost = p.Value;
                }
                // The total is price times quantity only; cost does not enter it. The estimate
                // re-totals its lines when saved and keeps a total only where it is locked (a line
                // with no bias or total lock totals 0), so the design's total is locked, as the
                // order keeps it.
                estLine.ActualTotal = estLine.AllowedTotal = MathHelper.Round(estLine.ActualPrice * estLine.ActualQuantity, 2);
                estLine.LockActualTotal = estLine.LockAllowedTotal = true;
                Part part;
                var sb = new StringBuilder("<pre>" + Environment.NewLine);
                foreach (var a in item.Component.Assembly) {
                    sb.Append(EncodeText(a.Description) + " (" + a.Quantity.ToString() + ")" + Environment.NewLine);
                    foreach (var id in a.PartRef) {
                        part = item.Component.GetPart(id);
                        if (part == null) continue;
                        sb.Append("   " + EncodeText(part.Description) + Environment.NewLine);
                        sb.Append("     Inside material: " + EncodeText(this.Design.Catalog.GetMaterial(part.InsideMaterial)) + Environment.NewLine);
                        sb.Append("     Outside material: " + EncodeText(this.Design.Catalog.GetMaterial(part.OutsideMaterial)) + Environment.NewLine);
                    }
                    sb.Append(Environment.NewLine);
                }
                sb.Append("</pre>");
                estLine.InternalNote.Html = sb.ToString();
            }
        }

        /// <summary>
        /// Mirrors the cabinet estimate line except for the note.
        /// </summary>
        private void PopulateChargesEstimateLine(Item item, BidProLine estLine, string productCode) {
            if (item != null && estLine != null) {
                estLine.Pr_Code = productCode;
                estLine.Units = "EA";
                estLine.ActualQuantity = estLine.AllowedQuantity = item.Quantity;
                estLine.Roll_Item_Num = item.ManufCode;
                estLine.Style = item.ItemName;
                estLine.Supplier = this.Design.Catalog.Supplier;
                Price p = null;
                p = item.PriceMap.GetFirstPrice("Fixed", "Retail");
                if (p != null) {
                    estLine.ActualPrice = estLine.AllowedPrice = p.Value;
                }
                p = item.PriceMap.GetFirstPrice("Fixed", "Cost");
                if (p != null) {
                    estLine.ActualCost = estLine.AllowedCost = p.Value;
                }
                // Charges get the same locked price-times-quantity total as cabinets, so saving
                // the estimate keeps it.
                estLine.ActualTotal = estLine.AllowedTotal = MathHelper.Round(estLine.ActualPrice * estLine.ActualQuantity, 2);
                estLine.LockActualTotal = estLine.LockAllowedTotal = true;
                estLine.InternalNote.Html = "Addon charge";
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string and any other value into its ToString
        /// text, which HtmlEncode then escapes.
        /// </summary>
        private static string EncodeText(object value) {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Opens the file for reading while still letting other processes read or write it, and
        /// closes it after deserializing. A missing file, an access error or bad XML gives null
        /// rather than an exception.
        /// </summary>
        public static Project Load(string xmlFile) {
            Project project = null;
            try {
                using (var fileStream = File.Open(xmlFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    project = Project.Load(fileStream);
                }
            }
            catch (Exception ex) {
                var msg = ex.Message;
                if (ex.InnerException != null) {
                    msg += Environment.NewLine + ex.InnerException.Message;
                }
                project = null;
            }
            return project;
        }

        /// <summary>
        /// Reads the Project from the stream's current position and leaves the stream open for the
        /// caller to close. Any deserialization error gives null.
        /// </summary>
        public static Project Load(Stream stream) {
            Project project = null;
            try {
                var serializer = new XmlSerializer(typeof(Project));
                project = serializer.Deserialize(stream) as Project;

            }
            catch (Exception ex) {
                var msg = ex.Message;
                if (ex.InnerException != null) {
                    msg += Environment.NewLine + ex.InnerException.Message;
                }
                project = null;
            }
            return project;
        }
    }
}
