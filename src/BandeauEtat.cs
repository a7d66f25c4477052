/*
 * Shows ten flat buttons as indicator lights driven by conditions watched through a GroupGuard.
 * Init creates a ClientDC, hands it to the guard, reads Light definitions from IHMPHEAD.XML under
 * the specific data path and attaches each Light to the button at its index. On each tick of the
 * 800 ms timer the guard refreshes from the collector and raises ChangeValeurCondition, which
 * calls Update to light or blank the buttons whose Light changed state. The timer starts on a
 * visibility change only after Init has filled the button list.
 */
using Milavik.Collecteur;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using Res = Milavik.Ihmp.Properties.Resources;
using System.IO;
using Milavik.Ihmp.Data;

namespace Milavik.Ihmp
{
	internal partial class BandeauEtat : UserControl
	{
		public BandeauEtat()
		{
			InitializeComponent();
		}
		public void Init(WrapperDC wrapperDc, Diagnostic diagParent, StringWriter strWr)
		{
			m_ClientDC = new ClientDC(diagParent, wrapperDc, Res.IDS_BANDEAU_ETAT);

			_GG.InitClientDC(m_ClientDC);
			// lire le fichier par défaut IHMPHEAD.XML
			List<Light> _listLight = _GG.ReadControlApiObjects<Light>(XmlDataTools.ContexteIhmpWin.SpecificDataPah + "IHMPHEAD.XML", "//IhmpHeader/IhmpLight", strWr, XmlDataTools.ContexteIhmpWin);
			// Update receives the conditions that switched to true and to false since the last
			// refresh.
			_GG.ChangeValeurCondition +=Update;

			// inserer les boutons dans la liste pour les récupérer par index.
			_listBTNVoyant.Insert(0, BTN_Voyant1);
			_listBTNVoyant.Insert(1, BTN_Voyant2);
			_listBTNVoyant.Insert(2, BTN_Voyant3);
			_listBTNVoyant.Insert(3, BTN_Voyant4);
			_listBTNVoyant.Insert(4, BTN_Voyant5);
			_listBTNVoyant.Insert(5, BTN_Voyant6);
			_listBTNVoyant.Insert(6, BTN_Voyant7);
			_listBTNVoyant.Insert(7, BTN_Voyant8);
			_listBTNVoyant.Insert(8, BTN_Voyant9);
			_listBTNVoyant.Insert(9, BTN_Voyant10);

			// inserer leur Ligth dans leur propriétée tag.
			foreach (Light l in _listLight)
			{
				// Lights with an Index outside 0 to 9 are ignored, and when two lights share an
				// index the later one in the file wins.
				if (l.Index >= 0 && l.Index < 10)
					_listBTNVoyant[l.Index].Tag = l;
			}

			// Supprimer la bordure des boutons
			foreach (Button b in _listBTNVoyant)
			{
				// Every button starts blank and borderless, and buttons without a Light keep that
				// look because Update skips them.
				b.BackColor = System.Drawing.Color.Transparent;
				b.Text = "";
				// Supprimer la bordure des boutons
				b.FlatAppearance.BorderSize = 0;
			}
		}
		private void Update(List<Condition> passeAVrai, List<Condition> passeAFaux)
		{

			foreach (Button btn in _listBTNVoyant)
			{
				Light l = btn.Tag as Light;
				if (l == null)
					continue;

				// Going false is tested first, so a light found in both lists ends up blank.
				if (passeAFaux.Contains(l))
				{
					btn.BackColor = System.Drawing.Color.Transparent;
					btn.Text = "";
					btn.FlatAppearance.BorderSize = 0;
				}
				else if (passeAVrai.Contains(l))
				{
					btn.BackColor = l.Color;
					btn.Text = l.Text;
					btn.FlatAppearance.BorderSize = 1;
				}
			}
		}

		private void TMR_timer1_Tick_1(object sender, EventArgs e)
		{
			_GG.UpdateFromDC(Res.IDS_UPDATE);
		}

		private void BandeauEtat_VisibleChanged(object sender, EventArgs e)
		{
			// If the control is shown before Init runs, the list is empty and the timer stays
			// stopped until visibility changes again.
			if (this.Visible == true && TMR_timer1.Enabled == false && _listBTNVoyant.Count > 0)
				TMR_timer1.Start();
		}
	}
}
