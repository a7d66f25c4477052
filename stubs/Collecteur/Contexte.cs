// Stand-in for the collector's client library Milavik.Collecteur: not the real library.
using System.IO;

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
        /// The culture last chosen for this pupitre, else CultureParDéfaut. It is kept in the
        /// pupitre's folder of the share, so that it outlasts the restart that follows the choice.
        /// </summary>
        public string CultureCourante
        {
            get { return File.Exists(FichierCulture) ? File.ReadAllText(FichierCulture) : CultureParDéfaut; }
            set { File.WriteAllText(FichierCulture, value); }
        }

        string FichierCulture
        {
            get { return SpecificDataPah + "CultureCourante.txt"; }
        }
    }
}
