/*
 * Shows the conditions of guard groups in a grouped list view and keeps it current from the static
 * GroupGuard.AfterUpdateFromDC event. Init subscribes and Delete unsubscribes. Each event is
 * passed to the UI thread and handled by Maj, which updates rows it still finds, adds rows for new
 * named conditions and drops rows that have gone unmatched for over 20 seconds. Maj and Delete
 * lock the control instance, so an update and the unsubscribe do not interleave. Double-clicking a
 * row asks its condition to write the opposite of the state shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Milavik.Collecteur;
using Milavik.Ihmp.Data;

namespace Milavik.Ihmp
{
    public partial class ConditionsTestéesCtrl : UserControl
    {
        #region struct


        /// <summary>
        /// Not used by this control.
        /// </summary>
        private struct InfoCondition
        {
            public Condition m_Condition;
            public DateTime m_Date;
            public Boolean m_etat;
            public InfoCondition(Condition _Condition, DateTime _Date, Boolean _etat)
            {
                m_Condition = _Condition;
                m_Date = _Date ;
                m_etat = _etat ;
            }
        } ;
        #endregion struct

        public ConditionsTestéesCtrl()
        {
            InitializeComponent();
        }
        internal void Init(WrapperDC wrapperDC, Diagnostic superDiag)
        {
            // The event is static, so it keeps this control referenced until Delete removes the
            // handler.
            GroupGuard.AfterUpdateFromDC += GroupGuard_AfterUpdateFromDC;
        }

        private void GroupGuard_AfterUpdateFromDC(object sender, EventArgs e)
        {
            // The event can arrive on a non-UI thread; Invoke runs Maj synchronously on the thread
            // that owns the list view.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(Maj), sender, e);
            }
            else
                Maj(sender, e);
        }

        private void Maj(Object sender, EventArgs e)
        {
            lock (this)
            {
                GroupGuard gg = sender as GroupGuard;
                // Working copy of the group's conditions: each one matched to an existing row is
                // removed from it, so whatever remains after the loop needs a new row.
                List<Condition> l = new List<Condition>(gg.Conditions);
                List<int> _ItemToCancel = new List<int>(); // ajouté pour ne pas modifier pendant l'IEnu

                for (int i = 0; i < LVW_ListeConditions.Items.Count; i++)
                {
                    int index = l.IndexOf((Condition)LVW_ListeConditions.Items[i].Tag);

                    // Unmatched rows are only queued here and removed after the loop, so indices
                    // stay valid while iterating.
                    if (index == -1)
                        _ItemToCancel.Add(i);
                    else
                    {
                        Condition c = l[index];
                        string etat = (gg.ConditionsAVrai.Contains(c)) ? "V" : "F";

                        ListViewItem lvi = LVW_ListeConditions.Items[i];

                        if (lvi.SubItems[CHR_ValeurCondition.Index].Text != etat)
                            lvi.SubItems[CHR_ValeurCondition.Index].Text = etat;
                        // Each match refreshes the date, which the removal step below reads back
                        // as the time the row was last seen.
                        lvi.SubItems[CHR_Date.Index].Text = DateTime.Now.ToString();
                        l.RemoveAt(index);
                    }
                }

                foreach (Condition c in l)
                {
                    string nom = c.Name;
                    if (nom.IndexOf("<<") == -1) continue; // on ne prene eplus les conditions dont le nom est inconnu dans la Mnemo
                    string etat = (gg.ConditionsAVrai.Contains(c)) ? "V" : "F";

                    ListViewItem lvi = new ListViewItem();
                    // Only the part before the first "<<" is shown, so "P1<<abc" is displayed as
                    // "P1".
                    lvi.Text = nom.Substring(0, nom.IndexOf("<<"));

                    lvi.SubItems.Add((c is Data.Message) ? ((Data.Message)c).Text : "");
                    // The operator comes first, then " Valeur=" unless the operator is SUP or INF,
                    // then " Numbit=" unless NumBit is -1.
                    lvi.SubItems.Add(string.Format("{0}{1}{2}",
                        c.Operator,
                        (c.Operator == Condition.TypeOperator.SUP || c.Operator == Condition.TypeOperator.INF) ? "" :  " Valeur=" + c.Value,
                    (c.NumBit == -1) ? "" : " Numbit=" + c.NumBit));

                    lvi.SubItems.Add(etat);
                    lvi.SubItems.Add(DateTime.Now.ToString());
                    lvi.Tag = c;

                    LVW_ListeConditions.Items.Add(lvi);

                    // Rows are grouped by the sending group's name, and a group is created the
                    // first time a name is seen.
                    foreach (ListViewGroup lvg in LVW_ListeConditions.Groups)
                    {
                        if (lvg.Header == gg.GroupName)
                        {
                            lvi.Group = lvg;
                            break;
                        }
                    }

                    if (lvi.Group == null)
                    {
                        ListViewGroup lvg = new ListViewGroup(gg.GroupName, HorizontalAlignment.Left);
                        LVW_ListeConditions.Groups.Add(lvg);
                        lvi.Group = lvg;
                    }
                }
                _ItemToCancel.Reverse(); // on les fait en partant du bas, sinon l'index n'est plus correct ...
                // A queued row is removed only if its stored date is over 20 seconds old, so a row
                // missing from one update stays until it has gone that long without being
                // refreshed.
                foreach (int itemtodelete in _ItemToCancel)
                    if (DateTime.Now - DateTime.Parse(LVW_ListeConditions.Items[itemtodelete].SubItems[CHR_Date.Index].Text) > new TimeSpan(0, 0, 20))
                        LVW_ListeConditions.Items.RemoveAt(itemtodelete);
            }
        }

        private void LVW_Liste_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (LVW_ListeConditions.SelectedItems.Count == 0)
                return;
            ListViewItem lvi = LVW_ListeConditions.SelectedItems[0];
            Condition c = lvi.Tag as Condition;
            // The state is read from the displayed "V"/"F" text, so the value written is the
            // inverse of what the user sees.
            bool previousValue = (lvi.SubItems[CHR_ValeurCondition.Index].Text == "V");

            c.WriteCondition("jhj", !previousValue);
        }

        internal void Delete()
        {
            lock (this)
            {
                GroupGuard.AfterUpdateFromDC -= GroupGuard_AfterUpdateFromDC;
            }
        }

    }
}
