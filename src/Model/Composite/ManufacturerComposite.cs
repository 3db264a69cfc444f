/*
 * Wraps one Manufacturer record in descriptively named properties and loads lists of these
 * wrappers from the Manufacturer table. Every property reads and writes straight through to the
 * single wrapped record. A CommentsBuffer bound to this object handles the notes and gets its
 * record number through CommentRecordSeqNum. The three static loaders share BASE_QUERY and map its
 * twenty columns by position, so that column list and the reader mappings must stay in step. Save
 * fills the payee fields from the manufacturer fields before writing, and Refresh reloads both the
 * record and its notes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Implements ICommentRecSeqnumProvider so that the notes buffer can ask this object for the
    /// comment record number.
    /// </summary>
    public class ManufacturerComposite : AbstractCompositeModel, ICommentRecSeqnumProvider
    {
        /// <summary>
        /// The one backing record; all properties, Save, Delete and Refresh go through it.
        /// </summary>
        private Zenlavo.Model.Common.Manufacturer _manufacturer;
        public ManufacturerComposite()
        {
            _manufacturer = new Zenlavo.Model.Common.Manufacturer
                ();
            // Passing this binds the buffer to the composite, so it reaches CommentRecordSeqNum
            // through this object.
            Note = new CommentsBuffer(CommentType.Manufacturer, this);
        }

        public ManufacturerComposite(Zenlavo.Model.Common.Manufacturer manufacturer)
            : this()
        {
            // The chained parameterless constructor first builds an empty record; this line
            // replaces it with the caller's record before the buffer is rebuilt.
            _manufacturer = manufacturer;
            Note = new CommentsBuffer(CommentType.Manufacturer, this);
        }

        /// <summary>
        /// Expects a reader positioned on a row produced by BASE_QUERY; ordinals 0 to 19 follow
        /// that column list in order. This constructor does not chain to this(), so it creates its
        /// own record and buffer.
        /// </summary>
        public ManufacturerComposite(SqlDataReader r)
        {
            _manufacturer = new Zenlavo.Model.Common.Manufacturer();
            this.SeqNum = r.GetInt32(0);
            this.Manufacturer = r.GetString(1);
            this.ManufacturerAddress1 = r.GetString(2);
            this.ManufacturerAddress2 = r.GetString(3);
            this.ManufacturerCityState = r.GetString(4);
            this.ManufacturerContact = r.GetString(5);
            this.ManufacturerContactPhone = r.GetString(6);
            this.PayTo = r.GetString(7);
            this.Address1 = r.GetString(8);
            this.Address2 = r.GetString(9);
            this.CityState = r.GetString(10);
            this.PayeeContact = r.GetString(11);
            this.PayeeContactPhone = r.GetString(12);
            this.AccountNumber = r.GetString(13);
            this.EmailAddress1 = r.GetString(14);
            this.EmailAddress2 = r.GetString(15);
            this.InsertedBy = r.GetString(16);
            // The two date columns go through SqlHelper.GetNullableDate so they can come back as
            // null; the string columns are read with GetString directly.
            this.InsertedDateTime = SqlHelper.GetNullableDate(r, 17);
            this.LastChangedBy = r.GetString(18);
            this.LastChangedDateTime = SqlHelper.GetNullableDate(r, 19);
            Note = new CommentsBuffer(CommentType.Manufacturer, this);
        }

        /// <summary>
        /// Read-only; each call reads the wrapped record's current value.
        /// </summary>
        public int CommentRecordSeqNum { get { return _manufacturer.CommentRecordSeqNum; } }

        public int SeqNum
        {
            get { return _manufacturer.SeqNum; }
            // Internal, so only code in this assembly, such as the loaders below, assigns the key.
            internal set
            {
                _manufacturer.SeqNum = value;
            }
        }

        public string Manufacturer
        {
            get { return _manufacturer.Manf; }
            set
            {
                _manufacturer.Manf = value;
            }
        }

        public string ManufacturerAddress1
        {
            get { return _manufacturer.Manf_Address1; }
            set
            {


                _manufacturer.Manf_Address1 = value;

            }
        }

        public string ManufacturerAddress2
        {
            get { return _manufacturer.Manf_Address2; }
            set
            {


                _manufacturer.Manf_Address2 = value;

            }
        }

        public string ManufacturerCityState
        {
            get { return _manufacturer.Manf_City_State; }
            set
            {
                _manufacturer.Manf_City_State = value;
            }
        }

        public string ManufacturerContact
        {
            get { return _manufacturer.Manf_Cont; }
            set
            {
                _manufacturer.Manf_Cont = value;
            }
        }

        public string ManufacturerContactPhone
        {
            get { return _manufacturer.Manf_Cont_Phone; }
            set
            {


                _manufacturer.Manf_Cont_Phone = value;

            }
        }

        public string PayTo
        {
            get { return _manufacturer.Pay_To; }
            set
            {
                _manufacturer.Pay_To = value;
            }
        }

        public string Address1
        {
            get { return _manufacturer.Address1; }
            set
            {
                _manufacturer.Address1 = value;
            }
        }

        public string Address2
        {
            get { return _manufacturer.Address2; }
            set
            {
                _manufacturer.Address2 = value;
            }
        }

        public string CityState
        {
            get { return _manufacturer.City_State; }
            set
            {
                _manufacturer.City_State = value;
            }
        }

        public string PayeeContact
        {
            get { return _manufacturer.Payee_Cont; }
            set
            {
                _manufacturer.Payee_Cont = value;
            }
        }

        public string PayeeContactPhone
        {
            get { return _manufacturer.Payee_Cont_Phone; }
            set
            {
                _manufacturer.Payee_Cont_Phone = value;

            }
        }

        public string AccountNumber
        {
            get { return _manufacturer.Account_No; }
            set
            {
                _manufacturer.Account_No = value;

            }
        }

        public string EmailAddress1
        {
            get { return _manufacturer.EmailAddress1; }
            set
            {
                _manufacturer.EmailAddress1 = value;
            }
        }


        public string EmailAddress2
        {
            get { return _manufacturer.EmailAddress2; }
            set
            {
                _manufacturer.EmailAddress2 = value;
            }
        }

        public override bool ExistsInDatabase
        {
            get
            {
                return _manufacturer.ExistsInDatabase;
            }
        }

        public override bool IsInsert
        {
            // True whenever the record is not yet stored; Save uses the same ExistsInDatabase test
            // to pick its branch.
            get { return !ExistsInDatabase; }
        }

        public string InsertedBy
        {
            get { return _manufacturer.InsertedBy; }
            // Audit fields have internal setters so that the loaders can fill them from the
            // database row.
            internal set { _manufacturer.InsertedBy = value; }
        }

        public DateTime? InsertedDateTime
        {
            get { return _manufacturer.InsertedDateTime; }
            internal set { _manufacturer.InsertedDateTime = value; }
        }

        public string LastChangedBy
        {
            get { return _manufacturer.LastChangedBy; }
            internal set { _manufacturer.LastChangedBy = value; }
        }

        public DateTime? LastChangedDateTime
        {
            get { return _manufacturer.LastChangedDateTime; }
            internal set { _manufacturer.LastChangedDateTime = value; }
        }

        public CommentsBuffer Note
        {
            get;
            // Assigned only in the constructors.
            private set;
        }

        public override string DefaultFriendlyName { get { return "Manufacuturer"; } }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Identifies the record by its key as text, so SeqNum 57 gives "57".
                return SeqNum.ToString();
            }
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Passes skipValidation on unchanged; the notes buffer is not touched here.
            return _manufacturer.Delete(skipValidation);
        }

        public override bool Refresh()
        {
            // Starts false, so if there is no wrapped record the overall result stays false.
            bool result = false;
            if (_manufacturer != null)
            {
                result = _manufacturer.Refresh();
            }

            // The &= operator evaluates both sides, so the notes are refreshed even when the
            // record refresh failed. For example, a record refresh of true and a notes refresh of
            // false gives false.
            result &= Note.Refresh();

            return result;
        }

        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList result = null;

            // A null, empty or whitespace Pay_To falls back to the manufacturer name. For example,
            // Pay_To "  " with Manf "X" becomes "X".
            if (string.IsNullOrWhiteSpace(_manufacturer.Pay_To))
            {
                _manufacturer.Pay_To = _manufacturer.Manf;
            }
            // An existing record is saved as given, keeping any payee details that differ from the
            // manufacturer details.
            if (ExistsInDatabase)
            {
                result = _manufacturer.Save(skipValidation);
            }
            else
            {
                // For a new record, all six payee fields are overwritten with their manufacturer
                // counterparts, whatever was set through PayTo, Address1 and the like. The blank
                // check above therefore only changes the outcome for existing records. Account
                // number and email addresses are left as set.
                _manufacturer.Pay_To = _manufacturer.Manf;
                _manufacturer.Payee_Cont = _manufacturer.Manf_Cont;
                _manufacturer.Address1 = _manufacturer.Manf_Address1;
                _manufacturer.Address2 = _manufacturer.Manf_Address2;
                _manufacturer.City_State = _manufacturer.Manf_City_State;
                _manufacturer.Payee_Cont_Phone = _manufacturer.Manf_Cont_Phone;
                result = _manufacturer.Save(skipValidation);
            }
            return result;
        }

        /// <summary>
        /// Returns manufacturers whose name matches the given text, ordered by name, built one per
        /// row.
        /// </summary>
        public static List<ManufacturerComposite> Query(string name)
        {
            List<ManufacturerComposite> result = new List<ManufacturerComposite>();



            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // The filter and the sort both use the Manufacturer column.
                    cmd.CommandText = BASE_QUERY + @" WHERE [Manufacturer] LIKE @P ORDER BY [Manufacturer]";

                    // The name is bound as parameter @P rather than being placed in the SQL text;
                    // SqlHelper.AddWithLikeValue prepares it for the LIKE comparison.
                    SqlHelper.AddWithLikeValue(cmd,"@P", name, false);


                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // The object initializer runs after the parameterless constructor, so
                            // Note comes from that constructor. The internal setters are usable
                            // here because this is the same class. The ordinals match BASE_QUERY
                            // and the reader constructor.
                            ManufacturerComposite item = new ManufacturerComposite()
                            {
                                SeqNum = r.GetInt32(0),
                                Manufacturer = r.GetString(1),
                                ManufacturerAddress1 = r.GetString(2),
                                ManufacturerAddress2 = r.GetString(3),
                                ManufacturerCityState = r.GetString(4),
                                ManufacturerContact = r.GetString(5),
                                ManufacturerContactPhone = r.GetString(6),
                                PayTo = r.GetString(7),
                                Address1 = r.GetString(8),
                                Address2 = r.GetString(9),
                                CityState = r.GetString(10),
                                PayeeContact = r.GetString(11),
                                PayeeContactPhone = r.GetString(12),
                                AccountNumber = r.GetString(13),
                                EmailAddress1 = r.GetString(14),
                                EmailAddress2 = r.GetString(15),
                                InsertedBy = r.GetString(16),
                                InsertedDateTime = SqlHelper.GetNullableDate(r, 17),
                                LastChangedBy = r.GetString(18),
                                LastChangedDateTime = SqlHelper.GetNullableDate(r, 19),
                            };

                            result.Add(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;

            }
            return result;
        }

        /// <summary>
        /// Returns every manufacturer row, ordered by name, with no filter or parameters.
        /// </summary>
        public static List<ManufacturerComposite> List()
        {
            List<ManufacturerComposite> result = new List<ManufacturerComposite>();



            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY + " ORDER BY [Manufacturer]";

                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            ManufacturerComposite item = new ManufacturerComposite()
                            {
                                SeqNum = r.GetInt32(0),
                                Manufacturer = r.GetString(1),
                                ManufacturerAddress1 = r.GetString(2),
                                ManufacturerAddress2 = r.GetString(3),
                                ManufacturerCityState = r.GetString(4),
                                ManufacturerContact = r.GetString(5),
                                ManufacturerContactPhone = r.GetString(6),
                                PayTo = r.GetString(7),
                                Address1 = r.GetString(8),
                                Address2 = r.GetString(9),
                                CityState = r.GetString(10),
                                PayeeContact = r.GetString(11),
                                PayeeContactPhone = r.GetString(12),
                                AccountNumber = r.GetString(13),
                                EmailAddress1 = r.GetString(14),
                                EmailAddress2 = r.GetString(15),
                                InsertedBy = r.GetString(16),
                                InsertedDateTime = SqlHelper.GetNullableDate(r, 17),
                                LastChangedBy = r.GetString(18),
                                LastChangedDateTime = SqlHelper.GetNullableDate(r, 19),
                            };

                            result.Add(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;

            }
            return result;
        }

        /// <summary>
        /// Runs a search described by a ManufacturerFind; a null find is replaced by a default one,
        /// so the caller always gets a list.
        /// </summary>
        public static List<ManufacturerComposite> Query(ManufacturerFind find)
        {
            List<ManufacturerComposite> result = new List<ManufacturerComposite>();
            if (find == null)
                find = new ManufacturerFind();
            // The command is stored on find so that BuildFilter can add its clauses and parameters
            // to it. The using block disposes the command at the end, while find still holds the
            // reference.
            using (find.SqlCommand = DbLogon.SqlCommand)
            {
                find.SqlCommand.CommandText = BASE_QUERY;
                // Must run after CommandText is set to BASE_QUERY and before ORDER BY is appended,
                // because the filter text is added to the end of the command.
                find.BuildFilter(false);

                find.SqlCommand.CommandText += " ORDER BY [Manufacturer] ASC";


                using (SqlDataReader r = find.SqlCommand.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Each row is mapped by the reader constructor, which uses the same
                        // ordinals as the other two loaders.
                        result.Add(new ManufacturerComposite(r));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The column order here fixes ordinals 0 to 19 for all three loaders, so reordering or
        /// inserting a column means updating every mapping. The trailing space lets WHERE and ORDER
        /// BY clauses be appended directly. The NOLOCK table hint reads without taking shared
        /// locks, so rows from uncommitted transactions can appear.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[SeqNum],[Manufacturer],[Manf_Address1],[Manf_Address2],[Manf_City_State],[Manf_Cont],[Manf_Cont_Phone],[Pay_To],[Address1],[Address2],[City_State],[Payee_Cont],[Payee_Cont_Phone], " +
            "[Account_No],[EmailAddress1],[EmailAddress2]," +
             "[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastChangedDateTime] " +
                "FROM [dbo].[Manufacturer] WITH(NOLOCK) ";

        /// <summary>
        /// Length figures published per field, named after the properties above. They are static
        /// but not readonly, so an assignment anywhere changes them for every user, and nothing in
        /// this class enforces them.
        /// </summary>
        public static int MANUFACTURER_SIZE = 80;
        public static int MANUFACTURERADDRESS1_SIZE = 30;
        public static int MANUFACTURERADDRESS2_SIZE = 30;
        public static int MANUFACTURERADDRESSCITYSTATE_SIZE = 30;
        public static int MANUFACTURERADDRESSCONTACT_SIZE = 30;
        public static int MANUFACTURERADDRESSCONTACTPHONE_SIZE = 12;
        public static int PAYTO_SIZE = 30;
        public static int ADDRESS1_SIZE = 30;
        public static int ADDRESS2_SIZE = 30;
        public static int CITYSTATE_SIZE = 30;
        public static int PAYEECONTACT_SIZE = 30;
        public static int PAYEECONTACTPHONE_SIZE = 12;
        public static int ACCOUNTNUMBER_SIZE = 25;
        public static int EMAILADDRESS1_SIZE = 100;
        public static int EMAILADDRESS2_SIZE = 100;
        /// <summary>
        /// Length figure for the notes text held by the Note buffer.
        /// </summary>
        public static int NOTE_SIZE = 39000000;

    }
}
