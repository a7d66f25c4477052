/*
 * Keeps a list of communication error lines. It keeps at most MAX_ITEMS entries, dropping the
 * oldest first, and hides rather than closes so its owner can reuse it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Milavik.Ihmp.Data;

namespace Milavik.Ihmp
{
    public partial class ErrorComForm : Form
    {
        protected int MAX_ITEMS = 200;

        public ErrorComForm()
        {
            InitializeComponent();
            LV_Errors.Columns.Add(new ColumnHeader());
        }

        public void AddError(string value)
        {
            ListViewItem item = new ListViewItem(value);
            item.ForeColor = Color.Black;
            LV_Errors.Items.Add(item);
            // A width of -1 sizes the single column to its longest item.
            LV_Errors.Columns[0].Width = -1;

            if (LV_Errors.Items.Count > MAX_ITEMS)
            {
                LV_Errors.Items.RemoveAt(0);
            }
        }

        public int GetNbErrors()
        {
            return LV_Errors.Items.Count;
        }

        private void BTN_Erase_Click(object sender, EventArgs e)
        {
            LV_Errors.Items.Clear();
        }

        private void BTN_Close_Click(object sender, EventArgs e)
        {
            // Hiding keeps the form and its list alive for later Show calls.
            this.Hide();
        }
    }
}
