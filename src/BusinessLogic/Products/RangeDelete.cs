/*
 * Applies one bulk edit, a single field set to a single value, across the product records whose
 * sequence numbers are listed. The request is built by Json.NET from three properties: SeqNums,
 * FieldName and NewValue. Update switches on FieldName, converts NewValue to a double, an integer
 * widened to double, or a string, and passes it with a column constant and SeqNums to a static
 * Update on PriceList, ColorDesc, ColorAdd, ProdAdd or RollAdd. It returns that call's
 * OperationResponseList, or null when the chosen case makes no call.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.Products
{
    [JsonObject]
    public class RangeDelete
    {
        /// <summary>
        /// Defaults give an empty SeqNums list and FieldName None. No case in Update handles None,
        /// so calling Update on an instance that was never filled in returns null without touching
        /// any table.
        /// </summary>
        [JsonConstructor]
        public RangeDelete()
        {
            SeqNums = new List<int>();
            FieldName = ProductRangeEditFieldNames.None;
            NewValue = null;
        }

        [JsonProperty]
        public List<int> SeqNums { get; set; }

        /// <summary>
        /// The enum converter receives None as a constructor argument through the JsonConverter
        /// attribute.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ProductRangeEditFieldNames.None)]
        public ProductRangeEditFieldNames FieldName { get; set; }

        [JsonProperty]
        public object NewValue { get; set; }

        public OperationResponseList Update()
        {
            // Stays null when no case assigns it, for example CutSquare or any FieldName not
            // listed.
            OperationResponseList msgRes = null;
            switch (FieldName)
            {
                #region Add / Edit Numeric
                // Numeric cases use the four-argument overload, whose last flag is true only for
                // the two AsPercentOfCost requests.
                case ProductRangeEditFieldNames.AdvertisingRebate:
                    msgRes = PriceList.Update(PriceList.CN_AdvRebate, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.ContractLabor:
                    msgRes = PriceList.Update(PriceList.CN_Contract_Labor, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.Freight:
                    msgRes = PriceList.Update(PriceList.CN_Freight_Factor, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                // This writes the same column as Freight. The only difference is the flag, which
                // is true here, so the two requests differ only in what that flag tells
                // PriceList.Update.
                case ProductRangeEditFieldNames.FreightAsPercentOfCost:
                    msgRes = PriceList.Update(PriceList.CN_Freight_Factor, Convert.ToDouble(NewValue), SeqNums, true);
                    break;

                case ProductRangeEditFieldNames.Load:
                    msgRes = PriceList.Update(PriceList.CN_Load, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                // This pairs with Load in the same way: the same CN_Load column, with the flag set
                // to true.
                case ProductRangeEditFieldNames.LoadAsPercentOfCost:
                    msgRes = PriceList.Update(PriceList.CN_Load, Convert.ToDouble(NewValue), SeqNums, true);
                    break;

                // LoadPercent writes CN_FreeNumeric, not CN_Load, so it leaves the Load column
                // alone.
                case ProductRangeEditFieldNames.LoadPercent:
                    msgRes = PriceList.Update(PriceList.CN_FreeNumeric, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.PadCost:
                    msgRes = PriceList.Update(PriceList.CN_PadCost, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.PurchaseRebate:
                    msgRes = PriceList.Update(PriceList.CN_PurRebate, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.RetailLabor:
                    msgRes = PriceList.Update(PriceList.CN_Retail_Labor, Convert.ToDouble(NewValue), SeqNums, false);
                    break;
                #endregion

                #region Add / Edit Special
                case ProductRangeEditFieldNames.SpecialRoll:
                    msgRes = PriceList.Update(PriceList.CN_SpecialRoll, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.SpecialCut:
                    msgRes = PriceList.Update(PriceList.CN_SpecialCut, Convert.ToDouble(NewValue), SeqNums, false);
                    break;

                // SpecialItem writes CN_SpecialRoll, the same column as SpecialRoll, so these two
                // requests have the same effect.
                case ProductRangeEditFieldNames.SpecialItem:
                    msgRes = PriceList.Update(PriceList.CN_SpecialRoll, Convert.ToDouble(NewValue), SeqNums, false);
                    break;
                #endregion

                #region Add / Edit Text
                // Text cases use the three-argument overload and pass NewValue's string form
                // unchanged.
                case ProductRangeEditFieldNames.Supplier:
                    msgRes = PriceList.Update(PriceList.CN_Supplier, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.SupplierStyle:
                    msgRes = PriceList.Update(PriceList.CN_Supplier_Style, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.StyleNumber:
                    msgRes = PriceList.Update(PriceList.CN_StyleNum, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.SupplierColorDescription:
                    // Colour description, colour number, collection and toxicity columns are
                    // written through their own table classes rather than PriceList. SeqNums is
                    // still passed as the set of rows to change.
                    msgRes = ColorDesc.Update(ColorDesc.CN_ColorDescription, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.SupplierColorDescriptionNumber:
                    msgRes = ColorAdd.Update(ColorAdd.CN_ColorNum, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.Collection:
                    msgRes = ProdAdd.Update(ProdAdd.CN_Collection, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.SerialNumber:
                    msgRes = PriceList.Update(PriceList.CN_SerialNo, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.ToxicityNumber:
                    msgRes = RollAdd.Update(RollAdd.CN_ToxicityNum, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.PrivateSupplier:
                    msgRes = PriceList.Update(PriceList.CN_PrivLabelCo, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.PrivateStyle:
                    msgRes = PriceList.Update(PriceList.CN_Private_Style, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.PrivateStyleNumber:
                    msgRes = PriceList.Update(PriceList.CN_PrivStyleNum, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.Manufacturer:
                    msgRes = PriceList.Update(PriceList.CN_Manufacturer, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.ProductCode:
                    msgRes = PriceList.Update(PriceList.CN_Pr_Code, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.UserLabel:
                    msgRes = PriceList.Update(PriceList.CN_FreeText_, NewValue.ToString(), SeqNums);
                    break;
                #endregion

                #region Add / Edit SupportTable Lookups
                case ProductRangeEditFieldNames.FiberType:
                    // Sends SQL subquery text that looks up the fiber row's SeqNum by name,
                    // instead of sending the name itself. Each single quote is doubled to fit
                    // inside the quoted literal, so O'Neil becomes O''Neil.
                    msgRes = PriceList.Update(PriceList.CN_FiberType, "(select SeqNum from dbo.fiber where [fiber] = '" + NewValue.ToString().Replace("'", "''") + "' )", SeqNums);
                    break;

                case ProductRangeEditFieldNames.UnitOfMeasure:
                    msgRes = PriceList.Update(PriceList.CN_Units, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.Construction:
                    msgRes = PriceList.Update(PriceList.CN_Construction, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.PriceCode:
                    msgRes = PriceList.Update(PriceList.CN_PriceCode, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.Sample:
                    msgRes = PriceList.Update(PriceList.CN_SampleType, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.MaxTSeams:
                    // Convert.ToInt32 rounds a double to the nearest even integer (2.5 becomes 2,
                    // 3.5 becomes 4) and throws FormatException for a string such as "2.5". The
                    // result is then cast to double to fit the numeric overload.
                    msgRes = PriceList.Update(PriceList.CN_TSeams, (double)Convert.ToInt32(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.WasteFactor:
                    msgRes = PriceList.Update(PriceList.CN_WasteFactor, Convert.ToDouble(NewValue), SeqNums, false);
                    break;
                 
                case ProductRangeEditFieldNames.WasteFactorType:
                    // WasteFactorType is sent as text, while WasteFactor in the case above is sent
                    // as a double.
                    msgRes = PriceList.Update(PriceList.CN_WasteFactorType, NewValue.ToString(), SeqNums);
                    break;

                case ProductRangeEditFieldNames.UserNumber:
                    msgRes = PriceList.Update(PriceList.CN_UserReal1, Convert.ToDouble(NewValue), SeqNums, false);
                    break;
                #endregion

                #region Special Commands
                // Both copy commands pass a second column constant in place of a value, so
                // NewValue is not read.
                case ProductRangeEditFieldNames.CopySupplierToPrivate:
                    msgRes = PriceList.Update(PriceList.CN_PrivLabelCo, PriceList.CN_Supplier, SeqNums);
                    break;

                case ProductRangeEditFieldNames.CopyStyleToPrivate:
                    msgRes = PriceList.Update(PriceList.CN_Private_Style, PriceList.CN_Supplier_Style, SeqNums);
                    break;

                case ProductRangeEditFieldNames.MinimumPlankLength:
                    // MinimumPlankLength and WasteRotation use the same integer-then-double
                    // conversion as MaxTSeams.
                    msgRes = PriceList.Update(PriceList.CN_MinPlank_Length, (double)Convert.ToInt32(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.WasteRotation:
                    msgRes = PriceList.Update(PriceList.CN_WasteRotation, (double)Convert.ToInt32(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.RemoveSamples:
                    // RemoveSamples writes a number into CN_SampleType, the column that the Sample
                    // case fills with text.
                    msgRes = PriceList.Update(PriceList.CN_SampleType, (double)Convert.ToInt32(NewValue), SeqNums, false);
                    break;

                case ProductRangeEditFieldNames.CutSquare:
                    // CutSquare makes no call, so Update returns null for it.
                    break;
                    #endregion
            }

            // Callers should expect null whenever no case made a call.
            return msgRes;
        }
    }
}
