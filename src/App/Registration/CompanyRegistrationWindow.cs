/*
 * Shows a company's registration details loaded from AppSettings2 and lets the user unlock and
 * edit them after pressing New. On Save it validates the fields, passes them to a MailSender,
 * stores them as a CompanyProfile with the CNPJ encrypted, then copies the stored profile on
 * through ClientDataMapper. The editMode field links the handlers: 0 as loaded, 1 while editing
 * and 2 once a save has begun, and the close buttons ask for confirmation only in mode 1. Enter
 * moves focus from box to box, TextBox_LostFocus recapitalizes a box's words, and closing the
 * window shuts down the whole application.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace App.Registration
{
    public sealed partial class CompanyRegistrationWindow : Window
    {
        /// <summary>
        /// Edit state read by the close, exit and save handlers: 0 as loaded, 1 after New, 2 from
        /// the moment a save passes validation. Only NewButton_Click sets it back to 1, so a
        /// finished or stopped save leaves it at 2, and closing after that skips the confirmation.
        /// </summary>
        private int editMode = 0;

        public CompanyRegistrationWindow()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // In mode 1 the user must confirm before closing, and answering No falls through to
            // the early return below without closing. In modes 0 and 2 the window closes at once.
            // The caption joins AppSettings2.ClientFolderName with a StringTable value.
            if (editMode == 1 && MessageBox.Show(StringTable.jv(1120522380), AppSettings2.ClientFolderName + StringTable.jv(1120522407), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                Close();
                return;
            }
            if (editMode == 1)
            {
                return;
            }
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Nothing opens after this window, so closing it ends the application.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Same confirmation rule as CloseButton_Click, so the two handlers have to be changed
        /// together to keep both buttons behaving alike.
        /// </summary>
        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            if (editMode == 1 && MessageBox.Show(StringTable.jv(1120522380), AppSettings2.ClientFolderName + StringTable.jv(1120522407), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                Close();
                return;
            }
            if (editMode == 1)
            {
                return;
            }
            Close();
        }

        /// <summary>
        /// Enter walks the form in the order company name, trade name, street, number, district,
        /// city, state, zip, cellphone, user. The CNPJ and user boxes have no such handler here.
        /// </summary>
        private void CompanyNameBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                TradeNameBox.Focus();
            }
        }

        private void TradeNameBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                StreetBox.Focus();
            }
        }

        private void CellphoneBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                UserBox.Focus();
            }
        }

        /// <summary>
        /// Fields are locked before values are loaded, so the form opens read-only until New is
        /// pressed. In WPF, MaxLength limits only typed input, so a loaded value longer than its
        /// limit is still shown whole.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LockFields();
            SetMaxLengths();
            LoadFields();
        }

        /// <summary>
        /// Locks all eleven boxes, CnpjBox included.
        /// </summary>
        private void LockFields()
        {
            CnpjBox.IsReadOnly = true;
            CompanyNameBox.IsReadOnly = true;
            TradeNameBox.IsReadOnly = true;
            CellphoneBox.IsReadOnly = true;
            UserBox.IsReadOnly = true;
            StreetBox.IsReadOnly = true;
            NumberBox.IsReadOnly = true;
            DistrictBox.IsReadOnly = true;
            CityBox.IsReadOnly = true;
            StateBox.IsReadOnly = true;
            ZipBox.IsReadOnly = true;
        }

        /// <summary>
        /// CnpjBox is left out here and stays read-only in every mode, so the CNPJ that is sent and
        /// saved is the value LoadFields put there.
        /// </summary>
        private void UnlockFields()
        {
            CompanyNameBox.IsReadOnly = false;
            TradeNameBox.IsReadOnly = false;
            CellphoneBox.IsReadOnly = false;
            UserBox.IsReadOnly = false;
            StreetBox.IsReadOnly = false;
            NumberBox.IsReadOnly = false;
            DistrictBox.IsReadOnly = false;
            CityBox.IsReadOnly = false;
            StateBox.IsReadOnly = false;
            ZipBox.IsReadOnly = false;
        }

        private void SetMaxLengths()
        {
            CnpjBox.MaxLength = 18;
            CompanyNameBox.MaxLength = 60;
            TradeNameBox.MaxLength = 50;
            StreetBox.MaxLength = 50;
            NumberBox.MaxLength = 10;
            DistrictBox.MaxLength = 30;
            CityBox.MaxLength = 50;
            StateBox.MaxLength = 2;
            ZipBox.MaxLength = 10;
            CellphoneBox.MaxLength = 20;
            UserBox.MaxLength = 50;
        }

        /// <summary>
        /// Enters edit mode: Save becomes usable and every field except the CNPJ opens for typing.
        /// </summary>
        private void NewButton_Click(object sender, RoutedEventArgs e)
        {
            editMode = 1;
            NewButton.IsEnabled = false;
            SaveButton.IsEnabled = true;
            UnlockFields();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Marks the first empty field and stops the save there.
            if (HighlightEmptyFields())
            {
                return;
            }
            // A user value that fails the pattern is wiped rather than kept, then focused and
            // marked yellow.
            if (!IsUserValid())
            {
                UserBox.Clear();
                UserBox.Focus();
                UserBox.Background = System.Windows.Media.Brushes.Yellow;
                return;
            }
            // Only mode 1 may go on to save. The mode switches to 2 before sending, so both early
            // returns below leave it at 2 until New is pressed again.
            if (editMode != 1)
            {
                return;
            }
            editMode = 2;
            SaveButton.Cursor = System.Windows.Input.Cursors.Wait;
            // MailSubject is stored in AppSettings2 before the MailSender is created. The sender
            // gets every field as text, plus AppSettings2.RowCount and ProfileName.
            AppSettings2.MailSubject = StringTable.jv(1120522443);
            MailSender mailSender = new MailSender(CnpjBox.Text, CompanyNameBox.Text, TradeNameBox.Text, StreetBox.Text, NumberBox.Text, DistrictBox.Text, CityBox.Text, StateBox.Text, ZipBox.Text, CellphoneBox.Text, UserBox.Text, AppSettings2.RowCount, AppSettings2.ProfileName);
            // LastError and LastResult are read straight after construction, and no other call is
            // made on mailSender. When LastError equals this StringTable value, the message shown
            // ends with LastResult, Save is disabled and New re-enabled, nothing is stored, and
            // the fields stay unlocked.
            if (mailSender.LastError == StringTable.jv(1120518675))
            {
                MessageBox.Show(StringTable.jv(1120518583) + Environment.NewLine + StringTable.jv(1120518653) + Environment.NewLine + Environment.NewLine + StringTable.jv(1120521728) + Environment.NewLine + Environment.NewLine + StringTable.jv(1120521803) + mailSender.LastResult, AppSettings2.ClientFolderName + StringTable.jv(1120518504), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                SaveButton.Cursor = System.Windows.Input.Cursors.Hand;
                SaveButton.IsEnabled = false;
                NewButton.IsEnabled = true;
                return;
            }
            CompanyProfile profile = new CompanyProfile();
            // Only the CNPJ goes through AesCrypto.Encrypt before storage; every other profile
            // field holds the box text as it stands, after any LostFocus recapitalization.
            profile.CNPJ = AesCrypto.Encrypt(CnpjBox.Text);
            profile.Usuário = UserBox.Text;
            profile.RasaoSoc = CompanyNameBox.Text;
            profile.NFantasia = TradeNameBox.Text;
            profile.Logradouro = StreetBox.Text;
            profile.Numero = NumberBox.Text;
            profile.Bairro = DistrictBox.Text;
            profile.Cidade = CityBox.Text;
            profile.UF = StateBox.Text;
            profile.CEP = ZipBox.Text;
            profile.Celular = CellphoneBox.Text;
            try
            {
                if (!File.Exists(AppSettings2.DataFolderPath + StringTable.jv(1120519738)))
                {
                    CompanyProfileStore store = new CompanyProfileStore();
                    store.SaveProfile(profile);
                }
                else
                {
                    CompanyProfileStore store = new CompanyProfileStore();
                    store.SaveProfile(profile);
                }
            }
            catch (Exception ex)
            {
                // A failed save ends here like a failed send: New starts over.
                MessageBox.Show(StringTable.jv(1120518520) + ex.Message);
                SaveButton.Cursor = System.Windows.Input.Cursors.Hand;
                SaveButton.IsEnabled = false;
                NewButton.IsEnabled = true;
                return;
            }
            // On success, the user value becomes AppSettings2.RecipientEmail after the
            // confirmation message, the form is locked again, and ApplyClientData reads the
            // profile back.
            MessageBox.Show(StringTable.jv(1120522469), StringTable.jv(1120522498), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            AppSettings2.RecipientEmail = UserBox.Text;
            NewButton.IsEnabled = true;
            SaveButton.IsEnabled = false;
            LockFields();
            SaveButton.Cursor = System.Windows.Input.Cursors.Hand;
            ApplyClientData();
        }

        /// <summary>
        /// Reloads the profile through CompanyProfileStore.LoadProfile instead of reusing the one
        /// just built, so ClientDataMapper gets whatever the store returns. Any exception from
        /// loading or copying is caught and dropped, and the user sees no message, because the
        /// success message has already been shown.
        /// </summary>
        private void ApplyClientData()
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
        /// UserBox shows AppSettings2.RecipientEmail, the same setting that a successful save
        /// writes.
        /// </summary>
        private void LoadFields()
        {
            CnpjBox.Text = AppSettings2.ClientCnpj;
            CompanyNameBox.Text = AppSettings2.CompanyName;
            TradeNameBox.Text = AppSettings2.TradeName;
            CellphoneBox.Text = AppSettings2.Mobile;
            UserBox.Text = AppSettings2.RecipientEmail;
            StreetBox.Text = AppSettings2.Street;
            NumberBox.Text = AppSettings2.AddressNumber;
            DistrictBox.Text = AppSettings2.District;
            CityBox.Text = AppSettings2.City;
            StateBox.Text = AppSettings2.State;
            ZipBox.Text = AppSettings2.PostalCode;
        }

        /// <summary>
        /// Checks run in form order and stop at the first empty field, so only one box turns yellow
        /// per save. Returns true when a field is empty.
        /// </summary>
        private bool HighlightEmptyFields()
        {
            if (CompanyNameBox.Text == string.Empty)
            {
                CompanyNameBox.Focus();
                CompanyNameBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (TradeNameBox.Text == string.Empty)
            {
                TradeNameBox.Focus();
                TradeNameBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            // Unlike the other boxes, CnpjBox, and CellphoneBox further down, are tested against a
            // StringTable value rather than string.Empty.
            if (CnpjBox.Text == StringTable.jv(1120518442))
            {
                CnpjBox.Focus();
                CnpjBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (StreetBox.Text == string.Empty)
            {
                StreetBox.Focus();
                StreetBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (NumberBox.Text == string.Empty)
            {
                NumberBox.Focus();
                NumberBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (DistrictBox.Text == string.Empty)
            {
                DistrictBox.Focus();
                DistrictBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (CityBox.Text == string.Empty)
            {
                CityBox.Focus();
                CityBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (StateBox.Text == string.Empty)
            {
                StateBox.Focus();
                StateBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (ZipBox.Text == string.Empty)
            {
                ZipBox.Focus();
                ZipBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (CellphoneBox.Text == StringTable.jv(1120522558))
            {
                CellphoneBox.Focus();
                CellphoneBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            if (UserBox.Text == string.Empty)
            {
                UserBox.Focus();
                UserBox.Background = System.Windows.Media.Brushes.Yellow;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a Regex from a StringTable pattern on every call and tests the whole user text
        /// with IsMatch. IsMatch succeeds on a match anywhere in the text unless the pattern itself
        /// is anchored.
        /// </summary>
        private bool IsUserValid()
        {
            return new Regex(StringTable.jv(1120521985)).IsMatch(UserBox.Text);
        }

        private void StreetBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                NumberBox.Focus();
            }
        }

        private void NumberBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                DistrictBox.Focus();
            }
        }

        private void DistrictBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                CityBox.Focus();
            }
        }

        private void CityBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                StateBox.Focus();
            }
        }

        private void StateBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                ZipBox.Focus();
            }
        }

        private void ZipBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                CellphoneBox.Focus();
            }
        }

        /// <summary>
        /// DragMove needs the left mouse button held down, which this MouseLeftButtonDown handler
        /// ensures, so pressing anywhere on the grid drags the window.
        /// </summary>
        private void MainGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Lower-cases the word before comparing it with the five StringTable values, so matching
        /// ignores the case the user typed.
        /// </summary>
        private bool IsConnector(string s)
        {
            return new[] { StringTable.jv(1120518395), StringTable.jv(1120518412), StringTable.jv(1120518405), StringTable.jv(1120518430), StringTable.jv(1120518416) }.Contains(s.ToLower());
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null && !string.IsNullOrEmpty(textBox.Text))
            {
                // Splits on single spaces only. Two spaces in a row give an empty entry, which the
                // else branch keeps empty, and tabs or other separators stay inside a word.
                string[] array = textBox.Text.Split(new char[] { ' ' });
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i].Length > 0 && !IsConnector(array[i]))
                    {
                        // Upper-cases the first character and lower-cases the rest, so "pAULO"
                        // becomes "Paulo" and "SÃO" becomes "São". Connector words go through the
                        // else branch and are lower-cased whole.
                        array[i] = char.ToUpper(array[i][0]).ToString() + array[i].Substring(1).ToLower();
                    }
                    else
                    {
                        array[i] = array[i].ToLower();
                    }
                }
                // The pieces are rejoined with a StringTable value, not with the space character
                // they were split on.
                textBox.Text = string.Join(StringTable.jv(1120518371), array);
            }
        }
    }
}
