using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Milavik.Collecteur;

namespace Milavik.Ihmp.Data
{
    /// <summary>
    /// A group of conditions read from one file, whose variables are read together from the
    /// collector.
    /// </summary>
    public class GroupGuard
    {
        public delegate void ChangeValeurConditionHandler(List<Condition> passeAVrai, List<Condition> passeAFaux);

        /// <summary>Raised by UpdateFromDC when conditions have changed state.</summary>
        public event ChangeValeurConditionHandler ChangeValeurCondition;

        /// <summary>Raised after each UpdateFromDC of any group, with that group as sender.</summary>
        public static event EventHandler AfterUpdateFromDC;

        internal ClientDC ClientDC;

        public GroupGuard()
        {
            Conditions = new List<Condition>();
            ConditionsAVrai = new List<Condition>();
        }

        public List<Condition> Conditions { get; private set; }
        public List<Condition> ConditionsAVrai { get; private set; }

        /// <summary>The name of the file the conditions come from.</summary>
        public string GroupName { get; private set; }

        public void InitClientDC(ClientDC clientDC)
        {
            ClientDC = clientDC;
        }

        public List<T> ReadControlApiObjects<T>(string file, string xpath, StringWriter strWr, Contexte contexte) where T : Condition, new()
        {
            List<T> list = IhmpXmlDataTools.ReadObjects<T>(file, xpath, strWr, contexte);
            foreach (T condition in list)
                condition.Group = this;
            Conditions = new List<Condition>(list);
            GroupName = Path.GetFileName(file);
            return list;
        }

        /// <summary>
        /// Reads the variables of the conditions, tests each one and reports those that changed.
        /// </summary>
        public void UpdateFromDC(string operation)
        {
            SortedList sl = new SortedList();
            foreach (Condition c in Conditions)
                if (!sl.ContainsKey(c.Name))
                    sl.Add(c.Name, null);
            ClientDC.Variables_ReadValue(operation, sl);

            List<Condition> passeAVrai = new List<Condition>();
            List<Condition> passeAFaux = new List<Condition>();
            foreach (Condition c in Conditions)
            {
                bool etat = c.Test(sl[c.Name]);
                if (etat && !ConditionsAVrai.Contains(c))
                {
                    ConditionsAVrai.Add(c);
                    passeAVrai.Add(c);
                }
                else if (!etat && ConditionsAVrai.Contains(c))
                {
                    ConditionsAVrai.Remove(c);
                    passeAFaux.Add(c);
                }
            }

            if ((passeAVrai.Count > 0 || passeAFaux.Count > 0) && ChangeValeurCondition != null)
                ChangeValeurCondition(passeAVrai, passeAFaux);
            if (AfterUpdateFromDC != null)
                AfterUpdateFromDC(this, EventArgs.Empty);
        }
    }
}
