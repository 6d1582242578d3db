/*
 * Builds a three-panel bubble chart that shows how each target face differs from a standard face
 * in lightness, chroma and hue. The constructor first creates an empty chart skeleton of titles,
 * three chart areas and three series, which refer to each other by the names "ChartAreaL/C/H" and
 * "SeriesL/C/H". BuildChart then fills it. It gets difference messages from
 * ColorSpaceHelper.DescribeColorDifference and sorts them into the three panels by their Message
 * text. It scales each delta axis to the largest absolute delta, plots the standard face at zero
 * and each target at its delta, and paints the chroma and hue panels with gradients taken from the
 * standard face's Lab colour shifted by configurable spans. The chart is built once in the
 * constructor, and GetChart and GetImage only expose that finished chart.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.UI.DataVisualization.Charting;
using MITEVEX.Color.Common.Model;

namespace MITEVEX.Color.Common
{
    using Color = System.Drawing.Color;

    public class ColorDifferenceChart
    {
        /// <summary>
        /// Set in the constructor before BuildChart runs, because BuildChart rewrites the hue title
        /// through this field rather than through its chart parameter.
        /// </summary>
        private Chart _chart;

        /// <summary>
        /// Used as the main chart title when the chart is built; setting it after construction does
        /// not change the chart.
        /// </summary>
        public string Name { get; set; }
        private Face StandardFace { get; set; }
        private List<Face> TargetFaces { get; set; }
        private int Width { get; set; }
        private int Height { get; set; }

        public ColorDifferenceChart(string name, Face standardFace, List<Face> targetFaces, int width, int height)
        {
            this.Name = name;
            this.StandardFace = standardFace;
            this.TargetFaces = targetFaces;
            this.Width = width;
            this.Height = height;

            // The skeleton must exist before BuildChart, which looks up series, areas and the
            // "HueTitle" title by name.
            this._chart = GenerateChartObject(width, height);
            this.BuildChart(this._chart, this.StandardFace, this.TargetFaces);
        }



        public Chart GetChart()
        {
            return this._chart;
        }

        /// <summary>
        /// Renders the current chart as PNG on every call. The stream is rewound to position 0 so
        /// Image.FromStream reads from the first byte, and it is left open, which an Image read
        /// from a stream needs for as long as the Image is used.
        /// </summary>
        public Image GetImage()
        {
            Stream stream = new MemoryStream();
            _chart.SaveImage(stream, ChartImageFormat.Png);
            stream.Position = 0;
            return Image.FromStream(stream);
        }



        /// <summary>
        /// Read from appSettings on every access; a missing or empty value gives 30, and any other
        /// value goes through double.Parse, which throws on non-numeric text. BuildChart moves the
        /// standard chroma down and up by this span for the chroma gradient, so C = 40 with span 30
        /// gives ends at C 10 and C 70.
        /// </summary>
        private static double ChromaCalculationPlusMinusSpan
        {
            get
            {
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["ChromaCalculationPlusMinusSpan"]))
                    return 30;
                else
                    return double.Parse(ConfigurationManager.AppSettings["ChromaCalculationPlusMinusSpan"]);
            }
        }

        /// <summary>
        /// Same lookup as the chroma span, with the same default of 30. It shifts the standard hue
        /// angle for the hue gradient, so h = 90 with span 30 gives ends at h 60 and h 120.
        /// </summary>
        private static double HueCalculationPlusMinusSpan
        {
            get
            {
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["HueCalculationPlusMinusSpan"]))
                    return 30;
                else
                    return double.Parse(ConfigurationManager.AppSettings["HueCalculationPlusMinusSpan"]);
            }
        }

        /// <summary>
        /// Adds one bubble series per chart area, each bound to its area by name; BuildChart
        /// fetches them by these exact series names, so both places must change together.
        /// </summary>
        private static void GenerateChartSeries(Chart myChart)
        {
            SeriesCollection myChartSeriesCollection = myChart.Series;

            // Lightness points stack vertically at x = 0, so labels sit to the right, and smart
            // labels may move sideways or diagonally, but not straight up or down, by up to 150 to
            // avoid overlapping.
            Series mySeriesL = new Series("SeriesL")
            {
                ChartArea = "ChartAreaL",
                ChartType = SeriesChartType.Bubble,
                YValuesPerPoint = 1,
                IsXValueIndexed = false,
                CustomProperties = "LabelStyle=Right",
                LabelBackColor = Color.White,
                SmartLabelStyle = new SmartLabelStyle()
                {
                    AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.Yes,
                    CalloutBackColor = Color.Red,
                    IsMarkerOverlappingAllowed = false,
                    IsOverlappedHidden = false,
                    MaxMovingDistance = 150,
                    MinMovingDistance = 1,
                    MovingDirection = LabelAlignmentStyles.Right
                        | LabelAlignmentStyles.Left
                        | LabelAlignmentStyles.TopLeft
                        | LabelAlignmentStyles.TopRight
                        | LabelAlignmentStyles.BottomLeft
                        | LabelAlignmentStyles.BottomRight,
                }
            };
            // Chroma and hue points lie along a horizontal line, so labels sit on top and use the
            // shared horizontal smart-label rules.
            Series mySeriesC = new Series("SeriesC")
            {
                ChartArea = "ChartAreaC",
                ChartType = SeriesChartType.Bubble,
                YValuesPerPoint = 1,
                IsXValueIndexed = false,
                CustomProperties = "LabelStyle=Top",
                LabelBackColor = Color.White,
                SmartLabelStyle = GetSmartLabelStyleHorizontal()
            };
            Series mySeriesH = new Series("SeriesH")
            {
                ChartArea = "ChartAreaH",
                ChartType = SeriesChartType.Bubble,
                YValuesPerPoint = 1,
                IsXValueIndexed = false,
                CustomProperties = "LabelStyle=Top",
                LabelBackColor = Color.White,
                SmartLabelStyle = GetSmartLabelStyleHorizontal()
            };

            myChartSeriesCollection.Add(mySeriesL);
            myChartSeriesCollection.Add(mySeriesC);
            myChartSeriesCollection.Add(mySeriesH);
        }

        /// <summary>
        /// Returns a new instance on each call, so the chroma and hue series do not share one style
        /// object. Labels move at least 18 and at most 100, in any listed direction except straight
        /// up.
        /// </summary>
        private static SmartLabelStyle GetSmartLabelStyleHorizontal()
        {
            return new SmartLabelStyle()
            {
                AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.Yes,
                CalloutBackColor = Color.Red,
                IsMarkerOverlappingAllowed = false,
                IsOverlappedHidden = false,
                MaxMovingDistance = 100,
                MinMovingDistance = 18,
                MovingDirection = LabelAlignmentStyles.Bottom
                    | LabelAlignmentStyles.TopLeft
                    | LabelAlignmentStyles.TopRight
                    | LabelAlignmentStyles.BottomLeft
                    | LabelAlignmentStyles.BottomRight,
            };
        }

        /// <summary>
        /// Positions are percentages of the chart as (x, y, width, height): lightness is a tall
        /// strip at the left, while chroma (top 15%) and hue (top 45%) are wide strips to its
        /// right. Every axis is hidden.
        /// </summary>
        private static void GenerateChartAreas(Chart myChart)
        {
            ChartAreaCollection myChartAreaCollection = myChart.ChartAreas;

            // Keeps its white-to-black top-to-bottom gradient, so positive lightness deltas plot
            // against the lighter part. Its Y range is replaced in BuildChart, while X stays at
            // -0.1 to 1 around the x = 0 points.
            ChartArea myChartAreaL = new ChartArea("ChartAreaL")
            {
                AlignmentOrientation = AreaAlignmentOrientations.Horizontal,
                BackColor = Color.White,
                BackSecondaryColor = Color.Black,
                BackGradientStyle = GradientStyle.TopBottom,
                Position = new ElementPosition(8, 15, 15, 80),

                AxisX = new Axis()
                {
                    Minimum = -0.1,
                    Maximum = 1,
                    IsStartedFromZero = false,
                    LineColor = Color.Transparent,
                    Enabled = AxisEnabled.False,
                },
                AxisY = new Axis()
                {
                    IsStartedFromZero = false,
                    Enabled = AxisEnabled.False,
                    ArrowStyle = AxisArrowStyle.Lines,
                    Title = Resources.ColorMathResources.Lightness
                }
            };
            // The red/green colours and the ±6 X range are placeholders: BuildChart replaces both
            // with Lab-derived colours and a range scaled from the data. Y stays at -0.1 to 1, so
            // points at y = 0 sit near the bottom edge.
            ChartArea myChartAreaC = new ChartArea("ChartAreaC")
            {
                AlignmentOrientation = AreaAlignmentOrientations.Horizontal,
                BackColor = Color.Red,
                BackSecondaryColor = Color.Green,
                BackGradientStyle = GradientStyle.LeftRight,
                Position = new ElementPosition(28, 15, 70, 15),

                AxisX = new Axis()
                {
                    Minimum = -6,
                    Maximum = 6,
                    IsStartedFromZero = false,
                    Enabled = AxisEnabled.False,
                    ArrowStyle = AxisArrowStyle.Lines
                },
                AxisY = new Axis()
                {
                    Minimum = -0.1,
                    Maximum = 1,
                    IsStartedFromZero = false,
                    LineColor = Color.Transparent,
                    Enabled = AxisEnabled.False,
                }
            };
            // As with the chroma area, the colours and the X range are replaced in BuildChart;
            // only the placement differs.
            ChartArea myChartAreaH = new ChartArea("ChartAreaH")
            {
                AlignmentOrientation = AreaAlignmentOrientations.Horizontal,
                BackColor = Color.Yellow,
                BackSecondaryColor = Color.Blue,
                BackGradientStyle = GradientStyle.LeftRight,
                Position = new ElementPosition(28, 45, 70, 15),

                AxisX = new Axis()
                {
                    Minimum = -6,
                    Maximum = 6,
                    IsStartedFromZero = false,
                    Enabled = AxisEnabled.False,
                    ArrowStyle = AxisArrowStyle.SharpTriangle
                },
                AxisY = new Axis()
                {
                    Minimum = -0.1,
                    Maximum = 1,
                    IsStartedFromZero = false,
                    LineColor = Color.Transparent,
                    Enabled = AxisEnabled.False
                }
            };

            myChartAreaCollection.Add(myChartAreaL);
            myChartAreaCollection.Add(myChartAreaC);
            myChartAreaCollection.Add(myChartAreaH);
        }

        /// <summary>
        /// Sizes the chart in pixels, then adds titles, areas and series in that order; the titles
        /// and series refer to the areas only by name.
        /// </summary>
        private static Chart GenerateChartObject(int width, int height)
        {
            Chart myChart = new Chart
            {
                Height = System.Web.UI.WebControls.Unit.Pixel(height),
                Width = System.Web.UI.WebControls.Unit.Pixel(width),
                BackColor = Color.White,
                BorderlineColor = Color.Black,
                BorderlineDashStyle = ChartDashStyle.Solid
            };
            GenerateChartTitles(myChart);
            GenerateChartAreas(myChart);
            GenerateChartSeries(myChart);
            return myChart;
        }

        /// <summary>
        /// Each title docks outside its chart area by name. The hue title gets empty side words
        /// here, and BuildChart replaces them with words chosen from the standard face's hue.
        /// </summary>
        private static void GenerateChartTitles(Chart myChart)
        {
            myChart.Titles.Add(new Title()
            {
                Name = "LightnessTitle",
                DockedToChartArea = "ChartAreaL",
                Text = Resources.ColorMathResources.Lightness,
                IsDockedInsideChartArea = false
            });

            myChart.Titles.Add(new Title()
            {
                Name = "ChromaTitle",
                DockedToChartArea = "ChartAreaC",
                Text = FormatTitle(Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Saturation, Resources.ColorMathResources.Clean),
                IsDockedInsideChartArea = false
            });

            myChart.Titles.Add(new Title()
            {
                Name = "HueTitle",
                DockedToChartArea = "ChartAreaH",
                Text = FormatTitle(string.Empty, Resources.ColorMathResources.Hue, string.Empty),
                IsDockedInsideChartArea = false
            });
        }

        /// <summary>
        /// Fills the skeleton for one standard face; the alternateFaces list is passed straight to
        /// DescribeColorDifference.
        /// </summary>
        private void BuildChart(Chart chart, Face standardFace, List<Face> alternateFaces)
        {
            ColorSpaceHelper helper = new ColorSpaceHelper();

            // Added after the three area titles, so it is the fourth title in the collection.
            Title title = new Title(Name)
            {
                Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold)
            };
            chart.Titles.Add(title);

            Series mySeriesL = chart.Series["SeriesL"];
            Series mySeriesC = chart.Series["SeriesC"];
            Series mySeriesH = chart.Series["SeriesH"];

            ChartArea mychartAreaL = chart.ChartAreas["ChartAreaL"];
            ChartArea mychartAreaC = chart.ChartAreas["ChartAreaC"];
            ChartArea mychartAreaH = chart.ChartAreas["ChartAreaH"];

            // The static DescribeColorDifference produces the messages; the helper instance above
            // is used only for the Lab-to-RGB conversions further down.
            List<ColorDifferenceMessage> labDiffResults = ColorSpaceHelper.DescribeColorDifference(standardFace, alternateFaces);

            // Results are sorted into panels by comparing Message with the localised resource
            // strings; a result whose message matches none of these strings is plotted in no
            // panel.
            List<ColorDifferenceMessage> labDiffResultsL = labDiffResults.FindAll(r => r.Message == Resources.ColorMathResources.Dark || r.Message == Resources.ColorMathResources.Light);
            List<ColorDifferenceMessage> labDiffResultsC = labDiffResults.FindAll(r => r.Message == Resources.ColorMathResources.Dirty || r.Message == Resources.ColorMathResources.Clean);
            List<ColorDifferenceMessage> labDiffResultsH = labDiffResults.FindAll(r => r.Message == Resources.ColorMathResources.Yellow || r.Message == Resources.ColorMathResources.Blue || r.Message == Resources.ColorMathResources.Red || r.Message == Resources.ColorMathResources.Green);

            // Each panel is scaled to its largest absolute delta, or to 1 when the panel has no
            // results. For example, deltas -0.8 and 1.5 give 1.5.
            double LYValuePer = labDiffResultsL.Count == 0 ? 1 : labDiffResultsL.Max(result => Math.Abs(result.Delta));
            double CXValuePer = labDiffResultsC.Count == 0 ? 1 : labDiffResultsC.Max(result => Math.Abs(result.Delta));
            double HXValuePer = labDiffResultsH.Count == 0 ? 1 : labDiffResultsH.Max(result => Math.Abs(result.Delta));

            // A symmetric range with a 10% margin keeps the standard point at zero centred; 1.5
            // becomes -1.65 to 1.65.
            mychartAreaL.AxisY.Minimum = -1 * LYValuePer * 1.1;
            mychartAreaL.AxisY.Maximum = LYValuePer * 1.1;

            mychartAreaC.AxisX.Minimum = -1 * CXValuePer * 1.1;
            mychartAreaC.AxisX.Maximum = CXValuePer * 1.1;

            mychartAreaH.AxisX.Minimum = -1 * HXValuePer * 1.1;
            mychartAreaH.AxisX.Maximum = HXValuePer * 1.1;

            // Clearing first means each series holds only the standard point and this run's
            // targets.
            mySeriesL.Points.Clear();
            mySeriesC.Points.Clear();
            mySeriesH.Points.Clear();

            // The standard face is the green cross at zero difference in each panel: on the Y
            // delta axis for lightness and on the X delta axis for chroma and hue.
            mySeriesL.Points.Add(new DataPoint(0.001, 0.000000)
            {
                Label = standardFace.Id,
                Color = Color.Green,
                MarkerStyle = MarkerStyle.Cross,
                MarkerSize = 1
            });

            mySeriesC.Points.Add(new DataPoint(0.000000, 0.001)
            {
                Label = standardFace.Id,
                Color = Color.Green,
                MarkerStyle = MarkerStyle.Cross,
                MarkerSize = 1
            });

            mySeriesH.Points.Add(new DataPoint(0.000000, 0.001)
            {
                Label = standardFace.Id,
                Color = Color.Green,
                MarkerStyle = MarkerStyle.Cross,
                MarkerSize = 1
            });

            // Lightness deltas go on the vertical axis at x = 0, while chroma and hue deltas go on
            // the horizontal axis at y = 0; each point is labelled with its result Id.
            foreach (var myResult in labDiffResultsL)
            {
                mySeriesL.Points.Add(new DataPoint(0, myResult.Delta)
                {
                    Label = myResult.Id
                });
            }

            foreach (var myResult in labDiffResultsC)
            {
                mySeriesC.Points.Add(new DataPoint(myResult.Delta, 0)
                {
                    Label = myResult.Id
                });
            }

            foreach (var myResult in labDiffResultsH)
            {
                mySeriesH.Points.Add(new DataPoint(myResult.Delta, 0)
                {
                    Label = myResult.Id
                });
            }

            // Copies of the standard Lab colour keep L and hue and change only chroma by the span.
            // After conversion to RGB, the lower chroma becomes the left gradient colour, under
            // "(-) Dirty", and the higher chroma the right colour, under "Clean (+)".
            // Color.FromArgb needs each channel in 0–255.
            var cielabMinusChroma = new CIELab(standardFace.Lab.L, standardFace.Lab.A, standardFace.Lab.B);
            cielabMinusChroma.SetCh(standardFace.Lab.C - ChromaCalculationPlusMinusSpan, cielabMinusChroma.h);
            var cielabPlusChroma = new CIELab(standardFace.Lab.L, standardFace.Lab.A, standardFace.Lab.B);
            cielabPlusChroma.SetCh(standardFace.Lab.C + ChromaCalculationPlusMinusSpan, cielabPlusChroma.h);
            var rgbColorC1 = helper.LabToRGB(cielabMinusChroma);
            var rgbColorC2 = helper.LabToRGB(cielabPlusChroma);
            mychartAreaC.BackColor = Color.FromArgb(rgbColorC1.Red, rgbColorC1.Green, rgbColorC1.Blue);
            mychartAreaC.BackSecondaryColor = Color.FromArgb(rgbColorC2.Red, rgbColorC2.Green, rgbColorC2.Blue);

            // Keeps L and chroma and turns the hue angle by minus and plus the span. Each copy's h
            // equals the standard's h, so both ends sit the same distance from the standard hue.
            var cielabMinusHue = new CIELab(standardFace.Lab.L, standardFace.Lab.A, standardFace.Lab.B);
            cielabMinusHue.SetCh(standardFace.Lab.C, cielabMinusHue.h - HueCalculationPlusMinusSpan);
            var cielabPlusHue = new CIELab(standardFace.Lab.L, standardFace.Lab.A, standardFace.Lab.B);
            cielabPlusHue.SetCh(standardFace.Lab.C, cielabPlusHue.h + HueCalculationPlusMinusSpan);

            // The decision table, looked up by the standard hue angle, supplies the words for the
            // negative and positive hue directions, which replace the empty placeholders in
            // "HueTitle".
            var decisionTable = new ColorDiffDecisionTable();
            ColorDiffDecisionTableEntry item = decisionTable.Find(standardFace.Lab.h);
            _chart.Titles["HueTitle"].Text = FormatTitle(item.HueNegative, Resources.ColorMathResources.Hue, item.HuePositive);

            // The rotated hues become the left and right colours of the hue panel's left-to-right
            // gradient.
            var rgbColorH1 = helper.LabToRGB(cielabMinusHue);
            var rgbColorH2 = helper.LabToRGB(cielabPlusHue);
            mychartAreaH.BackColor = Color.FromArgb(rgbColorH1.Red, rgbColorH1.Green, rgbColorH1.Blue);
            mychartAreaH.BackSecondaryColor = Color.FromArgb(rgbColorH2.Red, rgbColorH2.Green, rgbColorH2.Blue);
        }

        /// <summary>
        /// Pads both sides to the same width so the centre word stays near a fixed position.
        /// padLength = 30 - length/2 with integer division, so "Hue" (3 characters) gives 29: the
        /// left word is padded on the right to 29 characters and the right word on the left to 29.
        /// Side text longer than padLength is kept whole.
        /// </summary>
        private static string FormatTitle(string leftText, string centerText, string rightText)
        {
            var padLength = 30 - centerText.Length / 2;
            return string.Format("(-) {0}{1}{2} (+)", leftText.PadRight(padLength), centerText, rightText.PadLeft(padLength));
        }
    }
}
