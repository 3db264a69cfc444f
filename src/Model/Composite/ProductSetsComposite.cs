/*
 * Treats one product set as a single model: a product group description plus its cross-reference
 * rows, each of which points at a price list entry. Loading by sequence number reads the
 * description and the cross-references, runs a separate count-based existence check, then runs a
 * refresh-type product find over the cross-references' price list seqnums to fill the grid rows.
 * Save writes the description first inside a transaction, stamps each cross-reference with the
 * description's seqnum, saves or deletes it, and commits only when no result is an error.
 * UpdateSets is a separate static path that adds and removes products across many sets without
 * opening a transaction of its own.
 */
using NLog;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    public class ProductSetsComposite : AbstractCompositeModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ProductSetsComposite).FullName);
        private ProductGroupDescriptions _productGroupDescriptions = new ProductGroupDescriptions();
        private List<ProductFindDataRow> _productFindDataRows;
        private ProductFind _productFind;
        private List<ProductGroupXREF> _productGroupXREFs;
        private List<ProductSequenceNumber> _priceListSNs = new List<ProductSequenceNumber>();
        /// <summary>
        /// Sole source of ExistsInDatabase and so of IsInsert. It is filled only by the count query
        /// in the seqnum constructor and set to true after a committed Save, so a set built by the
        /// default constructor saves as an insert.
        /// </summary>
        private bool _setSeqnumExists;

        public ProductSetsComposite()
        {
            _productGroupDescriptions = new ProductGroupDescriptions();
            _productFindDataRows = new List<ProductFindDataRow>();
            _productFind = new ProductFind();
            _productGroupXREFs = new List<ProductGroupXREF>();
        }

        /// <summary>
        /// When no description row exists, an empty description is used, yet the cross-references
        /// are still read for inSeqNum; if their list comes back null, the grid rows stay null and
        /// no product find runs.
        /// </summary>
        public ProductSetsComposite(int inSeqNum)
        {
            _productGroupDescriptions = ProductGroupDescriptions.Get(inSeqNum);
            if (_productGroupDescriptions == null)
            {
                _productGroupDescriptions = new ProductGroupDescriptions();
            }
            _productFind = new ProductFind();
            _productGroupXREFs = ProductGroupXREF.GetList(inSeqNum);
            // Existence is decided by its own count query, not by whether the description lookup
            // above succeeded. For example, seqnum 57 with no description row counts 0, so the set
            // reports not existing and Save later inserts it with Seqnum reset to 0.
            _setSeqnumExists = CheckSetExists(inSeqNum);
            if (_productGroupXREFs != null)
            {
                _productFind.ProductFindType = ProductFindType.Refresh;
                foreach (ProductGroupXREF item in _productGroupXREFs)
                {
                    // Each cross-reference contributes its PricelistSeqnum, paired with 0, and the
                    // whole list becomes the refresh list of the find.
                    _priceListSNs.Add(new ProductSequenceNumber(item.PricelistSeqnum, 0));
                }
                _productFind.ProductRefreshList = _priceListSNs;
                _productFindDataRows = ProductFindDataRow.List(_productFind);
            }
        }

        public List<ProductGroupXREF> ProductGroupXRefs
        {
            get { return _productGroupXREFs; }
            set { _productGroupXREFs = value; }
        }

        public List<ProductFindDataRow> ProductFindDataRows
        {
            get
            {
                return _productFindDataRows;
            }
            set
            {
                _productFindDataRows = value;
            }
        }

        public int SeqNum
        {
            get
            {
                return _productGroupDescriptions.Seqnum;
            }
            set
            {
                _productGroupDescriptions.Seqnum = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return _productGroupDescriptions.Description;
            }
            set
            {
                _productGroupDescriptions.Description = value;
            }
        }

        public bool SetSeqnumExists
        {
            get { return _setSeqnumExists; }
        }

        #region AbstractCompositeModel Membmer data members

        /// <summary>
        /// Comes from the stored flag rather than the description, so assigning SeqNum does not
        /// make a new set count as existing.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SetSeqnumExists; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return ProductGroupDescriptions.TABLE;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        #endregion AbstractCompositeModel Membmer data members

        public static ProductSetsComposite Get(int inSetSeqNum)
        {
            ProductSetsComposite ret = null;
            // Zero means a new, empty set and touches no database; any other value loads through
            // the seqnum constructor.
            if (inSetSeqNum == 0)
            {
                ret = new ProductSetsComposite();
            }
            else
            {
                ret = new ProductSetsComposite(inSetSeqNum);
            }
            return ret;
        }

        /// <summary>
        /// Products are handled one at a time, each first removed from every set in RemoveFromSet
        /// and then added to every set in AddToSet. For products [5, 6], remove [1] and add [2],
        /// the calls run RemoveProduct(1,5), AddProduct(2,5), RemoveProduct(1,6), AddProduct(2,6).
        /// Every result is gathered, and an error does not stop the remaining calls.
        /// </summary>
        public static OperationResponseList UpdateSets(ProductSetsParameters _params)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, nameof(ProductSetsComposite));

            foreach (int productSeqNum in _params.ProductSeqNums)
            {
                if (_params.RemoveFromSet.Count > 0)
                {
                    foreach (int seqnum in _params.RemoveFromSet)
                    {
                        ret.AddResults(ProductGroupXREF.RemoveProduct(seqnum, productSeqNum));
                    }
                }

                if (_params.AddToSet.Count > 0)
                {
                    foreach (int seqnum in _params.AddToSet)
                    {
                        ret.AddResults(ProductGroupXREF.AddProduct(seqnum, productSeqNum));
                    }
                }
            }
            return ret;
        }

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList((ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert),
                skipValidation, this);
            // If building the result already reports an error, no transaction is opened and
            // nothing is written.
            if (!ret.IsError)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(cmd);

                    try
                    {
                        if (!ExistsInDatabase)
                        {
                            // A set not yet in the database is saved with Seqnum 0, so any number
                            // assigned through SeqNum is not carried into the insert.
                            _productGroupDescriptions.Seqnum = 0;
                        }
                        ret.AddResults(_productGroupDescriptions.Save(skipValidation));

                        // Cross-references are touched only after the description saved cleanly,
                        // because each one takes the description's Seqnum as its group.
                        if (!ret.IsError)
                        {
                            foreach (ProductGroupXREF _productGroupXref in ProductGroupXRefs)
                            {
                                _productGroupXref.GroupSeqnum = _productGroupDescriptions.Seqnum;
                                if (_productGroupXref.DeleteFromSet)
                                {
                                    ret.AddResults(_productGroupXref.Delete(skipValidation));
                                }
                                else
                                {
                                    ret.AddResults(_productGroupXref.Save(skipValidation));
                                }
                            }
                        }

                        if (!ret.IsError)
                        {
                            DbLogon.Commit(cmd);
                            // The flag is raised only after a commit, so a new set whose save
                            // failed is still treated as an insert on the next attempt.
                            _setSeqnumExists = true;
                        }
                        else
                        {
                            DbLogon.RollBack(cmd);
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex, "Save Product Set");
                        ret.AddResult("Save", ex);
                        DbLogon.RollBack(cmd);
                    }
                }
            }
            // Cross-references flagged DeleteFromSet are dropped from the list whatever the save
            // outcome, including a rollback. The loop runs backward so RemoveAt does not shift
            // entries not yet checked: with flags at indexes 1 and 3 of four, index 3 is removed,
            // then index 1. A null list starts the loop at -1, so it does not run.
            for (int i = (ProductGroupXRefs?.Count ?? 0) - 1; i > -1; i--)
            {
                if (ProductGroupXRefs[i].DeleteFromSet)
                {
                    ProductGroupXRefs.RemoveAt(i);
                }
            }
            return ret;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            throw new NotSupportedException();
        }

        public static bool SetExists(int inSetSeqNum)
        {
            bool ret = false;
            // Unlike CheckSetExists, this static check relies on the description lookup returning
            // non-null rather than on a count.
            if (ProductGroupDescriptions.Get(inSetSeqNum) != null)
            {
                ret = true;
            }
            return ret;
        }

        public override bool Refresh()
        {
            throw new NotSupportedException();
        }

        private bool CheckSetExists(int inSetSeqnum)
        {
            bool ret = false;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select Count(Seqnum) From dbo.ProductGroupDescriptions Where [Seqnum] = @inSetSeqnum";
                SqlHelper.AddWithValue(cmd, "@inSetSeqnum", inSetSeqnum);
                // The scalar count is cast straight to int, and any nonzero count, not only 1,
                // yields true. The query runs on its own command, outside any transaction.
                if ((int)cmd.ExecuteScalar() == 0)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
