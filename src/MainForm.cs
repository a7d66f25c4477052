/*
 * The main window of the console application. InitForm reads IhmpScreen.xml, Langues.xml and
 * collecteur.xml, sets the thread culture and adds two system-menu entries. It then connects to
 * the collector through TheWrapperDC and builds the screen tree with the recursive LoadEcran,
 * scaling it from a 792x444 reference layout. Errors pass through InitTextWriter into the static
 * init window _Init; when that window closes, _Init_FormClosed either rebuilds the form or quits.
 * Once running, TMR_Watch polls the collector, and a detected change shows RestartForm and
 * restarts the application two seconds later through the thread-pool timer _TMR.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Milavik.CommonDC;
using Milavik.Collecteur;
using System.Threading;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using Milavik.Ihmp.Data;
using Milavik.Ihmp.Properties;

namespace Milavik.Ihmp
{
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// System-menu command ids. WndProc compares them with the WParam of the system-command
        /// message.
        /// </summary>
        private const int _MiseAuPoint = 10;
        private const int _ChangementLangue = 11;

        /// <summary>
        /// Shared by every screen through the static field below. MISE_AU_POINT is entered from the
        /// system menu and left again by SetModeToNormal.
        /// </summary>
        public enum TypeModeExploitation { MISE_AU_POINT, NORMAL}
        /// <summary>
        /// True when the primary screen's width/height ratio is above 1.5. For example, 1920x1080
        /// gives 1.78 (true) and 1280x1024 gives 1.25 (false). The value is evaluated once, when
        /// the type is first used.
        /// </summary>
        public static bool s_16Neuvième = ((double)Screen.PrimaryScreen.Bounds.Width / Screen.PrimaryScreen.Bounds.Height) > 1.5;

        /// <summary>
        /// {0} is the console name and {1}.{2}.{3} are the assembly's major, minor and build
        /// numbers.
        /// </summary>
        private const string s_Titre="{0} - IHMP V{1}.{2}.{3}";
	private BandeauEtat CTL_BandeauEtat;
	private ComStatut CTL_MotDeVie;
	private PictureBox CTL_PictureBox;
	private Label LBL_Error;
	private BoutonHisto CTL_BoutonHisto;
	/// <summary>
	/// Started on entering MISE_AU_POINT. Its first tick, 1800000 ms (30 minutes) later, returns
	/// the form to NORMAL.
	/// </summary>
	private System.Windows.Forms.Timer TMR_MiseAuPoint;
	private System.Windows.Forms.Timer TMR_Clignotement;
   /// <summary>
   /// Ticks every 2000 ms once initialisation succeeds. It drives the change detection in
   /// TMR_Watch_Tick.
   /// </summary>
   private System.Windows.Forms.Timer TMR_Watch;

	/// <summary>
	/// Non-null only while initialisation is running or after it failed, so AreErrors and
	/// AddChargement test it.
	/// </summary>
	public static InitForm _Init;
	private static InitTextWriter _TextOut;
	private IContainerIhmpScreen _CtrlRoot;

        public static TypeModeExploitation ModeExploitation = TypeModeExploitation.NORMAL;

	private SystemMenu _SystemMenu;
	private string _NamePupitre;
        /// <summary>
        /// Generated in InitForm once the console is found in collecteur.xml. While it is still
        /// null, TMR_Watch_Tick does nothing and no StopWatch is sent on close.
        /// </summary>
        string m_strIdWatcher = null;
        string[] m_WatcherPathFilter;

        /// <summary>
        /// Filled only in test-size mode. Each entry is a string array: index 0 is passed as the
        /// server to the wrapper, and index 2 is read as its state when the form closes.
        /// </summary>
        ArrayList m_listServeursInit = null;
        /// <summary>
        /// Handler from the launcher, taken from args[0] of InitForm. It is cleared by WatchRestart
        /// so a restart does not notify the launcher.
        /// </summary>
        System.Windows.Forms.FormClosedEventHandler m_closeLancement;
        string m_tcpIpAdressCollecteur;
        TestIhmpDlg m_TestIhmpDlg;
        private RestartForm _RestartForm;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created with a callback only, so it stays idle until TMR_Watch_Tick calls Change(2000,
        /// Infinite). That call fires WatchRestart once, on a thread-pool thread.
        /// </summary>
        System.Threading.Timer _TMR;
        /// <summary>
        /// One Diagnostic instance shared with the status bar, the heartbeat control, every loaded
        /// screen and the test dialog.
        /// </summary>
        Diagnostic m_SuperDiag = new Diagnostic("", "");

        public MainForm()
        {
            _TMR = new System.Threading.Timer(WatchRestart);
        }

        /// <summary>
        /// Both heartbeat managers are initialised in InitForm and launched only on error-free
        /// initialisation. They are stopped before a restart, and on close.
        /// </summary>
        AbonnementCollecteur _MotDeViePupitreIhmp = new AbonnementCollecteur();
        MotDeVieManager _MotDeVieAutomate = new MotDeVieManager();

        /// <summary>
        /// Copied from InitForm so the static resolver can build the console's temp folder path.
        /// </summary>
        static string s_pupitreName;
        /// <summary>
        /// First looks for an already loaded assembly whose name equals the requested simple name
        /// after Path.GetFileNameWithoutExtension, ignoring case. Otherwise it looks in
        /// StartupPath\temp\&lt;console name&gt;\.
        /// </summary>
        static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string name = args.Name;
            string dllName = name.Split(',')[0];
            System.Reflection.Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

            string fileName = Path.GetFileNameWithoutExtension(dllName);
            foreach (System.Reflection.Assembly assembly in assemblies)
            {
                System.Reflection.AssemblyName assemblyName = assembly.GetName();
                if (string.Compare(assemblyName.Name, fileName, true) == 0)
                    return assembly;
            }

            dllName = Path.Combine(Path.Combine(Application.StartupPath, "temp\\" + s_pupitreName), args.Name.Split(',')[0]);
            // A name that is no file, dotted or not, becomes ".dll" if that file exists, otherwise
            // ".exe"; an assembly found under neither is left to the other resolvers.
            if (!File.Exists(dllName))
                if (File.Exists(dllName + ".dll"))
                    dllName += ".dll";
                else
                    dllName += ".exe";
            if (!File.Exists(dllName)) return null;
            return System.Reflection.Assembly.LoadFile(dllName);
        }

        /// <summary>
        /// Takes optional args: args[0] is the launcher's FormClosed handler and args[1] a bool
        /// enabling test-size mode. Every failure path finishes _Init and hooks _Init_FormClosed,
        /// so closing the init window decides between retry and exit.
        /// </summary>
        public void InitForm(string pupitreName, string xmlDataPath, string specificDataPath, string tcpIpAdress, params object[] args)
        {
            s_pupitreName = pupitreName;
            // Registered on each call, including every retry through _Init_FormClosed.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            m_tcpIpAdressCollecteur = tcpIpAdress;

            bool bTestSize = false;
            XmlDocument XmlDoc;
            
            if (args.Length > 0)
                m_closeLancement = args[0] as System.Windows.Forms.FormClosedEventHandler;
            if (args.Length > 1)
                bTestSize = (bool)(args[1]);
            _NamePupitre = pupitreName;


            XmlDataTools.ContexteIhmpWin = new Contexte(xmlDataPath, specificDataPath);

            //Ouverture de la fenetre d'init
            _Init = new InitForm();
            IhmpResize.ResizeForm(_Init, null);
            _TextOut = new InitTextWriter();

            // IhmpScreen.xml must have a root IhmpScreen node with at least one child. Only its
            // first child is loaded as the root screen.
            if (!XmlDataTools.LoadFile(Path.Combine(specificDataPath, "IhmpScreen.xml"), out XmlDoc, _TextOut))
            {
                _Init.Finish();
                _Init.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_Init_FormClosed);
                return;
            }
            XmlNode xn = XmlDoc.SelectSingleNode("//IhmpScreen");

            if ((xn == null) || (xn.ChildNodes.Count == 0))
            {
                _TextOut.Write(string.Format(Milavik.Ihmp.Properties.Resources.IDS_NODE_NOT_FOUND, "IhmpScreen", "IhmpScreen.xml"));
                _Init.Finish();
                _Init.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_Init_FormClosed);
                return;
            }

            // Null makes the form maximise later. In test-size mode, a TestSize node with integer
            // Width and Height attributes sets the rectangle the form is sized to instead.
            IhmpResize.s_rectThisScreenInital = null;
            if (bTestSize)
            {
                XmlNode xnSize = xn.SelectSingleNode("//TestSize");
                if (xnSize != null)
                    IhmpResize.s_rectThisScreenInital = new Rectangle(0, 0, int.Parse(xnSize.Attributes["Width"].Value), int.Parse(xnSize.Attributes["Height"].Value));
            }
            if (!XmlDataTools.LoadFile(specificDataPath + "Langues.xml", out XmlDoc, _TextOut))
            {
                _Init.Show();
                _Init.Finish();
                _Init.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_Init_FormClosed);
                return;
            }

            // When a Langue node has LangueParDefaut=1, its Culture attribute becomes the default
            // culture. The context's current culture is then applied to both cultures of this
            // thread, before InitializeComponent loads the localised resources.
            XmlNode xnLang = XmlDoc.SelectSingleNode("//Langue[@LangueParDefaut=1]");
            if (xnLang != null)
            {
                XmlDataTools.ContexteIhmpWin.CultureParDéfaut = XmlDataTools.ReadAttributeTextValue(xnLang, "Culture", _TextOut);
                CultureInfo nouvelleCulture = CultureInfo.GetCultureInfo(XmlDataTools.ContexteIhmpWin.CultureCourante);
                Thread.CurrentThread.CurrentCulture = nouvelleCulture;
                Thread.CurrentThread.CurrentUICulture = nouvelleCulture;
            }
            InitializeComponent();

            MinimizeBox = false;
            MaximizeBox = false;

            _SystemMenu = SystemMenu.FromForm(this);
            _SystemMenu.InsertMenu(0, _MiseAuPoint, Milavik.Ihmp.Properties.Resources.IDS_MENU_MISEAUPOINT);
            _SystemMenu.InsertMenu(1, _ChangementLangue, "Change current language...");
            _SystemMenu.InsertSeparator(2);

            InitInterface();
            SetAppTitle(null);

            // A new init window is created and shown here, and it collects the messages of the
            // remaining steps.
            _Init = new InitForm();
            IhmpResize.ResizeForm(_Init, null);
            _Init.Show();

            try
            {
                // The wrapper is created only once and survives retries. The collector start date
                // is stored in m_dateDémarrageCollecteur for comparison in TMR_Watch_Tick.
                if (TheWrapperDC == null)
                    TheWrapperDC = new IhmpWrapperDC(xmlDataPath, _TextOut, tcpIpAdress);
                TheWrapperDC.WatchCollecteur(ref m_dateDémarrageCollecteur);
            }
            catch (Exception excep) // en cas de problème d'initialisation
            {
                _TextOut.Write(excep.Message);
                _Init.Finish();
                _Init.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_Init_FormClosed);
                return;
            }

            IHMTools.Init(TheWrapperDC.GetInfo());

            //Lecture des 1rs fichiers de paramètres pour le choix du pupitre
            if (!XmlDataTools.LoadFile(xmlDataPath + "collecteur.xml", out XmlDoc, _TextOut))
            {
                _Init.Finish();
                _Init.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_Init_FormClosed);
                return;
            }
            // Assumes specificDataPath ends with a separator: "...\\P1\\" gives tmp "...\\P1" and
            // the console name "P1". That name must appear as the text of a Pupitres/Pupitre node
            // in collecteur.xml.
            string tmp = specificDataPath.Substring(0, specificDataPath.Length - 1);
            string _pupitreName = tmp.Substring(tmp.LastIndexOf('\\') + 1);
            XmlNode SelectedPupitre = XmlDoc.SelectSingleNode(string.Format("//Pupitres/Pupitre[text()='{0}']", _pupitreName));

            if (SelectedPupitre == null)    //on a pas trouvé le pupitre demandé
            {
                _TextOut.Write(string.Format(Milavik.Ihmp.Properties.Resources.IDS_NO_PUPITRE, _pupitreName));
                _Init.Finish();
                _Init.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_Init_FormClosed);
                return;
            }

            if (bTestSize)
            {
                // In test-size mode, each server is disconnected and simulated. The saved list
                // lets MainForm_FormClosed restore connections according to each server's recorded
                // state.
                TheWrapperDC.ListServeurs(out m_listServeursInit);
                //On déconnecte et on simule les automates
                //lors d'un test de taille de plateau
                if (m_listServeursInit != null)
                {
                    foreach (String[] array in m_listServeursInit)
                    {
                        TheWrapperDC.DeconnectServer(array[0]);
                        TheWrapperDC.SimuleServer(array[0]);
                    }
                }

                m_TestIhmpDlg = new TestIhmpDlg(TheWrapperDC, m_SuperDiag);
                m_TestIhmpDlg.Text += " [" + this.Text + "]";
            }

            m_strIdWatcher = Guid.NewGuid().ToString();
            // The watched path is the full path of the Assemblies\ihmp folder next to the XML data
            // folder, followed by "|*".
            m_WatcherPathFilter = new string[]{Path.GetFullPath(xmlDataPath + "..\\Assemblies\\ihmp") + @"|*"};

            //*******************************************************************
            //*************** Formatage de l'IHM pour écran 16/9 ****************
            //*******************************************************************
            if(s_16Neuvième) 
            {
                // re-Configuration de la fenêtre de l'IHM
                int distMax = 100;  //Taille max du bandeau alarme
                // The form becomes 120 px wider. The history button and the status bar are each
                // 100 px wide, stacked where the heartbeat control was, and that control moves 5
                // px to the right of the status bar.
                Bounds = new Rectangle(this.Location, new Size(Width + distMax + 20, Height));
                // re-Formatage du bandeau horaire
                CTL_BoutonHisto.Location = CTL_MotDeVie.Location;
                CTL_BoutonHisto.Width = distMax;

                // re-Formatage du bandeau aLarme
                CTL_BandeauEtat.Location = new System.Drawing.Point(0, CTL_BoutonHisto.Location.Y + CTL_BoutonHisto.Height + 5);
                CTL_BandeauEtat.Height = 182;
                CTL_BandeauEtat.Width = distMax;
                foreach (Control ctrl in CTL_BandeauEtat.flowLayoutPanel1.Controls)
                {
                    // Integer arithmetic: a 50 px item becomes 30 px, and a 12 px item becomes 7
                    // px.
                    ctrl.Height = ctrl.Height * 3 / 5 ;
                }
                // re-Formatage du plateau IHM
                CTL_PictureBox.Location = new System.Drawing.Point(5, 5);
                CTL_PictureBox.Width = ClientRectangle.Width - CTL_PictureBox.Location.X - 5;
                CTL_PictureBox.Height = ClientRectangle.Height - CTL_PictureBox.Location.Y - 5;

                // re-Formatage du bandeau COM
                CTL_MotDeVie.Location = new System.Drawing.Point(CTL_BandeauEtat.Bounds.Right + 5, CTL_MotDeVie.Location.Y);
                
            }

            CTL_BandeauEtat.Init(TheWrapperDC, m_SuperDiag, _TextOut);



            // First pass: only the root screen is created, in CTL_PictureBox's place, without
            // children, so the form can be sized before any child layout.
            _CtrlRoot = LoadEcran(xn.ChildNodes[0], CTL_PictureBox, TheWrapperDC, null, m_SuperDiag, false, false) as IContainerIhmpScreen;
            if (_CtrlRoot != null)
            {
                if (IhmpResize.s_rectThisScreenInital == null)
                    IhmpResize.MaximizeForm(this, _TextOut);
                else
                {
                    IhmpResize.ResizeForm(this, _TextOut);
                }
                Control emplacementCtrl = _CtrlRoot.GetEmplacement();
                // Forces the area to the 792:444 ratio (about 1.784) and centres it. For example,
                // a 1000x444 area gives 444*1.784 = 792 < 1000, so dw = 208, X moves by 104 and
                // the width becomes 792.
                decimal wh = 792m / 444m;
                if (emplacementCtrl.Height * wh < emplacementCtrl.Width)
                {
                    int dw = (int)(emplacementCtrl.Width - emplacementCtrl.Height * wh);
                    emplacementCtrl.Location = new Point(emplacementCtrl.Location.X + dw / 2, emplacementCtrl.Location.Y);
                    emplacementCtrl.Width = (int)(emplacementCtrl.Height * wh);
                }
                else
                    if (emplacementCtrl.Width / wh < emplacementCtrl.Height)
                    {
                        int dh = (int)(emplacementCtrl.Height - emplacementCtrl.Width / wh);
                        emplacementCtrl.Location = new Point(emplacementCtrl.Location.X, emplacementCtrl.Location.Y + dh / 2);
                        emplacementCtrl.Height = (int)(emplacementCtrl.Width / wh);
                    }
                // Keeps the fitted bounds as the scaling target, then sets the area to the 792x444
                // reference size so children are created in reference coordinates.
                Rectangle emplacementThisScreenInital = emplacementCtrl.Bounds;
                Point emplacementLocation = emplacementCtrl.Location;

                emplacementCtrl.Bounds = new Rectangle(emplacementCtrl.Location, new System.Drawing.Size(792, 444));

                // Controls that already belong to the root before the second pass are excluded
                // from the direct resize and the relocation below.
                List<Control> ignoreDirectTraitementResizeForsControls = new List<Control>();
                foreach (Control ctrl in (_CtrlRoot as Control).Controls)
                    ignoreDirectTraitementResizeForsControls.Add(ctrl);
                // Second pass: directAuxFils makes LoadEcran use the root itself and load only its
                // child screens. A null result discards the root.
                if (LoadEcran(xn.ChildNodes[0], _CtrlRoot as Control, TheWrapperDC, null, m_SuperDiag, true, true) == null)
                    _CtrlRoot = null;
                else
                {
                    // Scales the new children from the 792x444 reference to the fitted bounds,
                    // then gives each of them the fitted area's location.
                    IhmpResize.ResizeChildrenControls(_CtrlRoot as Control, null, new Rectangle(new Point(0, 0), new System.Drawing.Size(792, 444)), emplacementThisScreenInital, ignoreDirectTraitementResizeForsControls);
                    foreach (Control ctrl in (_CtrlRoot as Control).Controls)
                    {
                        if (ignoreDirectTraitementResizeForsControls.Contains(ctrl))
                            continue;

                        ctrl.Location = emplacementLocation;
                    }
                }
            }
            if (_CtrlRoot != null)
            {
                CTL_BoutonHisto.ActionHisto = _CtrlRoot.GetActionManager().ActionHisto;
                (_CtrlRoot as System.Windows.Forms.Control).Visible=true;
                CTL_MotDeVie.Init(TheWrapperDC, m_SuperDiag, _CtrlRoot.GetActionManager());
            }
            else
                _TextOut.Write(string.Format(Milavik.Ihmp.Properties.Resources.IDS_SCREEN_NOT_CREATED, xn.ChildNodes[0].Name));

            // Initialised even when the root screen failed, but Launch runs only when the init
            // window reports no errors.
            _MotDeViePupitreIhmp.Init(TheWrapperDC, m_SuperDiag, specificDataPath, _TextOut);
            _MotDeVieAutomate.Init(TheWrapperDC, m_SuperDiag, _TextOut);

			_Init.Finish();
            // From here on, the wrapper no longer writes to the init text writer.
            TheWrapperDC.TextOut = null;
			// With no errors, _Init is dropped, which makes AreErrors false. Otherwise the form
			// stays hidden until the user closes the init window.
			if (_Init.Errors == 0)
			{
               _Init = null;

               _MotDeViePupitreIhmp.Launch();
               _MotDeVieAutomate.Launch();
				if (bTestSize)
				{
					DesktopLocation = new Point(20,20);
					m_TestIhmpDlg.Show();
					MainForm_Move(null, null);
				}
                // Watching starts only after a fully successful initialisation.
                TMR_Watch.Start();
            
				this.Show();
                //Suite à l'ajout de l'enregistrement
                //des commandes locales par défaut:
                //Il faut notifier au IIhmpScreen qu'il
                //peut récupérer son context
                _CtrlRoot.UpdateContext();   
              
			} 
			else
				_Init.FormClosed+=new System.Windows.Forms.FormClosedEventHandler(_Init_FormClosed);
		}

		/// <summary>
		/// Retry runs InitForm again without args, so test-size mode is off and m_closeLancement
		/// keeps its previous value. The handler is removed first because a new _Init is created.
		/// </summary>
		private void _Init_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (_Init.Retry)
			{
				_Init.FormClosed-=new System.Windows.Forms.FormClosedEventHandler(_Init_FormClosed);
				// A copy is walked, since each Dispose takes the control out of Controls.
				foreach(Control ctrl in new ArrayList(Controls))
					ctrl.Dispose();
				Controls.Clear();
				InitForm(_NamePupitre, XmlDataTools.ContexteIhmpWin.XmlDataPath, XmlDataTools.ContexteIhmpWin.SpecificDataPah, m_tcpIpAdressCollecteur);
			}
			else
			{
				// Once the form has a handle, Close raises FormClosed, whose handler warns the
				// launcher.
				bool lanceurPrevenu = IsHandleCreated;
				Close();
                if (m_closeLancement != null && !lanceurPrevenu)
                    m_closeLancement(sender, e);
			}
		}

		/// <summary>
		/// True after a failed initialisation, and while one is in progress.
		/// </summary>
		public static bool AreErrors()
		{
			return !(_Init==null);
		}

        public delegate void myDelegate();

        /// <summary>
        /// Both ThreadSafe methods run on the UI thread through Invoke. FermerRestart is called
        /// from WatchRestart on a thread-pool thread.
        /// </summary>
        public void ThreadSafeAfficherRestart()
        {
            _RestartForm = new RestartForm();
            _RestartForm.Show();

            _MotDeViePupitreIhmp.Stop();
            _MotDeVieAutomate.Stop();
        }

        public void ThreadSafeFermerRestart()
        {
            if (_Init != null)
            {
                _Init.Close();
            }
            _RestartForm.Close();
            _RestartForm = null;

        }

        public void AfficherRestart()
        {
            Invoke(new myDelegate(ThreadSafeAfficherRestart));
        }

        public void FermerRestart()
        {
            Invoke(new myDelegate(ThreadSafeFermerRestart));
        }

		/// <summary>
		/// With directAuxFils the given control must itself be the screen, and only children are
		/// loaded. Otherwise a control named by the ClassName and Assembly attributes is created.
		/// Any missing attribute, wrong type or Init exception returns null.
		/// </summary>
		public static IIhmpScreen LoadEcran(XmlNode xn, Control emplacementCtrl, Milavik.Collecteur.WrapperDC wrapperDc, ActionManager ActionManager, Diagnostic diag, bool filsAussi, bool directAuxFils)
		{
			IIhmpScreen CtrlRoot=null;
			string chargement;
			string className="";
			if (directAuxFils)
				CtrlRoot=emplacementCtrl as IIhmpScreen;
			else
			{
				className=XmlDataTools.ReadAttributeTextValue(xn, "ClassName", _TextOut);
				if (string.IsNullOrEmpty(className)) return null;
				string assembly=XmlDataTools.ReadAttributeTextValue(xn, "Assembly", _TextOut);
				if (string.IsNullOrEmpty(assembly)) return null;
				Control CtrlTemp = XmlDataTools.CreateObject<Control,IIhmpScreen>(assembly, className, _TextOut);
				CtrlRoot=CtrlTemp as IIhmpScreen;
				if (CtrlRoot==null) return null;
                // Created hidden at the placeholder's location and anchor, and added to the
                // placeholder's parent before it is sized and initialised.
                CtrlTemp.Visible=false;
				CtrlTemp.Location=emplacementCtrl.Location;
				CtrlTemp.Anchor=emplacementCtrl.Anchor;
				emplacementCtrl.Parent.Controls.Add(CtrlTemp);
				CtrlTemp.Size=emplacementCtrl.Size;
				chargement=string.Format(Milavik.Ihmp.Properties.Resources.IDS_LOAD_SCREEN, xn.Name);
				AddChargement(chargement);
				try
				{
					CtrlRoot.Init(wrapperDc, diag, ActionManager, xn, _TextOut);
				}
				catch (Exception e)
				{
					_TextOut.Write("Echec dans la méthode 'Init' de la classe '{0}'!  ({1})", className, e.Message);
					return null;
				}
			}
			// Children are loaded only for container screens when filsAussi is set, from the
			// direct IhmpScreen child node. No such node returns the screen as it is.
			IContainerIhmpScreen CtrlContainer=CtrlRoot as IContainerIhmpScreen;
			if (CtrlContainer != null && filsAussi)
			{
				XmlNode xnFils=xn.SelectSingleNode("IhmpScreen");
				if (xnFils == null) return CtrlRoot;
				List<IIhmpScreen> EnfantList=new List<IIhmpScreen>();
				// When directAuxFils is set, className is still empty, so this message carries no
				// class name.
				if (CtrlContainer.GetEmplacement() == null)
				{
					chargement=string.Format(Milavik.Ihmp.Properties.Resources.IDS_NO_EMPLACEMENT, className);
					_TextOut.Write(chargement);
					return null;
				}
				// Only element children with a ClassName attribute count. A failed child is
				// reported and skipped, and the container receives the list of those that loaded,
				// possibly empty.
				foreach(XmlNode xnOfTheFils in xnFils.SelectNodes("*[@ClassName]"))
				{
					IIhmpScreen Enfant = LoadEcran(xnOfTheFils, CtrlContainer.GetEmplacement(), wrapperDc, CtrlContainer.GetActionManager(), diag, true, false);
					if (Enfant != null)
						EnfantList.Add(Enfant);
					else
						_TextOut.Write(string.Format(Milavik.Ihmp.Properties.Resources.IDS_SCREEN_NOT_CREATED, xnOfTheFils.Name));
				}
				CtrlContainer.SetChildScreenList(EnfantList);
			}
			return CtrlRoot;
		}

		/// <summary>
		/// Progress line on the init window. It does nothing once initialisation is over.
		/// </summary>
		public static void AddChargement(string ecran)
		{
			if (_Init != null)
				_Init.AddChargement(ecran);
		}

		/// <summary>
		/// Reapplies the resource texts, which depend on the current UI culture.
		/// </summary>
		public void InitInterface()
		{
			LBL_Error.Text = Milavik.Ihmp.Properties.Resources.IDS_ERROR_COM;
			_SystemMenu.ModifyMenu(_MiseAuPoint, Milavik.Ihmp.Properties.Resources.IDS_MENU_MISEAUPOINT); 
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.LBL_Error = new System.Windows.Forms.Label();
            this.CTL_PictureBox = new System.Windows.Forms.PictureBox();
            this.TMR_MiseAuPoint = new System.Windows.Forms.Timer(this.components);
            this.TMR_Clignotement = new System.Windows.Forms.Timer(this.components);
            this.TMR_Watch = new System.Windows.Forms.Timer(this.components);
            this.CTL_BoutonHisto = new Milavik.Ihmp.BoutonHisto();
            this.CTL_MotDeVie = new Milavik.Ihmp.ComStatut();
            this.CTL_BandeauEtat = new Milavik.Ihmp.BandeauEtat();
            ((System.ComponentModel.ISupportInitialize)(this.CTL_PictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LBL_Error
            // 
	    this.LBL_Error.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.LBL_Error, "LBL_Error");
            this.LBL_Error.Name = "LBL_Error";
            // 
            // CTL_PictureBox
            // 
            resources.ApplyResources(this.CTL_PictureBox, "CTL_PictureBox");
            this.CTL_PictureBox.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.CTL_PictureBox.Name = "CTL_PictureBox";
            this.CTL_PictureBox.TabStop = false;
            // 
            // TMR_MiseAuPoint
            // 
            this.TMR_MiseAuPoint.Interval = 1800000;
            this.TMR_MiseAuPoint.Tick += new System.EventHandler(this.TMR_MiseAuPoint_Tick);
            // 
            // TMR_Clignotement
            // 
            this.TMR_Clignotement.Interval = 1000;
            this.TMR_Clignotement.Tick += new System.EventHandler(this.TMR_Clignotement_Tick);
            // 
            // TMR_Watch
            // 
            this.TMR_Watch.Interval = 2000;
            this.TMR_Watch.Tick += new System.EventHandler(this.TMR_Watch_Tick);
            // 
            // CTL_BoutonHisto
            // 
            resources.ApplyResources(this.CTL_BoutonHisto, "CTL_BoutonHisto");
            this.CTL_BoutonHisto.Name = "CTL_BoutonHisto";
            // 
            // CTL_MotDeVie
            // 
	    resources.ApplyResources(this.CTL_MotDeVie, "CTL_MotDeVie");
            this.CTL_MotDeVie.Name = "CTL_MotDeVie";
            // 
            // CTL_BandeauEtat
            // 
            resources.ApplyResources(this.CTL_BandeauEtat, "CTL_BandeauEtat");
            this.CTL_BandeauEtat.Name = "CTL_BandeauEtat";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.CTL_BoutonHisto);
            this.Controls.Add(this.LBL_Error);
            this.Controls.Add(this.CTL_MotDeVie);
            this.Controls.Add(this.CTL_BandeauEtat);
            this.Controls.Add(this.CTL_PictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "MainForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Move += new System.EventHandler(this.MainForm_Move);
            ((System.ComponentModel.ISupportInitialize)(this.CTL_PictureBox)).EndInit();
            this.ResumeLayout(false);

        }


		#endregion

        /// <summary>
        /// Set in InitForm and kept across retries, since it is created only when null.
        /// </summary>
        public Milavik.Collecteur.WrapperDC TheWrapperDC { get; private set; }


        DateTime m_dateChargement = new DateTime();
        DateTime m_dateDémarrageCollecteur = new DateTime();

        protected override void WndProc(ref System.Windows.Forms.Message msg)
		{
			// Our menu items use the ids 10 and 11, inserted into the system menu. All messages
			// still reach base.WndProc afterwards.
			if (msg.Msg == (int)WindowMessages.wmSysCommand)
			{
				// Choosing mise au point in NORMAL mode asks for confirmation. A No, or choosing
				// it again while active, unchecks it and returns to NORMAL.
				switch ((int)msg.WParam)
				{
					case _MiseAuPoint:
						if (ModeExploitation == TypeModeExploitation.NORMAL && MessageBox.Show(this, Milavik.Ihmp.Properties.Resources.IDS_CONFIRM_MISEAUPOINT, Milavik.Ihmp.Properties.Resources.IDS_MENU_MISEAUPOINT, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							_SystemMenu.CheckMenu(_MiseAuPoint, true);
							ModeExploitation = TypeModeExploitation.MISE_AU_POINT;
							TMR_MiseAuPoint.Start();
							TMR_Clignotement.Start();
							// Called once directly, so the title shows the mode suffix straight
							// away instead of after one second.
							TMR_Clignotement_Tick(null, null);
						}
						else
						{
							_SystemMenu.CheckMenu(_MiseAuPoint, false);
							SetModeToNormal();
						}
						break;
				case _ChangementLangue:
                    // The application restarts only when the chosen culture name differs from the
                    // stored current one. The console heartbeat is stopped and the thread waits 5
                    // s before the new culture is stored.
                    ChangeLangueDlg dlg = new ChangeLangueDlg();
                    IhmpResize.ResizeForm(dlg, null);
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						if (XmlDataTools.ContexteIhmpWin.CultureCourante != dlg.NewLanguage.Name)
						{
                            _MotDeViePupitreIhmp.Stop();
                            Thread.Sleep(5000);
							XmlDataTools.ContexteIhmpWin.CultureCourante = dlg.NewLanguage.Name;
							Application.Restart();
						}
					}
					break;
				default:
					break;
				}
			}

			base.WndProc( ref msg );
		}


		/// <summary>
		/// Changes only the calling thread's UI culture, not the formatting culture.
		/// </summary>
		public void ChangeLangue(string Langue) 
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Langue);
		}


		/// <summary>
		/// Also the handler outcome of the 30-minute timer, and it restores the plain title.
		/// </summary>
		private void SetModeToNormal()
		{
			TMR_MiseAuPoint.Stop();
			TMR_Clignotement.Stop();
			ModeExploitation = TypeModeExploitation.NORMAL;
			SetAppTitle(null);
		}

		private void TMR_MiseAuPoint_Tick(object sender, System.EventArgs e)
		{
			SetModeToNormal();
		}

		/// <summary>
		/// A null format means the plain title. Any format given must use the same four
		/// placeholders as s_Titre.
		/// </summary>
		private void SetAppTitle(string _name)
		{
			if(_name == null)
				_name = s_Titre;
			Version vers = this.GetType().Assembly.GetName().Version;
			Text=string.Format(_name, _NamePupitre, vers.Major, vers.Minor, vers.Build);
		}

		/// <summary>
		/// Every 1000 ms the title alternates: if it equals the plain title, it becomes the plain
		/// title with the mode text in brackets; otherwise it reverts.
		/// </summary>
		private void TMR_Clignotement_Tick(object sender, System.EventArgs e)
		{
			Version vers = this.GetType().Assembly.GetName().Version;
			if (Text==string.Format(s_Titre, _NamePupitre, vers.Major, vers.Minor, vers.Build))
				SetAppTitle(string.Format("{0} [{1}]", s_Titre, Milavik.Ihmp.Properties.Resources.IDS_FORM_MISEAUPOINT));
			else
				SetAppTitle(null);
		}

        /// <summary>
        /// dateNow is filled by the collector calls through ref.
        /// </summary>
        private void TMR_Watch_Tick(object sender, EventArgs e)
        {
            DateTime dateNow = new DateTime();

            if (m_strIdWatcher == null)
                return;

            // The watch timer is stopped during the collector calls so ticks cannot overlap. It
            // restarts only when nothing has changed, or when the collector can't be reached.
            TMR_Watch.Stop();

            try
            {
                // The first check compares the watched folder's date from the collector with
                // m_dateChargement. The second compares the collector's start date with the one
                // stored in InitForm.
                TheWrapperDC.Watch(m_strIdWatcher, m_WatcherPathFilter, ref dateNow);
            }
            catch
            {
                // Indisponibilité du collecteur
                TMR_Watch.Start();
                return;
            }

            if (m_dateChargement != dateNow)
            {
                // On either change, the restart window is shown and _TMR fires WatchRestart in 2
                // s. TMR_Watch stays stopped, so no second restart is scheduled.
                AfficherRestart();
                try
                {
                    _TMR.Change(2000, Timeout.Infinite);
                }
                catch
                {
                    // Indisponibilité du collecteur
                }
            }
            else if (TheWrapperDC.WatchCollecteur(ref dateNow) && m_dateDémarrageCollecteur != dateNow)
            {
                AfficherRestart();
                try
                {
                    _TMR.Change(2000, Timeout.Infinite);
                }
                catch
                {
                    // Indisponibilité du collecteur
                }
            }
            else try
                {
                    TMR_Watch.Start();
                }
                catch
                {
                    // Indisponibilité du collecteur
                }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Clearing m_closeLancement keeps MainForm_FormClosed from
        /// notifying the launcher when Application.Restart closes the form.
        /// </summary>
        private void WatchRestart(object _obj)
        {
            // On évite d'appeler le form de fermeture de l'application
            m_closeLancement = null;

            FermerRestart();
            Application.Restart();
        }

		/// <summary>
		/// Order on close: the test dialog is closed, the servers are restored, the heartbeats
		/// stop, the launcher is notified, and the collector watch ends. Errors from StopWatch are
		/// ignored.
		/// </summary>
		private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (m_TestIhmpDlg != null)
			{
				m_TestIhmpDlg.Close();
				m_TestIhmpDlg = null;
			}

			if (m_listServeursInit != null && TheWrapperDC != null)
			{
				foreach (String[] tabStr in m_listServeursInit)
				{
					// States saved before simulation: SIMULED servers are left as they are,
					// stopped states are disconnected, and started states are disconnected then
					// reconnected. Any other value is ignored.
					switch (tabStr[2])
					{
					case "SIMULED":
						//on fait rien
						break;
					case "NONE":
					case "STOPPED":
					case "STOPPING":
						TheWrapperDC.DeconnectServer(tabStr[0]);
						break;
					case "STARTED":
					case "STARTING":
						TheWrapperDC.DeconnectServer(tabStr[0]);
						TheWrapperDC.ConnectServer(tabStr[0]);
						break;
					}
				}
			}

		  _MotDeViePupitreIhmp.Stop();
            _MotDeVieAutomate.Stop();

            if (m_closeLancement != null)
                m_closeLancement(sender, e);

            if (TheWrapperDC != null && m_strIdWatcher != null)
            {
                try
                {
                    TheWrapperDC.StopWatch(m_strIdWatcher);
                }
                catch
                {
                }
            }
        }

		/// <summary>
		/// Keeps the test dialog docked against the form's right edge, aligned with its top.
		/// InitForm calls it directly once to place the dialog at start.
		/// </summary>
		private void MainForm_Move(object sender, EventArgs e)
		{
			if (m_TestIhmpDlg != null)
			{
				m_TestIhmpDlg.Top = Top;
				m_TestIhmpDlg.Left = Right;
				m_TestIhmpDlg.BringToFront();
			}
		}

		#region Sous classe : InitTextWriter

		/// <summary>
		/// Only Write(string) is overridden. TextWriter's formatting overloads, as used in
		/// LoadEcran, build the string and pass it here. While _Init exists, messages become its
		/// errors, which decide retry or exit; later they appear in a message box.
		/// </summary>
		private class InitTextWriter : StringWriter
		{
			private MainForm _Interface;

			public MainForm Interface
			{
				get { return _Interface; }
				set { _Interface=value; }
			}

			public override void Write(string value)
			{
				if (_Init != null)
					_Init.AddError(value);
				else
					System.Windows.Forms.MessageBox.Show(value); 
			}
		}
		#endregion
	}
}
