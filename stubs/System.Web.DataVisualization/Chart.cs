// Stand-in for System.Web.UI.DataVisualization.Charting.Chart (System.Web.DataVisualization.dll):
// only the members MITEVEX.Color.Common uses. SaveImage draws a plain PNG of the chart's size and
// back colour, with each series point as a dot in its chart area.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    /// <summary>
    /// Draws the chart in SaveImage as a PNG of Width by Height pixels, filled with BackColor, with
    /// an 8-pixel dot for each point placed by its area's percentage Position and axis range;
    /// unlike the library, it ignores the requested format and draws no titles, axes or border.
    /// </summary>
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
            {
                graphics.Clear(BackColor);
                foreach (var series in Series)
                {
                    var area = ChartAreas[series.ChartArea];
                    foreach (var point in series.Points)
                    {
                        float x = (area.Position.X + (float)((point.XValue - area.AxisX.Minimum) / (area.AxisX.Maximum - area.AxisX.Minimum)) * area.Position.Width) * width / 100;
                        float y = (area.Position.Y + area.Position.Height - (float)((point.YValue - area.AxisY.Minimum) / (area.AxisY.Maximum - area.AxisY.Minimum)) * area.Position.Height) * height / 100;
                        using (var brush = new SolidBrush(point.Color.IsEmpty ? Color.Black : point.Color))
                        {
                            graphics.FillEllipse(brush, x - 4, y - 4, 8, 8);
                        }
                    }
                }

                bitmap.Save(imageStream, ImageFormat.Png);
            }
        }
    }
}
