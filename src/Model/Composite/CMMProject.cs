/*
 * Builds a project view from one CMCOLHDR header plus one CMMProjectLine for each CMCOLDTL row
 * that CMCOLDTL.GetForProjectHeader returns for the header's CollectionID. Get returns null when
 * CMCOLHDR.Get finds no header. Passing null straight to the constructor throws
 * NullReferenceException when CollectionID is read.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using System.Collections.Generic;

namespace Zenlavo.Model.Composite
{
    public class CMMProject
    {
        public CMMProject(CMCOLHDR header)
        {
            Header = header;
            Lines = new List<CMMProjectLine>();

            foreach (CMCOLDTL line in CMCOLDTL.GetForProjectHeader(Header.CollectionID))
            {
                Lines.Add(new CMMProjectLine(line));
            }
        }

        public CMCOLHDR Header { get; private set; }
        public List<CMMProjectLine> Lines { get; private set; }

        public static CMMProject Get(int projectId)
        {
            CMMProject project = null;

            CMCOLHDR header = CMCOLHDR.Get(projectId);
            if (header != null)
            {
                project = new CMMProject(header);
            }

            return project;
        }
    }
}
