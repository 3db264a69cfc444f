/*
 * Maps a stored integer to a CrewOffType: 1 is AllDepotsOff, 2 is AllCrewsOff and 3 is
 * CrewSpecific. Any other integer, including 0, gives Unknown.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class CrewOffTypeHelper
    {
        public static CrewOffType Get(int inValue)
        {
            switch(inValue)
            {
                case 1:
                    return CrewOffType.AllDepotsOff;
                case 2:
                    return CrewOffType.AllCrewsOff;
                case 3:
                    return CrewOffType.CrewSpecific;
            }

            return CrewOffType.Unknown;
        }
    }
}
