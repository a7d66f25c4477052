/*
 * Lists the exchanged variables reported by the static ClientDC.VariablesEchangées event, grouped
 * by operation, and lets the user force a value by double-clicking a row. Init subscribes to the
 * event and creates the ClientDC used for writing, and Delete unsubscribes. Each event is
 * marshalled to the UI thread, where Maj merges the event's SortedList into the list view. Known
 * rows are updated, new keys containing "<<" are added, and rows missing from an event are dropped
 * once their last update is more than 20 seconds old.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Milavik.Collecteur;
using System.Collections;

namespace Milavik.Ihmp
{
	public partial class VariablesEchangéesCtrl : UserControl
	{
		// Construction
		public VariablesEchangéesCtrl()
		{
			InitializeComponent();
		}

		private Milavik.Collecteur.WrapperDC m_WrapperDC;
		private Milavik.Collecteur.ClientDC m_ClientDC;

		// Méthodes
		internal void Init(WrapperDC wrapperDC, Diagnostic superDiag)
		{
			m_WrapperDC = wrapperDC;
			ClientDC.VariablesEchangées += new System.EventHandler(ClientDC_VariablesEchangées);
			m_ClientDC = new ClientDC(superDiag, m_WrapperDC, "IHMP Test");
		}
		public void Delete()
		{
			lock(this)
			{
				m_WrapperDC = null;
				ClientDC.VariablesEchangées -= new System.EventHandler(ClientDC_VariablesEchangées);
			}
		}

		// Gestion des évènements
		void ClientDC_VariablesEchangées(object sender, EventArgs e)
		{
			try
			{
				// Invoke waits for Maj on the UI thread, and any exception it throws, such as
				// event args that are not ClientDCEventHandlerArg, is swallowed here.
				if(this.InvokeRequired == true)
					this.Invoke(new EventHandler(Maj), sender, e);
				else
					Maj(sender, e);
			}
			catch { }
		}
		void Maj(object sender, EventArgs e)
		{
			lock(this)
			{
				// Lecture du sniffer
				ClientDCEventHandlerArg args = e as ClientDCEventHandlerArg;

				// These are the rows absent from this event, collected in ascending order and
				// reversed later so that RemoveAt does not shift the indexes still to come.
				List<int> iIndex = new List<int>();

				// MAJ des valeurs en cours
				for(int j=0 ; j<LVW_Liste.Items.Count ; j++)
				{
					// Each row's Tag holds the full key, including the "<<" part.
					int iVarIndex = args.Variables.IndexOfKey(LVW_Liste.Items[j].Tag);
					if(iVarIndex == -1)
						iIndex.Add(j); 
					else
					{
						object obj = args.Variables.GetByIndex(iVarIndex);
						if(obj as Evolution != null) obj = ((Evolution)obj).value;
						string Value = (obj == null) ? "null" : obj.ToString();

						ListViewItem li = LVW_Liste.Items[j];
						if(li.SubItems[1].Text != Value)
							li.SubItems[1].Text = Value;
						// The date is refreshed even when the value is unchanged, because it is
						// the last-seen time used for the 20-second expiry.
						li.SubItems[2].Text = DateTime.Now.ToString();
						// The matched entry is removed from the event's own list, so the next loop
						// sees only keys that have no row yet.
						args.Variables.RemoveAt(iVarIndex);
					}
				}

				// Ajout des valeurs non recensées
				foreach(string Tag in args.Variables.Keys)
				{
					// Keys without "<<" never get a row. For a key "A<<B" the row shows "A".
					if(Tag.IndexOf("<<") == -1) continue;
					object obj = args.Variables[Tag];
					if(obj as Evolution != null) obj = ((Evolution)obj).value;
					string Value = (obj == null) ? "null" : obj.ToString();

					ListViewItem li = new ListViewItem();
					li.Text = Tag.Substring(0, Tag.IndexOf("<<"));
					li.SubItems.Add(Value);
					li.SubItems.Add(DateTime.Now.ToString());
					li.Tag = Tag;
					LVW_Liste.Items.Add(li);

					// Grouper les variables par groupe d'Operation

					foreach(ListViewGroup lg in LVW_Liste.Groups)
					{
						// Rows are grouped by the event's Opération. The first group whose header
						// matches is reused, and otherwise a new group is created.
						if (lg.Header == args.Opération)
						{
							li.Group = lg;
							break;
						}
					}

					if (li.Group == null)
					{
						ListViewGroup lgNew = new ListViewGroup(args.Opération, HorizontalAlignment.Left);
						LVW_Liste.Groups.Add(lgNew);
						li.Group = lgNew;
					}
				}

				// Supprimer les données obselletes
				iIndex.Reverse();
				// The saved date is parsed back in the current culture. A missing row is removed
				// only when that date is more than 20 seconds old.
				foreach(int i in iIndex)
					if(DateTime.Now - DateTime.Parse(LVW_Liste.Items[i].SubItems[2].Text) > new TimeSpan(0,0,20))
						LVW_Liste.Items.RemoveAt(i);
			}
		}

		private void LVW_Liste_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (LVW_Liste.SelectedItems.Count == 0)
				return;

			ListViewItem li = LVW_Liste.SelectedItems[0];
			var saisieForm = new SaisieValeur();
			saisieForm.LBL_Variable.Text = li.SubItems[0].Text;
			saisieForm.TBX_Valeur.Text = li.SubItems[1].Text;

			if (saisieForm.ShowDialog() == DialogResult.OK)
			{
				SortedList dico = new SortedList();
				object valeur;
				int entier;
				// Only the exact lowercase "true" or "false" counts as boolean. Any other text
				// must parse as Int32 or nothing is written, but the written value is the raw
				// text.
				if ((saisieForm.TBX_Valeur.Text == "true") || (saisieForm.TBX_Valeur.Text == "false"))
					valeur = Boolean.Parse(saisieForm.TBX_Valeur.Text);
				else if (Int32.TryParse(saisieForm.TBX_Valeur.Text, out entier))
					valeur = entier;
				else
					return;
				// The value is written through the ClientDC created in Init, keyed by the row's
				// full tag.
				dico.Add(li.Tag, saisieForm.TBX_Valeur.Text);
				m_ClientDC.Variables_WriteValue("Forçage valeur", dico);
			}
		}
	}
}
