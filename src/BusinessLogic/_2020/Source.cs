/*
 * Where something came from: a name, a build version and a computer name, all empty by default.
 * ToString shows only the name.
 */
namespace Zenlavo.BusinessLogic._2020
{
    public class Source
    {

        public Source()
        {
            Name = "";
            BuildVersion = "";
            ComputerName = "";
        }

        public string Name { get; set; }

        public string BuildVersion { get; set; }

        public string ComputerName { get; set; }

        public override string ToString()
        {
            return (Name);
        }
    }
}
