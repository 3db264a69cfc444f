/*
 * Holds the options for exporting a quote: a web-order flag, an invoice number, two salespeople
 * and the line numbers to include.
 */
using Zenlavo.Model.Composite;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public class ExportQuoteParameters
    {
        public bool AsWebOrder { get; set; }
        public string InvoiceNumber { get; set; }
        public string SalesPerson1 { get; set; }
        public string SalesPerson2 { get; set; }
        public List<int> Lines { get; set; }


        public ExportQuoteParameters()
        {
            AsWebOrder = false;
            InvoiceNumber = "";
            SalesPerson1 = "";
            SalesPerson2 = "";
            Lines = new List<int>();
        }

        /// <summary>
        /// Seeds both salespeople and the full list of line numbers from an order; the web-order
        /// flag and invoice number keep the parameterless defaults.
        /// </summary>
        public ExportQuoteParameters(Order order) : this()
        {
            SalesPerson1 = order.Salesman1;
            SalesPerson2 = order.Salesman2;
            foreach(var line in order.Lines)
            {
                Lines.Add(line.Line_Num);
            }
        }
    }
}
