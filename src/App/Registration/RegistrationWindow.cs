/*
 * Collects a company's registration details in a WPF form, checks them field by field, saves them
 * through CompanyProfileStore and sends them with MailSender. Return is turned into Tab, so the
 * user moves through the fields by pressing Enter, and name fields are recased when they lose
 * focus. A submit stops at the first failing check and highlights that box in yellow. After
 * sending, MailSender's LastError decides whether the form stays open or closes and opens
 * CompanyRegistrationWindow or ResultWindow. The navigating field links OnSubmitClick to
 * OnRootWindowClosing: closing the window while it is 0 shuts the application down, so it is set
 * to 1 before each Close in OnSubmitClick.
 */
namespace App.Registration
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Linq;
    using System.Management;
    using System.Net.NetworkInformation;
    using System.Security;
    using System.Security.Principal;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    
    public sealed partial class RegistrationWindow : Window
    {
        /// <summary>
        /// Stays 0 until OnSubmitClick hands off to another window. OnRootWindowClosing reads it to
        /// tell that hand-off apart from the user closing the form.
        /// </summary>
        int navigating = 0;
    
        public RegistrationWindow()
        {
            this.InitializeComponent();
            // PreviewKeyDown is hooked only once the window has loaded, in OnLoaded.
            Loaded += OnLoaded;
        }
    
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.PreviewKeyDown += new KeyEventHandler(OnPreviewKeyDown);
        }
    
        void OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Feeds a synthetic Tab key-down through the input manager, so focus moves to the
                // next control as if Tab had been pressed. Marking the Return event handled keeps
                // it from reaching the focused control.
                InputManager.Current.ProcessInput(new KeyEventArgs(
                Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab)
                { RoutedEvent = Keyboard.KeyDownEvent });
                e.Handled = true;
            }
        }
    
        /// <summary>
        /// Recases each space-separated word. For example, "JOAO DA silva" becomes "Joao da Silva":
        /// "DA" is in the preposition list and is lowered, while the other words get an upper-case
        /// first letter and a lower-case rest.
        /// </summary>
        void OnNameFieldLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    // Splitting on single spaces keeps empty entries where spaces repeat. Those
                    // entries take the else branch and stay empty, so the Join puts the original
                    // spacing back.
                    string[] words = textBox.Text.Split(' ');
                    for (int i = 0; i < words.Length; i++)
                    {
                        if (words[i].Length > 0 && !IsPreposition(words[i]))
                        {
                            words[i] = char.ToUpper(words[i][0]) + words[i].Substring(1).ToLower();
                        }
                        else
                        {
                            words[i] = words[i].ToLower();
                        }
                    }
                    textBox.Text = string.Join(" ", words);
                }
            }
        }
    
        /// <summary>
        /// Matches without regard to case by lowering the word before checking it against a fixed
        /// list of five short words.
        /// </summary>
        bool IsPreposition(string word)
        {
            string[] prepositions = new string[] { "de", "da", "do", "das", "dos" };
            return prepositions.Contains(word.ToLower());
        }
    
        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure, so each click focuses
        /// and highlights only one box. The yellow background is not reset here.
        /// </summary>
        void OnSubmitClick(object sender, RoutedEventArgs e)
        {
            // The CNPJ and ZIP boxes are compared with stored StringTable values rather than
            // string.Empty, unlike the other boxes.
            if (CnpjBox.Text == StringTable.jv(1120518442))
            {
                CnpjBox.Focus();
                CnpjBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (CompanyNameBox.Text == string.Empty)
            {
                CompanyNameBox.Focus();
                CompanyNameBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (TradeNameBox.Text == string.Empty)
            {
                TradeNameBox.Focus();
                TradeNameBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (StreetBox.Text == string.Empty)
            {
                StreetBox.Focus();
                StreetBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (NumberBox.Text == string.Empty)
            {
                NumberBox.Focus();
                NumberBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (NeighborhoodBox.Text == string.Empty)
            {
                NeighborhoodBox.Focus();
                NeighborhoodBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (CityBox.Text == string.Empty)
            {
                CityBox.Focus();
                CityBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (StateBox.Text == string.Empty)
            {
                StateBox.Focus();
                StateBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (ZipCodeBox.Text == StringTable.jv(1120518451))
            {
                ZipCodeBox.Focus();
                ZipCodeBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else if (CnpjValidator.IsValidCnpj(CnpjBox.Text) == false)
            {
                // A CNPJ that fails CnpjValidator is reported in a message box, then cleared and
                // refocused.
                System.Windows.MessageBox.Show(StringTable.jv(1120518467),
                    AppSettings2.ClientFolderName + StringTable.jv(1120518504), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                CnpjBox.Text = string.Empty;
                CnpjBox.Focus();
            }
            else if (IsValidEmail() == false)
            {
                // A UserNameBox text that fails IsValidEmail is cleared before the box is
                // refocused.
                UserNameBox.Clear();
                UserNameBox.Focus();
                UserNameBox.Background = System.Windows.Media.Brushes.Yellow;
            }
            else
            {
                // The button shows a wait cursor during the save and send. Each later branch that
                // ends the flow sets it back to Hand.
                SubmitButton.Cursor = System.Windows.Input.Cursors.Wait;
    
                // ATUALIZA ARQUIVO JSON COM DADOS DA EMPRESA
                CompanyProfile paInfoEmpresa = new CompanyProfile();
                // Only the CNPJ is passed through AesCrypto before storage. The other fields are
                // copied as typed.
                paInfoEmpresa.CNPJ = AesCrypto.Encrypt(CnpjBox.Text);
                paInfoEmpresa.Usuário = UserNameBox.Text;
                paInfoEmpresa.RasaoSoc = CompanyNameBox.Text;
                paInfoEmpresa.NFantasia = TradeNameBox.Text;
                paInfoEmpresa.Logradouro = StreetBox.Text;
                paInfoEmpresa.Numero = NumberBox.Text;
                paInfoEmpresa.Bairro = NeighborhoodBox.Text;
                paInfoEmpresa.Cidade = CityBox.Text;
                paInfoEmpresa.UF = StateBox.Text;
                paInfoEmpresa.CEP = ZipCodeBox.Text;
                paInfoEmpresa.Celular = PhoneBox.Text;
                try
                {
                    if (File.Exists(AppSettings2.DataFolderPath + StringTable.jv(1120519738)) == false)
                    {
                        CompanyProfileStore store = new CompanyProfileStore();
                        store.SaveProfile(paInfoEmpresa);
                    }
                    else
                    {
                        CompanyProfileStore store = new CompanyProfileStore();
                        store.SaveProfile(paInfoEmpresa);
                    }
                }
                catch (Exception x)
                {
                    // A failed save is reported, but the mail step below still runs.
                    System.Windows.MessageBox.Show(StringTable.jv(1120518520) + x.Message);
                }
    
                // REGISTRA USUARIO
                AppSettings2.MailSubject = StringTable.jv(1120518573);
                // MailSender is given the unencrypted CNPJ along with the other fields. Its
                // LastError and LastResult are read right after construction.
                MailSender mail = new MailSender(CnpjBox.Text, CompanyNameBox.Text, TradeNameBox.Text, StreetBox.Text, NumberBox.Text, NeighborhoodBox.Text, CityBox.Text, StateBox.Text, ZipCodeBox.Text, PhoneBox.Text, UserNameBox.Text, AppSettings2.RowCount, AppSettings2.ProfileName);
                // When LastError equals this stored value, the user is shown LastResult and the
                // form stays open.
                if (mail.LastError == StringTable.jv(1120518675))
                {
                    System.Windows.MessageBox.Show(StringTable.jv(1120518583) + System.Environment.NewLine +
                    StringTable.jv(1120518653) + System.Environment.NewLine + System.Environment.NewLine + StringTable.jv(1120521728) +
                    System.Environment.NewLine + System.Environment.NewLine + StringTable.jv(1120521803) + mail.LastResult,
                    AppSettings2.ClientFolderName + StringTable.jv(1120518504), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    SubmitButton.Cursor = System.Windows.Input.Cursors.Hand;
                }
                else
                {
                    System.Windows.MessageBox.Show(System.Environment.NewLine + System.Environment.NewLine +
                    StringTable.jv(1120521816) + System.Environment.NewLine + StringTable.jv(1120521862) + UserNameBox.Text,
                    AppSettings2.ClientFolderName + StringTable.jv(1120518504), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    // Reloads the saved profile and passes it to ClientDataMapper.CopyClientData.
                    // Any exception here is caught and ignored, so the navigation below still
                    // happens.
                    try
                    {
                        CompanyProfileStore store = new CompanyProfileStore();
                        CompanyProfile paInfoEmpresa2 = store.LoadProfile();
                        ClientDataMapper.CopyClientData(paInfoEmpresa2);
                    }
                    catch (Exception)
                    {
                    }
    
                    // A FailCount of exactly 1 opens CompanyRegistrationWindow. Any other value
                    // opens ResultWindow with RegistrationSentText visible, after MaxAttempts is
                    // set to 200.
                    if (AppSettings2.FailCount == 1)
                    {
                        // Set before Close so that OnRootWindowClosing does not shut the
                        // application down while the next dialog opens.
                        navigating = 1;
                        SubmitButton.Cursor = System.Windows.Input.Cursors.Hand;
                        this.Close();
                        CompanyRegistrationWindow ppPrincipal = new CompanyRegistrationWindow();
                        ppPrincipal.ShowDialog();
                    }
                    else
                    {
                        navigating = 1;
                        SubmitButton.Cursor = System.Windows.Input.Cursors.Hand;
                        this.Close();
                        ResultWindow ppIndex = new ResultWindow();
                        AppSettings2.MaxAttempts = 200;
                        ppIndex.RegistrationSentText.Visibility = System.Windows.Visibility.Visible;
                        ppIndex.ShowDialog();
                    }
                }
            }
        }
    
        /// <summary>
        /// The exit and close buttons ask the same yes/no question and shut down the whole
        /// application on Yes. No leaves the form open.
        /// </summary>
        void OnExitClick(object sender, RoutedEventArgs e)
        {
            if (System.Windows.MessageBox.Show(StringTable.jv(1120521949),
                    AppSettings2.ClientFolderName + StringTable.jv(1120521969),
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }
    
        void OnCloseClick(object sender, RoutedEventArgs e)
        {
            if (System.Windows.MessageBox.Show(StringTable.jv(1120521949),
                    AppSettings2.ClientFolderName + StringTable.jv(1120521969),
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }
    
        bool IsValidEmail()
        {
            string sEmail = UserNameBox.Text;
            // A new Regex is built from StringTable on each call. IsMatch succeeds if the pattern
            // matches anywhere in the text, so any anchoring has to be in the stored pattern
            // itself.
            Regex regex = new Regex(StringTable.jv(1120521985));
            if (regex.IsMatch(sEmail))
                return true;
            else
                return false;
        }
    
        /// <summary>
        /// Hides the help button and hint text at start and puts focus on CnpjBox, the first field
        /// checked on submit.
        /// </summary>
        void OnRootWindowLoaded(object sender, RoutedEventArgs e)
        {
            HelpButton.Visibility = Visibility.Hidden;
            HintText.Visibility = Visibility.Hidden;
            CnpjBox.Focus();
        }
    
        void OnRootWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // navigating is 0 when the user closes the window directly rather than through a
            // submit hand-off, so the whole application ends here.
            if (navigating == 0)
            {
                // encerra o programa
                System.Windows.Application.Current.Shutdown();
            }
        }
    }
}
