/*
 * Holds hard-coded INN/KPP licence lists for four connectors and the checks run against them.
 * connNameINN builds a fresh map from connector name to list on every call, and each entry is made
 * by ic, which parses its dates with strParceDate. Subclasses copy one list out of that map once
 * and pass it to containsINN. Dates are always text in dd.MM.yyyy form, and an entry without a
 * last date never expires.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENBERIO.LannoZo.Client.Connectors.Common.Declare;
using RENBERIO.LannoZo.Core;

namespace RENBERIO.LannoZo.Client.Connectors.Common
{
  public abstract class Core
  {
    #region attributes
    public readonly static string LicFile;

    static Core() {
      // The "_64" suffix is added only in a 64-bit process, and the value is fixed once the static
      // constructor has run.
      LicFile = "https://downloads.example/download/econnector/B2NConnectors"
                + (Environment.Is64BitProcess ? "_64" : "") + ".exe";
    }

    /// <summary>
    /// Returns true when some entry has exactly this INN and is still valid at lastDate; KPP is
    /// ignored. lastDate must parse as dd.MM.yyyy and checkYearOnly must be non-null, or the call
    /// throws before filtering. With "true" in any case, only years are compared: an entry ending
    /// 31.12.2026 passes for "01.05.2026" but fails for "01.01.2027". Otherwise full dates are
    /// compared, so that entry passes for "31.12.2026" and fails for "01.01.2027".
    /// </summary>
    public static bool containsINN(List<InnKpp> INNs, string inn, string lastDate, string checkYearOnly) {
      DateTime? dt = strParceDate(lastDate);
      // Any flag value other than "true" leaves Y at 0, and 0 selects the full-date comparison
      // below. A parsed year is never 0, so the two modes cannot overlap.
      int Y = "true".Equals(checkYearOnly.ToLower()) ? dt.Value.Year : 0;
      var res = INNs.Where(w => inn.Equals(w.INN));
      // An entry with a null lastDate passes for any requested date. dt.Value cannot throw,
      // because strParceDate either returns a date or throws itself.
      res = res.Where(a => a.lastDate == null || (Y > 0 ? a.lastDate.Value.Year >= Y : a.lastDate >= dt.Value));
      return res.Any();
    }

    /// <summary>
    /// Both INN and KPP must match by ordinal string equality; dates are not checked, so expired
    /// entries still match.
    /// </summary>
    public static bool containsINNKPP(List<InnKpp> INNs, string inn, string kpp) {
      return INNs.Any(a => inn == a.INN && kpp == a.KPP);
    }

    /// <summary>
    /// Parses strictly as dd.MM.yyyy in the client culture. Null, empty or differently formatted
    /// text throws, so the result is never null when the call returns.
    /// </summary>
    public static DateTime? strParceDate(string strDate) {
      return DateTime.ParseExact(strDate, "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None);
    }

    /// <summary>
    /// Набор соответствий ИНН для конкретного набора коннекторов
    /// </summary>
    /// <returns></returns>
    public static IDictionary<string, IEnumerable<InnKpp>> connNameINN() {
      // All four lists are rebuilt and every date is parsed again on each call. The initializer
      // adds keys one at a time, so the four connector names must differ or construction throws.
      return new Dictionary<string, IEnumerable<InnKpp>> {
        { connectorLicNames.ConnectorPrevExported, innsExcelPrevExported() },
        { connectorLicNames.ConnectorTraceble, innsTraceble() },
        { connectorLicNames.ConnectorTableImport, innsTableImport() },
        { connectorLicNames.ConnectorMassIncImp, innsMassImport() }
      };
    }
    #endregion attributes

    #region functions
    /// <summary>
    /// A null or empty lastDate or contractDate becomes null, and a null lastDate makes the entry
    /// open-ended in containsINN. Any other date text must be dd.MM.yyyy, or building the list, and
    /// with it connNameINN, throws.
    /// </summary>
    protected static InnKpp ic(string inn, string kpp, string name, string lastDate, string contractNo = "",
      string contractDate = "", string tariff = "", string saleman = "") {
      return new InnKpp {
        INN = inn, KPP = kpp, Name = name,
        lastDate = !string.IsNullOrEmpty(lastDate) ? strParceDate(lastDate) : null,
        ContractNo = contractNo, ContractDate = !string.IsNullOrEmpty(contractDate) ? strParceDate(contractDate) : null,
        Tariff = tariff, Saleman = saleman
      };
    }

    private static IEnumerable<InnKpp> innsMassImport() {
      // With no entries, every INN check against this connector's list returns false.
      return new InnKpp[0];
    }

    /// <summary>
    /// Выгрузка ИНН, разрешенных для конектора Excel из ранее выгруженного Excel
    /// </summary>  
    private static IEnumerable<InnKpp> innsExcelPrevExported() {
      return new[] {
        ic("9900000000", "990000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000137", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000874", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000842", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000962", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000105", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000419", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7700000009", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000440", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),

        ic("7725088527", "772501001", "АО \"Разработчик\"", null, "", "", "", ""),
        ic("7713695830", "771301001", "ООО \"Партнер-1\"", null, "", "", "", ""),
        ic("7713015637", "771301001", "ООО Партнер-2", null, "", "", "", ""),

        ic("7744000912", "997950001", "ПАО \"Банк Клиент-1\"", "31.12.2026", "5572025", "18.12.2025", "Старт стандартизированный Excel, продление", "Менеджер Б."),
        ic("7750005588", "997950001", "ПАО Банк Клиент-2", "31.12.2023", "", "", "", ""),
        ic("7705042179", "770501001", "ПАО \"Страховой Клиент-3\"", "31.12.2027", "152024/4", "15.02.2024", "Проф стандартизированный Excel, продление", "Менеджер А."),
        ic("7744000302", "770401001", "\"Банк Клиент-4 АО\"", "30.06.2028", "", "", "", ""),
        ic("7702235133", "997950001", "Клиент-5", "31.03.2027", "", "", "", ""),
        ic("7706092528", "997950001", "ПАО БАНК \"Клиент-6\"", "30.09.2024", "", "", "", ""),
        ic("7735057951", "997950001", "ООО \"Банк Клиент-7\"", "30.09.2025", "", "", "", ""),
        ic("7702070139", "997950001", "ПАО \"Банк Клиент-8\"", "31.12.2026", "", "", "", ""),
        
        ic("7710030411", "770401001", "АО Банк Клиент-9", "31.12.2026", "", "", "Премиум, продление", "Менеджер А."),
        ic("7704113772", "997950001", "АКБ Клиент-10 (АО)", "31.12.2026", "8782025", "18.11.2025", "Старт", "Менеджер В.")
      };
    }

    /// <summary>
    /// Выгрузка ИНН, разрешенных для конектора InterfaceTableImport
    /// </summary>  
    private static IEnumerable<InnKpp> innsTableImport() {
      return new[] {
        ic("7725088527", "772501001", "АО \"Разработчик\"", null, "", "", "", ""),
        ic("7713695830", "771301001", "ООО \"Партнер-1\"", null, "", "", "", ""),
        ic("7713015637", "771301001", "ООО Партнер-2", null, "", "", "", ""),
        ic("9900000000", "990000000", "Тестовый", null, "", "", "", ""),
        ic("7710030411", "770401001", "АО Банк Клиент-9", "31.12.2026", "", "", "", ""),
        ic("7713076301", "997750001", "ПАО Клиент-11", "31.12.2026", "", "", "", "")
      };
    }

    /// <summary>
    /// Выгрузка ИНН, разрешенных для конектора Traceble
    /// </summary>
    private static IEnumerable<InnKpp> innsTraceble() {
      
      // An INN can appear here and in other lists with different last dates. Each connector reads
      // only its own list, so a date here governs only this connector.
      return new[] {
        ic("9900000000", "990000000", "Тестовый", null, "", "", "", ""),
        ic("7718000137", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000874", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000842", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000962", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000105", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000419", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7700000009", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),
        ic("7718000440", "000000000", "ТЕСТОВЫЙ", null, "", "", "", ""),

        ic("7725088527", "772501001", "АО \"Разработчик\"", null, "", "", "", ""),
        ic("7713695830", "771301001", "ООО \"Партнер-1\"", null, "", "", "", ""),
        ic("7713015637", "771301001", "ООО Партнер-2", null, "", "", "", ""),
        
        ic("7744000912", "997950001", "ПАО \"Банк Клиент-1\"", "31.12.2026", "5572025", "18.12.2025", "Проф стандартизированный Excel, продление", "Менеджер Б."),
        ic("7750005588", "997950001", "ПАО Банк Клиент-2", "31.12.2023", "", "", "", ""),
        ic("7705042179", "770501001", "ПАО \"Страховой Клиент-3\"", "31.12.2027", "152024/4", "15.02.2024", "Проф стандартизированный Excel, продление", "Менеджер А."),
        ic("7750005482", "770501001", "АО \"Банк Клиент-12\"", "31.12.2023", "", "", "", ""),
        ic("7703608910", "997150001", "ООО \"Клиент-13\"", "30.09.2023", "", "", "", ""),
        ic("7702235133", "997950001", "Клиент-5", "31.03.2027", "", "", "", ""),
        ic("7715364168", "771501001", "ООО \"Клиент-14\"", "30.06.2025", "", "", "", ""),
        ic("7744000302", "770401001", "\"Банк Клиент-4 АО\"", "30.06.2024", "", "", "", ""),
        ic("7704113772", "997950001", "АКБ \"Клиент-10\" АО", "30.09.2023", "", "", "", ""),
        ic("7702070139", "997950001", "ПАО \"Банк Клиент-8\"", "31.12.2026", "", "", "", ""),

        ic("7710030411", "770401001", "АО Банк Клиент-9", "31.12.2026", "", "", "Премиум, продление", "Менеджер А."),
        ic("7705256396", "997950001", "АО Банк Клиент-15", "30.06.2027", "3382026", "09.06.2026", "Премиум, продление", "Менеджер Б."),
        ic("7714056040", "997950001", "АО Банк Клиент-16", "31.12.2026", "", "", "", ""),
        ic("6608003052", "668501001", "ПАО БАНК Клиент-17", "31.03.2027", "3442026", "", "Старт", "Менеджер А.")
      };
    }
    #endregion functions
  }
}
