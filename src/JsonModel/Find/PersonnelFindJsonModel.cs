/*
 * Binds the personnel search filter to JSON and converts it to and from PersonnelFind. The
 * nullable flags, pay type, tax type and year mean no condition when null. The parameterless
 * constructor starts them all that way, with empty strings for the text fields. GetModel copies
 * every member plus the inherited RefreshList into a new PersonnelFind, while the copying
 * constructor reads the same members except RefreshList.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class PersonnelFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// SeqNums has no access modifier, so it is private. JsonProperty still makes
        /// Newtonsoft.Json read and write it, but other code reaches it only through the
        /// constructors and GetModel.
        /// </summary>
        [JsonProperty]
        List<int> SeqNums { get; set; }

        [JsonProperty]
        public string FirstName { get; set; }

        [JsonProperty]
        public string LastName { get; set; }

        [JsonProperty]
        public string Telephone { get; set; }

        [JsonProperty]
        public string SSN { get; set; }

        [JsonProperty]
        public bool? IsActive { get; set; }

        [JsonProperty]
        public EmployeePayType? PayType { get; set; }

        [JsonProperty]
        public EmployeeTaxType? TaxType { get; set; }

        [JsonProperty]
        public bool? CanBatchPTOUpdate { get; set; }

        [JsonProperty]
        public bool? SickUpdated { get; set; }

        [JsonProperty]
        public bool? VacationUpdated { get; set; }

        [JsonProperty]
        public bool? HolidayUpdated { get; set; }

        [JsonProperty]
        public bool? OtherUpdated { get; set; }

        [JsonProperty]
        public int? PTOYear { get; set; }

        /// <summary>
        /// As the only parameterless constructor, this is the one Newtonsoft.Json uses. It starts
        /// SeqNums as an empty list rather than null.
        /// </summary>
        public PersonnelFindJsonModel()
        {
            SeqNums = new List<int>();
            FirstName = "";
            LastName = "";
            Telephone = "";
            SSN = "";
            IsActive = null;
            PayType = null;
            TaxType = null;
            CanBatchPTOUpdate = null;
            SickUpdated = null;
            VacationUpdated = null;
            HolidayUpdated = null;
            OtherUpdated = null;
            PTOYear = null;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor and reads pf's members directly, so pf
        /// must not be null. RefreshList is not copied from pf.
        /// </summary>
        public PersonnelFindJsonModel(PersonnelFind pf)
        {
            SeqNums = pf.SeqNums;
            FirstName = pf.FirstName;
            LastName = pf.LastName;
            Telephone = pf.Telephone;
            SSN = pf.SSN;
            IsActive = pf.IsActive;
            PayType = pf.PayType;
            TaxType = pf.TaxType;
            CanBatchPTOUpdate = pf.CanBatchPTOUpdate;
            SickUpdated = pf.SickUpdated;
            VacationUpdated = pf.VacationUpdated;
            HolidayUpdated = pf.HolidayUpdated;
            OtherUpdated = pf.OtherUpdated;
            PTOYear = pf.PTOYear;
        }

        public PersonnelFind GetModel()
        {
            return new PersonnelFind()
            {
                SeqNums = this.SeqNums,
                FirstName = this.FirstName,
                LastName = this.LastName,
                Telephone = this.Telephone,
                SSN = this.SSN,
                IsActive = this.IsActive,
                PayType = this.PayType,
                TaxType = this.TaxType,
                CanBatchPTOUpdate = this.CanBatchPTOUpdate,
                SickUpdated = this.SickUpdated,
                VacationUpdated = this.VacationUpdated,
                HolidayUpdated = this.HolidayUpdated,
                OtherUpdated = this.OtherUpdated,
                PTOYear = this.PTOYear,
                RefreshList = this.RefreshList
            };
        }
    }
}
