/*
 * Variable model: XmlSerializer writes ID and Type as XML attributes and Value and Name as child
 * elements. ToString shows the Name.
 */
namespace Zenlavo.BusinessLogic._2020
{
    using System.Xml.Serialization;

    public class Var
    {

        public Var()
        {
            ID = "";
            Type = "";
            Value = "";
            Name = "";
        }

        [XmlAttribute("ID")]
        public string ID { get; set; }

        [XmlAttribute("Type")]
        public string Type { get; set; }

        public string Value { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return (Name);
        }
    }
}
