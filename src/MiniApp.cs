/*
 * Holds the settings for one build as plain properties over private fields, and each getter and
 * setter passes the value straight through with no checks. The Category and Description attributes
 * group and label the properties in a property browser such as PropertyGrid, and DefaultProperty
 * makes AssemblyTitle the property selected first. The field initializers set the starting values:
 * an optimized Windows Forms executable, saved before build, with no icon.
 */
using System;
using System.ComponentModel;

[DefaultProperty("AssemblyTitle")]
public class MiniApp
{
    private string _assemblyTitle = "MyApp";
    private string _assemblyIconFilename = string.Empty;
    private string _applicationFilename = "MyApp.exe";
    private string _applicationFilepath = string.Empty;
    /// <summary>
    /// In an assembly version string, the asterisk lets the C# compiler fill in the build and
    /// revision numbers automatically.
    /// </summary>
    private string _assemblyVersion = "1.0.*";
    /// <summary>
    /// The year is read once, when the object is constructed, so the default notice keeps that year
    /// for the life of the instance rather than tracking the clock.
    /// </summary>
    private string _assemblyCopyright = "Copyright © " + DateTime.Now.Year.ToString();
    private string _assemblyCompany = "Example Software";
    private string _assemblyDescription = "Compiled by Sharp Mini Compiler";
    private bool _optimizeCode = true;
    private bool _winFormsExecutable = true;
    private bool _saveBeforeBuild = true;
    private bool _includeAssemblyIcon = false;

    [DescriptionAttribute("The Assembly Title.")]
    [CategoryAttribute("Assembly Information")]
    public string AssemblyTitle
    {
        get { return _assemblyTitle; }
        set { _assemblyTitle = value; }
    }

    [CategoryAttribute("Assembly Information")]
    [DescriptionAttribute("The Assembly Company information.")]
    public string AssemblyCompany
    {
        get { return _assemblyCompany; }
        set { _assemblyCompany = value; }
    }

    [CategoryAttribute("Assembly Information")]
    [DescriptionAttribute("The Assembly Description.")]
    public string AssemblyDescription
    {
        get { return _assemblyDescription; }
        set { _assemblyDescription = value; }
    }

    [DescriptionAttribute("The Assembly Copyright notice.")]
    [CategoryAttribute("Assembly Information")]
    public string AssemblyCopyright
    {
        get { return _assemblyCopyright; }
        set { _assemblyCopyright = value; }
    }

    [DescriptionAttribute("The Assembly Version.")]
    [CategoryAttribute("Assembly Information")]
    public string AssemblyVersion
    {
        get { return _assemblyVersion; }
        set { _assemblyVersion = value; }
    }

    /// <summary>
    /// FolderNameEditor gives the property grid a folder-browse button, so the value picked here is
    /// a directory; the executable's name is held separately in ApplicationFileName.
    /// </summary>
    [System.ComponentModel.EditorAttribute(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DescriptionAttribute("The path to the application.")]
    [CategoryAttribute("Application Settings")]
    public string ApplicationFilePath
    {
        get { return _applicationFilepath; }
        set { _applicationFilepath = value; }
    }

    [DescriptionAttribute("The application filename (exe).")]
    [CategoryAttribute("Application Settings")]
    public string ApplicationFileName
    {
        get { return _applicationFilename; }
        set { _applicationFilename = value; }
    }

    [CategoryAttribute("Application Settings")]
    [DescriptionAttribute("Specify whether to include an icon for the application.")]
    public bool IncludeAssemblyIcon
    {
        get { return _includeAssemblyIcon; }
        set { _includeAssemblyIcon = value; }
    }

    /// <summary>
    /// FileNameEditor gives the property grid a file-open dialog; nothing in this class ties this
    /// value to IncludeAssemblyIcon, so a path can be set while that flag is false.
    /// </summary>
    [CategoryAttribute("Application Settings")]
    [EditorAttribute(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DescriptionAttribute("The path and filename of the icon file to use for the application.")]
    public string AssemblyIconFileName
    {
        get { return _assemblyIconFilename; }
        set { _assemblyIconFilename = value; }
    }

    [CategoryAttribute("Compiler Settings")]
    [DescriptionAttribute("Optimize code output.")]
    public bool OptimizeCode
    {
        get { return _optimizeCode; }
        set { _optimizeCode = value; }
    }

    [DescriptionAttribute("Build a Windows Forms or Console application.")]
    [CategoryAttribute("Compiler Settings")]
    public bool WinFormsExecutable
    {
        get { return _winFormsExecutable; }
        set { _winFormsExecutable = value; }
    }

    [CategoryAttribute("Compiler Settings")]
    [DescriptionAttribute("Save source code before build.")]
    public bool SaveBeforeBuild
    {
        get { return _saveBeforeBuild; }
        set { _saveBeforeBuild = value; }
    }
}
