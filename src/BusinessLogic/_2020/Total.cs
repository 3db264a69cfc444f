/*
 * Named total with two flags, a description and a list of prices. The constructor starts Price as
 * an empty list, so it is not null.
 */
namespace Zenlavo.BusinessLogic._2020
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class Total
    {
        public Total()
        {
            BeforeTax = false;
            Net = false;
            Description = "";
            Price = new List<Price>();
        }

        public bool BeforeTax { get; set; }

        public bool Net { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// With XmlElement, XmlSerializer writes each item as its own Price element directly inside
        /// Total, with no wrapping element.
        /// </summary>
        [XmlElement("Price")]
        public List<Price> Price { get; set; }

        public override string ToString()
        {
            return (Description);
        }
    }
}
