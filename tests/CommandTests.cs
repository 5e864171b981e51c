/*
 * Each test makes a fresh Drawing, runs one command with its prompt answers in order, and reads
 * back the entities by type, with their layers and texts. Points are compared as rounded strings
 * from P, and segment lists read as "x,y x,y" pairs joined by "; ". A keyword answer such as
 * Label, Width or Spacing goes just ahead of the value it sets, and an empty answer or
 * Editor.CancelToken ends or cancels a prompt. The last tests cover a cancel at the first prompt
 * and the refusal without a licence.
 */
using System;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using Xunit;

namespace StructCAD.Tests
{
    /// <summary>
    /// The typed drawing commands, run as the host runs them, with the layers and styles that
    /// load_defaults writes. Expected values are worked out from jigLibrary and DrawingLibrary.
    /// </summary>
    public class CommandTests
    {
        /// <summary>
        /// Commands refuse without a licence, so drawing tests license first. They then write the
        /// default layers and styles that the expected layer names come from.
        /// </summary>
        private static DrawingLibrary Ready(Drawing d)
        {
            DrawingLibrary lib = d.Licensed();
            lib.load_defaults(null);
            return lib;
        }

        private static string P(Point3d p) => P(p.X, p.Y);

        /// <summary>
        /// Rounding to three places hides floating-point noise. Adding 0.0 turns a rounded -0 into
        /// 0, so no "-0" appears. The invariant culture keeps the decimal point from clashing with
        /// the comma between X and Y.
        /// </summary>
        private static string P(double x, double y) =>
            string.Format(CultureInfo.InvariantCulture, "{0},{1}", Math.Round(x, 3) + 0.0, Math.Round(y, 3) + 0.0);

        private static string Seg(Line l) => P(l.StartPoint) + " " + P(l.EndPoint);

        private static string Segs(Drawing d) => string.Join("; ", d.Of<Line>().Select(Seg));

        private static string Texts(Drawing d) => string.Join(" ", d.Of<DBText>().Select(t => t.TextString));

        /// <summary>
        /// The settings as saved in the drawing's FOOTING_SETTINGS record, read back from JSON, as
        /// against the copy the library holds in memory.
        /// </summary>
        private static settings.footing_settings StoredFooting(DrawingLibrary lib) =>
            JsonConvert.DeserializeObject<settings.footing_settings>(lib.getRecord("FOOTING_SETTINGS"));

        [Fact]
        public void GridLineDrawsTheLineWithABubbleAndLabelAtEachEnd()
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STGRIDLINE", "0,0", "0,5000");

            // Each bubble is centred its radius past the line's end, so the end lies on the
            // circle: 0 - 350 = -350 below and 5000 + 350 = 5350 above.
            Assert.Equal("0,0 0,5000", Segs(d));
            Assert.Equal(new[] { "0,-350", "0,5350" }, d.Of<Circle>().Select(c => P(c.Center)));
            Assert.All(d.Of<Circle>(), c => Assert.Equal(350, c.Radius));
            Assert.Equal("A A", Texts(d));
            Assert.Equal("GridLine", d.LayerOf(d.Of<Line>()[0]));
            Assert.Equal("Text-25", d.LayerOf(d.Of<DBText>()[0]));
        }

        // MultipleGrids: each pick places a grid parallel to the previous one, the label advancing.
        [Theory]
        [InlineData("1", "1 1 2 2 3 3")]
        [InlineData("Y", "Y Y Z Z A1 A1")]
        [InlineData("b", "b b c c d d")]
        [InlineData("Z9", "Z9 Z9 A10 A10 B10 B10")]
        [InlineData("A-1", "A-1 A-1 A-1 A-1 A-1 A-1")]
        public void GridLabelsStepFromGridToGrid(string first, string labels)
        {
            using var d = new Drawing();
            Ready(d);
            // Answers in order: the first point, the Label keyword and the first label, the
            // MultipleGrids keyword, the second point, then picks at X 3000 and 6000. Each pick
            // gives a parallel grid there, and the empty answer ends the picking.
            d.Run("STGRIDLINE", "0,0", "Label", first, "MultipleGrids", "0,5000", "3000,2500", "6000,2500", "");

            Assert.Equal("0,0 0,5000; 3000,0 3000,5000; 6000,0 6000,5000", Segs(d));
            // Digits count up. Letters step and roll from Z back to A, with the number after them
            // going up (Z9 to A10, Y to Z to A1). Lower case stays lower, and a label like A-1 is
            // repeated unchanged.
            Assert.Equal(labels, Texts(d));
        }

        // Each typed spacing places the next grid that far on, the same spacing again included.
        [Fact]
        public void TypedGridSpacingsPlaceEachGridThatFarOn()
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STGRIDLINE", "0,0", "MultipleGrids", "0,5000", "3000,2500", "Distance", "2000", "2000", "");

            // The pick puts the second grid at 3000, and each of the two typed 2000s adds 2000
            // more, giving 5000 and 7000.
            Assert.Equal("0,0 0,5000; 3000,0 3000,5000; 5000,0 5000,5000; 7000,0 7000,5000", Segs(d));
        }

        [Fact]
        public void BeamLineDrawsTwoEdgesAWidthApartPastEachEnd()
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STBEAMLINE", "0,0", "Width", "300", "1000,0");

            // The edges lie half the 300 width either side of the axis, at Y 150 and -150. They
            // run 100 past both ends, from -100 to 1100.
            Assert.Equal("-100,150 1100,150; -100,-150 1100,-150", Segs(d));
            Assert.All(d.Of<Line>(), l => Assert.Equal("Structure", d.LayerOf(l)));
        }

        [Fact]
        public void RebarSectionsDrawDotsOfTheDiameterAlongTheLine()
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STREBAR_SECTIONS", "0,0", "Diameter", "20", "600,0");

            // 600 / 300 is a whole 2: dots at 0, 300 and the end; each a closed two-arc polyline
            // of width 10 with its vertices 5 either side of the centre.
            var dots = d.Of<Polyline>();
            Assert.Equal(new[] { "5,0 -5,0", "305,0 295,0", "605,0 595,0" },
                dots.Select(p => P(p.GetPoint2dAt(0).X, p.GetPoint2dAt(0).Y) + " " + P(p.GetPoint2dAt(1).X, p.GetPoint2dAt(1).Y)));
            // The polyline's radius of 5 plus half its width, 5, gives an outer radius of 10: a
            // filled dot of the diameter 20.
            Assert.All(dots, p => Assert.Equal(10, p.ConstantWidth));
            Assert.All(dots, p => Assert.Equal("Steel", d.LayerOf(p)));
        }

        // Dots go every spacing from the start and one at the end; a leftover of 0.2 spacing or more
        // adds one midway into the last gap when that gap is at least 1.2 spacings.
        [Theory]
        [InlineData(1000, 300, "0 300 600 800 1000")]
        [InlineData(900, 300, "0 300 600 900")]
        [InlineData(610, 150, "0 150 300 450 610")]
        [InlineData(200, 300, "0 200")]
        public void RebarSectionDotsFollowTheSpacing(int length, int spacing, string xs)
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STREBAR_SECTIONS", "0,0", "Spacing", spacing.ToString(), length + ",0");

            // Half the sum of a dot's two vertices is its centre. For 1000 at 300, dots go at 0,
            // 300, 600 and the end 1000. The last gap of 400 is 1.33 spacings and the leftover 100
            // is 0.33 of one, so another dot goes at 800. For 610 at 150, the leftover 10 is under
            // 0.2 spacing, so none is added.
            Assert.Equal(xs, string.Join(" ", d.Of<Polyline>().Select(p => (p.GetPoint2dAt(0).X + p.GetPoint2dAt(1).X) / 2)));
        }

        [Theory]
        [InlineData(new[] { "400,-300" }, "0,0 400,0; 400,0 400,-300; 400,-300 0,-300; 0,-300 0,0")]
        [InlineData(new[] { "SetSize", "500", "250" }, "0,0 500,0; 500,0 500,250; 500,250 0,250; 0,250 0,0")]
        public void HatchDrawsARectangleWithASolidHatchBehindIt(string[] answers, string edges)
        {
            using var d = new Drawing();
            Ready(d);
            // The first corner 0,0 goes ahead of each case's answers. These are either the
            // opposite corner, or SetSize with a width of 500 and a height of 250 from that
            // corner.
            d.Run("STHATCH", new[] { "0,0" }.Concat(answers).ToArray());

            Assert.Equal(edges, Segs(d));
            Assert.All(d.Of<Line>(), l => Assert.Equal("Structure", d.LayerOf(l)));
            Hatch hatch = Assert.Single(d.Of<Hatch>());
            Assert.Equal("SOLID", hatch.PatternName);
            Assert.Equal("Hatch", d.LayerOf(hatch));
        }

        [Fact]
        public void TextIsPlacedAndTurnedToThePickedDirection()
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("StText", "GRID A-B", "100,200", "100,300");

            DBText text = Assert.Single(d.Of<DBText>());
            Assert.Equal("GRID A-B", text.TextString);
            Assert.Equal("100,200", P(text.Position));
            // The picked direction runs straight up from (100,200) to (100,300), an angle of π/2,
            // compared to nine places.
            Assert.Equal(Math.PI / 2, text.Rotation, 9);
            Assert.Equal("Text-25", d.LayerOf(text));
        }

        [Fact]
        public void RebarDrawsABarWithFilletedHooksAtBothEnds()
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STREBAR", "0,0", "HookHeight", "150", "AddSecondHook", "1000,0");

            // Bar, hook legs and returns (length 100), each trimmed 10 back from its corners for
            // the bend radius 10.
            Assert.Equal("10,0 990,0; 0,10 0,140; 1000,10 1000,140; 10,150 100,150; 990,150 900,150", Segs(d));
            // Arc centres sit 10 in from each corner of the bar and hooks: (0,0), (1000,0),
            // (0,150) and (1000,150).
            Assert.Equal(new[] { "10,10", "990,10", "10,140", "990,140" }, d.Of<Arc>().Select(a => P(a.Center)));
            Assert.All(d.Entities(), e => Assert.Equal("Steel", d.LayerOf(e)));
        }

        [Fact]
        public void LeaderDrawsADistributionLeaderLabelledWithTheBars()
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STLEADER", "0,0", "Label", "T12", "BarMark", "3", "1000,0");

            // 1000 over the default spacing of 300 is 3 whole spacings with 100 left. That is a
            // third of a spacing, not above 0.4, so 3 + 1 = 4 bars. Bar mark 3 shows as 03.
            Assert.Equal("4 T12-03-300", Texts(d));
            Extents3d text = d.Of<DBText>()[0].GeometricExtents;
            // The label text is centred on the leader's midpoint, X 500.
            Assert.Equal(500, (text.MinPoint.X + text.MaxPoint.X) / 2, 6);
            var leaders = d.Of<Leader>();
            // Two leaders run over the same span in opposite directions, and an end tick 100 long
            // crosses each end.
            Assert.Equal(new[] { "0,0 1000,0", "1000,0 0,0" }, leaders.Select(l => P(l.VertexAt(0)) + " " + P(l.VertexAt(1))));
            Assert.All(leaders, l => Assert.Equal("Leader", d.LayerOf(l)));
            Assert.Equal("0,-50 0,50; 1000,-50 1000,50", Segs(d));
        }

        // The count is the whole spacings plus one, or plus two when the leftover is above 0.4 spacing.
        [Theory]
        [InlineData(1000, 300, "4 T10-01-300")]
        [InlineData(1350, 300, "6 T10-01-300")]
        [InlineData(1000, 150, "8 T10-01-150")]
        public void LeaderBarCountFollowsTheSpacing(int length, int spacing, string label)
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STLEADER", "0,0", "Spacing", spacing.ToString(), length + ",0");

            // 1350 at 300 is 4 whole spacings with 150 left, 0.5 of a spacing, so 4 + 2 = 6. 1000
            // at 150 is 6 whole with 100 left, 0.67, so 6 + 2 = 8. Without Label or BarMark
            // answers the label reads T10-01.
            Assert.Equal(label, Texts(d));
        }

        // One end point finishes the bar or leader, and Esc there cancels it.
        [Theory]
        [InlineData("STREBAR")]
        [InlineData("STLEADER")]
        public void OneEndPointFinishesAndEscThereCancels(string command)
        {
            using var d = new Drawing();
            Ready(d);
            d.Run(command, "0,0", Editor.CancelToken, "500,0");
            Assert.Empty(d.Entities());
            // The spare 2000,0 is not taken as a further point, since nothing reaches past X 1000.
            d.Run(command, "0,0", "1000,0", "2000,0");
            Assert.Equal(1000, d.Of<Line>().Max(l => Math.Max(l.StartPoint.X, l.EndPoint.X)));
        }

        // No command passes these yet: a label pair shows both texts, and a bottom label sits its
        // height and 5 below the leader.
        [Fact]
        public void LabelsShowBothTextsAndABottomLabelSitsItsHeightBelow()
        {
            using var d = new Drawing();
            DrawingLibrary lib = Ready(d);
            lib.drawLabel2(new Vectors.vec(0, 0, 0), new Vectors.vec(100, 100, 0), 200, null, null, null, null, "TOP", "BOTTOM");
            lib.drawLabel(new Vectors.vec(0, 500, 0), "T12", 200, null, null, null, null, true);

            Assert.Equal("TOP BOTTOM T12", Texts(d));
            // The third text is drawLabel's, after the two that drawLabel2 wrote.
            DBText bottom = d.Of<DBText>()[2];
            Assert.Equal(500 - lib.MeasureText(bottom)[1] - 5, bottom.Position.Y, 6);
        }

        [Fact]
        public void ACancelledPointPickShowsTheWindowItHidAgain()
        {
            using var d = new Drawing();
            DrawingLibrary lib = Ready(d);
            using var form = new System.Windows.Forms.Form();
            form.Show();
            d.Answer(Editor.CancelToken);
            // The form is passed so the pick can hide it; after the queued cancel, the check below
            // needs it shown again.
            lib.promptLibrary.GetPointVector("Pick", form);
            Assert.True(form.Visible);
        }

        [Fact]
        public void SectionLineDrawsAMarkAtEachEndWithTheLabel()
        {
            using var d = new Drawing();
            Ready(d);
            d.Run("STSECTIONLINE", "B", "0,0", "0,1000");

            // Cut lines 200 beyond each end; end ticks 100 and inner ticks 60 long, all on one side.
            Assert.Equal("0,0 0,-200; 0,-200 -100,-200; 0,-130 -60,-130; 0,1000 0,1200; 0,1200 -100,1200; 0,1130 -60,1130", Segs(d));
            Assert.All(d.Of<Line>(), l => Assert.Equal("Leader", d.LayerOf(l)));
            Assert.Equal("B B", Texts(d));
            Assert.All(d.Of<DBText>(), t => Assert.Equal(Math.PI / 2, t.Rotation, 9));
            // The first label sits level with the inner tick at -130, and 10 past the end tick's
            // reach of -100, at -110.
            Assert.Equal("-110,-130", P(d.Of<DBText>()[0].Position));
        }

        // GetKeywords answers a chosen keyword with OK, as Main.setHatchSettings reads it.
        [Fact]
        public void HatchSettingsStoresTheScaleOfTheChosenHatch()
        {
            using var d = new Drawing();
            DrawingLibrary lib = Ready(d);
            // HardcoreFill chooses the hatch and 2.5 is its new scale.
            d.Run("STHATCHSETTINGS", "HardcoreFill", "2.5");

            var stored = StoredFooting(lib);
            // Only the chosen scale changes in the saved record; blinding keeps 10 and subgrade
            // keeps 175.
            Assert.Equal(2.5, stored.hardcore_scale);
            Assert.Equal(10, stored.blinding_scale);
            Assert.Equal(175, stored.subgrade_scale);
        }

        [Theory]
        [InlineData("0")]
        [InlineData("-5")]
        public void HatchSettingsRefusesAScaleOfZeroOrLess(string scale)
        {
            using var d = new Drawing();
            DrawingLibrary lib = Ready(d);
            d.Run("STHATCHSETTINGS", "Blinding", scale);

            // Neither the settings in memory nor the saved record takes the refused scale.
            Assert.Equal(10, lib.Footing_Settings.blinding_scale);
            Assert.Equal(10, StoredFooting(lib).blinding_scale);
        }

        // Answers follow the cancel, so a command that went on would draw.
        [Theory]
        [InlineData("STGRIDLINE")]
        [InlineData("STBEAMLINE")]
        [InlineData("STREBAR_SECTIONS")]
        [InlineData("STHATCH")]
        [InlineData("StText")]
        [InlineData("STREBAR")]
        [InlineData("STLEADER")]
        public void CancelAtTheFirstPromptDrawsNothing(string command)
        {
            using var d = new Drawing();
            Ready(d);
            d.Run(command, Editor.CancelToken, "0,0", "1000,0", "1000,0", "1000,0");

            Assert.Empty(d.Entities());
        }

        [Theory]
        [InlineData("STGRIDLINE")]
        [InlineData("STBEAMLINE")]
        [InlineData("STREBAR_SECTIONS")]
        [InlineData("STHATCH")]
        [InlineData("StText")]
        [InlineData("STREBAR")]
        [InlineData("STLEADER")]
        [InlineData("STSECTIONLINE")]
        [InlineData("STHATCHSETTINGS")]
        public void WithoutLicenceACommandRefusesAndOpensTheLicenceWindow(string command)
        {
            using var d = new Drawing();
            // There is no Ready here, so no licence. The answers suit every command listed:
            // Blinding for STHATCHSETTINGS, and points or a value for the rest. A command that
            // skipped the licence check would therefore draw or store something.
            d.Run(command, "Blinding", "0,0", "1000,0", "5", "1000,0");

            Assert.Contains("Licence Check Failed!", d.Output.ToString());
            Assert.True(d.Main.lcMGR.form.Visible);
            Assert.Empty(d.Entities());
            // No FOOTING_SETTINGS record was written, so getRecord gives null.
            Assert.Null(d.Main.load_lib().getRecord("FOOTING_SETTINGS"));
            // The licence window is closed so it does not stay open after the test.
            d.Main.lcMGR.form.Close();
        }
    }
}
