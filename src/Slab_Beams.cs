/*
 * Edits the four edge-beam widths held in the library's shared slab settings through a small
 * dialog. The constructor fills the text boxes from those settings and subscribes to the library's
 * DrawingClosing event, so the dialog closes along with the drawing. Dispose removes that
 * subscription. Save parses each box, keeps the stored width for any entry that does not parse,
 * serializes the settings and saves them as a record. Save and Cancel then both close the dialog
 * and show the settings form again.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static StructCAD.settings;


namespace StructCAD
{
    public class Slab_Beams:Form
    {        

        //constructor

        public Settings_Form settings;

        /// <summary>
        /// The order matters here: InitializeComponent creates the text boxes that loadSettings
        /// writes into.
        /// </summary>
        public Slab_Beams(Settings_Form frm)
        {
            this.settings = frm;
            this.InitializeComponent();
            this.loadSettings();
            frm.library.DrawingClosing += this.closeHandler;
        }

        public void closeHandler(object sender, System.EventArgs e)
        {
            // The drawing can close after this dialog has already been disposed, so Close is only
            // called on a live form.
            if (!this.IsDisposed)
            {
                Close();
            }
        }

        //load settings

        private void loadSettings()
        {
            slab_settings sub = this.settings.library.Slab_Settings;
            this.slab_b1_width.Text = sub.left_beam.ToString();
            this.slab_b2_width.Text = sub.right_beam.ToString();
            this.slab_b3_width.Text = sub.top_beam.ToString();
            this.slab_b4_width.Text = sub.bottom_beam.ToString();
        }

        // util check double

        private double get_double(string x, double def = 0.0)
        {
            // Any parse failure returns def. For example, text "abc" or an empty box with def 2.5
            // gives 2.5, so a bad entry keeps the stored width. Parsing follows the current
            // culture's number format.
            try
            {
                return double.Parse(x);
            }
            catch
            {
                return def;
            }
        }

        private void save_beam_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.settings.Show();
        }

        private void slab_beam_save_Click(object sender, EventArgs e)
        {
            StructCAD.settings.slab_settings slab_settings = this.settings.library.Slab_Settings;
          
            // When there are no settings, nothing is saved, but the dialog still closes and the
            // settings form returns.
            if (slab_settings != null)
            {
                slab_settings.left_beam = this.get_double(this.slab_b1_width.Text, slab_settings.left_beam);
                slab_settings.right_beam = this.get_double(this.slab_b2_width.Text, slab_settings.right_beam);
                slab_settings.top_beam = this.get_double(this.slab_b3_width.Text, slab_settings.top_beam);
                slab_settings.bottom_beam = this.get_double(this.slab_b4_width.Text, slab_settings.bottom_beam);

                string record = slab_settings.Stringify();

                this.settings.library.saveRecord("SLAB_SETTINGS", record);
            }
            this.Close();
            this.settings.Show();
        }

        //by defaultvisual studio dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unsubscribing keeps the library's event from holding this form and calling
            // closeHandler after disposal.
            this.settings.library.DrawingClosing -= this.closeHandler;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Slab_Beams));
            this.slab_b4_width = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.slab_b3_width = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.slab_b2_width = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.slab_b1_width = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.save_beam_cancel = new System.Windows.Forms.Button();
            this.slab_beam_save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // slab_b4_width
            // 
            this.slab_b4_width.Location = new System.Drawing.Point(313, 37);
            this.slab_b4_width.Name = "slab_b4_width";
            this.slab_b4_width.Size = new System.Drawing.Size(100, 22);
            this.slab_b4_width.TabIndex = 19;
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(211, 40);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(103, 16);
            this.Label8.TabIndex = 18;
            this.Label8.Text = "Beam4(Bottom):";
            // 
            // slab_b3_width
            // 
            this.slab_b3_width.Location = new System.Drawing.Point(313, 6);
            this.slab_b3_width.Name = "slab_b3_width";
            this.slab_b3_width.Size = new System.Drawing.Size(100, 22);
            this.slab_b3_width.TabIndex = 17;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(221, 9);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(86, 16);
            this.Label7.TabIndex = 16;
            this.Label7.Text = "Beam3(Top):";
            // 
            // slab_b2_width
            // 
            this.slab_b2_width.Location = new System.Drawing.Point(105, 34);
            this.slab_b2_width.Name = "slab_b2_width";
            this.slab_b2_width.Size = new System.Drawing.Size(100, 22);
            this.slab_b2_width.TabIndex = 15;
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(12, 35);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(92, 16);
            this.Label6.TabIndex = 14;
            this.Label6.Text = "Beam2(Right):";
            // 
            // slab_b1_width
            // 
            this.slab_b1_width.Location = new System.Drawing.Point(105, 6);
            this.slab_b1_width.Name = "slab_b1_width";
            this.slab_b1_width.Size = new System.Drawing.Size(100, 22);
            this.slab_b1_width.TabIndex = 13;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(12, 9);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(82, 16);
            this.Label5.TabIndex = 12;
            this.Label5.Text = "Beam1(Left):";
            // 
            // save_beam_cancel
            // 
            this.save_beam_cancel.Location = new System.Drawing.Point(330, 70);
            this.save_beam_cancel.Name = "save_beam_cancel";
            this.save_beam_cancel.Size = new System.Drawing.Size(75, 33);
            this.save_beam_cancel.TabIndex = 11;
            this.save_beam_cancel.Text = "Cancel";
            this.save_beam_cancel.UseVisualStyleBackColor = true;
            this.save_beam_cancel.Click += new System.EventHandler(this.save_beam_cancel_Click);
            // 
            // slab_beam_save
            // 
            this.slab_beam_save.Location = new System.Drawing.Point(249, 70);
            this.slab_beam_save.Name = "slab_beam_save";
            this.slab_beam_save.Size = new System.Drawing.Size(75, 33);
            this.slab_beam_save.TabIndex = 10;
            this.slab_beam_save.Text = "Save";
            this.slab_beam_save.UseVisualStyleBackColor = true;
            this.slab_beam_save.Click += new System.EventHandler(this.slab_beam_save_Click);
            // 
            // Slab_Beams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 115);
            this.Controls.Add(this.slab_b4_width);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.slab_b3_width);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.slab_b2_width);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.slab_b1_width);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.save_beam_cancel);
            this.Controls.Add(this.slab_beam_save);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(435, 162);
            this.MinimumSize = new System.Drawing.Size(435, 162);
            this.Name = "Slab_Beams";
            this.Text = "Edge Beam Width";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;

        internal TextBox slab_b4_width;

        internal Label Label8;

        internal TextBox slab_b3_width;

        internal Label Label7;

        internal TextBox slab_b2_width;

        internal Label Label6;

        internal TextBox slab_b1_width;

        internal Label Label5;

        internal Button save_beam_cancel;

        internal Button slab_beam_save;
    }
}
