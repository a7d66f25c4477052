// Stand-in for the collector's client library Milavik.Collecteur: not the real library.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Milavik.Collecteur
{
    /// <summary>
    /// Reads the XML files of the collector's share. Each method writes a message to its writer
    /// only when the file, node or attribute is missing or malformed.
    /// </summary>
    public static class XmlDataTools
    {
        public static Contexte ContexteIhmpWin;

        public static bool LoadFile(string path, out XmlDocument xmlDoc, StringWriter strWr)
        {
            xmlDoc = new XmlDocument();
            try
            {
                // XmlDocument.Load(string) reads a UNC path as a URI, so the file is opened first.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    xmlDoc.Load(fs);
                return true;
            }
            catch (Exception e)
            {
                xmlDoc = null;
                strWr.Write(string.Format("Lecture du fichier '{0}' impossible : {1}", path, e.Message));
                return false;
            }
        }

        public static string ReadAttributeTextValue(XmlNode xmlNode, string name, StringWriter strWr)
        {
            XmlAttribute attribute = (xmlNode.Attributes == null) ? null : xmlNode.Attributes[name];
            if (attribute == null)
            {
                strWr.Write(string.Format("L'attribut '{0}' du noeud '{1}' est absent.", name, xmlNode.Name));
                return null;
            }
            return attribute.Value;
        }

        public static string ReadNodeTextValue(string file, string xpath, StringWriter strWr, Contexte contexte)
        {
            XmlNode xmlNode = SelectNode(file, xpath, strWr);
            return (xmlNode == null) ? null : xmlNode.InnerText;
        }

        public static T ReadAttributeValue<T>(string file, string xpath, string attribute, StringWriter strWr)
        {
            XmlNode xmlNode = SelectNode(file, xpath, strWr);
            string value = (xmlNode == null) ? null : ReadAttributeTextValue(xmlNode, attribute, strWr);
            if (value == null)
                return default(T);
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
            }
            catch (Exception e)
            {
                strWr.Write(string.Format("L'attribut '{0}' de '{1}' est invalide : {2}", attribute, xpath, e.Message));
                return default(T);
            }
        }

        /// <summary>
        /// An instance of className from the named assembly when it is a T and an I, else null.
        /// The assembly is asked for by name, so the program's AssemblyResolve handlers find it.
        /// </summary>
        public static T CreateObject<T, I>(string assembly, string className, StringWriter strWr) where T : class
        {
            try
            {
                string name = assembly;
                if (name.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    name = name.Substring(0, name.Length - 4);
                Type type = Assembly.Load(name).GetType(className, true);
                object instance = Activator.CreateInstance(type);
                if (instance is T && instance is I)
                    return (T)instance;
                strWr.Write(string.Format("La classe '{0}' n'est pas un {1} {2}.", className, typeof(T).Name, typeof(I).Name));
            }
            catch (Exception e)
            {
                strWr.Write(string.Format("Création de la classe '{0}' de '{1}' impossible : {2}", className, assembly, e.Message));
            }
            return null;
        }

        static XmlNode SelectNode(string file, string xpath, StringWriter strWr)
        {
            XmlDocument xmlDoc;
            if (!LoadFile(file, out xmlDoc, strWr))
                return null;
            XmlNode xmlNode = xmlDoc.SelectSingleNode(xpath);
            if (xmlNode == null)
                strWr.Write(string.Format("Le noeud '{0}' est absent de '{1}'.", xpath, file));
            return xmlNode;
        }
    }
}
