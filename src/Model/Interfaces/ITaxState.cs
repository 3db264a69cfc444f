namespace Zenlavo.Model.Interfaces
{
   /// <summary>
   /// One state's amounts on a tax form.
   /// </summary>
   public interface ITaxState
   {
      int SeqNum { get; }
      int TaxFormSeqNum { get; set; }
      string StateName { get; set; }
      string StateID { get; set; }
      double Gross { get; set; }
      double StateWithheldTax { get; set; }

      OperationResponseList Save(bool skipValidation = false);
   }
}
