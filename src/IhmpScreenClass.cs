/*
 * Holds a screen code read from a node's CodeEcran attribute, with read problems sent to the given
 * writer; ToString returns the code, or null before ReadValue runs.
 */
using Milavik.Ihmp.Data;
using Milavik.Collecteur;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace Milavik.Ihmp
{
    public class IhmpScreenClass
    {
        public struct CodeEcran
        {
            string _Code;
            public void ReadValue(XmlNode xmlNode, StringWriter error)
            {
                _Code = XmlDataTools.ReadAttributeTextValue(xmlNode, "CodeEcran", error);
            }
            public override string ToString()
            {
                return _Code;
            }
        }
    }
}
