#region using
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
#endregion

namespace Zenlavo.Model.Composite
{
	/// <summary>Composite object for a product bundle.</summary>
	public class BundleComposite : AbstractCompositeModel
	{
		private ProductBundleMaster _productBundleMaster;
		private List<ProductBundleDetail> _productBundleDetail;

		/// <summary>Cotrustor.</summary>
		public BundleComposite()
		{
			_productBundleMaster = new ProductBundleMaster();
			_productBundleDetail = new List<ProductBundleDetail>();
		}

		public  BundleComposite(int inSeqNum) 
		{
			_productBundleMaster = ProductBundleMaster.Get(inSeqNum);
			// Details are read using the loaded master's SeqNum, not inSeqNum.
			_productBundleDetail = ProductBundleDetail.GetWithBundleSeqnum(_productBundleMaster.SeqNum);
		}

		/// <summary>The master item.</summary>
		public ProductBundleMaster ProductBundleMaster
		{
			get { return _productBundleMaster; }
			set { _productBundleMaster = value; }
		}

		/// <summary>Sub-items</summary>
		public List<ProductBundleDetail> ProductBundleDetails
		{
			get { return _productBundleDetail; }
			set { _productBundleDetail = value; }
		}

        #region inherit abstract property and methods

        /// <summary>True if SeqNum != 0.</summary>
        public override bool ExistsInDatabase
        {
			get
			{
				return _productBundleMaster.SeqNum != 0;
			}
        }

		/// <summary>True if ExistsInDatabase=false.</summary>
		public override bool IsInsert
        {
			get
			{
				return !ExistsInDatabase;
			}
        }

		/// <summary>= ProductBundleMaster.TABLE</summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return ProductBundleMaster.TABLE;
			}
		}

		/// <summary>= Bundle #.</summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// The identity is SeqNum as text, including "0" for an unsaved bundle.
				return ProductBundleMaster.SeqNum.ToString();
			}
		}

		/// <summary>
		/// Creates a product bundle object.
		/// </summary>
		/// <param name="inBundleSeqnum">The product bundle to create the object for.</param>
		/// <returns>A product bundle composite object.  If the product bundle does not exist the 
		/// object will be empty.</returns>
		public static BundleComposite Get(int inBundleSeqnum)
		{
			BundleComposite ret = null;
			// A seq num of 0 yields a new, empty bundle instead of a database lookup.
			if (inBundleSeqnum == 0)
			{
				ret = new BundleComposite();
			}
			else
			{
				ret = new BundleComposite(inBundleSeqnum);
			}
            return ret;
        }


		/// <summary>
		/// Load products in all sources for the current style and color selected from the catalog.
		/// </summary>
		public static List<BundleComposite> Get(int inPriceListSeqNum, int inColorSeqNum)
		{

			List<BundleComposite> bundleCompositeList = new List<BundleComposite>();

			List<int> bundleSeqNums = ProductBundleMaster.GetBundleSeqNum(inPriceListSeqNum, inColorSeqNum);

			// A null or empty seq num list produces an empty result rather than null.
			if (bundleSeqNums != null && bundleSeqNums.Count > 0)
			{
				foreach (int item in bundleSeqNums)
				{
					bundleCompositeList.Add(BundleComposite.Get(item));
				}
			}
			return bundleCompositeList;
		}

		/// <summary>
		/// Load products by PricelistSeqNum and ColorSeqNum for Entity sub-table PM_RSTYLECOLOR (Style and Color).
		/// </summary>
		public static List<BundleComposite> Get(int inPriceListSeqNum, int inColorSeqNum, BundleSourceTypeFlag inSource)
		{

			List<BundleComposite> bundleCompositeList = new List<BundleComposite>();
			List<BundleComposite> retCompositeList = new List<BundleComposite>();
			bundleCompositeList = BundleComposite.Get(inPriceListSeqNum, inColorSeqNum);
			
			foreach (var item in bundleCompositeList)
			{
				// With the NONE source only the first bundle is returned, and the loop stops at
				// once.
				if (inSource == BundleSourceTypeFlag.NONE)
				{
					retCompositeList.Add(item);
					break;
				}
				else if(inSource == item.ProductBundleMaster.SourceType)
				{
					retCompositeList.Add(item);
				}
			}
				

			return retCompositeList;
		}

		/// <summary>Overridden save method.</summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			ModelOperation op = (ExistsInDatabase == true) ? ModelOperation.Update : ModelOperation.Insert;
			OperationResponseList operations = new OperationResponseList(op, skipValidation, this);

			if (!operations.IsError)
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					DbLogon.BeginTransation(cmd);
					try
					{
						operations.AddResults(_productBundleMaster.Save(skipValidation));

						if (!operations.IsError)
						{
							foreach (var detail in _productBundleDetail)
							{
								// Runs after the master save, so new details receive the master's
								// key, including a key just assigned by an insert.
								detail.BundleSeqNum = _productBundleMaster.SeqNum;
								// Details flagged for delete are removed inside the same
								// transaction as the other saves.
								if (detail.FlagForDelete)
								{
									operations.AddResults(detail.Delete(skipValidation));
								}
								else
								{
									operations.AddResults(detail.Save(skipValidation));
								}
							}
						}

						// Errors from any detail do not stop the loop; after all details are
						// processed, the transaction is committed only if no error was recorded.
						if (!operations.IsError)
						{
							DbLogon.Commit(cmd);
						}
						else
						{
							DbLogon.RollBack(cmd);
						}
					}
					catch (Exception e)
					{
						LOG.Error(e, "Save Bundle");
						operations.AddResult("Save", e);
						DbLogon.RollBack(cmd);
					}
				}
			}

			return operations;
		}

		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operations = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			if (!operations.IsError)
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					DbLogon.BeginTransation(cmd);
					try
					{
						// Details are deleted before the master, so no detail row is left pointing
						// at a deleted master.
						foreach (ProductBundleDetail detail in _productBundleDetail)
						{
							operations.AddResults(detail.Delete(skipValidation));
						}

						// If a detail delete failed, the master is not deleted and the
						// transaction is rolled back.
						if (!operations.IsError)
						{
							operations.AddResults(_productBundleMaster.Delete(skipValidation));
						}

						if (!operations.IsError)
						{
							DbLogon.Commit(cmd);
						}
						else
						{
							DbLogon.RollBack(cmd);
						}
					}
					catch (Exception e)
					{
						LOG.Error(e, "Delete ProductBundleComposite");
						operations.AddResult("Delete", e);
						DbLogon.RollBack(cmd);
					}
				}
			}

			return operations;
		}

		/// <summary>Reads the master again and reloads its details; unsaved changes are dropped.</summary>
		public override bool Refresh()
		{
			bool refreshed = _productBundleMaster.Refresh();
			if (refreshed)
			{
				_productBundleDetail = ProductBundleDetail.GetWithBundleSeqnum(_productBundleMaster.SeqNum);
			}
			return refreshed;
		}

        #endregion

		/// <summary>Class level logger.</summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(BundleComposite).FullName);
	}
}
