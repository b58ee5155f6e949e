/*
 * Exposes the previously-exported-Excel connector's INN list as a static list, filled once by the
 * static constructor from the shared connector map. It answers whether an INN is licensed at a
 * given date by passing that list to Core's check.
 */
using System.Collections.Generic;
using System.Linq;
using RENBERIO.LannoZo.Client.Connectors.Common;
using RENBERIO.LannoZo.Client.Connectors.Common.Declare;

namespace RENBERIO.LannoZo.Client.Connecors.ImportFromPreviouslyExportedExcelFile
{
  public sealed class ImportFromPreviouslyExportedExcelFile : Connectors.Common.Core
  {
    #region attributes
    public readonly static List<InnKpp> INNs;

    static ImportFromPreviouslyExportedExcelFile() {
      INNs = new List<InnKpp>();
      INNs.AddRange(connNameINN().First(n => connectorLicNames.isConnectorPrevExported(n.Key)).Value);
    }
    #endregion attributes

    #region functions
    public static bool containsINN (string inn, string lastDate, string checkYearOnly) {
      return containsINN (INNs, inn, lastDate, checkYearOnly);
    }
    #endregion functions
  }
}
