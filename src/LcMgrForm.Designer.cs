namespace StructCAD {
    partial class LcMgrForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.email_box = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.password_box = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.key_box = new System.Windows.Forms.TextBox();
            this.activate_button = new System.Windows.Forms.Button();
            this.logout_button = new System.Windows.Forms.Button();
            this.status_label = new System.Windows.Forms.Label();
            this.message_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Email:";
            // 
            // email_box
            // 
            this.email_box.Location = new System.Drawing.Point(105, 12);
            this.email_box.Name = "email_box";
            this.email_box.Size = new System.Drawing.Size(343, 22);
            this.email_box.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Password:";
            // 
            // password_box
            // 
            this.password_box.Location = new System.Drawing.Point(105, 43);
            this.password_box.Name = "password_box";
            this.password_box.Size = new System.Drawing.Size(343, 22);
            this.password_box.TabIndex = 3;
            this.password_box.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Licence Key:";
            // 
            // key_box
            // 
            this.key_box.Location = new System.Drawing.Point(105, 74);
            this.key_box.Name = "key_box";
            this.key_box.Size = new System.Drawing.Size(343, 22);
            this.key_box.TabIndex = 5;
            // 
            // activate_button
            // 
            this.activate_button.Location = new System.Drawing.Point(253, 108);
            this.activate_button.Name = "activate_button";
            this.activate_button.Size = new System.Drawing.Size(95, 32);
            this.activate_button.TabIndex = 6;
            this.activate_button.Text = "Activate";
            this.activate_button.UseVisualStyleBackColor = true;
            this.activate_button.Click += new System.EventHandler(this.activate_button_Click);
            // 
            // logout_button
            // 
            this.logout_button.Location = new System.Drawing.Point(353, 108);
            this.logout_button.Name = "logout_button";
            this.logout_button.Size = new System.Drawing.Size(95, 32);
            this.logout_button.TabIndex = 7;
            this.logout_button.Text = "Logout";
            this.logout_button.UseVisualStyleBackColor = true;
            this.logout_button.Click += new System.EventHandler(this.logout_button_Click);
            // 
            // status_label
            // 
            this.status_label.Location = new System.Drawing.Point(12, 150);
            this.status_label.Name = "status_label";
            this.status_label.Size = new System.Drawing.Size(436, 20);
            this.status_label.TabIndex = 8;
            this.status_label.Text = "Status:";
            // 
            // message_label
            // 
            this.message_label.ForeColor = System.Drawing.Color.Blue;
            this.message_label.Location = new System.Drawing.Point(12, 175);
            this.message_label.Name = "message_label";
            this.message_label.Size = new System.Drawing.Size(436, 40);
            this.message_label.TabIndex = 9;
            // 
            // LcMgrForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 225);
            this.Controls.Add(this.message_label);
            this.Controls.Add(this.status_label);
            this.Controls.Add(this.logout_button);
            this.Controls.Add(this.activate_button);
            this.Controls.Add(this.key_box);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.password_box);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.email_box);
            this.Controls.Add(this.label1);
            this.MaximumSize = new System.Drawing.Size(478, 272);
            this.MinimumSize = new System.Drawing.Size(478, 272);
            this.Name = "LcMgrForm";
            this.Text = "StructCAD Licence";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox email_box;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox password_box;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox key_box;
        private System.Windows.Forms.Button activate_button;
        private System.Windows.Forms.Button logout_button;
        private System.Windows.Forms.Label status_label;
        private System.Windows.Forms.Label message_label;
    }
}
