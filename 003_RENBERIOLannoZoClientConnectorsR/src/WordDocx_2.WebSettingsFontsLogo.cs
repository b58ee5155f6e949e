/*
 * Builds two parts of a Word (WordprocessingML) package with the Open XML SDK, the web settings
 * and the font table, and holds a base64 text field with a helper that turns base64 text into a
 * readable stream. Each generator is given a part that already exists in the package and fills it
 * by building a root element, attaching children in schema order and assigning that root to the
 * part. The generators do not depend on each other and share no state, so they can run in any
 * order. The one field is read-only data with no logic of its own.
 */
using System;
namespace RENBERIO.LannoZo.Client.Connectors.RegCard
{
    public partial class WordDocx_2
    {
        // Create the WebSettingsPart part content.
        private void GenerateWebSettingsPart1Content(DocumentFormat.OpenXml.Packaging.WebSettingsPart webSettingsPart1)
        {

            // The Ignorable list tells consumers that do not understand the w14 and w15 prefixes
            // to skip markup in those namespaces rather than reject the part. The prefixes it
            // names must be declared on this same element, which is why the declarations below
            // include them.
            DocumentFormat.OpenXml.Wordprocessing.WebSettings webSettings1 = new DocumentFormat.OpenXml.Wordprocessing.WebSettings() { MCAttributes = new DocumentFormat.OpenXml.MarkupCompatibilityAttributes() { Ignorable = "w14 w15" } };
            // The mc, r and w prefixes are declared here, on the root, so that any child written
            // later reuses them instead of declaring its own copy.
            webSettings1.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            webSettings1.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            webSettings1.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // These two namespaces belong to later Word extensions. They are declared even though
            // no element from them is added here, because the Ignorable value above refers to them
            // by prefix.
            webSettings1.AddNamespaceDeclaration("w14", "http://schemas.microsoft.com/office/word/2010/wordml");
            webSettings1.AddNamespaceDeclaration("w15", "http://schemas.microsoft.com/office/word/2012/wordml");
            // Both settings are empty on/off elements: a present element with no value counts as
            // true, so creating them with no properties is enough to turn each one on.
            DocumentFormat.OpenXml.Wordprocessing.OptimizeForBrowser optimizeForBrowser1 = new DocumentFormat.OpenXml.Wordprocessing.OptimizeForBrowser();
            DocumentFormat.OpenXml.Wordprocessing.AllowPNG allowPNG1 = new DocumentFormat.OpenXml.Wordprocessing.AllowPNG();

            // The append order follows the schema sequence for webSettings, where
            // optimizeForBrowser comes before allowPNG. Reversing the two calls would produce a
            // part that strict validators reject.
            webSettings1.Append(optimizeForBrowser1);
            webSettings1.Append(allowPNG1);

            // Assigning the root element replaces whatever the part held before. The XML is
            // written out when the package is saved, so the part must stay attached to a package
            // that is later saved.
            webSettingsPart1.WebSettings = webSettings1;
        }

        // Create the FontTablePart parts content.
        private void GenerateFontTablePart1Content(DocumentFormat.OpenXml.Packaging.FontTablePart fontTablePart1)
        {
            // The font table root carries the same Ignorable list and namespace declarations as
            // the web settings root, for the same reason: consumers that lack the w14 or w15
            // extensions can skip them.
            DocumentFormat.OpenXml.Wordprocessing.Fonts fonts1 = new DocumentFormat.OpenXml.Wordprocessing.Fonts() { MCAttributes = new DocumentFormat.OpenXml.MarkupCompatibilityAttributes() { Ignorable = "w14 w15" } };
            fonts1.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            fonts1.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            fonts1.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            fonts1.AddNamespaceDeclaration("w14", "http://schemas.microsoft.com/office/word/2010/wordml");
            fonts1.AddNamespaceDeclaration("w15", "http://schemas.microsoft.com/office/word/2012/wordml");

            // Each Font entry is a group of hints that a consumer can use to pick a close
            // substitute when the named font is not installed. The children are appended in the
            // schema order panose1, charset, family, pitch and sig, and a different order would
            // fail validation.
            DocumentFormat.OpenXml.Wordprocessing.Font font1 = new DocumentFormat.OpenXml.Wordprocessing.Font() { Name = "Calibri" };
            // The panose, charset and signature values are copied as fixed hex strings. They are
            // descriptors passed through to the consumer and are not computed or checked anywhere
            // in this code.
            DocumentFormat.OpenXml.Wordprocessing.Panose1Number panose1Number11 = new DocumentFormat.OpenXml.Wordprocessing.Panose1Number() { Val = "020F0502020204030204" };
            DocumentFormat.OpenXml.Wordprocessing.FontCharSet fontCharSet3 = new DocumentFormat.OpenXml.Wordprocessing.FontCharSet() { Val = "CC" };
            DocumentFormat.OpenXml.Wordprocessing.FontFamily fontFamily3 = new DocumentFormat.OpenXml.Wordprocessing.FontFamily() { Val = DocumentFormat.OpenXml.Wordprocessing.FontFamilyValues.Swiss };
            DocumentFormat.OpenXml.Wordprocessing.Pitch pitch3 = new DocumentFormat.OpenXml.Wordprocessing.Pitch() { Val = DocumentFormat.OpenXml.Wordprocessing.FontPitchValues.Variable };
            // The signature is split into four Unicode words and two code-page words, each written
            // as an 8-digit hex string.
            DocumentFormat.OpenXml.Wordprocessing.FontSignature fontSignature3 = new DocumentFormat.OpenXml.Wordprocessing.FontSignature() { UnicodeSignature0 = "E0002EFF", UnicodeSignature1 = "C000247B", UnicodeSignature2 = "00000009", UnicodeSignature3 = "00000000", CodePageSignature0 = "000001FF", CodePageSignature1 = "00000000" };

            font1.Append(panose1Number11);
            font1.Append(fontCharSet3);
            font1.Append(fontFamily3);
            font1.Append(pitch3);
            font1.Append(fontSignature3);

            // The second entry sets the Roman family where the first sets Swiss; the other
            // children are built and appended in the same order as the first entry.
            DocumentFormat.OpenXml.Wordprocessing.Font font2 = new DocumentFormat.OpenXml.Wordprocessing.Font() { Name = "Times New Roman" };
            DocumentFormat.OpenXml.Wordprocessing.Panose1Number panose1Number12 = new DocumentFormat.OpenXml.Wordprocessing.Panose1Number() { Val = "02020603050405020304" };
            DocumentFormat.OpenXml.Wordprocessing.FontCharSet fontCharSet4 = new DocumentFormat.OpenXml.Wordprocessing.FontCharSet() { Val = "CC" };
            DocumentFormat.OpenXml.Wordprocessing.FontFamily fontFamily4 = new DocumentFormat.OpenXml.Wordprocessing.FontFamily() { Val = DocumentFormat.OpenXml.Wordprocessing.FontFamilyValues.Roman };
            DocumentFormat.OpenXml.Wordprocessing.Pitch pitch4 = new DocumentFormat.OpenXml.Wordprocessing.Pitch() { Val = DocumentFormat.OpenXml.Wordprocessing.FontPitchValues.Variable };
            DocumentFormat.OpenXml.Wordprocessing.FontSignature fontSignature4 = new DocumentFormat.OpenXml.Wordprocessing.FontSignature() { UnicodeSignature0 = "E0002EFF", UnicodeSignature1 = "C000785B", UnicodeSignature2 = "00000009", UnicodeSignature3 = "00000000", CodePageSignature0 = "000001FF", CodePageSignature1 = "00000000" };

            font2.Append(panose1Number12);
            font2.Append(fontCharSet4);
            font2.Append(fontFamily4);
            font2.Append(pitch4);
            font2.Append(fontSignature4);

            // The third entry repeats the Swiss pattern of the first entry under a different name,
            // with its own panose and Unicode signature values.
            DocumentFormat.OpenXml.Wordprocessing.Font font3 = new DocumentFormat.OpenXml.Wordprocessing.Font() { Name = "Calibri Light" };
            DocumentFormat.OpenXml.Wordprocessing.Panose1Number panose1Number13 = new DocumentFormat.OpenXml.Wordprocessing.Panose1Number() { Val = "020F0302020204030204" };
            DocumentFormat.OpenXml.Wordprocessing.FontCharSet fontCharSet5 = new DocumentFormat.OpenXml.Wordprocessing.FontCharSet() { Val = "CC" };
            DocumentFormat.OpenXml.Wordprocessing.FontFamily fontFamily5 = new DocumentFormat.OpenXml.Wordprocessing.FontFamily() { Val = DocumentFormat.OpenXml.Wordprocessing.FontFamilyValues.Swiss };
            DocumentFormat.OpenXml.Wordprocessing.Pitch pitch5 = new DocumentFormat.OpenXml.Wordprocessing.Pitch() { Val = DocumentFormat.OpenXml.Wordprocessing.FontPitchValues.Variable };
            DocumentFormat.OpenXml.Wordprocessing.FontSignature fontSignature5 = new DocumentFormat.OpenXml.Wordprocessing.FontSignature() { UnicodeSignature0 = "E0002AFF", UnicodeSignature1 = "C000247B", UnicodeSignature2 = "00000009", UnicodeSignature3 = "00000000", CodePageSignature0 = "000001FF", CodePageSignature1 = "00000000" };

            font3.Append(panose1Number13);
            font3.Append(fontCharSet5);
            font3.Append(fontFamily5);
            font3.Append(pitch5);
            font3.Append(fontSignature5);

            // Fonts are added to the table only after each Font is complete. The table lists them
            // in this order, which decides their order in the saved XML.
            fonts1.Append(font1);
            fonts1.Append(font2);
            fonts1.Append(font3);

            // Assigning the completed Fonts element makes it the part's content, replacing any
            // earlier content, in the same way as the web settings part.
            fontTablePart1.Fonts = fonts1;
        }

        /// <summary>
        /// Decodes base64 text into a stream that can be fed to an API reading binary part content,
        /// such as one that loads data into a package part.
        /// </summary>
        private System.IO.Stream GetBinaryDataStream(string base64String)
        {
            // Convert.FromBase64String throws FormatException for text that is not valid base64
            // and ArgumentNullException for null. The MemoryStream wraps the decoded array at
            // position 0 with a fixed size, and the caller is responsible for disposing it.
            return new System.IO.MemoryStream(System.Convert.FromBase64String(base64String));
        }

        /// <summary>
        /// Holds binary content as one base64 string so it can be built into the package without a
        /// separate file. It only becomes bytes when passed through GetBinaryDataStream.
        /// </summary>
        private string imagePart1Data = "/9j/4AAQSkZJRgABAQEAYABgAAD/2wBDAAMCAgMCAgMDAwMEAwMEBQgFBQQEBQoHBwYIDAoMDAsKCwsNDhIQDQ4RDgsLEBYQERMUFRUVDA8XGBYUGBIUFRT/2wBDAQMEBAUEBQkFBQkUDQsNFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBQUFBT/wAARCABMAGQDASIAAhEBAxEB/8QAHwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIhMUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkKFhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXGx8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAECAxEEBSExBhJBUQdhcRMiMoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOEhYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMBAAIRAxEAPwD9U6KKKACiiigAooooAhvLyDT7Se6uZVgt4EaWWVzhUVRkkn0AFeQ/s2+INc8Zw/EXxHrN3czW154vvrXTLWaQlLO1tBHZmJF6Lie3uCSvDMxbnNdb8UvE9n4e0O4lvyBpllaT6xqbHotnar5jj0O5gilTwUMnpWJ+y54cufC/7PPgC01AOurXGkxajqPmfeN7dD7Tck+5mmkNAHqVFFFABRRRQAUUUUAFY3ivxp4e8B6S2qeJtd0zw7pina17q15Hawg+heQgfrXF/tJ/HLTf2cvgt4m8fanD9rGmQAWtkG2m6unYJDFnsC7LuIB2qGbBxivi/S/2adC1r4eXv7Rf7Y+uXviG9ltF1CHw09xNBY6LBIwMNtHDG4YyMSg8oELuchw7bnoA+wj+118Dgf8AksPgX/worT/45R/w118Dv+iweBf/AAorT/45X5zaz4j0Hw74XX4nwfsMaVF8Ijtcanqd0v2yS2dgEuDCQTGrAqQdjLyMSEHJ9R+N2t/ATwRY/CJvh1+zP4d+JmpfEmzl1DTdNjjjs54oVSNxuURSZY+YwI4C+U/J7AH2R/w118Dv+iweBf8AworT/wCOV0fgX45fDv4n6nNp3hDx14d8UX8MJuJLXSNThupEiDKpcqjEhQzKM9MsPWvz9+E3iT4TeL/jDc/DDx3+yFo/wz8VzaTPqemR3ka3S3Plxu4DKYYyFYRyAOpYFlK8GvoX4SeFbO3+OHxUs9Cs7XTtI0m20b4daK2nRiEW8UNs9/qBTaPkI+2DB/56KuetAHVftJzTa58DvEsMMwguviBqOneEbE5yfsV3eR2hKkdQYZrq4B7CTB+7Xd6t+098G/DGq3mj6l8U/BemajYSta3Nlca7axyW8iHa0boXBVlIIKnkEEHpXknjj4qaH46174MapMtvpvgTTZ9e8bTXu/ES6XptvJZ29yNvISRr6CdMDgBeMivjvVtT8LeKvDmpePvht+xPZeIfhXpxkkfxDq920NzfQR/6yaOHJfaCGyy+bjac4IYAA/RT/hrr4Hf9Fg8C/wDhRWn/AMco/wCGuvgd/wBFg8C/+FFaf/HK+J/BF/8As0fE/wAb/A/w/wCFf2ftCuz8RrK8vbp7q4aOTR1tjKsoKBW835recA5TIVT/ABcb/wAePAfwV+Fvx80H4XeGP2bdB8baxqPhy98QPFBLJFKPKjnMMKKFbJke32ZPTeDg9KAPsTSv2pPg1rt/DY6f8V/BV5ezMEit4fEFo0kjHoFXzMk+wr1Cvxzuda8JeL/GOtfDqP8AYMR/FOnWqXt/pem+JpoLy2hbYVctHACufNjIGedw4IzX0B8KtR8b/sC/Ez4d+DvEt/fan8FPiEYbSwg1W6+03HhLVZEX/Q/PCqrQ72C52opG+QKhSTzAD9DKKKKAPif/AIKvrHF8DvAN7fxtN4fsvHmmT6ugQsv2URXAYv6rkgY7lhXP/wDBTrWbTxB4x/Zq8B6rcxL4L8UeL0n1V2cCKSKKS1jG5s42lLuU5PHQ9q+wfjX8JNE+O3wr8R+BPEKt/ZetWpgaWP78EgIaKZM8bkdUcZ4yozkZr81viBff8Kz+Htl8D/2vPBGu634O0KYJ4U+KPhiMsYogCkas54BCfLsbc2Am6NtqyUAfU/8AwUx+LGm+BP2aNW8GWpS68W+NTFomjaNAA08weRBIyxjnaEyoIGN7xjvXyTpPwL+IPjf9qzQfAfgHxna+CNb+DHgLTtMn19oRcxrdyxBrgIpyMu15MMnoIyOuK1vgP8Sv2FvgH4vt/Fdh4q8UeKfEtqu2z1LxNY3Ny1nxjMSJAiA4PDFSR2I5rA8f6t+wT8S/HGveLNd8Z+Np9Y1u9lv7t44LpUMkjFiFX7PwozgDsABQB3f7HujeIbn9un4qad8QPEUXxL8S6FY2dqPHEUrGG0SOSOd7ZE+5Hv2MjDGVaKUA/O5PZ+EfGl9J+y/c67oZfTvGXxl8RauulThiZbS3u7maa8vuGVgILC3Tpna1tGBwwz3PwC8KfDPxB8BvFdh+zjpV5pOkajp0+mxa1e2k8c1zeXLeR9r3zgPKtuEc5U7QfMVRkMB0Pwx8K6d4p+Jl7qmkwm38GeClg+G3g+0YkxusDxyavOuQMlhbra71JyLSTsxoA+Rv+Chbx+C/BWteGdIaS30jw1pvhP4b+bK25YUaK71K4UHqSVtNJLeoUV9vftPfE3wf+zJ+yDrBs7q0tLCPQDofhu0SRW+0yNb+VbpGAfnUDDsR/ArGvHtGsdI+OHgnx3o3jDwVe+LfC3xJ8aa9qFvr9vI8Vrp8emvHaW80tykbC1Hk2Q2OxPmMkibSHw3EfAv9l/4EeC9Q8K+MoNC8QeI9Whj0qe20Lx14hs1m0+4vRvtYIrZVRGmIDFY5ymdqsByGoA+eP2Yf2dfih4i+OOn+F/B/jBvh14s8B+DYZrrUrqxFw0Et85ujbeW33H2XpRjjIMTCvoj9iTwZ4y1H9vn4sah4/wDGH/Cwda8D6JDoR1zyBCvmTujhVUAbdoS4Tpydxr2D4ceIPhr8HvH/AI/8eaD/AG9qHifx7ZT+LNR0jXZ44rxbGykkWZrSERBVRTK6qJpV8zy8ozKpan/CG78H/Afxf8TdZ0DT9Y1rWPFev6Zfa7He3wa5trjU5SLCJQ1vFHs3XOWRZJHjViTuwAQDmv2Ei3j/APai/al+I8qrLFL4hi0CxuOpMVsZUOD6FEtj+VaH/BWmSCX9mLTNPjQy6/feKNPh0aOMZl+1/vCCmOQdnmDP+1jvV/4OeIPB/wCyh4A+IFj4a8Oahc6bpxn8WX15d6sLltTDWkUkptpDEpdlXyF2uqDdNHhiXrD+F3wz+I/7XXxz8PfGX4veHJvAngfwjI03g7wLeg/apLjIIvbsEBlIZUZQQpJjTC7QWlAPuGiiigAprosiMjqGVhgqRkEelOooAzv+Ec0n/oF2X/gOn+FH/COaT/0C7L/wHT/CtGqmr6lHo+lXt/MCYrWB53A9FUsf5UAeM/Gf4gXvw4+GOv3nhmOE+L/Emqp4c8K2vARr+TFtCccgJGUmuH6AJHIa6zwN8E9N+Hnw48HeD9D1S+0628NQCOG7t0hMtxKY2WSeQSRupeRpJHYgDLO3rXnHgPTX+J37Qn22Yifw/wDCqy/smBgdyXHiG7iV72UENgmC3aOPkcNdzDOQa+jKAPBNB/Y68N+G/AqeErDxV4ph0eLw/L4biQT2u6O3lMpnkB+z486QzEtJjOUTAGDnsL34CaFd3glS9vLSH7THdGO3htVmaRLY2yN9rMJuQ6xEosqyiVR8ocL8tel0UAeQ6v8AsxeFtV0mXSY77VdO0qXSY9Be2spYlZ9NjD+XaNK0ZlMSmRzgvk7mViyMynfb4NaZcF7i91XVNU1VdROpWmqai8NxNp8nygLbI8RihUKu0BEBwz5JLsT39FAHitn+yr4etYtEgfxF4ku7LR9O0zSrW0uJ7doxbWVzHcqhPkbv3skMXnNnLiNRkACvaqKKACiiigAooooAK8s/aW+Jsfwn+EmpawtqdS1KeaCw0zS1GW1G9lkVYbZRj/lo2FPoCT2r1Os3WfDek+In09tV0uz1NtOukvrM3kCS/ZrhQwSaPcDscBmAYYI3HB5oA5P4FfDI/CP4XaL4duLr+0dYVXvNX1I/evtRnczXdwf9+Z5GA7AqOgFd9RRQAUUUUAFFFFABRRRQAUUUUAf/2Q==";
    }
}
