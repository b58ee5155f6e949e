/*
 * Builds a one-page Word .docx package from scratch. CreatePackage opens a new file, and
 * CreateParts adds an extended-properties part at package level and then a main document part.
 * Beneath the main part it adds settings, styles, custom XML with its own properties part, a JPEG
 * image, a theme, web settings and a font table. Each part is filled by its matching
 * Generate…Content method, then three external hyperlink relationships are registered and the core
 * package properties are stamped. Relationship ids are fixed strings that the generated
 * main-document XML has to reference exactly.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.ExtendedProperties;
using DocumentFormat.OpenXml.Office2010.Word;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.VariantTypes;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;

namespace RENBERIO.LannoZo.Client.Connectors.RegCard
{
    public partial class WordDocx_2
    {
        /// <summary>
        /// Fills the core properties of any package type with a fixed author and revision string.
        /// It is called as the last step of CreateParts, after every part exists.
        /// </summary>
        private void SetPackageProperties(OpenXmlPackage document)
        {
            document.PackageProperties.Creator = "Пример-Софт";
            document.PackageProperties.Title = "";
            document.PackageProperties.Subject = "";
            document.PackageProperties.Keywords = "";
            document.PackageProperties.Description = "";
            document.PackageProperties.Revision = "17";
            // Today.Date carries no time of day, so Created and Modified always read midnight of
            // the generation day.
            document.PackageProperties.Created = DateTime.Today.Date;
            document.PackageProperties.Modified = DateTime.Today.Date;
            document.PackageProperties.LastModifiedBy = "Пример-Софт";
        }


        /// <summary>
        /// Plain auto-properties with no validation or defaults, so each stays null until assigned.
        /// </summary>
        public string Продукт { get; set; }
        public string периодОконч { get; set; }
        public string лицДоговор { get; set; }
        public string наимОрг { get; set; }
        public string инн { get; set; }
        public string кпп { get; set; }
        public string лицТип { get; set; }
        public string тариф { get; set; }
        public string периодДо { get; set; }
        public string лицФайл { get; set; }
        public string датаВыдачи { get; set; }
        public string кемВыдан { get; set; }
        /// <summary>
        /// Entry point: writes a complete document to filePath, and the file is finished only when
        /// the using block below ends.
        /// </summary>
        public void CreatePackage(string filePath)
        {
            // Disposing the WordprocessingDocument flushes every part and relationship to the
            // file, so the using block must wrap all of CreateParts.
            using (WordprocessingDocument document = WordprocessingDocument.Create(filePath, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                CreateParts(document);
            }
        }

        private void CreateParts(WordprocessingDocument document)
        {
            // This rId3 lives in the package's own relationship list, while the settings part's
            // rId3 belongs to the main document part. They are different scopes, so the two do not
            // clash.
            ExtendedFilePropertiesPart extendedFilePropertiesPart1 = document.AddNewPart<ExtendedFilePropertiesPart>("rId3");
            GenerateExtendedFilePropertiesPart1Content(extendedFilePropertiesPart1);

            // The main document XML is generated before its child parts exist. That still works
            // because it refers to them only by the relationship ids assigned below, which must
            // stay distinct within the main part.
            MainDocumentPart mainDocumentPart1 = document.AddMainDocumentPart();
            GenerateMainDocumentPart1Content(mainDocumentPart1);

            DocumentSettingsPart documentSettingsPart1 = mainDocumentPart1.AddNewPart<DocumentSettingsPart>("rId3");
            GenerateDocumentSettingsPart1Content(documentSettingsPart1);

            StyleDefinitionsPart styleDefinitionsPart1 = mainDocumentPart1.AddNewPart<StyleDefinitionsPart>("rId2");
            GenerateStyleDefinitionsPart1Content(styleDefinitionsPart1);


            // Custom XML is stored with an explicit application/xml content type. Its properties
            // part hangs off the custom XML part, not the main part, so the second rId1 is scoped
            // to that part.
            CustomXmlPart customXmlPart1 = mainDocumentPart1.AddNewPart<CustomXmlPart>("application/xml", "rId1");
            GenerateCustomXmlPart1Content(customXmlPart1);

            CustomXmlPropertiesPart customXmlPropertiesPart1 = customXmlPart1.AddNewPart<CustomXmlPropertiesPart>("rId1");
            GenerateCustomXmlPropertiesPart1Content(customXmlPropertiesPart1);

            // Added with the image/jpeg content type under rId5, the id the document body's
            // picture must point to for the image to resolve.
            ImagePart imagePart1 = mainDocumentPart1.AddNewPart<ImagePart>("image/jpeg", "rId5");
            GenerateImagePart1Content(imagePart1);

            ThemePart themePart1 = mainDocumentPart1.AddNewPart<ThemePart>("rId10");
            GenerateThemePart1Content(themePart1);

            WebSettingsPart webSettingsPart1 = mainDocumentPart1.AddNewPart<WebSettingsPart>("rId4");
            GenerateWebSettingsPart1Content(webSettingsPart1);

            FontTablePart fontTablePart1 = mainDocumentPart1.AddNewPart<FontTablePart>("rId9");
            GenerateFontTablePart1Content(fontTablePart1);

            // Each hyperlink is marked external, so it adds only a relationship and no part. rId8
            // and rId6 target the same address but stay separate ids, because the body refers to
            // each one on its own.
            mainDocumentPart1.AddHyperlinkRelationship(new Uri("http://www.product.example/", UriKind.Absolute), true, "rId8");
            mainDocumentPart1.AddHyperlinkRelationship(new Uri("https://www.product.example/download/connector/Setup_ImportFromExcelTraceableIItem_1.0.15.exe", UriKind.Absolute), true, "rId7");
            mainDocumentPart1.AddHyperlinkRelationship(new Uri("http://www.product.example/", UriKind.Absolute), true, "rId6");

            // Core properties are written last, once the package holds all its parts.
            SetPackageProperties(document);

        }


        // Generates content of extendedFilePropertiesPart1.
        private void GenerateExtendedFilePropertiesPart1Content(ExtendedFilePropertiesPart extendedFilePropertiesPart1)
        {
            // Every statistic below (time, pages, words, characters, lines, paragraphs) is a fixed
            // literal. None is computed from the generated body, so they will not follow changes
            // to the document content.
            DocumentFormat.OpenXml.ExtendedProperties.Properties properties1 = new DocumentFormat.OpenXml.ExtendedProperties.Properties();
            // Declares the vt prefix on the root so the variant-type children below serialize
            // under it rather than repeating the namespace on each element.
            properties1.AddNamespaceDeclaration("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
            DocumentFormat.OpenXml.ExtendedProperties.Template template1 = new DocumentFormat.OpenXml.ExtendedProperties.Template();
            template1.Text = "Normal.dotm";
            DocumentFormat.OpenXml.ExtendedProperties.TotalTime totalTime1 = new DocumentFormat.OpenXml.ExtendedProperties.TotalTime();
            totalTime1.Text = "117";
            DocumentFormat.OpenXml.ExtendedProperties.Pages pages1 = new DocumentFormat.OpenXml.ExtendedProperties.Pages();
            pages1.Text = "1";
            DocumentFormat.OpenXml.ExtendedProperties.Words words1 = new DocumentFormat.OpenXml.ExtendedProperties.Words();
            words1.Text = "232";
            DocumentFormat.OpenXml.ExtendedProperties.Characters characters1 = new DocumentFormat.OpenXml.ExtendedProperties.Characters();
            characters1.Text = "1326";
            DocumentFormat.OpenXml.ExtendedProperties.Application application1 = new DocumentFormat.OpenXml.ExtendedProperties.Application();
            application1.Text = "Microsoft Office Word";
            DocumentFormat.OpenXml.ExtendedProperties.DocumentSecurity documentSecurity1 = new DocumentFormat.OpenXml.ExtendedProperties.DocumentSecurity();
            documentSecurity1.Text = "0";
            DocumentFormat.OpenXml.ExtendedProperties.Lines lines1 = new DocumentFormat.OpenXml.ExtendedProperties.Lines();
            lines1.Text = "11";
            DocumentFormat.OpenXml.ExtendedProperties.Paragraphs paragraphs1 = new DocumentFormat.OpenXml.ExtendedProperties.Paragraphs();
            paragraphs1.Text = "3";
            DocumentFormat.OpenXml.ExtendedProperties.ScaleCrop scaleCrop1 = new DocumentFormat.OpenXml.ExtendedProperties.ScaleCrop();
            scaleCrop1.Text = "false";

            DocumentFormat.OpenXml.ExtendedProperties.HeadingPairs headingPairs1 = new DocumentFormat.OpenXml.ExtendedProperties.HeadingPairs();

            // HeadingPairs holds name/count pairs, and Size 2 must equal the number of variants
            // appended: one string name plus one integer count.
            DocumentFormat.OpenXml.VariantTypes.VTVector vTVector1 = new DocumentFormat.OpenXml.VariantTypes.VTVector() { BaseType = DocumentFormat.OpenXml.VariantTypes.VectorBaseValues.Variant, Size = ((uint)2U) };

            DocumentFormat.OpenXml.VariantTypes.Variant variant1 = new DocumentFormat.OpenXml.VariantTypes.Variant();
            DocumentFormat.OpenXml.VariantTypes.VTLPSTR vTLPSTR1 = new DocumentFormat.OpenXml.VariantTypes.VTLPSTR();
            vTLPSTR1.Text = "Название";

            variant1.Append(vTLPSTR1);

            DocumentFormat.OpenXml.VariantTypes.Variant variant2 = new DocumentFormat.OpenXml.VariantTypes.Variant();
            DocumentFormat.OpenXml.VariantTypes.VTInt32 vTInt321 = new DocumentFormat.OpenXml.VariantTypes.VTInt32();
            // This count of 1 says the heading covers one title, matching the single entry in
            // TitlesOfParts below.
            vTInt321.Text = "1";

            variant2.Append(vTInt321);

            vTVector1.Append(variant1);
            vTVector1.Append(variant2);

            headingPairs1.Append(vTVector1);

            DocumentFormat.OpenXml.ExtendedProperties.TitlesOfParts titlesOfParts1 = new DocumentFormat.OpenXml.ExtendedProperties.TitlesOfParts();

            // Size 1 matches the one string appended to this vector. Adding a title here means
            // raising both this Size and the heading count above.
            DocumentFormat.OpenXml.VariantTypes.VTVector vTVector2 = new DocumentFormat.OpenXml.VariantTypes.VTVector() { BaseType = DocumentFormat.OpenXml.VariantTypes.VectorBaseValues.Lpstr, Size = ((uint)1U) };
            DocumentFormat.OpenXml.VariantTypes.VTLPSTR vTLPSTR2 = new DocumentFormat.OpenXml.VariantTypes.VTLPSTR();
            vTLPSTR2.Text = "";

            vTVector2.Append(vTLPSTR2);

            titlesOfParts1.Append(vTVector2);
            DocumentFormat.OpenXml.ExtendedProperties.Company company1 = new DocumentFormat.OpenXml.ExtendedProperties.Company();
            company1.Text = "";
            DocumentFormat.OpenXml.ExtendedProperties.LinksUpToDate linksUpToDate1 = new DocumentFormat.OpenXml.ExtendedProperties.LinksUpToDate();
            linksUpToDate1.Text = "false";
            DocumentFormat.OpenXml.ExtendedProperties.CharactersWithSpaces charactersWithSpaces1 = new DocumentFormat.OpenXml.ExtendedProperties.CharactersWithSpaces();
            charactersWithSpaces1.Text = "1555";
            DocumentFormat.OpenXml.ExtendedProperties.SharedDocument sharedDocument1 = new DocumentFormat.OpenXml.ExtendedProperties.SharedDocument();
            sharedDocument1.Text = "false";
            DocumentFormat.OpenXml.ExtendedProperties.HyperlinksChanged hyperlinksChanged1 = new DocumentFormat.OpenXml.ExtendedProperties.HyperlinksChanged();
            hyperlinksChanged1.Text = "false";
            DocumentFormat.OpenXml.ExtendedProperties.ApplicationVersion applicationVersion1 = new DocumentFormat.OpenXml.ExtendedProperties.ApplicationVersion();
            applicationVersion1.Text = "15.0000";


            // The SDK writes children in the order they are appended, and the schema fixes the
            // element sequence, so this order keeps the XML valid: template first and application
            // version last.
            properties1.Append(template1);
            properties1.Append(totalTime1);
            properties1.Append(pages1);
            properties1.Append(words1);
            properties1.Append(characters1);
            properties1.Append(application1);
            properties1.Append(documentSecurity1);
            properties1.Append(lines1);
            properties1.Append(paragraphs1);
            properties1.Append(scaleCrop1);
            properties1.Append(headingPairs1);
            properties1.Append(titlesOfParts1);
            properties1.Append(company1);
            properties1.Append(linksUpToDate1);
            properties1.Append(charactersWithSpaces1);
            properties1.Append(sharedDocument1);
            properties1.Append(hyperlinksChanged1);
            properties1.Append(applicationVersion1);

            // Assigning Properties makes properties1 the root element of the part. It is written
            // out when the package is disposed in CreatePackage.
            extendedFilePropertiesPart1.Properties = properties1;
        }


    }
}
