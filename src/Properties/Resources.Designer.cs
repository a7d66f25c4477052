namespace Milavik.Ihmp.Properties
{
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Created on first access and cached after that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// A null value means lookups use the thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager, mise en cache, utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The check is not locked. Two threads starting at once may each build a manager,
                // and the last one assigned wins.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Milavik.Ihmp.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Arreter {
            get {
                // The cast fails if the resource exists with another type. A missing resource
                // returns null.
                object obj = ResourceManager.GetObject("Arreter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BoutonRetour1 {
            get {
                object obj = ResourceManager.GetObject("BoutonRetour1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Connecter {
            get {
                object obj = ResourceManager.GetObject("Connecter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Connecting {
            get {
                object obj = ResourceManager.GetObject("Connecting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IconError {
            get {
                object obj = ResourceManager.GetObject("IconError", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &quot;ADG: {0}/PADF: {1}/PM: {2}&quot;.
        /// </summary>
        internal static string IDS_BANDEAU_ETAT {
            get {
                // Formatting strings with placeholders must be passed to string.Format with the
                // matching number of arguments.
                return ResourceManager.GetString("IDS_BANDEAU_ETAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le collecteur qui vous alimente [Abonnement Equipement] ne répond pas et est hors-ligne..
        /// </summary>
        internal static string IDS_COLLECTEUR_ABONNEMENT {
            get {
                return ResourceManager.GetString("IDS_COLLECTEUR_ABONNEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le collecteur &quot;{0}&quot; de &quot;{1}&quot; est hors service. Le problème s&apos;est produit pendant que l&apos;IHM vous alimentée..
        /// </summary>
        internal static string IDS_COLLECTEUR_INDISPONIBLE {
            get {
                return ResourceManager.GetString("IDS_COLLECTEUR_INDISPONIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le collecteur &quot;{0}&quot; de &quot;{1}&quot; est non lancé..
        /// </summary>
        internal static string IDS_COLLECTEUR_NON_LANCE {
            get {
                return ResourceManager.GetString("IDS_COLLECTEUR_NON_LANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une mise à jour des paramètres va être envoyée, souhaitez-vous continuer?.
        /// </summary>
        internal static string IDS_CONFIRM_MISEAUPOINT {
            get {
                return ResourceManager.GetString("IDS_CONFIRM_MISEAUPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur survenue pendant l&apos;initialisation de COM (Microsoft Windows HTML Viewer). Les collecteurs peuvent ne pas s&apos;initialiser. Merci d&apos;ajouter la clé BROWSER_EMULATION pour les interfaces proposées par MilaVik&amp;x2019;IT. Cette clé est localisée à &amp;quot; {0}&amp;quot;. Instructions d&amp;x2019;installations disponsibles à [IpServiceTag] \MilaVik \DOCS.
        /// </summary>
        internal static string IDS_ERROR_COM {
            get {
                return ResourceManager.GetString("IDS_ERROR_COM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors du chargement de l&apos;écran {0}.
        /// </summary>
        internal static string IDS_ERROR_LOAD_SCREEN {
            get {
                return ResourceManager.GetString("IDS_ERROR_LOAD_SCREEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ERREURS.
        /// </summary>
        internal static string IDS_ERRORS {
            get {
                return ResourceManager.GetString("IDS_ERRORS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise au point..
        /// </summary>
        internal static string IDS_FORM_MISEAUPOINT {
            get {
                return ResourceManager.GetString("IDS_FORM_MISEAUPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IHM déjà démarrée avec cette configuration (IP et PORT).
        /// </summary>
        internal static string IDS_IHMP_MEME_CONFIG {
            get {
                return ResourceManager.GetString("IDS_IHMP_MEME_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IHM: erreur de réservation de la configuration proposée.
        /// </summary>
        internal static string IDS_IMPOSSIBLE_RESERVER_CONFIG {
            get {
                return ResourceManager.GetString("IDS_IMPOSSIBLE_RESERVER_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre collecteur est hors-ligne à cause d&apos;un problème TCP/IP. Vous allez être redirigé vers Life Word...
        /// </summary>
        internal static string IDS_INSCRIPTION_IP {
            get {
                return ResourceManager.GetString("IDS_INSCRIPTION_IP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous allez maintenant être redirigé vers Life Word...
        /// </summary>
        internal static string IDS_LIFE_WORD {
            get {
                return ResourceManager.GetString("IDS_LIFE_WORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement...Veuillez patientez..
        /// </summary>
        internal static string IDS_LOAD_SCREEN {
            get {
                return ResourceManager.GetString("IDS_LOAD_SCREEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise au point.
        /// </summary>
        internal static string IDS_MENU_MISEAUPOINT {
            get {
                return ResourceManager.GetString("IDS_MENU_MISEAUPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IHM en Mode Simulé.
        /// </summary>
        internal static string IDS_MODE_SIMULE {
            get {
                return ResourceManager.GetString("IDS_MODE_SIMULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signe vivant. Erreur lecture TAG SNMP pour le collecteur &quot;{0}&quot;.
        /// </summary>
        internal static string IDS_NO_COLLECTEUR {
            get {
                return ResourceManager.GetString("IDS_NO_COLLECTEUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signe vivant. Erreur lecture TAG SNMP pour {0} emplacements dans le collecteur &quot;{1}&quot;.
        /// </summary>
        internal static string IDS_NO_EMPLACEMENT {
            get {
                return ResourceManager.GetString("IDS_NO_EMPLACEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Donnée indisponible. erreur lecture TAG DATA.
        /// </summary>
        internal static string IDS_NO_PUPITRE {
            get {
                return ResourceManager.GetString("IDS_NO_PUPITRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Format IHMPUpitre.xml erroné: la variable &apos;{0}&apos; est absente du fichier. 
        ///Voir lettre MilaVik IT: Mise à jour de l&apos;IHM MilaVik.
        /// </summary>
        internal static string IDS_NO_VAR_IN_IHMPPUPITRE {
            get {
                return ResourceManager.GetString("IDS_NO_VAR_IN_IHMPPUPITRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Node non trouvé.
        /// </summary>
        internal static string IDS_NODE_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_NODE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à REESSAI AUTOMATIQUE TOUTES LES {0}.
        /// </summary>
        internal static string IDS_RETRYAUTO {
            get {
                return ResourceManager.GetString("IDS_RETRYAUTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur rencontrée à partir de la source externe (HMI BUILDER) sur le fichier IHMSCPT.xml - Code écran non trouvé.
        /// </summary>
        internal static string IDS_SCREEN_NOT_CREATED {
            get {
                return ResourceManager.GetString("IDS_SCREEN_NOT_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le mode d&apos;alimentation des données issues des collecteurs « {0} » est paramétré en mode SIMULE. Le mode SIMULE ne doit être utilisé que pour la maintenance du produit..
        /// </summary>
        internal static string IDS_SOURCE_SIMULE {
            get {
                return ResourceManager.GetString("IDS_SOURCE_SIMULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre collecteur est hors-ligne à cause d&apos;un problème TCP/IP.
        /// </summary>
        internal static string IDS_SOURCE_UNCONNECT {
            get {
                return ResourceManager.GetString("IDS_SOURCE_UNCONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez patientez. Mise à jour en cours.
        /// </summary>
        internal static string IDS_UPDATE {
            get {
                return ResourceManager.GetString("IDS_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Ihmp {
            get {
                object obj = ResourceManager.GetObject("Ihmp", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap logos {
            get {
                object obj = ResourceManager.GetObject("logos", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap run1 {
            get {
                object obj = ResourceManager.GetObject("run1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap run2 {
            get {
                object obj = ResourceManager.GetObject("run2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap simule1 {
            get {
                object obj = ResourceManager.GetObject("simule1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap simule2 {
            get {
                object obj = ResourceManager.GetObject("simule2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Simuler {
            get {
                object obj = ResourceManager.GetObject("Simuler", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stop1 {
            get {
                object obj = ResourceManager.GetObject("stop1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stop2 {
            get {
                object obj = ResourceManager.GetObject("stop2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Stopping {
            get {
                object obj = ResourceManager.GetObject("Stopping", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
