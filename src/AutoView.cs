/*
 * Reads a scale, hides the form while the user picks two model space corners and then a sheet
 * point, and has the drawing library build a viewport that shows that region at that scale. The
 * DrawingClosing subscription made in the constructor is removed in Dispose.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static StructCAD.Vectors;

namespace StructCAD
{
    /// <summary>
    /// Creates a paper space viewport that shows a region picked in model space at a given scale.
    /// </summary>
    public class AutoView : Form
    {

        private DrawingLibrary library;
        private IContainer components;
        private Label label1;
        private TextBox scale_box;
        private Button create_viewport;
        private Label label2;

        public AutoView(DrawingLibrary lib, Main main_object)
        {
            library = lib;
            // The form closes itself when the drawing it works on closes.
            library.DrawingClosing += new EventHandler(closeHandler);
            InitializeComponent();
            lcMgr.provideSeed(lib, main_object);
            // If checkNow returns false, Close is called from inside the constructor, before the
            // form is ever shown.
            if (main_object.lcMGR.checkNow() == false)
            {
                Close();
            }
        }

        public void closeHandler(object sender, EventArgs e)
        {
            // The drawing may close after the user has already closed the form.
            if (!IsDisposed)
            {
                Close();
            }
        }

        private void create_viewport_Click(object sender, EventArgs e)
        {
            double scale;
            // Zero or negative scales are rejected, because the viewport size on the sheet is the
            // region size times this value.
            if (!double.TryParse(scale_box.Text, out scale) || scale <= 0)
            {
                library.Message("Invalid viewport scale!", "");
                return;
            }
            // The form is hidden so the user can pick points in the drawing, and both return paths
            // below show it again.
            Hide();
            // The region is picked in model space: first the top left corner, then the bottom
            // right one; GetPointCorners returns null on a cancel or a wrong order.
            library.changeSpace(true);
            vec[] corners = library.promptLibrary.GetPointCorners("Pick top left corner of region", "Pick bottom right corner of region", true);
            if (corners == null)
            {
                Show();
                Focus();
                return;
            }
            // For example, corners (0,1000) and (2000,0) give a 2000 by 1000 region, so a scale of
            // 0.02 gives a 40 by 20 viewport.
            double width = Math.Abs(corners[1].x - corners[0].x);
            double height = Math.Abs(corners[1].y - corners[0].y);
            vec center = midpoint(corners[0], corners[1]);

            library.changeSpace(false);
            // The sheet point is picked only after switching space back from the model space used
            // for the region.
            vec sheet_point = library.promptLibrary.GetPointVector("Pick viewport centre on sheet");
            // The viewport looks down +Z at the region's centre; its size on the sheet is the
            // region's size times the scale.
            LayerTableRecord layer = library.GetLayer(library.General_Settings.viewport_layer);
            library.CreateViewport(sheet_point, width * scale, height * scale, new vec(0, 0, 1), center, scale, layer);
            library.deactivateViewports();
            Show();
            Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Without this, the library would keep calling closeHandler on a disposed form and
            // keep the form alive.
            library.DrawingClosing -= closeHandler;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            scale_box = new TextBox();
            create_viewport = new Button();
            label2 = new Label();
            SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(45, 16);
            label1.TabIndex = 0;
            label1.Text = "Scale:";
            // scale_box
            scale_box.Location = new Point(63, 12);
            scale_box.Name = "scale_box";
            scale_box.Size = new Size(100, 22);
            scale_box.TabIndex = 1;
            scale_box.Text = "1";
            // create_viewport
            create_viewport.Location = new Point(178, 8);
            create_viewport.Name = "create_viewport";
            create_viewport.Size = new Size(130, 29);
            create_viewport.TabIndex = 2;
            create_viewport.Text = "Create Viewport";
            create_viewport.UseVisualStyleBackColor = true;
            create_viewport.Click += create_viewport_Click;
            // label2
            label2.Font = new Font("Microsoft New Tai Lue", 9F);
            label2.ForeColor = Color.Blue;
            label2.Location = new Point(12, 48);
            label2.Name = "label2";
            label2.Size = new Size(296, 60);
            label2.TabIndex = 3;
            label2.Text = "*scale is paper units per model unit (0.02 for 1:50); pick a region in model space, then the viewport centre on the sheet.";
            // AutoView
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(320, 117);
            Controls.Add(label2);
            Controls.Add(create_viewport);
            Controls.Add(scale_box);
            Controls.Add(label1);
            MaximumSize = new Size(338, 164);
            MinimumSize = new Size(338, 164);
            Name = "AutoView";
            Text = "AutoView";
            ResumeLayout(false);
            PerformLayout();

        }
    }

}
