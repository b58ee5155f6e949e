/*
 * Exposes the traceable-item connector's INN list, copied once from the shared connector map by
 * the static constructor, and checks an INN's validity at a date through Core's containsINN. If no
 * map key matches, type initialization throws.
 */
using System.Collections.Generic;
using System.Linq;
using RENBERIO.LannoZo.Client.Connectors.Common;
using RENBERIO.LannoZo.Client.Connectors.Common.Declare;

namespace RENBERIO.LannoZo.Client.Connectors.ImportFromExcelTraceableIItem
{
  public sealed class ImportFromExcelTraceableIItem : Common.Core
  {
    #region attributes
    public readonly static List<InnKpp> INNs;

    static ImportFromExcelTraceableIItem() {
      INNs = new List<InnKpp>();
      INNs.AddRange(connNameINN().First(nme => connectorLicNames.isConnectorTraceble(nme.Key)).Value);
    }
    #endregion attributes

    #region functions
    public static bool containsINN(string inn, string lastDate, string checkYearOnly) {
      return containsINN(INNs, inn, lastDate, checkYearOnly);
    }
    #endregion functions
  }
}
