/*
 * Drives the STAUTOVIEW window the way a user would. Each test opens a licensed Drawing and starts
 * the window by the command or the toolbox button. It then queues point answers and presses the
 * window's buttons, found by control name. The first test traces one viewport from a picked model
 * region and a sheet centre. The second shows that badly ordered corners only raise a message box,
 * and the third that the command reuses a window the toolbox already opened.
 */
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace StructCAD.Tests
{
    public class AutoViewTests
    {
        [Fact]
        public void ARegionAndASheetPointGiveOneViewportInPaperSpace()
        {
            using var d = new Drawing();
            DrawingLibrary lib = d.Licensed();
            d.Run("STAUTOVIEW");
            AutoView form = d.Main.AutoViewForm;
            // This scale ends up as the viewport's CustomScale and sizes it, as checked below.
            form.Controls.Find("scale_box", true)[0].Text = "0.5";

            // Region 400 x 300 around (300,250); viewport centre on the sheet (150,120).
            d.Answer("100,400", "500,100", "150,120");
            ((Button)form.Controls.Find("create_viewport", true)[0]).PerformClick();

            Viewport vp = Assert.Single(d.Of<Viewport>(BlockTableRecord.PaperSpace));
            Assert.False(vp.IsDisposed);
            Assert.Equal(new Point3d(150, 120, 0), vp.CenterPoint);
            // Sheet size is the region times the scale: 400 × 0.5 = 200 wide and 300 × 0.5 = 150
            // high.
            Assert.Equal(200, vp.Width);
            Assert.Equal(150, vp.Height);
            // The view looks down Z at the region's centre, ((100 + 500) / 2, (400 + 100) / 2) =
            // (300,250).
            Assert.Equal(new Point3d(300, 250, 0), vp.ViewTarget);
            Assert.Equal(Vector3d.ZAxis, vp.ViewDirection);
            Assert.Equal(0.5, vp.CustomScale);
            Assert.True(vp.Locked);
            // The viewport goes on the layer named in the library's general settings.
            Assert.Equal(lib.General_Settings.viewport_layer, d.LayerOf(vp));
            Assert.True(form.Visible);
        }

        [Fact]
        public void CornersInTheWrongOrderCreateNothing()
        {
            using var d = new Drawing();
            d.Licensed();
            d.Run("STAUTOVIEW");
            AutoView form = d.Main.AutoViewForm;
            // The second corner lies above the first; the order check answers with a modal message
            // box, closed as the user would.
            d.Answer("100,100", "500,400", "150,120");
            Assert.Equal(new[] { "Wrong point selection!" }, Drawing.Dismissing(() => ((Button)form.Controls.Find("create_viewport", true)[0]).PerformClick()));
            Assert.Empty(d.Of<Viewport>(BlockTableRecord.PaperSpace));
            Assert.True(form.Visible);
        }

        [Fact]
        public void StautoviewAfterTheToolboxButtonOpensNoSecondWindow()
        {
            using var d = new Drawing();
            d.Licensed();
            d.Run("STRUCTCAD");
            var tabs = (TabControl)d.Main.form.Controls.Find("About", true)[0];
            // Button.PerformClick does nothing unless the button can be selected, so the tab
            // holding it is brought to the front first.
            tabs.SelectedTab = (TabPage)tabs.Controls.Find("ToolsTab", false)[0];
            ((Button)d.Main.form.Controls.Find("autoview", true)[0]).PerformClick();

            d.Run("STAUTOVIEW");

            // Only one AutoView is open, and it is the one the toolbox button made, now reused by
            // the command.
            AutoView form = Assert.Single(Application.OpenForms.OfType<AutoView>());
            Assert.Same(form, d.Main.AutoViewForm);
            Assert.True(form.Visible);
        }
    }
}
