using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// One line of a supplier's purchase order acknowledgment (EDI 855) with its sub-lines.
    /// </summary>
    public class E855LineComposite
    {
        public E855LineComposite(E855Lines line, List<E855SubLines> subLines)
        {
            Line = line;
            SubLines = subLines ?? new List<E855SubLines>();
        }

        public E855Lines Line { get; private set; }

        public List<E855SubLines> SubLines { get; private set; }

        /// <summary>
        /// The acknowledgment lines received for one purchase order line, in SeqNum order, each
        /// with its sub-lines; none gives an empty list.
        /// </summary>
        public static List<E855LineComposite> Get(string poNumber, int poLine)
        {
            List<int> seqNums = new List<int>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[E855Lines] WITH(NOLOCK) WHERE [PONum]=@PONum AND [POLine]=@POLine ORDER BY [SeqNum]";
                SqlHelper.AddWithValue(cmd, "@PONum", poNumber);
                SqlHelper.AddWithValue(cmd, "@POLine", poLine);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        seqNums.Add(rs.GetInt32(0));
                    }
                }
            }

            List<E855LineComposite> lines = new List<E855LineComposite>();
            foreach (int seqNum in seqNums)
            {
                E855Lines line = E855Lines.Get(seqNum);
                if (line != null)
                {
                    lines.Add(new E855LineComposite(line, E855SubLines.GetForLine(line.SeqNum)));
                }
            }
            return lines;
        }
    }
}
