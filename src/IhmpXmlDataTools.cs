using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using Milavik.Collecteur;

namespace Milavik.Ihmp.Data
{
    public static class IhmpXmlDataTools
    {
        /// <summary>
        /// One T per node that xpath selects. Each attribute of the node sets T's public property
        /// of the same name, converted by that property's type converter (Color="Red",
        /// Operator="SUP", Index="2"). Attributes without such a property are ignored.
        /// </summary>
        public static List<T> ReadObjects<T>(string file, string xpath, StringWriter strWr, Contexte contexte) where T : new()
        {
            List<T> list = new List<T>();
            XmlDocument xmlDoc;
            if (!XmlDataTools.LoadFile(file, out xmlDoc, strWr))
                return list;

            foreach (XmlNode xmlNode in xmlDoc.SelectNodes(xpath))
            {
                T obj = new T();
                foreach (XmlAttribute attribute in xmlNode.Attributes)
                {
                    PropertyInfo property = typeof(T).GetProperty(attribute.Name);
                    if (property == null || !property.CanWrite)
                        continue;
                    try
                    {
                        property.SetValue(obj, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value), null);
                    }
                    catch (Exception e)
                    {
                        strWr.Write(string.Format("{0} : valeur '{1}' de l'attribut '{2}' invalide ({3})", file, attribute.Value, attribute.Name, e.Message));
                    }
                }
                list.Add(obj);
            }
            return list;
        }
    }
}
