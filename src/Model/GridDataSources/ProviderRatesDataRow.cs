/*
 * Loads provider rate records that a ProviderRateFind matches into editable rows for a grid. Query
 * puts a fixed SELECT on a command that it also hands to the find object, and the find object adds
 * its filter. Query then loads the store lookup dictionary once and builds one row per record.
 * Each row copies its 31 columns by position and fills display-only fields by further lookups:
 * skill level, provider name and service name through ProvRates, and long and short store captions
 * through StoreResolver using the shared dictionary.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.GridDataSources
{
    public class ProviderRatesDataRow
    {
        #region  private Members
        /// <summary>
        /// The constructor reads columns by index 0 to 30 in exactly this order. Adding, removing
        /// or moving a column here means shifting every later index there.
        /// </summary>
        private static string Base_Query = "SELECT [SeqNum], [Inactive], [Type], [SkillSeqNum], [Seniority], [WDSeqNum], " +
                                "[ProvSeqNum], [ProviderFrom], [StoreCode], [PrCode], [ServiceSeqNum], [JobCity], [JobZipCode], [JobState], " +
                                "[JobType], [Base], [Fringe], [Misc], [Deduction], [OTMult], " + // 6
                                "[DTMult], [OTonFringe], [DTonFringe], [FringePayType], [RateUnit], [PostDifference], " + //6
                                "[Description], [Cust_Name], [MatrixLoad], [CMMProjectSeqNum], [BillingGroupSeqNum] FROM [dbo].[ProvRates] with (NOLOCK)"; //5
             
        /// <summary>
        /// Holds the Inactive column as read; the Active property returns and stores the inverse of
        /// this field.
        /// </summary>
        private bool _inActive;
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(SupplierDataRow).FullName);
        #endregion
        #region Public Members
        public int SeqNum { get; set; }
        public bool Active { get { return !_inActive; } set { this._inActive = !value; } }
        public byte Type { get; set; }

        public int SkillSeqNum { get; set; }
        public string SkillLevel { get; set; }

        public string Seniority { get; set; }
        public int WDSeqNum { get; set; }
        public int ProvSeqNum { get; set; }
        /// <summary>
        /// Filled from ProvRates by provider number, not from a query column.
        /// </summary>
        public string ProviderName;
        public bool ProviderFrom { get; set; }
        public int StoreCode { get; set; }
        public string PrCode { get; set; }
        public int ServiceSeqNum { get; set; }
        public string ServiceName { get; set; }
        public string JobCity { get; set; }
        public string JobZipCode { get; set; }
        public string JobState { get; set; }
        public int JobType { get; set; }
        public double Base { get; set; }
        public double Fringe { get; set; }
        public double Misc { get; set; }
        public double Deduction { get; set; }
        public double OTMult { get; set; }
        public double DTMult { get; set; }
        public bool OTonFringe { get; set; }
        public bool DTonFringe { get; set; }
        public byte FringePayType { get; set; }
        public string RateUnit { get; set; }
        public bool PostDifference { get; set; }
        public string Description { get; set; }
        public string Cust_Name { get; set; }
        public double MatrixLoad { get; set; }
        public int CMMProjectSeqNum { get; set; }
        public int BillingGroupSeqNum { get; set; }

        /// <summary>
        /// The store captions are not columns; StoreResolver supplies them for StoreCode when the
        /// row is built.
        /// </summary>
        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// inStoreDCT is the store dictionary that Query loads once before reading. Each row
        /// resolves its captions from it instead of fetching the stores again.
        /// </summary>
        private ProviderRatesDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT)
        {
            //SeqNum(int), Active(bit),Type(tinyint),SkillSeqNum(int),Seniority(string),WDSeqNum(int),ProvSeqNum(int),ProviderFrom(bool),
            //StoreCode(int), PrCode(string), ServiceSeqNum(int), JobCity(string), JobZipCode(string), JobState(string), JobType(int), Base(double), 
            //Fringe(double), Misc(double), Deduction(double), OTMult(double), DTMult(double), OTonFringe(bool), DTonFringe(bool), FringePayType(tinyint),
            //RateUnit(string), PostDifference(bool), Description(string), Cust_Name(string), MatrixLoad(double), CMMProjectSeqNum(int),BillingGroupSeqNum (int)

            SeqNum = rs.GetInt32(0);
            _inActive = Utilities.ConvertType<bool>(rs.GetByte(1), false);
            Type = rs.GetByte(2);

            SkillSeqNum = rs.GetInt32(3);
            // Each name lookup runs right after the number it depends on has been read.
            SkillLevel = ProvRates.GetSkillLevel(SkillSeqNum);

            Seniority = rs.GetString(4);
            WDSeqNum = rs.GetInt32(5);
            ProvSeqNum = rs.GetInt32(6);
            ProviderName = ProvRates.GetPersonnelName(ProvSeqNum, 1);
            ProviderFrom = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            StoreCode = rs.GetInt32(8);
            PrCode = rs.GetString(9);

            ServiceSeqNum = rs.GetInt32(10);
            // Also needs PrCode, which is why column 9 is read before the service lookup.
            ServiceName = ProvRates.GetServiceName(ServiceSeqNum, 1, 0, PrCode);

            JobCity = rs.GetString(11);
            JobZipCode = rs.GetString(12);
            JobState = rs.GetString(13);
            JobType = rs.GetInt32(14);
            Base = rs.GetDouble(15);
            Fringe = rs.GetDouble(16);
            Misc = rs.GetDouble(17);
            Deduction = rs.GetDouble(18);
            OTMult = rs.GetDouble(19);
            DTMult = rs.GetDouble(20);
            OTonFringe = Utilities.ConvertType<bool>(rs.GetByte(21), false);
            DTonFringe = Utilities.ConvertType<bool>(rs.GetByte(22), false);
            FringePayType = rs.GetByte(23);
            RateUnit = rs.GetString(24);
            PostDifference = Utilities.ConvertType<bool>(rs.GetByte(25), false); 
            Description = rs.GetString(26);
            Cust_Name = rs.GetString(27);
            MatrixLoad = rs.GetDouble(28);
            CMMProjectSeqNum = rs.GetInt32(29);
            BillingGroupSeqNum = rs.GetInt32(30);

            StoreDisplay sd = StoreResolver.ResolveDisplayStore(StoreCode, inStoreDCT, false); 
            StoreCaptionLong = sd.StoreCaptionLong;
            StoreCaptionShort = sd.StoreCaptionShort;
        }
        #endregion
        #region  Public Static Methods
        /// <summary>
        /// A null find yields an empty list without a query. Any exception while querying,
        /// resolving names or reading discards rows already built and returns an empty list, and
        /// nothing is logged.
        /// </summary>
        public static List<ProviderRatesDataRow> Query(ProviderRateFind providerRateFind)
        {
            List<ProviderRatesDataRow> l = new List<ProviderRatesDataRow>();

            try
            {
                if (providerRateFind != null)
                {

                    using (SqlCommand cmd = providerRateFind.SqlCommand = DbLogon.SqlCommand)
                    {
                        providerRateFind.SqlCommand.CommandText = Base_Query;
                        providerRateFind.BuildFilter(false);

                        // Loaded after the filter is built and before the reader opens; one
                        // dictionary serves every row.
                        Dictionary<int, StoreDisplay> storeDCT = StoreResolver.GetStoresDct();

                        using (SqlDataReader rs = providerRateFind.SqlCommand.ExecuteReader())
                        {
                            while (rs.Read())
                                l.Add(new ProviderRatesDataRow(rs, storeDCT));
                        }
                    }
                }
            }
            catch (Exception)
            {
                l = new List<ProviderRatesDataRow>();
            }

            return l;
        }
        #endregion
    }
}
