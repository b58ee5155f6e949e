/*
 * Calls static methods of a connector library loaded at run time from the application folder, by
 * naming a class and a method. Each public wrapper goes through execStaticMethod, which returns
 * null when the library is missing or when any step of the lookup or call fails. The bool wrappers
 * turn that null into false. The only shared state is the library path, fixed when the type is
 * initialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RENBERIO.LannoZo.Client.Connectors.Controler
{

    public class ConnectorControler
    {
        private const string universalConnectorName = "B2N_UniversalConnector.dll";
        private const string methodContainsINN = "containsINN";
        private const string classUtils = "Utils";
        static readonly string dllPath = Path.Combine(Application.StartupPath, universalConnectorName);

        //"разрешены_ли_импорты_по_коннектору"
        public static bool ImportFromPreviouslyExportedExcelFileConnectorPermits(params string[] _params) => execStaticMethod(
            className: "ImportFromPreviouslyExportedExcelFile",
            methodName: methodContainsINN, 
            _params: _params) as bool? ?? false;

        public static bool PermitsConnectorImportFromExcelTraceableIItem(params string[] _params) => execStaticMethod(
            className: "ImportFromExcelTraceableIItem", //ImportFromExcelTraceableIItem, импорт в целом
            methodName: methodContainsINN, 
            _params: _params) as bool? ?? false;

        /// <summary>
        /// Casting null to string gives null, so a failed call returns a null name.
        /// </summary>
        public static string orgNameByInn(string inn) => (string)execStaticMethod(classUtils, "orgNameByInn", inn);
        public static IList<string> connectorNamesByInn(string inn) => (IList<string>)execStaticMethod(classUtils, "connectorNamesByInn", inn);
        public static object byInnAndConnectorName(string inn, string connecorName) => execStaticMethod(classUtils, "byInnAndConnectorName", inn, connecorName);

        private static object execStaticMethod(string className, string methodName, params string[] _params)
        {
            var ret = default(object);

            try
            {
                if (File.Exists(dllPath))
                {
                    var asm = Assembly.LoadFile(dllPath);
                    // Matching on "." plus the class name means "Utils" finds "A.B.Utils" but not
                    // "A.B.MyUtils". With no match, First throws and the catch leaves the result
                    // null.
                    var t = asm.GetTypes().First(type => !string.IsNullOrEmpty(type.FullName) && type.FullName.EndsWith(string.Concat('.', className)));
                    var method = t.GetMethod(methodName);
                    // The string array becomes the argument list, one string per parameter, and
                    // the target is null because the method is static.
                    ret = method.Invoke(null, _params);
                }
            }
            catch
            {

            }

            return ret;
        }
    }
}
