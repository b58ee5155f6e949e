/*
 * Console front end that runs one library job per command named in args[0] and prints its result,
 * so other processes, such as the tests, can drive the connector controller, card generation, XML
 * signing, update and news checks, registry reading, the service base and the bootstrapper, and
 * read their standard output. Exit code 0 means the job ran or succeeded, 1 that a check reported
 * failure or a signing call threw, 2 a missing or unknown command. Argument counts are not
 * checked, so a command given too few arguments ends with an unhandled IndexOutOfRangeException.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CommonServiceLocator;
using Prism.Events;
using RENBERIO.B2NetModules.XmlDSign;
using RENBERIO.B2NetModules.XmlDSign.Helper;
using RENBERIO.LannoZo.Client.Connectors.Controler;
using RENBERIO.LannoZo.Client.Connectors.RegCard;
using RENBERIO.LannoZo.Core;
using RENBERIO.LannoZo.Core.NewsChecker;
using RENBERIO.LannoZo.Core.UpdateChecker;
using TableImport = RENBERIO.LannoZo.Client.Connectors.InterfaceTableImport.InterfaceTableImport;

namespace Example
{
    // Does the host program's part: one command per job.
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for dialogs such as the file dialog that
        /// verify opens when no file is given.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // With no arguments the empty string matches no case and the usage text is printed.
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "permits":
                    // args[1] picks the check: prev and traceable go to the controller, any other
                    // word (the usage calls it table) to InterfaceTableImport; args[2] to args[4]
                    // are the INN, a date such as 30.06.2026 and the year-only flag, and the bool
                    // prints as True or False.
                    Console.WriteLine(args[1] == "prev" ? ConnectorControler.ImportFromPreviouslyExportedExcelFileConnectorPermits(args[2], args[3], args[4])
                        : args[1] == "traceable" ? ConnectorControler.PermitsConnectorImportFromExcelTraceableIItem(args[2], args[3], args[4])
                        : TableImport.containsINN(args[2], args[3], args[4]));
                    return 0;
                case "org":
                    // An INN with no organisation prints an empty line, which the tests read as an
                    // empty string.
                    Console.WriteLine(ConnectorControler.orgNameByInn(args[1]));
                    return 0;
                case "connectors":
                    // One connector name per line, in the order the controller returns them.
                    foreach (var name in ConnectorControler.connectorNamesByInn(args[1]))
                        Console.WriteLine(name);
                    return 0;
                case "card":
                    // args[1] is the INN and args[2] the connector name; the card test waits for
                    // the message box that card generation shows.
                    new CardGenerator(args[1], args[2]).generate();
                    return 0;
                case "sign":
                case "verify":
                case "cert":
                case "ping":
                    // All four go to one handler that catches exceptions, unlike the other
                    // commands.
                    return XmlDSign(args);
                case "update":
                    var update = UpdateChecker.Check();
                    Console.WriteLine("Success: {0}\nNotFound: {1}\nVersion: {2}\nFileName: {3}\nUpdateSize: {4}\nHash: {5}\nError: {6}",
                        update.Success, update.NotFound, update.Version, update.FileName, update.UpdateSize, update.Hash, update.Error);
                    // Every field of the result is printed, but the exit code follows only
                    // Success.
                    return update.Success ? 0 : 1;
                case "news":
                    // Result waits for the check to finish before anything is printed; the date
                    // prints as day.month.year, for example 15.02.2024.
                    var news = NewsChecker.Check().Result;
                    Console.WriteLine("Success: {0}\nError: {1}", news.Success, news.Error);
                    foreach (var item in news.News)
                        Console.WriteLine("{0} {1:dd.MM.yyyy} {2} {3}", item.Id, item.DateNews, item.TextNews, item.UrlNews);
                    return news.Success ? 0 : 1;
                case "registry":
                    // Application mode reads the database connection settings; a non-null ErrorMsg
                    // is printed instead of them.
                    var application = new B2Registry(B2Registry.Mode.Application, false);
                    Console.WriteLine(application.ErrorMsg ?? string.Format("SqlServerName: {0}\nDbName: {1}\nDbUserName: {2}\nDbUserPassword: {3}",
                        application.SqlServerName, application.DbName, application.DbUserName, application.DbUserPassword));
                    var installer = new B2Registry(B2Registry.Mode.Installer, true);
                    // When B2NInstallerSubKey is null only a notice is printed and the component
                    // fields are skipped.
                    Console.WriteLine(installer.B2NInstallerSubKey == null ? "Installer: no uninstall key"
                        : string.Format("InstalledComponents: {0}\nSetupType: {1}", installer.InstalledComponents, installer.SetupType));
                    return 0;
                case "service":
                    var service = new ExampleService();
                    // Prints the current State every time StateChanged is raised while the four
                    // calls below run in order.
                    service.StateChanged += (sender, e) => Console.WriteLine(service.State);
                    service.RunService();
                    service.PauseService();
                    service.ResumingService();
                    service.StopService();
                    return 0;
                case "bootstrap":
                    new ExampleBootstrapper().Run();
                    // Two lookups through the locator that Run set up; True means the container
                    // hands out one shared event aggregator.
                    var first = ServiceLocator.Current.GetInstance<IEventAggregator>();
                    Console.WriteLine("Same IEventAggregator twice: {0}", ReferenceEquals(first, ServiceLocator.Current.GetInstance<IEventAggregator>()));
                    return 0;
            }
            // Usage goes to standard error, so a caller reading standard output gets nothing, and
            // the exit code is 2.
            Console.Error.WriteLine("Commands: permits prev|traceable|table INN DATE YEARONLY, org INN, connectors INN, card INN NAME, sign FILE SERIAL, verify [FILE], cert FILE [INN], ping TEXT, update, news, registry, service, bootstrap");
            return 2;
        }

        private static int XmlDSign(string[] args)
        {
            // Created before the try, so an exception from the constructor is not caught here.
            var module = new B2XmlDSignCom();
            try
            {
                switch (args[0])
                {
                    case "sign":
                        Console.WriteLine(module.SignXmlDocument(File.ReadAllText(args[1]), args[2]));
                        break;
                    case "verify":
                        // Without a file argument the user picks one in a dialog; an empty or null
                        // path ends with exit code 1 and nothing checked.
                        var path = args.Length > 1 ? args[1] : new OpenFileDialog().ShowDialogWithFilter("XML (*.xml)|*.xml");
                        if (string.IsNullOrEmpty(path))
                            return 1;
                        // The bool result prints first, then the short and long descriptions
                        // filled through the out parameters.
                        Console.WriteLine(module.VerifyFileXmlDSignEx(path, out var shortInfo, out var longInfo));
                        Console.WriteLine(shortInfo);
                        Console.WriteLine(longInfo);
                        break;
                    case "cert":
                        // The INN is optional and passed as null when left out; the error text
                        // prints on its own line after the result.
                        Console.WriteLine(module.VerifyCertificate(File.ReadAllText(args[1]), args.Length > 2 ? args[2] : null, out var err));
                        Console.WriteLine(err);
                        break;
                    case "ping":
                        module.Ping(args[1]);
                        break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // The message goes to standard error and is also shown through DisplayException
                // under the module's Title.
                Console.Error.WriteLine(ex.Message);
                ex.DisplayException(B2XmlDSignCom.Title);
                return 1;
            }
        }

        /// <summary>
        /// Adds nothing, so the service command exercises AppServiceBase's own behaviour.
        /// </summary>
        private sealed class ExampleService : AppServiceBase
        {
        }

        private sealed class ExampleBootstrapper : B2Bootstrapper
        {
            /// <summary>
            /// Left empty so the bootstrapper configures no modules.
            /// </summary>
            protected override void ConfigureModules()
            {
            }
        }
    }
}
