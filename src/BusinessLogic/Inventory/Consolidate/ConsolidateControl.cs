/*
 * Builds the quantity and cost figures needed to fold one inventory record into another.
 * ConsolidateDataStore copies the source ("from") and target records' costs, quantities and
 * sequence numbers once at construction. Its properties then derive the reduce-side and
 * increase-side quantities, adjustment amounts and transaction values on each read, so results
 * reflect the records as they were when the store was built. Building any store also saves a new
 * item history batch control and reads the ERRM setting. ConsolidateDataStoreAverage separately
 * computes the quantity-weighted costs the target would carry once the source's available quantity
 * is added to it.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Inventory.Consolidate
{
    /// <summary>
    /// Fields are written only by the constructors and properties compute from them on each read,
    /// so a store must be rebuilt after either inventory record changes.
    /// </summary>
    public class ConsolidateDataStore
    {
        #region Class Variables
        private double _quantityReduced;
        private double _adjustmentAmount;
        private double _tranactionAmount;

        private double _fromGrossCost;
        private double _fromNetCost;
        private double _fromFreight;
        private double _fromLoad;

        private double _fromQuantityReceived;
        private double _fromQuantityUsed;
        private double _fromQuantityReserved;
        private double _fromQuantityAvailable;

        private int _fromSeqNum;

        private double _targetGrossCost;
        private double _targetNetCost;
        private double _targetFreight;
        private double _targetLoad;

        private double _targetQuantityReceived;
        private double _targetQuantityUsed;
        private double _targetQuantityReserved;
        private double _targetQuantityAvailable;

        private int _targetSeqNum;

        private JournalBatchPostings _journalBatch;
        private ItemHstBatchCtrl _itemHstBatch;
        private bool _isErrm;

        #endregion

        #region Constructors
        /// <summary>
        /// Every store, including one built through the two-record constructor via this(), creates
        /// its own ItemHstBatchCtrl and calls Save(false) on it. HistoryBatchNumber then reads
        /// BatchNum from that object. The ERRM flag is read from the system configuration once here
        /// and is not refreshed afterwards.
        /// </summary>
        public ConsolidateDataStore()
        {
            _quantityReduced = 0;
            _adjustmentAmount = 0;
            _tranactionAmount = 0;

            _fromGrossCost = 0;
            _fromNetCost = 0;
            _fromFreight = 0;
            _fromLoad = 0;

            _fromQuantityReceived = 0;
            _fromQuantityUsed = 0;
            _fromQuantityReserved = 0;
            _fromQuantityAvailable = 0;

            _fromSeqNum = 0;

            _targetGrossCost = 0;
            _targetNetCost = 0;
            _targetFreight = 0;
            _targetLoad = 0;

            _targetQuantityReceived = 0;
            _targetQuantityUsed = 0;
            _targetQuantityReserved = 0;
            _targetQuantityAvailable = 0;

            _targetSeqNum = 0;

            _journalBatch = new JournalBatchPostings();

            _itemHstBatch = new ItemHstBatchCtrl();
            _itemHstBatch.Save(false);

            _isErrm = DbLogon.SystemConfiguration.CommonSettings.ERRM;

        }

        /// <summary>
        /// The values are copied out of both Inventory objects as doubles and ints, so later edits
        /// to those objects do not change this store's results. The whole available quantity of the
        /// source is taken as the amount moved: with 12.5 available, QuantityReduced is 12.5.
        /// </summary>
        public ConsolidateDataStore(Zenlavo.Model.Composite.Inventory Frominv, Zenlavo.Model.Composite.Inventory Targetinv) : this()
        {
            _fromGrossCost = Frominv.GrossCost;
            _fromNetCost = Frominv.NetCost;
            _fromFreight = Frominv.Freight;
            _fromLoad = Frominv.Load;

            _fromQuantityReceived = Frominv.QuantityLengthReceived;
            _fromQuantityUsed = Frominv.QuantityLengthUsed;
            _fromQuantityReserved = Frominv.QuantityLengthReserved;
            _fromQuantityAvailable = Frominv.QuantityLengthAvailable;

            _fromSeqNum = Frominv.ItemSeqNum;

            _quantityReduced = _fromQuantityAvailable;

            _targetGrossCost = Targetinv.GrossCost;
            _targetNetCost = Targetinv.NetCost;
            _targetFreight = Targetinv.Freight;
            _targetLoad = Targetinv.Load;

            _targetQuantityReceived = Targetinv.QuantityLengthReceived;
            _targetQuantityUsed = Targetinv.QuantityLengthUsed;
            _targetQuantityReserved = Targetinv.QuantityLengthReserved;
            _targetQuantityAvailable = Targetinv.QuantityLengthAvailable;

            _targetSeqNum = Targetinv.ItemSeqNum;
        }
        #endregion

        #region Properties
        public int SourceSeqNum
        {
            get
            {
                return _fromSeqNum;
            }
        }

        public int TargetSeqNum
        {
            get
            {
                return _targetSeqNum;
            }
        }

        public double QuantityReduced
        {
            get
            {
                return _quantityReduced;
            }
        }

        /// <summary>
        /// Values the source's available quantity at the source's gross cost, rounded to 2 places:
        /// 12.5 available at 3.456 gives 43.2.
        /// </summary>
        public double TransactionAmountReduce
        {
            get
            {
                return MathHelper.Round(_fromQuantityAvailable * _fromGrossCost, 2);
            }
        }

        /// <summary>
        /// Values the same moved quantity at the target's gross cost, so it differs from
        /// TransactionAmountReduce whenever the two gross costs differ: 12.5 at 4.00 gives 50.00.
        /// </summary>
        public double TransactionAmountIncrease
        {
            get
            {
                return MathHelper.Round(_quantityReduced * _targetGrossCost, 2);
            }
        }

        /// <summary>
        /// Counts everything received but not reserved as used: received 100 and reserved 20 give
        /// 80.
        /// </summary>
        public double ReduceQuantityUsed
        {
            get
            {
                return _fromQuantityReceived - _fromQuantityReserved;
            }
        }

        /// <summary>
        /// Subtracts ReduceQuantityUsed from the same difference it was built from, so for received
        /// 100 and reserved 20 this is 100 - 20 - 80 = 0, and it is zero for any inputs.
        /// </summary>
        public double ReduceQuantityAvailable
        {
            get
            {
                return _fromQuantityReceived - _fromQuantityReserved - ReduceQuantityUsed;
            }
        }

        /// <summary>
        /// The source's available quantity negated and rounded to 4 places: 12.5 available gives
        /// -12.5.
        /// </summary>
        public double ReduceInventoryAdjustmentAmount
        {
            get
            {
                return MathHelper.Round(0 - _fromQuantityAvailable, 4);
            }
        }

        public double ReduceInventoryAdjustmentGrossMaterial
        {
            get
            {
                // Negates the adjustment back to a positive quantity before pricing: 3.456 * 12.5
                // = 43.2. This matches TransactionAmountReduce except that the quantity is rounded
                // to 4 places first.
                return MathHelper.Round(_fromGrossCost * -ReduceInventoryAdjustmentAmount,2);
            }
        }

        /// <summary>
        /// Lowers the target's used quantity by the moved amount, while IncreaseQuantityAvailable
        /// raises available by it: target used 5, available 40 and moved 12.5 give -7.5 and 52.5.
        /// </summary>
        public double IncreaseQuantityUsed
        {
            get
            {
                return _targetQuantityUsed - _quantityReduced;
            }
        }

        public double IncreaseQuantityAvailable
        {
            get
            {
                return _targetQuantityAvailable + _quantityReduced;
            }
        }

        public double IncreaseInventoryAdjustmentAmount
        {
            get
            {
                return MathHelper.Round( _quantityReduced,4);
            }
        }

        /// <summary>
        /// Negates the positive increase adjustment, so with a positive target gross cost the
        /// result is negative: 4.00 * -12.5 = -50.00. Its sign is opposite to that of
        /// ReduceInventoryAdjustmentGrossMaterial.
        /// </summary>
        public double IncreaseInventoryAdjustmentGrossMaterial
        {
            get
            {
                return MathHelper.Round(_targetGrossCost * -IncreaseInventoryAdjustmentAmount, 2);
            }
        }

        public int HistoryBatchNumber
        {
            get
            {
                return _itemHstBatch.BatchNum;
            }
        }

        /// <summary>
        /// Looked up through AdjustmentType with the consolidate description and flag on every
        /// read; the value is not cached in the store.
        /// </summary>
        public int AdjustmentID
        {
            get
            {
                return AdjustmentType.GetAdjustmentID(AdjustmentDescriptionDefault.Consolidate, AdjustmentTypeFlag.Consolidate);
            }
        }

        public bool IsErrm
        {
            get
            {
                return _isErrm;
            }
        }
        #endregion
    }

    public class ConsolidateDataStoreAverage
    {
        #region Class Variables
        private double _averageGrossCost;
        private double _averageNetCost;
        private double _averagefreight;
        private double _averageload;
        #endregion

        #region Constructors
        public ConsolidateDataStoreAverage()
        {
            _averageGrossCost = 0;
            _averageNetCost = 0;
            _averagefreight = 0;
            _averageload = 0;
        }

        public ConsolidateDataStoreAverage(Zenlavo.Model.Composite.Inventory Frominv, Zenlavo.Model.Composite.Inventory Targetinv) : this()
        {
            // If the combined available quantity is zero the target keeps its own costs.
            double qtyAvailable = Frominv.QuantityLengthAvailable + Targetinv.QuantityLengthAvailable;
            if (qtyAvailable == 0)
            {
                _averageGrossCost = Targetinv.GrossCost;
                _averageNetCost = Targetinv.NetCost;
                _averagefreight = Targetinv.Freight;
                _averageload = Targetinv.Load;
                return;
            }

            // Each cost is weighted by its record's available quantity: source gross 2.00 with 10
            // available and target 3.00 with 30 available give (20 + 90) / 40 = 2.75 before
            // RoundCost. Net cost, freight and load use the same formula and the same divisor.
            _averageGrossCost = MathHelper.RoundCost(((Frominv.GrossCost * Frominv.QuantityLengthAvailable) + (Targetinv.GrossCost * Targetinv.QuantityLengthAvailable)) / (qtyAvailable));
            _averageNetCost = MathHelper.RoundCost(((Frominv.NetCost * Frominv.QuantityLengthAvailable) + (Targetinv.NetCost * Targetinv.QuantityLengthAvailable)) / (qtyAvailable));
            _averagefreight = MathHelper.RoundCost(((Frominv.Freight * Frominv.QuantityLengthAvailable) + (Targetinv.Freight * Targetinv.QuantityLengthAvailable)) / (qtyAvailable));
            _averageload = MathHelper.RoundCost(((Frominv.Load * Frominv.QuantityLengthAvailable) + (Targetinv.Load * Targetinv.QuantityLengthAvailable)) / (qtyAvailable));
        }
        #endregion

        #region Properties
        public double AverageGrossCost
        {
            get
            {
                return _averageGrossCost;
            }
        }

        public double AverageNetCost
        {
            get
            {
                return _averageNetCost;
            }
        }

        public double AverageFreight
        {
            get
            {
                return _averagefreight;
            }
        }

        public double AverageLoad
        {
            get
            {
                return _averageload;
            }
        }
        #endregion
    }
}
