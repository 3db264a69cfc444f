/*
 * Converts document types to and from three-digit file codes and directory names, and gathers
 * per-type change counts and times from an index build into one result object. The two file-code
 * methods are hand-kept inverses, so a new type or code must be added to both switches.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Utility;

namespace Zenlavo.SmartSearch
{
    public static class DocumentTypeHelper
    {
        /// <summary>
        /// The directory name is whatever Utilities.EnumToString yields for the enum value, so
        /// renaming an enum member also renames its directory.
        /// </summary>
        public static string GetDirectoryName(this DocumentType docType)
        {
            return Utilities.EnumToString(docType);
        }

        /// <summary>
        /// Types with no code (Unknown, CutMachine, ECInvoice) and any value not listed fall
        /// through to the empty string; for example, Quote gives "070" and CutMachine gives "".
        /// </summary>
        public static string ToFileCode(this DocumentType docType)
        {
            var retVal = "";
            switch (docType)
            {
                case DocumentType.Unknown:
                    retVal = "";
                    break;
                case DocumentType.Header:
                    retVal = "003";
                    break;
                case DocumentType.Quote:
                    retVal = "070";
                    break;
                case DocumentType.Estimate:
                    retVal = "074";
                    break;
                case DocumentType.Customer:
                    retVal = "039";
                    break;
                case DocumentType.Product:
                    retVal = "041";
                    break;
                case DocumentType.ActsPay:
                    retVal = "001";
                    break;
                case DocumentType.CutMachine:
                    retVal = "";
                    break;
                case DocumentType.ECInvoice:
                    retVal = "";
                    break;
                case DocumentType.ItemInventory:
                    retVal = "026";
                    break;
                case DocumentType.RollInventory:
                    retVal = "014";
                    break;
                case DocumentType.Journal:
                    retVal = "040";
                    break;
                case DocumentType.PurchaseOrder:
                    retVal = "029";
                    break;
                case DocumentType.Supplier:
                    retVal = "022";
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Any string not listed, including the empty string and null, leaves the result as
        /// Unknown, so a round trip through ToFileCode is lossy: CutMachine becomes "" and comes
        /// back as Unknown.
        /// </summary>
        public static DocumentType FromFileCode(string fileCode)
        {
            var retVal = DocumentType.Unknown;
            switch (fileCode)
            {
                case ("003"):
                    retVal = DocumentType.Header;
                    break;
                case ("070"):
                    retVal = DocumentType.Quote;
                    break;
                case ("074"):
                    retVal = DocumentType.Estimate;
                    break;
                case ("039"):
                    retVal = DocumentType.Customer;
                    break;
                case ("041"):
                    retVal = DocumentType.Product;
                    break;
                case ("001"):
                    retVal = DocumentType.ActsPay;
                    break;
                case ("026"):
                    retVal = DocumentType.ItemInventory;
                    break;
                case ("014"):
                    retVal = DocumentType.RollInventory;
                    break;
                case ("040"):
                    retVal = DocumentType.Journal;
                    break;
                case ("029"):
                    retVal = DocumentType.PurchaseOrder;
                    break;
                case ("022"):
                    retVal = DocumentType.Supplier;
                    break;
            }
            return retVal;
        }
    }
    /// <summary>
    /// Holds the outcome of one index build, filled in through AddResult and read through the
    /// public getters.
    /// </summary>
    public class IndexBuildResults
    {
        /// <summary>
        /// A fresh result starts as a create with no error, zero total time and empty per-type
        /// maps, so TotalChanged is 0 until results are added.
        /// </summary>
        public IndexBuildResults()
        {
            IsCreate = true;
            IsError = false;
            TotalTime = 0;
            ChangeCounts = new Dictionary<DocumentType, int>();
            ChangeTimes = new Dictionary<DocumentType, long>();
        }
        public bool IsCreate { get; internal set; }
        public bool IsError { get; internal set; }
        public long TotalTime { get; internal set; }
        /// <summary>
        /// Sums the stored count of every type on each read; with Quote at 3 and Customer at 2 it
        /// returns 5.
        /// </summary>
        public int TotalChanged {
            get {
                int total = 0;
                foreach (KeyValuePair<DocumentType, int> entry in ChangeCounts)
                {
                    total += entry.Value; 
                }
                return total;
            } 
        }
        /// <summary>
        /// Keyed by document type, each value is the latest Item1 passed to AddResult for that
        /// type.
        /// </summary>
        public Dictionary<DocumentType, int> ChangeCounts { get; private set; }
        /// <summary>
        /// Keyed by document type, each value is the latest Item2 passed to AddResult for that
        /// type.
        /// </summary>
        public Dictionary<DocumentType, long> ChangeTimes { get; private set; }
        /// <summary>
        /// Item1 is the change count and Item2 the time; a repeated type overwrites instead of
        /// adding, so recording Quote as (3, 40) and then (5, 10) leaves 5 and 10.
        /// </summary>
        internal void AddResult(DocumentType documentType, Tuple<int, long> result)
        {
            if (!ChangeCounts.ContainsKey(documentType))
            {
                ChangeCounts.Add(documentType, result.Item1);
            }    
            else
            {
                ChangeCounts[documentType] = result.Item1;
            }
            if (!ChangeTimes.ContainsKey(documentType))
            {
                ChangeTimes.Add(documentType, result.Item2);
            }
            else
            {
                ChangeTimes[documentType] = result.Item2;
            }
        }
    }
}
