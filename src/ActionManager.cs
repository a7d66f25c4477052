/*
 * Drives navigation among the screens of a WinForms container. It maps screen codes to controls,
 * keeps one screen visible at a time, and runs each button as a local screen switch, an external
 * window, a program launch or a web page. Managers in nested containers share one history stack,
 * which is owned by the root manager that Init finds. Action records a press in that stack and
 * then calls Action2, which does the work; Back pops the stack and replays an earlier press
 * through Action2. An Init overload must run before Action, because Init sets the parent, the root
 * and the page map.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Milavik.Ihmp.Data;

namespace Milavik.Ihmp
{
    public class ActionManager
    {
        /// <summary>
        /// Container screen driven by this manager; Init sets it, and Action2 starts from it to
        /// find an enclosing manager.
        /// </summary>
        IContainerIhmpScreen _Parent;
        /// <summary>
        /// Screens keyed by their screen code; only the list overload of Init fills it.
        /// </summary>
        SortedList<String, IIhmpScreen> _MapPages = new SortedList<string, IIhmpScreen>();
        /// <summary>
        /// Screen now shown, null until the first ActivateScreen; Back reads this field on other
        /// managers too.
        /// </summary>
        IIhmpScreen _Current = null;
        /// <summary>
        /// Set only on a root manager; other managers reach the shared stack through ActionHisto.
        /// </summary>
        ActionHistorique _ActionHisto;
        /// <summary>
        /// Target of Web buttons; it comes from the web-screen Init overload or from the first
        /// IWebIhmpScreen in the page list.
        /// </summary>
        IWebIhmpScreen _WebScreen = null;

        /// <summary>
        /// Equals this when no enclosing container has a manager.
        /// </summary>
        ActionManager _ActionManagerRoot;

        public ActionHistorique ActionHisto
        {
            get
            {
                // Always reads the root's stack, so every manager in a tree records into the same
                // history.
                return _ActionManagerRoot._ActionHisto;
            }
        }//get

        /// <summary>
        /// Stack of recorded presses shared by a manager tree. Change fires after a push, after a
        /// Back that got past its guard, and after every Clear.
        /// </summary>
        public class ActionHistorique
        {
            private Stack<InfoAction> _Histo = new Stack<InfoAction>();

            public delegate void ChangeHandler();
            public event ChangeHandler Change;

            public void Go(InfoAction ia)
            {
                // A press of the same button as the top entry is not pushed again; for example,
                // presses A, A, B leave the stack as A, B.
                if (_Histo.Count == 0 || _Histo.Peek()._Button != ia._Button)
                {
                    _Histo.Push(ia);
                    if (Change != null)
                        Change();
                }//if
            }//Go

            public void Back()
            {
                // The bottom entry is never popped, so with one entry or none, Back does nothing.
                if (_Histo == null || _Histo.Count <= 1) return;

                Control oldCtrl = null;
                // Pops the entry being left; its manager's current screen shows which container
                // was visible.
                ActionManager former = _Histo.Pop()._ActionManager;
                if (former._Current != null)
                {
                    // The container that was showing is the current screen when that screen is a
                    // container, otherwise the current screen's parent when that parent is a
                    // container.
                    if (former._Current is IContainerIhmpScreen)
                        oldCtrl = (former._Current as Control);
                    else
                    {
                        if ((former._Current as Control).Parent != null && (former._Current as Control).Parent as IContainerIhmpScreen != null)
                            oldCtrl = (former._Current as Control).Parent;
                    }
                }
                
                InfoAction infoAct = _Histo.Peek();

                // When the entry now on top was a container screen, Back skips it as well, but
                // only while more than one entry remains.
                if (infoAct._Screen is IContainerIhmpScreen && _Histo.Count > 1)
                {
                    _Histo.Pop();
                    infoAct = _Histo.Peek();
                }

                // Calls Action2 rather than Action so that replaying the press pushes nothing new.
                infoAct._ActionManager.Action2(infoAct._Button, infoAct._Params.ToArray());

                Control ctrl = null;
                if (infoAct._ActionManager._Current is IContainerIhmpScreen)
                    ctrl = (infoAct._Screen as Control);
                else
                {
                    if ((infoAct._ActionManager._Current as Control).Parent != null && (infoAct._ActionManager._Current as Control).Parent as IContainerIhmpScreen != null)
                        ctrl = (infoAct._ActionManager._Current as Control).Parent;
                }

                // When the container changes, the leaving screen is hidden and the target
                // manager's screen is raised, because Action2 only switches screens inside a
                // single manager.
                if (oldCtrl != ctrl)
                {
                    if (former._Current != null)
                    {
                        (former._Current as Control).Visible = false;
                        (infoAct._ActionManager._Current as Control).Visible = true;
                        (infoAct._ActionManager._Current as Control).BringToFront();
                    }
                }//if

                if (Change != null) Change();
            }//Back

            public void Clear()
            {
                // Clear keeps the bottom entry, as Back does.
                while (_Histo.Count > 1)
                {
                    _Histo.Pop();
                }//while
                if (Change != null) Change();
            }//Clear

            public int Count
            {
                get
                {
                    return _Histo.Count;
                }//get
            }//Count
        }

        /// <summary>
        /// One recorded press: the button, its parameters, the manager that ran it, and the screen
        /// shown after it ran.
        /// </summary>
        public class InfoAction
        {
            public IhmpButton _Button;
            public System.Collections.ArrayList _Params;
            public ActionManager _ActionManager;
            public IIhmpScreen _Screen;

            public InfoAction(IhmpButton b, System.Collections.ArrayList p, ActionManager am)
            {
                _Button = b;
                _Params = p;
                _ActionManager = am;

                _Screen = null;
            }//New

        }

        public ActionManager()
        {
        }

        /// <summary>
        /// Finds the root manager by walking up through the enclosing container screens, past those
        /// that have no manager. A history is created only when no enclosing manager exists.
        /// </summary>
        private void Init(IContainerIhmpScreen parent)
        {
            _Parent = parent;

            // Defaults to this until a manager is found further out.
            _ActionManagerRoot = this;
            // Climbs through every enclosing container. The outermost one with a manager holds the
            // root, whether or not that manager has been initialised yet.
            Control container = _Parent as Control;
            while (container != null && container.Parent as IContainerIhmpScreen != null)
            {
                container = container.Parent;
                if ((container as IContainerIhmpScreen).GetActionManager() != null)
                    _ActionManagerRoot = (container as IContainerIhmpScreen).GetActionManager();
            }

            // Only a manager without an enclosing manager creates the history.
            if (_ActionManagerRoot == this)
                _ActionHisto = new ActionHistorique();
        }//Init

        public void Init(IContainerIhmpScreen parent, IWebIhmpScreen webScreen)
        {
            Init(parent);
            // The web screen stays hidden until a Web button activates it.
            _WebScreen = webScreen;
            (_WebScreen as Control).Visible = false;
        }//Init

        public void Init(IContainerIhmpScreen parent, List<IIhmpScreen> listpages)
        {
            Init(parent);

            foreach (IIhmpScreen page in listpages)
            {
                if (page is IWebIhmpScreen && _WebScreen == null)
                    _WebScreen = page as IWebIhmpScreen;

                string ecranCode = page.GetCodeEcran();
                if (!String.IsNullOrEmpty(ecranCode))
                {
                    // A code already mapped to this same page is skipped, and the page is not
                    // hidden. If the code is mapped to a different page, Add throws: a message is
                    // shown and the exception is rethrown, so the rest of the list goes
                    // unprocessed.
                    if (!_MapPages.ContainsKey(ecranCode) || _MapPages[ecranCode] != page)
                    {
                        try
                        {
                            _MapPages.Add(ecranCode, page);
                        }//try
                        catch (Exception ex)
                        {
                            MessageBox.Show(String.Format("Le code écran '{0}' n'est pas unique !", ecranCode));
                            throw ex;
                        }//catch
                    }
                    else
                        continue;
                }//if
                (page as Control).Visible = false;

            }//foreach
        }//Init

        public void Action(IhmpButton b, params Object[] param)
        {
            // A null button records nothing and does nothing.
            if (b == null) return;

            // The entry is pushed before Action2 runs; its _Screen is filled in afterwards with
            // the screen that is then current.
            InfoAction ia = new InfoAction(b, new System.Collections.ArrayList(param), this);
            if (ActionHisto != null)
                ActionHisto.Go(ia);

            Action2(b, param);
            if (ia != null && ia._Button != null)
                ia._Screen = _Current;
        }//Action

        public void Action2(IhmpButton b, params Object[] param)
        {
            switch (b.Type)
            {
                case IhmpButton.TypeButton.Link:
                case IhmpButton.TypeButton.Ecran:
                    // Link and Ecran look up the command as a local screen code first.
                    if (_MapPages.ContainsKey(b.Command))
                    {
                        ActivateScreen(_MapPages[b.Command]);
                    }
                    else
                    {
                        StringWriter strWr = new StringWriter();

                        // A command whose first character is a digit or '-' is not looked up as an
                        // external screen. It does nothing here apart from the context update
                        // below.
                        if (!char.IsNumber(b.Command[0]) && b.Command[0] != '-')
                            ActivateExternScreen(b.Command, strWr);

                        // Text written to strWr while reading the external entry sends the command
                        // up to the nearest enclosing container that has a manager, and the
                        // history is then cleared. With no such container, the text is shown in an
                        // error message. Both paths return without updating the context.
                        if (!String.IsNullOrEmpty(strWr.ToString()))
                        {
                            IContainerIhmpScreen containerScreen = (_Parent as Control).Parent as IContainerIhmpScreen;
                            while (containerScreen != null && containerScreen.GetActionManager() == null)
                            {
                                containerScreen = (containerScreen as Control).Parent as IContainerIhmpScreen;
                            }//while

                            if (containerScreen == null)
                            {
                                String message = string.Format(Properties.Resources.IDS_ERROR_LOAD_SCREEN, strWr.ToString());
                                MessageBox.Show(message);
                            }
                            else
                            {
                                containerScreen.GetActionManager().Action2(b, param);
                                if (ActionHisto != null)
                                    ActionHisto.Clear();
                            }//else
                            return;
                        }//if
                    }//else
                    break;
                case IhmpButton.TypeButton.Exe:
                    try
                    {
                        // Starts the command as a process; any failure is swallowed.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(b.Command));
                    }//try
                    catch (Exception)
                    {
                        //L'application que l'on souhaite lancer n'a pas été trouvée
                    }//catch
                    break;
                case IhmpButton.TypeButton.Web:
                    // Shows the web screen first, then points it at the command.
                    ActivateScreen(_WebScreen);
                    _WebScreen.Navigate(b.Command);
                    break;
            }//switch

            // Runs after every case that did not return, including Exe. The current screen gets
            // the button's Context followed by the parameters; for example, Context {x} and params
            // {1, 2} give {x, 1, 2}.
            if (_Current != null)
            {
                List<Object> lctxt = new List<Object>();
                if (b.Context != null)
                    lctxt.AddRange((Object[])b.Context);
                lctxt.AddRange(param);

                _Current.UpdateContext(lctxt.ToArray());
            }//if
        }//Action2

        private void ActivateScreen(IIhmpScreen s)
        {
            // Shows the current screen and its parent again before the comparison, so that
            // activating the same screen also restores a container hidden by Back.
            if (_Current != null)
            {
                (_Current as Control).Parent.Visible = true;
                (_Current as Control).Visible = true;
            }//if

            if (s == _Current) return;

            if (_Current != null)
                (_Current as Control).Visible = false;

            // Hides the old screen, then shows the new one and brings it to the front.
            _Current = s;
            (_Current as Control).Visible = true;
            (_Current as Control).BringToFront();
        }//ActivateScreen

        /// <summary>
        /// Permet de démarer une applciation avec une écran différent
        /// </summary>
        /// <param name="appName"></param>
        /// <remarks></remarks>
        private void ActivateExternScreen(string appName, StringWriter strWr)
        {
            // Reads the module name, the class name and the CmdShow attribute of the appName entry
            // from IhmpScreen.xml. Messages from these reads go into strWr, which Action2 checks
            // afterwards.
            string titre = Milavik.Collecteur.XmlDataTools.ReadNodeTextValue(Collecteur.XmlDataTools.ContexteIhmpWin.SpecificDataPah + "IhmpScreen.xml", "//ExternScreen/" + appName + "/ModuleName", strWr, Collecteur.XmlDataTools.ContexteIhmpWin);
            string nomClasse = Milavik.Collecteur.XmlDataTools.ReadNodeTextValue(Collecteur.XmlDataTools.ContexteIhmpWin.SpecificDataPah + "IhmpScreen.xml", "//ExternScreen/" + appName + "/ClassName", strWr, Collecteur.XmlDataTools.ContexteIhmpWin);
            int cmdShow = Milavik.Collecteur.XmlDataTools.ReadAttributeValue<int>(Collecteur.XmlDataTools.ContexteIhmpWin.SpecificDataPah + "IhmpScreen.xml", "//ExternScreen/" + appName, "CmdShow", strWr);

            // Either name being non-empty is enough to raise that window. After that, the root
            // container's default button runs, which records it in the history.
            if (!(string.IsNullOrEmpty(titre) && string.IsNullOrEmpty(nomClasse)))
            {
                Win32Application.Win32.BringToTheTop(titre, nomClasse, cmdShow);
                // Retour à la page principale
                if (_ActionManagerRoot._Parent != null)
                    _ActionManagerRoot._Parent.GetActionManager().Action(_ActionManagerRoot._Parent.DefaultButton());
            }
        }

    }//class
}//namespace
