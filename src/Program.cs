using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace Milavik.Ihmp
{
	static class Program
	{
		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			MainForm f = new MainForm();

			String Nom_Titre = "Mono pupitre";
			String Nom_Pupitre = "";
			String Nom_AdresseIp = "127.0.0.1";
			foreach(string sArg in args)
			{
				if(sArg == "/?")
				{ MessageBox.Show("ihmp.exe /AdresseIp:192.168.1.0 /Pupitre:NomDuPupitre"); return; }
                if(sArg.StartsWith("/AdresseIp:"))
				{ Nom_AdresseIp = sArg.Substring("/AdresseIp:".Length); }
				if(sArg.StartsWith("/Pupitre:"))
				{ Nom_Pupitre = sArg.Substring("/Pupitre:".Length); }
			}

			string Nom_DataPath = "\\\\" + Nom_AdresseIp + "\\IHMP\\XMLData\\";
			string Nom_SpecificDataPath = Nom_DataPath + "Specific_data\\";
			if(!(String.IsNullOrEmpty(Nom_Pupitre)))
			{
				Nom_SpecificDataPath = Nom_SpecificDataPath + Nom_Pupitre + "\\";
				Nom_Titre = "IHMP " + Nom_Pupitre;
			}

			// The resolver is registered before InitForm so that assemblies needed during
			// initialisation can be found in the startup folder.
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

			f.InitForm(Nom_Titre, Nom_DataPath, Nom_SpecificDataPath, Nom_AdresseIp);

			// If initialisation reported errors, MainForm._Init is run as the main window instead
			// of the form. A Retry from it either builds a new one, run in turn, or clears it once
			// the form has started; Close leaves it as it was, and the program ends.
			InitForm init = null;
			while (MainForm.AreErrors() && MainForm._Init != init)
			{
				init = MainForm._Init;
				Application.Run(init);
			}
			if (!MainForm.AreErrors())
			{
				Application.Run(f);
			}
		}


		/// <summary>
		/// Resolve an Assembly
		/// </summary>
		private static Assembly CurrentDomain_AssemblyResolve(System.Object sender, ResolveEventArgs args)
		{
			// extract a short name for the assembly
			string dllFile = args.Name.Split(',')[0];

			// If it's already loaded - find and return
			var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
			string dllMatch = Path.GetFileNameWithoutExtension(dllFile);
			foreach (var loadedAssembly in loadedAssemblies)
			{
				var assemblyName = loadedAssembly.GetName();
				// Names are compared without case, so an already loaded assembly is returned
				// rather than loaded a second time.
				if (string.Compare(assemblyName.Name, dllMatch, true) == 0) return loadedAssembly;
			}

			// not previously loaded - try and load it now
			string path = Path.Combine(Application.StartupPath, args.Name.Split(',')[0]);
			// A short name that is no file, dotted or not, tries ".dll" first and falls back to
			// ".exe"; an assembly found under neither is left to MainForm's resolver.
			if (!File.Exists(path))
			{
				if (!File.Exists(path + ".dll"))
					path += ".exe";
				else
					path += ".dll";
			}
			if (!File.Exists(path)) return null;
			return Assembly.LoadFile(path);
		}
	}
}
