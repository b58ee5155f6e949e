using System;

namespace RENBERIO.LannoZo.Client.Connectors.Common.Declare
{
    /// <summary>
    /// Запись для лицензии
    /// </summary>
    public class InnKpp
    {
        /// <summary>
        /// Идентификационный номер налогоплательщика
        /// <para>1..12</para>
        /// </summary>
        public string INN { get; set; }

        /// <summary>
        /// Код причины постановки на учет
        /// </summary>
        public string KPP { get; set; }

        /// <summary>
        /// Наименование или фамилия, имя и отчество
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Конец оплаты или null
        /// </summary>
        public DateTime? lastDate { get; set; }

        /// <summary>
        /// Номер договора
        /// </summary>
        public string ContractNo { get; set; }

        /// <summary>
        /// Дата договора
        /// </summary>
        public DateTime? ContractDate { get; set; }

        /// <summary>
        /// Tariff text as written in the list; may be empty.
        /// </summary>
        public string Tariff { get; set; }

        /// <summary>
        /// Every record points to the same activation file, chosen by the process bitness.
        /// </summary>
        public string LicFile => RENBERIO.LannoZo.Client.Connectors.Common.Core.LicFile;

        /// <summary>
        /// Name of the sales manager; may be empty.
        /// </summary>
        public string Saleman { get; set; }
    }
}
