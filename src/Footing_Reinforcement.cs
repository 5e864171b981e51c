/*
 * Edits the reinforcement of one footing: the bar strings and spacings for T1, T2, B1 and B2, and
 * whether top bars are present. The constructor builds the controls, fills them from ftg and hooks
 * the drawing-closing event so that the dialog closes along with the drawing. OK writes the edited
 * values back into ftg and then calls ftg.load_bars; Cancel leaves ftg untouched. Both buttons
 * close the dialog and show app again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace StructCAD
{
    public class Footing_Reinforcement : Form
    {
        public Details.footing ftg;
        public AppForm app;
        /// <summary>
        /// Choices offered in each of the four bar combo boxes, listed in this order.
        /// </summary>
        string[] default_bars = { "T8", "T10", "T12", "T16", "T20", "T25", "T32", "T50" };

        public Footing_Reinforcement(Details.footing ftg, AppForm app)
        {
            this.ftg = ftg;
            this.app = app;

            InitializeComponent();
            // loadData reads ftg without a null check, so ftg must be set before this call.
            loadData(); // load the data from the footing
            
            // some of the utils may be null if we don't open the New Drawing
            if(ftg!= null && ftg.lib != null)
            {
                // Closing the drawing closes this dialog as well. Dispose removes the handler.
                ftg.lib.DrawingClosing += closeHandler;
            }
        }
        
        public void closeHandler(object sender, EventArgs e)
        {
            // Skips Close when the form is already disposed.
            if (!this.IsDisposed)
            {
                Close();
            }
        }

        private void loadData()
        {
            // Each combo box gets its own full list of the default bars.
            loadDefaultBars(T1);
            loadDefaultBars(B1);
            loadDefaultBars(T2);
            loadDefaultBars(B2);

            // The boxes are editable, so a stored bar string that is not in default_bars still
            // shows as their text.
            T1.Text = ftg.T1_str;
            T2.Text = ftg.T2_str;
            B1.Text = ftg.B1_str;
            B2.Text = ftg.B2_str;

            T1_spacing.Text = ftg.T1_spacing.ToString();
            T2_spacing.Text = ftg.T2_spacing.ToString();
            B1_spacing.Text = ftg.B1_spacing.ToString();
            B2_spacing.Text = ftg.B2_spacing.ToString();

            // The checkbox holds the inverse of has_top_bars: true becomes unchecked and false
            // becomes checked.
            if (ftg.has_top_bars)
            {
                this.no_top_bars.Checked = false;
            }
            else
            {
                this.no_top_bars.Checked = true;
            }
        }

        private void loadDefaultBars(ComboBox combo)
        {
            // Clearing first means a repeated call leaves each bar listed once rather than twice.
            combo.Items.Clear();
            foreach (string str in default_bars)
            {
                combo.Items.Add(str);
            }
        }

        /// <summary>
        /// double.Parse throws on text that is empty or not a number, and it uses the current
        /// culture. The spacings are parsed before any field is assigned, so a failure leaves ftg
        /// as it was.
        /// </summary>
        private void saveData()
        {
            double t1_spacing = double.Parse(T1_spacing.Text);
            double b1_spacing = double.Parse(B1_spacing.Text);
            double b2_spacing = double.Parse(B2_spacing.Text);
            double t2_spacing = double.Parse(T2_spacing.Text);
            this.ftg.T1_str = T1.Text;
            this.ftg.B1_str = B1.Text;
            this.ftg.B2_str = B2.Text;
            this.ftg.T2_str = T2.Text;
            this.ftg.T1_spacing = t1_spacing;
            this.ftg.B1_spacing = b1_spacing;
            this.ftg.B2_spacing = b2_spacing;
            this.ftg.T2_spacing = t2_spacing;

            // Stores the inverse of the checkbox, which mirrors the mapping in loadData.
            if (no_top_bars.Checked)
            {
                this.ftg.has_top_bars = false;
            }
            else
            {
                this.ftg.has_top_bars = true;
            }

            // load_bars runs only after every string, spacing and flag has been written.
            this.ftg.load_bars();
            
        }


        private void steel_cancel_button_Click(object sender, EventArgs e)
        {
            Close();
            app.Show();
        }

        private void steel_ok_button_Click(object sender, EventArgs e)
        {
            // If saveData throws on bad spacing text, the exception leaves this handler before
            // Close and app.Show, so the dialog stays open.
            saveData();

            Close();
            app.Show();
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Removal runs whether or not disposing is true. It uses the same null checks as the
            // constructor, so a form that never subscribed does nothing here.
            if (ftg != null && ftg.lib != null) { ftg.lib.DrawingClosing -= closeHandler; }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox group_1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox T2_group;
        private System.Windows.Forms.TextBox T2_spacing;
        private System.Windows.Forms.ComboBox T2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox T1_group;
        private System.Windows.Forms.TextBox T1_spacing;
        private System.Windows.Forms.ComboBox T1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox B2_spacing;
        private System.Windows.Forms.ComboBox B2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox B1_spacing;
        private System.Windows.Forms.ComboBox B1;
        private Button steel_ok_button;
        private Button steel_cancel_button;
        private CheckBox no_top_bars;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Footing_Reinforcement));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.T2_group = new System.Windows.Forms.GroupBox();
            this.T2_spacing = new System.Windows.Forms.TextBox();
            this.T2 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.T1_group = new System.Windows.Forms.GroupBox();
            this.T1_spacing = new System.Windows.Forms.TextBox();
            this.T1 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.B2_spacing = new System.Windows.Forms.TextBox();
            this.B2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.group_1 = new System.Windows.Forms.GroupBox();
            this.B1_spacing = new System.Windows.Forms.TextBox();
            this.B1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.steel_ok_button = new System.Windows.Forms.Button();
            this.steel_cancel_button = new System.Windows.Forms.Button();
            this.no_top_bars = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.T2_group.SuspendLayout();
            this.T1_group.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.group_1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.T2_group);
            this.groupBox1.Controls.Add(this.T1_group);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(420, 119);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Top";
            // 
            // T2_group
            // 
            this.T2_group.Controls.Add(this.T2_spacing);
            this.T2_group.Controls.Add(this.T2);
            this.T2_group.Controls.Add(this.label5);
            this.T2_group.Controls.Add(this.label6);
            this.T2_group.Location = new System.Drawing.Point(219, 26);
            this.T2_group.Name = "T2_group";
            this.T2_group.Size = new System.Drawing.Size(189, 87);
            this.T2_group.TabIndex = 5;
            this.T2_group.TabStop = false;
            this.T2_group.Text = "Long Span (T2)";
            // 
            // T2_spacing
            // 
            this.T2_spacing.Location = new System.Drawing.Point(88, 50);
            this.T2_spacing.Name = "T2_spacing";
            this.T2_spacing.Size = new System.Drawing.Size(78, 22);
            this.T2_spacing.TabIndex = 8;
            // 
            // T2
            // 
            this.T2.FormattingEnabled = true;
            this.T2.Location = new System.Drawing.Point(11, 48);
            this.T2.Name = "T2";
            this.T2.Size = new System.Drawing.Size(60, 24);
            this.T2.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(97, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "Spacing";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "Steel";
            // 
            // T1_group
            // 
            this.T1_group.Controls.Add(this.T1_spacing);
            this.T1_group.Controls.Add(this.T1);
            this.T1_group.Controls.Add(this.label7);
            this.T1_group.Controls.Add(this.label8);
            this.T1_group.Location = new System.Drawing.Point(6, 26);
            this.T1_group.Name = "T1_group";
            this.T1_group.Size = new System.Drawing.Size(190, 87);
            this.T1_group.TabIndex = 4;
            this.T1_group.TabStop = false;
            this.T1_group.Text = "Short Span (T1)";
            // 
            // T1_spacing
            // 
            this.T1_spacing.Location = new System.Drawing.Point(92, 50);
            this.T1_spacing.Name = "T1_spacing";
            this.T1_spacing.Size = new System.Drawing.Size(78, 22);
            this.T1_spacing.TabIndex = 4;
            // 
            // T1
            // 
            this.T1.FormattingEnabled = true;
            this.T1.Location = new System.Drawing.Point(15, 48);
            this.T1.Name = "T1";
            this.T1.Size = new System.Drawing.Size(60, 24);
            this.T1.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(101, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 16);
            this.label7.TabIndex = 1;
            this.label7.Text = "Spacing";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "Steel";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.group_1);
            this.groupBox2.Location = new System.Drawing.Point(12, 131);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(420, 125);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Bottom";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.B2_spacing);
            this.groupBox4.Controls.Add(this.B2);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(228, 21);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(180, 87);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Long Span (B2)";
            // 
            // B2_spacing
            // 
            this.B2_spacing.Location = new System.Drawing.Point(88, 50);
            this.B2_spacing.Name = "B2_spacing";
            this.B2_spacing.Size = new System.Drawing.Size(78, 22);
            this.B2_spacing.TabIndex = 8;
            // 
            // B2
            // 
            this.B2.FormattingEnabled = true;
            this.B2.Location = new System.Drawing.Point(11, 48);
            this.B2.Name = "B2";
            this.B2.Size = new System.Drawing.Size(60, 24);
            this.B2.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(97, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Spacing";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "Steel";
            // 
            // group_1
            // 
            this.group_1.Controls.Add(this.B1_spacing);
            this.group_1.Controls.Add(this.B1);
            this.group_1.Controls.Add(this.label2);
            this.group_1.Controls.Add(this.label1);
            this.group_1.Location = new System.Drawing.Point(15, 21);
            this.group_1.Name = "group_1";
            this.group_1.Size = new System.Drawing.Size(190, 87);
            this.group_1.TabIndex = 2;
            this.group_1.TabStop = false;
            this.group_1.Text = "Short Span (B1)";
            // 
            // B1_spacing
            // 
            this.B1_spacing.Location = new System.Drawing.Point(92, 50);
            this.B1_spacing.Name = "B1_spacing";
            this.B1_spacing.Size = new System.Drawing.Size(78, 22);
            this.B1_spacing.TabIndex = 4;
            // 
            // B1
            // 
            this.B1.FormattingEnabled = true;
            this.B1.Location = new System.Drawing.Point(15, 48);
            this.B1.Name = "B1";
            this.B1.Size = new System.Drawing.Size(60, 24);
            this.B1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(101, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Spacing";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Steel";
            // 
            // steel_ok_button
            // 
            this.steel_ok_button.Location = new System.Drawing.Point(260, 262);
            this.steel_ok_button.Name = "steel_ok_button";
            this.steel_ok_button.Size = new System.Drawing.Size(75, 34);
            this.steel_ok_button.TabIndex = 2;
            this.steel_ok_button.Text = "OK";
            this.steel_ok_button.UseVisualStyleBackColor = true;
            this.steel_ok_button.Click += new System.EventHandler(this.steel_ok_button_Click);
            // 
            // steel_cancel_button
            // 
            this.steel_cancel_button.Location = new System.Drawing.Point(357, 262);
            this.steel_cancel_button.Name = "steel_cancel_button";
            this.steel_cancel_button.Size = new System.Drawing.Size(75, 34);
            this.steel_cancel_button.TabIndex = 3;
            this.steel_cancel_button.Text = "Cancel";
            this.steel_cancel_button.UseVisualStyleBackColor = true;
            this.steel_cancel_button.Click += new System.EventHandler(this.steel_cancel_button_Click);
            // 
            // no_top_bars
            // 
            this.no_top_bars.AutoSize = true;
            this.no_top_bars.Location = new System.Drawing.Point(12, 273);
            this.no_top_bars.Name = "no_top_bars";
            this.no_top_bars.Size = new System.Drawing.Size(99, 20);
            this.no_top_bars.TabIndex = 6;
            this.no_top_bars.Text = "No top bars";
            this.no_top_bars.UseVisualStyleBackColor = true;
            // 
            // Footing_Reinforcement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 305);
            this.Controls.Add(this.no_top_bars);
            this.Controls.Add(this.steel_cancel_button);
            this.Controls.Add(this.steel_ok_button);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Footing_Reinforcement";
            this.Text = "Reinforcement";
            this.groupBox1.ResumeLayout(false);
            this.T2_group.ResumeLayout(false);
            this.T2_group.PerformLayout();
            this.T1_group.ResumeLayout(false);
            this.T1_group.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.group_1.ResumeLayout(false);
            this.group_1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
