/*
 * Builds a complete DrawingML theme for a generated Word package and stores it in the theme part
 * passed in. GenerateThemePart1Content creates the tree bottom-up: each leaf element is built with
 * fixed attribute values and appended to its parent. The parents are then appended in turn until
 * the Theme root holds the color scheme, font scheme, format scheme, object defaults, extra color
 * scheme list and extension list. Nothing but the target part is read, so every call produces the
 * same theme. The finished tree is attached to the part only as the final statement, so if
 * anything throws earlier the part is left untouched.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;
using Dt = DocumentFormat.OpenXml.CustomProperties;
using dc = DocumentFormat.OpenXml.Drawing.Charts;
using dgm = DocumentFormat.OpenXml.Drawing.Diagrams;
using a = DocumentFormat.OpenXml.Drawing;
using m = DocumentFormat.OpenXml.Math;
using op = DocumentFormat.OpenXml.Office2010.Excel;
using ovml = DocumentFormat.OpenXml.Vml.Office;
using pic = DocumentFormat.OpenXml.Drawing.Pictures;
using pptx = DocumentFormat.OpenXml.Office2013.PowerPoint;
using v = DocumentFormat.OpenXml.Vml;
using w = DocumentFormat.OpenXml.Wordprocessing;
using w14 = DocumentFormat.OpenXml.Office2010.Word;
using w15 = DocumentFormat.OpenXml.Office2013.Word;
using x14 = DocumentFormat.OpenXml.Office2010.Excel;
using x15 = DocumentFormat.OpenXml.Office2013.Excel;

namespace RENBERIO.LannoZo.Client.Connectors.RegCard
{
    public partial class WordDocx_2
    {
        /// <summary>
        /// The part argument is not checked. A null part fails only at the final assignment, after
        /// the whole tree has been built. Each call constructs new element objects and assigns them
        /// as the part's root, so calling it twice on one part leaves the second tree in place
        /// rather than merging the two.
        /// </summary>
        private void GenerateThemePart1Content(ThemePart themePart1)
        {
            // The name is written verbatim into the theme's name attribute. Nothing in this method
            // reads it back or matches on it, so changing the text affects only what is stored in
            // the XML.
            a.Theme theme1 = new a.Theme() { Name = "Тема Office" };
            // Declaring the "a" prefix on the root makes every DrawingML child serialize as
            // a:element under one namespace declaration instead of repeating it on each element.
            theme1.AddNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");

            a.ThemeElements themeElements1 = new a.ThemeElements();

            // A DrawingML color scheme holds exactly twelve slots: four dark/light colors, six
            // accents, and two hyperlink colors. Each slot gets one color child here before the
            // slots are appended to the scheme further down.
            a.ColorScheme colorScheme1 = new a.ColorScheme() { Name = "Стандартная" };

            a.Dark1Color dark1Color1 = new a.Dark1Color();
            // A system color refers to an operating-system color. LastColor stores the RGB value
            // last resolved for it, which consumers can use when the system color itself is
            // unavailable. Here window text is cached as black and the window background as white.
            a.SystemColor systemColor1 = new a.SystemColor() { Val = a.SystemColorValues.WindowText, LastColor = "000000" };

            dark1Color1.Append(systemColor1);

            a.Light1Color light1Color1 = new a.Light1Color();
            a.SystemColor systemColor2 = new a.SystemColor() { Val = a.SystemColorValues.Window, LastColor = "FFFFFF" };

            light1Color1.Append(systemColor2);

            a.Dark2Color dark2Color1 = new a.Dark2Color();
            // RgbColorModelHex values are six hex digits in RRGGBB order with no leading '#'. The
            // remaining slots of the scheme use fixed RGB values rather than system colors.
            a.RgbColorModelHex rgbColorModelHex1 = new a.RgbColorModelHex() { Val = "44546A" };

            dark2Color1.Append(rgbColorModelHex1);

            a.Light2Color light2Color1 = new a.Light2Color();
            a.RgbColorModelHex rgbColorModelHex2 = new a.RgbColorModelHex() { Val = "E7E6E6" };

            light2Color1.Append(rgbColorModelHex2);

            a.Accent1Color accent1Color1 = new a.Accent1Color();
            a.RgbColorModelHex rgbColorModelHex3 = new a.RgbColorModelHex() { Val = "5B9BD5" };

            accent1Color1.Append(rgbColorModelHex3);

            a.Accent2Color accent2Color1 = new a.Accent2Color();
            a.RgbColorModelHex rgbColorModelHex4 = new a.RgbColorModelHex() { Val = "ED7D31" };

            accent2Color1.Append(rgbColorModelHex4);

            a.Accent3Color accent3Color1 = new a.Accent3Color();
            a.RgbColorModelHex rgbColorModelHex5 = new a.RgbColorModelHex() { Val = "A5A5A5" };

            accent3Color1.Append(rgbColorModelHex5);

            a.Accent4Color accent4Color1 = new a.Accent4Color();
            a.RgbColorModelHex rgbColorModelHex6 = new a.RgbColorModelHex() { Val = "FFC000" };

            accent4Color1.Append(rgbColorModelHex6);

            a.Accent5Color accent5Color1 = new a.Accent5Color();
            a.RgbColorModelHex rgbColorModelHex7 = new a.RgbColorModelHex() { Val = "4472C4" };

            accent5Color1.Append(rgbColorModelHex7);

            a.Accent6Color accent6Color1 = new a.Accent6Color();
            a.RgbColorModelHex rgbColorModelHex8 = new a.RgbColorModelHex() { Val = "70AD47" };

            accent6Color1.Append(rgbColorModelHex8);

            // The last two slots give the colors for unvisited and visited hyperlinks; they follow
            // the same one-child pattern as the accents.
            a.Hyperlink hyperlink1 = new a.Hyperlink();
            a.RgbColorModelHex rgbColorModelHex9 = new a.RgbColorModelHex() { Val = "0563C1" };

            hyperlink1.Append(rgbColorModelHex9);

            a.FollowedHyperlinkColor followedHyperlinkColor1 = new a.FollowedHyperlinkColor();
            a.RgbColorModelHex rgbColorModelHex10 = new a.RgbColorModelHex() { Val = "954F72" };

            followedHyperlinkColor1.Append(rgbColorModelHex10);

            // The schema defines these slots as an ordered sequence (dark1, light1, dark2, light2,
            // accent1 to accent6, hyperlink, followed hyperlink). Append does not reorder
            // children. Swapping any of these lines therefore produces XML that fails schema
            // validation and that consuming applications may refuse to load.
            colorScheme1.Append(dark1Color1);
            colorScheme1.Append(light1Color1);
            colorScheme1.Append(dark2Color1);
            colorScheme1.Append(light2Color1);
            colorScheme1.Append(accent1Color1);
            colorScheme1.Append(accent2Color1);
            colorScheme1.Append(accent3Color1);
            colorScheme1.Append(accent4Color1);
            colorScheme1.Append(accent5Color1);
            colorScheme1.Append(accent6Color1);
            colorScheme1.Append(hyperlink1);
            colorScheme1.Append(followedHyperlinkColor1);

            // The font scheme pairs a major font set, used for headings, with a minor font set,
            // used for body text. Each set starts with Latin, East Asian and complex-script fonts
            // and then lists per-script supplemental fonts.
            a.FontScheme fontScheme1 = new a.FontScheme() { Name = "Стандартная" };

            a.MajorFont majorFont1 = new a.MajorFont();
            // The Panose string is a font classification value stored alongside the typeface name.
            // It is copied into the XML as given and not interpreted here.
            a.LatinFont latinFont1 = new a.LatinFont() { Typeface = "Calibri Light", Panose = "020F0302020204030204" };
            a.EastAsianFont eastAsianFont1 = new a.EastAsianFont() { Typeface = "" };
            a.ComplexScriptFont complexScriptFont1 = new a.ComplexScriptFont() { Typeface = "" };
            // Each supplemental font maps a four-letter script code to a typeface. The major and
            // minor sets both list the same thirty scripts in the same order. Six of them differ
            // between the sets: Jpan, Arab, Hebr, Thai, Khmr and Viet get a different typeface in
            // the minor set.
            a.SupplementalFont supplementalFont1 = new a.SupplementalFont() { Script = "Jpan", Typeface = "ＭＳ ゴシック" };
            a.SupplementalFont supplementalFont2 = new a.SupplementalFont() { Script = "Hang", Typeface = "맑은 고딕" };
            a.SupplementalFont supplementalFont3 = new a.SupplementalFont() { Script = "Hans", Typeface = "宋体" };
            a.SupplementalFont supplementalFont4 = new a.SupplementalFont() { Script = "Hant", Typeface = "新細明體" };
            a.SupplementalFont supplementalFont5 = new a.SupplementalFont() { Script = "Arab", Typeface = "Times New Roman" };
            a.SupplementalFont supplementalFont6 = new a.SupplementalFont() { Script = "Hebr", Typeface = "Times New Roman" };
            a.SupplementalFont supplementalFont7 = new a.SupplementalFont() { Script = "Thai", Typeface = "Angsana New" };
            a.SupplementalFont supplementalFont8 = new a.SupplementalFont() { Script = "Ethi", Typeface = "Nyala" };
            a.SupplementalFont supplementalFont9 = new a.SupplementalFont() { Script = "Beng", Typeface = "Vrinda" };
            a.SupplementalFont supplementalFont10 = new a.SupplementalFont() { Script = "Gujr", Typeface = "Shruti" };
            a.SupplementalFont supplementalFont11 = new a.SupplementalFont() { Script = "Khmr", Typeface = "MoolBoran" };
            a.SupplementalFont supplementalFont12 = new a.SupplementalFont() { Script = "Knda", Typeface = "Tunga" };
            a.SupplementalFont supplementalFont13 = new a.SupplementalFont() { Script = "Guru", Typeface = "Raavi" };
            a.SupplementalFont supplementalFont14 = new a.SupplementalFont() { Script = "Cans", Typeface = "Euphemia" };
            a.SupplementalFont supplementalFont15 = new a.SupplementalFont() { Script = "Cher", Typeface = "Plantagenet Cherokee" };
            a.SupplementalFont supplementalFont16 = new a.SupplementalFont() { Script = "Yiii", Typeface = "Microsoft Yi Baiti" };
            a.SupplementalFont supplementalFont17 = new a.SupplementalFont() { Script = "Tibt", Typeface = "Microsoft Himalaya" };
            a.SupplementalFont supplementalFont18 = new a.SupplementalFont() { Script = "Thaa", Typeface = "MV Boli" };
            a.SupplementalFont supplementalFont19 = new a.SupplementalFont() { Script = "Deva", Typeface = "Mangal" };
            a.SupplementalFont supplementalFont20 = new a.SupplementalFont() { Script = "Telu", Typeface = "Gautami" };
            a.SupplementalFont supplementalFont21 = new a.SupplementalFont() { Script = "Taml", Typeface = "Latha" };
            a.SupplementalFont supplementalFont22 = new a.SupplementalFont() { Script = "Syrc", Typeface = "Estrangelo Edessa" };
            a.SupplementalFont supplementalFont23 = new a.SupplementalFont() { Script = "Orya", Typeface = "Kalinga" };
            a.SupplementalFont supplementalFont24 = new a.SupplementalFont() { Script = "Mlym", Typeface = "Kartika" };
            a.SupplementalFont supplementalFont25 = new a.SupplementalFont() { Script = "Laoo", Typeface = "DokChampa" };
            a.SupplementalFont supplementalFont26 = new a.SupplementalFont() { Script = "Sinh", Typeface = "Iskoola Pota" };
            a.SupplementalFont supplementalFont27 = new a.SupplementalFont() { Script = "Mong", Typeface = "Mongolian Baiti" };
            a.SupplementalFont supplementalFont28 = new a.SupplementalFont() { Script = "Viet", Typeface = "Times New Roman" };
            a.SupplementalFont supplementalFont29 = new a.SupplementalFont() { Script = "Uigh", Typeface = "Microsoft Uighur" };
            a.SupplementalFont supplementalFont30 = new a.SupplementalFont() { Script = "Geor", Typeface = "Sylfaen" };

            // The Latin, East Asian and complex-script entries must come before any supplemental
            // font, as the schema sequence requires. The supplemental fonts then follow in the
            // order they were declared.
            majorFont1.Append(latinFont1);
            majorFont1.Append(eastAsianFont1);
            majorFont1.Append(complexScriptFont1);
            majorFont1.Append(supplementalFont1);
            majorFont1.Append(supplementalFont2);
            majorFont1.Append(supplementalFont3);
            majorFont1.Append(supplementalFont4);
            majorFont1.Append(supplementalFont5);
            majorFont1.Append(supplementalFont6);
            majorFont1.Append(supplementalFont7);
            majorFont1.Append(supplementalFont8);
            majorFont1.Append(supplementalFont9);
            majorFont1.Append(supplementalFont10);
            majorFont1.Append(supplementalFont11);
            majorFont1.Append(supplementalFont12);
            majorFont1.Append(supplementalFont13);
            majorFont1.Append(supplementalFont14);
            majorFont1.Append(supplementalFont15);
            majorFont1.Append(supplementalFont16);
            majorFont1.Append(supplementalFont17);
            majorFont1.Append(supplementalFont18);
            majorFont1.Append(supplementalFont19);
            majorFont1.Append(supplementalFont20);
            majorFont1.Append(supplementalFont21);
            majorFont1.Append(supplementalFont22);
            majorFont1.Append(supplementalFont23);
            majorFont1.Append(supplementalFont24);
            majorFont1.Append(supplementalFont25);
            majorFont1.Append(supplementalFont26);
            majorFont1.Append(supplementalFont27);
            majorFont1.Append(supplementalFont28);
            majorFont1.Append(supplementalFont29);
            majorFont1.Append(supplementalFont30);

            // The minor set mirrors the major set element for element. Only the Latin typeface,
            // its Panose string and the six script mappings noted above differ, so edits that
            // should apply to both sets have to be made in both blocks.
            a.MinorFont minorFont1 = new a.MinorFont();
            a.LatinFont latinFont2 = new a.LatinFont() { Typeface = "Calibri", Panose = "020F0502020204030204" };
            a.EastAsianFont eastAsianFont2 = new a.EastAsianFont() { Typeface = "" };
            a.ComplexScriptFont complexScriptFont2 = new a.ComplexScriptFont() { Typeface = "" };
            a.SupplementalFont supplementalFont31 = new a.SupplementalFont() { Script = "Jpan", Typeface = "ＭＳ 明朝" };
            a.SupplementalFont supplementalFont32 = new a.SupplementalFont() { Script = "Hang", Typeface = "맑은 고딕" };
            a.SupplementalFont supplementalFont33 = new a.SupplementalFont() { Script = "Hans", Typeface = "宋体" };
            a.SupplementalFont supplementalFont34 = new a.SupplementalFont() { Script = "Hant", Typeface = "新細明體" };
            a.SupplementalFont supplementalFont35 = new a.SupplementalFont() { Script = "Arab", Typeface = "Arial" };
            a.SupplementalFont supplementalFont36 = new a.SupplementalFont() { Script = "Hebr", Typeface = "Arial" };
            a.SupplementalFont supplementalFont37 = new a.SupplementalFont() { Script = "Thai", Typeface = "Cordia New" };
            a.SupplementalFont supplementalFont38 = new a.SupplementalFont() { Script = "Ethi", Typeface = "Nyala" };
            a.SupplementalFont supplementalFont39 = new a.SupplementalFont() { Script = "Beng", Typeface = "Vrinda" };
            a.SupplementalFont supplementalFont40 = new a.SupplementalFont() { Script = "Gujr", Typeface = "Shruti" };
            a.SupplementalFont supplementalFont41 = new a.SupplementalFont() { Script = "Khmr", Typeface = "DaunPenh" };
            a.SupplementalFont supplementalFont42 = new a.SupplementalFont() { Script = "Knda", Typeface = "Tunga" };
            a.SupplementalFont supplementalFont43 = new a.SupplementalFont() { Script = "Guru", Typeface = "Raavi" };
            a.SupplementalFont supplementalFont44 = new a.SupplementalFont() { Script = "Cans", Typeface = "Euphemia" };
            a.SupplementalFont supplementalFont45 = new a.SupplementalFont() { Script = "Cher", Typeface = "Plantagenet Cherokee" };
            a.SupplementalFont supplementalFont46 = new a.SupplementalFont() { Script = "Yiii", Typeface = "Microsoft Yi Baiti" };
            a.SupplementalFont supplementalFont47 = new a.SupplementalFont() { Script = "Tibt", Typeface = "Microsoft Himalaya" };
            a.SupplementalFont supplementalFont48 = new a.SupplementalFont() { Script = "Thaa", Typeface = "MV Boli" };
            a.SupplementalFont supplementalFont49 = new a.SupplementalFont() { Script = "Deva", Typeface = "Mangal" };
            a.SupplementalFont supplementalFont50 = new a.SupplementalFont() { Script = "Telu", Typeface = "Gautami" };
            a.SupplementalFont supplementalFont51 = new a.SupplementalFont() { Script = "Taml", Typeface = "Latha" };
            a.SupplementalFont supplementalFont52 = new a.SupplementalFont() { Script = "Syrc", Typeface = "Estrangelo Edessa" };
            a.SupplementalFont supplementalFont53 = new a.SupplementalFont() { Script = "Orya", Typeface = "Kalinga" };
            a.SupplementalFont supplementalFont54 = new a.SupplementalFont() { Script = "Mlym", Typeface = "Kartika" };
            a.SupplementalFont supplementalFont55 = new a.SupplementalFont() { Script = "Laoo", Typeface = "DokChampa" };
            a.SupplementalFont supplementalFont56 = new a.SupplementalFont() { Script = "Sinh", Typeface = "Iskoola Pota" };
            a.SupplementalFont supplementalFont57 = new a.SupplementalFont() { Script = "Mong", Typeface = "Mongolian Baiti" };
            a.SupplementalFont supplementalFont58 = new a.SupplementalFont() { Script = "Viet", Typeface = "Arial" };
            a.SupplementalFont supplementalFont59 = new a.SupplementalFont() { Script = "Uigh", Typeface = "Microsoft Uighur" };
            a.SupplementalFont supplementalFont60 = new a.SupplementalFont() { Script = "Geor", Typeface = "Sylfaen" };

            minorFont1.Append(latinFont2);
            minorFont1.Append(eastAsianFont2);
            minorFont1.Append(complexScriptFont2);
            minorFont1.Append(supplementalFont31);
            minorFont1.Append(supplementalFont32);
            minorFont1.Append(supplementalFont33);
            minorFont1.Append(supplementalFont34);
            minorFont1.Append(supplementalFont35);
            minorFont1.Append(supplementalFont36);
            minorFont1.Append(supplementalFont37);
            minorFont1.Append(supplementalFont38);
            minorFont1.Append(supplementalFont39);
            minorFont1.Append(supplementalFont40);
            minorFont1.Append(supplementalFont41);
            minorFont1.Append(supplementalFont42);
            minorFont1.Append(supplementalFont43);
            minorFont1.Append(supplementalFont44);
            minorFont1.Append(supplementalFont45);
            minorFont1.Append(supplementalFont46);
            minorFont1.Append(supplementalFont47);
            minorFont1.Append(supplementalFont48);
            minorFont1.Append(supplementalFont49);
            minorFont1.Append(supplementalFont50);
            minorFont1.Append(supplementalFont51);
            minorFont1.Append(supplementalFont52);
            minorFont1.Append(supplementalFont53);
            minorFont1.Append(supplementalFont54);
            minorFont1.Append(supplementalFont55);
            minorFont1.Append(supplementalFont56);
            minorFont1.Append(supplementalFont57);
            minorFont1.Append(supplementalFont58);
            minorFont1.Append(supplementalFont59);
            minorFont1.Append(supplementalFont60);

            // Major must precede minor inside the font scheme; reversing these two appends breaks
            // the schema order.
            fontScheme1.Append(majorFont1);
            fontScheme1.Append(minorFont1);

            // The format scheme holds four style lists, each with three entries built below.
            // Shapes pick an entry by index: fill, line and effect references use idx 1 to 3, and
            // background fill references use idx 1001 to 1003. Removing an entry would leave those
            // indexes pointing past the end of a list.
            a.FormatScheme formatScheme1 = new a.FormatScheme() { Name = "Стандартная" };

            a.FillStyleList fillStyleList1 = new a.FillStyleList();

            a.SolidFill solidFill1 = new a.SolidFill();
            // PhColor is the placeholder color. It is not a concrete color; the referencing shape
            // style supplies the actual color when the entry is used. That is why every fill and
            // line in this scheme is built on it.
            a.SchemeColor schemeColor1 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };

            solidFill1.Append(schemeColor1);

            // RotateWithShape makes the gradient turn with the shape it fills. The child order is
            // the stop list first, then the linear direction, as appended below.
            a.GradientFill gradientFill1 = new a.GradientFill() { RotateWithShape = true };

            a.GradientStopList gradientStopList1 = new a.GradientStopList();

            // Positions and color transforms are in thousandths of a percent. Position 0 is the
            // start of the gradient, 50000 the middle and 100000 the end. For the first stop,
            // luminance is scaled to 110% and saturation to 105%. Tint 67000 keeps 67% of the
            // resulting color and blends the remaining 33% toward white, giving a lighter start
            // than the middle stop's 73% tint.
            a.GradientStop gradientStop1 = new a.GradientStop() { Position = 0 };
            a.SchemeColor schemeColor2 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            a.LuminanceModulation luminanceModulation1 = new a.LuminanceModulation() { Val = 110000 };
            a.SaturationModulation saturationModulation1 = new a.SaturationModulation() { Val = 105000 };
            a.Tint tint1 = new a.Tint() { Val = 67000 };

            schemeColor2.Append(luminanceModulation1);
            schemeColor2.Append(saturationModulation1);
            schemeColor2.Append(tint1);

            gradientStop1.Append(schemeColor2);

            a.GradientStop gradientStop2 = new a.GradientStop() { Position = 50000 };
            a.SchemeColor schemeColor3 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            a.LuminanceModulation luminanceModulation2 = new a.LuminanceModulation() { Val = 105000 };
            a.SaturationModulation saturationModulation2 = new a.SaturationModulation() { Val = 103000 };
            a.Tint tint2 = new a.Tint() { Val = 73000 };

            schemeColor3.Append(luminanceModulation2);
            schemeColor3.Append(saturationModulation2);
            schemeColor3.Append(tint2);

            gradientStop2.Append(schemeColor3);

            a.GradientStop gradientStop3 = new a.GradientStop() { Position = 100000 };
            a.SchemeColor schemeColor4 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            a.LuminanceModulation luminanceModulation3 = new a.LuminanceModulation() { Val = 105000 };
            a.SaturationModulation saturationModulation3 = new a.SaturationModulation() { Val = 109000 };
            a.Tint tint3 = new a.Tint() { Val = 81000 };

            schemeColor4.Append(luminanceModulation3);
            schemeColor4.Append(saturationModulation3);
            schemeColor4.Append(tint3);

            gradientStop3.Append(schemeColor4);

            gradientStopList1.Append(gradientStop1);
            gradientStopList1.Append(gradientStop2);
            gradientStopList1.Append(gradientStop3);
            // Angles are in 60000ths of a degree, so 5400000 is 90 degrees and runs the gradient
            // from top to bottom. Scaled false keeps that angle fixed when the shape's aspect
            // ratio changes.
            a.LinearGradientFill linearGradientFill1 = new a.LinearGradientFill() { Angle = 5400000, Scaled = false };

            gradientFill1.Append(gradientStopList1);
            gradientFill1.Append(linearGradientFill1);

            a.GradientFill gradientFill2 = new a.GradientFill() { RotateWithShape = true };

            a.GradientStopList gradientStopList2 = new a.GradientStopList();

            a.GradientStop gradientStop4 = new a.GradientStop() { Position = 0 };
            a.SchemeColor schemeColor5 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            // This gradient appends the saturation modulation before the luminance modulation,
            // unlike the previous one. The transforms are serialized in exactly the appended
            // order.
            a.SaturationModulation saturationModulation4 = new a.SaturationModulation() { Val = 103000 };
            a.LuminanceModulation luminanceModulation4 = new a.LuminanceModulation() { Val = 102000 };
            a.Tint tint4 = new a.Tint() { Val = 94000 };

            schemeColor5.Append(saturationModulation4);
            schemeColor5.Append(luminanceModulation4);
            schemeColor5.Append(tint4);

            gradientStop4.Append(schemeColor5);

            a.GradientStop gradientStop5 = new a.GradientStop() { Position = 50000 };
            a.SchemeColor schemeColor6 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            a.SaturationModulation saturationModulation5 = new a.SaturationModulation() { Val = 110000 };
            a.LuminanceModulation luminanceModulation5 = new a.LuminanceModulation() { Val = 100000 };
            // Shade 100000 keeps 100% of the color and blends nothing toward black, so the middle
            // stop is darkened only by its other transforms. The end stop's shade of 78000 keeps
            // 78% of the color and adds 22% black, giving this gradient a darker bottom edge.
            a.Shade shade1 = new a.Shade() { Val = 100000 };

            schemeColor6.Append(saturationModulation5);
            schemeColor6.Append(luminanceModulation5);
            schemeColor6.Append(shade1);

            gradientStop5.Append(schemeColor6);

            a.GradientStop gradientStop6 = new a.GradientStop() { Position = 100000 };
            a.SchemeColor schemeColor7 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            a.LuminanceModulation luminanceModulation6 = new a.LuminanceModulation() { Val = 99000 };
            a.SaturationModulation saturationModulation6 = new a.SaturationModulation() { Val = 120000 };
            a.Shade shade2 = new a.Shade() { Val = 78000 };

            schemeColor7.Append(luminanceModulation6);
            schemeColor7.Append(saturationModulation6);
            schemeColor7.Append(shade2);

            gradientStop6.Append(schemeColor7);

            gradientStopList2.Append(gradientStop4);
            gradientStopList2.Append(gradientStop5);
            gradientStopList2.Append(gradientStop6);
            a.LinearGradientFill linearGradientFill2 = new a.LinearGradientFill() { Angle = 5400000, Scaled = false };

            gradientFill2.Append(gradientStopList2);
            gradientFill2.Append(linearGradientFill2);

            fillStyleList1.Append(solidFill1);
            fillStyleList1.Append(gradientFill1);
            fillStyleList1.Append(gradientFill2);

            a.LineStyleList lineStyleList1 = new a.LineStyleList();

            // Line widths are in EMUs, with 12700 EMUs per point. The three outlines are therefore
            // 6350 = 0.5 pt, 12700 = 1 pt and 19050 = 1.5 pt. Apart from width, they share flat
            // caps, a single compound line and centered pen alignment.
            a.Outline outline1 = new a.Outline() { Width = 6350, CapType = a.LineCapValues.Flat, CompoundLineType = a.CompoundLineValues.Single, Alignment = a.PenAlignmentValues.Center };

            a.SolidFill solidFill2 = new a.SolidFill();
            a.SchemeColor schemeColor8 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };

            // Inside an outline the schema order is fill, then dash, then join. The solid fill,
            // preset dash and miter join are appended in that order for each of the three lines.
            solidFill2.Append(schemeColor8);
            a.PresetDash presetDash1 = new a.PresetDash() { Val = a.PresetLineDashValues.Solid };
            // The miter limit is also in thousandths of a percent: 800000 allows a miter join to
            // extend to 800% of the line width before it is cut off.
            a.Miter miter1 = new a.Miter() { Limit = 800000 };

            outline1.Append(solidFill2);
            outline1.Append(presetDash1);
            outline1.Append(miter1);

            a.Outline outline2 = new a.Outline() { Width = 12700, CapType = a.LineCapValues.Flat, CompoundLineType = a.CompoundLineValues.Single, Alignment = a.PenAlignmentValues.Center };

            a.SolidFill solidFill3 = new a.SolidFill();
            a.SchemeColor schemeColor9 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };

            solidFill3.Append(schemeColor9);
            a.PresetDash presetDash2 = new a.PresetDash() { Val = a.PresetLineDashValues.Solid };
            a.Miter miter2 = new a.Miter() { Limit = 800000 };

            outline2.Append(solidFill3);
            outline2.Append(presetDash2);
            outline2.Append(miter2);

            a.Outline outline3 = new a.Outline() { Width = 19050, CapType = a.LineCapValues.Flat, CompoundLineType = a.CompoundLineValues.Single, Alignment = a.PenAlignmentValues.Center };

            a.SolidFill solidFill4 = new a.SolidFill();
            a.SchemeColor schemeColor10 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };

            solidFill4.Append(schemeColor10);
            a.PresetDash presetDash3 = new a.PresetDash() { Val = a.PresetLineDashValues.Solid };
            a.Miter miter3 = new a.Miter() { Limit = 800000 };

            outline3.Append(solidFill4);
            outline3.Append(presetDash3);
            outline3.Append(miter3);

            lineStyleList1.Append(outline1);
            lineStyleList1.Append(outline2);
            lineStyleList1.Append(outline3);

            a.EffectStyleList effectStyleList1 = new a.EffectStyleList();

            // The first two effect styles carry empty effect lists, meaning no effects at all.
            // They are still present so that effect references with idx 1 and 2 resolve to an
            // entry.
            a.EffectStyle effectStyle1 = new a.EffectStyle();
            a.EffectList effectList1 = new a.EffectList();

            effectStyle1.Append(effectList1);

            a.EffectStyle effectStyle2 = new a.EffectStyle();
            a.EffectList effectList2 = new a.EffectList();

            effectStyle2.Append(effectList2);

            a.EffectStyle effectStyle3 = new a.EffectStyle();

            a.EffectList effectList3 = new a.EffectList();

            // Only the third effect style has an effect: an outer shadow with a 57150 EMU blur
            // (4.5 pt) offset 19050 EMU (1.5 pt) at a direction of 5400000 (90 degrees), which
            // places it below the shape. RotateWithShape false keeps the shadow pointing the same
            // way when the shape is rotated.
            a.OuterShadow outerShadow1 = new a.OuterShadow() { BlurRadius = 57150L, Distance = 19050L, Direction = 5400000, Alignment = a.RectangleAlignmentValues.Center, RotateWithShape = false };

            a.RgbColorModelHex rgbColorModelHex11 = new a.RgbColorModelHex() { Val = "000000" };
            // Alpha 63000 makes the black shadow color 63% opaque, so 37% of what lies beneath
            // shows through.
            a.Alpha alpha1 = new a.Alpha() { Val = 63000 };

            rgbColorModelHex11.Append(alpha1);

            outerShadow1.Append(rgbColorModelHex11);

            effectList3.Append(outerShadow1);

            effectStyle3.Append(effectList3);

            effectStyleList1.Append(effectStyle1);
            effectStyleList1.Append(effectStyle2);
            effectStyleList1.Append(effectStyle3);

            // The three background fills mirror the fill list's structure: a plain placeholder
            // color, a lightened solid color, and a three-stop vertical gradient. They are
            // referenced by idx 1001 to 1003 instead of 1 to 3.
            a.BackgroundFillStyleList backgroundFillStyleList1 = new a.BackgroundFillStyleList();

            a.SolidFill solidFill5 = new a.SolidFill();
            a.SchemeColor schemeColor11 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };

            solidFill5.Append(schemeColor11);

            a.SolidFill solidFill6 = new a.SolidFill();

            a.SchemeColor schemeColor12 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            // Tint 95000 keeps 95% of the placeholder color and adds 5% white. The saturation is
            // then scaled to 170%; both transforms are written in this order.
            a.Tint tint5 = new a.Tint() { Val = 95000 };
            a.SaturationModulation saturationModulation7 = new a.SaturationModulation() { Val = 170000 };

            schemeColor12.Append(tint5);
            schemeColor12.Append(saturationModulation7);

            solidFill6.Append(schemeColor12);

            a.GradientFill gradientFill3 = new a.GradientFill() { RotateWithShape = true };

            a.GradientStopList gradientStopList3 = new a.GradientStopList();

            a.GradientStop gradientStop7 = new a.GradientStop() { Position = 0 };

            // This stop combines four transforms: 93% tint, 150% saturation, 98% shade and 102%
            // luminance. They stay in the appended order, and the same pattern repeats for the
            // middle stop with different values.
            a.SchemeColor schemeColor13 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            a.Tint tint6 = new a.Tint() { Val = 93000 };
            a.SaturationModulation saturationModulation8 = new a.SaturationModulation() { Val = 150000 };
            a.Shade shade3 = new a.Shade() { Val = 98000 };
            a.LuminanceModulation luminanceModulation7 = new a.LuminanceModulation() { Val = 102000 };

            schemeColor13.Append(tint6);
            schemeColor13.Append(saturationModulation8);
            schemeColor13.Append(shade3);
            schemeColor13.Append(luminanceModulation7);

            gradientStop7.Append(schemeColor13);

            a.GradientStop gradientStop8 = new a.GradientStop() { Position = 50000 };

            a.SchemeColor schemeColor14 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            a.Tint tint7 = new a.Tint() { Val = 98000 };
            a.SaturationModulation saturationModulation9 = new a.SaturationModulation() { Val = 130000 };
            a.Shade shade4 = new a.Shade() { Val = 90000 };
            a.LuminanceModulation luminanceModulation8 = new a.LuminanceModulation() { Val = 103000 };

            schemeColor14.Append(tint7);
            schemeColor14.Append(saturationModulation9);
            schemeColor14.Append(shade4);
            schemeColor14.Append(luminanceModulation8);

            gradientStop8.Append(schemeColor14);

            a.GradientStop gradientStop9 = new a.GradientStop() { Position = 100000 };

            a.SchemeColor schemeColor15 = new a.SchemeColor() { Val = a.SchemeColorValues.PhColor };
            // The end stop applies only a shade of 63000 (63% color, 37% black) and 120%
            // saturation. This makes the gradient's bottom noticeably darker than its top.
            a.Shade shade5 = new a.Shade() { Val = 63000 };
            a.SaturationModulation saturationModulation10 = new a.SaturationModulation() { Val = 120000 };

            schemeColor15.Append(shade5);
            schemeColor15.Append(saturationModulation10);

            gradientStop9.Append(schemeColor15);

            gradientStopList3.Append(gradientStop7);
            gradientStopList3.Append(gradientStop8);
            gradientStopList3.Append(gradientStop9);
            // Same 90-degree, unscaled direction as the two fill-list gradients, so all three
            // gradients in the scheme run top to bottom.
            a.LinearGradientFill linearGradientFill3 = new a.LinearGradientFill() { Angle = 5400000, Scaled = false };

            gradientFill3.Append(gradientStopList3);
            gradientFill3.Append(linearGradientFill3);

            backgroundFillStyleList1.Append(solidFill5);
            backgroundFillStyleList1.Append(solidFill6);
            backgroundFillStyleList1.Append(gradientFill3);

            // The schema requires the format scheme's lists in this order: fills, lines, effects,
            // background fills.
            formatScheme1.Append(fillStyleList1);
            formatScheme1.Append(lineStyleList1);
            formatScheme1.Append(effectStyleList1);
            formatScheme1.Append(backgroundFillStyleList1);

            // Theme elements must appear as color scheme, font scheme, format scheme; the order of
            // these three appends is required by the schema.
            themeElements1.Append(colorScheme1);
            themeElements1.Append(fontScheme1);
            themeElements1.Append(formatScheme1);
            // The object defaults and extra color scheme list are appended without children. They
            // occupy their schema positions between the theme elements and the extension list.
            a.ObjectDefaults objectDefaults1 = new a.ObjectDefaults();

            a.ExtraColorSchemeList extraColorSchemeList1 = new a.ExtraColorSchemeList();

            a.OfficeStyleSheetExtensionList officeStyleSheetExtensionList1 = new a.OfficeStyleSheetExtensionList();

            // The extension's Uri identifies what kind of extension content it wraps. It is a
            // fixed string copied into the XML unchanged, as are the family Id and Vid below.
            a.OfficeStyleSheetExtension officeStyleSheetExtension1 = new a.OfficeStyleSheetExtension() { Uri = "{05A4C25C-085E-4340-85A3-A5531E510DB2}" };

            DocumentFormat.OpenXml.Office2013.Theme.ThemeFamily themeFamily1 = new DocumentFormat.OpenXml.Office2013.Theme.ThemeFamily() { Name = "Office Theme", Id = "{62F939B6-93AF-4DB8-9C6B-D6C7DFDC589F}", Vid = "{4A3C46E8-61CC-4603-A589-7422A47A8E4A}" };
            // The extension content belongs to a different namespace from the rest of the theme.
            // Declaring the thm15 prefix here makes the family element serialize with that prefix.
            themeFamily1.AddNamespaceDeclaration("thm15", "http://schemas.microsoft.com/office/thememl/2012/main");

            officeStyleSheetExtension1.Append(themeFamily1);

            officeStyleSheetExtensionList1.Append(officeStyleSheetExtension1);

            // Root children follow the schema sequence: theme elements, object defaults, extra
            // color schemes, then extensions.
            theme1.Append(themeElements1);
            theme1.Append(objectDefaults1);
            theme1.Append(extraColorSchemeList1);
            theme1.Append(officeStyleSheetExtensionList1);

            // Assigning the root attaches the completed tree to the part; the part's XML is
            // written when the containing package is saved. Because this is the last step, the
            // part never holds a partially built theme.
            themePart1.Theme = theme1;
        }
    }
}
