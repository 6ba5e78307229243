/*
 * Keeps the user's preferences as typed properties over ApplicationSettingsBase. Each getter and
 * setter goes through the base indexer, using the property's own name as the key. The base class
 * fills any value never set from the DefaultSettingValue text, converted to the property's type.
 * All code reaches one shared instance through Default, and changed values live only in memory
 * until the base class's Save is called.
 */
using System.Configuration;

namespace SalaireAlgerie.Properties
{
    /// <summary>
    /// The user's settings, saved when the main window closes. The defaults are the values that
    /// MainWindowViewModel.ResetDefaultSettings sets.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes from several threads are
        /// serialized. The cast is needed because Synchronized returns the SettingsBase type, not
        /// Settings.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The indexer key must equal the property name, because the base class finds the setting
        /// by that name and throws SettingsPropertyNotFoundException for any other. The getter's
        /// cast unboxes, so the stored object must really be a decimal; the default text "0"
        /// becomes decimal 0.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public decimal SalaireDeBase
        {
            get { return (decimal)this["SalaireDeBase"]; }
            set { this["SalaireDeBase"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("SARL Northwind Labs")]
        public string CompanyName
        {
            get { return (string)this["CompanyName"]; }
            set { this["CompanyName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CompanyLogo
        {
            get { return (string)this["CompanyLogo"]; }
            set { this["CompanyLogo"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Alger Centre")]
        public string LongAddress
        {
            get { return (string)this["LongAddress"]; }
            set { this["LongAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Alger")]
        public string ShortAddress
        {
            get { return (string)this["ShortAddress"]; }
            set { this["ShortAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("16/00-12345678")]
        public string NRC
        {
            get { return (string)this["NRC"]; }
            set { this["NRC"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("012345678")]
        public string RCMebember
        {
            get { return (string)this["RCMebember"]; }
            set { this["RCMebember"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Copyright SALARIX Northwind Labs")]
        public string Footer
        {
            get { return (string)this["Footer"]; }
            set { this["Footer"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("SARL Northwind Labs")]
        public string Header
        {
            get { return (string)this["Header"]; }
            set { this["Header"] = value; }
        }

        /// <summary>
        /// The default text "True" is converted to the bool true, as for LogoPage, Print and
        /// DisplayFileInWord.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool LogoHeader
        {
            get { return (bool)this["LogoHeader"]; }
            set { this["LogoHeader"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool LogoPage
        {
            get { return (bool)this["LogoPage"]; }
            set { this["LogoPage"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Template
        {
            get { return (int)this["Template"]; }
            set { this["Template"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Print
        {
            get { return (bool)this["Print"]; }
            set { this["Print"] = value; }
        }

        /// <summary>
        /// One copy by default; nothing here keeps the value from being set to zero or below.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int NumberOfPrintCopies
        {
            get { return (int)this["NumberOfPrintCopies"]; }
            set { this["NumberOfPrintCopies"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DisplayFileInWord
        {
            get { return (bool)this["DisplayFileInWord"]; }
            set { this["DisplayFileInWord"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DefautPrinter
        {
            get { return (int)this["DefautPrinter"]; }
            set { this["DefautPrinter"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("300")]
        public decimal BasketPremium
        {
            get { return (decimal)this["BasketPremium"]; }
            set { this["BasketPremium"] = value; }
        }

        /// <summary>
        /// Height, Width, Top and Left are doubles defaulting to 700, 1250, 10 and 10. They are
        /// stored as given, with no check that they fit a screen.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("700")]
        public double Height
        {
            get { return (double)this["Height"]; }
            set { this["Height"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1250")]
        public double Width
        {
            get { return (double)this["Width"]; }
            set { this["Width"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public double Top
        {
            get { return (double)this["Top"]; }
            set { this["Top"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public double Left
        {
            get { return (double)this["Left"]; }
            set { this["Left"] = value; }
        }

        /// <summary>
        /// The doubled backslash is the C# escape for one backslash. Both this default and WorkPath
        /// are relative paths, so any file call given them as they stand resolves them against the
        /// process's current directory, not the program's folder.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue(".\\logo.png")]
        public string LogoPath
        {
            get { return (string)this["LogoPath"]; }
            set { this["LogoPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(".\\Bulletin")]
        public string WorkPath
        {
            get { return (string)this["WorkPath"]; }
            set { this["WorkPath"] = value; }
        }
    }
}
