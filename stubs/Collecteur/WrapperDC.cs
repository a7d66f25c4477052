// Stand-in for the collector's client library Milavik.Collecteur: not the real library. The
// collector itself is not rebuilt: its servers and variables live in memory, in this process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Milavik.Collecteur
{
    /// <summary>
    /// State of a server (PLC source). Each reader's names stand for the same values, and
    /// ListServeurs gives the upper-case ones.
    /// </summary>
    public enum StateServer
    {
        Inconnu = 0, NONE = 0,
        Connected = 1, STARTED = 1, Connexion_Ok = 1,
        Deconnected = 2, STOPPED = 2, Deconnexion = 2,
        Connecting = 3, STARTING = 3,
        Deconnecting = 4, STOPPING = 4,
        Disabled = 5, SIMULED = 5, Connexion_Simule = 5,
        Simulated = 6,
    }

    /// <summary>
    /// The collector's client. Its servers come from the share's collecteur.xml
    /// (Collecteur/Serveurs/Serveur with Name, Description, State and Variable children with Name
    /// and Value); the collector answers while the share folder exists.
    /// </summary>
    public class WrapperDC
    {
        static readonly string[] s_StateNames = { "NONE", "STARTED", "STOPPED", "STARTING", "STOPPING", "SIMULED", "Simulated" };
        static readonly DateTime s_Start = DateTime.Now;

        readonly string _XmlDataPath;
        readonly string _TcpIpAdress;
        readonly List<string[]> _Servers = new List<string[]>();
        readonly Dictionary<string, object> _Variables = new Dictionary<string, object>();
        readonly Dictionary<string, bool> _Pupitres = new Dictionary<string, bool>();
        readonly Dictionary<string, DateTime> _Watches = new Dictionary<string, DateTime>();

        public StringWriter TextOut { get; set; }

        protected WrapperDC(string xmlDataPath, StringWriter textOut, string tcpIpAdress)
        {
            _XmlDataPath = xmlDataPath;
            _TcpIpAdress = tcpIpAdress;
            TextOut = textOut;

            XmlDocument xmlDoc;
            StringWriter error = new StringWriter();
            if (!XmlDataTools.LoadFile(xmlDataPath + "collecteur.xml", out xmlDoc, error))
                throw new IOException(error.ToString());
            foreach (XmlElement server in xmlDoc.SelectNodes("//Serveurs/Serveur"))
            {
                string state = server.GetAttribute("State");
                if (Array.IndexOf(s_StateNames, state) == -1)
                {
                    textOut.Write(string.Format("Etat '{0}' inconnu pour le serveur '{1}'.", state, server.GetAttribute("Name")));
                    state = "NONE";
                }
                _Servers.Add(new string[] { server.GetAttribute("Name"), server.GetAttribute("Description"), state });
                foreach (XmlElement variable in server.SelectNodes("Variable"))
                    _Variables[variable.GetAttribute("Name")] = variable.GetAttribute("Value");
            }
        }

        /// <summary>The collector can't be reached while its share folder is gone.</summary>
        public bool CommError
        {
            get { return !Directory.Exists(_XmlDataPath); }
        }

        public string ErrorDescription
        {
            get { return CommError ? string.Format("Le partage '{0}' du collecteur {1} est inaccessible.", _XmlDataPath, _TcpIpAdress) : ""; }
        }

        /// <summary>The collector's machine answers: the root of its share exists.</summary>
        public bool CollecteurExists()
        {
            string path = _XmlDataPath.TrimEnd('\\', '/');
            return Directory.Exists(path.Substring(0, path.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
        }

        public string GetInfo()
        {
            return string.Format("Collecteur {0} ({1})", _TcpIpAdress, _XmlDataPath);
        }

        /// <summary>One string[] {name, description, state} per server; null when the collector doesn't answer.</summary>
        public void ListServeurs(out ArrayList list)
        {
            list = null;
            if (CommError)
                return;
            list = new ArrayList();
            lock (_Servers)
                foreach (string[] server in _Servers)
                    list.Add(server.Clone());
        }

        public StateServer GetStateServer(string name)
        {
            lock (_Servers)
                foreach (string[] server in _Servers)
                    if (server[0] == name)
                        return (StateServer)Enum.Parse(typeof(StateServer), server[2]);
            return StateServer.Inconnu;
        }

        public StateServer GetStateAllServer()
        {
            if (CommError)
                return StateServer.Inconnu;
            StateServer state = StateServer.Connexion_Ok;
            lock (_Servers)
                foreach (string[] server in _Servers)
                {
                    if (server[2] == "STOPPED")
                        return StateServer.Deconnexion;
                    if (server[2] == "SIMULED")
                        state = StateServer.Connexion_Simule;
                }
            return state;
        }

        public void ConnectServer(string name) { SetState(name, StateServer.STARTED); }
        public void DeconnectServer(string name) { SetState(name, StateServer.STOPPED); }
        public void SimuleServer(string name) { SetState(name, StateServer.SIMULED); }

        void SetState(string name, StateServer state)
        {
            lock (_Servers)
                foreach (string[] server in _Servers)
                    if (server[0] == name)
                        server[2] = s_StateNames[(int)state];
        }

        /// <summary>
        /// Each filter is "folder|pattern". The first call for an id notes the newest write time
        /// of the matching files; a later call sets date to the newest one only when it is newer.
        /// Throws while the collector doesn't answer.
        /// </summary>
        public void Watch(string id, string[] filters, ref DateTime date)
        {
            if (CommError)
                throw new IOException(ErrorDescription);
            DateTime newest = DateTime.MinValue;
            foreach (string filter in filters)
            {
                string[] parts = filter.Split('|');
                if (Directory.Exists(parts[0]))
                    foreach (string file in Directory.GetFiles(parts[0], parts[1], SearchOption.AllDirectories))
                        if (File.GetLastWriteTime(file) > newest)
                            newest = File.GetLastWriteTime(file);
            }
            lock (_Watches)
            {
                DateTime last;
                if (!_Watches.TryGetValue(id, out last))
                    _Watches[id] = newest;
                else if (newest > last)
                    _Watches[id] = date = newest;
            }
        }

        public void StopWatch(string id)
        {
            lock (_Watches)
                _Watches.Remove(id);
        }

        /// <summary>The collector's start time; false while it doesn't answer.</summary>
        public bool WatchCollecteur(ref DateTime date)
        {
            if (CommError)
                return false;
            date = s_Start;
            return true;
        }

        internal void ReadVariables(SortedList variables)
        {
            lock (_Variables)
                foreach (object name in new ArrayList(variables.Keys))
                {
                    object value;
                    _Variables.TryGetValue((string)name, out value);
                    variables[name] = value;
                }
        }

        internal void WriteVariables(SortedList variables)
        {
            lock (_Variables)
                foreach (DictionaryEntry variable in variables)
                    _Variables[(string)variable.Key] = variable.Value;
        }

        internal void Subscribe(string pupitre, bool subscribed)
        {
            lock (_Pupitres)
                _Pupitres[pupitre] = subscribed;
        }
    }

    /// <summary>The collector's client that the IHMP creates.</summary>
    public class IhmpWrapperDC : WrapperDC
    {
        public IhmpWrapperDC(string xmlDataPath, StringWriter textOut, string tcpIpAdress)
            : base(xmlDataPath, textOut, tcpIpAdress)
        {
        }
    }
}
