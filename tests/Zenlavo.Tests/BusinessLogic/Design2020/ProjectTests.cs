/*
 * Loads a small 2020 design from an in-memory XML document, fills a new estimate from it, saves
 * the estimate and checks that the line totals are unchanged.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Zenlavo.BusinessLogic._2020;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.Design2020
{
    [Collection("Database")]
    public class ProjectTests
    {
        /// <summary>
        /// Two catalog items: two base cabinets at 149.995 each, and one delivery charge at 75.
        /// </summary>
        private const string Design = @"<?xml version=""1.0""?>
<Project Name=""KITCHEN""><Design><Catalog>
  <Identification><Profile Type=""Manufacturer""><Name>OAKWORKS</Name></Profile></Identification>
  <Item ID=""I1""><ManufCode>B24</ManufCode><Description>Base</Description><ItemTypeName>Cabinets</ItemTypeName><Instance>Cabinet</Instance><Quantity>2</Quantity>
    <Price Type=""Retail"" Mode=""Fixed"" Level=""1""><Value>149.995</Value></Price><Component /></Item>
  <Item ID=""I2""><ManufCode>DEL</ManufCode><Description>Delivery</Description><ItemTypeName>Charges</ItemTypeName><Instance>Charge</Instance><Quantity>1</Quantity>
    <Price Type=""Retail"" Mode=""Fixed"" Level=""1""><Value>75</Value></Price></Item>
</Catalog></Design></Project>";

        [Fact]
        public void AnEstimateFromADesignKeepsTheDesignsLineTotalsWhenSaved()
        {
            Project project = Project.Load(new MemoryStream(Encoding.UTF8.GetBytes(Design)));
            BidProEstimate estimate = new BidProEstimate(new JeHdrWin { EstNum = "KD2020E1", CustName = "CABINET, CORA", EstDate = Date.Now }, false, false);
            project.PopulateEstimate(estimate, "60");

            Saved.Check(estimate.Save(true));

            // 2 × 149.995 = 299.99 for the cabinets and 75 for delivery. After the save, both the
            // allowed and the actual totals must equal those amounts.
            Assert.Equal(new[] { (299.99, 299.99), (75.0, 75.0) }, estimate.Lines.Select(l => (l.AllowedTotal, l.ActualTotal)));
        }
    }
}
