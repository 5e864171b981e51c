/*
 * Lets the user edit the footing fill, blinding, hardcore, slab depth, rebar scaling, pattern and
 * description values held by the settings window's library. The constructor copies those values
 * into the controls. Save parses them back, keeping the previous value for any number that will
 * not parse, stores the result as a "FOOTING_SETTINGS" record, then closes this form and shows the
 * settings window again; Cancel does the same without writing anything. While open, the form also
 * closes itself when the library raises DrawingClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static StructCAD.settings;


namespace StructCAD
{
    /// <summary>
    /// The footing "More Settings" window: the fill, blinding and hardcore values and the
    /// descriptions of the footing drawing that the settings window itself does not show.
    /// </summary>
    public class Footing_Settings:Form
    {

        //constructor

        public Settings_Form settings;

        /// <summary>
        /// InitializeComponent must run before loadSettings, because loadSettings writes into
        /// controls that do not exist until then.
        /// </summary>
        public Footing_Settings(Settings_Form frm)
        {
            this.settings = frm;
            this.InitializeComponent();
            this.loadSettings();
            // The library now holds a reference to this form through the handler; Dispose removes
            // it.
            frm.library.DrawingClosing += this.closeHandler;
        }

        public void closeHandler(object sender, System.EventArgs e)
        {
            // Skips a form that is already disposed, so it is not closed a second time.
            if (!this.IsDisposed)
            {
                Close();
            }
        }

        //load settings

        private void loadSettings()
        {
            // Read with no null check, so the library must already hold a footing_settings object
            // when the form is built, unlike the save path, which tests for null.
            footing_settings sub = this.settings.library.Footing_Settings;
            this.footing_has_subgrade_fill.Checked = sub.has_subgrade_fill;
            this.footing_subgrade_fill_height.Text = sub.subgrade_fill_height.ToString();
            this.footing_subgrade_scale.Text = sub.subgrade_scale.ToString();
            this.footing_hardcore.Text = sub.hardcore.ToString();
            this.footing_hardcore_scale.Text = sub.hardcore_scale.ToString();
            // Patterns and descriptions are plain strings and are copied as they stand, with no
            // conversion.
            this.footing_hardcore_pattern.Text = sub.hardcore_pattern;
            this.footing_slab_depth.Text = sub.slab_depth.ToString();
            this.footing_blinding.Text = sub.blinding.ToString();
            this.footing_blinding_scale.Text = sub.blinding_scale.ToString();
            this.footing_blinding_pattern.Text = sub.blinding_pattern;
            this.footing_rebar_scaling.Text = sub.rebar_scaling.ToString();
            this.footing_min_depth_description.Text = sub.min_depth_description;
            this.footing_floor_slab_description.Text = sub.floor_slab_description;
            this.footing_hardcore_description.Text = sub.hardcore_description;
            this.footing_blinding_description.Text = sub.blinding_description;
            this.footing_subgrade_description.Text = sub.subgrade_description;
        }

        // util check double

        private double get_double(string x, double def = 0.0)
        {
            // Any parse failure, whether from empty text, null or non-numeric input, falls back to
            // def instead of throwing. double.Parse uses the current culture, so the decimal
            // separator follows the user's regional settings.
            try
            {
                return double.Parse(x);
            }
            catch
            {
                return def;
            }
        }

        private void footing_settings_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
            // Returns the user to the settings window, which is shown again after this form
            // closes.
            this.settings.Show();
        }

        private void footing_settings_save_Click(object sender, EventArgs e)
        {
            StructCAD.settings.footing_settings footing_settings = this.settings.library.Footing_Settings;

            // When null, nothing is assigned or saved, but the form still closes and the settings
            // window reappears.
            if (footing_settings != null)
            {
                footing_settings.has_subgrade_fill = this.footing_has_subgrade_fill.Checked;
                // Each numeric field passes its own current value as the fallback; for example,
                // text "3OO" over a stored 300 fails to parse and leaves 300 in place.
                footing_settings.subgrade_fill_height = this.get_double(this.footing_subgrade_fill_height.Text, footing_settings.subgrade_fill_height);
                footing_settings.subgrade_scale = this.get_double(this.footing_subgrade_scale.Text, footing_settings.subgrade_scale);
                footing_settings.hardcore = this.get_double(this.footing_hardcore.Text, footing_settings.hardcore);
                footing_settings.hardcore_scale = this.get_double(this.footing_hardcore_scale.Text, footing_settings.hardcore_scale);
                // Text fields are stored without checks, so an empty box saves an empty string.
                footing_settings.hardcore_pattern = this.footing_hardcore_pattern.Text;
                footing_settings.slab_depth = this.get_double(this.footing_slab_depth.Text, footing_settings.slab_depth);
                footing_settings.blinding = this.get_double(this.footing_blinding.Text, footing_settings.blinding);
                footing_settings.blinding_scale = this.get_double(this.footing_blinding_scale.Text, footing_settings.blinding_scale);
                footing_settings.blinding_pattern = this.footing_blinding_pattern.Text;
                footing_settings.rebar_scaling = this.get_double(this.footing_rebar_scaling.Text, footing_settings.rebar_scaling);
                footing_settings.min_depth_description = this.footing_min_depth_description.Text;
                footing_settings.floor_slab_description = this.footing_floor_slab_description.Text;
                footing_settings.hardcore_description = this.footing_hardcore_description.Text;
                footing_settings.blinding_description = this.footing_blinding_description.Text;
                footing_settings.subgrade_description = this.footing_subgrade_description.Text;

                // Serialised only after every field is assigned, so the stored record reflects all
                // of the edits together.
                string record = footing_settings.Stringify();

                // Stores the serialised text in the library under the "FOOTING_SETTINGS" key.
                this.settings.library.saveRecord("FOOTING_SETTINGS", record);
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
            // Runs on every Dispose call, whether or not disposing is true, so the library's event
            // no longer reaches this form.
            this.settings.library.DrawingClosing -= this.closeHandler;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds fifteen label and field pairs plus the subgrade fill checkbox and two buttons.
        /// Only Save and Cancel have handlers, and the window size is fixed because its minimum and
        /// maximum sizes are equal.
        /// </summary>
        private void InitializeComponent()
        {
            this.footing_has_subgrade_fill = new System.Windows.Forms.CheckBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.footing_subgrade_fill_height = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.footing_subgrade_scale = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.footing_hardcore = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.footing_hardcore_scale = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.footing_hardcore_pattern = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.footing_slab_depth = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.footing_blinding = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.footing_blinding_scale = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.footing_blinding_pattern = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.footing_rebar_scaling = new System.Windows.Forms.TextBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.footing_min_depth_description = new System.Windows.Forms.TextBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.footing_floor_slab_description = new System.Windows.Forms.TextBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.footing_hardcore_description = new System.Windows.Forms.TextBox();
            this.Label14 = new System.Windows.Forms.Label();
            this.footing_blinding_description = new System.Windows.Forms.TextBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.footing_subgrade_description = new System.Windows.Forms.TextBox();
            this.footing_settings_save = new System.Windows.Forms.Button();
            this.footing_settings_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // footing_has_subgrade_fill
            // 
            this.footing_has_subgrade_fill.AutoSize = true;
            this.footing_has_subgrade_fill.Location = new System.Drawing.Point(12, 14);
            this.footing_has_subgrade_fill.Name = "footing_has_subgrade_fill";
            this.footing_has_subgrade_fill.Size = new System.Drawing.Size(110, 20);
            this.footing_has_subgrade_fill.TabIndex = 0;
            this.footing_has_subgrade_fill.Text = "Subgrade Fill";
            this.footing_has_subgrade_fill.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(12, 46);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(147, 16);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Subgrade Fill Height:";
            // 
            // footing_subgrade_fill_height
            // 
            this.footing_subgrade_fill_height.Location = new System.Drawing.Point(170, 43);
            this.footing_subgrade_fill_height.Name = "footing_subgrade_fill_height";
            this.footing_subgrade_fill_height.Size = new System.Drawing.Size(100, 22);
            this.footing_subgrade_fill_height.TabIndex = 2;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(12, 77);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(105, 16);
            this.Label2.TabIndex = 3;
            this.Label2.Text = "Subgrade Scale:";
            // 
            // footing_subgrade_scale
            // 
            this.footing_subgrade_scale.Location = new System.Drawing.Point(170, 74);
            this.footing_subgrade_scale.Name = "footing_subgrade_scale";
            this.footing_subgrade_scale.Size = new System.Drawing.Size(100, 22);
            this.footing_subgrade_scale.TabIndex = 4;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(12, 108);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(63, 16);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "Hardcore:";
            // 
            // footing_hardcore
            // 
            this.footing_hardcore.Location = new System.Drawing.Point(170, 105);
            this.footing_hardcore.Name = "footing_hardcore";
            this.footing_hardcore.Size = new System.Drawing.Size(100, 22);
            this.footing_hardcore.TabIndex = 6;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(12, 139);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(105, 16);
            this.Label4.TabIndex = 7;
            this.Label4.Text = "Hardcore Scale:";
            // 
            // footing_hardcore_scale
            // 
            this.footing_hardcore_scale.Location = new System.Drawing.Point(170, 136);
            this.footing_hardcore_scale.Name = "footing_hardcore_scale";
            this.footing_hardcore_scale.Size = new System.Drawing.Size(100, 22);
            this.footing_hardcore_scale.TabIndex = 8;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(12, 170);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(119, 16);
            this.Label5.TabIndex = 9;
            this.Label5.Text = "Hardcore Pattern:";
            // 
            // footing_hardcore_pattern
            // 
            this.footing_hardcore_pattern.Location = new System.Drawing.Point(170, 167);
            this.footing_hardcore_pattern.Name = "footing_hardcore_pattern";
            this.footing_hardcore_pattern.Size = new System.Drawing.Size(100, 22);
            this.footing_hardcore_pattern.TabIndex = 10;
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(290, 15);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(77, 16);
            this.Label6.TabIndex = 11;
            this.Label6.Text = "Slab Depth:";
            // 
            // footing_slab_depth
            // 
            this.footing_slab_depth.Location = new System.Drawing.Point(420, 12);
            this.footing_slab_depth.Name = "footing_slab_depth";
            this.footing_slab_depth.Size = new System.Drawing.Size(100, 22);
            this.footing_slab_depth.TabIndex = 12;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(290, 46);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(63, 16);
            this.Label7.TabIndex = 13;
            this.Label7.Text = "Blinding:";
            // 
            // footing_blinding
            // 
            this.footing_blinding.Location = new System.Drawing.Point(420, 43);
            this.footing_blinding.Name = "footing_blinding";
            this.footing_blinding.Size = new System.Drawing.Size(100, 22);
            this.footing_blinding.TabIndex = 14;
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(290, 77);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(105, 16);
            this.Label8.TabIndex = 15;
            this.Label8.Text = "Blinding Scale:";
            // 
            // footing_blinding_scale
            // 
            this.footing_blinding_scale.Location = new System.Drawing.Point(420, 74);
            this.footing_blinding_scale.Name = "footing_blinding_scale";
            this.footing_blinding_scale.Size = new System.Drawing.Size(100, 22);
            this.footing_blinding_scale.TabIndex = 16;
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(290, 108);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(119, 16);
            this.Label9.TabIndex = 17;
            this.Label9.Text = "Blinding Pattern:";
            // 
            // footing_blinding_pattern
            // 
            this.footing_blinding_pattern.Location = new System.Drawing.Point(420, 105);
            this.footing_blinding_pattern.Name = "footing_blinding_pattern";
            this.footing_blinding_pattern.Size = new System.Drawing.Size(100, 22);
            this.footing_blinding_pattern.TabIndex = 18;
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(290, 139);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(98, 16);
            this.Label10.TabIndex = 19;
            this.Label10.Text = "Rebar Scaling:";
            // 
            // footing_rebar_scaling
            // 
            this.footing_rebar_scaling.Location = new System.Drawing.Point(420, 136);
            this.footing_rebar_scaling.Name = "footing_rebar_scaling";
            this.footing_rebar_scaling.Size = new System.Drawing.Size(100, 22);
            this.footing_rebar_scaling.TabIndex = 20;
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(12, 201);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(161, 16);
            this.Label11.TabIndex = 21;
            this.Label11.Text = "Min. Depth Description:";
            // 
            // footing_min_depth_description
            // 
            this.footing_min_depth_description.Location = new System.Drawing.Point(170, 198);
            this.footing_min_depth_description.Name = "footing_min_depth_description";
            this.footing_min_depth_description.Size = new System.Drawing.Size(350, 22);
            this.footing_min_depth_description.TabIndex = 22;
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Location = new System.Drawing.Point(12, 232);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(161, 16);
            this.Label12.TabIndex = 23;
            this.Label12.Text = "Floor Slab Description:";
            // 
            // footing_floor_slab_description
            // 
            this.footing_floor_slab_description.Location = new System.Drawing.Point(170, 229);
            this.footing_floor_slab_description.Name = "footing_floor_slab_description";
            this.footing_floor_slab_description.Size = new System.Drawing.Size(350, 22);
            this.footing_floor_slab_description.TabIndex = 24;
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.Location = new System.Drawing.Point(12, 263);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(147, 16);
            this.Label13.TabIndex = 25;
            this.Label13.Text = "Hardcore Description:";
            // 
            // footing_hardcore_description
            // 
            this.footing_hardcore_description.Location = new System.Drawing.Point(170, 260);
            this.footing_hardcore_description.Name = "footing_hardcore_description";
            this.footing_hardcore_description.Size = new System.Drawing.Size(350, 22);
            this.footing_hardcore_description.TabIndex = 26;
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.Location = new System.Drawing.Point(12, 294);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(147, 16);
            this.Label14.TabIndex = 27;
            this.Label14.Text = "Blinding Description:";
            // 
            // footing_blinding_description
            // 
            this.footing_blinding_description.Location = new System.Drawing.Point(170, 291);
            this.footing_blinding_description.Name = "footing_blinding_description";
            this.footing_blinding_description.Size = new System.Drawing.Size(350, 22);
            this.footing_blinding_description.TabIndex = 28;
            // 
            // Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.Location = new System.Drawing.Point(12, 325);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(147, 16);
            this.Label15.TabIndex = 29;
            this.Label15.Text = "Subgrade Description:";
            // 
            // footing_subgrade_description
            // 
            this.footing_subgrade_description.Location = new System.Drawing.Point(170, 322);
            this.footing_subgrade_description.Name = "footing_subgrade_description";
            this.footing_subgrade_description.Size = new System.Drawing.Size(350, 22);
            this.footing_subgrade_description.TabIndex = 30;
            // 
            // footing_settings_save
            // 
            this.footing_settings_save.Location = new System.Drawing.Point(364, 357);
            this.footing_settings_save.Name = "footing_settings_save";
            this.footing_settings_save.Size = new System.Drawing.Size(75, 33);
            this.footing_settings_save.TabIndex = 31;
            this.footing_settings_save.Text = "Save";
            this.footing_settings_save.UseVisualStyleBackColor = true;
            this.footing_settings_save.Click += new System.EventHandler(this.footing_settings_save_Click);
            // 
            // footing_settings_cancel
            // 
            this.footing_settings_cancel.Location = new System.Drawing.Point(445, 357);
            this.footing_settings_cancel.Name = "footing_settings_cancel";
            this.footing_settings_cancel.Size = new System.Drawing.Size(75, 33);
            this.footing_settings_cancel.TabIndex = 32;
            this.footing_settings_cancel.Text = "Cancel";
            this.footing_settings_cancel.UseVisualStyleBackColor = true;
            this.footing_settings_cancel.Click += new System.EventHandler(this.footing_settings_cancel_Click);
            // 
            // Footing_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 402);
            this.Controls.Add(this.footing_has_subgrade_fill);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.footing_subgrade_fill_height);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.footing_subgrade_scale);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.footing_hardcore);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.footing_hardcore_scale);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.footing_hardcore_pattern);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.footing_slab_depth);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.footing_blinding);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.footing_blinding_scale);
            this.Controls.Add(this.Label9);
            this.Controls.Add(this.footing_blinding_pattern);
            this.Controls.Add(this.Label10);
            this.Controls.Add(this.footing_rebar_scaling);
            this.Controls.Add(this.Label11);
            this.Controls.Add(this.footing_min_depth_description);
            this.Controls.Add(this.Label12);
            this.Controls.Add(this.footing_floor_slab_description);
            this.Controls.Add(this.Label13);
            this.Controls.Add(this.footing_hardcore_description);
            this.Controls.Add(this.Label14);
            this.Controls.Add(this.footing_blinding_description);
            this.Controls.Add(this.Label15);
            this.Controls.Add(this.footing_subgrade_description);
            this.Controls.Add(this.footing_settings_save);
            this.Controls.Add(this.footing_settings_cancel);
            this.MaximumSize = new System.Drawing.Size(550, 449);
            this.MinimumSize = new System.Drawing.Size(550, 449);
            this.Name = "Footing_Settings";
            this.Text = "Footing Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;

        internal CheckBox footing_has_subgrade_fill;
        internal Label Label1;
        internal TextBox footing_subgrade_fill_height;
        internal Label Label2;
        internal TextBox footing_subgrade_scale;
        internal Label Label3;
        internal TextBox footing_hardcore;
        internal Label Label4;
        internal TextBox footing_hardcore_scale;
        internal Label Label5;
        internal TextBox footing_hardcore_pattern;
        internal Label Label6;
        internal TextBox footing_slab_depth;
        internal Label Label7;
        internal TextBox footing_blinding;
        internal Label Label8;
        internal TextBox footing_blinding_scale;
        internal Label Label9;
        internal TextBox footing_blinding_pattern;
        internal Label Label10;
        internal TextBox footing_rebar_scaling;
        internal Label Label11;
        internal TextBox footing_min_depth_description;
        internal Label Label12;
        internal TextBox footing_floor_slab_description;
        internal Label Label13;
        internal TextBox footing_hardcore_description;
        internal Label Label14;
        internal TextBox footing_blinding_description;
        internal Label Label15;
        internal TextBox footing_subgrade_description;
        internal Button footing_settings_save;
        internal Button footing_settings_cancel;
    }
}
