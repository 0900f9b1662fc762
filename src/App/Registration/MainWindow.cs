/*
 * Drives a license check on a one-second timer, one stage per tick. Tick 1 loads settings, the
 * stored key, the SKGL machine code and the board serial. Tick 2 syncs the key from a remote list.
 * Tick 3 validates the key and opens the registration, update, result or company window. The
 * stages share state through static AppSettings2 fields and Settings.Default.Licenca, so their
 * order matters. Remote version checks and downloads use HTTP, and closing this window ends the
 * application.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using FraseFacil.Properties;
using SKGL;

namespace App.Registration
{
	public sealed partial class MainWindow : Window, IComponentConnector
	{
		private sealed partial class ProgressUpdate
		{
			public MainWindow Owner;

			public int Value;

			public ProgressUpdate()
			{
			}

			/// <summary>
			/// Runs on the UI thread through Dispatcher.Invoke in SetProgress and copies the
			/// captured value into the owner's progress bar.
			/// </summary>
			internal void Apply()
			{
				Owner.progressBar.Value = Value;
			}
		}

		/// <summary>
		/// DownloadRemoteText throws this in place of a WebException, so SyncLicenseKey can tell a
		/// missing remote list from other failures.
		/// </summary>
		public sealed class DownloadException : Exception
		{
			public DownloadException()
			{
			}
		}

		public sealed class ConfigurationException : Exception
		{
			public ConfigurationException()
			{
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Task updateTask;

		private string licenseInfo;

		private string remoteLicenses;

		private DateTime creationDate;

		private DateTime expireDate;

		private DateTime startDate;

		private DateTime explorerStartDate;

		private int daysLeft;

		private DispatcherTimer timer = new DispatcherTimer();

		private int tickCount = 0;

		private int reservedCount = 0;

		/// <summary>
		/// Set by ValidateLicense: 1 for a non-empty invalid key, 2 for an empty key.
		/// StartApplication picks the result window from it, and 0 shows none.
		/// </summary>
		private int licenseError = 0;

		private List<string> messages = new List<string>{};

		public Task GetUpdateTask()
		{
			return updateTask;
		}

		private void SetUpdateTask(Task task)
		{
			updateTask = task;
		}

		public MainWindow()
		{
			InitializeComponent();
			timer.Tick += new EventHandler(Timer_Tick);
			timer.Interval = new TimeSpan(0, 0, 1);
			// Tick handlers run on the dispatcher only after the constructor returns, so the data
			// folder ensured below exists before the first tick looks for Par_Comp.json.
			timer.Start();
			startDate = DateTime.Now.Date;
			AppSettings2.EnsureDataFolder();
		}

		/// <summary>
		/// Each tick advances one stage, and the order matters: tick 1 fills ClientId, RowCount and
		/// ProfileName, tick 2 matches those against the remote list, and tick 3 validates the
		/// possibly updated ClientId.
		/// </summary>
		private void Timer_Tick(object sender, EventArgs e)
		{
			string text;
			try
			{
				tickCount++;
				// Example: tick 1 shows 33% and tick 3 shows 99%. The count keeps growing on later
				// ticks because the timer is not stopped here.
				messageText.Text = "checking license (" + (tickCount * 33) + "%)";
				SetProgress(tickCount);
				// The progress value equals the tick count, so this message appears on the fifth
				// tick.
				bool isComplete = progressBar.Value == 5;
				if (isComplete)
				{
					messageText.Text = "welcome !!!";
				}
				bool isFirstTick = tickCount == 1;
				if (isFirstTick)
				{
					statusLabel.Content = AppSettings2.ReportFolderName;
					try
					{
						// A default company profile is written on first run so that later
						// LoadCompanyProfile calls have a file to read.
						bool settingsMissing = !File.Exists(AppSettings2.DataFolderPath + "Par_Comp.json");
						if (settingsMissing)
						{
							CompanyProfileStore store = new CompanyProfileStore();
							CompanyProfile profile = new CompanyProfile();
							store.SaveProfile(profile);
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("settings" + ex.Message);
					}
					try
					{
						statusLabel.Content = AppSettings2.ReportFolderName;
						AppSettings2.ClientId = Settings.Default.Licenca;
						LoadCompanyProfile();
						LoadMachineCode();
						// First throws if no explorer process exists. The empty catch then skips
						// the rest of this block, so ProfileName stays unset.
						Process explorer = Enumerable.First<Process>(Process.GetProcessesByName("explorer"));
						explorerStartDate = explorer.StartTime.Date;
						AppSettings2.ProfileName = GetWmiValue("win32_BaseBoard");
					}
					catch (Exception)
					{
					}
				}
				bool isSecondTick = tickCount == 2;
				if (isSecondTick)
				{
					NtpTimeChecker.CheckExpiration();
					SyncLicenseKey();
				}
				bool isThirdTick = tickCount == 3;
				if (isThirdTick)
				{
					try
					{
						StartApplication();
						Hide();
						CompanyRegistrationWindow activationWindow = new CompanyRegistrationWindow();
						// The dialog blocks here and opens after StartApplication returns from
						// whichever window it chose.
						activationWindow.ShowDialog();
					}
					catch (Exception)
					{
					}
				}
				text = messageText.Text;
				bool licenseOk = text == "lic ok";
				if (licenseOk)
				{
					Application.Current.Shutdown();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Loading" + ex.Message);
			}
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Reads SerialNumber of the win32_BaseBoard instance keyed by Tag, and a null or empty tag
		/// falls back to the class name. A missing instance throws from Get, which callers must
		/// catch.
		/// </summary>
		public string GetWmiValue(string tag)
		{
			bool isEmpty = tag == string.Empty || tag == null;
			if (isEmpty)
			{
				tag = "win32_BaseBoard";
			}
			ManagementObject managementObject = new ManagementObject("win32_BaseBoard.Tag=\"" + tag + "\"");
			managementObject.Get();
			string serialNumber = managementObject["SerialNumber"].ToString();
			return serialNumber;
		}

		public void SetProgress(int value)
		{
			ProgressUpdate update = new ProgressUpdate();
			update.Owner = this;
			update.Value = value;
			// Timer ticks already run on the UI thread and set the bar directly. Other threads go
			// through the dispatcher and wait for it.
			if (CheckAccess())
			{
				progressBar.Value = update.Value;
			}
			else
			{
				Dispatcher.Invoke(new Action(update.Apply));
			}
		}

		/// <summary>
		/// Checks ClientId with SKGL Validate, using ProductLabel as the secret. On success it
		/// stores the dates and days left and sets FailCount to 1, which StartApplication reads as
		/// licensed. Otherwise FailCount is 0 and licenseError records why.
		/// </summary>
		private void ValidateLicense()
		{
			try
			{
				Validate validate = new Validate();
				// RowCount is refreshed with this machine's code so that CheckMachineBinding can
				// compare the stored ColumnCount against it.
				AppSettings2.RowCount = validate.MachineCode;
				validate.secretPhase = AppSettings2.ProductLabel;
				validate.Key = AppSettings2.ClientId;
				bool isValid = validate.IsValid && validate.IsOnRightMachine && !validate.IsExpired;
				if (isValid)
				{
					licenseInfo = "systemkey valid from " + validate.CreationDate.ToShortDateString() + " to " + validate.ExpireDate.ToShortDateString() + " days left : " + validate.DaysLeft.ToString();
					creationDate = validate.CreationDate.Date;
					expireDate = validate.ExpireDate.Date;
					daysLeft = validate.DaysLeft;
					AppSettings2.NextBackupTime = expireDate;
					AppSettings2.BackupRetryCount = daysLeft;
					// A creation date later than today means the system clock is behind the key's
					// issue date.
					bool badClock = creationDate > DateTime.Now.Date;
					if (badClock)
					{
						MessageBox.Show("bad system date or bad system clock", AppSettings2.ClientFolderName + "-" + "bad clock", MessageBoxButton.OK, MessageBoxImage.Exclamation);
						Application.Current.Shutdown();
					}
					AppSettings2.FailCount = 1;
				}
				else
				{
					AppSettings2.FailCount = 0;
					bool keyEmpty = AppSettings2.ClientId == string.Empty;
					if (keyEmpty)
					{
						MessageBox.Show("the activation key is empty, please contact you dealer." + Environment.NewLine + Environment.NewLine + "your " + AppSettings2.ClientFolderName + " install code is : " + Environment.NewLine + "put the install code in the email" + Environment.NewLine + "Find the activation system key in the email and enter it in the window below " + AppSettings2.RecipientEmail, AppSettings2.ClientFolderName + "-" + "missing key", MessageBoxButton.OK, MessageBoxImage.Exclamation);
						licenseError = 2;
					}
					else
					{
						MessageBox.Show("the activation key is not valid on this computer or network adapter with encryption." + Environment.NewLine + Environment.NewLine + "To change your activation key you must contact the soft provider." + Environment.NewLine + Environment.NewLine + Environment.NewLine + "contact the soft provider today.", "invalid activation key", MessageBoxButton.OK, MessageBoxImage.Exclamation);
						licenseError = 1;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one from Validate, lands here and leaves FailCount and
				// licenseError as they were.
				MessageBox.Show("invalid server date" + ex.Message);
			}
		}

		/// <summary>
		/// Runs only when a binding was stored, meaning ColumnCount or ContactName is set. If the
		/// stored code or board serial differs from the current one, ClientCnpj is cleared, and
		/// StartApplication treats that as a missing key. Example: a stored 1000 against a current
		/// RowCount of 2000 clears it.
		/// </summary>
		private void CheckMachineBinding()
		{
			bool isBound = AppSettings2.ColumnCount != 0 || AppSettings2.ContactName != string.Empty;
			if (isBound)
			{
				bool machineChanged = AppSettings2.ColumnCount != AppSettings2.RowCount || AppSettings2.ContactName != AppSettings2.ProfileName;
				if (machineChanged)
				{
					AppSettings2.ClientCnpj = string.Empty;
				}
			}
		}

		/// <summary>
		/// Routes to one window. An empty ClientCnpj, before or after the binding check, opens
		/// registration. A licensed state opens the update or company window, and an unlicensed one
		/// opens a result window.
		/// </summary>
		private void StartApplication()
		{
			bool keyMissing = AppSettings2.ClientCnpj == string.Empty;
			if (keyMissing)
			{
				MessageBox.Show("the activation key is missing, if youre sure the key is correct, verify readonly right or contact the soft provider", AppSettings2.ClientFolderName + "-", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				Hide();
				RegistrationWindow registrationWindow = new RegistrationWindow();
				registrationWindow.ShowDialog();
			}
			else
			{
				ValidateLicense();
				CheckMachineBinding();
				bool keyCleared = AppSettings2.ClientCnpj == string.Empty;
				if (keyCleared)
				{
					MessageBox.Show("the activation key is missing, if youre sure the key is correct, verify readonly right or contact the soft provider", AppSettings2.ClientFolderName + "-", MessageBoxButton.OK, MessageBoxImage.Exclamation);
					Hide();
					RegistrationWindow registrationWindow = new RegistrationWindow();
					registrationWindow.ShowDialog();
				}
				else
				{
					bool isLicensed = AppSettings2.FailCount == 1;
					if (isLicensed)
					{
						try
						{
							// Deleting a marker file tests that the data folder is writable. A
							// failure shows the read-only prompt, but startup continues.
							FileInfo markerFile = new FileInfo(AppSettings2.DataFolderPath + "\\0.txt");
							bool exists = markerFile.Exists;
							if (exists)
							{
								markerFile.Delete();
							}
						}
						catch (Exception)
						{
							bool openOrder = MessageBox.Show("your license is on protected read only flash drive" + Environment.NewLine + "the application cant start" + AppSettings2.ClientFolderName + "drive is read only" + Environment.NewLine + "contact the soft provider today", AppSettings2.ClientFolderName + "-" + "read only device", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
							if (openOrder)
							{
								Process.Start("explorer.exe", "https://shop.example/order");
							}
						}
						// CheckInternetAccess returns 0 for access, while ConnectivityChecker uses
						// 1 for no connection.
						bool hasInternet = InternetChecker.CheckInternetAccess() == 0;
						if (hasInternet)
						{
							bool noConnection = ConnectivityChecker.CheckInternetConnection() == 1;
							if (noConnection)
							{
								Hide();
								CompanyRegistrationWindow activationWindow = new CompanyRegistrationWindow();
								activationWindow.ShowDialog();
							}
							else
							{
								// Status 0 means up to date, 1 means a newer remote version, and 2
								// means an HTTP failure, so the app runs offline. Status 3 matches
								// no case and opens no window here.
								int updateStatus = GetUpdateStatus();
								switch (updateStatus)
								{
								case 0:
									Hide();
									CompanyRegistrationWindow currentWindow = new CompanyRegistrationWindow();
									currentWindow.ShowDialog();
									break;
								case 1:
									Hide();
									UpdateWindow updateWindow = new UpdateWindow();
									updateWindow.ShowDialog();
									break;
								case 2:
									Hide();
									CompanyRegistrationWindow offlineWindow = new CompanyRegistrationWindow();
									offlineWindow.ShowDialog();
									break;
								}
							}
						}
						else
						{
							try
							{
								// Without internet only the profile is reloaded and no window
								// opens here. Tick 3 opens the company window after this returns.
								LoadCompanyProfile();
							}
							catch (Exception)
							{
							}
						}
					}
					else
					{
						Hide();
						// A licenseError of 0, as after an exception in ValidateLicense, shows no
						// result window.
						bool invalidKey = licenseError == 1;
						if (invalidKey)
						{
							ResultWindow invalidResult = new ResultWindow();
							invalidResult.lg.Visibility = Visibility.Hidden;
							invalidResult.le.Visibility = Visibility.Hidden;
							invalidResult.kv.Visibility = Visibility.Visible;
							invalidResult.kr.Visibility = Visibility.Hidden;
							invalidResult.ks.Visibility = Visibility.Hidden;
							invalidResult.kz.Visibility = Visibility.Hidden;
							invalidResult.ShowDialog();
						}
						bool missingKey = licenseError == 2;
						if (missingKey)
						{
							ResultWindow missingResult = new ResultWindow();
							missingResult.lg.Visibility = Visibility.Visible;
							missingResult.lg.Text = "missing licence key";
							missingResult.kr.Visibility = Visibility.Hidden;
							missingResult.le.Visibility = Visibility.Hidden;
							missingResult.ks.Visibility = Visibility.Hidden;
							missingResult.kw.Visibility = Visibility.Hidden;
							missingResult.kz.Visibility = Visibility.Visible;
							missingResult.ShowDialog();
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills RowCount with the SKGL machine code on tick 1 so that SyncLicenseKey can match it
		/// on tick 2.
		/// </summary>
		private void LoadMachineCode()
		{
			try
			{
				Validate validate = new Validate();
				AppSettings2.RowCount = validate.MachineCode;
			}
			catch (Exception ex)
			{
				MessageBox.Show(AppSettings2.ClientFolderName + " load error !" + Environment.NewLine + "check the internet connection" + Environment.NewLine + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Example: a remote 12 against a current 11 returns 1, and an equal or lower version
		/// returns 0. A FormatException from a non-numeric version line is not caught here.
		/// </summary>
		public int GetUpdateStatus()
		{
			try
			{
				if (GetRemoteVersion() > AppSettings2.CurrentVersion)
				{
					return 1;
				}
				return 0;
			}
			catch (HttpRequestException)
			{
				return 2;
			}
			catch (InvalidOperationException)
			{
				return 3;
			}
		}

		private int GetRemoteVersion()
		{
			// These ServicePointManager settings are process-wide and also apply to later
			// WebClient requests.
			ServicePointManager.Expect100Continue = true;
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			HttpClient client = new HttpClient();
			try
			{
				// GetResult rethrows the HttpRequestException itself, not an AggregateException,
				// so GetUpdateStatus can catch it.
				string content = client.GetStringAsync(AppSettings2.SuccessMessage + "/1"+".txt").GetAwaiter().GetResult();
				string[] lines = content.Split(new char[]{'\n'});
				// The version sits on the second line: content "x\n12\n" yields 12, and Trim drops
				// a trailing \r. A one-line file reaches the throw below, which becomes status 3.
				if (lines.Length > 1)
				{
					int version = int.Parse(lines[1].Trim());
					AppSettings2.NewVersion = version;
					return version;
				}
			}
			finally
			{
				client.Dispose();
			}
			throw new InvalidOperationException("the date and the version failed to load");
		}

		/// <summary>
		/// Downloads the remote license list next to the version file and decodes it as text.
		/// Network errors become DownloadException.
		/// </summary>
		public static string DownloadRemoteText()
		{
			ServicePointManager.Expect100Continue = true;
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			WebClient client = new WebClient();
			try
			{
				byte[] data = client.DownloadData(new Uri(AppSettings2.SuccessMessage + "/1"+".dat"));
				MemoryStream stream = new MemoryStream(data);
				try
				{
					StreamReader reader = new StreamReader(stream);
					try
					{
						return reader.ReadToEnd();
					}
					finally
					{
						reader.Dispose();
					}
				}
				finally
				{
					stream.Dispose();
				}
			}
			catch (WebException)
			{
				throw new DownloadException();
			}
			finally
			{
				client.Dispose();
			}
		}

		/// <summary>
		/// Updates the stored key from the remote list when online. Entries split by the separator
		/// literal hold machineCode|profileName|key, and the first entry matching RowCount and
		/// ProfileName wins.
		/// </summary>
		private void SyncLicenseKey()
		{
			try
			{
				bool isConnected = ConnectivityChecker.CheckInternetConnection() == 0;
				if (isConnected)
				{
					remoteLicenses = DownloadRemoteText().Trim();
					string[] entries = remoteLicenses.Split(new string[]{"!!GL!^FF^Code!1!!0"}, StringSplitOptions.RemoveEmptyEntries);
					string foundKey = string.Empty;
					foreach (string entry in entries)
					{
						string[] parts = entry.Split(new char[]{'|'});
						// Entries without exactly three fields are skipped. A non-numeric code
						// throws, and the general catch abandons the whole sync.
						bool isComplete = parts.Length == 3;
						if (isComplete)
						{
							string machineCode = parts[0];
							string profileName = parts[1];
							string key = parts[2];
							bool matches = Convert.ToInt32(machineCode) == AppSettings2.RowCount && profileName == AppSettings2.ProfileName;
							if (matches)
							{
								foundKey = key;
								break;
							}
						}
					}
					// Example: a non-empty list without a match turns a stored key into "1" and
					// keeps an empty key empty. An empty list leaves the key untouched.
					bool notListed = remoteLicenses.Length > 0 && string.IsNullOrEmpty(foundKey);
					if (notListed)
					{
						bool keyEmpty = AppSettings2.ClientId == string.Empty;
						if (keyEmpty)
						{
							Settings.Default.Licenca = string.Empty;
							Settings.Default.Save();
							AppSettings2.ClientId = Settings.Default.Licenca;
						}
						else
						{
							Settings.Default.Licenca = "1";
							Settings.Default.Save();
							AppSettings2.ClientId = Settings.Default.Licenca;
						}
					}
					else
					{
						// A matching key that differs from the current one is saved to settings
						// and copied into ClientId before tick 3 validates it.
						bool keyChanged = !string.IsNullOrEmpty(foundKey.Trim()) && foundKey != AppSettings2.ClientId.Trim();
						if (keyChanged)
						{
							Settings.Default.Licenca = foundKey.Trim();
							Settings.Default.Save();
							AppSettings2.ClientId = Settings.Default.Licenca;
						}
					}
					LoadCompanyProfile();
				}
			}
			catch (DownloadException)
			{
				// Only a download failure is reported, through MailSubject and a MailSender. Other
				// failures are swallowed.
				AppSettings2.MailSubject = AppSettings2.ClientFolderName + "install.lic does not exist on soft provider server";
				new MailSender("not authorised");
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reads the saved profile and copies it through ClientDataMapper, and any failure is
		/// swallowed.
		/// </summary>
		private void LoadCompanyProfile()
		{
			try
			{
				CompanyProfileStore store = new CompanyProfileStore();
				CompanyProfile profile = store.LoadProfile();
				ClientDataMapper.CopyClientData(profile);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Hide, used before each dialog, does not raise Closing. Only closing this window ends the
		/// application here.
		/// </summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			Application.Current.Shutdown();
		}
	}
}
