/*
 * Loads the string resource dictionary for a language picked by index, merges it into the window's
 * resources and records that index.
 */
namespace WelvaVia
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// switch special language
        /// </summary>
        public void LanguageSwitch(int code)
        {
            try
            {
                // A code outside the array throws; the empty catch then leaves resources and
                // Now_Langage unchanged.
                string strLanguage = strLanguageCode[code];
                System.Windows.ResourceDictionary ChinesDic = new System.Windows.ResourceDictionary();
                ChinesDic.Source = new Uri("ResourceDictionary/StringResource." + strLanguage + ".xaml", UriKind.Relative);
                // In WPF, later merged dictionaries win key lookups, so the newest language
                // overrides earlier ones, which stay merged.
                this.Resources.MergedDictionaries.Add(ChinesDic);
                // Reached only if the dictionary loaded without throwing.
                Now_Langage = code;

            }
            catch
            {
            }
        }
    }
}
