using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shared
{
    public static class Utils
    {
        /// <summary>Facts of these types show in a person's summary (name, sex, birth, death).</summary>
        public static bool IsBioFact(FactTypeID id)
        {
            return id == FactTypeID.Name || id == FactTypeID.Sex || id == FactTypeID.Birth || id == FactTypeID.Death;
        }

        /// <summary>Whether the program speaks the language <paramref name="language"/> ("en"); the invariant culture is English.</summary>
        public static bool CurrentLangIsEnglish(string language)
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            return culture.Equals(CultureInfo.InvariantCulture) || string.Equals(culture.TwoLetterISOLanguageName, language, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The program's help file, beside the program (none ships).</summary>
        public static string GetHelpFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.chm");
        }
    }

    /// <summary>Opens the program's help.</summary>
    public static class HelpUtility
    {
        public static void ShowHelp(string helpFile, HelpNavigator navigator, object keyword)
        {
            Help.ShowHelp(null, helpFile, navigator, keyword);
        }
    }

    /// <summary>Raises an event that may have no handlers.</summary>
    public static class EventHandlerExtensions
    {
        public static void Raise<T>(this EventHandler<T> handler, object sender, T e)
        {
            handler?.Invoke(sender, e);
        }

        public static void Raise(this EventHandler handler, object sender, EventArgs e)
        {
            handler?.Invoke(sender, e);
        }
    }

    /// <summary>What this install is: the free starter edition; nothing sets it otherwise.</summary>
    public class RegistryManager
    {
        public static bool IsStarterEdition = true;
    }

    /// <summary>The payload of MediaChanged.</summary>
    public class MediaEventArgs : EventArgs
    {
    }
}
