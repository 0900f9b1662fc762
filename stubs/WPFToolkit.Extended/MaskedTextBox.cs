// Stand-in for the masked text box of the WPF toolkit (assembly WPFToolkit.Extended), which
// NuGet does not serve here. The program's XAML sets no Mask, so it is a plain TextBox.
namespace Microsoft.Windows.Controls
{
    public class MaskedTextBox : System.Windows.Controls.TextBox
    {
    }
}
