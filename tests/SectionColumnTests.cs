using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;
using Xunit;

namespace StructCAD.Tests
{
    // The main window's Sections and Columns tabs, driven through the handlers their buttons call.
    public class SectionColumnTests
    {
        // STRUCTCAD behind the licence check, then Reset/Load Default Settings, as a user starts.
        static AppForm Open(Drawing d)
        {
            d.Licensed();
            d.Main.StructCAD();
            Drawing.Dismissing(() => Click(d.Main.form, "load_default_Click"));
            return d.Main.form;
        }

        static void Click(AppForm f, string handler, EventArgs e = null)
        {
            typeof(AppForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, e ?? EventArgs.Empty });
        }

        // Types cells 1.. of a sections row (name, member, shape, dim1, dim2, main, side, middle,
        // links, link type; null keeps a cell) and ends the edit.
        static void EditSection(AppForm f, int row, params string[] cells)
        {
            DataGridViewRow r = Drawing.Field<DataGridView>(f, "sections_table").Rows[row];
            for (int i = 0; i < cells.Length; i++)
            {
                if (cells[i] != null) { r.Cells[i + 1].Value = cells[i]; }
            }
            Click(f, "sections_table_CellEndEdit", new DataGridViewCellEventArgs(1, row));
        }

        static void EditStorey(AppForm f, int row, params (int cell, object value)[] cells)
        {
            DataGridViewRow r = Drawing.Field<DataGridView>(f, "columns_table").Rows[row];
            foreach (var c in cells) { r.Cells[c.cell].Value = c.value; }
            Click(f, "columns_table_CellEndEdit", new DataGridViewCellEventArgs(1, row));
        }

        static void Select(DataGridView t, int row)
        {
            t.ClearSelection();
            t.Rows[row].Selected = true;
        }

        static List<string> Texts(Drawing d) => d.Of<DBText>().ConvertAll(t => t.TextString);

        static DBText Text(Drawing d, string s) => d.Of<DBText>().Single(t => t.TextString == s);

        static bool HasLine(Drawing d, string layer, double x1, double y1, double x2, double y2)
        {
            return d.Of<Line>().Any(l => d.LayerOf(l) == layer && l.StartPoint.X == x1 && l.StartPoint.Y == y1 && l.EndPoint.X == x2 && l.EndPoint.Y == y2);
        }

        // Donuts (two-vertex polylines) on the steel layer, by outer diameter.
        static List<double> Bars(Drawing d)
        {
            return d.Of<Polyline>().Where(p => p.NumberOfVertices == 2 && d.LayerOf(p) == "Steel").Select(p => p.ConstantWidth * 2).ToList();
        }

        static List<string> Rows(AppForm f)
        {
            return Drawing.Field<DataGridView>(f, "sections_table").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
        }

        static List<string> Columns(AppForm f) => Drawing.Field<ComboBox>(f, "ColumnList").Items.Cast<object>().Select(o => o.ToString()).ToList();

        [Fact]
        public void SectionsAddCopyAndDeleteKeepTheTable()
        {
            using var d = new Drawing();
            AppForm f = Open(d);
            var t = Drawing.Field<DataGridView>(f, "sections_table");
            Click(f, "add_section_button_Click");
            Click(f, "copy_section_Click");
            Click(f, "add_section_button_Click");
            Select(t, 1);
            Click(f, "delete_section_button_Click");
            Assert.Equal(new[] { "1 SEC-1 Column Rectangular 200 200 4T16 0T16 0T16 R8-150 Double", "3 SEC-3 Column Rectangular 200 200 4T16 0T16 0T16 R8-150 Double" }, Rows(f));
            Click(f, "copy_section_Click");
            Assert.Equal("4 SEC-3", f.functions.sectionTable[2].id + " " + f.functions.sectionTable[2].name);
        }

        [Fact]
        public void DrawSectionPutsOutlineBarsLinksAndLabelsAtThePickedPoint()
        {
            using var d = new Drawing();
            AppForm f = Open(d);
            Click(f, "add_section_button_Click");
            EditSection(f, 0, null, "Column", "Rectangular", "400", "600", "4T20", "1T16", "2T16", "R10-200", "Double");
            d.Answer("1000,2000");
            Click(f, "draw_section_Click");

            Polyline outline = d.Of<Polyline>().Single(p => d.LayerOf(p) == "Structure");
            Assert.Equal("(800,2300) (1200,2300) (1200,1700) (800,1700)", string.Join(" ", Enumerable.Range(0, 4).Select(i => outline.GetPoint2dAt(i))));
            // 4 corner T20s; 2 middle bars top and bottom and 1 side bar each side, all T16.
            Assert.Equal(new[] { 16.0, 16, 16, 16, 16, 16, 20, 20, 20, 20 }, Bars(d).OrderBy(x => x));
            // The perimeter link and one inner link round the middle pair: 4 legs, 2 hooks and 4
            // bends each.
            Assert.Equal(12, d.Of<Line>().Count(l => d.LayerOf(l) == "Steel"));
            Assert.Equal(8, d.Of<Arc>().Count);
            Assert.Equal(new[] { "4T20+4T16+2T16", "R10-200", "R10-200", "SECTION 01 - 01" }, Texts(d).OrderBy(s => s));
            Assert.Equal(2000, Text(d, "4T20+4T16+2T16").Position.Y);
            Assert.Equal("Text-50", d.LayerOf(Text(d, "SECTION 01 - 01")));
        }

        // Corner and side labels carry the letter typed for their bars, as the others do.
        [Fact]
        public void BeamLabelsCarryTheTypedBarLetters()
        {
            using var d = new Drawing();
            AppForm f = Open(d);
            Click(f, "add_section_button_Click");
            EditSection(f, 0, null, "Beam", "Rectangular", "250", "600", "4Y20", "1Y12", "0Y16", "R10-200", "Double");
            d.Answer("0,0");
            Click(f, "draw_section_Click");

            Assert.Equal(new[] { "1Y12", "1Y12", "2Y20", "2Y20" }, Texts(d).Where(s => s.Contains("Y")).OrderBy(s => s));
        }

        [Fact]
        public void CircularSectionTitleIsPlacedByItsDiameter()
        {
            using var d = new Drawing();
            AppForm f = Open(d);
            Click(f, "add_section_button_Click");
            // dim2 stays 200, which a circular section does not use.
            EditSection(f, 0, null, "Column", "Circular", "500", null, "6T20");
            d.Answer("0,0");
            Click(f, "draw_section_Click");

            Assert.Equal(new[] { 225.0, 250 }, d.Of<Circle>().Select(c => c.Radius).OrderBy(r => r));
            Assert.Equal(6, Bars(d).Count);
            Assert.Contains("6T20", Texts(d));
            DBText title = Text(d, "SECTION 01 - 01");
            // Its top 100 below the circle (section.cs: -dim1 / 2 - 100, then center+bottom).
            Assert.Equal(-350, title.Position.Y + title.Height, 6);
        }

        [Fact]
        public void DrawAllSectionsStepsByHalfThePreviousBounds()
        {
            using var d = new Drawing();
            AppForm f = Open(d);
            Click(f, "add_section_button_Click");
            Click(f, "add_section_button_Click");
            EditSection(f, 1, null, null, null, "300", "500");
            d.Answer("0,0");
            Click(f, "drawall_sections_Click");

            // get_bounds of a 200 x 200 section is 3200 wide, so the next one is centred at 1600.
            var outlines = d.Of<Polyline>().Where(p => d.LayerOf(p) == "Structure").Select(p => p.GetPoint2dAt(0).ToString());
            Assert.Equal(new[] { "(-100,100)", "(1450,250)" }, outlines);
            Assert.Equal(new[] { "SECTION 01 - 01", "SECTION 02 - 02" }, Texts(d).Where(s => s.StartsWith("SECTION")));
        }

        [Fact]
        public void SavedSectionsLoadBackWhenTheWindowOpensAgain()
        {
            using var d = new Drawing();
            AppForm f = Open(d);
            Click(f, "add_section_button_Click");
            Click(f, "add_section_button_Click");
            EditSection(f, 1, "B1", "Beam", "Rectangular", "300", "600", "3T20", "1T12", "1T16", "R8-200", "Single");
            List<string> rows = Rows(f);
            Click(f, "save_sections_Click");
            Assert.Equal(2, JsonConvert.DeserializeObject<List<string>>(f.library.getRecord("SECTIONS")).Count);

            f.Close();
            d.Main.StructCAD();
            Assert.Equal(rows, Rows(d.Main.form));
        }

        [Fact]
        public void ColumnsAndStoreysAreAddedCopiedRenamedAndDeleted()
        {
            using var d = new Drawing();
            AppForm f = Open(d);
            var t = Drawing.Field<DataGridView>(f, "columns_table");
            Click(f, "add_column_Click_1");
            Drawing.Field<TextBox>(f, "column_name_box").Text = "CA";
            Assert.Equal(new[] { "1:CA" }, Columns(f));

            Click(f, "add_storey_Click");
            Click(f, "add_storey_Click");
            EditStorey(f, 0, (1, "GF"));
            Select(t, 0);
            Click(f, "copy_storey_Click");
            Assert.Equal(new[] { "0 GF", "1 Level", "2 GF" }, t.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
            Select(t, 1);
            Click(f, "delete_storey_Click");
            Assert.Equal(new[] { "0 GF", "1 GF" }, t.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));

            Click(f, "copy_column_Click_1");
            Assert.Equal(new[] { "1:CA", "2:CA" }, Columns(f));
            Assert.Equal(2, f.functions.GetColumn(2).storeys.Count);
            Click(f, "delete_column_Click_1");
            Click(f, "add_column_Click_1");
            Assert.Equal(new[] { "1:CA", "2:C2" }, Columns(f));
            Assert.Empty(t.Rows);
        }

        [Fact]
        public void DrawColumnRefusesWithoutStoreysOrSections()
        {
            using var d = new Drawing();
            AppForm f = Open(d);
            Click(f, "add_section_button_Click");
            Click(f, "add_column_Click_1");
            Assert.Equal("Column missing storey data! Please add storey.", Drawing.Dismissing(() => Click(f, "draw_column_Click")).Single());
            Click(f, "add_storey_Click");
            Assert.Equal("Section data missing! Please  assign section.", Drawing.Dismissing(() => Click(f, "draw_column_Click")).Single());
            Assert.Empty(d.Entities());
        }

        // Column C1 of two 3000 storeys of section 1: 300 x 400, 12T16 all round, double R8-150 links.
        static AppForm ColumnOfTwoStoreys(Drawing d)
        {
            AppForm f = Open(d);
            Click(f, "add_section_button_Click");
            EditSection(f, 0, null, null, null, "300", "400", "4T16", "2T16", "2T16");
            Click(f, "add_column_Click_1");
            Click(f, "add_storey_Click");
            Click(f, "add_storey_Click");
            EditStorey(f, 0, (3, "1:SEC-1"));
            EditStorey(f, 1, (3, "1:SEC-1"));
            return f;
        }

        [Fact]
        public void DrawColumnDrawsTheElevationOfTwoStoreysWithTheirSections()
        {
            using var d = new Drawing();
            AppForm f = ColumnOfTwoStoreys(d);
            d.Answer("0,0");
            Click(f, "draw_column_Click");

            // The lower storey stops under the upper slab (3000 - 150); the top one runs full height.
            Assert.True(HasLine(d, "Structure", -150, 0, -150, 2850) && HasLine(d, "Structure", 150, 0, 150, 2850));
            Assert.True(HasLine(d, "Structure", -150, 3000, -150, 6000) && HasLine(d, "Structure", 150, 3000, 150, 6000));
            Assert.True(HasLine(d, "Kicker", -150, 75, 150, 75) && HasLine(d, "Kicker", -150, 3075, 150, 3075));
            List<string> texts = Texts(d);
            foreach (string s in new[] { "Level 1", "Level 2", "12T16-01", "12T16-02", "300x400mm Column C1" })
            {
                Assert.Single(texts, s);
            }
            // (3000 - 400 - 25) - (75 + 25) = 2475 of link zone at 150 gives 17 links a set; the
            // inner middle and side links take the two marks after the perimeter link's.
            Assert.Equal(2, texts.Count(s => s == "17R8-03-150"));
            Assert.Equal(2, texts.Count(s => s == "17R8-04-150+17R8-05-150"));
            Assert.Equal(2, texts.Count(s => s == "SECTION 01 - 01"));
        }

        [Fact]
        public void DrawAllColumnsStepsByTheColumnSpacing()
        {
            using var d = new Drawing();
            AppForm f = ColumnOfTwoStoreys(d);
            Click(f, "copy_column_Click_1");
            d.Answer("0,0");
            Click(f, "drawall_column_Click");

            // 350 + 1000 + 300 + 3200 / 2 + 500 = 3750 (Details.ColumnAndStorey.cs column.draw).
            Assert.True(HasLine(d, "Structure", -150, 0, -150, 2850) && HasLine(d, "Structure", 3600, 0, 3600, 2850));
            Assert.Equal(2, Texts(d).Count(s => s == "300x400mm Column C1"));
        }

        [Fact]
        public void ColumnTextStyleSettingIsUsedNotTheTextLayer()
        {
            using var d = new Drawing();
            AppForm f = ColumnOfTwoStoreys(d);
            f.library.Column_Settings.text_style = "Text-50";
            d.Answer("0,0");
            Click(f, "draw_column_Click");

            DBText label = Text(d, "Level 1");
            using (Transaction tr = d.Document.Database.TransactionManager.StartTransaction())
            {
                Assert.Equal("Text-50", ((TextStyleTableRecord)tr.GetObject(label.TextStyleId, OpenMode.ForRead)).Name);
            }
            Assert.Equal("Text-25", d.LayerOf(label));
        }

        [Fact]
        public void EditedStoreyRowWithItsOffsetIsSavedAndLoadsBack()
        {
            using var d = new Drawing();
            AppForm f = ColumnOfTwoStoreys(d);
            EditStorey(f, 1, (1, "Roof"), (2, "2800"), (4, "100"), (14, "300"));
            Click(f, "save_sections_Click");
            Click(f, "save_columns_Click");

            var column = JsonConvert.DeserializeObject<settings.column_data>(JsonConvert.DeserializeObject<List<string>>(f.library.getRecord("COLUMNS"))[0]);
            var top = JsonConvert.DeserializeObject<settings.storey_data>(column.storeys[1]);
            Assert.Equal(("C1", "Roof", "1", 2800.0, 100.0, 300.0), (column.name, top.name, top.section_id, top.height, top.kicker, top.storey_offset));

            f.Close();
            d.Main.StructCAD();
            DataGridViewRow row = Drawing.Field<DataGridView>(d.Main.form, "columns_table").Rows[1];
            Assert.Equal("Roof 2800 1:SEC-1 100 300", string.Join(" ", new[] { 1, 2, 3, 4, 14 }.Select(i => row.Cells[i].Value)));
        }

        [Theory]
        [InlineData("Rectangular", "4T16", "1T16", "2T16", "10T16")]
        [InlineData("Rectangular", "4T20", "1T16", "2T20", "8T20+2T16")]
        [InlineData("Rectangular", "4T20", "1T12", "2T16", "4T20+4T16+2T12")]
        [InlineData("Rectangular", "4T20", "0T16", "0T16", "4T20")]
        [InlineData("Circular", "6T20", "0T16", "0T16", "6T20")]
        [InlineData("Circular", "0Y25", "0T16", "0T16", "4Y25")]
        public void BarStringsGiveTheMainBarLabel(string shape, string main, string side, string middle, string label)
        {
            var s = new Details.section(null, "S", "Column", shape, 400, 400, main, side, middle, "R10-200");
            Assert.Equal(label, s.get_main_label());
            Assert.Equal("R10-07-200", s.get_link_str(7));
        }

        [Theory]
        [InlineData("6T16", "9T16", 2, 3)]
        [InlineData("4T16", "7T16", 2, 2)]
        [InlineData("5T16", "11T16", 2, 0)]
        [InlineData("1T16", "0T16", 0, 0)]
        public void InnerLinkCountsFollowTheBarCounts(string middle, string side, int middle_links, int side_links)
        {
            var s = new Details.section(null, "S", "Column", "Rectangular", 400, 400, "4T16", side, middle);
            Assert.Equal((middle_links, side_links), (s.get_middle_links(), s.get_side_links()));
        }
    }
}
