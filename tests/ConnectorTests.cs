/*
 * Checks the connectors and the registration card. Controller jobs run in a separate mono process
 * of Example.exe with each argument wrapped in quotes, and its trimmed standard output is
 * compared. The core rules are tested in process against two assemblies that declare the same
 * Common.Core namespace, told apart by the extern aliases common and connector. The card test
 * builds a package and reads it back with the Open XML SDK, then runs the example under a virtual
 * display to read the title of the message box it shows.
 */
extern alias common;
extern alias connector;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using RENBERIO.LannoZo.Client.Connectors.RegCard;
using Xunit;
using CommonCore = common::RENBERIO.LannoZo.Client.Connectors.Common.Core;
using ConnectorCore = connector::RENBERIO.LannoZo.Client.Connectors.Common.Core;
using InnKpp = common::RENBERIO.LannoZo.Client.Connectors.Common.Declare.InnKpp;
using Names = common::RENBERIO.LannoZo.Client.Connectors.Common.Declare.connectorLicNames;
using TableImport = connector::RENBERIO.LannoZo.Client.Connectors.InterfaceTableImport.InterfaceTableImport;
using Utils = connector::RENBERIO.LannoZo.Client.Connectors.UniversalConnector.Utils;

public class ConnectorTests
{
    // ConnectorControler loads B2N_UniversalConnector.dll beside the running program, so its jobs
    // run through the example.
    private static string Example(params string[] args) => Output(Start("mono", "Example.exe " + string.Join(" ", args.Select(a => "\"" + a + "\""))));

    /// <summary>
    /// The working directory is the test output folder, where Example.exe and its libraries sit;
    /// shell execute must be off to redirect output, and UTF-8 decoding keeps Cyrillic output such
    /// as organisation names comparable.
    /// </summary>
    private static ProcessStartInfo Start(string program, string arguments) => new ProcessStartInfo(program, arguments)
    {
        WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
        UseShellExecute = false,
        RedirectStandardOutput = true,
        StandardOutputEncoding = System.Text.Encoding.UTF8
    };

    private static string Output(ProcessStartInfo info)
    {
        using (var process = Process.Start(info))
        {
            // All output is read before WaitForExit, so a child that fills the pipe buffer is
            // never left waiting for a reader; Trim drops the newline WriteLine adds.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output.Trim();
        }
    }

    [Fact]
    public void ControllerAnswersThroughTheConnectorLibrary()
    {
        // Same INN, two dates: 30.06.2026 passes for the traceable connector and 30.06.2027 does
        // not; with the year-only flag true, prev passes 01.01.2026 and fails 30.06.2027.
        Assert.Equal("True", Example("permits", "traceable", "7710030411", "30.06.2026", "false"));
        Assert.Equal("False", Example("permits", "traceable", "7710030411", "30.06.2027", "false"));
        Assert.Equal("True", Example("permits", "prev", "7710030411", "01.01.2026", "true"));
        Assert.Equal("False", Example("permits", "prev", "7710030411", "30.06.2027", "true"));
        Assert.Equal("True", Example("permits", "table", "7710030411", "31.12.2026", "false"));
        Assert.Equal("АО Банк Клиент-9", Example("org", "7710030411"));
        Assert.Equal("", Example("org", "1234567890"));
        // Trimming each line removes a carriage return if the output uses CRLF line ends.
        Assert.Equal(new[] { Names.ConnectorPrevExported, Names.ConnectorTraceble, Names.ConnectorTableImport },
            Example("connectors", "7710030411").Split('\n').Select(l => l.Trim()));
    }

    [Fact]
    public void InterfaceTableImportChecksItsOwnList()
    {
        Assert.True(TableImport.containsINN("7713076301", "31.12.2026", "false"));
        Assert.False(TableImport.containsINN("7713076301", "01.01.2027", "false"));
        Assert.False(TableImport.containsINN("7705042179", "01.01.2020", "false"));
    }

    [Fact]
    public void RecordIsTakenFromTheNamedConnectorList()
    {
        // One INN can have a different end date in each connector's list, here 30.06.2024 for
        // traceable and 30.06.2028 for prev; an unknown INN or connector name throws
        // InvalidOperationException rather than returning null.
        Assert.Equal(new DateTime(2024, 6, 30), Utils.byInnAndConnectorName("7744000302", Names.ConnectorTraceble).lastDate);
        Assert.Equal(new DateTime(2028, 6, 30), Utils.byInnAndConnectorName("7744000302", Names.ConnectorPrevExported).lastDate);
        Assert.Throws<InvalidOperationException>(() => Utils.byInnAndConnectorName("1234567890", Names.ConnectorTraceble));
        Assert.Throws<InvalidOperationException>(() => Utils.byInnAndConnectorName("7744000302", "Неизвестный коннектор"));
    }

    /// <summary>
    /// Each row passes one core's two methods as delegates, so the theory below runs once per
    /// assembly and both copies must keep the same rules.
    /// </summary>
    public static IEnumerable<object[]> Cores() => new[]
    {
        new object[] { new Func<List<InnKpp>, string, string, string, bool>(CommonCore.containsINN), new Func<List<InnKpp>, string, string, bool>(CommonCore.containsINNKPP) },
        new object[] { new Func<List<InnKpp>, string, string, string, bool>(ConnectorCore.containsINN), new Func<List<InnKpp>, string, string, bool>(ConnectorCore.containsINNKPP) },
    };

    [Theory, MemberData(nameof(Cores))]
    public void LicenceRulesOfBothCores(Func<List<InnKpp>, string, string, string, bool> containsINN, Func<List<InnKpp>, string, string, bool> containsINNKPP)
    {
        // The first entry has no lastDate, the second ends on 30.06.2026, and INN 3333333333
        // appears twice, once expired and once valid.
        var list = new List<InnKpp>
        {
            new InnKpp { INN = "1111111111", KPP = "111101001" },
            new InnKpp { INN = "2222222222", KPP = "222201001", lastDate = new DateTime(2026, 6, 30) },
            new InnKpp { INN = "3333333333", KPP = "333301001", lastDate = new DateTime(2020, 1, 1) },
            new InnKpp { INN = "3333333333", KPP = "333301001", lastDate = new DateTime(2027, 1, 1) },
        };
        // No lastDate means no limit: even 01.01.2099 passes.
        Assert.True(containsINN(list, "1111111111", "01.01.2099", "false"));
        // The end date itself still counts: 30.06.2026 passes and 01.07.2026 fails.
        Assert.True(containsINN(list, "2222222222", "30.06.2026", "false"));
        Assert.False(containsINN(list, "2222222222", "01.07.2026", "false"));
        // With the flag true, in any letter case, only the year is compared, so 31.12.2026 passes
        // against 30.06.2026 and 01.01.2027 fails.
        Assert.True(containsINN(list, "2222222222", "31.12.2026", "TRUE"));
        Assert.False(containsINN(list, "2222222222", "01.01.2027", "true"));
        // An expired duplicate does not hide a valid one: the 2027 entry makes 01.06.2026 pass.
        Assert.True(containsINN(list, "3333333333", "01.06.2026", "false"));
        Assert.False(containsINN(list, "4444444444", "01.01.2020", "false"));
        // The date must be dd.MM.yyyy; an ISO date throws FormatException.
        Assert.Throws<FormatException>(() => containsINN(list, "1111111111", "2026-06-30", "false"));

        // INN and KPP must match on the same entry, so a KPP taken from another entry fails.
        Assert.True(containsINNKPP(list, "2222222222", "222201001"));
        Assert.False(containsINNKPP(list, "2222222222", "111101001"));
    }

    [Fact]
    public void LicenceNamesChooseTheCardFile()
    {
        // Each known connector name maps to its own suffix; an unknown name gives an empty suffix
        // rather than an error.
        Assert.Equal("B2N_RegCardConnector_XLTrcbl.docx", Names.regCardFileName(Names.ConnectorTraceble));
        Assert.Equal("B2N_RegCardConnector_XLPrevExport.docx", Names.regCardFileName(Names.ConnectorPrevExported));
        Assert.Equal("B2N_RegCardConnector_IntfTbls.docx", Names.regCardFileName(Names.ConnectorTableImport));
        Assert.Equal("B2N_RegCardConnector_MassIncImp.docx", Names.regCardFileName(Names.ConnectorMassIncImp));
        Assert.Equal("B2N_RegCardConnector_.docx", Names.regCardFileName("Неизвестный коннектор"));
        Assert.True(Names.isConnectorTableImport(Names.ConnectorTableImport));
        Assert.True(Names.isConnectorMassIncImp(Names.ConnectorMassIncImp));
        Assert.False(Names.isConnectorTraceble(Names.ConnectorPrevExported));
        Assert.Equal(CommonCore.connNameINN().Keys, ConnectorCore.connNameINN().Keys);
        Assert.Equal(new DateTime(2026, 12, 31), CommonCore.strParceDate("31.12.2026"));
    }

    [Fact]
    public void RegistrationCardPackageHoldsTheFieldsAndTheLogo()
    {
        // Every public property is set because the loop below casts each public property of
        // WordDocx_2 to string and looks for it in the text; a property added later must be a
        // string and be set here.
        var card = new WordDocx_2
        {
            Продукт = "Продукт-1", периодОконч = "31.12.2027 г.", лицДоговор = "152024/4", наимОрг = "ПАО \"Клиент\"",
            инн = "7705042179", кпп = "770501001", лицТип = "Тип-1", тариф = "Тариф-1", периодДо = "4 квартал, год 2027",
            лицФайл = "https://lic.example/file.exe", датаВыдачи = "15.02.2024", кемВыдан = "Менеджер-1"
        };
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
        card.CreatePackage(path);
        using (var document = WordprocessingDocument.Open(path, false))
        {
            var main = document.MainDocumentPart;
            var text = main.Document.Body.InnerText;
            foreach (var value in typeof(WordDocx_2).GetProperties().Select(p => (string)p.GetValue(card)))
                Assert.Contains(value, text);
            // Reads the private imagePart1Data field, decodes it as base64 and expects the rId5
            // part to hold exactly those bytes.
            var logo = Convert.FromBase64String((string)typeof(WordDocx_2).GetField("imagePart1Data", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(card));
            using (var stream = main.GetPartById("rId5").GetStream())
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                Assert.Equal(logo, bytes.ToArray());
            }
            Assert.Equal(new[] { "rId6", "rId7", "rId8" }, main.HyperlinkRelationships.Select(h => h.Id).OrderBy(i => i));
            Assert.NotNull(main.StyleDefinitionsPart.Styles);
            Assert.NotNull(main.DocumentSettingsPart.Settings);
        }
        File.Delete(path);

        // A card from an earlier run that can't be deleted (made immutable here, as a card held
        // open in Word is on Windows) gets the error box, not the box of a card just created.
        var home = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Guid.NewGuid().ToString())).FullName;
        var stale = Path.Combine(home, Names.regCardFileName(Names.ConnectorTraceble));
        File.WriteAllText(stale, "stale");
        // chattr +i makes the file immutable, so it can be neither deleted nor overwritten.
        Output(Start("chattr", "+i " + stale));
        // timeout bounds the run at 60 seconds and xvfb-run gives Windows Forms a virtual display;
        // the shell starts the example in the background, polls each second for a window whose
        // name contains Регистрационн, which grep prints, then kills the example through $!. The
        // connector name comes in through the CONNECTOR variable, so it needs no quoting inside
        // the shell string.
        var generate = Start("timeout", "60 xvfb-run -a sh -c 'mono Example.exe card 7705042179 \"$CONNECTOR\" & "
            + "until xdotool search --name . getwindowname %@ 2>/dev/null | grep Регистрационн; do sleep 1; done; kill $!'");
        generate.EnvironmentVariables["HOME"] = home;
        generate.EnvironmentVariables["CONNECTOR"] = Names.ConnectorTraceble;
        var box = Output(generate);
        // The attribute must be cleared first, or Directory.Delete fails on the immutable file.
        Output(Start("chattr", "-i " + stale));
        Directory.Delete(home, true);
        // grep prints the whole window name, so the full title is compared.
        Assert.Equal("Ошибка создания Регистрационной карты", box);
    }
}
