// Stand-in for the screen plug-ins that IhmpScreen.xml names: a sample container screen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Milavik.Collecteur;
using Milavik.Ihmp;

namespace SampleScreens
{
    /// <summary>
    /// A row of IhmpButtons, read from the Bouton children of its node (Texte, Type, Commande and
    /// an optional Contexte), below the placement area of its pages, where the main window's
    /// strips don't cover it in either layout. The first button is the default one, whose page
    /// shows on the first UpdateContext.
    /// </summary>
    public class EcranConteneur : UserControl, IContainerIhmpScreen
    {
        readonly ActionManager _ActionManager = new ActionManager();
        readonly Panel _Emplacement = new Panel();
        IhmpScreenClass.CodeEcran _Code;
        IhmpButton _DefaultButton;
        bool _Affiché;

        public EcranConteneur()
        {
            AutoScaleMode = AutoScaleMode.None;
        }

        public void Init(WrapperDC wrapperDc, Diagnostic diagParent, ActionManager actionManager, XmlNode xmlNode, StringWriter writeLoad)
        {
            // The screen takes the place of the control it lies over, in the z-order too.
            foreach (Control control in Parent.Controls)
                if (control != this && control.Bounds == Bounds)
                {
                    Parent.Controls.SetChildIndex(this, Parent.Controls.GetChildIndex(control));
                    break;
                }
            _Code.ReadValue(xmlNode, writeLoad);
            int x = 0;
            foreach (XmlElement xeBouton in xmlNode.SelectNodes("Bouton"))
            {
                IhmpButton.TypeButton type = (IhmpButton.TypeButton)Enum.Parse(typeof(IhmpButton.TypeButton), xeBouton.GetAttribute("Type"));
                IhmpButton bouton = new IhmpButton(xeBouton.GetAttribute("Texte"), type, xeBouton.GetAttribute("Commande"));
                if (xeBouton.HasAttribute("Contexte"))
                    bouton.Context = new Object[] { xeBouton.GetAttribute("Contexte") };
                bouton.Bounds = new Rectangle(x, Height - 32, 96, 32);
                bouton.Click += Bouton_Click;
                Controls.Add(bouton);
                x += 98;
                if (_DefaultButton == null)
                    _DefaultButton = bouton;
            }
            _Emplacement.Bounds = new Rectangle(0, 0, Width, Height - 36);
            _Emplacement.BackColor = SystemColors.ControlDark;
            Controls.Add(_Emplacement);
        }

        void Bouton_Click(object sender, EventArgs e)
        {
            _ActionManager.Action((IhmpButton)sender);
        }

        public Control GetEmplacement()
        {
            return _Emplacement;
        }

        public IhmpButton DefaultButton()
        {
            return _DefaultButton;
        }

        public void SetChildScreenList(List<IIhmpScreen> list)
        {
            _ActionManager.Init(this, list);
        }

        public ActionManager GetActionManager()
        {
            return _ActionManager;
        }

        public string GetCodeEcran()
        {
            return _Code.ToString();
        }

        public void UpdateContext(params Object[] param)
        {
            if (_Affiché)
                return;
            _Affiché = true;
            _ActionManager.Action(DefaultButton());
        }
    }
}
