/*
 * Builds a 100 x 75 mm label PDF with MigraDoc and drops a copy into a printer folder. The calls
 * must come in this order: SetupStyles, SetupDefaultSection, SetupReportInfo, PrintLabel,
 * PublishReport, PrintReport. SetupStyles makes the document, PrintLabel writes into the section
 * that SetupDefaultSection added, and PrintReport copies the file whose path PublishReport stored.
 * Calling SetupStyles again replaces the document, so one instance can make labels one after
 * another.
 */
using System;
using System.Configuration;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// Writes a mix label as a PDF (MigraDoc) and sends the PDF to the label printer. The printer
    /// is the path in the appSetting "LabelPrinterPort"; each job is written there as a file.
    /// </summary>
    public class PrintLabelManager : IPrintLabelManager
    {
        /// <summary>
        /// With NeedCheckForUnitsTooSmall on, a gram weight below this prints as "&lt; 0.1 g"
        /// instead of a rounded number.
        /// </summary>
        private const decimal SMALLEST_PRINTED_GRAM_WEIGHT = 0.1m;
        private Document _document;
        private Section _section;
        private string _pdfFilePath;

        public bool NeedCheckForUnitsTooSmall { private get; set; }

        /// <summary>
        /// Starts a new label document, so one manager can publish one label after another.
        /// </summary>
        public void SetupStyles()
        {
            _document = new Document();
            var normal = _document.Styles[StyleNames.Normal];
            normal.Font.Name = "Arial";
            normal.Font.Size = 8;
            var heading = _document.Styles[StyleNames.Heading1];
            heading.Font.Size = 12;
            heading.Font.Bold = true;
        }

        /// <summary>
        /// One label is a 100 x 75 mm page.
        /// </summary>
        public void SetupDefaultSection()
        {
            // Each call adds one more section, and PrintLabel writes into the latest one.
            _section = _document.AddSection();
            _section.PageSetup.PageWidth = Unit.FromMillimeter(100);
            _section.PageSetup.PageHeight = Unit.FromMillimeter(75);
            _section.PageSetup.TopMargin = _section.PageSetup.BottomMargin = Unit.FromMillimeter(4);
            _section.PageSetup.LeftMargin = _section.PageSetup.RightMargin = Unit.FromMillimeter(4);
        }

        public void SetupReportInfo(string title)
        {
            _document.Info.Title = title;
        }

        public void PrintLabel(PrintLabelData labelData, bool cumulativeWeights, bool showGramWeights, bool showEnvironmentalInfo)
        {
            // The "g" format gives the short date and time of the current culture.
            _section.AddParagraph(labelData.BranchOrCompanyName + "   " + labelData.MixedDate.ToString("g"));
            _section.AddParagraph(labelData.FormulaNumber + "  " + labelData.ColorName, StyleNames.Heading1);
            // string.Join writes null parts as empty text, so a missing value leaves its two
            // separators side by side.
            _section.AddParagraph(string.Join("  ", labelData.Code, labelData.Manufacturer, labelData.Year, labelData.Product));
            _section.AddParagraph(string.Join("  ", labelData.QualityDescription, labelData.ApplicationLayer, labelData.Ufn));
            _section.AddParagraph("Size: " + labelData.Size + "   RO: " + labelData.JobOrRONumber + "   " + labelData.CustomerName);
            if (!string.IsNullOrEmpty(labelData.FirstSprayableMessage) || !string.IsNullOrEmpty(labelData.AlternateEffectiveDate))
            {
                _section.AddParagraph(labelData.FirstSprayableMessage + " " + labelData.AlternateEffectiveDate);
            }

            var table = _section.AddTable();
            table.Borders.Bottom.Width = 0.5;
            // The four widths add up to 24 + 36 + 16 + 16 = 92 mm, which is the 100 mm page less
            // its two 4 mm margins.
            table.AddColumn(Unit.FromMillimeter(24));
            table.AddColumn(Unit.FromMillimeter(36));
            table.AddColumn(Unit.FromMillimeter(16)).Format.Alignment = ParagraphAlignment.Right;
            table.AddColumn(Unit.FromMillimeter(16)).Format.Alignment = ParagraphAlignment.Right;
            foreach (var ingredient in labelData.IngredientList)
            {
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(ingredient.Name ?? string.Empty);
                row.Cells[1].AddParagraph(ingredient.ColorName ?? string.Empty);
                row.Cells[2].AddParagraph((cumulativeWeights ? ingredient.CumulativeWeight : ingredient.NonCumulativeWeight) ?? string.Empty);
                // With showGramWeights off, the fourth cell stays empty but the column keeps its
                // width. With the check on, 0.05 prints "< 0.1 g". With the check off, 0.05 rounds
                // away from zero to "0.1 g", and 1.25 gives "1.3 g".
                if (showGramWeights)
                {
                    // With the check on, weights the scale cannot show are printed as below the
                    // smallest weight.
                    row.Cells[3].AddParagraph(NeedCheckForUnitsTooSmall && ingredient.GramWeight < SMALLEST_PRINTED_GRAM_WEIGHT
                        ? "< " + SMALLEST_PRINTED_GRAM_WEIGHT + " g"
                        : Math.Round(ingredient.GramWeight, 1, MidpointRounding.AwayFromZero) + " g");
                }
            }

            if (showEnvironmentalInfo)
            {
                _section.AddParagraph("VOC: " + labelData.Voc + "   VOC less exempt: " + labelData.VocLessExempt);
            }
        }

        public void PublishReport(string pdfFilePath)
        {
            var renderer = new PdfDocumentRenderer(true) { Document = _document };
            renderer.RenderDocument();
            renderer.PdfDocument.Save(pdfFilePath);
            // The path is kept only after the save has returned, so PrintReport copies the file
            // just written.
            _pdfFilePath = pdfFilePath;
        }

        /// <summary>
        /// Sends the published PDF to the printer port as one job.
        /// </summary>
        public void PrintReport()
        {
            // The setting is taken relative to the application folder. A rooted path in it is used
            // as is, because Path.Combine then ignores the first part.
            var port = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["LabelPrinterPort"]);
            Directory.CreateDirectory(port);
            // The name joins the time to the millisecond with the first 8 hex digits of a new
            // GUID, so jobs made in the same millisecond still get different names. File.Copy does
            // not overwrite an existing file.
            File.Copy(_pdfFilePath, Path.Combine(port, string.Format("{0:yyyyMMddHHmmssfff}-{1}.pdf", DateTime.Now, Guid.NewGuid().ToString("N").Substring(0, 8))));
        }
    }
}
