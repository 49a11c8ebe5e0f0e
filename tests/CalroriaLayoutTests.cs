using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Telranix.CalroriaLayoutXml;
using Xunit;

namespace Tests
{
    public class CalroriaLayoutTests
    {
        static CalroriaLayout Grid(CalroriaLayoutType type, int width, int height, int columns, int rows)
        {
            CalroriaLayout layout = new CalroriaLayout { Type = type, Paper = new Paper("Letter") { Size = new Size(width, height) }, Margin = new Margin(0, 0, 0, 0) };
            Spread[] spreads = new Spread[columns * rows];
            for (int i = 0; i < spreads.Length; i++)
                spreads[i] = new Spread(i) { Cell = new Cell(i % columns, i / columns) };
            layout.Pages = new[] { new Page { Front = new Front { SpreadLayout = new SpreadLayout("Grid") { Grid = new Grid(columns, rows), Spreads = spreads } } } };
            return layout;
        }

        [Fact]
        public void LayoutFileRoundTripsThroughXmlSerializer()
        {
            LayoutFile file = new LayoutFile
            {
                CalroriaLayouts = new[] { Grid(CalroriaLayoutType.Label, 12240, 15840, 2, 5), new CalroriaLayout { Name = "Card", Type = CalroriaLayoutType.Halffold, PartNumber = "HF-1" } },
                Categories = new[] { new Category("Labels") { CalroriaLayouts = new[] { new CalroriaLayout { Name = "Address" } } } },
            };
            XmlSerializer xs = new XmlSerializer(typeof(LayoutFile));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, file);
            LayoutFile back = (LayoutFile)xs.Deserialize(new StringReader(sw.ToString()));
            Assert.Equal(2, back.CalroriaLayouts.Length);
            Assert.Equal(CalroriaLayoutType.Halffold, back.CalroriaLayouts[1].Type);
            Assert.Equal("HF-1", back.CalroriaLayouts[1].PartNumber);
            Assert.Equal(10, back.CalroriaLayouts[0].Pages[0].Front.SpreadLayout.Spreads.Length);
            Assert.Equal("Address", back.Categories[0].CalroriaLayouts[0].Name);
        }

        [Fact]
        public void DefaultIsOneFullPageCell()
        {
            CalroriaLayout d = CalroriaLayout.Default;
            Assert.Equal(CalroriaLayoutType.SingleSided, d.Type);
            Cell cell = d.Pages[0].Front.SpreadLayout.Spreads[0].Cell;
            Assert.Equal(15840, cell.Size.Width);
            Assert.Equal(12240, cell.Size.Height);
            Assert.Equal(0, cell.Location.Left);
            Assert.Same(d, CalroriaLayout.Default);
        }

        [Fact]
        public void CloneCopiesValuesAndPaper()
        {
            CalroriaLayout a = Grid(CalroriaLayoutType.MultiPage, 100, 200, 1, 1);
            a.Name = "A";
            a.IsDoubleSided = true;
            CalroriaLayout b = a.Clone();
            b.Paper.Size.Width = 50;
            Assert.Equal("A", b.Name);
            Assert.True(b.IsDoubleSided);
            Assert.Equal(100, a.Paper.Size.Width);
            Assert.NotSame(a.Pages, b.Pages);

            a.AddPage();
            CalroriaLayout c = a.Clone();
            c.RemovePage(0);
            Assert.Equal(2, a.Pages[1].Front.SpreadLayout.Spreads[0].Index);
        }

        [Fact]
        public void CellGeometryFollowsGridAndNoteCardFold()
        {
            CalroriaLayout layout = Grid(CalroriaLayoutType.Label, 15840, 12240, 2, 1);
            layout.SetLocationAndSizeForAllCells();
            Cell second = layout.Pages[0].Front.SpreadLayout.Spreads[1].Cell;
            Assert.Equal(7920, second.Location.Left);
            Assert.Equal(7920, second.Size.Width);
            Assert.Equal(12240, second.Size.Height);

            CalroriaLayout note = Grid(CalroriaLayoutType.NoteCard, 15840, 12240, 1, 1);
            note.FoldDisplay = "Tall 2PP";
            note.SetLocationAndSizeForAllCells();
            Assert.Equal(6120, note.Pages[0].Front.SpreadLayout.Spreads[0].Cell.Size.Height);
        }

        [Fact]
        public void AddAndRemovePagesKeepSpreadIndices()
        {
            CalroriaLayout facing = Grid(CalroriaLayoutType.FacingPages, 15840, 12240, 1, 1);
            facing.Pages = new Page[0];
            for (int i = 0; i < 3; i++) facing.AddPage();
            Assert.Equal(6, facing.Pages.Length);
            Assert.Equal(-15840, facing.Pages[3].Front.SpreadLayout.Spreads[0].Cell.Location.Left);
            facing.RemovePage(2);
            facing.RemovePage(2);
            Assert.Equal(new[] { 0, 0, 1, 1 }, facing.Pages.Select(p => p.Front.SpreadLayout.Spreads[0].Index));

            CalroriaLayout multi = Grid(CalroriaLayoutType.MultiPage, 100, 100, 1, 1);
            multi.IsDoubleSided = true;
            multi.AddPage();
            multi.AddPage();
            Assert.Equal(5, multi.Pages[2].Back.SpreadLayout.Spreads[0].Index);
            multi.RemovePage(1);
            Assert.Equal(new[] { 2, 3 }, new[] { multi.Pages[1].Front.SpreadLayout.Spreads[0].Index, multi.Pages[1].Back.SpreadLayout.Spreads[0].Index });

            CalroriaLayout label = Grid(CalroriaLayoutType.Label, 100, 100, 1, 1);
            label.AddPage();
            label.AddPage();
            label.RemovePage(0);
            Assert.Equal(new[] { 0, 2 }, label.Pages.Select(p => p.Front.Spread.Index));
            Assert.Null(label.Pages[0].Back);
        }

        [Fact]
        public void DescribesSizeSidesAndOrientation()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                CalroriaLayout layout = Grid(CalroriaLayoutType.SingleSided, 15840, 12240, 1, 1);
                string expected = RegionInfo.CurrentRegion.IsMetric ? "27.94 x 21.59" : "11 x 8.5";
                Assert.Equal(expected, layout.GetSizeString());
                layout.PageLayout = new PageLayout(1, 1) { Size = new Size(1440, 2880) };
                Assert.Equal(RegionInfo.CurrentRegion.IsMetric ? "2.54 x 5.08" : "1 x 2", layout.GetSizeString());
                Assert.False(layout.IsPortrait);
                layout.DoubleSided = "TRUE";
                Assert.True(layout.IsDoubleSided);
                layout.DoubleSided = "yes";
                Assert.False(layout.IsDoubleSided);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
    }
}
