/*
 * Holds one cost criterion: a Use switch, a Roll flag, the range type and a nullable value range,
 * starting unused and empty.
 */
namespace Zenlavo.Model.Find.Product
{
    public class CostRange
    {
        public CostRange()
        {
            Use = false;
            Roll = false;
            FindRangeType = FindRangeType.Unkown;
            Value = new ValueRange<double?>();
        }

        public bool Use { get; set; }
        public bool Roll { get; set; }
        public FindRangeType FindRangeType { get; set; }
        public ValueRange<double?> Value { get; set; }
    }
}
