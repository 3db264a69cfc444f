/*
 * Treats one display slot and its color cross-reference rows as a single unit for validation,
 * saving and deleting. The slot row holds the identity: its SeqNum decides whether a save is an
 * insert or an update, and it is copied into every color row during a save. Save and Delete each
 * run inside one transaction, touch the slot row before the color rows, and commit only when no
 * step reported an error, rolling back otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;

namespace Zenlavo.Model.Composite
{
    public class Slots : AbstractCompositeModel
    {
        /// <summary>
        /// Starts a new slot tied to the given display and with no colors; no database call is
        /// made.
        /// </summary>
        public Slots(int inDisplaySeqNum) : base()
        {
            SlotColors = new List<RXE_Slot_Color_XRef>();
            Slot = new RXE_Slots() { RXE_DisplaySeqNum = inDisplaySeqNum };
        }
        /// <summary>
        /// Wraps an existing slot row and loads its colors by the slot's SeqNum. A null result is
        /// replaced by an empty list, so SlotColors is never null after this constructor and the
        /// loops in Save, Delete and GetDataValidator can iterate it directly.
        /// </summary>
        public Slots(RXE_Slots inSlot) : base()
        {
            Slot = inSlot;
            SlotColors = Common.RXE_Slot_Color_XRef.GetList(this.SeqNum);
            if (SlotColors == null) { SlotColors = new List<RXE_Slot_Color_XRef>(); }
        }
        public RXE_Slots Slot { get; set; }
        public List<RXE_Slot_Color_XRef> SlotColors { get; set; }
        /// <summary>
        /// These properties read and write straight through to Slot, so they throw if Slot has been
        /// set to null.
        /// </summary>
        public int SeqNum { get => Slot.SeqNum; set => Slot.SeqNum = value; }
        public int DisplaySeqNum { get => Slot.RXE_DisplaySeqNum; set => Slot.RXE_DisplaySeqNum = value; }
        public string SlotName { get => Slot.SlotName; set => Slot.SlotName = value; }
        public int CCA { get => Slot.CCA; set => Slot.CCA = value; }
        public int DisplayId { get => Slot.DisplayID; set => Slot.DisplayID = value; }
        public int SlotId { get => Slot.SlotID; set => Slot.SlotID = value; }
        /// <summary>
        /// A SeqNum of zero marks a slot not yet stored; any other value, negative numbers
        /// included, counts as existing.
        /// </summary>
        public override bool ExistsInDatabase => this.SeqNum == 0 ? false : true;
        public override bool IsInsert => !this.ExistsInDatabase;
        public override string DefaultFriendlyName => Zenlavo.Model.Common.RXE_Slots.TABLE;
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }
        /// <summary>
        /// Builds one combined validator holding the slot's own validator followed by one validator
        /// per color row, so a single Validate call covers the whole unit.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            SlotsValidator dataValidator = new SlotsValidator(this);
            dataValidator.AddValidator(this.Slot.GetDataValidator());
            foreach (var slotColor in this.SlotColors)
            {
                dataValidator.AddValidator(slotColor.GetDataValidator());
            }
            return dataValidator;
        }
        /// <summary>
        /// Picks Update or Insert from ExistsInDatabase before saving. When skipValidation is
        /// false, validation runs first and any error ends the save without opening a transaction.
        /// The slot is saved with true passed in, and each color row is then stamped with
        /// this.SeqNum before its own save, so a number set on the slot by its save reaches the
        /// color rows. A single failing color save makes the whole unit roll back, including the
        /// slot.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            var operation = (this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert);
            var response = new OperationResponseList(operation: operation, skipValidation, this);
            if (!skipValidation)
            {
                var validator = this.GetDataValidator();
                response.Validation = validator.Validate(operation);
            }
            if (!response.IsError)
            {
                using (var comm = DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(comm);
                    response.AddResults(this.Slot.Save(true));
                    if (!response.IsError)
                    {
                        foreach (var SlotColorsXRef in this.SlotColors)
                        {
                            SlotColorsXRef.RXE_SlotSeqNum = this.SeqNum;
                            response.AddResults(SlotColorsXRef.Save(true));
                        }
                    }
                    try
                    {
                        // Commit or rollback is chosen by the error state gathered from all the
                        // saves above; if that step throws, the error is logged, recorded in the
                        // response, and the transaction is rolled back.
                        if (!response.IsError) { DbLogon.Commit(comm); }
                        else { DbLogon.RollBack(comm); }
                    }
                    catch (Exception e)
                    {
                        LOG.Error(e, "Save Slots");
                        response.AddResult("Save", e);
                        DbLogon.RollBack(comm);
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// Deletes the slot row first and then each color row only if the slot delete reported no
        /// error, all in one transaction. Color rows are deleted with false passed to their Delete,
        /// just as the slot is. Any exception is logged, recorded in the response as a "Delete"
        /// result, and rolled back.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (!response.IsError)
            {
                using (var comm = DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(comm);
                    try
                    {
                        response.AddResults(this.Slot.Delete(false));
                        if (!response.IsError) 
                        {
                            foreach(var SlotColor in this.SlotColors)
                            {
                                response.AddResults(SlotColor.Delete(false));
                            }
                        }
                        
                        if (!response.IsError) { DbLogon.Commit(comm); }
                        else { DbLogon.RollBack(comm); }
                    }
                    catch (Exception e)
                    {
                        LOG.Error(e, "Delete Slots");
                        response.AddResult("Delete", e);
                        DbLogon.RollBack(comm);
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// Reports success without reloading anything, so in-memory values stay as they are.
        /// </summary>
        public override bool Refresh()
        {
            return true;
        }
        /// <summary>
        /// One logger for the class, named after its full type name and shared by Save and Delete.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Slots).FullName);
    }
}
