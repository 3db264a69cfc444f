/*
 * Treats one bundle master and its detail rows as a single template that is loaded, saved and
 * deleted together. Save writes the master first and then copies its SeqNum into each detail
 * before saving it. Delete removes the details first and the master last. Both run in one database
 * transaction that is committed only if no step reported an error; otherwise it is rolled back,
 * and exceptions are logged and added to the response.
 */
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    public class TemplateComposite : AbstractCompositeModel
    {
        /// <summary>
        /// Starts with a new master and no details, the form that Get uses for sequence number 0.
        /// </summary>
        public TemplateComposite()
        {
            TemplateMaster = new GenericBundleMaster();
            TemplateDetails = new List<GenericBundleDetail>();

        }

        public TemplateComposite(Int32 inSeqNum): this()
        {
            // Details are looked up by the loaded master's SeqNum, so they always belong to the
            // master that was actually read.
            TemplateMaster = GenericBundleMaster.Get(inSeqNum);
            TemplateDetails = GenericBundleDetail.GetWithBundleSeqnum(TemplateMaster.SeqNum);
        }

        public Zenlavo.Model.Common.GenericBundleMaster TemplateMaster { get; private set; }

        public List<Zenlavo.Model.Common.GenericBundleDetail> TemplateDetails { get; private set; }

        public override bool ExistsInDatabase
        {
            get
            {
                // Saved status depends only on the master's SeqNum being nonzero; the details play
                // no part.
                return (TemplateMaster.SeqNum!=0);
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyName => this.TemplateMaster.DefaultFriendlyName;

        public override string DefaultFriendlyIdentity => this.TemplateMaster.DefaultFriendlyIdentity;

        #region Static Constructors-Destructors

        public static TemplateComposite Get(Int32 inBundleSeqnum)
        {
            TemplateComposite retVal = null;
            // Zero gives a new, unsaved template without reading the database.
            if (inBundleSeqnum == 0)
            {
                retVal = new TemplateComposite();
            }
            else
            {
                retVal = new TemplateComposite(inBundleSeqnum);
            }

            return retVal;
        }
        
        /// <summary>
        /// Returns null, not an empty list, when no bundle matches, so callers must check for null.
        /// Each matching bundle is loaded separately through Get, reading its master and its
        /// details.
        /// </summary>
        public static List<TemplateComposite> Get(int inPriceListSeqNum,int inColorSeqNum)
        {
            List<TemplateComposite> retVal = null;

            //Fetch all bundle sequence number with given Color and Price list.            
            List<Int32> bundleSeqNum = Zenlavo.Model.Common.GenericBundleMaster.GetBundleSeqNum(inPriceListSeqNum, inColorSeqNum);
            
            if (bundleSeqNum != null && bundleSeqNum.Count > 0)
            {
                retVal = new List<TemplateComposite>();
                foreach (var item in bundleSeqNum)
                {
                    retVal.Add(TemplateComposite.Get(item));
                }
            }
            return retVal;

        }

        #endregion 

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList retVal =
                new OperationResponseList(ExistsInDatabase ? ModelOperation.Save : ModelOperation.Insert, skipValidation, this);
            if (!retVal.IsError)
            { 
                using (SqlCommand comm = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Everything up to Commit or RollBack belongs to this transaction, so the
                    // master and details are written together or not at all.
                    Zenlavo.Database.DbLogon.BeginTransation(comm);
                    try
                    {
                        retVal.AddResults(this.TemplateMaster.Save(skipValidation:false));

                        if (!retVal.IsError)
                        { 
                            foreach (GenericBundleDetail detail in this.TemplateDetails)
                            {
                                // Copies the master's SeqNum after its save, so each detail points
                                // at the master just written.
                                detail.BundleMasterSeqNum = this.TemplateMaster.SeqNum;
                                // Detail save results are added to the response, so a failing
                                // detail stops the commit.
                                retVal.AddResults(detail.Save(false));
                            }
                        }
                        
                        if (!retVal.IsError)
                        {
                            Zenlavo.Database.DbLogon.Commit(comm);
                        }
                        else
                        {
                            Zenlavo.Database.DbLogon.RollBack(comm);
                        }

                    }
                    catch (Exception x)
                    {
                        TemplateComposite.LOG.Error(x, "Save Template");
                        retVal.AddResult("Save", x);
                        Zenlavo.Database.DbLogon.RollBack(comm);
                    }
                }
            }
            return retVal;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList retVal =
                new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (!retVal.IsError)
            { 
                using (SqlCommand comm = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    Zenlavo.Database.DbLogon.BeginTransation(comm);
                    try
                    {
                        // Details are deleted before the master, and the master is deleted only if
                        // every detail delete reported no error.
                        foreach (GenericBundleDetail detail in this.TemplateDetails)
                        {
                            retVal.AddResults(detail.Delete(false));
                        }

                        if (!retVal.IsError)
                        {                            
                            retVal.AddResults(this.TemplateMaster.Delete(false));
                        }

                        if (!retVal.IsError)
                        {
                            Zenlavo.Database.DbLogon.Commit(comm);
                        }
                        else
                        {
                            Zenlavo.Database.DbLogon.RollBack(comm);
                        }

                    }
                    catch (Exception x)
                    {
                        TemplateComposite.LOG.Error(x, "Delete ProductBundleComposite");
                        retVal.AddResult("Delete", x);
                        Zenlavo.Database.DbLogon.RollBack(comm);
                    }
                }
            }
            return retVal;
        }

        public override bool Refresh()
        {
            // Returns true without reloading the master or the details.
            return true;
        }

        /// <summary>
        /// Used by the exception handlers in Save and Delete.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(TemplateComposite).FullName);
    }
}
