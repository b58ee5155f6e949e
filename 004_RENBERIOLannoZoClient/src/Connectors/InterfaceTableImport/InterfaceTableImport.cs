/*
 * Keeps a private copy of the table-import connector's INN list, taken once from the shared
 * connector map when the type initializes. It answers date-bounded INN checks by passing that list
 * to Core's containsINN.
 */
using System.Collections.Generic;
using System.Linq;
using RENBERIO.LannoZo.Client.Connectors.Common;
using RENBERIO.LannoZo.Client.Connectors.Common.Declare;

namespace RENBERIO.LannoZo.Client.Connectors.InterfaceTableImport
{
  public sealed class InterfaceTableImport : Common.Core
  {
    #region attributes
    private readonly static List<InnKpp> INNs;

    static InterfaceTableImport() {
      INNs = new List<InnKpp>();
      INNs.AddRange(connNameINN().First(n => connectorLicNames.isConnectorTableImport(n.Key)).Value);
    }
    #endregion attributes

    #region functions
    public static bool containsINN(string inn, string lastDate, string checkYearOnly) {
      return containsINN(INNs, inn, lastDate, checkYearOnly);
    }
    #endregion functions
  }
}
