using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using FraseFacil.Properties;

namespace App.Registration
{
	public sealed partial class UpdateWindow : Window, IComponentConnector
	{
		private sealed partial class ProgressDispatch
		{
			public UpdateWindow Window;

			public DownloadProgressChangedEventArgs ProgressArgs;

			public ProgressDispatch()
			{
			}
		}

		private sealed partial class DownloadContext
		{
			public UpdateWindow Window;

			public string directory;

			public string fileName;

			public DownloadContext()
			{
			}
		}

		private List<string> changes = new List<string>{};

		internal StackPanel downloadPanel;

		internal Button cancelButton;

		internal StackPanel finishPanel;

		internal TextBlock finishText;

		internal Button downloadButton;

		internal StackPanel progressPanel;

		internal TextBlock progressText;

		internal ProgressBar downloadProgress;

		internal Label versionLabel;

		internal TextBlock sizeText;

		internal TextBlock speedText;

		internal TextBlock remainingText;

		internal TextBlock timeText;

		internal ListBox changeList;

		internal TextBlock versionInfoText;

		private bool _contentLoaded;

		public UpdateWindow()
		{
			InitializeComponent();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			Hide();
			ActivationWindow activationWindow = new ActivationWindow();
			activationWindow.ShowDialog();
			Close();
		}

		private void DownloadButton_Click(object sender, RoutedEventArgs e)
		{
			downloadButton.IsEnabled = false;
			downloadButton.Cursor = Cursors.Wait;
			int internetStatus = InternetChecker.CheckInternetAccess();
			Uri installerUri;
			if (internetStatus == 1)
			{
				Hide();
				ActivationWindow activationWindow = new ActivationWindow();
				activationWindow.ShowDialog();
				Close();
			}
			else
			{
				installerUri = new Uri(AppSettings2.SuccessMessage + "/I.exe");
				try
				{
					WebClient client = new WebClient();
					try
					{
						client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
						client.DownloadFileCompleted += new AsyncCompletedEventHandler(Client_DownloadFileCompleted);
						client.DownloadFileAsync(installerUri, AppSettings2.DataFolderPath + "\\install.exe");
					}
					finally
					{
						client.Dispose();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				downloadButton.Cursor = Cursors.Hand;
			}
		}

		private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			ProgressDispatch dispatch = new ProgressDispatch();
			dispatch.Window = this;
			dispatch.ProgressArgs = e;
			Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(dispatch.aiv));
		}

		private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			try
			{
				Process.Start(AppSettings2.DataFolderPath + "\\install.exe");
				Application.Current.Shutdown();
			}
			catch (Exception)
			{
				Close();
				ActivationWindow activationWindow = new ActivationWindow();
				activationWindow.ShowDialog();
			}
		}

		private void DownloadFinishFile()
		{
			DownloadContext context = new DownloadContext();
			context.Window = this;
			context.fileName = "\\I.txt";
			context.directory = AppSettings2.DataFolderPath;
			Uri finishUri = new Uri(AppSettings2.SuccessMessage + "/I_finish.exe");
			try
			{
				WebClient client = new WebClient();
				try
				{
					client.DownloadFileAsync(finishUri, context.directory + context.fileName);
					client.DownloadFileCompleted += new AsyncCompletedEventHandler(context.aiz);
				}
				finally
				{
					client.Dispose();
				}
			}
			catch
			{
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			DownloadFinishFile();
			versionInfoText.Text = "current version " + AppSettings2.MaxRetries.ToString("000") + " - new version " + AppSettings2.ErrorCount.ToString("000");
			bool autoUpdate = AppSettings2.ErrorCount - AppSettings2.MaxRetries == 2;
			if (autoUpdate)
			{
				MessageBox.Show("Version 1." + AppSettings2.ClientFolderName + " Found - update please", AppSettings2.ClientFolderName + "-" + "software update", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				ButtonExtensions.SimulateClick(downloadButton);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			bool loaded = _contentLoaded;
			if (!loaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("a0423b74411732a285644d05f18282c3.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				((UpdateWindow)target).Loaded += new RoutedEventHandler(Window_Loaded);
				break;
			case 2:
				downloadPanel = (StackPanel)target;
				break;
			case 3:
				cancelButton = (Button)target;
				cancelButton.Click += new RoutedEventHandler(CancelButton_Click);
				break;
			case 4:
				finishPanel = (StackPanel)target;
				break;
			case 5:
				finishText = (TextBlock)target;
				break;
			case 6:
				downloadButton = (Button)target;
				downloadButton.Click += new RoutedEventHandler(DownloadButton_Click);
				break;
			case 7:
				progressPanel = (StackPanel)target;
				break;
			case 8:
				progressText = (TextBlock)target;
				break;
			case 9:
				downloadProgress = (ProgressBar)target;
				break;
			case 10:
				versionLabel = (Label)target;
				break;
			case 11:
				sizeText = (TextBlock)target;
				break;
			case 12:
				speedText = (TextBlock)target;
				break;
			case 13:
				remainingText = (TextBlock)target;
				break;
			case 14:
				timeText = (TextBlock)target;
				break;
			case 15:
				changeList = (ListBox)target;
				break;
			case 16:
				versionInfoText = (TextBlock)target;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
