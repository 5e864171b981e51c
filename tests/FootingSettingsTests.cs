/*
 * Checks that values saved from the footing settings window are written to the drawing and change
 * the next footing drawn. The test opens the licensed main window on its Footings tab, goes from
 * the settings window to the further footing settings window, fills it in and saves. It then reads
 * the settings back through a new library and draws one footing to find the fill hatch and its
 * label.
 */
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Xunit;

namespace StructCAD.Tests
{
    public class FootingSettingsTests
    {
        [Fact]
        public void SavedValuesComeBackFromTheDrawingAndChangeTheFooting()
        {
            using var d = new Drawing();
            d.Licensed();
            d.Run("STRUCTCAD");
            AppForm app = d.Main.form;
            var tabs = (TabControl)app.Controls.Find("About", true)[0];
            tabs.SelectedTab = (TabPage)tabs.Controls.Find("FootingsTab", false)[0];
            Click(app, "footing_settings");
            Click(app.settings, "footing_more_button");
            Footing_Settings form = Application.OpenForms.OfType<Footing_Settings>().Single();
            // Kept before editing, so the check below can show that the non-numeric blinding
            // "thick" left the stored value unchanged.
            double blinding = app.library.Footing_Settings.blinding;

            ((CheckBox)form.Controls.Find("footing_has_subgrade_fill", true)[0]).Checked = true;
            form.Controls.Find("footing_subgrade_fill_height", true)[0].Text = "450";
            form.Controls.Find("footing_subgrade_scale", true)[0].Text = "120";
            form.Controls.Find("footing_subgrade_description", true)[0].Text = "450 mm Fill";
            form.Controls.Find("footing_blinding", true)[0].Text = "thick";
            Click(form, "footing_settings_save");

            Assert.True(form.IsDisposed);
            Assert.True(app.settings.Visible);
            // A new library reads the values back from the drawing, not from the window's own
            // objects.
            var stored = new DrawingLibrary();
            stored.InitDrawing();
            settings.footing_settings s = stored.Footing_Settings;
            Assert.True(s.has_subgrade_fill);
            Assert.Equal(450, s.subgrade_fill_height);
            Assert.Equal(120, s.subgrade_scale);
            Assert.Equal("450 mm Fill", s.subgrade_description);
            Assert.Equal(blinding, s.blinding);

            // One footing with one stub, drawn as the footing tab's Draw does at a given point.
            functionLibrary functions = app.functions;
            Details.footing ftg = functions.addFooting();
            functions.AddStub(ftg);
            functions.addSection();
            ftg.stubs[0].Section = functions.sectionTable[0];
            functions.drawFooting(ftg, null, new Vectors.vec(0, 0, 0));

            // The fill hatch is the only one at scale 120; its extents should be as tall as the
            // 450 fill height, to 6 decimal places.
            Hatch fill = Assert.Single(d.Of<Hatch>(), h => h.PatternScale == 120);
            Assert.Equal(s.hardcore_pattern, fill.PatternName);
            Extents3d box = fill.GeometricExtents;
            Assert.Equal(450, box.MaxPoint.Y - box.MinPoint.Y, 6);
            Assert.Contains(d.Of<DBText>(), t => t.TextString == "450 mm Fill");
        }

        /// <summary>
        /// Searches nested controls, so buttons inside panels or tabs are found too.
        /// </summary>
        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }
    }
}
