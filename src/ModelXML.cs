/*
 * Reads and writes model editor arrays and search reports as XML with XmlSerializer. Model arrays
 * are wrapped in FSUnivModelForXML, so saved and loaded files share that root type.
 */
using System.Xml.Serialization;
using System.IO;

namespace FSFinder
{
    public class ModelXML
    {
        public static UnivModelEditor[] loadModelFile(string fileName)
        {
            using (TextReader fs = new StreamReader(fileName))
            {
                XmlSerializer serial = new XmlSerializer(typeof(FSUnivModelForXML));
                FSUnivModelForXML fsumxml = (FSUnivModelForXML)serial.Deserialize(fs);
                // Returns the wrapper's umes array; the using block closes the reader afterwards.
                return fsumxml.umes;
            }
        }
        public static void saveModelFile(string fileName, UnivModelEditor[] ume)
        {
            TextWriter fs = new StreamWriter(fileName);
            XmlSerializer serial = new XmlSerializer(typeof(FSUnivModelForXML));
            // Wraps the array exactly as loadModelFile expects to unwrap it; StreamWriter
            // overwrites any existing file.
            serial.Serialize(fs, new FSUnivModelForXML(ume));
            fs.Close();
        }

        public static void saveSearchResult(string fileName, FSFinder_XML.FSXMLReport fsxr)
        {
            TextWriter fs = new StreamWriter(fileName);
            XmlSerializer serial = new XmlSerializer(typeof(FSFinder_XML.FSXMLReport));
            serial.Serialize(fs, fsxr);
            fs.Close();
        }
    }
}
