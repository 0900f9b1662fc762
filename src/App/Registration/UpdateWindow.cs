/*
 * Offers a newer installer. On load it shows both versions and fetches a changes file into the
 * list. The download button fetches the installer into the data folder with progress shown, then
 * runs it and shuts down on success. Cancel, no internet or a failed download return to the
 * company registration window. Small context classes carry the window reference into the WebClient
 * event handlers.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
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

			/// <summary>
			/// Runs through the dispatcher so that the bar and percentage text change on the UI
			/// thread.
			/// </summary>
			internal void Apply()
			{
				Window.downloadProgress.Value = ProgressArgs.ProgressPercentage;
				Window.progressText.Text = ProgressArgs.ProgressPercentage + "%";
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

			/// <summary>
			/// On success reads the downloaded file line by line into changes and binds the list. A
			/// failed download leaves the list empty.
			/// </summary>
			internal void ShowChanges(object sender, AsyncCompletedEventArgs e)
			{
				if (e.Error == null)
				{
					Window.changes.AddRange(File.ReadAllLines(directory + fileName));
					Window.changeList.ItemsSource = Window.changes;
				}
			}
		}

		private List<string> changes = new List<string>{};

		public UpdateWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ShowDialog blocks until the registration window closes, and only then is this window
		/// closed.
		/// </summary>
		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			Hide();
			CompanyRegistrationWindow activationWindow = new CompanyRegistrationWindow();
			activationWindow.ShowDialog();
			Close();
		}

		private void DownloadButton_Click(object sender, RoutedEventArgs e)
		{
			downloadButton.IsEnabled = false;
			downloadButton.Cursor = Cursors.Wait;
			// A result of 1 from CheckInternetAccess means no access, the opposite of the 0 tested
			// in MainWindow.
			if (InternetChecker.CheckInternetAccess() == 1)
			{
				Hide();
				CompanyRegistrationWindow activationWindow = new CompanyRegistrationWindow();
				activationWindow.ShowDialog();
				Close();
			}
			else
			{
				Uri installerUri = new Uri(AppSettings2.SuccessMessage + "/I.exe");
				try
				{
					WebClient client = new WebClient();
					try
					{
						client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
						client.DownloadFileCompleted += new AsyncCompletedEventHandler(Client_DownloadFileCompleted);
						// The download runs in the background. The button stays disabled unless a
						// synchronous start error re-enables it below.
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
					downloadButton.IsEnabled = true;
				}
				// The cursor is restored once the download has started, not when it ends.
				downloadButton.Cursor = Cursors.Hand;
			}
		}

		private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			ProgressDispatch dispatch = new ProgressDispatch();
			dispatch.Window = this;
			dispatch.ProgressArgs = e;
			// BeginInvoke at Background priority queues the update without waiting for it.
			Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(dispatch.Apply));
		}

		private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			try
			{
				// A failed download goes back to the registration window, as a failed start does.
				if (e.Error != null)
				{
					throw e.Error;
				}
				Process.Start(AppSettings2.DataFolderPath + "\\install.exe");
				Application.Current.Shutdown();
			}
			catch (Exception)
			{
				Close();
				CompanyRegistrationWindow activationWindow = new CompanyRegistrationWindow();
				activationWindow.ShowDialog();
			}
		}

		private void DownloadFinishFile()
		{
			DownloadContext context = new DownloadContext();
			context.Window = this;
			context.fileName = "\\I.txt";
			context.directory = AppSettings2.DataFolderPath;
			// The changes file is fetched from I_finish.exe and saved as I.txt, and ShowChanges
			// reads it as text lines.
			Uri finishUri = new Uri(AppSettings2.SuccessMessage + "/I_finish.exe");
			try
			{
				WebClient client = new WebClient();
				try
				{
					client.DownloadFileAsync(finishUri, context.directory + context.fileName);
					client.DownloadFileCompleted += new AsyncCompletedEventHandler(context.ShowChanges);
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
			// Versions are padded to three digits, so 7 shows as 007.
			versionInfoText.Text = "current version " + AppSettings2.CurrentVersion.ToString("000") + " - new version " + AppSettings2.NewVersion.ToString("000");
			// Only a difference of exactly two starts the download without a click, for example
			// current 10 and new 12.
			if (AppSettings2.NewVersion - AppSettings2.CurrentVersion == 2)
			{
				MessageBox.Show("Version 1." + AppSettings2.ClientFolderName + " Found - update please", AppSettings2.ClientFolderName + "-" + "software update", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				ButtonExtensions.SimulateClick(downloadButton);
			}
		}
	}
}
