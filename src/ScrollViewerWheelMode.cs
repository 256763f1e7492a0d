/*
 * Defines a three-value setting for how a scroll viewer treats mouse-wheel input.
 */
using System.Windows.Threading;
using WelvaVia.Class;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

using System.Windows.Markup;
using System.Windows.Resources;



namespace WelvaVia
{
    public enum ScrollViewerWheelMode
    {
        /// <summary>
        /// Values lack explicit numbers, so they run 0, 1, 2 in order.
        /// </summary>
        Normal,
        OnlyVisible,
        Auto
    }
}
