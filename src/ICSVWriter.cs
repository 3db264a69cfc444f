/*
 * Writes one CSV record from a CSVOutputClass and is handed another ICSVWriter as inWriter.
 */
using Zenlavo.Utility;

public interface ICSVWriter
{
    void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter);
}
