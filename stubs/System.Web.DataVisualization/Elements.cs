// Stand-in for the chart elements of System.Web.UI.DataVisualization.Charting
// (System.Web.DataVisualization.dll): only the types and members MITEVEX.Color.Common uses.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Web.UI.DataVisualization.Charting
{
    /// <summary>
    /// Chart areas, axes, titles, points and series are plain property holders here, and the
    /// collections find an element by name with LINQ First, so a name that matches nothing throws
    /// InvalidOperationException. Unlike the library, which starts axis bounds as automatic and
    /// gives each chart area an automatic, non-null position, this stub leaves Minimum and Maximum
    /// at zero and Position null until they are set.
    /// </summary>
    public class ElementPosition
    {
        public ElementPosition(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class Axis
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public bool IsStartedFromZero { get; set; }
        public Color LineColor { get; set; }
        public AxisEnabled Enabled { get; set; }
        public AxisArrowStyle ArrowStyle { get; set; }
        public string Title { get; set; }
    }

    public class ChartArea
    {
        public ChartArea(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public ElementPosition Position { get; set; }
        public Axis AxisX { get; set; } = new Axis();
        public Axis AxisY { get; set; } = new Axis();
    }

    public class Title
    {
        public Title()
        {
        }

        public Title(string text)
        {
            Text = text;
        }

        public string Name { get; set; }
        public string DockedToChartArea { get; set; }
        public string Text { get; set; }
        public bool IsDockedInsideChartArea { get; set; }
        public Font Font { get; set; }
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValue = yValue;
        }

        public double XValue { get; private set; }
        public double YValue { get; private set; }
        public string Label { get; set; }
        public Color Color { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; }
    }

    public class SmartLabelStyle
    {
        public LabelOutsidePlotAreaStyle AllowOutsidePlotArea { get; set; }
        public Color CalloutBackColor { get; set; }
        public bool IsMarkerOverlappingAllowed { get; set; }
        public bool IsOverlappedHidden { get; set; }
        public double MaxMovingDistance { get; set; }
        public double MinMovingDistance { get; set; }
        public LabelAlignmentStyles MovingDirection { get; set; }
    }

    public class Series
    {
        public Series(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int YValuesPerPoint { get; set; }
        public bool IsXValueIndexed { get; set; }
        public string CustomProperties { get; set; }
        public Color LabelBackColor { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPointCollection : Collection<DataPoint>
    {
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name]
        {
            get { return this.First(s => s.Name == name); }
        }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        public ChartArea this[string name]
        {
            get { return this.First(a => a.Name == name); }
        }
    }

    public class TitleCollection : Collection<Title>
    {
        public Title this[string name]
        {
            get { return this.First(t => t.Name == name); }
        }
    }
}
