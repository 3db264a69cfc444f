namespace Zenlavo.Model.Interfaces
{
   /// <summary>
   /// An employee's multi-state row: the earnings states, their grosses and withheld taxes, and
   /// the tax states, each read and written as one array.
   /// </summary>
   public interface IPersonnelMulti
   {
      string[] GetEarningsStates();
      void SetEarningsStates(string[] earningsStates);
      double[] GetStateWithheldTaxes();
      void SetStateWithheldTaxes(double[] stateWithheldTaxes);
      double[] GetEarningsStateGrosses();
      void SetEarningsStateGrosses(double[] stateGrosses);
      string[] GetTaxStates();
      void SetTaxStates(string[] taxStates);

      OperationResponseList Save(bool skipValidation = false);
   }
}
