// Stand-in for the outside config-file library AMS.Profile, which no registry serves. It holds
// only what ClassLibRalteVia calls, and reads its own plain XML format:
// <profile><Section><Entry>value</Entry></Section></profile>
using System.IO;
using System.Xml;

namespace AMS.Profile
{
    /// <summary>
    /// A config file, named by its path, that gives the value of an entry in a section.
    /// </summary>
    public abstract class Profile
    {
        public string Name;

        public abstract string GetValue(string szSection, string szEntry, string szDefault);
    }

    public class Xml : Profile
    {
        /// <summary>
        /// Returns szDefault when the file, the section or the entry is not there.
        /// </summary>
        public override string GetValue(string szSection, string szEntry, string szDefault)
        {
            if (!File.Exists(Name))
                return szDefault;

            XmlDocument doc = new XmlDocument();
            doc.Load(Name);
            XmlElement xSection = doc.DocumentElement[szSection];
            XmlElement xEntry = (xSection == null) ? null : xSection[szEntry];
            return (xEntry == null) ? szDefault : xEntry.InnerText;
        }
    }
}
