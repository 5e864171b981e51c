using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Xunit;

namespace StructCAD.Tests
{
    /// <summary>The main window's Footings and Slabs tabs, through AppForm's button handlers.</summary>
    public class FootingSlabTests
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static void Click(object o, string handler, EventArgs e = null) =>
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, e ?? EventArgs.Empty });

        /// <summary>The main window, licensed, after Load Default Settings.</summary>
        static AppForm Prepared(Drawing d)
        {
            d.Licensed();
            d.Main.StructCAD();
            AppForm f = d.Main.form;
            Assert.Equal(new[] { "Settings loaded successfully" }, Drawing.Dismissing(() => Click(f, "load_default_Click")));
            return f;
        }

        /// <summary>Section SEC-1 (200x200); footing FA 1500x1000x500 (or as given) with one centred stub of it.</summary>
        static void FootingWithStub(AppForm f, string length = "1500", string width = "1000")
        {
            Click(f, "add_section_button_Click");
            Click(f, "add_footing_Click");
            Drawing.Field<TextBox>(f, "footing_name_box").Text = "FA";
            Drawing.Field<TextBox>(f, "footing_length").Text = length;
            Drawing.Field<TextBox>(f, "footing_width").Text = width;
            Drawing.Field<TextBox>(f, "footing_depth").Text = "500";
            Click(f, "add_footing_stub_Click");
            Drawing.Field<DataGridView>(f, "footings_table").Rows[0].Cells[1].Value = "1:SEC-1";
            Click(f, "footings_table_CellEndEdit", new DataGridViewCellEventArgs(1, 0));
        }

        /// <summary>Reinforcement window: B1 T16 at 200, no top bars, OK.</summary>
        static void Reinforce(AppForm f)
        {
            Click(f, "footing_reinforcement_Click");
            Drawing.Field<ComboBox>(f.reinforcement, "B1").SelectedItem = "T16";
            Drawing.Field<TextBox>(f.reinforcement, "B1_spacing").Text = "200";
            Drawing.Field<CheckBox>(f.reinforcement, "no_top_bars").Checked = true;
            Click(f.reinforcement, "steel_ok_button_Click");
        }

        /// <summary>Stub i moved to the i-th "x,y" or "x,y,section" given, a copy of the first where there is none.</summary>
        static void PlaceStubs(AppForm f, params string[] at)
        {
            var grid = Drawing.Field<DataGridView>(f, "footings_table");
            for (int i = 0; i < at.Length; i++)
            {
                if (i == grid.Rows.Count) { grid.ClearSelection(); grid.Rows[0].Selected = true; Click(f, "copy_footing_stub_Click"); }
                string[] p = at[i].Split(',');
                if (p.Length > 2) { grid.Rows[i].Cells[1].Value = p[2]; }
                grid.Rows[i].Cells[2].Value = p[0];
                grid.Rows[i].Cells[3].Value = p[1];
                Click(f, "footings_table_CellEndEdit", new DataGridViewCellEventArgs(2, i));
            }
        }

        static List<string> Texts(Drawing d) => d.Of<DBText>().Select(t => t.TextString).ToList();

        static bool Near(double a, double b) => Math.Abs(a - b) < 1e-6;

        /// <summary>X centres of the 4-vertex Structure polylines (the stubs' section outlines).</summary>
        static List<double> StubCentres(Drawing d) => d.Of<Polyline>()
            .Where(p => d.LayerOf(p) == "Structure" && p.NumberOfVertices == 4)
            .Select(p => Enumerable.Range(0, 4).Average(i => p.GetPoint2dAt(i).X)).ToList();

        [Fact]
        public void FootingWithOneStubAndItsReinforcementIsDrawn()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            Reinforce(f);
            d.Answer("5000,5000");
            Click(f, "draw_footing_Click");

            // The plan outline is drawn first, about the picked centre.
            var outline = d.Of<Line>().Take(4).SelectMany(l => new[] { l.StartPoint, l.EndPoint }).ToList();
            Assert.Equal(new[] { 4250.0, 5750, 4500, 5500 }, new[] { outline.Min(p => p.X), outline.Max(p => p.X), outline.Min(p => p.Y), outline.Max(p => p.Y) });
            var texts = Texts(d);
            Assert.Contains("1500x1000x500mm  Footing FA", texts);
            // Spans less 2 x cover 50: 1400/200 = 7.0 gives 8 bars, 900/250 = 3.6 gives 5; in the
            // plan and the section each.
            Assert.Equal(2, texts.Count(t => t == "8T16-01-200 B1"));
            Assert.Equal(2, texts.Count(t => t == "5T12-02-250 B2"));
            Assert.DoesNotContain(texts, t => t.EndsWith(" T1") || t.EndsWith(" T2"));
            Assert.Equal(new[] { 5000.0 }, StubCentres(d));
            Assert.True(f.Visible);
        }

        // 1500 x 1000 with top bars: the section cuts along the length and shows T1 as dots, at
        // twice the bar size (rebar_scaling 2) and the T1 spacing, as many as the T1 label counts.
        [Fact]
        public void SectionDotsOfTheTopBarsTakeTheT1SizeAndSpacing()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            Click(f, "footing_reinforcement_Click");
            Drawing.Field<ComboBox>(f.reinforcement, "T1").SelectedItem = "T20";
            Drawing.Field<TextBox>(f.reinforcement, "T1_spacing").Text = "150";
            Click(f.reinforcement, "steel_ok_button_Click");
            d.Answer("0,0");
            Click(f, "draw_footing_Click");

            Assert.Equal(2, Texts(d).Count(t => t == "10T20-03-150 T1"));
            Assert.Equal(10, d.Of<Polyline>().Count(p => p.NumberOfVertices == 2 && d.LayerOf(p) == "Steel" && p.ConstantWidth * 2 == 40));
        }

        // No top bars. Each bottom leader is a line across the bars of its layer, searched for
        // along its own axis among the stubs: a free gap, not on a bar, a stub or off the footing.
        // The dots mark where the leaders cross the other layer's bar.
        [Theory]
        [InlineData("1500", "1000", new[] { "750,500" }, "(-375,-250) (375,250)")]
        [InlineData("1000", "1500", new[] { "500,750" }, "(-250,-375) (250,375)")]
        // P, Q overlap in x only and R, P in y only: the leaders skip those pairs.
        [InlineData("3000", "2000", new[] { "1600,1200", "1700,1800", "2500,1100" }, "(-700,-900) (1250,450)")]
        public void BottomLeadersTakeFreeGapsAlongTheirOwnAxis(string length, string width, string[] stubs, string dots)
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f, length, width);
            PlaceStubs(f, stubs);
            Reinforce(f);
            d.Answer("0,0");
            Click(f, "draw_footing_Click");

            var centres = d.Of<Polyline>().Where(p => p.NumberOfVertices == 2 && d.LayerOf(p) == "Leader")
                .Select(p => (x: (p.GetPoint2dAt(0).X + p.GetPoint2dAt(1).X) / 2, y: p.GetPoint2dAt(0).Y)).OrderBy(c => c.x);
            Assert.Equal(dots, string.Join(" ", centres.Select(c => "(" + c.x + "," + c.y + ")")));
        }

        // 3000 long. Only the section-cut stubs are drawn in the section, one of two that
        // overlap along it; the slab runs from the footing's left end to face A of the first and
        // from face B of the last to the right end, dimensioned along the section base.
        [Theory]
        // Only the last stub in x (y 300) is cut.
        [InlineData(new[] { "800,800", "2200,300" }, "-1500 400 1000 1500")]
        // SEC-1 600 x 600 at 1000 holds the 200 x 200 SEC-2 at 1100 wholly inside.
        [InlineData(new[] { "1000,500", "1100,500,2:SEC-2" }, "-1500 -800 -200 1500")]
        public void SectionSlabRunsToTheFootingEnds(string[] stubs, string ends)
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            Click(f, "add_section_button_Click");
            DataGridViewRow sec = Drawing.Field<DataGridView>(f, "sections_table").Rows[0];
            sec.Cells[4].Value = sec.Cells[5].Value = "600";
            Click(f, "sections_table_CellEndEdit", new DataGridViewCellEventArgs(4, 0));
            FootingWithStub(f, "3000");
            PlaceStubs(f, stubs);
            d.Answer("0,0");
            Click(f, "draw_footing_Click");

            Assert.Single(Texts(d), t => t.StartsWith("6R8-"));
            double baseY = d.Of<AlignedDimension>().Where(m => m.XLine1Point.X == -1500).Max(m => m.XLine1Point.Y);
            var along = d.Of<AlignedDimension>().Where(m => m.XLine1Point.Y == baseY && m.XLine2Point.Y == baseY);
            Assert.Equal(ends, string.Join(" ", along.SelectMany(m => new[] { m.XLine1Point.X, m.XLine2Point.X })));
        }

        [Fact]
        public void FootingAndStubButtonsEditTheTables()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            var list = Drawing.Field<ComboBox>(f, "FootingList");
            var grid = Drawing.Field<DataGridView>(f, "footings_table");
            Drawing.Field<TextBox>(f, "footing_min_depth").Text = "1000";
            Click(f, "copy_footing_Click");
            Assert.Equal(new[] { "1:FA", "2:FA" }, list.Items.Cast<string>());
            Assert.Equal(new[] { 1500.0, 1000 }, new[] { f.functions.footingTable[1].length, f.functions.footingTable[1].min_depth });
            Click(f, "delete_footing_Click");
            Assert.Equal(new[] { "1:FA" }, list.Items.Cast<string>());

            var stubs = f.functions.footingTable[0].stubs;
            grid.Rows[0].Selected = true;
            Click(f, "copy_footing_stub_Click");
            grid.Rows[1].Cells[2].Value = "300";
            grid.Rows[1].Cells[3].Value = "200";
            Click(f, "footings_table_CellEndEdit", new DataGridViewCellEventArgs(2, 1));
            Assert.Equal(new[] { 750.0, 300 }, stubs.Select(s => s.x));
            Assert.Same(stubs[0].Section, stubs[1].Section);
            grid.Rows[1].Selected = true;
            Click(f, "footing_center_stub_Click");
            Assert.Equal(new[] { 750.0, 500 }, new[] { stubs[1].x, stubs[1].y });
            grid.Rows[0].Selected = true;
            Click(f, "delete_footing_stub_Click");
            Assert.Single(stubs);
            Assert.Equal(1, grid.Rows.Count);
        }

        [Fact]
        public void DrawAllStepsByTheLastFootingsSpacing()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            Click(f, "copy_footing_Click");
            d.Answer("0,0");
            Click(f, "drawall_footing_Click");

            // The right section mark ends 150 + 1500 + 200 - 750 = 1100 from the centre, so
            // footing_spacing = max(1100 + 1500 - 750, 1500) x 2 = 3700; step 3700 + 750 + 750.
            Assert.Equal(new[] { 0.0, 5200 }, StubCentres(d));
        }

        [Fact]
        public void SavedFootingsLoadBackWhenTheWindowOpensAgain()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            Reinforce(f);
            Click(f, "save_sections_Click");
            Click(f, "footing_save_button_Click");
            Assert.NotNull(f.library.getRecord("FOOTINGS"));
            f.Close();

            d.Main.StructCAD();
            AppForm g = d.Main.form;
            Assert.Equal(new[] { "1:FA" }, Drawing.Field<ComboBox>(g, "FootingList").Items.Cast<string>());
            Assert.Equal("1500", Drawing.Field<TextBox>(g, "footing_length").Text);
            Assert.Equal("1:SEC-1", Drawing.Field<DataGridView>(g, "footings_table").Rows[0].Cells[1].Value);
            // B1_str is not saved; the window must show the saved size.
            Click(g, "footing_reinforcement_Click");
            Assert.Equal("T16", Drawing.Field<ComboBox>(g.reinforcement, "B1").SelectedItem);
            Assert.Equal("200", Drawing.Field<TextBox>(g.reinforcement, "B1_spacing").Text);
            Assert.True(Drawing.Field<CheckBox>(g.reinforcement, "no_top_bars").Checked);
            g.reinforcement.Close();
        }

        // A typed bar size is kept, also when the window opens again; a bad spacing writes nothing.
        [Fact]
        public void ReinforcementKeepsATypedBarSizeAndABadSpacingWritesNothing()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            Details.footing ftg = f.functions.footingTable[0];
            Click(f, "footing_reinforcement_Click");
            Drawing.Field<ComboBox>(f.reinforcement, "B1").Text = "T40";
            Drawing.Field<TextBox>(f.reinforcement, "T1_spacing").Text = "";
            Assert.Throws<TargetInvocationException>(() => Click(f.reinforcement, "steel_ok_button_Click"));
            Assert.Equal("T12", ftg.B1_str);
            Drawing.Field<TextBox>(f.reinforcement, "T1_spacing").Text = "250";
            Click(f.reinforcement, "steel_ok_button_Click");
            Click(f, "footing_reinforcement_Click");
            Click(f.reinforcement, "steel_ok_button_Click");
            Assert.Equal(("T40", 40.0), (ftg.B1_str, ftg.B1));
        }

        [Fact]
        public void FootingTextsTakeTheTextStyleSetting()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            f.library.Footing_Settings.text_style = "Text-50";
            FootingWithStub(f);
            d.Answer("0,0");
            Click(f, "draw_footing_Click");

            // Plan (footing.cs), stub (Details.FootingRebarAndStub.cs) and its section (section.cs) texts.
            var onTextLayer = d.Of<DBText>().Where(t => d.LayerOf(t) == "Text-25").ToList();
            Assert.Contains(onTextLayer, t => t.TextString == "SECTION 02 - 02");
            Assert.Contains(onTextLayer, t => t.TextString == "R8-150");
            using (Transaction tr = d.Document.Database.TransactionManager.StartTransaction())
            {
                Assert.All(onTextLayer, t => Assert.Equal("Text-50", ((TextStyleTableRecord)tr.GetObject(t.TextStyleId, OpenMode.ForRead)).Name));
            }
        }

        [Fact]
        public void FootingSectionLabelsTheHardcoreWithItsOwnDescription()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            d.Answer("0,0");
            Click(f, "draw_footing_Click");

            Assert.Single(Texts(d), t => t == "150 mm Thick RC Slab");
            Assert.Single(Texts(d), t => t == "150 mm Thick Hardcore Layer");
        }

        // Two stubs drawn, swapped in x and drawn again: the redraw matches the first draw.
        [Fact]
        public void ARedrawAfterMovingTheStubsDrawsAsTheFirstDraw()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            var grid = Drawing.Field<DataGridView>(f, "footings_table");
            grid.Rows[0].Selected = true;
            Click(f, "copy_footing_stub_Click");
            void Move(int row, string x)
            {
                grid.Rows[row].Cells[2].Value = x;
                Click(f, "footings_table_CellEndEdit", new DataGridViewCellEventArgs(2, row));
            }
            Move(0, "400");
            Move(1, "1100");
            d.Answer("0,0");
            Click(f, "draw_footing_Click");
            List<string> first = Texts(d);
            Move(0, "1100");
            Move(1, "400");
            d.Answer("0,-10000");
            Click(f, "draw_footing_Click");

            Assert.Equal(first.Concat(first), Texts(d));
        }

        // Of two overlapping stubs the section draws one; moved apart, both are drawn again.
        [Fact]
        public void AStubMovedClearOfAnOverlapIsDrawnAgain()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            PlaceStubs(f, "700,500", "800,500");
            d.Answer("0,0");
            Click(f, "draw_footing_Click");
            Assert.Single(Texts(d), t => t.StartsWith("6R8-"));
            PlaceStubs(f, "400,500", "1100,500");
            d.Answer("0,-10000");
            Click(f, "draw_footing_Click");

            Assert.Equal(3, Texts(d).Count(t => t.StartsWith("6R8-")));
        }

        [Fact]
        public void StubSingleLinksLabelCarriesTheLinkCount()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            FootingWithStub(f);
            Details.stub_column stub = f.functions.footingTable[0].stubs[0];
            // t_data: 2 internal links, no middle or side ones, has_other. 1000/150 gives 6 + 1
            // links; mark = bar_mark 1, label mark 2.
            string label = (string)stub.GetType().GetMethod("get_secondary_links", Any)
                .Invoke(stub, new object[] { 1000.0, new[] { 2, 0, 0, 1 } });
            Assert.Equal("2x7R8-02-150", label);
        }

        [Fact]
        public void SolidSlabWithTheLeftEdgeDiscontinuous()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            Drawing.Field<TextBox>(f, "slab_bar_mark").Text = "5";
            Assert.Contains("\"steel_num\":5,", f.library.getRecord("SLAB_SETTINGS"));
            d.Answer("0,5000", "4000,0");
            Click(f, "Button10_Click");

            // x (4000) is short: B2, 17 bars; y (5000): B1, 21. Marks from 05: B2, T2, B1, T2,
            // then T1 over x by the height (09 not drawn at the discontinuous left edge, 10) and
            // over y by the width (11, 12).
            var texts = Texts(d);
            Assert.Contains("17T12-05-250 B2", texts);
            Assert.Contains("21T12-07-250 B1", texts);
            Assert.DoesNotContain(texts, t => t.Contains("-09-"));
            Assert.Contains("21T12-10-250 T1", texts);
            Assert.Contains("17T12-11-250 T1", texts);
            Assert.Contains("17T12-12-250 T1", texts);
            Assert.Contains("200 mm Thick RC Solid Slab", texts);
            // Main bars through the mid-points of the left and top edges.
            var steel = d.Of<Line>().Where(l => d.LayerOf(l) == "Steel").ToList();
            Assert.Contains(steel, l => l.StartPoint.Y == 2500 && l.EndPoint.Y == 2500 && l.StartPoint.DistanceTo(l.EndPoint) > 4000);
            Assert.Contains(steel, l => l.StartPoint.X == 2000 && l.EndPoint.X == 2000 && l.StartPoint.DistanceTo(l.EndPoint) > 5000);
            // The window is back; its Bar Mark box holds the next mark, saved.
            Assert.True(f.Visible);
            Assert.Equal("13", Drawing.Field<TextBox>(f, "slab_bar_mark").Text);
            Assert.Contains("\"steel_num\":13,", f.library.getRecord("SLAB_SETTINGS"));
        }

        // Left edge continuous, right discontinuous, no T1 layer: the bar across x keeps its hook
        // at the right edge, up and back along the top.
        [Fact]
        public void SlabWithoutTheT1LayerKeepsTheMainBarsHook()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            f.library.Slab_Settings.has_T1 = false;
            d.Answer("0,5000", "4000,0");
            Click(f, "Button8_Click");

            var steel = d.Of<Line>().Where(l => d.LayerOf(l) == "Steel").ToList();
            Assert.Contains(steel, l => l.StartPoint.X == 4175 && l.EndPoint.X == 4175 && l.EndPoint.Y > l.StartPoint.Y);
            Assert.Contains(steel, l => l.StartPoint.Y == 2650 && l.EndPoint.Y == 2650 && l.EndPoint.X < l.StartPoint.X);
        }

        [Fact]
        public void SecondarySolidSlabHasNoTopHoggingBars()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            Drawing.Field<CheckBox>(f, "slab_secondary_check").Checked = true;
            d.Answer("0,5000", "4000,0");
            Click(f, "Button2_Click");

            Assert.Contains("21T12-03-250 B1", Texts(d));
            Assert.DoesNotContain(Texts(d), t => t.EndsWith(" T1"));
            Assert.Equal(5, f.library.Slab_Settings.steel_num);
        }

        [Fact]
        public void RibbedSlabThroughButton3()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            Drawing.Field<CheckBox>(f, "slab_solid_check").Checked = false;
            d.Answer("0,5000", "4000,0");
            Click(f, "Button3_Click");

            // Ribs across the short side: (5000 - 2 x 150) / (125 + 300) gives 11 pans, each with
            // a 300 edge on the line x = 150; bottom bars 2 per rib x (11 + 1).
            Assert.Equal(11, d.Of<Line>().Count(l => d.LayerOf(l) == "Ribbed"
                && Near(l.StartPoint.X, 150) && Near(l.EndPoint.X, 150) && Near(l.StartPoint.DistanceTo(l.EndPoint), 300)));
            Assert.Contains("24T12-01-2 Per Rib/Bot", Texts(d));
        }

        [Fact]
        public void RibbedModeLeavesOnlyButton3Enabled()
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            var buttons = Enumerable.Range(2, 16).Select(i => Drawing.Field<Button>(f, "Button" + i)).ToList();
            Drawing.Field<CheckBox>(f, "slab_solid_check").Checked = false;
            Assert.Equal(new[] { "Button3" }, buttons.Where(b => b.Enabled).Select(b => b.Name));
            Drawing.Field<CheckBox>(f, "slab_solid_check").Checked = true;
            Assert.All(buttons, b => Assert.True(b.Enabled));
        }

        [Theory]
        [InlineData("4000,6000")]
        [InlineData("4000,5000")]
        [InlineData("-100,0")]
        public void SlabRefusesASecondCornerNotRightOfAndBelowTheFirst(string second)
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            d.Answer("0,5000", second);
            Assert.Equal(new[] { "Wrong point selection!" }, Drawing.Dismissing(() => Click(f, "Button2_Click")));
            Assert.Empty(d.Entities());
            Assert.True(f.Visible);
        }

        [Theory]
        [InlineData(true, "*Cancel*")]
        [InlineData(true, "0,5000", "*Cancel*")]
        [InlineData(false, "*Cancel*")]
        public void ACancelledSlabPickDrawsNothing(bool solid, params string[] answers)
        {
            using var d = new Drawing();
            AppForm f = Prepared(d);
            Drawing.Field<CheckBox>(f, "slab_solid_check").Checked = solid;
            d.Answer(answers);
            Assert.Empty(Drawing.Dismissing(() => Click(f, "Button3_Click")));
            Assert.Empty(d.Entities());
        }

        [Theory]
        [InlineData(250, 4000, 17)]  // 16.0: + 1
        [InlineData(250, 900, 5)]    // 3.6: leftover over 0.4 of a spacing, + 2
        [InlineData(300, 1000, 4)]   // 3.33: + 1
        public void BarCountForASpanAndSpacing(double spacing, double span, int bars)
        {
            Assert.Equal(bars, Details.get_slab_rebar_count(spacing, span)[0]);
            Assert.Equal(bars, new Details.footing(null, "F").get_rebar_count(spacing, span)[0]);
        }
    }
}
