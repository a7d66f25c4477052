// Stand-in for the collector's client library Milavik.Collecteur: not the real library.
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Milavik.Collecteur
{
    /// <summary>
    /// Paths of the collector's share for one pupitre, and its cultures.
    /// </summary>
    public class Contexte
    {
        public Contexte(string xmlDataPath, string specificDataPath)
        {
            XmlDataPath = xmlDataPath;
            SpecificDataPah = specificDataPath;
        }

        public string XmlDataPath { get; private set; }
        public string SpecificDataPah { get; private set; }
        public string CultureParDéfaut { get; set; }

        /// <summary>
        /// The culture last chosen for this pupitre, else CultureParDéfaut. It is kept on disk, one
        /// file per pupitre folder, so that it outlasts the restart that follows the choice.
        /// </summary>
        public string CultureCourante
        {
            get { return File.Exists(FichierCulture) ? File.ReadAllText(FichierCulture) : CultureParDéfaut; }
            set
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FichierCulture));
                File.WriteAllText(FichierCulture, value);
            }
        }

        string FichierCulture
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ihmp",
                    Regex.Replace(SpecificDataPah, "[^A-Za-z0-9]+", "_") + ".culture");
            }
        }
    }
}
