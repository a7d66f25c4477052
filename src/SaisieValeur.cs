using System.Windows.Forms;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Fenêtre de saisie d'une nouvelle valeur
    /// </summary>
    public partial class SaisieValeur : Form
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public SaisieValeur()
        {
            // The dialog returns DialogResult.OK through its Valider button, which is also the
            // accept button.
            InitializeComponent();
        }
    }
}
