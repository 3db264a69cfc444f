/*
 * Groups one EC_WebSetup record with its EC_WebDiscover entries and exposes the setup's columns as
 * pass-through properties. An instance is built empty, from an existing setup, or by sequence
 * number, and the static List wraps every setup returned by EC_WebSetup.List. Save validates the
 * whole group and then saves the setup and each entry inside one transaction, copying the setup's
 * SeqNum onto every entry first. Both the instance and the static Delete remove the setup and its
 * entries in a transaction and roll back when any step reports an error. A SeqNum of zero marks a
 * setup that is not yet stored, which drives ExistsInDatabase, IsInsert and the Insert/Update
 * choice in Save.
 */
using System;
using System.Collections.Generic;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Model.Validation;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
	public class ECWebServiceSetup : AbstractCompositeModel
    {
        #region LOG
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECWebServiceSetup).FullName);
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with an empty setup and an empty entry list, so the properties, validation and
        /// Save all work on a new instance.
        /// </summary>
        public ECWebServiceSetup()
        {
            ECWebDiscovers = new List<EC_WebDiscover>();
            ECWebSetup = new EC_WebSetup();
        }

        /// <summary>
        /// A null argument overwrites the default setup with null and leaves the entry list empty;
        /// the pass-through properties and ExistsInDatabase then dereference null.
        /// </summary>
        public ECWebServiceSetup(EC_WebSetup ecWebSetup) : this()
        {
            ECWebSetup = ecWebSetup;
            if (ECWebSetup != null)
            {
                // Entries are loaded by the setup's own SeqNum.
                ECWebDiscovers = EC_WebDiscover.List(ECWebSetup.SeqNum);
            }
        }

        /// <summary>
        /// Loads the setup and its entries by the same sequence number, so the entries match the
        /// setup that Get returns.
        /// </summary>
        public ECWebServiceSetup(int inSeqNum) : this()
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                ECWebSetup = EC_WebSetup.Get(inSeqNum);
                ECWebDiscovers = EC_WebDiscover.List(inSeqNum);
            }
        }
        #endregion

        #region Properties
        public EC_WebSetup ECWebSetup
        {
            get;
            private set;
        }

        public List<EC_WebDiscover> ECWebDiscovers
        {
            get;
            private set;
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return "ECWebServiceSetup";
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An empty identity is returned regardless of state.
                return "";
            }
        }

        /// <summary>
        /// The negation of ExistsInDatabase, so it is true exactly when SeqNum is 0.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                if (ExistsInDatabase)
                {
                    return false;
                }
                return true;
            }
        }





        public int SeqNum
        {
            get
            {
                // The setup's key. Zero means not stored, and Save copies it onto every entry.
                return ECWebSetup.SeqNum;
            }
            set
            {
                ECWebSetup.SeqNum = value;
            }
        }

        public string Supplier
        {
            get
            {
                return ECWebSetup.Supplier;
            }
            set
            {
                ECWebSetup.Supplier = value;
            }
        }

        public string SenderID
        {
            get
            {
                return ECWebSetup.SenderID;
            }
            set
            {
                ECWebSetup.SenderID = value;
            }
        }

        public string AccountNum
        {
            get
            {
                return ECWebSetup.AccountNum;
            }
            set
            {
                ECWebSetup.AccountNum = value;
            }
        }

        public string ClientID
        {
            get
            {
                return ECWebSetup.ClientID;
            }
            set
            {
                ECWebSetup.ClientID = value;
            }
        }

        public string API_KEY
        {
            get
            {
                return ECWebSetup.API_KEY;
            }
            set
            {
                ECWebSetup.API_KEY = value;
            }
        }

        public string Secret_Key
        {
            get
            {
                return ECWebSetup.Secret_Key;
            }
            set
            {
                ECWebSetup.Secret_Key = value;
            }
        }

        public string WebAddress
        {
            get
            {
                return ECWebSetup.WebAddress;
            }
            set
            {
                ECWebSetup.WebAddress = value;
            }
        }

        public bool? Active
        {
            get
            {
                return ECWebSetup.Active;
            }
            set
            {
                ECWebSetup.Active = value;
            }
        }

        public string InsertedBy
        {
            get
            {
                return ECWebSetup.InsertedBy;
            }
            set
            {
                ECWebSetup.InsertedBy = value;
            }
        }

        public string LastChangedBy
        {
            get
            {
                return ECWebSetup.LastChangedBy;
            }
            set
            {
                ECWebSetup.LastChangedBy = value;
            }
        }

        public DateTime? LastChangedDateTime
        {
            get
            {
                return ECWebSetup.LastChangedDateTime;
            }
            set
            {
                ECWebSetup.LastChangedDateTime = value;
            }
        }
        #endregion // Properties

        #region Persistence

        /// <summary>
        /// With a null setup nothing is refreshed and true is returned. Otherwise the setup and
        /// then each entry are refreshed; &amp;= does not short-circuit, so all of them run, and
        /// the result is true only if every refresh succeeds.
        /// </summary>
        public override bool Refresh()
        {
            bool output = true;

            if (ECWebSetup != null)
            {
                output &= ECWebSetup.Refresh();
                if (ECWebDiscovers != null)
                {
                    foreach (EC_WebDiscover disc in ECWebDiscovers)
                    {
                        output &= disc.Refresh();
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Replaces a null setup with an empty one and then uses an empty entry list for SeqNum 0,
        /// or loads the entries by SeqNum otherwise.
        /// </summary>
        private void Init()
        {
            if (ECWebSetup == null)
            {
                ECWebSetup = new EC_WebSetup();
            }
            if (SeqNum == 0)
            {
                ECWebDiscovers = new List<EC_WebDiscover>();
            }
            else
            {
                ECWebDiscovers = EC_WebDiscover.List(SeqNum);
            }
        }

        #region Delete 

        /// <summary>
        /// The setup is deleted first, and its entries are deleted only if that produced no error.
        /// The commit or rollback in finally is chosen from the response, so a caught exception,
        /// which is recorded as an error, ends in a rollback.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            using (SqlCommand command = DbLogon.SqlCommand)
            {

                try
                {
                    if (ECWebSetup != null)
                    {
                        DbLogon.BeginTransation(command);
                        response.AddResults(ECWebSetup.Delete(skipValidation));
                        if (ECWebDiscovers != null && !response.IsError)
                        {
                            foreach (EC_WebDiscover disc in ECWebDiscovers)
                            {
                                response.AddResults(disc.Delete(skipValidation));
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LOG.Error(exc, "Exception thrown on ECWebServiceSetup delete");
                    response.AddResult("Delete", exc);
                }
                finally
                {
                    if (!response.IsError)
                    {
                        DbLogon.Commit(command);
                    }
                    else
                    {
                        DbLogon.RollBack(command);
                    }
                }
            }

            return response;
        }

        #endregion
        #region Save

        /// <summary>
        /// Runs the composite validator unless skipValidation is set; that validator already holds
        /// the setup's and each entry's validators, so the child saves below pass true to skip
        /// validating again.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            ModelOperation op;
            if (ExistsInDatabase)
            {
                op = ModelOperation.Update;
            }
            else
            {
                op = ModelOperation.Insert;
            }

            OperationResponseList response = new OperationResponseList(op, skipValidation, this);
            if (!skipValidation)
            {
                IDataValidator validator = GetDataValidator();

                // The validation result is stored on the response, and IsError is checked next
                // before any write.
                response.Validation = validator.Validate(op);
            }
            if (!response.IsError)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    try
                    {
                        DbLogon.BeginTransation(command);
                        // Each entry takes the setup's SeqNum before it is saved, so a new setup
                        // stamps its newly generated key on its entries.
                        response.AddResults(ECWebSetup.Save(true));
                        // The setup is saved before its entries because a new setup only has its
                        // generated SeqNum after its insert.
                        if (this.ECWebDiscovers != null)
                        {
                            foreach (var disc in this.ECWebDiscovers)
                            {
                                disc.WebSetupSeqNum = ECWebSetup.SeqNum;
                                response.AddResults(disc.Save(true));
                            }
                        }
                        // Commits only when neither the setup save nor any entry save reported an
                        // error; otherwise everything is rolled back.
                        if (!response.IsError)
                        {
                            DbLogon.Commit(command);
                        }
                        else
                        {
                            DbLogon.RollBack(command);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A thrown save is recorded on the response and rolled back, but is not
                        // logged here, unlike in Delete.
                        response.AddResult("Save", exc);
                        DbLogon.RollBack(command);
                    }
                }
            }

            return response;
        }
        #endregion

        #region ExistsInDatabase

        public override bool ExistsInDatabase
        {
            // Reads through ECWebSetup without a null check.
            get { return ECWebSetup.SeqNum != 0; }
        }

        #endregion

        #region GetDataValidator
        /// <summary>
        /// Builds one ECWebServiceSetupValidator that holds the setup's validator and one validator
        /// per entry. ECWebDiscovers is iterated without a null check.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            ECWebServiceSetupValidator result = new ECWebServiceSetupValidator(this);
            result.AddValidator(this.ECWebSetup.GetDataValidator());
            foreach (EC_WebDiscover disc in this.ECWebDiscovers)
            {
                result.AddValidator(disc.GetDataValidator());
            }

            return result;
        }

        #endregion



        #endregion

        #region Inherits

        public override string ToString()
        {
            return SeqNum.ToString();
        }

        public override bool Equals(object obj)
        {
            // Equality compares SeqNum only, so any two unsaved setups compare equal.
            return (obj != null && obj is ECWebServiceSetup && ((ECWebServiceSetup)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Static

        /// <summary>
        /// Deletes by key without loading a wrapper. The setup is fetched and deleted with
        /// validation, and only then are its entries removed through EC_WebDiscover.Delete by that
        /// key. Any error rolls back the transaction, and a missing setup also rolls back and adds
        /// "Setup not found".
        /// </summary>
        public static OperationResponseList Delete(int seqnum)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, false, "ECWebServiceSetup");
            using (SqlCommand command = DbLogon.SqlCommand)
            {

                try
                {
                    DbLogon.BeginTransation(command);
                    EC_WebSetup setup = EC_WebSetup.Get(seqnum);
                    if (setup != null)
                    {
                        response.AddResults(setup.Delete(false));
                        if (!response.IsError)
                        {
                            response.AddResults(EC_WebDiscover.Delete(seqnum));
                            if (!response.IsError)
                            {
                                DbLogon.Commit(command);
                            }
                            else
                            {
                                DbLogon.RollBack(command);
                            }
                        }
                        else
                        {
                            DbLogon.RollBack(command);
                        }
                    }
                    else
                    {
                        DbLogon.RollBack(command);
                        response.AddResult("Delete", "Setup not found");
                    }
                }
                catch (Exception exc)
                {
                    response.AddResult("Delete", exc);
                    DbLogon.RollBack(command);
                }
            }

            return response;
        }

        public static ECWebServiceSetup Get(int seqnum)
        {
            return new ECWebServiceSetup(seqnum);
        }

        /// <summary>
        /// Wraps each setup returned by EC_WebSetup.List; each wrapper's constructor loads that
        /// setup's entries through EC_WebDiscover.List.
        /// </summary>
        public static List<ECWebServiceSetup> List()
        {
            List<ECWebServiceSetup> output = new List<ECWebServiceSetup>();
            using (SqlCommand command = DbLogon.SqlCommand)
            {
				foreach (EC_WebSetup setup in EC_WebSetup.List())
                {
                    output.Add(new ECWebServiceSetup(setup)); 
                }
            }

            return output;
        }

		#endregion

	}
}
