/*
 * Wraps one customer ship-to record and its list of tax exemption certificates so they can be
 * validated, saved, refreshed and loaded as a unit. Most properties read and write straight
 * through to the wrapped CustShip. The ship-to name is the exception: it is held as separate first
 * and last parts and rebuilt into the record's single name field whenever either part is set. Save
 * runs one composite validator over the record and every certificate, then saves the record before
 * the certificates. Static loaders read a customer's ship records from the database and wrap each
 * one.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite {
    /// <summary>
    /// Identity is the wrapped record's SeqNum: the comment-provider number, equality, hash code
    /// and friendly identity all come from it.
    /// </summary>
    public class CustShipComposite : AbstractCompositeModel, ICommentRecSeqnumProvider {
        // Piece parts
        private CustShip _custShip;
        private string _shipFirstname;
        private string _shipLastname;

        /*
         * Private constructor.
         */
        private CustShipComposite() {
            DeleteFlag = false;
            // Set defaults
            _custShip = null;
            _shipFirstname = "";
            _shipLastname = "";

            // Every composite starts with an empty certificate list, including those built by the
            // loaders below, so callers must fill it before GetDataValidator, Save or Refresh will
            // see any certificate.
            this.ShipToTaxCertificates = new List<Zenlavo.Model.Common.Certification>();
        }

        /*
         * Standard Constructor
         */
        public CustShipComposite(CustShip inCustShip) : this() {
            // Assign values
            if (inCustShip == null) {
                // This should never happen...
                _custShip = new CustShip();
            } else {
                _custShip = inCustShip;
            }

            // Split the customer name
            Customer.Split(_custShip.Ship_Name, out _shipFirstname, out _shipLastname);
        }

        /*
         * Public Properties.
         */
        public int CommentRecordSeqNum => this.SeqNum;

        // This is used to determine if a record has been deleted or 
        // not.  Since a CustShip is saved independantly of the 
        // customer, this composite doesn't have a "new" flag per se.
        public bool DeleteFlag { get; set; }

        // CustShip values
        public int SeqNum {
            // SeqNum is also what Equals and GetHashCode compare, so changing it while the
            // composite sits in a hash-based collection leaves it filed under its old hash.
            get => _custShip.SeqNum;
            set => _custShip.SeqNum = value;
        }

        public int CustomerSeqNum {
            // This maps to the record's CustID, and Save copies it onto each certificate before
            // saving that certificate.
            get => _custShip.CustID;
            set => _custShip.CustID = value;
        }

        public string Salutation {
            get => _custShip.Sal;
            set => _custShip.Sal = value;
        }

        // ShipFirstname composites with ship_Lastname...
        public string ShipFirstname {
            get => _shipFirstname;
            set {
                _shipFirstname = value;
                // Setting either part rebuilds Ship_Name from both current parts, so setting only
                // the first name keeps the last name split out in the constructor.
                _custShip.Ship_Name = Customer.Format(_shipFirstname, _shipLastname);
            }
        }

        public string ShipLastname {
            get => _shipLastname;
            set {
                _shipLastname = value;
                _custShip.Ship_Name = Customer.Format(_shipFirstname, _shipLastname);
            }
        }

        public string BusinessName {
            get => _custShip.Bus_Name;
            set => _custShip.Bus_Name = value;
        }

        public string Address1 {
            get => _custShip.Addr1;
            set => _custShip.Addr1 = value;
        }

        public string Address2 {
            get => _custShip.Addr2;
            set => _custShip.Addr2 = value;
        }

        public string City {
            get => _custShip.City;
            set => _custShip.City = value;
        }

        public string State {
            get => _custShip.State;
            set => _custShip.State = value;
        }

        public string Zip {
            get => _custShip.Zip;
            set => _custShip.Zip = value;
        }

        public string County {
            get => _custShip.County;
            set => _custShip.County = value;
        }

        public string ShipVia {
            get => _custShip.ShipVia;
            set => _custShip.ShipVia = value;
        }

        public string InsertedBy {
            get => _custShip.InsertedBy;
            set => _custShip.InsertedBy = value;
        }

        public DateTime? InsertedDateTime {
            get => _custShip.InsertedDateTime;
            set => _custShip.InsertedDateTime = value;
        }

        public string LastChangedBy {
            get => _custShip.LastChangedBy;
            set => _custShip.LastChangedBy = value;
        }

        public DateTime? LastChangedDateTime {
            get => _custShip.LastChangedDateTime;
            set => _custShip.LastChangedDateTime = value;
        }

        public override bool IsInsert => !this.ExistsInDatabase;

        public override bool ExistsInDatabase => _custShip.ExistsInDatabase;

        public override string DefaultFriendlyName => "Customer Ship";

        public override string DefaultFriendlyIdentity => SeqNum.ToString();

        //
        // Tax exemption certificates
        //

        public List<Zenlavo.Model.Common.Certification> ShipToTaxCertificates {
            get;
            private set;
        }

        /*
         * Interface methods follow...
         */
        public override string ToString() {
            return _custShip.Ship_Name;
        }

        public override bool Equals(object obj) {
            // Equality rests only on SeqNum, so two composites with the same SeqNum but different
            // addresses compare equal; a null or other-typed argument fails the is-check and gives
            // false.
            return obj != null && obj is CustShipComposite && ((CustShipComposite)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode() {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Nesting the record's validator and one validator per certificate under a single
        /// validator lets one Validate call cover everything Save will write.
        /// </summary>
        public override IDataValidator GetDataValidator() {
            // Add own validator
            CustShipCompositeValidator custShipCompositeValidator = new CustShipCompositeValidator(this);

            // Add children
            custShipCompositeValidator.AddValidator(_custShip.GetDataValidator());
            foreach (Zenlavo.Model.Common.Certification certification in this.ShipToTaxCertificates) {
                custShipCompositeValidator.AddValidator(certification.GetDataValidator());
            }

            return custShipCompositeValidator;
        }

        /// <summary>
        /// A record whose ExistsInDatabase is false gives Insert and a stored one gives Update;
        /// that choice goes into the response list and into Validate.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
            // Determine the operation
            ModelOperation op = this.ExistsInDatabase
                                    ? ModelOperation.Update
                                    : ModelOperation.Insert;

            // Create the operation response list for this operation
            OperationResponseList responses
                = new OperationResponseList(op, skipValidation, this);

            // Validate the operation
            if (!skipValidation) {
                // Validate rules
                IDataValidator validator = GetDataValidator();

                // Record the validation
                responses.Validation = validator.Validate(op);
            }

            // If no validation errors...
            if (!responses.IsError) {
                // ... customer shipping records...
                responses.AddResults(_custShip.Save(true));
                // The record's save has already run, so certificates are written after it.
                // Children get true for skipValidation because either the composite validator
                // above already checked them or the caller asked to skip validation.
                foreach (Zenlavo.Model.Common.Certification certification in this.ShipToTaxCertificates) {
                    // Certificates are tied to the customer, not to the ship record, by copying
                    // CustomerSeqNum just before each save.
                    certification.CustomerSeqNum = this.CustomerSeqNum;
                    // The certificate results are added to the responses, so a certificate
                    // save failure shows up in what this method returns.
                    responses.AddResults(certification.Save(true));
                }
            }

            // When validation reports an error, nothing is saved and only the validation result is
            // returned.
            return responses;
        }

        public override OperationResponseList Delete(bool skipValidation = false) {
            // Create operation response list
            OperationResponseList responses
                = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            // Delete customer ship
            if (_custShip != null) {
                // Only the ship record is passed to Delete; the certificates in
                // ShipToTaxCertificates are not touched here.
                responses.AddResults(_custShip.Delete(skipValidation));
            }

            return responses;
        }

        public override bool Refresh() {
            bool ret = true;
            // The non-short-circuit &= lets every refresh run after a failure; for example, record
            // true and one certificate false gives false while the remaining certificates still
            // refresh.
            ret &= _custShip.Refresh();

            //
            // Tax certification
            //
            foreach (Zenlavo.Model.Common.Certification certification in ShipToTaxCertificates) {
                ret &= certification.Refresh();
            }


            return ret;
        }

        /// <summary>
        /// A null record gives null here, unlike the constructor, which substitutes an empty
        /// CustShip.
        /// </summary>
        public static CustShipComposite Get(CustShip custShip) {
            if (custShip != null) {
                return new CustShipComposite(custShip);
            }

            return null;
        }

        public static List<CustShipComposite> GetForCustomer(CustomerComposite customer) {
            // A little safety check for null pointers...
            if (customer != null) {
                return GetForCustomer(customer.SeqNum);
            }

            // Return an empty list...
            return new List<CustShipComposite>();
        }

        public static List<CustShipComposite> GetForCustomer(int customerSeqnum) {
            List<CustShipComposite> shippers = new List<CustShipComposite>();

            // Any exception while opening, querying or reading is logged and the list is replaced
            // with an empty one. Rows gathered before the failure are dropped rather than
            // returned.
            try {
                // Create a database command
                using (SqlCommand command = DbLogon.SqlCommand) {
                    // Add base query
                    command.CommandText
                   = CustShip.BASE_QUERY + " Where CustID = @CustSeqNum";
                    SqlHelper.AddWithValue(command, "@CustSeqNum", customerSeqnum);

                    // Execute the query...
                    using (SqlDataReader rs = command.ExecuteReader()) {
                        // Loop the result set...
                        while (rs.Read()) {
                            // Each row becomes a new CustShip that is then wrapped; certificates
                            // are not loaded here.
                            shippers.Add
                           (new CustShipComposite(new CustShip(rs)));
                        }
                    }
                }
            } catch (Exception exe) {
                // Log the error
                shippers = new List<CustShipComposite>();
                LOG.Error(exe);
            }

            return shippers;
        }

        // This logger
        private static readonly Logger LOG
            = LogManager.GetLogger(typeof(CustShipComposite).FullName);
    }
}
