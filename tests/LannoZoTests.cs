/*
 * Tests for the core library: service state changes and their NLog messages, the bootstrapper's
 * shared event aggregator, a data reader over a list, the update and news checks, registry
 * settings, the working-day calendar, password shuffling and hashing, the client culture and small
 * string, path, font and enum helpers. The update checks are served by a local HttpListener, and
 * the news check is pointed at a temp file through a registered WebRequest prefix. CheckUpdate
 * sets the static PgSql flag and resets it in finally, so tests that run after it see the flag
 * false. The registry and temp-directory tests create real keys and folders and remove them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Drawing;
using CommonServiceLocator;
using Microsoft.Win32;
using NLog;
using NLog.Targets;
using Prism.Events;
using RENBERIO.LannoZo.Core;
using RENBERIO.LannoZo.Core.Attributes;
using RENBERIO.LannoZo.Core.EnumExtension;
using RENBERIO.LannoZo.Core.Extensions;
using RENBERIO.LannoZo.Core.FileSystem;
using RENBERIO.LannoZo.Core.NewsChecker;
using RENBERIO.LannoZo.Core.UpdateChecker;
using RENBERIO.LannoZo.Core.Utils;
using Xunit;

// The update and news checks share static settings, so these tests do not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LannoZoTests
{
    /// <summary>
    /// Empty subclass, so the test sees only the base class's state handling and logging; its type
    /// name appears in each logged message.
    /// </summary>
    private sealed class TestService : AppServiceBase
    {
    }

    private sealed class TestBootstrapper : B2Bootstrapper
    {
        public bool RegisterOtherAggregator { get; set; }

        /// <summary>
        /// Runs during Run; when the flag is set it offers a second IEventAggregator, and the test
        /// checks that the EventAggregator registered earlier is still the one resolved.
        /// </summary>
        protected override void ConfigureModules()
        {
            if (RegisterOtherAggregator)
                RegisterTypeIfMissing(typeof(IEventAggregator), typeof(OtherAggregator), true);
        }
    }

    /// <summary>
    /// Exists only as a type to offer for registration; the test asserts that it is not what gets
    /// resolved.
    /// </summary>
    private sealed class OtherAggregator : IEventAggregator
    {
    }

    [Fact]
    public void ServiceReportsEachStateAndLogsIt()
    {
        // A bare message layout makes target.Logs hold only the message texts, which are compared
        // below.
        var target = new MemoryTarget { Layout = "${message}" };
        NLog.Config.SimpleConfigurator.ConfigureForTargetLogging(target, LogLevel.Info);
        var service = new TestService();
        var states = new List<AppServiceState>();
        // Records State at each event, so the list shows the state after each change rather than
        // the event arguments.
        service.StateChanged += (sender, e) => states.Add(service.State);

        // Each of the four calls raises two changes, a transitional state and then a settled one,
        // which gives the eight states checked below.
        service.RunService();
        service.PauseService();
        service.ResumingService();
        service.StopService();

        Assert.Equal("Running Run Pausing Pause Resuming Run Stopping Stopped", string.Join(" ", states));
        // One log line per state in the same order, each prefixed with the service type name.
        Assert.Equal(new[] { "запускается", "запущен", "приостанавливается", "приостановлен", "возобновляет работу", "работает", "останавливается", "остановлен" }
            .Select(s => "Сервис TestService " + s), target.Logs);
    }

    [Fact]
    public void BootstrapperSharesOneAggregatorAndKeepsEarlierRegistrations()
    {
        var bootstrapper = new TestBootstrapper { RegisterOtherAggregator = true };
        bootstrapper.Run();
        // Resolved through the global ServiceLocator, which Run has set up.
        var aggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        Assert.IsType<EventAggregator>(aggregator);
        // A second resolve returns the same instance, so the aggregator is registered as one
        // shared object.
        Assert.Same(aggregator, ServiceLocator.Current.GetInstance<IEventAggregator>());
        // The locator is the Unity adapter over the bootstrapper's own container.
        Assert.Same(bootstrapper.Container, ((Prism.Unity.UnityServiceLocatorAdapter)ServiceLocator.Current).GetInstance<Unity.IUnityContainer>());
    }

    /// <summary>
    /// The two properties become the reader's columns in declaration order: Id at 0 and Name at 1.
    /// </summary>
    private sealed class Row
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    [Fact]
    public void DataReaderReadsAListAsRows()
    {
        // The second row leaves Name null, which is used to check null handling.
        using (var reader = new[] { new Row { Id = 1, Name = "a" }, new Row { Id = 2 } }.GetDataReader())
        {
            Assert.Equal(2, reader.FieldCount);
            Assert.Equal("Name", reader.GetName(1));
            Assert.Equal(1, reader.GetOrdinal("Name"));
            Assert.Equal(typeof(int), reader.GetFieldType(0));
            Assert.True(reader.Read());
            Assert.Equal(1, reader.GetInt32(0));
            Assert.Equal("a", reader["Name"]);
            Assert.True(reader.Read());
            // A null property value is reported as DBNull, both by IsDBNull and by GetValue.
            Assert.True(reader.IsDBNull(1));
            Assert.Equal(DBNull.Value, reader.GetValue(1));
            Assert.False(reader.Read());
            // Read keeps returning false after the last row.
            Assert.False(reader.Read());
        }
    }

    // Serves the paths the tests set, on the loopback address that the test App.config names.
    private static UpdateCheckerResult CheckUpdate(Dictionary<string, string> files, bool isPgSql = false)
    {
        // Only one BeginGetContext is issued, so the listener answers a single request, and each
        // check may make only one request.
        using (var listener = new HttpListener())
        {
            // The port has to match the update address that the check reads from configuration.
            listener.Prefixes.Add("http://127.0.0.1:18765/");
            listener.Start();
            listener.BeginGetContext(ar =>
            {
                var context = listener.EndGetContext(ar);
                // Paths missing from the dictionary get a 404, which the check reports as
                // NotFound.
                if (files.TryGetValue(context.Request.Url.AbsolutePath, out var text))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }, null);
            // IsPgSql is static and selects the /pg/ folder instead of /64/; it is restored in
            // finally even when the check throws.
            B2LocalContext.IsPgSql = isPgSql;
            try
            {
                return UpdateChecker.Check();
            }
            finally
            {
                B2LocalContext.IsPgSql = false;
            }
        }
    }

    [Fact]
    public void UpdateCheckReadsTheVersionLine()
    {
        // The first line is split on '|' into version, file name, size and hash; the second line
        // is ignored.
        var result = CheckUpdate(new Dictionary<string, string> { ["/64/B2N_version.dat"] = "2.41.7.0|B2N_Setup.exe|1024|abcdef\nnext line" });
        Assert.True(result.Success, result.Error);
        Assert.Equal(new[] { "2.41.7.0", "B2N_Setup.exe", "1024", "abcdef" }, new[] { result.Version, result.FileName, result.UpdateSize, result.Hash });
    }

    [Fact]
    public void UpdateCheckErrors()
    {
        // Three fields instead of four give the format error.
        var wrong = CheckUpdate(new Dictionary<string, string> { ["/64/B2N_version.dat"] = "2.41.7.0|B2N_Setup.exe|1024" });
        Assert.False(wrong.Success);
        Assert.Equal("Неверный формат информации об обновлении", wrong.Error);

        // With nothing served, the request gets a 404, so the result is a failure flagged as
        // NotFound.
        var missing = CheckUpdate(new Dictionary<string, string>());
        Assert.False(missing.Success);
        Assert.True(missing.NotFound);

        // Only the /pg/ path is served, so a version can be read only if the flag switched the
        // folder.
        var pg = CheckUpdate(new Dictionary<string, string> { ["/pg/B2N_version.dat"] = "3.0|pg.exe|1|00" }, isPgSql: true);
        Assert.Equal("3.0", pg.Version);
    }

    /// <summary>
    /// Redirects every request for the registered news prefix to the local file named in Feed, so
    /// the check reads the temp file instead of the network.
    /// </summary>
    private sealed class FeedRequestCreator : IWebRequestCreate
    {
        /// <summary>
        /// Static because the registered instance serves all requests; it must be set before Check
        /// runs.
        /// </summary>
        public static string Feed;

        public WebRequest Create(Uri uri) => WebRequest.Create(new Uri(Feed));
    }

    [Fact]
    public async System.Threading.Tasks.Task NewsCheckReadsTheFeed()
    {
        // RegisterPrefix is process-wide, so this creator stays in place for later news checks in
        // the same run.
        WebRequest.RegisterPrefix(B2Constants.B2News, new FeedRequestCreator());
        FeedRequestCreator.Feed = Path.GetTempFileName();
        // A single NewsItem; its date in day.month.year form becomes the first of December, as the
        // last assertion checks.
        File.WriteAllText(FeedRequestCreator.Feed, "<rss><channel><NewsItem id=\"7\" title=\"Новая версия\" url=\"https://news.example/7\" date=\"01.12.2026\" /></channel></rss>");
        var result = await NewsChecker.Check();
        Assert.True(result.Success, result.Error);
        var item = Assert.Single(result.News);
        Assert.Equal(7, item.Id);
        Assert.Equal("Новая версия", item.TextNews);
        Assert.Equal("https://news.example/7", item.UrlNews);
        Assert.Equal(new DateTime(2026, 12, 1), item.DateNews);

        // Truncated XML gives an unsuccessful result rather than an exception.
        File.WriteAllText(FeedRequestCreator.Feed, "<rss><NewsItem id=\"x\"");
        Assert.False((await NewsChecker.Check()).Success);
        File.Delete(FeedRequestCreator.Feed);
    }

    [Fact]
    public void RegistryReadsApplicationAndInstallerSettings()
    {
        const string product = @"Software\Wellaren Inform\Balance2N";
        var uninstall = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\{" + B2Constants.AppGuid + "}_is1";
        // The false argument skips the exception when the key is absent; without the product key
        // the error message contains the key path.
        Registry.LocalMachine.DeleteSubKeyTree(product, false);
        Assert.Contains(product, new B2Registry(B2Registry.Mode.Application, false).ErrorMsg);

        // An empty product key has no Db subkey, so the connection settings error is reported.
        Registry.LocalMachine.CreateSubKey(product).Close();
        try
        {
            var noDb = new B2Registry(B2Registry.Mode.Application, false);
            Assert.Equal("Не удалось прочитать из реестра параметры соединения с БД Баланс-2Н.", noDb.ErrorMsg);

            // No password value is written, and the password then reads as an empty string.
            using (var db = Registry.LocalMachine.CreateSubKey(product + @"\Db"))
            {
                db.SetValue("DbSqlServerName", @"server\sql");
                db.SetValue("DbName", "b2");
                db.SetValue("DbUserName", "user");
            }
            var registry = new B2Registry(B2Registry.Mode.Application, false);
            Assert.Null(registry.ErrorMsg);
            Assert.Equal(new[] { @"server\sql", "b2", "user", "" }, new[] { registry.SqlServerName, registry.DbName, registry.DbUserName, registry.DbUserPassword });

            // Before the uninstall key exists under the current user, the installer subkey is
            // null.
            Assert.Null(new B2Registry(B2Registry.Mode.Installer, true).B2NInstallerSubKey);
            // The uninstall key sits under HKCU, named by the application GUID in braces with an
            // _is1 suffix.
            using (var key = Registry.CurrentUser.CreateSubKey(uninstall))
            {
                key.SetValue("Inno Setup: Selected Components", "client,server");
                key.SetValue("Inno Setup: Setup Type", "full");
            }
            var installer = new B2Registry(B2Registry.Mode.Installer, false);
            Assert.Equal("client,server", installer.InstalledComponents);
            Assert.Equal("full", installer.SetupType);
        }
        finally
        {
            // Both hives are cleaned even when an assertion fails, so a rerun starts without
            // leftover keys.
            Registry.LocalMachine.DeleteSubKeyTree(product, false);
            Registry.CurrentUser.DeleteSubKeyTree(uninstall, false);
        }
    }

    [Fact]
    public void WorkingDayCalendar()
    {
        // Covers a public holiday, a rest day, Saturdays made working days, next-working-day
        // searches across the New Year break and a long weekend, and a year that has no data.
        Assert.True(HollyDayUtils.IsHollyDay(new DateTime(2019, 2, 23)));
        Assert.True(HollyDayUtils.IsRestDay(new DateTime(2019, 1, 12)));
        Assert.True(HollyDayUtils.IsWorkingDay(new DateTime(2018, 12, 29)));
        Assert.True(HollyDayUtils.IsWorkingDay(new DateTime(2019, 1, 14)));
        Assert.Equal(new DateTime(2018, 12, 29), HollyDayUtils.GetNextWorkingDay(new DateTime(2018, 12, 28)));
        Assert.Equal(new DateTime(2019, 1, 9), HollyDayUtils.GetNextWorkingDay(new DateTime(2018, 12, 29)));
        Assert.Equal(new DateTime(2019, 5, 13), HollyDayUtils.GetNextWorkingDay(new DateTime(2019, 5, 8)));
        // The last day of a year with data has no following working day in the list, so null is
        // returned.
        Assert.Null(HollyDayUtils.GetNextWorkingDay(new DateTime(2019, 12, 31)));
        Assert.False(HollyDayUtils.IsWorkingDay(new DateTime(2020, 3, 3)));
        // A year without data gives an empty list, and its dates are not working days.
        Assert.Empty(HollyDayUtils.GetDateList(2020));
        Assert.Equal(new DateTime(2016, 5, 1), HollyDayUtils.GetDateList(2016)[12]);
        Assert.Equal(17, HollyDayUtils.GetStringList(2019).Count);
    }

    [Fact]
    public void PasswordShuffleAndHash()
    {
        var crypto = new CryptoUtils();
        // The shuffled text differs from plain base64 of the UTF-16 bytes, but it unshuffles back
        // to the input.
        var shuffled = crypto.ShufflePassword("Пароль-1");
        Assert.NotEqual(Convert.ToBase64String(Encoding.Unicode.GetBytes("Пароль-1")), shuffled);
        Assert.Equal("Пароль-1", crypto.UnshufflePassword(shuffled));
        Assert.Equal(string.Empty, crypto.ShufflePassword(""));
        // Text that is not base64, or that decodes to four zero bytes, gives an empty string
        // instead of an exception.
        Assert.Equal(string.Empty, crypto.UnshufflePassword("not base64!"));
        Assert.Equal(string.Empty, crypto.UnshufflePassword(Convert.ToBase64String(new byte[4])));

        // The hash is base64 SHA-256 over UTF-8 of the password followed by the salt, "secret" +
        // "salt" giving "secretsalt", even though GetPasswordHash takes the salt first.
        var expected = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("secretsalt")));
        Assert.Equal(expected, B2NSecurity.GetPasswordHash("salt", "secret"));
    }

    [Fact]
    public void ClientCultureUsesPointsAndSpaces()
    {
        // The client culture groups digits with spaces, uses a point for decimals and writes short
        // dates as day.month.year.
        Assert.Equal("1 234 567.50", 1234567.5m.ToString("N2", B2Culture.ClientCulture));
        Assert.Equal("05.03.2024", new DateTime(2024, 3, 5).ToString("d", B2Culture.ClientCulture));
        // The same instance comes back each time, and the server side uses the invariant culture.
        Assert.Same(B2Culture.ClientCulture, B2Culture.ClientCulture);
        Assert.Same(CultureInfo.InvariantCulture, B2Culture.ServerCulture);
    }

    /// <summary>
    /// Covers a plain Description, a DescriptionPosition carrying position 2, and a member with
    /// neither attribute.
    /// </summary>
    private enum Kind
    {
        [Description("Первый")] First,
        [DescriptionPosition("Второй", 2)] Second,
        Third
    }

    [Fact]
    public void SmallHelpers()
    {
        // Characters that are not hex digits are dropped and the rest is upper-cased: "0a ff-zz"
        // becomes "0AFF".
        Assert.Equal("0AFF", StringUtils.ClearHexString("0a ff-zz"));
        Assert.Equal(1000, StringUtils.TrimTo1000(new string('x', 1200)).Length);
        Assert.Equal("O''Brien", StringUtils.DoubleQuote("O'Brien"));
        Assert.False(StringUtils.IsValidGuid("nope"));
        Assert.True(StringUtils.IsValidGuid(B2Constants.AppGuid));
        // <, > and & are escaped, and both CRLF and LF become <br/>.
        Assert.Equal("a &lt;b&gt; &amp;<br/>c<br/>", HtmlUtils.ShieldString("a <b> &\r\nc\n"));
        // PEM header and footer lines are removed and the body is returned; "QUJ" is not valid
        // base64 (three characters), so it gives an empty string.
        Assert.Equal("QUJD", "-----BEGIN DATA-----\nQUJD\n-----END DATA-----".IsBase64String());
        Assert.Equal("", "QUJ".IsBase64String());
        Assert.Equal("ab", PathEdit.RemoveIllegalSymbolFileName("a/b"));
        // A NUL character is replaced with the given "_".
        Assert.Equal("a_b", PathEdit.RemoveIllegalSymbolPath("a\0b", "_"));
        // "b" maps to Bold, "i" to Italic, and an unknown character to Regular; a blank string
        // gives just Regular.
        Assert.Equal(new[] { FontStyle.Bold, FontStyle.Italic, FontStyle.Regular }, FontUtils.GetListStyles("bi?"));
        Assert.Equal(new[] { FontStyle.Regular }, FontUtils.GetListStyles(" "));
        Assert.Equal("равно", Operation.GetNameOp("$"));
        Assert.Equal("не равно", Operation.GetNameOp("#"));
        // Unknown operators come back unchanged.
        Assert.Equal("~", Operation.GetNameOp("~"));
        Assert.Equal("Первый", Kind.First.GetDescription());
        // Without a Description, the member name is returned; without DescriptionPosition, the
        // position is -1.
        Assert.Equal("Third", Kind.Third.GetDescription());
        Assert.Equal(2, Kind.Second.GetDescriptionPosition().position);
        Assert.Equal(-1, Kind.First.GetDescriptionPosition().position);

        var dir = B2TempDir.PrepareWorkingDir("test");
        File.WriteAllText(Path.Combine(dir, "f.txt"), "x");
        // ClearDir empties the folder but keeps the folder itself.
        B2TempDir.ClearDir(new DirectoryInfo(dir));
        Assert.Empty(Directory.GetFileSystemEntries(dir));
        // ClearDirs removes the folder itself, so the folder made for "test" has to match the
        // B2_TEST_ prefix.
        B2TempDir.ClearDirs("B2_TEST_");
        Assert.False(Directory.Exists(dir));
    }
}
