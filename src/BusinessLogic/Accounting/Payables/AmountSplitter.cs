using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.Payables
{
    /// <summary>
    /// Splits one amount by a ratio into a part rounded to cents and the rest, so the two parts
    /// always add back to the amount. For example 100.00 split by 0.333 gives 33.30 and 66.70.
    /// </summary>
    public class AmountSplitter
    {
        private readonly double _amount;

        public AmountSplitter(double amount)
        {
            _amount = amount;
            SplitAmount = 0;
            LeftOverAmount = amount;
        }

        public double SplitAmount { get; private set; }

        public double LeftOverAmount { get; private set; }

        public void Split(double ratio)
        {
            SplitAmount = MathHelper.CalcPennyDiff(_amount, 2, 1, ratio);
            LeftOverAmount = MathHelper.CalcPennyDiff(_amount, 2, 2, ratio);
        }
    }
}
