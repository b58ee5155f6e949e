/*
 * Holds the application's shared fixed values: reference codes, module names, identifiers for
 * security repositories and document types, service endpoint templates, limits and formatting
 * delimiters. At compile time, const values are copied into every assembly that uses them, so
 * changing one requires rebuilding those assemblies; static readonly fields are read at run time
 * instead. The class keeps no other state, and FullProgVersion is its only computed member.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RENBERIO.LannoZo.Core
{
    public static class B2Constants
    {
        // Коды ОФР
        public const string OfrFns = "9965"; // код органа ФНС росcии

        // Код страны и название
        public const string RuCountryCode = "643";
        public const string RuCountryName = "Российская Федерация";

        // Код страны НСИ
        public const int RuCountryNsiId = 185;

        // Код вида документа удостоверяющего личность ужедостоверяющего личность: паспорт гражданина Российской Федерации
        public const int RussianPassportCertificateTypeId = 17;

        // Код вида документа удостоверяющего личность ужедостоверяющего личность: иной документ
        public const int OtherDocumentCertificateTypeId = 91;

        // Код Москвы
        public const int MoscowCityRegionId = 77;

        // Код районов, входящих в город Москва
        public const int MoscowDistrictRegionId = 50;

        // Название базового приложения позволяющего определить корректность запускаемого UAC -ом
        public const string ProgName = "Баланс-2Н";

        // Название базовых модулей для контроля
        public const string FnsName = "FNS";
        /// <summary>
        /// These are string consts, so code that switches on a module name can use them directly as
        /// case labels.
        /// </summary>
        public const string FssName = "FSS";
        public const string PfrName = "PFR";
        public const string RosStatName = "ROSSTAT";
        public const string RpnName = "RPN";
        public const string FsrarName = "FSRAR";
        public const string RosFinMonName = "ROSFINMON";
        public const string B2BName = "B2B";
        
        // Идентификатор группы документа удостоверяющего личность
        public const int PersonalIdentityGroupId = 3;

        #region Constants for security repositories

        /// <summary>
        /// The identifiers in this region are plain strings rather than Guid values, so comparing
        /// them with a Guid needs parsing first, and a text comparison is sensitive to letter case
        /// and braces.
        /// </summary>
        public const string AllReportStreamsGuid = "C2C1018D-A286-47A3-AEDC-3DAC2D6D62D5";
        public const string OfficerGuid = "B4531CA7-0D6D-4BF3-891B-3AFB03A1E79E";
        public const string AllBranchesGuid = "8C3F5AF6-8648-4AA6-ADEE-3DE46B1BCBB0";
        public const string AllClosedBranchesGuid = "FC86B599-4855-4634-9C75-40DB5B3EBD2D";

        public const string GlobalReportStreamsGuid = "4FFF7318-0792-48FC-BD40-F5C0B6FD0430";
        public const string GlobalTaxPayersGuid = "C059A14B-29AC-431D-8E40-6507C03E4E1C";
        public const string FnsReportsGuid = "76AE0D08-6B20-48CE-AF83-72F699AA0F35";
        public const string PfrReportsGuid = "54120AA3-D2DF-4943-86BA-88A4D2E00AD4";
        public const string FssReportsGuid = "7339B194-5E29-4DA6-ABAE-845B4D0C8989";
        public const string RosstatReportsGuid = "0D869F74-BB8A-4118-8C4F-7B877FABC46B";
        public const string FsrarReportsGuid = "BF324788-5B03-49F8-8C39-1E193BE5F4C4";
        public const string RpnReportsGuid = "D12324FC-4DAB-4FB6-AA01-EFDBB0C9874C";
        public const string OfrReportsGuid = "2C13B6B0-9494-4AAC-A6D2-84D0A6D832A3";
        public const string FsfmReportsGuid = "8BD4E189-6508-441C-8057-BDA197E1BF16";
        public const string B2BReportsGuid = "90E42BB3-2B04-4ADA-8E81-8FB065D86AB0";

        #endregion

        public const int MaxControlHeight = 1080;

        #region B2Plugin

        /// <summary>
        /// Тип документа по налогу на прибыль 2015
        /// </summary>
        public const string ProfitsTaxDocTypeId = "4398fec7-fcb2-4ce0-bb2d-b440cd13b53b";

        #endregion

        // Application ID appointed for client
        public const string AppGuid = "A19C1F30-C4FE-45A7-BD9B-C42ADD634630";

        // Время в секундах, до отключения клиента, если не было активности
        public const int ActiveClientTimeout = 65;

        /// <summary>
        /// This is static readonly rather than const because C# does not allow Guid as a constant
        /// type; the value is parsed from its braced text once, when the class is initialized.
        /// </summary>
        public static readonly Guid FssConfirmOkvedTypeId = new Guid("{2605D00E-07D7-4CA5-BCEE-DD2C5467C4FE}");

        // Подтверждение ФСС ОКВЭД
        public static readonly Guid SfrConfirmOkvedTypeId = new Guid("{C582E93D-F805-4B3B-B513-F087AB94CEA5}");

        // Форма СЗВМ
        public const string SzvmFormId = "F69580B3-2381-4A76-B635-6B47EEC46975";

        // Иное
        public static readonly Guid PersonalizedAccountingTypeId = new Guid("{404261E8-D034-4117-9809-3B91B726D673}");

        // Взносы в ФСС
        public static readonly Guid[] Efs1TypeId =
            {
                new Guid("{5A424CA8-962E-436D-9494-CCBDE2193AE2}"),
                new Guid("{D257B728-690A-4618-9A81-E624E1E61470}"),
                new Guid("{47FCAFBF-3723-4CCD-937B-CA3381C3C8E5}")
            };

        public static readonly Guid EnsNotificationCalcTaxesAfter22 = new Guid("{77AF55A6-BFFD-4297-AAE4-1185A1D3AB3B}");

        // Форма 6-НДФЛ
        public const string Ndfl6FormId = "DBAB8E5E-FB9D-48A9-B925-30B29C973ECA";

        // Форма 2-НДФЛ
        public const string Ndfl2FormId = "418ACFC5-E3D2-404A-9281-19417A0AD7C6";

        /// <summary>
        /// Gives three navigation directory captions a sort position. Lookups use the default
        /// ordinal, case-sensitive comparer, so a caption must match character for character, and
        /// the indexer throws for an absent key. The dictionary itself is mutable and shared by all
        /// callers.
        /// </summary>
        public static readonly Dictionary<string, int> NavDirOrderDict = new Dictionary<string, int>
        {
            {"Реестры документов по НДС", 1},
            {"Книги и журналы для НДС", 2},
            {"Прослеживаемость товаров", 3}
        };

        /// <summary>
        /// Uses Guid.Parse instead of the constructor; both accept this unbraced form and give the
        /// same value.
        /// </summary>
        public static readonly Guid B2BStateAgencyOfficeId = Guid.Parse("2EAC97B8-C8F4-4FF9-BF89-386BF1284A61");

        /// <summary>
        /// Unlike the Guid fields above, string consts can be used in switch labels and attribute
        /// arguments.
        /// </summary>
        public const String Odv1FormId = "996EA1CD-5F29-4E0B-A461-173D0E941AB9"; //ODV

        public const String FatcaDocTypeId = "074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B";
        public const String FatcaConsolidateDocTypeId = "4A9980A5-0A24-4314-863F-56482504E2F0";
        public const String CrsDocTypeId = "639365BC-9DBB-4F81-ACA1-27B02760AE29";


        /// <summary>
        /// The text ends with the query parameter's equals sign, so the search text has to be
        /// appended at the end.
        /// </summary>
        public static readonly String KonturFocus = "https://focus.kontur.ru/api/search?country=RU&query=";

        /// <summary>
        /// Readonly only fixes the array reference; any caller can still replace its elements. The
        /// mixed letter case among the entries does not matter, because Guid parsing ignores case.
        /// </summary>
        public static readonly Guid[] TrustB2B = new Guid[]
        {
            new Guid("6440E353-0CE2-4903-A869-4D22C106815F"),
            new Guid("E8663E4E-BFC0-41E1-86F3-33EA82A732FD"),
            new Guid("D41F9EF3-66C0-4A36-84DA-07ED3DC54DAA"),
            new Guid("b43a0b74-afd6-4eb6-b019-eaa0aacee133"),
            new Guid("5DFA4FB8-D586-4E71-B264-D711F11D5F3B"),
            new Guid("B2CE4782-BB90-4C61-8FC1-624245F6CD01"),
            new Guid("C2CF4A0E-1C41-4C4C-85D4-E4498074AD5E"),
            new Guid("7815D077-A1F4-45E8-B86C-1E6A2DEC3AC9"),
            new Guid("3496F17F-02A8-4339-A657-ED30C6F757FA"),
            new Guid("B7B7521C-BB72-4AD2-98B2-932D352BE3BE"),
            new Guid("F47019C2-1C62-41C6-8B2A-B9ED6889A615"),
            new Guid("BC95E526-251F-4455-9038-0A615830AD09"),
            new Guid("056B2481-7027-4C30-9D78-955B65A88101"),
            new Guid("E825CD97-B92F-4CE3-95DB-F53BBA145DE6"),
            new Guid("1E4A412A-059B-475B-B32D-6BB0247963E7")
        };

        public static readonly String FnsTrustsB2B = "https://m4d.nalog.gov.ru/emchd/upload";
        /// <summary>
        /// This is a template: its dollar-delimited tokens are not real query values and must be
        /// replaced with actual values before use.
        /// </summary>
        public static readonly String FnsTrustsB2BVer = "https://m4d.nalog.gov.ru/EMCHD/get-info?guid=$guid$&innP=$innp$&innR=$innr$";

        public static readonly String B2News = "https://www.vendor.example/rss/b2/";
        public static readonly String B2WhatsNew = "https://www.vendor.example/ru/about/product/download/changes/";

        /// <summary>
        /// Has the same shape as FnsTrustsB2BVer but uses shorter placeholder tokens, so the two
        /// templates need different replacement code.
        /// </summary>
        public static readonly String McdTrust = "https://m4d.nalog.gov.ru/EMCHD/get-info?guid=$GD$&innP=$IP$&innR=$IR$";
        public static readonly String McdTrustGuid = "https://m4d.nalog.gov.ru/emchd/check-status?guid=$GD$";

        /// <summary>
        /// The query values here are already percent-encoded, so the string must not be encoded
        /// again before use.
        /// </summary>
        public static readonly String CreateIrsAccountLink = "https://sa.www4.irs.gov/sso/ial1?resumePath=%2Fas%2FmlYJmPrRFm%2Fresume%2Fas%2Fauthorization.ping&allowInteraction=true&reauth=false&connectionId=SADIPACLIENT&REF=CE4953319776D7F1E2B2ABDCE0E35440E46703DEF7DD288FEDBF00000071&vnd_pi_requested_resource=https%3A%2F%2Fsa.www4.irs.gov%2Ffatca-rup%2Freg%2F&vnd_pi_application_name=FATCAFI";

        // Массив типов ОФР с ЭП
        public static readonly Guid[] EfsTypes = new[] { Guid.Empty };

        /// <summary>
        /// Declared as an array even though it holds a single identifier.
        /// </summary>
        public static readonly Guid[] DocsCollabTypes = new[] {new Guid("51AAFCA2-2931-4632-95FA-A791C89F5E86")};

        /// <summary>
        /// Because this is const false, any branch guarded by it is removed at compile time in the
        /// assemblies that reference it.
        /// </summary>
        public const bool IsHaljava = false;

        public const int LastYear = 4;

        public const int DefaultYearToShow = 2000;

        public const int MaxYearToShowInRelease = 2026;

        /// <summary>
        /// A relative path with backslash separators, so it resolves only once joined to a base
        /// folder.
        /// </summary>
        public const string LocalSettingsFilePath = @"WELLAREN INFORM\Balance2n\Client\B2n.config";
        
        // Режим работы защиты приложения
        public const bool SecurityModeOn = false;

        // Полное название версии программы
        public static string FullProgVersion
        {
            get
            {
                // The version comes from the process's entry assembly, not from this library, so
                // the text reflects whichever executable is running.
                var entryAssembly = Assembly.GetEntryAssembly();
                System.Version v =entryAssembly.GetName().Version;
                
                // ToUpper uses the current culture; the result is the program name, a space and
                // the four-part version, all in upper case.
                return string.Format("{0} {1}", ProgName, v).ToUpper();
            }
        }

        /// <summary>
        /// Lower-case file extensions, without a leading dot.
        /// </summary>
        public static class ExportFormatType
        {
            public const string Xml = "xml";
            public const string Txt = "txt";
        }

        public static readonly string OfrNullGiin = "000000.00000.LE.643";

        public const int DefaultCommandTimeout = 300;
        /// <summary>
        /// Host names only, without a scheme or path.
        /// </summary>
        public const string FssRealGate = "docs.fss.ru";
        public const string FssTestGate = "docs-test.fss.ru";

        /// <summary>
        /// Single-character separators; the first is a middle dot, not a period.
        /// </summary>
        public const string Delimeter1 = "·";
        public const string Delimeter2 = "`";
        /// <summary>
        /// Typed as short, so they can be assigned to short fields and compared without a cast.
        /// </summary>
        public const short Short0 = 0;
        public const short Short1 = 1;
        /// <summary>
        /// A typed null, for places where a string-typed constant is required.
        /// </summary>
        public const string NullString = null;

        /// <summary>
        /// A three-character delimiter, so splitting on it must use the string overload of Split,
        /// not a single char.
        /// </summary>
        public const string PgDelim = "$#$";

        public static readonly Guid NDSType = new Guid("F6F73CDC-C2E5-4D0D-A348-3A2AAF19D92D");

        public static readonly Guid NDSBDType = new Guid("7CDC6BF2-A9C2-4637-8C79-6DFADD905618");

        /// <summary>
        /// The default administrator login and the base role's display name.
        /// </summary>
        public static class Security
        {
            public const string DefaultAdminName = "admin";
            public const string BaseRoleName = "Базовая роль";
        }
    }
}
