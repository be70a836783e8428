/*
 * XML-serializable record that pairs a download name and path with its list of Pakiet packages.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Mapa
{
    public class Download
    {
        [XmlElement]
        public string DownloadName { get; set; }

        [XmlElement]
        public string Path { get; set; }

        [XmlElement]
        public List<Pakiet> Package { get; set; }
    }
}
