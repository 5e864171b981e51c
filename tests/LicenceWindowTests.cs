using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace StructCAD.Tests
{
    public class LicenceWindowTests
    {
        // The licence service is not reachable here, so each button ends in the code's own
        // connection message (Activate's and Logout's differ in case).
        [Theory]
        [InlineData("activate_button", "Connection Failed!")]
        [InlineData("logout_button", "Connection failed!")]
        public void ButtonsWithoutTheServiceEndInConnectionFailed(string button, string expected)
        {
            using var d = new Drawing();
            LcMgrForm form = lcMgr.provideSeed(d.Main.load_lib(), d.Main).form;
            Label message = (Label)form.Controls.Find("message_label", true)[0];
            form.Controls.Find("email_box", true)[0].Text = "user@example.com";
            form.Controls.Find("password_box", true)[0].Text = "secret";
            form.Controls.Find("key_box", true)[0].Text = "KEY-0001";

            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            // The manager answers asynchronously through the window's message loop.
            var clock = Stopwatch.StartNew();
            while (message.Text != expected && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.Equal(expected, message.Text);
            Assert.Equal("Status: Inactive", form.Controls.Find("status_label", true)[0].Text);
            form.Close();
        }
    }
}
