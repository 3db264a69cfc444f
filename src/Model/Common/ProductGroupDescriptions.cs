/*
 * Maps rows of the ProductGroupDescriptions table to objects and back, using parameterized SQL
 * built on each call. Each instance keeps two copies of its columns: the public properties the
 * caller edits, and private underscore fields holding the last values loaded or saved. Save
 * compares the two copies to decide what to update, and Refresh, through Init, resets both copies
 * from the database after a successful write. Seqnum is both the identity key and the switch
 * between insert and update. The static Get overloads and ListSets build instances from readers
 * through the internal reader constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class ProductGroupDescriptions : AbstractModel
    {

        private static readonly Logger LOG = LogManager.GetLogger(typeof(ProductGroupDescriptions).FullName);

        #region Table Attributes

        public static readonly string TABLE = @"ProductGroupDescriptions";
        public static readonly string CN_Seqnum = "Seqnum";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Used as the VarChar parameter length for Description on both insert and update.
        /// </summary>
        public static readonly int DESCRIPTION_SIZE = 99;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion Table Attributes

        /// <summary>
        /// Selects the six columns in the order that Init reads by position (0 to 5), so adding or
        /// reordering a column here means changing Init too. The trailing space lets callers append
        /// a WHERE clause directly, and WITH(NOLOCK) lets reads proceed without waiting on locks
        /// held by other writers.
        /// </summary>
        internal static string BASE_QUERY
            = "SELECT [ProductGroupDescriptions].[Seqnum],[ProductGroupDescriptions].[Description],[ProductGroupDescriptions].[InsertedBy],[ProductGroupDescriptions].[InsertedDateTime],[ProductGroupDescriptions].[LastChangedBy],[ProductGroupDescriptions].[LastChangedDateTime] "
            + "FROM [dbo].[ProductGroupDescriptions] WITH(NOLOCK) ";

        #region Member Variables

        /// <summary>
        /// These cached fields are the baseline for change detection in Save and the values
        /// ResetFromCached restores; only Init, the constructors and Delete move them.
        /// </summary>
        private int _seqnum;
        private string _description;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion Member Variables

        #region Constructor(s)

        public ProductGroupDescriptions()
        {
            // Each line sets the property and its cached field together, so a new instance starts
            // with no pending changes: Seqnum 0, empty strings and null dates.
            Seqnum = _seqnum = 0;
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, Seqnum stays 0, so saving the copy inserts a
        /// new row instead of updating the source row. A null source leaves the defaults from
        /// this() and skips AddOnInit(false).
        /// </summary>
        public ProductGroupDescriptions(ProductGroupDescriptions productgroupdescriptions, bool clearPrimaryKey = true) : this()
        {
            if (productgroupdescriptions != null)
            {
                if (!clearPrimaryKey)
                {
                    Seqnum = _seqnum = productgroupdescriptions.Seqnum;
                }
                Description = _description = productgroupdescriptions.Description;
                InsertedBy = _insertedBy = productgroupdescriptions.InsertedBy;
                InsertedDateTime = _insertedDateTime = productgroupdescriptions.InsertedDateTime;
                LastChangedBy = _lastChangedBy = productgroupdescriptions.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = productgroupdescriptions.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Expects the reader already positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal ProductGroupDescriptions(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by position, so it depends on BASE_QUERY's column order. GetString throws on a
        /// database NULL, so the three string columns must hold values, while the two date columns
        /// go through SqlHelper.GetNullableDate and may be null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            Seqnum = _seqnum = rs.GetInt32(0);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Copies the source values into the properties only and leaves the cached fields alone, so
        /// a later Save still sees a Description that differs from the cache as a change. Seqnum is
        /// not copied, and AddOnInit(false) runs even when the source is null.
        /// </summary>
        public void Merge(ProductGroupDescriptions productgroupdescriptions)
        {
            if (productgroupdescriptions != null)
            {
                Description = productgroupdescriptions.Description;
                InsertedBy = productgroupdescriptions.InsertedBy;
                InsertedDateTime = productgroupdescriptions.InsertedDateTime;
                LastChangedBy = productgroupdescriptions.LastChangedBy;
                LastChangedDateTime = productgroupdescriptions.LastChangedDateTime;
            }

            AddOnInit(false);
        }
        #endregion Constructor(s)

        #region Attributes
        /// <summary>
        /// Seqnum and the audit properties have internal setters, so outside code can change only
        /// Description.
        /// </summary>
        public int Seqnum
        {
            get;
            internal set;
        }
        public string Description
        {
            get;
            set;
        }
        public string InsertedBy
        {
            get;
            internal set;
        }
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }
        public string LastChangedBy
        {
            get;
            internal set;
        }
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        #endregion Attributes

        /// <summary>
        /// A Seqnum of 0 means the object has not been inserted yet, so a row whose key were 0
        /// would be treated as new.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return Seqnum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return (!ExistsInDatabase);
            }
        }

        /// <summary>
        /// The row's key as text, for example "42" for Seqnum 42.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return Seqnum.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Chooses update or insert from ExistsInDatabase. In both paths PreSave runs first and
        /// validation runs unless skipped. An error in the responses stops the SQL and PostSave
        /// from running.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!responses.IsError)
                        {
                            // The first flag decides whether a comma goes before each SET item.
                            // Description is the only column this update compares and writes.
                            bool first = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[ProductGroupDescriptions] SET ";
                            if (Description != _description)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + @"[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                changed = true;
                                first = false;
                            }
                            // The leading space keeps WHERE apart from the SET list. Matching on
                            // LastChangedDateTime as well as Seqnum means the update finds no row
                            // if another writer changed the row after this object last loaded it.
                            cmd.CommandText = cmd.CommandText + @" WHERE [Seqnum]=@Seqnum ";
                            SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
                            // A null timestamp must be matched with IS NULL, because comparing
                            // with = NULL in SQL never matches a row. Example: Seqnum 7, edited
                            // Description, null timestamp gives "UPDATE
                            // [dbo].[ProductGroupDescriptions] SET [Description]=@Description
                            // WHERE [Seqnum]=@Seqnum AND [LastChangedDateTime] IS NULL".
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText = cmd.CommandText + "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText = cmd.CommandText + "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // When Description equals its cached value, no SQL runs and no "Save"
                            // result is added, but PostSave is still called.
                            if (changed == true)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responses.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    // Reloads the row so the properties and cached fields take the
                                    // database's current audit columns, which also gives the next
                                    // update its new timestamp to match.
                                    Refresh();
                                }
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!responses.IsError)
                        {
                            // Only Description is sent. The other columns get whatever values the
                            // database supplies for the new row.
                            cmd.CommandText = "INSERT INTO [dbo].[ProductGroupDescriptions] ([Description]) VALUES (@Description)";
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));

                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responses.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                // The identity the database returns becomes the key, which turns
                                // ExistsInDatabase true before Refresh reloads the row by that
                                // key.
                                Seqnum = resp.Identity;
                                Refresh();
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Responses can still be null if the exception came before either branch built
                // them, for example from opening the command. The operation type is then chosen
                // again from ExistsInDatabase.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", e);
            }

            return responses;
        }

        /// <summary>
        /// Returns false when no row has this Seqnum or when the query throws. In both cases the
        /// object keeps its current values, because Init runs only once a row has been read.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query fails, and the failure is only
        /// logged, so callers cannot tell the two cases apart.
        /// </summary>
        public static ProductGroupDescriptions Get(int Seqnum)
        {
            ProductGroupDescriptions productgroupdescriptions = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            productgroupdescriptions = new ProductGroupDescriptions(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                productgroupdescriptions = null;
            }

            return productgroupdescriptions;
        }

        /// <summary>
        /// SqlHelper.AddSqlInClause completes the WHERE clause from the given ids. Rows come back
        /// in database order, since there is no ORDER BY. On any error the rows already read are
        /// dropped and an empty list is returned.
        /// </summary>
        public static List<ProductGroupDescriptions> Get(List<int> Seqnum)
        {
            List<ProductGroupDescriptions> productgroupdescriptionss = new List<ProductGroupDescriptions>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[Seqnum]", Seqnum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            productgroupdescriptionss.Add(new ProductGroupDescriptions(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                productgroupdescriptionss = new List<ProductGroupDescriptions>();
            }

            return productgroupdescriptionss;
        }

        /// <summary>
        /// Throws away unsaved edits by copying the last loaded or saved values back into the
        /// properties. It calls no database and no AddOnInit.
        /// </summary>
        public void ResetFromCached()
        {
            Seqnum = _seqnum;
            Description = _description;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;

        }

        /// <summary>
        /// Validation, unless skipped, can stop the delete before any SQL runs. PostDelete runs
        /// whether the delete succeeded or not, as long as validation passed.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!responses.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ProductGroupDescriptions] WHERE [Seqnum]=@Seqnum";
                        SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete", resp);

                        PostDelete(responses);
                        if (!resp.IsError)
                        {
                            // After a successful delete the key and audit fields go back to their
                            // defaults, so ExistsInDatabase turns false. Description is kept, so a
                            // later Save inserts it again as a new row.
                            Seqnum = _seqnum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                responses.AddResult("Delete", e);
            }

            return responses;
        }

        /// <summary>
        /// Returns the type name only, with no key or description.
        /// </summary>
        public override string ToString()
        {
            return "ProductGroupDescriptions";
        }

        /// <summary>
        /// Equality rests on Seqnum alone, so two unsaved instances (both Seqnum 0) are equal even
        /// when their descriptions differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj != null && obj is ProductGroupDescriptions)
            {
                result = ((ProductGroupDescriptions)obj).Seqnum == this.Seqnum;
            }
            return result;
        }

        /// <summary>
        /// Hashes the same Seqnum that Equals compares, so equal objects always produce equal
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return Seqnum.GetHashCode();
        }

        public static int GetWithDescription(string inDescription)
        {
            #region Return Sequential Number when there is a String Descriprion of Product Line
            int returnNumber = 0;
            #endregion Return Sequential Number when there is a String Descriprion of Product Line

            return returnNumber;
        }

        /// <summary>
        /// A non-zero id selects the description rows linked to that price list through
        /// ProductGroupXREF, and 0 selects every row. Either way each row is loaded by a separate
        /// call to Get(int), one query per id.
        /// </summary>
        public static List<ProductGroupDescriptions> ListSets(int inPriceListSeqNum)
        {
            #region Create the Price List that we will be Selectingfrom Init
            List<ProductGroupDescriptions> priceListSetList = new List<ProductGroupDescriptions>(); // Create the list of PriceListSets we will return
            #endregion Create the Price List that we will be Selectingfrom Init

            #region Search for the list of Cross Reference Numbers we neeed from the ProductGroupXRef Class. Use the current PriceList Seqnum
            // The cross-reference lookup runs before the zero check, but only the non-zero branch
            // reads its result.
            List<int> csvProducLineSeqNums = ProductGroupXREF.GetSetSeqNums(inPriceListSeqNum);
            #endregion Search for the list of Cross Reference Numbers we neeed from the ProductGroupXRef Class. Use the current PriceList Seqnum

            #region if InPricelist not Zero with a Passed in Valid Number and a List of Production Line Cross Reference Numbers was delivered
            if (inPriceListSeqNum != 0)
            {
                if ((csvProducLineSeqNums != null) && (csvProducLineSeqNums.Count > 0))
                {
                    #region Grab the Setlist the corresponds to the number passed in
                    // Ids whose Get returns null, whether missing or failed, are skipped. An empty
                    // or null id list leaves the result empty and never null.
                    foreach (int item in csvProducLineSeqNums)
                    {
                        ProductGroupDescriptions csvProductLineDescriptionItem = ProductGroupDescriptions.Get(item);
                        if (csvProductLineDescriptionItem != null)
                        {
                            priceListSetList.Add(csvProductLineDescriptionItem);   // Add the item to the list
                        }
                    } 
                    #endregion Grab the Setlist the corresponds to the number passed in

                }
            }
            #endregion if InPricelist not Zero with a Passed in Valid Number and a List of Production Line Cross Reference Numbers was delivered

            #region if InPricelist is Zero in this case grab every Object in the database
            else
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Reads the keys in ascending order and then calls Get for each one, so
                        // the list follows Seqnum order. Get opens its own command while this
                        // reader is still open.
                        cmd.CommandText = "Select Distinct([Seqnum]) from dbo.ProductGroupDescriptions Order By Seqnum Asc";
                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                priceListSetList.Add(ProductGroupDescriptions.Get(rs.GetInt32(0)));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    // Unlike the non-zero branch, a failure here returns null instead of an empty
                    // list, so callers must check for both.
                    priceListSetList = null;
                }


            }
            #endregion if InPricelist is Zero in this case grab every Object in the database

            return priceListSetList;
        }

    }
}
