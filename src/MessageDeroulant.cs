using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Shows the labels of Textes in its area, one at a time: when there are several, they scroll
    /// up through it in turn, each one pausing once it is fully shown.
    /// </summary>
    public class MessageDeroulant : UserControl
    {
        private const int _Pause = 100;
        private System.ComponentModel.IContainer components;
        private Timer TMR_Defilement;
        private int _TicksEnPause;

        public MessageDeroulant()
        {
            InitializeComponent();
            Textes = new List<Label>();
        }

        public List<Label> Textes { get; set; }

        /// <summary>
        /// Lays the labels of Textes one below the other, each as large as the area, the first
        /// one shown, over the controls beside it.
        /// </summary>
        public void Redraw()
        {
            BringToFront();
            Controls.Clear();
            for (int i = 0; i < Textes.Count; i++)
            {
                Label l = Textes[i];
                l.AutoSize = false;
                l.TextAlign = ContentAlignment.MiddleLeft;
                l.Bounds = new Rectangle(0, i * Height, Width, Height);
                Controls.Add(l);
            }
            _TicksEnPause = _Pause;
            TMR_Defilement.Enabled = (Textes.Count > 1);
        }

        private void TMR_Defilement_Tick(object sender, EventArgs e)
        {
            if (_TicksEnPause > 0)
            {
                _TicksEnPause--;
                return;
            }
            foreach (Label l in Textes)
            {
                l.Top--;
                // A label that has left the area goes back behind the last one.
                if (l.Bottom <= 0)
                    l.Top += Textes.Count * Height;
                if (l.Top == 0)
                    _TicksEnPause = _Pause;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TMR_Defilement = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // TMR_Defilement
            // 
            this.TMR_Defilement.Interval = 30;
            this.TMR_Defilement.Tick += new System.EventHandler(this.TMR_Defilement_Tick);
            // 
            // MessageDeroulant
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "MessageDeroulant";
            this.ResumeLayout(false);
        }
    }
}
