/*
 * Turns an E855LineComposite into JSON-ready form. The public constructor wraps its Line in an
 * E855LinesJsonModel and each of its SubLines in an E855SubLinesJsonModel, and FromList does the
 * same for every item of a list. The private constructor runs first through this(), so SubLines is
 * already an empty list when items are added to it.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Composite;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class E855LineCompositeJsonModel
    {
        [JsonConstructor]
        private E855LineCompositeJsonModel()
            : base()
        {
            Line = null;
            SubLines = new List<E855SubLinesJsonModel>();
        }

        public E855LineCompositeJsonModel(E855LineComposite line)
            : this()
        {
            //Line
            Line = new E855LinesJsonModel(line.Line);

            //SubLines
            foreach (var subLine in line.SubLines)
            {
                SubLines.Add(new E855SubLinesJsonModel(subLine));
            }
        }

        [JsonProperty]
        public E855LinesJsonModel Line { get; private set; }

        [JsonProperty]
        public List<E855SubLinesJsonModel> SubLines { get; private set; }

        public static List<E855LineCompositeJsonModel> FromList(List<E855LineComposite> lines)
        {
            List<E855LineCompositeJsonModel> ret = new List<E855LineCompositeJsonModel>();

            // A null input list gives an empty list, not null, so callers can iterate the result
            // without a check.
            if (lines != null)
            {
                foreach (var line in lines)
                {
                    ret.Add(new E855LineCompositeJsonModel(line));
                }
            }

            return ret;
        }
    }
}
