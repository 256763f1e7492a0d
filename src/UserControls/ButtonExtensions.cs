/*
 * Lets code click a WPF Button through its UI Automation invoke pattern instead of simulating
 * mouse input.
 */
using System;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    public static class ButtonExtensions
    {
        // Simulates a click on the button
        public static void PerformClick(this Button button)
        {
            // Extension methods can be called on a null reference, so this rejects it explicitly.
            if (button == null)
                throw new ArgumentNullException(nameof(button));

            var peer = new ButtonAutomationPeer(button);
            ((IInvokeProvider)peer).Invoke();
        }
    }
}
