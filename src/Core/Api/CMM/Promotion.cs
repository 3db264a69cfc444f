/*
 * Loads promotion records from the CMPromo table into JSON-serializable objects. List runs one
 * SELECT ordered by Description and builds each Promotion through the reader constructor, which
 * reads columns by position. The fields are assigned only in the constructors and are exposed
 * through getter-only properties.
 */
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Core.Api.CMM
{
    public class Promotion
    {
        private Int32 _seqNum;
        private Date _dateCreated;
        private String _createdBy;
        private Date _dateEdited;
        private String _editedBy;
        private Boolean _active;
        private String _description;
        private String _details;
        private Date _startDate;
        private Date _endDate;

        /// <summary>
        /// Json.NET uses this constructor when deserializing. Details starts as an empty string,
        /// while the other text fields start as null.
        /// </summary>
        [JsonConstructor]
        private Promotion()
        {
            _seqNum         = 0;
            _dateCreated    = null;
            _createdBy      = null;
            _dateEdited     = null;
            _editedBy       = null;
            _active         = false;
            _description    = null;
            _details        = "";
            _startDate      = null;
            _endDate        = null;
        }

        /// <summary>
        /// Ordinals 0 to 9 follow the select list in List, so the two must change together. All
        /// four dates arrive as strings and are parsed through Date.DateFromString.
        /// </summary>
        private Promotion(SqlDataReader rs) : this()
        {
            _seqNum         = rs.GetInt32(0);
            _dateCreated    = Date.DateFromString(rs.GetString(1));
            _createdBy      = rs.GetString(2);
            _dateEdited     = Date.DateFromString(rs.GetString(3));
            _editedBy       = rs.GetString(4);
            // Status is read as a byte, converted with ConvertType and then negated, so Active
            // holds the inverse of that conversion's result.
            _active         = !rs.GetByte(5).ConvertType(true);
            _description    = rs.GetString(6);
            _details        = rs.GetString(7);
            _startDate      = Date.DateFromString(rs.GetString(8));
            _endDate        = Date.DateFromString(rs.GetString(9));
        }

        #region Properties

        [JsonProperty]
        public Int32 SeqNum{
            get
            {
                return _seqNum;
            }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated
        {
            get
            {
                return _dateCreated;
            }
        }

        [JsonProperty]
        public String CreatedBy
        {
            get
            {
                return _createdBy;
            }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited
        {
            get
            {
                return _dateEdited;
            }
        }

        [JsonProperty]
        public String EditedBy
        {
            get
            {
                return _editedBy;
            }
        }

        [JsonProperty]
        public Boolean Active
        {
            get
            {
                return _active;
            }
        }

        [JsonProperty]
        public String Description
        {
            get
            {
                return _description;
            }
        }

        [JsonProperty]
        public String Details
        {
            get
            {
                return _details;
            }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date StartDate
        {
            get
            {
                return _startDate;
            }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate
        {
            get
            {
                return _endDate;
            }
        }

        #endregion

        #region Object overrides

        public override String ToString()
        {
            return _description;
        }

        /// <summary>
        /// Promotions compare equal by SeqNum alone, which is read from PromoID, and GetHashCode
        /// uses the same key.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return (obj != null && obj is Promotion && ((Promotion)obj).SeqNum == _seqNum);
        }

        public override Int32 GetHashCode()
        {
            return _seqNum.GetHashCode();
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Returns all promotions sorted by Description. If the query or any row fails, the partial
        /// list is dropped and an empty list is returned without logging or rethrowing, so callers
        /// see the same result for a failure as for an empty table.
        /// </summary>
        public static List<Promotion> List()
        {
            var result = new List<Promotion>();
            try
            {
                using (var dbCommand = DbLogon.SqlCommand)
                {
                    dbCommand.CommandText   = "SELECT [PromoID],[DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[Description],[Details],[StartDate],[EndDate] FROM [dbo].[CMPromo] WITH(NOLOCK) ORDER BY [Description] ASC";
                    using (var rs = dbCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new Promotion(rs));
                        }
                    }
                }
            }
            catch (Exception) { result = new List<Promotion>(); }
            return result;
        }

        #endregion
    }
}
