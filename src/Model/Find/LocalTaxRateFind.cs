/*
 * When Seqnum is positive, limits rows to those whose PerSeqNum equals it; zero, which Reset sets,
 * or a negative value adds no condition.
 */
namespace Zenlavo.Model.Find
{
  public class LocalTaxRateFind : AbstractFindFilter
  {
    public LocalTaxRateFind() : base(null, null, "LTRF", null)
    {
      this.Reset();
    }
    protected override string RefreshListColumn
    {
      get
      {
        return null;
      }
    }
    public int Seqnum { get; set; }
    public override void Reset()
    {
      Seqnum = 0;
    }

    protected override void ApplyFilters()
    {
      if (Seqnum > 0)
      {
        AddEqualsClause("[PerSeqNum]", Seqnum);
      }
    }
  }
}
