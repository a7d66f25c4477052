// Stand-in for the collector's client library Milavik.Collecteur: not the real library.
using System;
using System.Collections;

namespace Milavik.Collecteur
{
    public class Diagnostic
    {
        public Diagnostic(string name, string parent)
        {
        }
    }

    /// <summary>A variable of the collector, named by its Name.</summary>
    public class VariableDC
    {
        public string Name { get; set; }
    }

    /// <summary>A value that the collector may give with its change.</summary>
    public class Evolution
    {
        public object value;
    }

    public class ClientDCEventHandlerArg : EventArgs
    {
        public ClientDCEventHandlerArg(string opération, SortedList variables)
        {
            Opération = opération;
            Variables = variables;
        }

        public string Opération { get; private set; }
        public SortedList Variables { get; private set; }
    }

    /// <summary>
    /// Reads and writes the collector's variables. Every exchange raises VariablesEchangées with a
    /// copy of the variables, which its handlers may change.
    /// </summary>
    public class ClientDC
    {
        public static event EventHandler VariablesEchangées;

        readonly WrapperDC _Wrapper;

        public ClientDC(Diagnostic diagParent, WrapperDC wrapper, string name)
        {
            _Wrapper = wrapper;
        }

        /// <summary>Fills the value of each name of the list (null for a variable never written).</summary>
        public void Variables_ReadValue(string opération, SortedList variables)
        {
            _Wrapper.ReadVariables(variables);
            Echange(opération, variables);
        }

        public void Variables_WriteValue(string opération, SortedList variables)
        {
            _Wrapper.WriteVariables(variables);
            Echange(opération, variables);
        }

        void Echange(string opération, SortedList variables)
        {
            EventHandler handler = VariablesEchangées;
            if (handler != null)
                handler(this, new ClientDCEventHandlerArg(opération, (SortedList)variables.Clone()));
        }
    }

    /// <summary>
    /// The pupitre's subscription to the collector: it registers the pupitre (the last folder of
    /// its data path) and marks it subscribed between Launch and Stop.
    /// </summary>
    public class AbonnementCollecteur
    {
        WrapperDC _Wrapper;
        string _Pupitre;

        public void Init(WrapperDC wrapper, Diagnostic diagParent, string specificDataPath, System.IO.StringWriter strWr)
        {
            _Wrapper = wrapper;
            string path = specificDataPath.TrimEnd('\\', '/');
            _Pupitre = path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            _Wrapper.Subscribe(_Pupitre, false);
        }

        public void Launch()
        {
            _Wrapper.Subscribe(_Pupitre, true);
        }

        public void Stop()
        {
            if (_Wrapper != null)
                _Wrapper.Subscribe(_Pupitre, false);
        }
    }
}
