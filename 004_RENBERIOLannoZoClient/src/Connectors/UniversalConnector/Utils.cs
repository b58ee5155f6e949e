/*
 * Looks up an INN across the connector lists. Each method calls connNameINN again and scans either
 * the whole map or one connector's list; a missing INN yields an empty string or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENBERIO.LannoZo.Client.Connectors.Common.Declare;

namespace RENBERIO.LannoZo.Client.Connectors.UniversalConnector
{
  public class Utils : Common.Core
  {
    #region functions
    public static string orgNameByInn(string inn)
    {
      string res = string.Empty;
      InnKpp i;
      foreach (var nme in connNameINN()) {
        if (null != (i = nme.Value.FirstOrDefault(w => inn.Equals(w.INN)))) {
          res = i.Name;
          break;
        }
      }
      return res;
    }
    
    public static IList<string> connectorNamesByInn(string inn) {
      IList<string> res = new List<string>();
      foreach (var nme in connNameINN()) {
        if (nme.Value.Any(inn_kpp=>inn.Equals(inn_kpp.INN))) {
          res.Add(nme.Key);
        }
      }
      return res;
    }

    public static InnKpp byInnAndConnectorName(string inn, string connecorName) {
      var entries = connNameINN().First(kv => kv.Key == connecorName).Value;
      // First throws if the connector name is absent or no entry has this INN. Among several
      // entries the latest lastDate wins, because descending order puts null dates after dated
      // ones.
      return entries.Where(i => i.INN == inn).OrderByDescending(o => o.lastDate).First();
    }
    #endregion functions
  }
}
