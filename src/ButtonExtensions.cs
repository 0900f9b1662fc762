/*
 * Lets code raise a Button's Click routed event, with the button as source, so its Click handlers
 * run.
 */
using System.Windows.Controls;
using System.Windows;

public static class ButtonExtensions
{
    public static void SimulateClick(this Button button)
    {
        button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent, button));
    }
}
