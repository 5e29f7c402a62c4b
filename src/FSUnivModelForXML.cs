/*
 * Wraps the model list for XML output as UnivModelEditor objects, either passed in directly or
 * converted one by one from UnivModel instances.
 */
using System.Xml.Serialization;

namespace FSFinder{
    [XmlRoot("FSFinder_Model_List")]
    public class FSUnivModelForXML
    {
        [XmlElement("FSFinder_Model")]
        public UnivModelEditor[] umes;
        public FSUnivModelForXML() { }
        public FSUnivModelForXML(UnivModelEditor[] Umes)
        {
            this.umes = Umes;
        }
        public FSUnivModelForXML(UnivModel[] Ums)
        {
            umes = new UnivModelEditor[Ums.Length];
            for (int i = 0; i < umes.Length; i++)
            {
                umes[i] = new UnivModelEditor(Ums[i]);
            }
        }
    }
}
