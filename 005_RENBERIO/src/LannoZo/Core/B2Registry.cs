/*
 * Opens the program's registry keys in one of two modes and exposes values read from them as
 * string properties. In Application mode the constructor opens the program key under the local
 * machine hive and then its Db subkey, recording any failure in ErrorMsg instead of throwing. In
 * Installer mode it looks for the setup uninstall entry, trying the current user hive before the
 * local machine one and, when greedy is true, the Wow6432Node paths too. Failures there are
 * ignored.
 */
using System;
using System.Security;
using Microsoft.Win32;

namespace RENBERIO.LannoZo.Core
{
    public class B2Registry
    {
        /// <summary>
        /// Value names inside the Db subkey.
        /// </summary>
        private const string KeyDbServerName = "DbSqlServerName";
        private const string KeyDbUserName = "DbUserName";
        private const string KeyDbUserPassword = "DbUserPassword";
        private const string KeyDbName = "DbName";

        // subkey to access to registry keys
        public readonly RegistryKey B2NSubKey;
        /// <summary>
        /// Null when the key could not be opened or belongs to the other mode: Application mode
        /// sets only the first and third fields, Installer mode only the second.
        /// </summary>
        public readonly RegistryKey B2NInstallerSubKey;
        public readonly RegistryKey B2NDbSubKey;

        // name of database
        public string DbName
        {
            // Each read queries the registry again and nothing is cached; a missing value comes
            // back as an empty string.
            get { return GetDbName(); }
        }

        // name of SQL server
        public string SqlServerName
        {
            get { return GetSqlServerName(); }
        }

        // database user name
        public string DbUserName
        {
            get { return GetDbUserName(); }
        }

        // database user passwrod
        public string DbUserPassword
        {
            get { return GetDbUserPassword(); }
        }

        public string InstalledComponents
        {
            get { return GetInstalledComponents(); }
        }

        public string SetupType
        {
            get { return GetSetupType(); }
        }

        /// <summary>
        /// Set only by the Application-mode constructor; it stays null when every key opened, and
        /// always in Installer mode.
        /// </summary>
        public string ErrorMsg { get; set; }

        public enum Mode
        {
            Application = 0,
            Installer = 1
        };

        public B2Registry(Mode mode, bool greedy)
        {
            if (mode == Mode.Application)
            {
                try
                {
                    // Formatting with an empty string gives the plain path; the same template
                    // takes the Wow6432Node segment further down.
                    string s = string.Format(@"Software\{0}Wellaren Inform\Balance2N", "");

                    // A 64-bit process, and a 32-bit process on a 32-bit system, both use the
                    // plain path; only a 32-bit process on a 64-bit system spells out the
                    // Wow6432Node path.
                    if (Environment.Is64BitProcess)
                    {
                        B2NSubKey = Registry.LocalMachine.OpenSubKey(s);
                    }
                    else if (Environment.Is64BitOperatingSystem)
                    {
                        s = string.Format(@"Software\{0}Wellaren Inform\Balance2N", @"Wow6432Node\");

                        B2NSubKey = Registry.LocalMachine.OpenSubKey(s);
                    }
                    else
                    {
                        s = string.Format(@"Software\{0}Wellaren Inform\Balance2N", "");

                        B2NSubKey = Registry.LocalMachine.OpenSubKey(s);
                    }

                    // OpenSubKey returns null for a missing key; that case is reported here and
                    // ends the constructor before the Db subkey is tried.
                    if (B2NSubKey == null)
                    {
                        ErrorMsg = "Не удалось прочитать из реестра параметры Баланс-2Н: " + s;
                        return;
                    }
                }
                catch (SecurityException ex)
                {
                    // Access denial is caught before the general handler so it gets its own advice
                    // text; both handlers leave the key null and end the constructor.
                    ErrorMsg = "Не удалось прочитать из реестра параметры Баланс-2Н.\n" +
                               "Обратитесь к администратору для проверки прав доступа к реестру." + ex.Message;
                    B2NSubKey = null;
                    return;
                }
                catch (Exception ex)
                {
                    ErrorMsg = "Не удалось прочитать из реестра параметры Баланс-2Н\n" + ex.Message;
                    B2NSubKey = null;
                    return;
                }

                try
                {
                    if (B2NSubKey != null)
                        B2NDbSubKey = B2NSubKey.OpenSubKey("Db");

                    if (B2NDbSubKey == null)
                    {
                        ErrorMsg = "Не удалось прочитать из реестра параметры соединения с БД Баланс-2Н.";
                        return;
                    }
                }
                catch (SecurityException ex)
                {
                    ErrorMsg = "Не удалось прочитать из реестра параметры соединения с БД Баланс-2Н.\n" +
                               "Обратитесь к администратору для проверки прав доступа к реестру." + ex.Message;
                    // Unlike the first block, these handlers do not return, but nothing follows
                    // them in Application mode anyway.
                    B2NDbSubKey = null;
                }
                catch (Exception ex)
                {
                    ErrorMsg = "Не удалось прочитать из реестра параметры соединения с БД Баланс-2Н\n" + ex.Message;
                    B2NDbSubKey = null;
                }
            }
            else if (mode == Mode.Installer)
            {
                string s;

                try
                {
                    // Each lookup has its own empty catch, so a failure on one hive still lets the
                    // next one be tried; the outer catch swallows anything left over.
                    try
                    {
                        //HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{A19C1F30-C4FE-45A7-BD9B-C42ADD634630}_is1 (Inno Setup: Selected Components; Inno Setup: Setup Type)
                        s = string.Format(@"Software\{0}Microsoft\Windows\CurrentVersion\Uninstall\", "") +
                            "{" + B2Constants.AppGuid + "}_is1";
                        // The key name is the uninstall path followed by the application
                        // identifier in braces, with a suffix appended.
                        B2NInstallerSubKey = Registry.CurrentUser.OpenSubKey(s);
                    }
                    catch (Exception)
                    {
                    }

                    if (B2NInstallerSubKey == null)
                    {
                        try
                        {
                            //HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{A19C1F30-C4FE-45A7-BD9B-C42ADD634630}_is1 (Inno Setup: Selected Components; Inno Setup: Setup Type)
                            s = string.Format(@"Software\{0}Microsoft\Windows\CurrentVersion\Uninstall\", "") +
                                "{" + B2Constants.AppGuid + "}_is1";
                            B2NInstallerSubKey = Registry.LocalMachine.OpenSubKey(s);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Without greedy, the search stops after the two plain paths.
                    if (B2NInstallerSubKey == null && greedy)
                    {
                        try
                        {
                            //HKEY_CURRENT_USER\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{A19C1F30-C4FE-45A7-BD9B-C42ADD634630}_is1 (Inno Setup: Selected Components; Inno Setup: Setup Type)
                            s = string.Format(@"Software\{0}Microsoft\Windows\CurrentVersion\Uninstall\",
                                "Wow6432Node\\") + "{" + B2Constants.AppGuid + "}_is1";
                            B2NInstallerSubKey = Registry.CurrentUser.OpenSubKey(s);
                        }
                        catch (Exception)
                        {
                        }

                        if (B2NInstallerSubKey == null)
                        {
                            try
                            {
                                //HKEY_LOCAL_MACHINE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{A19C1F30-C4FE-45A7-BD9B-C42ADD634630}_is1 (Inno Setup: Selected Components; Inno Setup: Setup Type)
                                s = string.Format(@"Software\{0}Microsoft\Windows\CurrentVersion\Uninstall\",
                                    "Wow6432Node\\") + "{" + B2Constants.AppGuid + "}_is1";
                                B2NInstallerSubKey = Registry.LocalMachine.OpenSubKey(s);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private string GetDbUserPassword()
        {
            // Reads from the Db subkey opened in Application mode; an absent value yields an empty
            // string through the default argument.
            return B2NDbSubKey.GetValue(KeyDbUserPassword, string.Empty).ToString();
        }

        private string GetDbUserName()
        {
            return B2NDbSubKey.GetValue(KeyDbUserName, string.Empty).ToString();
        }

        // SQL server name with instance
        private string GetSqlServerName()
        {
            return B2NDbSubKey.GetValue(KeyDbServerName, string.Empty).ToString();
        }

        private string GetDbName()
        {
            return B2NDbSubKey.GetValue(KeyDbName, string.Empty).ToString();
        }

        private string GetInstalledComponents()
        {
            // Reads from the uninstall key found in Installer mode; the value names are the ones
            // written by the setup program.
            return B2NInstallerSubKey.GetValue("Inno Setup: Selected Components", string.Empty).ToString();
        }

        private string GetSetupType()
        {
            return B2NInstallerSubKey.GetValue("Inno Setup: Setup Type", string.Empty).ToString();
        }
    }
}
