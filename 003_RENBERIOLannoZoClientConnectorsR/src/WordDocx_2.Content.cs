/*
 * Builds the inner parts of the registration card's Word package as Open XML SDK element trees:
 * the body, the settings, the styles, an empty bibliography in a custom XML part with its
 * properties, and the logo image. Each Generate...Content method fills only the part it is handed
 * and creates no relationships. The body refers to the logo as rId5 and to the three links as rId6
 * to rId8, so those references hold only if the caller has given the main part relationships with
 * exactly those IDs. The body also names the styles Title and Hyperlink, which the styles method
 * defines, and its field values come from the card's string members such as инн and тариф.
 */
using System.IO;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using a = DocumentFormat.OpenXml.Drawing;
using ds = DocumentFormat.OpenXml.CustomXmlDataProperties;
using pic = DocumentFormat.OpenXml.Drawing.Pictures;
using w = DocumentFormat.OpenXml.Wordprocessing;
using wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace RENBERIO.LannoZo.Client.Connectors.RegCard
{
    public partial class WordDocx_2
    {
        // Generates content of mainDocumentPart1: the title, the logo (rId5), the card fields and
        // the links rId6, rId7 and rId8.
        private void GenerateMainDocumentPart1Content(MainDocumentPart mainDocumentPart1)
        {
            w.Body body1 = new w.Body();
            // The style ID Title must match the StyleId set in
            // GenerateStyleDefinitionsPart1Content, which makes this heading centred, bold Calibri
            // Light at size 36 half-points, that is 18 pt.
            body1.Append(new w.Paragraph(new w.ParagraphProperties(new w.ParagraphStyleId() { Val = "Title" }), new w.Run(new w.Text("Регистрационная карта"))));
            // The logo sits alone in a paragraph as an inline drawing, so it flows with the text
            // rather than floating over it.
            body1.Append(new w.Paragraph(new w.Run(GenerateLogoDrawing())));

            // Fields appear on the card in this order, each as a bold label followed by its value;
            // a null member prints as an empty value rather than failing.
            body1.Append(GenerateFieldParagraph("Продукт", Продукт));
            body1.Append(GenerateFieldParagraph("Тип лицензии", лицТип));
            body1.Append(GenerateFieldParagraph("Организация", наимОрг));
            body1.Append(GenerateFieldParagraph("ИНН", инн));
            body1.Append(GenerateFieldParagraph("КПП", кпп));
            body1.Append(GenerateFieldParagraph("Лицензионный договор", лицДоговор));
            body1.Append(GenerateFieldParagraph("Дата выдачи", датаВыдачи));
            body1.Append(GenerateFieldParagraph("Тариф", тариф));
            body1.Append(GenerateFieldParagraph("Окончание периода обслуживания", периодОконч));
            body1.Append(GenerateFieldParagraph("Обновления доступны до", периодДо));
            body1.Append(GenerateFieldParagraph("Выдал", кемВыдан));
            body1.Append(GenerateFieldParagraph("Файл лицензии", лицФайл));

            // The first argument is the plain label and the third only the visible link text;
            // where the link goes is the target of the relationship with the given ID, so the
            // shown text and the real address can differ.
            body1.Append(GenerateLinkParagraph("Сайт продукта: ", "rId6", "www.product.example"));
            body1.Append(GenerateLinkParagraph("Установка коннектора: ", "rId7", "Setup_ImportFromExcelTraceableIItem_1.0.15.exe"));
            body1.Append(GenerateLinkParagraph("Поддержка: ", "rId8", "www.product.example"));
            // The section properties are appended last because the schema wants them as the body's
            // final child. Sizes are in twentieths of a point: 11906 x 16838 is 210 x 297 mm, A4
            // portrait; margins 1134 are 2 cm top and bottom, 850 is 1.5 cm right, 1701 is 3 cm
            // left, and header and footer 708 are 1.25 cm.
            body1.Append(new w.SectionProperties(
                new w.PageSize() { Width = 11906U, Height = 16838U },
                new w.PageMargin() { Top = 1134, Right = 850U, Bottom = 1134, Left = 1701U, Header = 708U, Footer = 708U, Gutter = 0U }));

            w.Document document1 = new w.Document(body1);
            // Declares the relationships prefix once on the root; the r:id of each link and the
            // r:embed of the logo belong to this namespace.
            document1.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            mainDocumentPart1.Document = document1;
        }

        /// <summary>
        /// The label run is bold and ends in a colon and a space, marked Preserve so the trailing
        /// space survives XML whitespace handling; for example label ИНН and value 7705042179 give
        /// the line "ИНН: 7705042179" with only the label bold.
        /// </summary>
        private w.Paragraph GenerateFieldParagraph(string label, string value)
        {
            return new w.Paragraph(
                new w.Run(new w.RunProperties(new w.Bold()), new w.Text(label + ": ") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }),
                new w.Run(new w.Text(value ?? string.Empty)));
        }

        /// <summary>
        /// The label keeps its whitespace because callers pass it with a trailing space. The link
        /// run takes the character style Hyperlink (blue 0563C1, single underline), History = true
        /// adds the target to the list of viewed links once followed, and Id must name an external
        /// hyperlink relationship of the main part.
        /// </summary>
        private w.Paragraph GenerateLinkParagraph(string label, string relationshipId, string text)
        {
            return new w.Paragraph(
                new w.Run(new w.Text(label) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }),
                new w.Hyperlink(new w.Run(new w.RunProperties(new w.RunStyle() { Val = "Hyperlink" }), new w.Text(text))) { History = true, Id = relationshipId });
        }

        // The logo is 100 x 76 pixels, 952500 x 723900 EMU at 96 dpi.
        private w.Drawing GenerateLogoDrawing()
        {
            // The size is given twice, in wp.Extent for the slot in the text and in a.Extents for
            // the picture's transform, so both must change together if the logo changes. Blip
            // Embed rId5 names the image part, DocProperties Id 1 must stay unique among drawings
            // in the document, and the GraphicData Uri marks the content as a picture.
            return new w.Drawing(
                new wp.Inline(
                    new wp.Extent() { Cx = 952500L, Cy = 723900L },
                    new wp.DocProperties() { Id = 1U, Name = "Логотип" },
                    new a.Graphic(
                        new a.GraphicData(
                            new pic.Picture(
                                new pic.NonVisualPictureProperties(
                                    new pic.NonVisualDrawingProperties() { Id = 0U, Name = "logo.jpg" },
                                    new pic.NonVisualPictureDrawingProperties()),
                                new pic.BlipFill(new a.Blip() { Embed = "rId5" }, new a.Stretch(new a.FillRectangle())),
                                new pic.ShapeProperties(
                                    new a.Transform2D(new a.Offset() { X = 0L, Y = 0L }, new a.Extents() { Cx = 952500L, Cy = 723900L }),
                                    new a.PresetGeometry(new a.AdjustValueList()) { Preset = a.ShapeTypeValues.Rectangle })))
                        { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
                { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }

        // Generates content of documentSettingsPart1.
        private void GenerateDocumentSettingsPart1Content(DocumentSettingsPart documentSettingsPart1)
        {
            // Default tab stops every 708 twips, about 1.25 cm; DoNotCompress turns off
            // compression of punctuation spacing.
            documentSettingsPart1.Settings = new w.Settings(
                new w.Zoom() { Percent = "100" },
                new w.DefaultTabStop() { Val = 708 },
                new w.CharacterSpacingControl() { Val = w.CharacterSpacingValues.DoNotCompress });
        }

        // Generates content of styleDefinitionsPart1: the defaults, the paragraph styles Normal
        // and Title, and the character style Hyperlink that the links use.
        private void GenerateStyleDefinitionsPart1Content(StyleDefinitionsPart styleDefinitionsPart1)
        {
            w.DocDefaults docDefaults1 = new w.DocDefaults(
                new w.RunPropertiesDefault(new w.RunPropertiesBaseStyle(
                    new w.RunFonts() { Ascii = "Calibri", HighAnsi = "Calibri", ComplexScript = "Times New Roman" },
                    new w.FontSize() { Val = "22" },
                    new w.Languages() { Val = "ru-RU" })),
                new w.ParagraphPropertiesDefault(new w.ParagraphPropertiesBaseStyle(
                    new w.SpacingBetweenLines() { After = "120", Line = "259", LineRule = w.LineSpacingRuleValues.Auto })));

            // Normal has no properties of its own and is the default, so paragraphs without a
            // style, such as the field lines, get the document defaults above.
            w.Style style1 = new w.Style(new w.StyleName() { Val = "Normal" }, new w.PrimaryStyle()) { Type = w.StyleValues.Paragraph, StyleId = "Normal", Default = true };
            // Based on Normal, so only centring, font, bold and size override the defaults.
            w.Style style2 = new w.Style(
                new w.StyleName() { Val = "Title" },
                new w.BasedOn() { Val = "Normal" },
                new w.PrimaryStyle(),
                new w.StyleParagraphProperties(new w.Justification() { Val = w.JustificationValues.Center }),
                new w.StyleRunProperties(new w.RunFonts() { Ascii = "Calibri Light", HighAnsi = "Calibri Light" }, new w.Bold(), new w.FontSize() { Val = "36" })) { Type = w.StyleValues.Paragraph, StyleId = "Title" };
            // A character style, so it can be applied to the run inside the hyperlink without
            // touching the paragraph.
            w.Style style3 = new w.Style(
                new w.StyleName() { Val = "Hyperlink" },
                new w.StyleRunProperties(new w.Color() { Val = "0563C1" }, new w.Underline() { Val = w.UnderlineValues.Single })) { Type = w.StyleValues.Character, StyleId = "Hyperlink" };

            // DocDefaults comes first, as the schema orders it before the list of styles.
            styleDefinitionsPart1.Styles = new w.Styles(docDefaults1, style1, style2, style3);
        }

        // Generates content of customXmlPart1: an empty list of bibliography sources.
        private void GenerateCustomXmlPart1Content(CustomXmlPart customXmlPart1)
        {
            // FileMode.Create replaces whatever the part held and UTF8Encoding(false) writes no
            // byte order mark; disposing the writer flushes it and closes the part stream.
            using (StreamWriter writer = new StreamWriter(customXmlPart1.GetStream(FileMode.Create), new UTF8Encoding(false)))
            {
                // A Sources root with no children: a bibliography with no sources, naming APA as
                // the selected style.
                writer.Write("<b:Sources SelectedStyle=\"\\APASixthEditionOfficeOnline.xsl\" StyleName=\"APA\" Version=\"6\" xmlns:b=\"http://schemas.openxmlformats.org/officeDocument/2006/bibliography\" xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/bibliography\"></b:Sources>");
            }
        }

        // Generates content of customXmlPropertiesPart1.
        private void GenerateCustomXmlPropertiesPart1Content(CustomXmlPropertiesPart customXmlPropertiesPart1)
        {
            // Properties of the custom XML part: ItemId identifies this data store item, and the
            // schema reference declares its content to be in the bibliography namespace written by
            // GenerateCustomXmlPart1Content.
            ds.DataStoreItem dataStoreItem1 = new ds.DataStoreItem(
                new ds.SchemaReferences(new ds.SchemaReference() { Uri = "http://schemas.openxmlformats.org/officeDocument/2006/bibliography" }))
            { ItemId = "{8E3F6B5A-2C1D-4E7F-9A0B-1C2D3E4F5A6B}" };
            dataStoreItem1.AddNamespaceDeclaration("ds", "http://schemas.openxmlformats.org/officeDocument/2006/customXml");
            customXmlPropertiesPart1.DataStoreItem = dataStoreItem1;
        }

        // Generates content of imagePart1, the logo.
        private void GenerateImagePart1Content(ImagePart imagePart1)
        {
            // GetBinaryDataStream turns the stored imagePart1Data into a stream; FeedData copies
            // it into the part, and the using then disposes the source stream.
            using (Stream data = GetBinaryDataStream(imagePart1Data))
            {
                imagePart1.FeedData(data);
            }
        }
    }
}
