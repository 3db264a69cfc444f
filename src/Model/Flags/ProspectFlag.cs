/*
 * Contact kinds 0 to 3; the zero default is Customer.
 */
namespace Zenlavo.Model.Flags
{
	public enum ProspectFlag
	{
		Customer = 0,
        Prospect = 1,
        Lead = 2,
        HiddenSalesLead = 3
	}
}
