// Stand-in for the screen plug-ins that IhmpScreen.xml names: sample pages.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Milavik.Collecteur;
using Milavik.Ihmp;

namespace SampleScreens
{
    /// <summary>A page that shows its code and the context it last received.</summary>
    public class EcranPage : UserControl, IIhmpScreen
    {
        protected readonly Label _Label = new Label();
        protected string _Titre;
        IhmpScreenClass.CodeEcran _Code;

        public EcranPage()
        {
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            _Label.Dock = DockStyle.Fill;
            _Label.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(_Label);
        }

        public void Init(WrapperDC wrapperDc, Diagnostic diagParent, ActionManager actionManager, XmlNode xmlNode, StringWriter writeLoad)
        {
            _Code.ReadValue(xmlNode, writeLoad);
            _Titre = "Ecran " + _Code;
            _Label.Text = _Titre;
        }

        public string GetCodeEcran()
        {
            return _Code.ToString();
        }

        public void UpdateContext(params Object[] param)
        {
            _Label.Text = _Titre + "\nContexte : " + string.Join(", ", param);
        }
    }

    /// <summary>A web page: shows the URL it is sent.</summary>
    public class EcranWeb : EcranPage, IWebIhmpScreen
    {
        public void Navigate(string url)
        {
            _Titre = "Page web : " + url;
            _Label.Text = _Titre;
        }
    }
}
