/*
 * Checks a bundle-or-template composite before Insert, Update or Save so that the same price-list
 * and color pair never appears twice in it, counting the composite's own pair. A dictionary keyed
 * by "PriceListSeqNum:ColorSeqNum" strings serves as a seen-set. The composite's own pair is
 * seeded first, then each detail of the kind that matches the composite type is added in turn.
 * Bundles read product bundle details and templates read generic bundle details, and an empty list
 * is its own error. Base validation results are appended last.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Composite;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Validation.Composite
{
    public class BundleTemplateCompositeValidator : AbstractDataValidator
    {
        private BundleTemplateComposite _bundleTemplateComposite;
        public BundleTemplateCompositeValidator(BundleTemplateComposite bundleTemplateComposite)
            : base(bundleTemplateComposite)
        {
            this._bundleTemplateComposite = bundleTemplateComposite;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _bundleTemplateComposite);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // Only the keys matter, so values are stored as null. Seeding the owner's pair
                // means a detail that repeats the composite's own product and color is flagged
                // too: with an owner of 12:3, a detail keyed 12:3 gives the duplicate error.
                Dictionary<string, object> validationListHash = new Dictionary<string, object>();
                validationListHash.Add(_bundleTemplateComposite.PriceListSeqNum + ":" + _bundleTemplateComposite.ColorSeqNum, null);

                // A composite type other than Bundle or Template matches no case and gets no
                // detail checks.
                switch (_bundleTemplateComposite.CompositeType)
                {
                    case BundleTemplateTypeFlag.Bundle:
                        if (_bundleTemplateComposite.ProductBundleDetails.Count == 0)
                        {
                            validationResults.AddResult("ProductBundleDetail", "No product associated with Bundle.");
                        }
                        else
                        {
                            foreach (ProductBundleDetail productBundleDetail in _bundleTemplateComposite.ProductBundleDetails)
                            {
                                String validationKey = productBundleDetail.PriceListSeqNum + ":" + productBundleDetail.ColorSeqNum;
                                if (!validationListHash.ContainsKey(validationKey))
                                {
                                    validationListHash.Add(validationKey, null);
                                }
                                else
                                {
                                    // Only the first duplicate is reported, because break leaves
                                    // the foreach, so a second repeated pair adds no further
                                    // result.
                                    validationResults.AddResult("ProductBundleDetail", "A bundle detail contains a product that is already in the bundle.");
                                    break;
                                }
                            }
                        }
                        break;
                    case BundleTemplateTypeFlag.Template:
                        if (_bundleTemplateComposite.GenericBundleDetails.Count == 0)
                        {
                            validationResults.AddResult("GenericBundleDetail", "No product associated with Template.");
                        }
                        else
                        {
                            foreach (GenericBundleDetail genericBundleDetail in _bundleTemplateComposite.GenericBundleDetails)
                            {
                                // Generic details expose PricelistSeqNum with a lower-case l. The
                                // key format is the same, so generic and owner pairs compare
                                // directly.
                                String validationKey = genericBundleDetail.PricelistSeqNum + ":" + genericBundleDetail.ColorSeqNum;
                                if (!validationListHash.ContainsKey(validationKey))
                                {
                                    validationListHash.Add(validationKey, null);
                                }
                                else
                                {
                                    validationResults.AddResult("ProductBundleDetail", "A bundle detail contains a product that is already in the bundle.");
                                    break;
                                }
                            }
                        }
                        break;
                }
            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
