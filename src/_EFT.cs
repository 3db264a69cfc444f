/// <summary>
/// EFT type and source enums. Each declares Unknown first, so each defaults to Unknown.
/// </summary>
public enum EFTType { Unknown, PPD, CCD }
public enum EFTSource { Unknown, AccountsPayable, OrderEntry, Payroll }
