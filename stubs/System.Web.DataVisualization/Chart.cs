// Stand-in for System.Web.UI.DataVisualization.Charting.Chart (System.Web.DataVisualization.dll):
// only the members 004_MITEVEXColorCommon uses. SaveImage draws a plain PNG of the chart's size:
// the chart areas with their background gradients, the series points as markers with their
// labels, and the titles. Axes are not drawn.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    public class Chart
    {
        public Unit Height { get; set; }
        public Unit Width { get; set; }
        public Color BackColor { get; set; }
        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public TitleCollection Titles { get; } = new TitleCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();

        public void SaveImage(Stream imageStream, ChartImageFormat format)
        {
            int width = (int)Width.Value;
            int height = (int)Height.Value;

            using (var bitmap = new Bitmap(width, height))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                graphics.Clear(BackColor);
                using (var pen = new Pen(BorderlineColor))
                {
                    graphics.DrawRectangle(pen, 0, 0, width - 1, height - 1);
                }

                foreach (var area in ChartAreas)
                {
                    RectangleF r = AreaRectangle(area, width, height);
                    if (r.Width < 1 || r.Height < 1)
                        continue;
                    using (Brush brush = area.BackGradientStyle == GradientStyle.None
                        ? (Brush)new SolidBrush(area.BackColor)
                        : new LinearGradientBrush(r, area.BackColor, area.BackSecondaryColor,
                            area.BackGradientStyle == GradientStyle.TopBottom ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
                    {
                        graphics.FillRectangle(brush, r);
                    }
                }

                foreach (var series in Series)
                {
                    var area = ChartAreas[series.ChartArea];
                    RectangleF r = AreaRectangle(area, width, height);
                    double xMin, xMax, yMin, yMax;
                    AxisRange(area.AxisX, series.Points.Select(p => p.XValue), out xMin, out xMax);
                    AxisRange(area.AxisY, series.Points.Select(p => p.YValue), out yMin, out yMax);

                    foreach (var point in series.Points)
                    {
                        float x = r.Left + (float)((point.XValue - xMin) / (xMax - xMin)) * r.Width;
                        float y = r.Bottom - (float)((point.YValue - yMin) / (yMax - yMin)) * r.Height;
                        float size = Math.Max(point.MarkerSize, 9);
                        var color = point.Color.IsEmpty ? Color.SteelBlue : point.Color;

                        if (point.MarkerStyle == MarkerStyle.Cross)
                        {
                            using (var pen = new Pen(color, 2))
                            {
                                graphics.DrawLine(pen, x - size / 2, y, x + size / 2, y);
                                graphics.DrawLine(pen, x, y - size / 2, x, y + size / 2);
                            }
                        }
                        else
                        {
                            using (var brush = new SolidBrush(color))
                            {
                                graphics.FillEllipse(brush, x - size / 2, y - size / 2, size, size);
                            }
                        }

                        if (!string.IsNullOrEmpty(point.Label))
                        {
                            SizeF textSize = graphics.MeasureString(point.Label, font);
                            var labelPosition = new PointF(x + size / 2 + 1, y - textSize.Height - size / 2);
                            using (var back = new SolidBrush(series.LabelBackColor))
                            {
                                graphics.FillRectangle(back, new RectangleF(labelPosition, textSize));
                            }
                            graphics.DrawString(point.Label, font, Brushes.Black, labelPosition);
                        }
                    }
                }

                foreach (var title in Titles)
                {
                    if (string.IsNullOrEmpty(title.Text))
                        continue;
                    var titleFont = title.Font ?? font;
                    SizeF textSize = graphics.MeasureString(title.Text, titleFont);
                    PointF position;
                    if (string.IsNullOrEmpty(title.DockedToChartArea))
                    {
                        position = new PointF((width - textSize.Width) / 2, 2);
                    }
                    else
                    {
                        RectangleF r = AreaRectangle(ChartAreas[title.DockedToChartArea], width, height);
                        position = new PointF(r.Left + (r.Width - textSize.Width) / 2, r.Top - textSize.Height);
                    }
                    graphics.DrawString(title.Text, titleFont, Brushes.Black, position);
                }

                bitmap.Save(imageStream, ImageFormat.Png);
            }
        }

        private static RectangleF AreaRectangle(ChartArea area, int width, int height)
        {
            var p = area.Position ?? new ElementPosition(0, 0, 100, 100);
            return new RectangleF(p.X * width / 100, p.Y * height / 100, p.Width * width / 100, p.Height * height / 100);
        }

        // An axis limit that is not set follows the points, with a margin; an empty range is widened.
        private static void AxisRange(Axis axis, System.Collections.Generic.IEnumerable<double> values, out double min, out double max)
        {
            var list = values.ToList();
            double dataMin = list.Count == 0 ? -1 : list.Min();
            double dataMax = list.Count == 0 ? 1 : list.Max();
            double margin = (dataMax - dataMin) * 0.1;
            min = double.IsNaN(axis.Minimum) ? dataMin - margin : axis.Minimum;
            max = double.IsNaN(axis.Maximum) ? dataMax + margin : axis.Maximum;
            if (max <= min)
            {
                min -= 1;
                max += 1;
            }
        }
    }
}
