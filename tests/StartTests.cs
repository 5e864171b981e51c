/*
 * Checks that starting StructCAD on a new drawing with no licence leaves the main window hidden or
 * disposed, writes a failure line to the drawing's output, and shows the licence window with its
 * activation message.
 */
using System.Windows.Forms;
using Xunit;

namespace StructCAD.Tests
{
    public class StartTests
    {
        [Fact]
        public void StructcadOnANewDrawingWithoutLicenceShowsTheLicenceWindow()
        {
            using var d = new Drawing();
            d.Main.StructCAD();

            Assert.True(d.Main.form.IsDisposed || !d.Main.form.Visible);
            Assert.NotNull(d.Main.lcMGR.form);
            Assert.True(d.Main.lcMGR.form.Visible);
            Assert.Contains("Licence Check Failed!", d.Output.ToString());
            Assert.Equal("No active StructCAD licence detected! Please activate licence.",
                d.Main.lcMGR.form.Controls.Find("message_label", true)[0].Text);
            d.Main.lcMGR.form.Close();
        }
    }
}
