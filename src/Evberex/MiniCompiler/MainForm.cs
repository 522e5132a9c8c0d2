#region Using Directives
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.CSharp;
#endregion

namespace Evberex.MiniCompiler
{
    /// <summary>
    /// The main window: the source editor, the build's settings in a property grid and the output list.
    /// </summary>
    public class MainForm : Form
    {
        internal readonly TextBox _sourceEditor = new TextBox();
        internal readonly PropertyGrid _settingsGrid = new PropertyGrid();
        internal readonly ListBox _outputList = new ListBox();
        internal readonly ToolStripButton _saveButton = new ToolStripButton("Save");
        internal readonly ToolStripButton _buildButton = new ToolStripButton("Build");

        /// <summary>
        /// Builds the controls and hands the grid a new MiniApp to edit.
        /// </summary>
        public MainForm()
        {
            Text = "Sharp Mini Compiler";
            ClientSize = new Size(900, 600);

            _sourceEditor.Multiline = true;
            _sourceEditor.AcceptsTab = true;
            _sourceEditor.AcceptsReturn = true;
            _sourceEditor.WordWrap = false;
            _sourceEditor.MaxLength = 0;
            _sourceEditor.ScrollBars = ScrollBars.Both;
            _sourceEditor.Font = new Font(FontFamily.GenericMonospace, 10);
            _sourceEditor.Dock = DockStyle.Fill;

            _settingsGrid.SelectedObject = new MiniApp();
            _settingsGrid.Dock = DockStyle.Fill;

            var split = new SplitContainer { Dock = DockStyle.Fill, Width = 900, SplitterDistance = 560 };
            split.Panel1.Controls.Add(_sourceEditor);
            split.Panel2.Controls.Add(_settingsGrid);

            _outputList.Dock = DockStyle.Bottom;
            _outputList.Height = 120;

            _saveButton.Click += delegate { Save(); };
            _buildButton.Click += delegate { Build(); };
            var toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] { _saveButton, _buildButton });

            Controls.Add(split);
            Controls.Add(_outputList);
            Controls.Add(toolStrip);
        }

        /// <summary>
        /// The settings of the build, as edited in the grid.
        /// </summary>
        private MiniApp Settings
        {
            get { return (MiniApp)_settingsGrid.SelectedObject; }
        }

        /// <summary>
        /// The full path of the executable; an empty folder means the current one.
        /// </summary>
        private string OutputFileName
        {
            get { return Path.GetFullPath(Path.Combine(Settings.ApplicationFilePath, Settings.ApplicationFileName)); }
        }

        /// <summary>
        /// Writes the editor's text beside the executable, under its name with ".cs".
        /// </summary>
        private void Save()
        {
            string sourceFileName = Path.ChangeExtension(OutputFileName, ".cs");
            File.WriteAllText(sourceFileName, _sourceEditor.Text);
            _outputList.Items.Add("Saved " + sourceFileName);
        }

        /// <summary>
        /// Compiles the editor's text with the grid's settings and lists the errors or the file built.
        /// </summary>
        private void Build()
        {
            MiniApp settings = Settings;
            _outputList.Items.Clear();
            if (settings.SaveBeforeBuild)
            {
                Save();
            }

            var parameters = new CompilerParameters(
                new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll" }, OutputFileName);
            parameters.GenerateExecutable = true;
            parameters.CompilerOptions = (settings.WinFormsExecutable ? "/target:winexe" : "/target:exe")
                + (settings.OptimizeCode ? " /optimize" : string.Empty)
                + (settings.IncludeAssemblyIcon ? " \"/win32icon:" + settings.AssemblyIconFileName + "\"" : string.Empty);

            var assemblyInfo = new StringBuilder();
            AddAttribute(assemblyInfo, "AssemblyTitle", settings.AssemblyTitle);
            AddAttribute(assemblyInfo, "AssemblyCompany", settings.AssemblyCompany);
            AddAttribute(assemblyInfo, "AssemblyDescription", settings.AssemblyDescription);
            AddAttribute(assemblyInfo, "AssemblyCopyright", settings.AssemblyCopyright);
            AddAttribute(assemblyInfo, "AssemblyVersion", settings.AssemblyVersion);

            CompilerResults results;
            using (var provider = new CSharpCodeProvider())
            {
                results = provider.CompileAssemblyFromSource(parameters, _sourceEditor.Text, assemblyInfo.ToString());
            }

            foreach (CompilerError error in results.Errors)
            {
                if (!error.IsWarning)
                {
                    _outputList.Items.Add(string.Format("Line {0}: {1} {2}", error.Line, error.ErrorNumber, error.ErrorText));
                }
            }
            if (!results.Errors.HasErrors)
            {
                _outputList.Items.Add("Built " + parameters.OutputAssembly);
            }
        }

        /// <summary>
        /// Appends one assembly attribute, its value as a verbatim string.
        /// </summary>
        private static void AddAttribute(StringBuilder source, string attribute, string value)
        {
            source.AppendFormat("[assembly: System.Reflection.{0}(@\"{1}\")]", attribute, value.Replace("\"", "\"\"")).AppendLine();
        }
    }
}
