// STAND-IN, not the real product: a plain replacement for the outside Dundas chart control
// (Dundas.Charting.WinControl), which can't be had. It holds only the types and members that
// NautilusDLL and Histogram call, written from those callers. It draws nothing: it keeps
// what the code puts in (series, points, labels, axes, titles, legends) so a caller can read it
// back, and SaveAsImage writes a blank image of the asked format.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Dundas.Charting.WinControl
{
    public enum SeriesChartType { Point, Line, Spline, StackedBar }
    public enum MarkerStyle { None, Square, Circle, Star5 }
    public enum LegendImageStyle { Rectangle, Marker }
    [Flags] public enum GridTick { None = 0, TickMark = 1, Grid = 2, All = 3 }
    public enum LabelMark { None }
    public enum DateTimeIntervalType { Auto }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum ChartDashStyle { Solid, Dash }
    public enum ChartImageFormat { Bmp, Jpeg, Emf, Gif, Png, Tiff }

    /// <summary>The chart: a control that a form can host, holding series, areas, titles and legends.</summary>
    public class Chart : System.Windows.Forms.Control
    {
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public LegendCollection Legends { get; } = new LegendCollection();

        /// <summary>A new chart holds one area and one legend, both named "Default", as a chart placed on a form does.</summary>
        public Chart()
        {
            ChartAreas.Add("Default");
            Legends.Add("Default");
        }

        protected override Size DefaultSize { get { return new Size(300, 300); } }

        /// <summary>
        /// Whatever Series, ChartAreas, Titles and Legends hold, the file gets only a plain white
        /// picture of Width by Height, each at least 1, whereas the Dundas control renders the
        /// chart into it. Emf goes through WriteBlankEmf. Jpeg, Gif, Png and Tiff map to the GDI+
        /// encoders of that name, and Bmp or any other value gives a bitmap.
        /// </summary>
        public void SaveAsImage(string fileName, ChartImageFormat format)
        {
            using (FileStream fs = File.Create(fileName))
            {
                if (format == ChartImageFormat.Emf)
                    WriteBlankEmf(fs);
                else
                    SaveAsImage(fs, ToImageFormat(format));
            }
        }

        /// <summary>
        /// GDI+ has no EMF encoder here, so the blank metafile is written as its two records: the
        /// header (bounds in pixels, frame in 0.01 mm at 96 dpi) and the end-of-file record.
        /// </summary>
        void WriteBlankEmf(Stream stream)
        {
            int w = Math.Max(Width, 1), h = Math.Max(Height, 1);
            BinaryWriter bw = new BinaryWriter(stream);
            bw.Write(1); bw.Write(88);                                // EMR_HEADER, record size
            bw.Write(0); bw.Write(0); bw.Write(w - 1); bw.Write(h - 1); // bounds
            bw.Write(0); bw.Write(0); bw.Write(w * 2540 / 96); bw.Write(h * 2540 / 96); // frame
            bw.Write(0x464D4520); bw.Write(0x10000);                  // " EMF", version
            bw.Write(108); bw.Write(2);                               // file size, record count
            bw.Write((short)1); bw.Write((short)0);                   // handles, reserved
            bw.Write(0); bw.Write(0); bw.Write(0);                    // no description, no palette
            bw.Write(1024); bw.Write(768); bw.Write(271); bw.Write(203); // reference device: pixels, mm
            bw.Write(14); bw.Write(20); bw.Write(0); bw.Write(16); bw.Write(20); // EMR_EOF
            bw.Flush();
        }

        public void SaveAsImage(Stream stream, ImageFormat format)
        {
            using (Bitmap b = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(Color.White);
                b.Save(stream, format);
            }
        }

        static ImageFormat ToImageFormat(ChartImageFormat format)
        {
            switch (format)
            {
                case ChartImageFormat.Jpeg: return ImageFormat.Jpeg;
                case ChartImageFormat.Gif: return ImageFormat.Gif;
                case ChartImageFormat.Png: return ImageFormat.Png;
                case ChartImageFormat.Tiff: return ImageFormat.Tiff;
                default: return ImageFormat.Bmp;
            }
        }
    }

    /// <summary>A list of named items whose name indexer throws when the name is absent.</summary>
    public class NamedCollection<T> : List<T>
    {
        readonly Func<T, string> nameOf;
        internal NamedCollection(Func<T, string> nameOf) { this.nameOf = nameOf; }

        public int GetIndex(string name) { return FindIndex(x => nameOf(x) == name); }

        public T this[string name]
        {
            get
            {
                int i = GetIndex(name);
                if (i < 0)
                    throw new ArgumentException("No item named '" + name + "'.");
                return this[i];
            }
        }

        /// <summary>Removes the item of that name; nothing happens when it is absent.</summary>
        public void Remove(string name)
        {
            int i = GetIndex(name);
            if (i >= 0)
                RemoveAt(i);
        }

        internal T AddNamed(string name, T item)
        {
            if (GetIndex(name) >= 0)
                throw new ArgumentException("An item named '" + name + "' already exists.");
            Add(item);
            return item;
        }
    }

    public class SeriesCollection : NamedCollection<Series>
    {
        internal SeriesCollection() : base(s => s.Name) { }
        /// <summary>Adds an empty series; a name already in use throws ArgumentException.</summary>
        public Series Add(string name) { return AddNamed(name, new Series(name)); }
    }

    public class Series
    {
        readonly Dictionary<string, string> customAttributes = new Dictionary<string, string>();
        internal Series(string name) { Name = name; }

        public string Name { get; private set; }
        public SeriesChartType Type { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color BorderColor { get; set; }
        public ChartDashStyle BorderStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; }
        public Color MarkerColor { get; set; }
        public int MarkerBorderWidth { get; set; } = 1;
        public Color MarkerBorderColor { get; set; }
        public string ToolTip { get; set; } = "";
        public bool ShowLabelAsValue { get; set; }
        public Font Font { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();

        /// <summary>Custom attributes such as "LabelStyle" or "PointWidth"; an unset one reads "".</summary>
        public string this[string name]
        {
            get { string v; return customAttributes.TryGetValue(name, out v) ? v : ""; }
            set { customAttributes[name] = value; }
        }
    }

    public class DataPointCollection : List<DataPoint>
    {
        internal DataPointCollection() { }

        public int AddXY(double x, double y)
        {
            Add(new DataPoint(x, y));
            return Count - 1;
        }

        /// <summary>Adds a point at the next position: x = 1, 2, 3 ...</summary>
        public int AddY(double y)
        {
            return AddXY(Count + 1, y);
        }
    }

    public class DataPoint
    {
        internal DataPoint(double x, double y) { XValue = x; YValue = y; }

        public double XValue { get; set; }
        public double YValue { get; set; }
        public string Label { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public Color Color { get; set; }
        public string AxisLabel { get; set; } = "";
        public string MarkerImage { get; set; } = "";
    }

    public class ChartAreaCollection : NamedCollection<ChartArea>
    {
        internal ChartAreaCollection() : base(a => a.Name) { }
        public ChartArea Add(string name) { return AddNamed(name, new ChartArea(name)); }
    }

    public class ChartArea
    {
        internal ChartArea(string name) { Name = name; }

        public string Name { get; private set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
    }

    public class Axis
    {
        internal Axis() { }

        /// <summary>Minimum and Maximum read NaN ("automatic") until they are set.</summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public string Title { get; set; } = "";
        public bool LabelsAutoFit { get; set; } = true;
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public StripLinesCollection StripLines { get; } = new StripLinesCollection();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark();
        public AxisDataView View { get; } = new AxisDataView();
    }

    public class AxisDataView { public bool Zoomable { get; set; } = true; }
    public class Grid { public bool Enabled { get; set; } = true; }
    public class TickMark { public bool Enabled { get; set; } = true; }
    public class LabelStyle
    {
        public int FontAngle { get; set; }
        public Font Font { get; set; }
    }

    public class CustomLabelsCollection : List<CustomLabel>
    {
        internal CustomLabelsCollection() { }

        /// <summary>Adds a label spanning from..to and returns its index.</summary>
        public int Add(double from, double to, string text)
        {
            Add(new CustomLabel { From = from, To = to, Text = text });
            return Count - 1;
        }

        public CustomLabel Add(double from, double to, string text, int rowIndex, LabelMark mark, GridTick gridTick)
        {
            CustomLabel label = new CustomLabel { From = from, To = to, Text = text, RowIndex = rowIndex, LabelMark = mark, GridTick = gridTick };
            Add(label);
            return label;
        }
    }

    public class CustomLabel
    {
        public double From { get; set; }
        public double To { get; set; }
        public string Text { get; set; } = "";
        public int RowIndex { get; set; }
        public LabelMark LabelMark { get; set; }
        public GridTick GridTick { get; set; }
    }

    public class StripLinesCollection : List<StripLine>
    {
        internal StripLinesCollection() { }
    }

    public class StripLine
    {
        public double IntervalOffset { get; set; }
        public double StripWidth { get; set; }
        public string ToolTip { get; set; } = "";
        public Color BackColor { get; set; }
        public string Title { get; set; } = "";
        public StringAlignment TitleLineAlignment { get; set; }
        public Font TitleFont { get; set; }
        public Color TitleColor { get; set; }
    }

    public class Cursor
    {
        internal Cursor() { }

        public Color SelectionColor { get; set; }
        public bool UserEnabled { get; set; }
        public bool UserSelection { get; set; }
        public Color LineColor { get; set; }
    }

    public class TitleCollection : List<Title>
    {
        internal TitleCollection() { }

        public Title Add(string text)
        {
            Title title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class Title { public string Text { get; set; } = ""; }

    public class LegendCollection : NamedCollection<Legend>
    {
        internal LegendCollection() : base(l => l.Name) { }
        public Legend Add(string name) { return AddNamed(name, new Legend(name)); }
    }

    public class Legend
    {
        internal Legend(string name) { Name = name; }

        public string Name { get; private set; }
        public bool Enabled { get; set; } = true;
        public LegendItemsCollection CustomItems { get; } = new LegendItemsCollection();
    }

    public class LegendItemsCollection : List<LegendItem>
    {
        internal LegendItemsCollection() { }
    }

    public class LegendItem
    {
        public string Name { get; set; } = "";
        public LegendImageStyle Style { get; set; }
        public int MarkerSize { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public Color MarkerColor { get; set; }
    }
}
