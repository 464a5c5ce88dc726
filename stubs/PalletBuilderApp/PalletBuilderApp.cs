// Stand-in for the external validator program PalletBuilderApp.exe, which is not in the project:
// after the service has written a validation file, DorraTix starts it by bare name with no
// arguments (DorraTix.RecordActions.cs ValidatePallets, ContainerView.cs Validate). The real program checks a
// pallet's tags against that file; this one only shows the newest validation file in a window.
// The folder: the client's validationfilepath setting in DorraTix.exe.config beside this program,
// or, when that is empty, the service stand-in's default, DorraTix/validation in the user's local
// application data folder (~/.local/share on Linux).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace PalletBuilderApp
{
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			string sFolder = Folder();
			FileInfo oFile = Directory.Exists(sFolder)
				? new DirectoryInfo(sFolder).GetFiles().OrderBy(o => o.LastWriteTimeUtc).LastOrDefault() : null;
			Form oWindow = new Form
			{
				Text = "PalletBuilderApp (stand-in): " + (oFile == null ? sFolder : oFile.FullName),
				Size = new Size(900, 500),
				StartPosition = FormStartPosition.CenterScreen
			};
			TextBox oText = new TextBox
			{
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Dock = DockStyle.Fill,
				Font = new Font(FontFamily.GenericMonospace, 10),
				Text = oFile == null ? "There is no validation file in " + sFolder + "." : Columns(File.ReadAllLines(oFile.FullName))
			};
			oWindow.Controls.Add(oText);
			oWindow.Shown += delegate { oText.Select(0, 0); };
			Application.Run(oWindow);
		}

		/// <summary>The file's lines with their tab-separated fields padded into columns.</summary>
		private static string Columns(string[] i_asLines)
		{
			string[][] aasFields = i_asLines.Select(s => s.Split('\t')).ToArray();
			int[] aiWidths = Enumerable.Range(0, aasFields.Max(a => a.Length))
				.Select(i => aasFields.Where(a => a.Length > 1 && a.Length > i).Select(a => a[i].Length).DefaultIfEmpty(0).Max()).ToArray();
			return string.Join(Environment.NewLine, aasFields.Select(a => string.Join("  ", a.Select((s, i) => s.PadRight(aiWidths[i])))));
		}

		/// <summary>The validation folder, as the client and the service choose it.</summary>
		private static string Folder()
		{
			string sConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DorraTix.exe.config");
			if (File.Exists(sConfig))
			{
				XmlDocument oConfig = new XmlDocument();
				oConfig.Load(sConfig);
				XmlNode oPath = oConfig.SelectSingleNode("/configuration/appSettings/add[@key='validationfilepath']/@value");
				if (oPath != null && oPath.Value != "")
					return oPath.Value;
			}
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DorraTix", "validation");
		}
	}
}
