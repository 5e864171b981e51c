namespace StructCAD {
    partial class LayerMatchForm {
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
            library.DrawingClosing -= closeHandler;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.layermatch_delete = new System.Windows.Forms.Button();
            this.layermatch_save = new System.Windows.Forms.Button();
            this.layers_view = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.original_layer = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.new_layer = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.text_style = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dim_style = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.layermatch_run = new System.Windows.Forms.Button();
            this.layermatch_add = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.layermatch_selection_method = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.layers_view)).BeginInit();
            this.SuspendLayout();
            // 
            // layermatch_delete
            // 
            this.layermatch_delete.Location = new System.Drawing.Point(573, 84);
            this.layermatch_delete.Name = "layermatch_delete";
            this.layermatch_delete.Size = new System.Drawing.Size(114, 32);
            this.layermatch_delete.TabIndex = 1;
            this.layermatch_delete.Text = "Delete";
            this.layermatch_delete.UseVisualStyleBackColor = true;
            this.layermatch_delete.Click += new System.EventHandler(this.layermatch_delete_Click);
            // 
            // layermatch_save
            // 
            this.layermatch_save.Location = new System.Drawing.Point(573, 122);
            this.layermatch_save.Name = "layermatch_save";
            this.layermatch_save.Size = new System.Drawing.Size(114, 32);
            this.layermatch_save.TabIndex = 2;
            this.layermatch_save.Text = "Save";
            this.layermatch_save.UseVisualStyleBackColor = true;
            this.layermatch_save.Click += new System.EventHandler(this.layermatch_save_Click);
            // 
            // layers_view
            // 
            this.layers_view.AllowUserToAddRows = false;
            this.layers_view.AllowUserToDeleteRows = false;
            this.layers_view.AllowUserToResizeColumns = false;
            this.layers_view.AllowUserToResizeRows = false;
            this.layers_view.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.layers_view.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.original_layer,
            this.new_layer,
            this.text_style,
            this.dim_style});
            this.layers_view.Location = new System.Drawing.Point(12, 49);
            this.layers_view.MultiSelect = false;
            this.layers_view.Name = "layers_view";
            this.layers_view.RowHeadersWidth = 51;
            this.layers_view.RowTemplate.Height = 24;
            this.layers_view.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.layers_view.Size = new System.Drawing.Size(555, 276);
            this.layers_view.TabIndex = 0;
            this.layers_view.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.layers_view_CellEndEdit);
            // 
            // ID
            // 
            this.ID.Frozen = true;
            this.ID.HeaderText = "ID";
            this.ID.MinimumWidth = 6;
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 50;
            // 
            // original_layer
            // 
            this.original_layer.HeaderText = "Layer";
            this.original_layer.MinimumWidth = 6;
            this.original_layer.Name = "original_layer";
            this.original_layer.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.original_layer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.original_layer.Width = 125;
            // 
            // new_layer
            // 
            this.new_layer.HeaderText = "New Layer";
            this.new_layer.MinimumWidth = 6;
            this.new_layer.Name = "new_layer";
            this.new_layer.Width = 125;
            // 
            // text_style
            // 
            this.text_style.HeaderText = "Text Style";
            this.text_style.MinimumWidth = 6;
            this.text_style.Name = "text_style";
            this.text_style.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.text_style.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.text_style.Width = 125;
            // 
            // dim_style
            // 
            this.dim_style.HeaderText = "Dim Style";
            this.dim_style.MinimumWidth = 6;
            this.dim_style.Name = "dim_style";
            this.dim_style.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dim_style.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dim_style.Width = 125;
            // 
            // layermatch_run
            // 
            this.layermatch_run.Location = new System.Drawing.Point(573, 293);
            this.layermatch_run.Name = "layermatch_run";
            this.layermatch_run.Size = new System.Drawing.Size(114, 32);
            this.layermatch_run.TabIndex = 3;
            this.layermatch_run.Text = "Match";
            this.layermatch_run.UseVisualStyleBackColor = true;
            this.layermatch_run.Click += new System.EventHandler(this.layermatch_run_Click);
            // 
            // layermatch_add
            // 
            this.layermatch_add.Location = new System.Drawing.Point(573, 46);
            this.layermatch_add.Name = "layermatch_add";
            this.layermatch_add.Size = new System.Drawing.Size(114, 32);
            this.layermatch_add.TabIndex = 4;
            this.layermatch_add.Text = "Add";
            this.layermatch_add.UseVisualStyleBackColor = true;
            this.layermatch_add.Click += new System.EventHandler(this.layermatch_add_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft New Tai Lue", 9F);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(12, 339);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(315, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "*Use layer match to reassign layers in drawing.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(328, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Selection:";
            // 
            // layermatch_selection_method
            // 
            this.layermatch_selection_method.FormattingEnabled = true;
            this.layermatch_selection_method.Items.AddRange(new object[] {
            "Current Selection",
            "Model Space",
            "Paper Space",
            "Entire Drawing"});
            this.layermatch_selection_method.Location = new System.Drawing.Point(400, 12);
            this.layermatch_selection_method.Name = "layermatch_selection_method";
            this.layermatch_selection_method.Size = new System.Drawing.Size(166, 24);
            this.layermatch_selection_method.TabIndex = 7;
            // 
            // LayerMatchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 368);
            this.Controls.Add(this.layermatch_selection_method);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.layermatch_add);
            this.Controls.Add(this.layermatch_run);
            this.Controls.Add(this.layermatch_save);
            this.Controls.Add(this.layermatch_delete);
            this.Controls.Add(this.layers_view);
            this.MaximumSize = new System.Drawing.Size(717, 415);
            this.MinimumSize = new System.Drawing.Size(717, 415);
            this.Name = "LayerMatchForm";
            this.Text = "LayerMatch";
            ((System.ComponentModel.ISupportInitialize)(this.layers_view)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button layermatch_delete;
        private System.Windows.Forms.Button layermatch_save;
        private System.Windows.Forms.DataGridView layers_view;
        private System.Windows.Forms.Button layermatch_run;
        private System.Windows.Forms.Button layermatch_add;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox layermatch_selection_method;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewComboBoxColumn original_layer;
        private System.Windows.Forms.DataGridViewComboBoxColumn new_layer;
        private System.Windows.Forms.DataGridViewComboBoxColumn text_style;
        private System.Windows.Forms.DataGridViewComboBoxColumn dim_style;
    }
}
