/*
 * Keeps fixed licence tables that link each connector licence name to the taxpayer records allowed
 * to use it, and answers whether an INN, or an INN and KPP pair, is licensed. connNameINN runs
 * each per-connector list method and returns a new dictionary on every call. Each list entry is
 * built by ic, which parses its date strings through strParceDate. A caller picks a list by
 * connector name and passes it, as a List, to containsINN or containsINNKPP.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENBERIO.LannoZo.Client.Connectors.Common
{
    public abstract class Core
    {
        /// <summary>
        /// ссылка на основную Лицензию, активирующую коннектор
        /// </summary>
        public static readonly string LicFile = $"https://www.vendor.example/download/balans2_econnector/B2NConnectors{(Environment.Is64BitProcess ? "_64" : "")}.exe";

        /// <summary>
        /// Licence list for the reverse-import connector; entries with a null end date never expire
        /// in containsINN, and some entries also fill the optional contract, tariff and salesperson
        /// arguments of ic.
        /// </summary>
        static IEnumerable<RENBERIO.LannoZo.Client.Connectors.Common.Declare.InnKpp> innsExcelPrevExported()
        {
            return
            [
                ic("9900000000", "990000000", "ТЕСТОВЫЙ", null),
                ic("7718000137", "000000000", "ТЕСТОВЫЙ", null),
                ic("7718000874", "000000000", "ТЕСТОВЫЙ", null),
                ic("7718000842", "000000000", "ТЕСТОВЫЙ", null),
                ic("7718000962", "000000000", "ТЕСТОВЫЙ", null),
                ic("7718000105", "000000000", "ТЕСТОВЫЙ", null),
                ic("7718000419", "000000000", "ТЕСТОВЫЙ", null),
                ic("7700000009", "000000000", "ТЕСТОВЫЙ", null),
                ic("7718000440", "000000000", "ТЕСТОВЫЙ", null),
                ic("7725088527", "772501001", "Разработчик", null),
                ic("7713695830", "771301001", "Партнер 1", null),
                ic("7713015637", "771301001", "Партнер 2", null),
                ic("7744000912", "997950001", "Заказчик 1", "31.12.2026", "5572025", "18.12.2025", "Старт стандартизированный Excel, продление", "Менеджер 1"),
                ic("7750005588", "997950001", "Заказчик 2", "31.12.2023"),
                ic("7705042179", "770501001", "Заказчик 3", "31.12.2027", "152024/4", "15.02.2024", "Проф стандартизированный Excel, продление", "Менеджер 2"),
                ic("7744000302", "770401001", "Заказчик 4", "30.06.2028"),
                ic("7702235133", "997950001", "Заказчик 5", "31.03.2027"),
                ic("7706092528", "997950001", "Заказчик 6", "30.09.2024"),
                ic("7735057951", "997950001", "Заказчик 7", "30.09.2025"),
                ic("7702070139", "997950001", "Заказчик 8", "31.12.2026"),
                ic("7710030411", "770401001", "Заказчик 9", "31.12.2026", "", "", "Премиум, продление", "Менеджер 2"),
                ic("7704113772", "997950001", "Заказчик 10", "31.12.2026", "8782025", "18.11.2025", "Старт", "Менеджер 3")
            ];
        }

        /// <summary>
        /// Empty list, so containsINN and containsINNKPP return false for every INN under the mass
        /// incremental import connector.
        /// </summary>
        static IEnumerable<RENBERIO.LannoZo.Client.Connectors.Common.Declare.InnKpp> innsMassImport() => [];

        /// <summary>
        /// Licence list for the interface-table import connector, a smaller set than the Excel
        /// connectors use.
        /// </summary>
        static IEnumerable<RENBERIO.LannoZo.Client.Connectors.Common.Declare.InnKpp> innsTableImport()
        {
            return
            [
                ic("7725088527", "772501001", "Разработчик", null),
                ic("7713695830", "771301001", "Партнер 1", null),
                ic("7713015637", "771301001", "Партнер 2", null),
                ic("9900000000", "990000000", "Тестовый", null),
                ic("7710030411", "770401001", "Заказчик 9", "31.12.2026"),
                ic("7713076301", "997750001", "Заказчик 11", "31.12.2026")
            ];
        }

        // импорт из стандартизированного Excel-файла
        static IEnumerable<RENBERIO.LannoZo.Client.Connectors.Common.Declare.InnKpp> innsTraceble() => [
            ic("9900000000", "990000000", "Тестовый", null),
            ic("7718000137", "000000000", "ТЕСТОВЫЙ", null),
            ic("7718000874", "000000000", "ТЕСТОВЫЙ", null),
            ic("7718000842", "000000000", "ТЕСТОВЫЙ", null),
            ic("7718000962", "000000000", "ТЕСТОВЫЙ", null),
            ic("7718000105", "000000000", "ТЕСТОВЫЙ", null),
            ic("7718000419", "000000000", "ТЕСТОВЫЙ", null),
            ic("7700000009", "000000000", "ТЕСТОВЫЙ", null),
            ic("7718000440", "000000000", "ТЕСТОВЫЙ", null),
            ic("7725088527", "772501001", "Разработчик", null),
            ic("7713695830", "771301001", "Партнер 1", null),
            ic("7713015637", "771301001", "Партнер 2", null),
            ic("7744000912", "997950001", "Заказчик 1", "31.12.2026", "5572025", "18.12.2025", "Проф стандартизированный Excel, продление", "Менеджер 1"),
            ic("7750005588", "997950001", "Заказчик 2", "31.12.2023"),
            ic("7705042179", "770501001", "Заказчик 3", "31.12.2027", "152024/4", "15.02.2024", "Проф стандартизированный Excel, продление", "Менеджер 2"),
            ic("7750005482", "770501001", "Заказчик 12", "31.12.2023"),
            ic("7703608910", "997150001", "Заказчик 13", "30.09.2023"),
            ic("7702235133", "997950001", "Заказчик 5", "31.03.2027"),
            ic("7715364168", "771501001", "Заказчик 14", "30.06.2025"),
            ic("7744000302", "770401001", "Заказчик 4", "30.06.2024"),
            ic("7704113772", "997950001", "Заказчик 10", "30.09.2023"),
            ic("7702070139", "997950001", "Заказчик 8", "31.12.2026"),
            ic("7710030411", "770401001", "Заказчик 9", "31.12.2026", "", "", "Премиум, продление", "Менеджер 2"),
            ic("7705256396", "997950001", "Заказчик 15", "30.06.2027", "3382026", "09.06.2026", "Премиум, продление", "Менеджер 1"),
            ic("7714056040", "997950001", "Заказчик 16", "31.12.2026"),
            ic("6608003052", "668501001", "Заказчик 17", "31.03.2027", "3442026", "", "Старт", "Менеджер 2")
        ];

        /// <summary>
        /// True when at least one record with this exact INN is still valid at lastDate. A null end
        /// date always counts; otherwise the end date must be on or after lastDate, or, when
        /// checkYearOnly is "true" in any letter case, its year must be at least the year of
        /// lastDate. One valid record is enough even if other records for the same INN have
        /// expired.
        /// </summary>
        public static bool containsINN(List<RENBERIO.LannoZo.Client.Connectors.Common.Declare.InnKpp> INNs, string inn, string lastDate, string checkYearOnly)
        {
            // The query date is parsed first, so a malformed lastDate fails the call even when no
            // record has this INN.
            var dt = strParceDate(lastDate);
            // Y stays 0 outside year-only mode, and 0 selects the full-date test below; a record
            // ending in June, queried with a December date of the same year, fails the date test
            // but passes the year test.
            int Y = "true".Equals(checkYearOnly.ToLower()) ? dt!.Value.Year : 0;
            // Ordinal comparison, so extra spaces or different casing stop a match.
            var f = INNs.Where(w => inn.Equals(w.INN));

            f = f.Where(a => {
                if (a.lastDate != null)
                {
                    if (Y <= 0)
                        return a.lastDate >= dt;
                    else
                        return a.lastDate.Value.Year >= Y;
                }
                else return true;
            });

            return f.Any();
        }

        /// <summary>
        /// Only an exact INN and KPP pair is checked; the end date is ignored, so expired records
        /// still match here.
        /// </summary>
        public static bool containsINNKPP(List<RENBERIO.LannoZo.Client.Connectors.Common.Declare.InnKpp> INNs, string inn, string kpp) => 
            INNs.Any(a => inn == a.INN && kpp == a.KPP);


        /// <summary>
        /// Uses the fixed dd.MM.yyyy pattern; a string in another form makes ParseExact throw
        /// FormatException, so when this returns, the result always has a value.
        /// </summary>
        public static DateTime? strParceDate(string strDate) =>
            DateTime.ParseExact(strDate, "dd.MM.yyyy", LannoZo.Core.B2Culture.ClientCulture);

        /// <summary>
        /// Lookups must use the exact names from connectorLicNames; each call rebuilds all four
        /// lists and parses their dates again.
        /// </summary>
        public static IDictionary<string, IEnumerable<Declare.InnKpp>> connNameINN() =>
            new Dictionary<string, IEnumerable<Declare.InnKpp>>
            {
                [Declare.connectorLicNames.ConnectorPrevExported] = innsExcelPrevExported(),
                [Declare.connectorLicNames.ConnectorTraceble] = innsTraceble(),
                [Declare.connectorLicNames.ConnectorTableImport] = innsTableImport(),
                [Declare.connectorLicNames.ConnectorMassIncImp] = innsMassImport(),
            };

        /// <summary>
        /// Null or empty date strings become null, which containsINN reads as no expiry. Non-empty
        /// dates go through strParceDate, so one malformed date makes building that list throw. The
        /// optional text fields default to empty strings.
        /// </summary>
        protected static Declare.InnKpp ic(string inn, string kpp, string name, string? lastDate, string contractNo = "", string contractDate = "", string tariff = "", string saleman = "") =>
            new()
            {
                INN = inn,
                KPP = kpp,
                Name = name,
                lastDate = !String.IsNullOrEmpty(lastDate) ? strParceDate(lastDate) : null,
                ContractNo = contractNo,
                ContractDate = !string.IsNullOrEmpty(contractDate) ? strParceDate(contractDate) : null,
                Tariff = tariff,
                Saleman = saleman
            };
    }
}
