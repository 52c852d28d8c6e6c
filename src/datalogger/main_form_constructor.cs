/*
 * Loads referenced assemblies from byte arrays stored in the project resources when normal binding
 * fails. The constructor hooks this resolver before building its controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using System.Reflection;
using System.Speech;
using System.Speech.Synthesis;

namespace datalogger {
    public partial class main_form : Form {
		public main_form() {
			AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
			InitializeComponent();
		}

		private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
			string assemblyName = args.Name.Contains(",") ? args.Name.Substring(0, args.Name.IndexOf(',')) : args.Name.Replace(".dll", "");
			assemblyName = assemblyName.Replace(".", "_");
			if (assemblyName.EndsWith("_resources")) {
				return null;
			}
			var manager = new System.Resources.ResourceManager(GetType().Namespace + ".Properties.Resources", Assembly.GetExecutingAssembly());
			byte[] bytes = (byte[])manager.GetObject(assemblyName);
			if (bytes == null) {
				return null;
			}
			return Assembly.Load(bytes);
		}
    }
}
