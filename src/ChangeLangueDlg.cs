/*
 * Fills a language list from the Langue elements of Langues.xml in the pupitre's specific data
 * folder. Each Culture attribute becomes a CultureInfo, shown by its NativeName, and the current
 * culture is preselected; the caller reads NewLanguage once the dialog closes.
 */
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Milavik.Collecteur;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Lists the languages of the pupitre's Langues.xml, the current one selected.
    /// </summary>
    public class ChangeLangueDlg : Form
    {
        private ListBox LST_Langues;
        private Button BTN_OK;
        private Button BTN_Cancel;

        public ChangeLangueDlg()
        {
            InitializeComponent();

            XmlDocument xmlDoc;
            // When the file fails to load, the list stays empty and NewLanguage is null; load
            // messages go to a StringWriter that is not kept.
            if (!XmlDataTools.LoadFile(XmlDataTools.ContexteIhmpWin.SpecificDataPah + "Langues.xml", out xmlDoc, new StringWriter()))
                return;
            foreach (XmlElement xeLangue in xmlDoc.SelectNodes("//Langue"))
            {
                CultureInfo culture = CultureInfo.GetCultureInfo(xeLangue.GetAttribute("Culture"));
                LST_Langues.Items.Add(culture);
                if (culture.Name == XmlDataTools.ContexteIhmpWin.CultureCourante)
                    LST_Langues.SelectedItem = culture;
            }
        }

        /// <summary>The language chosen.</summary>
        public CultureInfo NewLanguage
        {
            get { return LST_Langues.SelectedItem as CultureInfo; }
        }

        private void InitializeComponent()
        {
            this.LST_Langues = new System.Windows.Forms.ListBox();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LST_Langues
            // 
            this.LST_Langues.DisplayMember = "NativeName";
            this.LST_Langues.Location = new System.Drawing.Point(8, 8);
            this.LST_Langues.Name = "LST_Langues";
            this.LST_Langues.Size = new System.Drawing.Size(284, 150);
            // 
            // BTN_OK
            // 
            this.BTN_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BTN_OK.Location = new System.Drawing.Point(136, 166);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Size = new System.Drawing.Size(75, 26);
            this.BTN_OK.Text = "OK";
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTN_Cancel.Location = new System.Drawing.Point(217, 166);
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.Size = new System.Drawing.Size(75, 26);
            this.BTN_Cancel.Text = "Cancel";
            // 
            // ChangeLangueDlg
            // 
            this.AcceptButton = this.BTN_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.BTN_Cancel;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.LST_Langues);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.BTN_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeLangueDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change current language...";
            this.ResumeLayout(false);
        }
    }
}
