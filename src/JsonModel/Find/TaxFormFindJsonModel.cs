/*
 * JSON filter for tax form searches by sequence numbers, personnel, SSN, tax type and form type,
 * convertible to and from a TaxFormsFind.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class TaxFormFindJsonModel
    {
        [JsonProperty()]
        public List<int> SeqNums { get; set; }

        [JsonProperty()]
        public int PersonnelSeqNum { get; set; }

        [JsonProperty()]
        public string SSN { get; set; }

        /// <summary>
        /// Nullable enums, so an omitted TaxType or FormType stays null rather than taking the
        /// enum's zero value.
        /// </summary>
        [JsonProperty()]
        public EmployeeTaxType? TaxType { get; set; }

        [JsonProperty()]
        public PayrollEfileFormType? FormType { get; set; }

        [JsonConstructorAttribute]
        public TaxFormFindJsonModel()
        {
            SeqNums = null;
            PersonnelSeqNum = 0;
            SSN = null;
            TaxType = null;
            FormType = null;
        }

        /// <summary>
        /// find must be non-null, because each field is read from it directly. Unlike the
        /// parameterless constructor, this one sets no defaults first.
        /// </summary>
        public TaxFormFindJsonModel(TaxFormsFind find)
        {
            SeqNums = find.SeqNums;
            PersonnelSeqNum = find.PersonnelSeqNum;
            SSN = find.SSN;
            TaxType = find.TaxType;
            FormType = find.FormType;
        }

        public TaxFormsFind GenerateModel()
        {
            return new TaxFormsFind()
            {
                SeqNums = SeqNums,
                PersonnelSeqNum = PersonnelSeqNum,
                SSN = SSN,
                TaxType = TaxType,
                FormType = FormType
            };
        }
    }
}
