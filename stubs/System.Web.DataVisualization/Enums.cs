// Stand-in for the enums of System.Web.UI.DataVisualization.Charting (System.Web.DataVisualization.dll),
// holding only the values MITEVEX.Color.Common uses.
using System;

namespace System.Web.UI.DataVisualization.Charting
{
    public enum SeriesChartType { Bubble }

    public enum LabelOutsidePlotAreaStyle { Yes }

    [Flags]
    public enum LabelAlignmentStyles
    {
        Bottom = 2,
        Right = 4,
        Left = 8,
        TopLeft = 16,
        TopRight = 32,
        BottomLeft = 64,
        BottomRight = 128
    }

    public enum AreaAlignmentOrientations { Horizontal }

    public enum GradientStyle { LeftRight, TopBottom }

    /// <summary>
    /// Here False is 0, the default; in the library, Auto is 0.
    /// </summary>
    public enum AxisEnabled { False }

    public enum AxisArrowStyle { Lines, SharpTriangle }

    public enum ChartDashStyle { Solid }

    public enum MarkerStyle { Cross }

    public enum ChartImageFormat { Png }
}
