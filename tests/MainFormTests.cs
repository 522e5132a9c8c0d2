/*
 * Each test gets a fresh temporary folder, a new form and a MiniApp pointed at that folder, which
 * replaces the grid's object. Clicking Save or Build runs the form's private methods, and the
 * tests then check the files on disk and the output list.
 */
#region Using Directives
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evberex.MiniCompiler;
using Xunit;
#endregion

public class MainFormTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own random folder.
    /// </summary>
    private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    private readonly MainForm _form = new MainForm();
    private readonly MiniApp _app = new MiniApp();

    public MainFormTests()
    {
        _app.ApplicationFilePath = _folder;
        // The embedded quotes check that AddAttribute doubles them inside the verbatim string.
        _app.AssemblyTitle = "Hello \"Title\"";
        // The form reads its settings from the grid's SelectedObject on every save and build, so
        // this swap sends the folder and title to both.
        _form._settingsGrid.SelectedObject = _app;
    }

    public void Dispose()
    {
        _form.Dispose();
        // The recursive delete also removes any saved source and built executable.
        Directory.Delete(_folder, true);
    }

    private string FileIn(string name)
    {
        return Path.Combine(_folder, name);
    }

    [Fact]
    public void StartOpensTheWindowWithGridAndEditor()
    {
        _form.Show();
        Assert.Equal("Sharp Mini Compiler", _form.Text);
        Assert.True(_form._sourceEditor.Visible && _form._sourceEditor.AcceptsTab);
    }

    [Fact]
    public void GridGroupsSettingsByCategoryWithDescriptions()
    {
        _form.Show();
        // Categories are children of the grid's root item, so the loop walks up from the selected
        // item to reach it.
        GridItem root = _form._settingsGrid.SelectedGridItem;
        while (root.Parent != null) root = root.Parent;
        var categories = root.GridItems.Cast<GridItem>().ToList();
        Assert.Equal(new[] { "Application Settings", "Assembly Information", "Compiler Settings" }, categories.Select(c => c.Label).OrderBy(l => l));
        GridItem version = categories.SelectMany(c => c.GridItems.Cast<GridItem>()).Single(i => i.Label == "AssemblyVersion");
        Assert.Equal("The Assembly Version.", version.PropertyDescriptor.Description);
    }

    [Fact]
    public void SaveWritesTheSourceBesideTheExecutable()
    {
        _form._sourceEditor.Text = "class A {}";
        _form._saveButton.PerformClick();
        Assert.Equal("class A {}", File.ReadAllText(FileIn("MyApp.cs")));
    }

    [Fact]
    public void BuildWritesTheExecutableWithTheAssemblyInformation()
    {
        _app.WinFormsExecutable = false;
        _form._sourceEditor.Text = "class P { static void Main() { System.Console.Write(1); } }";
        _form._buildButton.PerformClick();
        // With SaveBeforeBuild left on, the "Saved" line comes first, so "Built" is last; it shows
        // the full path from Path.GetFullPath.
        Assert.Equal("Built " + FileIn("MyApp.exe"), _form._outputList.Items.Cast<string>().Last());
        Assert.True(File.Exists(FileIn("MyApp.cs")));
        Assembly built = Assembly.Load(File.ReadAllBytes(FileIn("MyApp.exe")));
        Assert.Equal("Hello \"Title\"", built.GetCustomAttribute<AssemblyTitleAttribute>().Title);
        Assert.Equal("Example Software", built.GetCustomAttribute<AssemblyCompanyAttribute>().Company);
        Assert.Matches(@"^1\.0\.\d+\.\d+$", built.GetName().Version.ToString());
    }

    [Fact]
    public void BuildListsErrorsWithTheirLineAndWritesNoExecutable()
    {
        _app.SaveBeforeBuild = false;
        _form._sourceEditor.Text = "class P {\n static void Main() { int x = \"a\"; } }";
        _form._buildButton.PerformClick();
        Assert.StartsWith("Line 2: CS0029", _form._outputList.Items.Cast<string>().Single());
        Assert.False(File.Exists(FileIn("MyApp.exe")));
        // With SaveBeforeBuild off, no source file is written.
        Assert.False(File.Exists(FileIn("MyApp.cs")));
    }
}
