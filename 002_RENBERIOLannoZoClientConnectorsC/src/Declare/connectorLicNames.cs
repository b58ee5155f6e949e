/*
 * Builds the display names of the four connector licences from shared text fragments, and works
 * out a licence's kind from how its name ends. regCardFileName and the isConnector checks depend
 * on each full name ending with its own fragment. ConnectorTableImport and ConnectorMassIncImp
 * repeat their fragments as literals, so those literals must stay identical to tableImport and
 * massIncImp.
 */
using System;

namespace RENBERIO.LannoZo.Client.Connectors.Common.Declare
{
    public static class connectorLicNames
    {
        const string cis = "Коннектор импорта сведений";
        const string prevExported = "Коннектор обратного импорта из ранее выгруженного Excel-файла";
        const string tracebl = " из стандартизированного Excel-файла";
        const string tableImport = ", импорт из интерфейсных таблиц";
        const string massIncImp = ", массовый инкрементный импорт";

        public static string ConnectorPrevExported => prevExported;
        public static string ConnectorTraceble => $"{cis}{tracebl}";
        public static string ConnectorTableImport => $"{cis}, импорт из интерфейсных таблиц";
        public static string ConnectorMassIncImp => $"{cis}, массовый инкрементный импорт";

        /// <summary>
        /// Endings are tested in a fixed order, with an empty part as the fallback:
        /// ConnectorTableImport gives B2N_RegCardConnector_IntfTbls.docx, while an unknown name
        /// gives B2N_RegCardConnector_.docx.
        /// </summary>
        public static string regCardFileName(string licName) =>
            String.Format("B2N_RegCardConnector_{0}.docx",
                  licName.EndsWith(tracebl) ? "XLTrcbl" :
                  licName.EndsWith(prevExported) ? "XLPrevExport" :
                  licName.EndsWith(massIncImp) ? "MassIncImp" :
                  licName.EndsWith(tableImport) ? "IntfTbls" : String.Empty);

        public static bool isConnectorPrevExported(string licName) => licName.EndsWith(prevExported);
        public static bool isConnectorTraceble(string licName) => licName.EndsWith(tracebl);
        public static bool isConnectorTableImport(string licName) => licName.EndsWith(tableImport);
        public static bool isConnectorMassIncImp(string licName) => licName.EndsWith(massIncImp);
    }
}
