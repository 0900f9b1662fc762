using System;
using System.Windows;

public sealed class App2 : System.Windows.Application
{
    /// <summary>
    /// InitializeComponent method required to initialize
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {

        this.StartupUri = new System.Uri("App/Registration/MainWindow.xaml", UriKind.Relative);


    }
    /// <summary>
    /// Application Entry Point
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.STAThreadAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public static void Main()
    {
        App2 app = new App2();
        app.InitializeComponent();
        app.Run();
    }


}
