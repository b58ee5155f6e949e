/*
 * Builds a registration card document for one inn and connector name and presents it to the user.
 * generate looks up the matching InnKpp record, turns its fields into display strings, fills a
 * WordDocx_2 with them and writes it to the user's Personal folder, replacing any file already
 * there. showCard then opens the file directly if Word appears to be registered, or offers to
 * reveal it in Explorer. An empty path is the failure signal between the two methods and leads to
 * an error message.
 */
using System;
using System.IO;
using RENBERIO.LannoZo.Client.Connectors.Controler;
using RENBERIO.LannoZo.Client.Connectors.Common.Declare;

namespace RENBERIO.LannoZo.Client.Connectors.RegCard
{
    public class CardGenerator
    {
        private readonly string inn;
        private readonly string connecorName;

        public CardGenerator(string inn, string connecorName)
        {
            this.inn = inn;
            this.connecorName = connecorName;
        }
     
        public void generate()
        {
            // The cast is outside any try, so a lookup result of another type throws here, and a
            // null result throws on the Name check below.
            InnKpp innKpp = (InnKpp)ConnectorControler.byInnAndConnectorName(inn, connecorName);
            // Without a name nothing is written and no message is shown.
            if (!String.IsNullOrEmpty(innKpp.Name))
            {
                string сертификат = innKpp.LicFile;
                string продукт = "Баланс-2: Коннектор импорта сведений.";
                string наимОрг = innKpp.Name;
                string инн = innKpp.INN;
                string кпп = innKpp.KPP;
                // A null lastDate means an unlimited period, shown as text rather than a date.
                string периодОконч = (innKpp.lastDate != null ? innKpp.lastDate.Value.ToString("dd.MM.yyyy") + " г." : "Не ограничено");
                // Integer division maps the month to its quarter, e.g. month 8 gives 1 + 7 / 3 =
                // 3.
                string периодДо = (innKpp.lastDate == null ?
                    "Не ограничено" :
                    String.Format("{0} квартал, год {1}", 1 + (innKpp.lastDate.Value.Date.Month - 1) / 3, innKpp.lastDate.Value.Year));
                string лицДоговор = innKpp.ContractNo;
                string лицТип = String.Format("Баланс 2: {0}. Модификация «Н»", connecorName);
                string тариф = innKpp.Tariff;
                // A missing contract date becomes an empty string instead of throwing on Value.
                string датаВыдачи = innKpp.ContractDate == null ? String.Empty : innKpp.ContractDate.Value.ToString("dd.MM.yyyy");
                string кемВыдан = innKpp.Saleman;

                // The Personal special folder is the user's Documents folder on Windows.
                string filePath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    connectorLicNames.regCardFileName(connecorName));
                try
                {
                    WordDocx_2 regCard = new WordDocx_2()
                    {
                        Продукт = продукт,
                        периодОконч = периодОконч,
                        лицДоговор = лицДоговор,
                        наимОрг = наимОрг,
                        инн = инн,
                        кпп = кпп,
                        лицТип = лицТип,
                        тариф = тариф,
                        периодДо = периодДо,
                        лицФайл = сертификат,
                        датаВыдачи = датаВыдачи,
                        кемВыдан = кемВыдан,
                    };
                    // If an existing file cannot be deleted, no new package is written and the
                    // creation error is shown instead of the file already on disk.
                    bool deleted=true;
                    if (File.Exists(filePath))
                    {
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch { deleted=false; }
                    }
                    if(deleted)
                        regCard.CreatePackage(filePath);
                    else
                        filePath = string.Empty;
                }
                catch
                {
                    // Any failure while filling or writing the package clears the path so showCard
                    // reports an error instead of opening something.
                    filePath = string.Empty;
                }
                this.showCard(filePath);
            }
        }
        private void showCard(String filePath)
        {
            // The existence check also catches a CreatePackage call that returned without
            // producing the file.
            if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                if (wordAvailible())
                {
                    // Starting a document path opens it with whatever program the shell associates
                    // with the file type.
                    System.Diagnostics.Process.Start(filePath);
                }
                else
                {
                    if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(
                        String.Format("Данные Регистрационной карты сохранены в файл \"{0}\"  \n Открыть папку, содержащую файл?", filePath),
                        "Регистрационная карта создана", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        // The "/select," switch makes Explorer open the containing folder with the
                        // file highlighted; the quotes keep paths with spaces intact.
                        string dir = "/select, \"" + filePath + "\"";
                        System.Diagnostics.Process.Start("explorer.exe", dir);
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("При создании файла Регистрационной карты произошла ошибка ",
                    "Ошибка создания Регистрационной карты",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Reports whether Word is registered, first by ProgID and then by a fixed CLSID key under
        /// HKEY_CLASSES_ROOT; any exception counts as not available.
        /// </summary>
        private bool wordAvailible()
        {
            bool result = false;
            try
            {
                Type wordClsType = Type.GetTypeFromProgID("Word.Application");
                result = (null != wordClsType);

                if (!result)
                {
                    Microsoft.Win32.RegistryKey appKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("CLSID\\{000209FF-0000-0000-C000-000000000046}");
                    result = null != appKey;
                    // Only the key's presence matters, so the handle is released at once.
                    if (result)
                        appKey.Close();

                }
            }
            catch { }
            return result;
        }
    }
}
