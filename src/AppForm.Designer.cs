namespace StructCAD
{
    partial class AppForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            library.DrawingClosing -= closeHandler;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppForm));
            this.About = new System.Windows.Forms.TabControl();
            this.SectionsTab = new System.Windows.Forms.TabPage();
            this.save_sections = new System.Windows.Forms.Button();
            this.copy_section = new System.Windows.Forms.Button();
            this.section_settings = new System.Windows.Forms.Button();
            this.drawall_sections = new System.Windows.Forms.Button();
            this.draw_section = new System.Windows.Forms.Button();
            this.delete_section_button = new System.Windows.Forms.Button();
            this.add_section_button = new System.Windows.Forms.Button();
            this.sections_table = new System.Windows.Forms.DataGridView();
            this.SEC_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEC_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Member = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SEC_TYPE = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SEC_DIM1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEC_DIM2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEC_MAIN_BARS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEC_SIDE_BARS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEC_MIDDLE_BARS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEC_LINKS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.link_type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.columnsTab = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.add_storey = new System.Windows.Forms.Button();
            this.delete_storey = new System.Windows.Forms.Button();
            this.copy_storey = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.add_column = new System.Windows.Forms.Button();
            this.delete_column = new System.Windows.Forms.Button();
            this.copy_column = new System.Windows.Forms.Button();
            this.column_index = new System.Windows.Forms.Label();
            this.save_columns = new System.Windows.Forms.Button();
            this.column_name_box = new System.Windows.Forms.TextBox();
            this.ColumnList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.column_settings = new System.Windows.Forms.Button();
            this.drawall_column = new System.Windows.Forms.Button();
            this.draw_column = new System.Windows.Forms.Button();
            this.columns_table = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StoreyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SectionListCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Kicker = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SLAB_DEPTH1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SLAB_DEPTH2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BOTTOM_BEAM_DEPTH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BOTTOM_BEAM_WIDTH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TOP_BEAM_DEPTH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TOP_BEAM_WIDTH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TOP_SLAB_CHECK = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TOP_SLAB_DEPTH1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TOP_SLAB_DEPTH2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STOREY_OFFSET = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FootingsTab = new System.Windows.Forms.TabPage();
            this.footing_min_depth = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.footing_reinforcement = new System.Windows.Forms.Button();
            this.footing_depth = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.footing_width = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.footing_length = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.footing_center_stub = new System.Windows.Forms.Button();
            this.add_footing_stub = new System.Windows.Forms.Button();
            this.delete_footing_stub = new System.Windows.Forms.Button();
            this.copy_footing_stub = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.add_footing = new System.Windows.Forms.Button();
            this.delete_footing = new System.Windows.Forms.Button();
            this.copy_footing = new System.Windows.Forms.Button();
            this.footing_index = new System.Windows.Forms.Label();
            this.footing_save_button = new System.Windows.Forms.Button();
            this.footing_name_box = new System.Windows.Forms.TextBox();
            this.FootingList = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.footing_settings = new System.Windows.Forms.Button();
            this.drawall_footing = new System.Windows.Forms.Button();
            this.draw_footing = new System.Windows.Forms.Button();
            this.footings_table = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FootingSectionListCombo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.POSITION_X = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POSITION_Y = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STUB_KICKER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Slabs_Tab = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.slab_bar_mark = new System.Windows.Forms.TextBox();
            this.slab_solid_check = new System.Windows.Forms.CheckBox();
            this.slab_secondary_check = new System.Windows.Forms.CheckBox();
            this.slab_settings = new System.Windows.Forms.Button();
            this.slab_reinforcement = new System.Windows.Forms.Button();
            this.Button12 = new System.Windows.Forms.Button();
            this.Button13 = new System.Windows.Forms.Button();
            this.Button14 = new System.Windows.Forms.Button();
            this.Button15 = new System.Windows.Forms.Button();
            this.Button16 = new System.Windows.Forms.Button();
            this.Button17 = new System.Windows.Forms.Button();
            this.Button11 = new System.Windows.Forms.Button();
            this.Button10 = new System.Windows.Forms.Button();
            this.Button6 = new System.Windows.Forms.Button();
            this.Button7 = new System.Windows.Forms.Button();
            this.Button8 = new System.Windows.Forms.Button();
            this.Button9 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.Button4 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.Label28 = new System.Windows.Forms.Label();
            this.ToolsTab = new System.Windows.Forms.TabPage();
            this.txtlabel = new System.Windows.Forms.Label();
            this.DrawText = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.draw_section_hatch = new System.Windows.Forms.Button();
            this.load_default = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label_r = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.section_button = new System.Windows.Forms.Button();
            this.autoview = new System.Windows.Forms.Button();
            this.draw_rebar = new System.Windows.Forms.Button();
            this.draw_reinforcement_leader = new System.Windows.Forms.Button();
            this.draw_donuts = new System.Windows.Forms.Button();
            this.draw_beam_line = new System.Windows.Forms.Button();
            this.draw_grid_line = new System.Windows.Forms.Button();
            this.layer_order = new System.Windows.Forms.Button();
            this.layer_match = new System.Windows.Forms.Button();
            this.toolbox_settings = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lc_status = new System.Windows.Forms.Label();
            this.activate = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolbox = new System.Windows.Forms.ToolTip(this.components);
            this.About.SuspendLayout();
            this.SectionsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sections_table)).BeginInit();
            this.columnsTab.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columns_table)).BeginInit();
            this.FootingsTab.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footings_table)).BeginInit();
            this.Slabs_Tab.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.ToolsTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // About
            // 
            this.About.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.About.Controls.Add(this.SectionsTab);
            this.About.Controls.Add(this.columnsTab);
            this.About.Controls.Add(this.FootingsTab);
            this.About.Controls.Add(this.Slabs_Tab);
            this.About.Controls.Add(this.ToolsTab);
            this.About.Controls.Add(this.tabPage1);
            this.About.Location = new System.Drawing.Point(12, 12);
            this.About.Name = "About";
            this.About.SelectedIndex = 0;
            this.About.Size = new System.Drawing.Size(773, 436);
            this.About.TabIndex = 0;
            this.About.Selected += new System.Windows.Forms.TabControlEventHandler(this.Tabs_Selected);
            // 
            // SectionsTab
            // 
            this.SectionsTab.Controls.Add(this.save_sections);
            this.SectionsTab.Controls.Add(this.copy_section);
            this.SectionsTab.Controls.Add(this.section_settings);
            this.SectionsTab.Controls.Add(this.drawall_sections);
            this.SectionsTab.Controls.Add(this.draw_section);
            this.SectionsTab.Controls.Add(this.delete_section_button);
            this.SectionsTab.Controls.Add(this.add_section_button);
            this.SectionsTab.Controls.Add(this.sections_table);
            this.SectionsTab.Location = new System.Drawing.Point(4, 25);
            this.SectionsTab.Name = "SectionsTab";
            this.SectionsTab.Padding = new System.Windows.Forms.Padding(3);
            this.SectionsTab.Size = new System.Drawing.Size(765, 407);
            this.SectionsTab.TabIndex = 0;
            this.SectionsTab.Text = "Sections";
            this.SectionsTab.UseVisualStyleBackColor = true;
            // 
            // save_sections
            // 
            this.save_sections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.save_sections.Location = new System.Drawing.Point(656, 259);
            this.save_sections.Name = "save_sections";
            this.save_sections.Size = new System.Drawing.Size(105, 29);
            this.save_sections.TabIndex = 8;
            this.save_sections.Text = "Save";
            this.save_sections.UseVisualStyleBackColor = true;
            this.save_sections.Click += new System.EventHandler(this.save_sections_Click);
            // 
            // copy_section
            // 
            this.copy_section.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.copy_section.Location = new System.Drawing.Point(656, 78);
            this.copy_section.Name = "copy_section";
            this.copy_section.Size = new System.Drawing.Size(105, 29);
            this.copy_section.TabIndex = 6;
            this.copy_section.Text = "Copy";
            this.copy_section.UseVisualStyleBackColor = true;
            this.copy_section.Click += new System.EventHandler(this.copy_section_Click);
            // 
            // section_settings
            // 
            this.section_settings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.section_settings.Location = new System.Drawing.Point(656, 199);
            this.section_settings.Name = "section_settings";
            this.section_settings.Size = new System.Drawing.Size(105, 29);
            this.section_settings.TabIndex = 5;
            this.section_settings.Text = "Settings";
            this.section_settings.UseVisualStyleBackColor = true;
            this.section_settings.Click += new System.EventHandler(this.section_settings_Click);
            // 
            // drawall_sections
            // 
            this.drawall_sections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drawall_sections.Location = new System.Drawing.Point(656, 147);
            this.drawall_sections.Name = "drawall_sections";
            this.drawall_sections.Size = new System.Drawing.Size(105, 29);
            this.drawall_sections.TabIndex = 4;
            this.drawall_sections.Text = "DrawAll";
            this.drawall_sections.UseVisualStyleBackColor = true;
            this.drawall_sections.Click += new System.EventHandler(this.drawall_sections_Click);
            // 
            // draw_section
            // 
            this.draw_section.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.draw_section.Location = new System.Drawing.Point(656, 112);
            this.draw_section.Name = "draw_section";
            this.draw_section.Size = new System.Drawing.Size(105, 29);
            this.draw_section.TabIndex = 3;
            this.draw_section.Text = "Draw";
            this.draw_section.UseVisualStyleBackColor = true;
            this.draw_section.Click += new System.EventHandler(this.draw_section_Click);
            // 
            // delete_section_button
            // 
            this.delete_section_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delete_section_button.Location = new System.Drawing.Point(656, 43);
            this.delete_section_button.Name = "delete_section_button";
            this.delete_section_button.Size = new System.Drawing.Size(105, 29);
            this.delete_section_button.TabIndex = 2;
            this.delete_section_button.Text = "Delete";
            this.delete_section_button.UseVisualStyleBackColor = true;
            this.delete_section_button.Click += new System.EventHandler(this.delete_section_button_Click);
            // 
            // add_section_button
            // 
            this.add_section_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.add_section_button.Location = new System.Drawing.Point(656, 8);
            this.add_section_button.Name = "add_section_button";
            this.add_section_button.Size = new System.Drawing.Size(105, 29);
            this.add_section_button.TabIndex = 1;
            this.add_section_button.Text = "Add";
            this.add_section_button.UseVisualStyleBackColor = true;
            this.add_section_button.Click += new System.EventHandler(this.add_section_button_Click);
            // 
            // sections_table
            // 
            this.sections_table.AllowUserToAddRows = false;
            this.sections_table.AllowUserToDeleteRows = false;
            this.sections_table.AllowUserToResizeRows = false;
            this.sections_table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sections_table.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.sections_table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sections_table.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SEC_ID,
            this.SEC_NAME,
            this.Member,
            this.SEC_TYPE,
            this.SEC_DIM1,
            this.SEC_DIM2,
            this.SEC_MAIN_BARS,
            this.SEC_SIDE_BARS,
            this.SEC_MIDDLE_BARS,
            this.SEC_LINKS,
            this.link_type});
            this.sections_table.Location = new System.Drawing.Point(3, 3);
            this.sections_table.MultiSelect = false;
            this.sections_table.Name = "sections_table";
            this.sections_table.RowHeadersWidth = 51;
            this.sections_table.RowTemplate.Height = 24;
            this.sections_table.Size = new System.Drawing.Size(613, 395);
            this.sections_table.TabIndex = 0;
            this.sections_table.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.sections_table_CellEndEdit);
            // 
            // SEC_ID
            // 
            this.SEC_ID.HeaderText = "ID";
            this.SEC_ID.MinimumWidth = 6;
            this.SEC_ID.Name = "SEC_ID";
            this.SEC_ID.ReadOnly = true;
            this.SEC_ID.ToolTipText = "this is the section id.";
            this.SEC_ID.Width = 49;
            // 
            // SEC_NAME
            // 
            this.SEC_NAME.HeaderText = "NAME";
            this.SEC_NAME.MinimumWidth = 6;
            this.SEC_NAME.Name = "SEC_NAME";
            this.SEC_NAME.ToolTipText = "this is the name of the section.eg. SEC, S1,S2 ,etc.";
            this.SEC_NAME.Width = 75;
            // 
            // Member
            // 
            this.Member.HeaderText = "MEMBER";
            this.Member.Items.AddRange(new object[] {
            "Beam",
            "Column"});
            this.Member.MinimumWidth = 6;
            this.Member.Name = "Member";
            this.Member.ToolTipText = "this is the type of element the section belongs to. This can be a column or beam.";
            this.Member.Width = 72;
            // 
            // SEC_TYPE
            // 
            this.SEC_TYPE.HeaderText = "SHAPE";
            this.SEC_TYPE.Items.AddRange(new object[] {
            "Rectangular",
            "Circular"});
            this.SEC_TYPE.MinimumWidth = 6;
            this.SEC_TYPE.Name = "SEC_TYPE";
            this.SEC_TYPE.ToolTipText = "this is the shape of the section. it is either circular or rectangular.";
            this.SEC_TYPE.Width = 59;
            // 
            // SEC_DIM1
            // 
            this.SEC_DIM1.HeaderText = "DIM1";
            this.SEC_DIM1.MinimumWidth = 6;
            this.SEC_DIM1.Name = "SEC_DIM1";
            this.SEC_DIM1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SEC_DIM1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SEC_DIM1.ToolTipText = "this is the width or diameter of the section. It is measured along the x axis.";
            this.SEC_DIM1.Width = 44;
            // 
            // SEC_DIM2
            // 
            this.SEC_DIM2.HeaderText = "DIM2";
            this.SEC_DIM2.MinimumWidth = 6;
            this.SEC_DIM2.Name = "SEC_DIM2";
            this.SEC_DIM2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SEC_DIM2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SEC_DIM2.ToolTipText = "this is depth or height of the section. it is measured along the y-axis.";
            this.SEC_DIM2.Width = 44;
            // 
            // SEC_MAIN_BARS
            // 
            this.SEC_MAIN_BARS.HeaderText = "MAIN REBARS";
            this.SEC_MAIN_BARS.MinimumWidth = 6;
            this.SEC_MAIN_BARS.Name = "SEC_MAIN_BARS";
            this.SEC_MAIN_BARS.ToolTipText = "these are main steel bars of section. For a rectangular section, it is main corner bars, which can input as \"4T16\". For the circular section, it is the total main bars.e.g \"8T16\".";
            this.SEC_MAIN_BARS.Width = 118;
            // 
            // SEC_SIDE_BARS
            // 
            this.SEC_SIDE_BARS.HeaderText = "SIDE BARS";
            this.SEC_SIDE_BARS.MinimumWidth = 6;
            this.SEC_SIDE_BARS.Name = "SEC_SIDE_BARS";
            this.SEC_SIDE_BARS.ToolTipText = "these are the bars on the side of the section along its depth or height. It can be enter as \"3T12.\"";
            this.SEC_SIDE_BARS.Width = 99;
            // 
            // SEC_MIDDLE_BARS
            // 
            this.SEC_MIDDLE_BARS.HeaderText = "MIDDLE BARS";
            this.SEC_MIDDLE_BARS.MinimumWidth = 6;
            this.SEC_MIDDLE_BARS.Name = "SEC_MIDDLE_BARS";
            this.SEC_MIDDLE_BARS.ToolTipText = "these are the middle bars at the top and bottom along the width. They are placed between the main corner bars. This can be entered as \"3T16\".";
            this.SEC_MIDDLE_BARS.Width = 116;
            // 
            // SEC_LINKS
            // 
            this.SEC_LINKS.HeaderText = "LINKS";
            this.SEC_LINKS.MinimumWidth = 6;
            this.SEC_LINKS.Name = "SEC_LINKS";
            this.SEC_LINKS.ToolTipText = "this is the size and spacing of the links/ shear reinforcement for the section. It should be entered as \"T8-150\" or \"R8-150\" ";
            this.SEC_LINKS.Width = 73;
            // 
            // link_type
            // 
            this.link_type.HeaderText = "LINK TYPE";
            this.link_type.Items.AddRange(new object[] {
            "Single",
            "Double"});
            this.link_type.MinimumWidth = 6;
            this.link_type.Name = "link_type";
            this.link_type.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.link_type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.link_type.ToolTipText = "this defines the type of link to added to the section. If \"Double\" is selected, small internal links will also be drawn. If \"Single\" is selected only the outer links will be drawn.";
            this.link_type.Width = 95;
            // 
            // columnsTab
            // 
            this.columnsTab.Controls.Add(this.groupBox2);
            this.columnsTab.Controls.Add(this.groupBox1);
            this.columnsTab.Controls.Add(this.column_index);
            this.columnsTab.Controls.Add(this.save_columns);
            this.columnsTab.Controls.Add(this.column_name_box);
            this.columnsTab.Controls.Add(this.ColumnList);
            this.columnsTab.Controls.Add(this.label3);
            this.columnsTab.Controls.Add(this.label2);
            this.columnsTab.Controls.Add(this.label1);
            this.columnsTab.Controls.Add(this.column_settings);
            this.columnsTab.Controls.Add(this.drawall_column);
            this.columnsTab.Controls.Add(this.draw_column);
            this.columnsTab.Controls.Add(this.columns_table);
            this.columnsTab.Location = new System.Drawing.Point(4, 25);
            this.columnsTab.Name = "columnsTab";
            this.columnsTab.Size = new System.Drawing.Size(765, 407);
            this.columnsTab.TabIndex = 2;
            this.columnsTab.Text = "Columns";
            this.columnsTab.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.add_storey);
            this.groupBox2.Controls.Add(this.delete_storey);
            this.groupBox2.Controls.Add(this.copy_storey);
            this.groupBox2.Location = new System.Drawing.Point(634, 172);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(116, 125);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Storey";
            // 
            // add_storey
            // 
            this.add_storey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.add_storey.Location = new System.Drawing.Point(3, 21);
            this.add_storey.Name = "add_storey";
            this.add_storey.Size = new System.Drawing.Size(105, 29);
            this.add_storey.TabIndex = 7;
            this.add_storey.Text = "Add Storey";
            this.add_storey.UseVisualStyleBackColor = true;
            this.add_storey.Click += new System.EventHandler(this.add_storey_Click);
            // 
            // delete_storey
            // 
            this.delete_storey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delete_storey.Location = new System.Drawing.Point(3, 56);
            this.delete_storey.Name = "delete_storey";
            this.delete_storey.Size = new System.Drawing.Size(105, 29);
            this.delete_storey.TabIndex = 8;
            this.delete_storey.Text = "Delete Storey";
            this.delete_storey.UseVisualStyleBackColor = true;
            this.delete_storey.Click += new System.EventHandler(this.delete_storey_Click);
            // 
            // copy_storey
            // 
            this.copy_storey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.copy_storey.Location = new System.Drawing.Point(3, 91);
            this.copy_storey.Name = "copy_storey";
            this.copy_storey.Size = new System.Drawing.Size(105, 29);
            this.copy_storey.TabIndex = 12;
            this.copy_storey.Text = "Copy Storey";
            this.copy_storey.UseVisualStyleBackColor = true;
            this.copy_storey.Click += new System.EventHandler(this.copy_storey_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.add_column);
            this.groupBox1.Controls.Add(this.delete_column);
            this.groupBox1.Controls.Add(this.copy_column);
            this.groupBox1.Location = new System.Drawing.Point(634, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(116, 125);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Column";
            // 
            // add_column
            // 
            this.add_column.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.add_column.Location = new System.Drawing.Point(3, 21);
            this.add_column.Name = "add_column";
            this.add_column.Size = new System.Drawing.Size(105, 29);
            this.add_column.TabIndex = 7;
            this.add_column.Text = "Add Column";
            this.add_column.UseVisualStyleBackColor = true;
            this.add_column.Click += new System.EventHandler(this.add_column_Click_1);
            // 
            // delete_column
            // 
            this.delete_column.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delete_column.Location = new System.Drawing.Point(3, 56);
            this.delete_column.Name = "delete_column";
            this.delete_column.Size = new System.Drawing.Size(105, 29);
            this.delete_column.TabIndex = 8;
            this.delete_column.Text = "Delete Column";
            this.delete_column.UseVisualStyleBackColor = true;
            this.delete_column.Click += new System.EventHandler(this.delete_column_Click_1);
            // 
            // copy_column
            // 
            this.copy_column.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.copy_column.Location = new System.Drawing.Point(3, 91);
            this.copy_column.Name = "copy_column";
            this.copy_column.Size = new System.Drawing.Size(105, 29);
            this.copy_column.TabIndex = 12;
            this.copy_column.Text = "Copy Column";
            this.copy_column.UseVisualStyleBackColor = true;
            this.copy_column.Click += new System.EventHandler(this.copy_column_Click_1);
            // 
            // column_index
            // 
            this.column_index.AutoSize = true;
            this.column_index.Location = new System.Drawing.Point(18, 18);
            this.column_index.Name = "column_index";
            this.column_index.Size = new System.Drawing.Size(10, 16);
            this.column_index.TabIndex = 23;
            this.column_index.Text = ":";
            // 
            // save_columns
            // 
            this.save_columns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.save_columns.Location = new System.Drawing.Point(637, 8);
            this.save_columns.Name = "save_columns";
            this.save_columns.Size = new System.Drawing.Size(105, 29);
            this.save_columns.TabIndex = 18;
            this.save_columns.Text = "Save";
            this.save_columns.UseVisualStyleBackColor = true;
            this.save_columns.Click += new System.EventHandler(this.save_columns_Click);
            // 
            // column_name_box
            // 
            this.column_name_box.Location = new System.Drawing.Point(127, 15);
            this.column_name_box.Name = "column_name_box";
            this.column_name_box.Size = new System.Drawing.Size(208, 22);
            this.column_name_box.TabIndex = 17;
            this.column_name_box.TextChanged += new System.EventHandler(this.column_name_box_TextChanged);
            // 
            // ColumnList
            // 
            this.ColumnList.FormattingEnabled = true;
            this.ColumnList.Location = new System.Drawing.Point(441, 15);
            this.ColumnList.Name = "ColumnList";
            this.ColumnList.Size = new System.Drawing.Size(175, 24);
            this.ColumnList.TabIndex = 16;
            this.ColumnList.SelectedValueChanged += new System.EventHandler(this.ColumnList_SelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(380, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 16);
            this.label3.TabIndex = 15;
            this.label3.Text = "Column:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 16);
            this.label2.TabIndex = 14;
            this.label2.Text = "ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Name:";
            // 
            // column_settings
            // 
            this.column_settings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.column_settings.Location = new System.Drawing.Point(637, 372);
            this.column_settings.Name = "column_settings";
            this.column_settings.Size = new System.Drawing.Size(105, 29);
            this.column_settings.TabIndex = 11;
            this.column_settings.Text = "Settings";
            this.column_settings.UseVisualStyleBackColor = true;
            this.column_settings.Click += new System.EventHandler(this.column_settings_Click);
            // 
            // drawall_column
            // 
            this.drawall_column.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drawall_column.Location = new System.Drawing.Point(637, 337);
            this.drawall_column.Name = "drawall_column";
            this.drawall_column.Size = new System.Drawing.Size(105, 29);
            this.drawall_column.TabIndex = 10;
            this.drawall_column.Text = "DrawAll";
            this.drawall_column.UseVisualStyleBackColor = true;
            this.drawall_column.Click += new System.EventHandler(this.drawall_column_Click);
            // 
            // draw_column
            // 
            this.draw_column.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.draw_column.Location = new System.Drawing.Point(637, 303);
            this.draw_column.Name = "draw_column";
            this.draw_column.Size = new System.Drawing.Size(105, 29);
            this.draw_column.TabIndex = 9;
            this.draw_column.Text = "Draw";
            this.draw_column.UseVisualStyleBackColor = true;
            this.draw_column.Click += new System.EventHandler(this.draw_column_Click);
            // 
            // columns_table
            // 
            this.columns_table.AllowUserToAddRows = false;
            this.columns_table.AllowUserToDeleteRows = false;
            this.columns_table.AllowUserToResizeRows = false;
            this.columns_table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.columns_table.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.columns_table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.columns_table.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.StoreyName,
            this.ColumnHeight,
            this.SectionListCombo,
            this.Kicker,
            this.SLAB_DEPTH1,
            this.SLAB_DEPTH2,
            this.BOTTOM_BEAM_DEPTH,
            this.BOTTOM_BEAM_WIDTH,
            this.TOP_BEAM_DEPTH,
            this.TOP_BEAM_WIDTH,
            this.TOP_SLAB_CHECK,
            this.TOP_SLAB_DEPTH1,
            this.TOP_SLAB_DEPTH2,
            this.STOREY_OFFSET});
            this.columns_table.Location = new System.Drawing.Point(3, 54);
            this.columns_table.MultiSelect = false;
            this.columns_table.Name = "columns_table";
            this.columns_table.RowHeadersWidth = 51;
            this.columns_table.RowTemplate.Height = 24;
            this.columns_table.Size = new System.Drawing.Size(610, 350);
            this.columns_table.TabIndex = 1;
            this.columns_table.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.columns_table_CellEndEdit);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "STOREY ID";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // StoreyName
            // 
            this.StoreyName.HeaderText = "NAME";
            this.StoreyName.MinimumWidth = 6;
            this.StoreyName.Name = "StoreyName";
            this.StoreyName.Width = 75;
            // 
            // ColumnHeight
            // 
            this.ColumnHeight.HeaderText = "HEIGHT";
            this.ColumnHeight.MinimumWidth = 6;
            this.ColumnHeight.Name = "ColumnHeight";
            this.ColumnHeight.Width = 87;
            // 
            // SectionListCombo
            // 
            this.SectionListCombo.HeaderText = "SECTION";
            this.SectionListCombo.MinimumWidth = 6;
            this.SectionListCombo.Name = "SectionListCombo";
            this.SectionListCombo.Width = 72;
            // 
            // Kicker
            // 
            this.Kicker.HeaderText = "KICKER";
            this.Kicker.MinimumWidth = 6;
            this.Kicker.Name = "Kicker";
            this.Kicker.Width = 83;
            // 
            // SLAB_DEPTH1
            // 
            this.SLAB_DEPTH1.HeaderText = "SLAB DEPTH (LEFT)";
            this.SLAB_DEPTH1.MinimumWidth = 6;
            this.SLAB_DEPTH1.Name = "SLAB_DEPTH1";
            this.SLAB_DEPTH1.Width = 150;
            // 
            // SLAB_DEPTH2
            // 
            this.SLAB_DEPTH2.HeaderText = "SLAB DEPTH(RIGHT)";
            this.SLAB_DEPTH2.MinimumWidth = 6;
            this.SLAB_DEPTH2.Name = "SLAB_DEPTH2";
            this.SLAB_DEPTH2.Width = 155;
            // 
            // BOTTOM_BEAM_DEPTH
            // 
            this.BOTTOM_BEAM_DEPTH.HeaderText = "BOTTOM BEAM DEPTH";
            this.BOTTOM_BEAM_DEPTH.MinimumWidth = 6;
            this.BOTTOM_BEAM_DEPTH.Name = "BOTTOM_BEAM_DEPTH";
            this.BOTTOM_BEAM_DEPTH.Width = 127;
            // 
            // BOTTOM_BEAM_WIDTH
            // 
            this.BOTTOM_BEAM_WIDTH.HeaderText = "BOTTOM_BEAM_WIDTH";
            this.BOTTOM_BEAM_WIDTH.MinimumWidth = 6;
            this.BOTTOM_BEAM_WIDTH.Name = "BOTTOM_BEAM_WIDTH";
            this.BOTTOM_BEAM_WIDTH.Width = 191;
            // 
            // TOP_BEAM_DEPTH
            // 
            this.TOP_BEAM_DEPTH.HeaderText = "TOP BEAM DEPTH";
            this.TOP_BEAM_DEPTH.MinimumWidth = 6;
            this.TOP_BEAM_DEPTH.Name = "TOP_BEAM_DEPTH";
            this.TOP_BEAM_DEPTH.Width = 142;
            // 
            // TOP_BEAM_WIDTH
            // 
            this.TOP_BEAM_WIDTH.HeaderText = "TOP BEAM WIDTH";
            this.TOP_BEAM_WIDTH.MinimumWidth = 6;
            this.TOP_BEAM_WIDTH.Name = "TOP_BEAM_WIDTH";
            this.TOP_BEAM_WIDTH.ReadOnly = true;
            this.TOP_BEAM_WIDTH.Width = 140;
            // 
            // TOP_SLAB_CHECK
            // 
            this.TOP_SLAB_CHECK.FalseValue = "false";
            this.TOP_SLAB_CHECK.HeaderText = "HAS TOP SLAB";
            this.TOP_SLAB_CHECK.IndeterminateValue = "false";
            this.TOP_SLAB_CHECK.MinimumWidth = 6;
            this.TOP_SLAB_CHECK.Name = "TOP_SLAB_CHECK";
            this.TOP_SLAB_CHECK.TrueValue = "true";
            this.TOP_SLAB_CHECK.Width = 98;
            // 
            // TOP_SLAB_DEPTH1
            // 
            this.TOP_SLAB_DEPTH1.HeaderText = "TOP SLAB DEPTH(LEFT)";
            this.TOP_SLAB_DEPTH1.MinimumWidth = 6;
            this.TOP_SLAB_DEPTH1.Name = "TOP_SLAB_DEPTH1";
            this.TOP_SLAB_DEPTH1.ReadOnly = true;
            this.TOP_SLAB_DEPTH1.Width = 175;
            // 
            // TOP_SLAB_DEPTH2
            // 
            this.TOP_SLAB_DEPTH2.HeaderText = "TOP SLAB DEPTH(RIGHT)";
            this.TOP_SLAB_DEPTH2.MinimumWidth = 6;
            this.TOP_SLAB_DEPTH2.Name = "TOP_SLAB_DEPTH2";
            this.TOP_SLAB_DEPTH2.ReadOnly = true;
            this.TOP_SLAB_DEPTH2.Width = 183;
            // 
            // STOREY_OFFSET
            // 
            this.STOREY_OFFSET.HeaderText = "STOREY OFFSET";
            this.STOREY_OFFSET.MinimumWidth = 6;
            this.STOREY_OFFSET.Name = "STOREY_OFFSET";
            this.STOREY_OFFSET.Width = 136;
            // 
            // FootingsTab
            // 
            this.FootingsTab.Controls.Add(this.footing_min_depth);
            this.FootingsTab.Controls.Add(this.label11);
            this.FootingsTab.Controls.Add(this.footing_reinforcement);
            this.FootingsTab.Controls.Add(this.footing_depth);
            this.FootingsTab.Controls.Add(this.label10);
            this.FootingsTab.Controls.Add(this.footing_width);
            this.FootingsTab.Controls.Add(this.label9);
            this.FootingsTab.Controls.Add(this.footing_length);
            this.FootingsTab.Controls.Add(this.label8);
            this.FootingsTab.Controls.Add(this.groupBox3);
            this.FootingsTab.Controls.Add(this.groupBox4);
            this.FootingsTab.Controls.Add(this.footing_index);
            this.FootingsTab.Controls.Add(this.footing_save_button);
            this.FootingsTab.Controls.Add(this.footing_name_box);
            this.FootingsTab.Controls.Add(this.FootingList);
            this.FootingsTab.Controls.Add(this.label5);
            this.FootingsTab.Controls.Add(this.label6);
            this.FootingsTab.Controls.Add(this.label7);
            this.FootingsTab.Controls.Add(this.footing_settings);
            this.FootingsTab.Controls.Add(this.drawall_footing);
            this.FootingsTab.Controls.Add(this.draw_footing);
            this.FootingsTab.Controls.Add(this.footings_table);
            this.FootingsTab.Location = new System.Drawing.Point(4, 25);
            this.FootingsTab.Name = "FootingsTab";
            this.FootingsTab.Size = new System.Drawing.Size(765, 407);
            this.FootingsTab.TabIndex = 3;
            this.FootingsTab.Text = "Footings";
            this.FootingsTab.UseVisualStyleBackColor = true;
            // 
            // footing_min_depth
            // 
            this.footing_min_depth.Location = new System.Drawing.Point(544, 54);
            this.footing_min_depth.Name = "footing_min_depth";
            this.footing_min_depth.Size = new System.Drawing.Size(78, 22);
            this.footing_min_depth.TabIndex = 47;
            this.footing_min_depth.TextChanged += new System.EventHandler(this.footing_min_depth_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(465, 57);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 16);
            this.label11.TabIndex = 46;
            this.label11.Text = "Min. Depth:";
            // 
            // footing_reinforcement
            // 
            this.footing_reinforcement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.footing_reinforcement.Location = new System.Drawing.Point(646, 51);
            this.footing_reinforcement.Name = "footing_reinforcement";
            this.footing_reinforcement.Size = new System.Drawing.Size(105, 29);
            this.footing_reinforcement.TabIndex = 45;
            this.footing_reinforcement.Text = "Reinforcement";
            this.footing_reinforcement.UseVisualStyleBackColor = true;
            this.footing_reinforcement.Click += new System.EventHandler(this.footing_reinforcement_Click);
            // 
            // footing_depth
            // 
            this.footing_depth.Location = new System.Drawing.Point(372, 54);
            this.footing_depth.Name = "footing_depth";
            this.footing_depth.Size = new System.Drawing.Size(87, 22);
            this.footing_depth.TabIndex = 44;
            this.footing_depth.TextChanged += new System.EventHandler(this.footing_depth_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(320, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(46, 16);
            this.label10.TabIndex = 43;
            this.label10.Text = "Depth:";
            // 
            // footing_width
            // 
            this.footing_width.Location = new System.Drawing.Point(215, 54);
            this.footing_width.Name = "footing_width";
            this.footing_width.Size = new System.Drawing.Size(86, 22);
            this.footing_width.TabIndex = 42;
            this.footing_width.TextChanged += new System.EventHandler(this.footing_width_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(165, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 16);
            this.label9.TabIndex = 41;
            this.label9.Text = "Width:";
            // 
            // footing_length
            // 
            this.footing_length.Location = new System.Drawing.Point(67, 54);
            this.footing_length.Name = "footing_length";
            this.footing_length.Size = new System.Drawing.Size(83, 22);
            this.footing_length.TabIndex = 40;
            this.footing_length.TextChanged += new System.EventHandler(this.footing_length_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 16);
            this.label8.TabIndex = 39;
            this.label8.Text = "Length:";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.footing_center_stub);
            this.groupBox3.Controls.Add(this.add_footing_stub);
            this.groupBox3.Controls.Add(this.delete_footing_stub);
            this.groupBox3.Controls.Add(this.copy_footing_stub);
            this.groupBox3.Location = new System.Drawing.Point(496, 113);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(116, 158);
            this.groupBox3.TabIndex = 38;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Stub";
            // 
            // footing_center_stub
            // 
            this.footing_center_stub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.footing_center_stub.Location = new System.Drawing.Point(3, 123);
            this.footing_center_stub.Name = "footing_center_stub";
            this.footing_center_stub.Size = new System.Drawing.Size(105, 29);
            this.footing_center_stub.TabIndex = 48;
            this.footing_center_stub.Text = "Center Stub";
            this.footing_center_stub.UseVisualStyleBackColor = true;
            this.footing_center_stub.Click += new System.EventHandler(this.footing_center_stub_Click);
            // 
            // add_footing_stub
            // 
            this.add_footing_stub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.add_footing_stub.Location = new System.Drawing.Point(3, 21);
            this.add_footing_stub.Name = "add_footing_stub";
            this.add_footing_stub.Size = new System.Drawing.Size(105, 29);
            this.add_footing_stub.TabIndex = 7;
            this.add_footing_stub.Text = "Add Stub";
            this.add_footing_stub.UseVisualStyleBackColor = true;
            this.add_footing_stub.Click += new System.EventHandler(this.add_footing_stub_Click);
            // 
            // delete_footing_stub
            // 
            this.delete_footing_stub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delete_footing_stub.Location = new System.Drawing.Point(3, 56);
            this.delete_footing_stub.Name = "delete_footing_stub";
            this.delete_footing_stub.Size = new System.Drawing.Size(105, 29);
            this.delete_footing_stub.TabIndex = 8;
            this.delete_footing_stub.Text = "Delete Stub";
            this.delete_footing_stub.UseVisualStyleBackColor = true;
            this.delete_footing_stub.Click += new System.EventHandler(this.delete_footing_stub_Click);
            // 
            // copy_footing_stub
            // 
            this.copy_footing_stub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.copy_footing_stub.Location = new System.Drawing.Point(3, 91);
            this.copy_footing_stub.Name = "copy_footing_stub";
            this.copy_footing_stub.Size = new System.Drawing.Size(105, 29);
            this.copy_footing_stub.TabIndex = 12;
            this.copy_footing_stub.Text = "Copy Stub";
            this.copy_footing_stub.UseVisualStyleBackColor = true;
            this.copy_footing_stub.Click += new System.EventHandler(this.copy_footing_stub_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.add_footing);
            this.groupBox4.Controls.Add(this.delete_footing);
            this.groupBox4.Controls.Add(this.copy_footing);
            this.groupBox4.Location = new System.Drawing.Point(643, 113);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(116, 125);
            this.groupBox4.TabIndex = 37;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Footing";
            // 
            // add_footing
            // 
            this.add_footing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.add_footing.Location = new System.Drawing.Point(3, 21);
            this.add_footing.Name = "add_footing";
            this.add_footing.Size = new System.Drawing.Size(105, 29);
            this.add_footing.TabIndex = 7;
            this.add_footing.Text = "Add Footing";
            this.add_footing.UseVisualStyleBackColor = true;
            this.add_footing.Click += new System.EventHandler(this.add_footing_Click);
            // 
            // delete_footing
            // 
            this.delete_footing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delete_footing.Location = new System.Drawing.Point(3, 56);
            this.delete_footing.Name = "delete_footing";
            this.delete_footing.Size = new System.Drawing.Size(105, 29);
            this.delete_footing.TabIndex = 8;
            this.delete_footing.Text = "Delete Footing";
            this.delete_footing.UseVisualStyleBackColor = true;
            this.delete_footing.Click += new System.EventHandler(this.delete_footing_Click);
            // 
            // copy_footing
            // 
            this.copy_footing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.copy_footing.Location = new System.Drawing.Point(3, 91);
            this.copy_footing.Name = "copy_footing";
            this.copy_footing.Size = new System.Drawing.Size(105, 29);
            this.copy_footing.TabIndex = 12;
            this.copy_footing.Text = "Copy Footing";
            this.copy_footing.UseVisualStyleBackColor = true;
            this.copy_footing.Click += new System.EventHandler(this.copy_footing_Click);
            // 
            // footing_index
            // 
            this.footing_index.AutoSize = true;
            this.footing_index.Location = new System.Drawing.Point(24, 15);
            this.footing_index.Name = "footing_index";
            this.footing_index.Size = new System.Drawing.Size(10, 16);
            this.footing_index.TabIndex = 36;
            this.footing_index.Text = ":";
            // 
            // footing_save_button
            // 
            this.footing_save_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.footing_save_button.Location = new System.Drawing.Point(643, 9);
            this.footing_save_button.Name = "footing_save_button";
            this.footing_save_button.Size = new System.Drawing.Size(105, 29);
            this.footing_save_button.TabIndex = 35;
            this.footing_save_button.Text = "Save";
            this.footing_save_button.UseVisualStyleBackColor = true;
            this.footing_save_button.Click += new System.EventHandler(this.footing_save_button_Click);
            // 
            // footing_name_box
            // 
            this.footing_name_box.Location = new System.Drawing.Point(133, 12);
            this.footing_name_box.Name = "footing_name_box";
            this.footing_name_box.Size = new System.Drawing.Size(208, 22);
            this.footing_name_box.TabIndex = 34;
            this.footing_name_box.TextChanged += new System.EventHandler(this.footing_name_box_TextChanged);
            // 
            // FootingList
            // 
            this.FootingList.FormattingEnabled = true;
            this.FootingList.Location = new System.Drawing.Point(447, 12);
            this.FootingList.Name = "FootingList";
            this.FootingList.Size = new System.Drawing.Size(175, 24);
            this.FootingList.TabIndex = 33;
            this.FootingList.SelectedValueChanged += new System.EventHandler(this.FootingList_SelectedValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(386, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 16);
            this.label5.TabIndex = 32;
            this.label5.Text = "Footing:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 16);
            this.label6.TabIndex = 31;
            this.label6.Text = "ID";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(80, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 16);
            this.label7.TabIndex = 30;
            this.label7.Text = "Name:";
            // 
            // footing_settings
            // 
            this.footing_settings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.footing_settings.Location = new System.Drawing.Point(646, 351);
            this.footing_settings.Name = "footing_settings";
            this.footing_settings.Size = new System.Drawing.Size(105, 29);
            this.footing_settings.TabIndex = 29;
            this.footing_settings.Text = "Settings";
            this.footing_settings.UseVisualStyleBackColor = true;
            this.footing_settings.Click += new System.EventHandler(this.footing_settings_Click);
            // 
            // drawall_footing
            // 
            this.drawall_footing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.drawall_footing.Location = new System.Drawing.Point(646, 316);
            this.drawall_footing.Name = "drawall_footing";
            this.drawall_footing.Size = new System.Drawing.Size(105, 29);
            this.drawall_footing.TabIndex = 28;
            this.drawall_footing.Text = "DrawAll";
            this.drawall_footing.UseVisualStyleBackColor = true;
            this.drawall_footing.Click += new System.EventHandler(this.drawall_footing_Click);
            // 
            // draw_footing
            // 
            this.draw_footing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.draw_footing.Location = new System.Drawing.Point(646, 282);
            this.draw_footing.Name = "draw_footing";
            this.draw_footing.Size = new System.Drawing.Size(105, 29);
            this.draw_footing.TabIndex = 27;
            this.draw_footing.Text = "Draw";
            this.draw_footing.UseVisualStyleBackColor = true;
            this.draw_footing.Click += new System.EventHandler(this.draw_footing_Click);
            // 
            // footings_table
            // 
            this.footings_table.AllowUserToAddRows = false;
            this.footings_table.AllowUserToDeleteRows = false;
            this.footings_table.AllowUserToResizeRows = false;
            this.footings_table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.footings_table.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.footings_table.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.footings_table.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.FootingSectionListCombo,
            this.POSITION_X,
            this.POSITION_Y,
            this.STUB_KICKER});
            this.footings_table.Location = new System.Drawing.Point(12, 100);
            this.footings_table.MultiSelect = false;
            this.footings_table.Name = "footings_table";
            this.footings_table.RowHeadersWidth = 51;
            this.footings_table.RowTemplate.Height = 24;
            this.footings_table.Size = new System.Drawing.Size(456, 285);
            this.footings_table.TabIndex = 26;
            this.footings_table.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.footings_table_CellEndEdit);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "STUB ID";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 89;
            // 
            // FootingSectionListCombo
            // 
            this.FootingSectionListCombo.HeaderText = "SECTION";
            this.FootingSectionListCombo.MinimumWidth = 6;
            this.FootingSectionListCombo.Name = "FootingSectionListCombo";
            this.FootingSectionListCombo.Width = 72;
            // 
            // POSITION_X
            // 
            this.POSITION_X.HeaderText = "POSITION-X";
            this.POSITION_X.MinimumWidth = 6;
            this.POSITION_X.Name = "POSITION_X";
            this.POSITION_X.Width = 111;
            // 
            // POSITION_Y
            // 
            this.POSITION_Y.HeaderText = "POSITION-Y";
            this.POSITION_Y.MinimumWidth = 6;
            this.POSITION_Y.Name = "POSITION_Y";
            this.POSITION_Y.Width = 112;
            // 
            // STUB_KICKER
            // 
            this.STUB_KICKER.HeaderText = "KICKER";
            this.STUB_KICKER.MinimumWidth = 6;
            this.STUB_KICKER.Name = "STUB_KICKER";
            this.STUB_KICKER.Width = 83;
            // 
            // Slabs_Tab
            // 
            this.Slabs_Tab.Controls.Add(this.groupBox5);
            this.Slabs_Tab.Controls.Add(this.slab_solid_check);
            this.Slabs_Tab.Controls.Add(this.slab_secondary_check);
            this.Slabs_Tab.Controls.Add(this.slab_settings);
            this.Slabs_Tab.Controls.Add(this.slab_reinforcement);
            this.Slabs_Tab.Controls.Add(this.Button12);
            this.Slabs_Tab.Controls.Add(this.Button13);
            this.Slabs_Tab.Controls.Add(this.Button14);
            this.Slabs_Tab.Controls.Add(this.Button15);
            this.Slabs_Tab.Controls.Add(this.Button16);
            this.Slabs_Tab.Controls.Add(this.Button17);
            this.Slabs_Tab.Controls.Add(this.Button11);
            this.Slabs_Tab.Controls.Add(this.Button10);
            this.Slabs_Tab.Controls.Add(this.Button6);
            this.Slabs_Tab.Controls.Add(this.Button7);
            this.Slabs_Tab.Controls.Add(this.Button8);
            this.Slabs_Tab.Controls.Add(this.Button9);
            this.Slabs_Tab.Controls.Add(this.Button5);
            this.Slabs_Tab.Controls.Add(this.Button4);
            this.Slabs_Tab.Controls.Add(this.Button2);
            this.Slabs_Tab.Controls.Add(this.Button3);
            this.Slabs_Tab.Controls.Add(this.Label28);
            this.Slabs_Tab.Location = new System.Drawing.Point(4, 25);
            this.Slabs_Tab.Name = "Slabs_Tab";
            this.Slabs_Tab.Padding = new System.Windows.Forms.Padding(3);
            this.Slabs_Tab.Size = new System.Drawing.Size(765, 407);
            this.Slabs_Tab.TabIndex = 4;
            this.Slabs_Tab.Text = "Slabs";
            this.Slabs_Tab.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.slab_bar_mark);
            this.groupBox5.Location = new System.Drawing.Point(6, 351);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(81, 50);
            this.groupBox5.TabIndex = 40;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Bar Mark";
            // 
            // slab_bar_mark
            // 
            this.slab_bar_mark.Location = new System.Drawing.Point(6, 17);
            this.slab_bar_mark.Name = "slab_bar_mark";
            this.slab_bar_mark.Size = new System.Drawing.Size(60, 22);
            this.slab_bar_mark.TabIndex = 41;
            this.slab_bar_mark.TextChanged += new System.EventHandler(this.slab_bar_mark_TextChanged);
            // 
            // slab_solid_check
            // 
            this.slab_solid_check.AutoSize = true;
            this.slab_solid_check.Location = new System.Drawing.Point(100, 363);
            this.slab_solid_check.Name = "slab_solid_check";
            this.slab_solid_check.Size = new System.Drawing.Size(91, 20);
            this.slab_solid_check.TabIndex = 39;
            this.slab_solid_check.Text = "Solid Slab";
            this.slab_solid_check.UseVisualStyleBackColor = true;
            this.slab_solid_check.CheckedChanged += new System.EventHandler(this.slab_solid_check_CheckedChanged);
            // 
            // slab_secondary_check
            // 
            this.slab_secondary_check.AutoSize = true;
            this.slab_secondary_check.Location = new System.Drawing.Point(221, 363);
            this.slab_secondary_check.Name = "slab_secondary_check";
            this.slab_secondary_check.Size = new System.Drawing.Size(135, 20);
            this.slab_secondary_check.TabIndex = 38;
            this.slab_secondary_check.Text = "Is secondary slab";
            this.slab_secondary_check.UseVisualStyleBackColor = true;
            this.slab_secondary_check.CheckedChanged += new System.EventHandler(this.slab_secondary_check_CheckedChanged);
            // 
            // slab_settings
            // 
            this.slab_settings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.slab_settings.Location = new System.Drawing.Point(560, 355);
            this.slab_settings.Name = "slab_settings";
            this.slab_settings.Size = new System.Drawing.Size(105, 35);
            this.slab_settings.TabIndex = 37;
            this.slab_settings.Text = "Settings";
            this.slab_settings.UseVisualStyleBackColor = true;
            this.slab_settings.Click += new System.EventHandler(this.slab_settings_Click);
            // 
            // slab_reinforcement
            // 
            this.slab_reinforcement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.slab_reinforcement.Location = new System.Drawing.Point(434, 355);
            this.slab_reinforcement.Name = "slab_reinforcement";
            this.slab_reinforcement.Size = new System.Drawing.Size(111, 35);
            this.slab_reinforcement.TabIndex = 36;
            this.slab_reinforcement.Text = "Reinforcement";
            this.slab_reinforcement.UseVisualStyleBackColor = true;
            this.slab_reinforcement.Click += new System.EventHandler(this.slab_reinforcement_Click);
            // 
            // Button12
            // 
            this.Button12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button12.BackgroundImage")));
            this.Button12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button12.Location = new System.Drawing.Point(585, 243);
            this.Button12.Margin = new System.Windows.Forms.Padding(4);
            this.Button12.Name = "Button12";
            this.Button12.Size = new System.Drawing.Size(80, 74);
            this.Button12.TabIndex = 35;
            this.toolbox.SetToolTip(this.Button12, "Left and right edges discontinuous");
            this.Button12.UseVisualStyleBackColor = true;
            this.Button12.Click += new System.EventHandler(this.Button12_Click);
            // 
            // Button13
            // 
            this.Button13.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button13.BackgroundImage")));
            this.Button13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button13.Location = new System.Drawing.Point(100, 243);
            this.Button13.Margin = new System.Windows.Forms.Padding(4);
            this.Button13.Name = "Button13";
            this.Button13.Size = new System.Drawing.Size(80, 74);
            this.Button13.TabIndex = 34;
            this.toolbox.SetToolTip(this.Button13, "Top edge discontinuous");
            this.Button13.UseVisualStyleBackColor = true;
            this.Button13.Click += new System.EventHandler(this.Button13_Click);
            // 
            // Button14
            // 
            this.Button14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button14.BackgroundImage")));
            this.Button14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button14.Location = new System.Drawing.Point(497, 243);
            this.Button14.Margin = new System.Windows.Forms.Padding(4);
            this.Button14.Name = "Button14";
            this.Button14.Size = new System.Drawing.Size(80, 74);
            this.Button14.TabIndex = 33;
            this.toolbox.SetToolTip(this.Button14, "Top edge continuous");
            this.Button14.UseVisualStyleBackColor = true;
            this.Button14.Click += new System.EventHandler(this.Button14_Click);
            // 
            // Button15
            // 
            this.Button15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button15.BackgroundImage")));
            this.Button15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button15.Location = new System.Drawing.Point(409, 243);
            this.Button15.Margin = new System.Windows.Forms.Padding(4);
            this.Button15.Name = "Button15";
            this.Button15.Size = new System.Drawing.Size(80, 74);
            this.Button15.TabIndex = 32;
            this.toolbox.SetToolTip(this.Button15, "Right and bottom edges  discontinuous");
            this.Button15.UseVisualStyleBackColor = true;
            this.Button15.Click += new System.EventHandler(this.Button15_Click);
            // 
            // Button16
            // 
            this.Button16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button16.BackgroundImage")));
            this.Button16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button16.Location = new System.Drawing.Point(188, 243);
            this.Button16.Margin = new System.Windows.Forms.Padding(4);
            this.Button16.Name = "Button16";
            this.Button16.Size = new System.Drawing.Size(80, 74);
            this.Button16.TabIndex = 31;
            this.toolbox.SetToolTip(this.Button16, " Bottom edge discontinuous");
            this.Button16.UseVisualStyleBackColor = true;
            this.Button16.Click += new System.EventHandler(this.Button16_Click);
            // 
            // Button17
            // 
            this.Button17.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button17.BackgroundImage")));
            this.Button17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button17.Location = new System.Drawing.Point(276, 243);
            this.Button17.Margin = new System.Windows.Forms.Padding(4);
            this.Button17.Name = "Button17";
            this.Button17.Size = new System.Drawing.Size(80, 74);
            this.Button17.TabIndex = 30;
            this.toolbox.SetToolTip(this.Button17, "Left and bottom edges  discontinuous");
            this.Button17.UseVisualStyleBackColor = true;
            this.Button17.Click += new System.EventHandler(this.Button17_Click);
            // 
            // Button11
            // 
            this.Button11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button11.BackgroundImage")));
            this.Button11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button11.Location = new System.Drawing.Point(585, 146);
            this.Button11.Margin = new System.Windows.Forms.Padding(4);
            this.Button11.Name = "Button11";
            this.Button11.Size = new System.Drawing.Size(80, 74);
            this.Button11.TabIndex = 29;
            this.toolbox.SetToolTip(this.Button11, "Top and bottom edges discontinuous");
            this.Button11.UseVisualStyleBackColor = true;
            this.Button11.Click += new System.EventHandler(this.Button11_Click);
            // 
            // Button10
            // 
            this.Button10.BackColor = System.Drawing.Color.Transparent;
            this.Button10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button10.BackgroundImage")));
            this.Button10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button10.Location = new System.Drawing.Point(100, 146);
            this.Button10.Margin = new System.Windows.Forms.Padding(4);
            this.Button10.Name = "Button10";
            this.Button10.Size = new System.Drawing.Size(80, 74);
            this.Button10.TabIndex = 28;
            this.toolbox.SetToolTip(this.Button10, "Left edge discontinuous");
            this.Button10.UseVisualStyleBackColor = false;
            this.Button10.Click += new System.EventHandler(this.Button10_Click);
            // 
            // Button6
            // 
            this.Button6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button6.BackgroundImage")));
            this.Button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button6.Location = new System.Drawing.Point(497, 146);
            this.Button6.Margin = new System.Windows.Forms.Padding(4);
            this.Button6.Name = "Button6";
            this.Button6.Size = new System.Drawing.Size(80, 74);
            this.Button6.TabIndex = 27;
            this.toolbox.SetToolTip(this.Button6, "Bottom edge continuous");
            this.Button6.UseVisualStyleBackColor = true;
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            // 
            // Button7
            // 
            this.Button7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button7.BackgroundImage")));
            this.Button7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button7.Location = new System.Drawing.Point(409, 146);
            this.Button7.Margin = new System.Windows.Forms.Padding(4);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(80, 74);
            this.Button7.TabIndex = 26;
            this.toolbox.SetToolTip(this.Button7, "Right and top edges discontinuous");
            this.Button7.UseVisualStyleBackColor = true;
            this.Button7.Click += new System.EventHandler(this.Button7_Click);
            // 
            // Button8
            // 
            this.Button8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button8.BackgroundImage")));
            this.Button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button8.Location = new System.Drawing.Point(188, 146);
            this.Button8.Margin = new System.Windows.Forms.Padding(4);
            this.Button8.Name = "Button8";
            this.Button8.Size = new System.Drawing.Size(80, 74);
            this.Button8.TabIndex = 25;
            this.toolbox.SetToolTip(this.Button8, "Right edge discontinuous");
            this.Button8.UseVisualStyleBackColor = true;
            this.Button8.Click += new System.EventHandler(this.Button8_Click);
            // 
            // Button9
            // 
            this.Button9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button9.BackgroundImage")));
            this.Button9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button9.Location = new System.Drawing.Point(276, 146);
            this.Button9.Margin = new System.Windows.Forms.Padding(4);
            this.Button9.Name = "Button9";
            this.Button9.Size = new System.Drawing.Size(80, 74);
            this.Button9.TabIndex = 24;
            this.toolbox.SetToolTip(this.Button9, "Left and top edges discontinuous");
            this.Button9.UseVisualStyleBackColor = true;
            this.Button9.Click += new System.EventHandler(this.Button9_Click);
            // 
            // Button5
            // 
            this.Button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button5.BackgroundImage")));
            this.Button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button5.Location = new System.Drawing.Point(497, 39);
            this.Button5.Margin = new System.Windows.Forms.Padding(4);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(80, 74);
            this.Button5.TabIndex = 23;
            this.toolbox.SetToolTip(this.Button5, "Left edge continuous slab");
            this.Button5.UseVisualStyleBackColor = true;
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            // 
            // Button4
            // 
            this.Button4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button4.BackgroundImage")));
            this.Button4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button4.Location = new System.Drawing.Point(409, 39);
            this.Button4.Margin = new System.Windows.Forms.Padding(4);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(80, 74);
            this.Button4.TabIndex = 22;
            this.toolbox.SetToolTip(this.Button4, "Right edge continuous slab");
            this.Button4.UseVisualStyleBackColor = true;
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            // 
            // Button2
            // 
            this.Button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button2.BackgroundImage")));
            this.Button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button2.Location = new System.Drawing.Point(188, 39);
            this.Button2.Margin = new System.Windows.Forms.Padding(4);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(80, 74);
            this.Button2.TabIndex = 21;
            this.toolbox.SetToolTip(this.Button2, "Fully continuous slab");
            this.Button2.UseVisualStyleBackColor = true;
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // Button3
            // 
            this.Button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Button3.BackgroundImage")));
            this.Button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button3.Location = new System.Drawing.Point(276, 39);
            this.Button3.Margin = new System.Windows.Forms.Padding(4);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(80, 74);
            this.Button3.TabIndex = 20;
            this.toolbox.SetToolTip(this.Button3, "Fully discontinuous slab");
            this.Button3.UseVisualStyleBackColor = true;
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            // 
            // Label28
            // 
            this.Label28.AutoSize = true;
            this.Label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label28.Location = new System.Drawing.Point(272, 10);
            this.Label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label28.Name = "Label28";
            this.Label28.Size = new System.Drawing.Size(234, 20);
            this.Label28.TabIndex = 19;
            this.Label28.Text = "Select type of slab to draw";
            // 
            // ToolsTab
            // 
            this.ToolsTab.Controls.Add(this.txtlabel);
            this.ToolsTab.Controls.Add(this.DrawText);
            this.ToolsTab.Controls.Add(this.label20);
            this.ToolsTab.Controls.Add(this.draw_section_hatch);
            this.ToolsTab.Controls.Add(this.load_default);
            this.ToolsTab.Controls.Add(this.label19);
            this.ToolsTab.Controls.Add(this.label18);
            this.ToolsTab.Controls.Add(this.label17);
            this.ToolsTab.Controls.Add(this.label16);
            this.ToolsTab.Controls.Add(this.label_r);
            this.ToolsTab.Controls.Add(this.label14);
            this.ToolsTab.Controls.Add(this.label13);
            this.ToolsTab.Controls.Add(this.label12);
            this.ToolsTab.Controls.Add(this.label4);
            this.ToolsTab.Controls.Add(this.section_button);
            this.ToolsTab.Controls.Add(this.autoview);
            this.ToolsTab.Controls.Add(this.draw_rebar);
            this.ToolsTab.Controls.Add(this.draw_reinforcement_leader);
            this.ToolsTab.Controls.Add(this.draw_donuts);
            this.ToolsTab.Controls.Add(this.draw_beam_line);
            this.ToolsTab.Controls.Add(this.draw_grid_line);
            this.ToolsTab.Controls.Add(this.layer_order);
            this.ToolsTab.Controls.Add(this.layer_match);
            this.ToolsTab.Controls.Add(this.toolbox_settings);
            this.ToolsTab.Location = new System.Drawing.Point(4, 25);
            this.ToolsTab.Name = "ToolsTab";
            this.ToolsTab.Padding = new System.Windows.Forms.Padding(3);
            this.ToolsTab.Size = new System.Drawing.Size(765, 407);
            this.ToolsTab.TabIndex = 1;
            this.ToolsTab.Text = "Toolbox";
            this.ToolsTab.UseVisualStyleBackColor = true;
            // 
            // txtlabel
            // 
            this.txtlabel.AutoSize = true;
            this.txtlabel.Location = new System.Drawing.Point(650, 211);
            this.txtlabel.Name = "txtlabel";
            this.txtlabel.Size = new System.Drawing.Size(33, 16);
            this.txtlabel.TabIndex = 65;
            this.txtlabel.Text = "Text";
            // 
            // DrawText
            // 
            this.DrawText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DrawText.BackgroundImage")));
            this.DrawText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DrawText.Location = new System.Drawing.Point(634, 147);
            this.DrawText.Name = "DrawText";
            this.DrawText.Size = new System.Drawing.Size(64, 62);
            this.DrawText.TabIndex = 64;
            this.toolbox.SetToolTip(this.DrawText, "This tool enables to draws a hatch for section. You can also activate this tool using the command: \"STHATCH\"");
            this.DrawText.UseVisualStyleBackColor = true;
            this.DrawText.Click += new System.EventHandler(this.DrawText_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(625, 108);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(87, 16);
            this.label20.TabIndex = 63;
            this.label20.Text = "SectionHatch";
            // 
            // draw_section_hatch
            // 
            this.draw_section_hatch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("draw_section_hatch.BackgroundImage")));
            this.draw_section_hatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.draw_section_hatch.Location = new System.Drawing.Point(634, 34);
            this.draw_section_hatch.Name = "draw_section_hatch";
            this.draw_section_hatch.Size = new System.Drawing.Size(64, 71);
            this.draw_section_hatch.TabIndex = 62;
            this.toolbox.SetToolTip(this.draw_section_hatch, "This tool enables to draws a hatch for section. You can also activate this tool using the command: \"STHATCH\"");
            this.draw_section_hatch.UseVisualStyleBackColor = true;
            this.draw_section_hatch.Click += new System.EventHandler(this.draw_section_hatch_Click);
            // 
            // load_default
            // 
            this.load_default.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.load_default.Location = new System.Drawing.Point(564, 353);
            this.load_default.Name = "load_default";
            this.load_default.Size = new System.Drawing.Size(185, 37);
            this.load_default.TabIndex = 61;
            this.load_default.Text = "Reset/Load Default Settings";
            this.load_default.UseVisualStyleBackColor = true;
            this.load_default.Click += new System.EventHandler(this.load_default_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(32, 108);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(87, 16);
            this.label19.TabIndex = 60;
            this.label19.Text = "Match Layers";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(464, 108);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(45, 16);
            this.label18.TabIndex = 59;
            this.label18.Text = "Rebar";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(256, 108);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(68, 16);
            this.label17.TabIndex = 58;
            this.label17.Text = "BeamLine";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(437, 217);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 16);
            this.label16.TabIndex = 57;
            this.label16.Text = "Rebar Sections";
            // 
            // label_r
            // 
            this.label_r.AutoSize = true;
            this.label_r.Location = new System.Drawing.Point(238, 217);
            this.label_r.Name = "label_r";
            this.label_r.Size = new System.Drawing.Size(91, 16);
            this.label_r.TabIndex = 56;
            this.label_r.Text = "Rebar Leader";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(455, 329);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(63, 16);
            this.label14.TabIndex = 55;
            this.label14.Text = "AutoView";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(245, 329);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 16);
            this.label13.TabIndex = 54;
            this.label13.Text = "Section Line";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(42, 329);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 16);
            this.label12.TabIndex = 53;
            this.label12.Text = "Gridline";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 217);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 16);
            this.label4.TabIndex = 52;
            this.label4.Text = "LayerOrder";
            // 
            // section_button
            // 
            this.section_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("section_button.BackgroundImage")));
            this.section_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.section_button.Location = new System.Drawing.Point(240, 255);
            this.section_button.Name = "section_button";
            this.section_button.Size = new System.Drawing.Size(90, 71);
            this.section_button.TabIndex = 51;
            this.toolbox.SetToolTip(this.section_button, "This tool enables you to draw 2D section lines. You can also activate this tool using the command: \"STSECTIONLINE\"");
            this.section_button.UseVisualStyleBackColor = true;
            this.section_button.Click += new System.EventHandler(this.section_button_Click);
            // 
            // autoview
            // 
            this.autoview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("autoview.BackgroundImage")));
            this.autoview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.autoview.Location = new System.Drawing.Point(440, 255);
            this.autoview.Name = "autoview";
            this.autoview.Size = new System.Drawing.Size(90, 71);
            this.autoview.TabIndex = 50;
            this.toolbox.SetToolTip(this.autoview, "This tool enables you to automatically create viewports in paper for specific objects in model space. You can also activate this tool using the command: \"STAUTOVIEW\"");
            this.autoview.UseVisualStyleBackColor = true;
            this.autoview.Click += new System.EventHandler(this.autoview_Click);
            // 
            // draw_rebar
            // 
            this.draw_rebar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("draw_rebar.BackgroundImage")));
            this.draw_rebar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.draw_rebar.Location = new System.Drawing.Point(440, 34);
            this.draw_rebar.Name = "draw_rebar";
            this.draw_rebar.Size = new System.Drawing.Size(90, 71);
            this.draw_rebar.TabIndex = 46;
            this.toolbox.SetToolTip(this.draw_rebar, "This tool enables to draw rebar lines. You can also activate this tool using the command: \"STREBAR\"");
            this.draw_rebar.UseVisualStyleBackColor = true;
            this.draw_rebar.Click += new System.EventHandler(this.draw_rebar_Click);
            // 
            // draw_reinforcement_leader
            // 
            this.draw_reinforcement_leader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("draw_reinforcement_leader.BackgroundImage")));
            this.draw_reinforcement_leader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.draw_reinforcement_leader.Location = new System.Drawing.Point(240, 143);
            this.draw_reinforcement_leader.Name = "draw_reinforcement_leader";
            this.draw_reinforcement_leader.Size = new System.Drawing.Size(90, 71);
            this.draw_reinforcement_leader.TabIndex = 45;
            this.toolbox.SetToolTip(this.draw_reinforcement_leader, "This tool enables you to draw leaders to make rebar spacing,size and bar marks.You can also activate this tool using the command: \"STLEADER\"");
            this.draw_reinforcement_leader.UseVisualStyleBackColor = true;
            this.draw_reinforcement_leader.Click += new System.EventHandler(this.draw_reinforcement_leader_Click);
            // 
            // draw_donuts
            // 
            this.draw_donuts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("draw_donuts.BackgroundImage")));
            this.draw_donuts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.draw_donuts.Location = new System.Drawing.Point(440, 143);
            this.draw_donuts.Name = "draw_donuts";
            this.draw_donuts.Size = new System.Drawing.Size(90, 71);
            this.draw_donuts.TabIndex = 44;
            this.toolbox.SetToolTip(this.draw_donuts, "This tool enables to draw rebar sections. You can also activate this tool using the command: \"STREBAR_SECTIONS\"");
            this.draw_donuts.UseVisualStyleBackColor = true;
            this.draw_donuts.Click += new System.EventHandler(this.draw_donuts_Click);
            // 
            // draw_beam_line
            // 
            this.draw_beam_line.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("draw_beam_line.BackgroundImage")));
            this.draw_beam_line.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.draw_beam_line.Location = new System.Drawing.Point(240, 34);
            this.draw_beam_line.Name = "draw_beam_line";
            this.draw_beam_line.Size = new System.Drawing.Size(90, 71);
            this.draw_beam_line.TabIndex = 43;
            this.toolbox.SetToolTip(this.draw_beam_line, "This tool enables you to draw lines representing beams on 2D layouts.  You can also activate this tool using the command: \"STBEAMLINE\"");
            this.draw_beam_line.UseVisualStyleBackColor = true;
            this.draw_beam_line.Click += new System.EventHandler(this.draw_beam_line_Click);
            // 
            // draw_grid_line
            // 
            this.draw_grid_line.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("draw_grid_line.BackgroundImage")));
            this.draw_grid_line.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.draw_grid_line.Location = new System.Drawing.Point(26, 255);
            this.draw_grid_line.Name = "draw_grid_line";
            this.draw_grid_line.Size = new System.Drawing.Size(90, 71);
            this.draw_grid_line.TabIndex = 41;
            this.toolbox.SetToolTip(this.draw_grid_line, "This tool enables you to draw gridlines easily and auto number them.  You can also activate this tool using the command: \"STGRIDLINE\"");
            this.draw_grid_line.UseVisualStyleBackColor = true;
            this.draw_grid_line.Click += new System.EventHandler(this.draw_grid_line_Click);
            // 
            // layer_order
            // 
            this.layer_order.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("layer_order.BackgroundImage")));
            this.layer_order.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.layer_order.Location = new System.Drawing.Point(26, 143);
            this.layer_order.Name = "layer_order";
            this.layer_order.Size = new System.Drawing.Size(90, 71);
            this.layer_order.TabIndex = 40;
            this.toolbox.SetToolTip(this.layer_order, "Layer Order enables to rearrange layers above each others. You can also activate this tool using the command: \"LAYERORDER\"");
            this.layer_order.UseVisualStyleBackColor = true;
            this.layer_order.Click += new System.EventHandler(this.layer_order_Click);
            // 
            // layer_match
            // 
            this.layer_match.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("layer_match.BackgroundImage")));
            this.layer_match.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.layer_match.Location = new System.Drawing.Point(26, 34);
            this.layer_match.Name = "layer_match";
            this.layer_match.Size = new System.Drawing.Size(90, 71);
            this.layer_match.TabIndex = 39;
            this.toolbox.SetToolTip(this.layer_match, "Match Layers enables you to transfer objects into different layers, dimension styles and text styles easily. You can also activate this tool using the command: \"LAYERMATCH\"");
            this.layer_match.UseVisualStyleBackColor = true;
            this.layer_match.Click += new System.EventHandler(this.layer_match_Click);
            // 
            // toolbox_settings
            // 
            this.toolbox_settings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolbox_settings.Location = new System.Drawing.Point(644, 299);
            this.toolbox_settings.Name = "toolbox_settings";
            this.toolbox_settings.Size = new System.Drawing.Size(105, 35);
            this.toolbox_settings.TabIndex = 38;
            this.toolbox_settings.Text = "Settings";
            this.toolbox_settings.UseVisualStyleBackColor = true;
            this.toolbox_settings.Click += new System.EventHandler(this.toolbox_settings_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lc_status);
            this.tabPage1.Controls.Add(this.activate);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.richTextBox1);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(765, 407);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "About StructCAD";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lc_status
            // 
            this.lc_status.AutoSize = true;
            this.lc_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_status.ForeColor = System.Drawing.Color.Blue;
            this.lc_status.Location = new System.Drawing.Point(214, 356);
            this.lc_status.Name = "lc_status";
            this.lc_status.Size = new System.Drawing.Size(223, 25);
            this.lc_status.TabIndex = 5;
            this.lc_status.Text = "Licence Status: Unkown";
            // 
            // activate
            // 
            this.activate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activate.Location = new System.Drawing.Point(48, 352);
            this.activate.Name = "activate";
            this.activate.Size = new System.Drawing.Size(160, 37);
            this.activate.TabIndex = 4;
            this.activate.Text = "Activate Licence";
            this.activate.UseVisualStyleBackColor = true;
            this.activate.Click += new System.EventHandler(this.activate_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial Rounded MT Bold", 19.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(255, 145);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(240, 38);
            this.label15.TabIndex = 3;
            this.label15.Text = "StructCAD V1";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Enabled = false;
            this.richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.HideSelection = false;
            this.richTextBox1.Location = new System.Drawing.Point(48, 187);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(696, 159);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(304, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(140, 125);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // AppForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 450);
            this.Controls.Add(this.About);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(815, 497);
            this.MinimumSize = new System.Drawing.Size(815, 497);
            this.Name = "AppForm";
            this.Text = "StructCAD";
            this.VisibleChanged += new System.EventHandler(this.AppForm_VisibleChanged);
            this.About.ResumeLayout(false);
            this.SectionsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sections_table)).EndInit();
            this.columnsTab.ResumeLayout(false);
            this.columnsTab.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.columns_table)).EndInit();
            this.FootingsTab.ResumeLayout(false);
            this.FootingsTab.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.footings_table)).EndInit();
            this.Slabs_Tab.ResumeLayout(false);
            this.Slabs_Tab.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ToolsTab.ResumeLayout(false);
            this.ToolsTab.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl About;
        private System.Windows.Forms.TabPage SectionsTab;
        private System.Windows.Forms.Button add_section_button;
        private System.Windows.Forms.DataGridView sections_table;
        private System.Windows.Forms.Button section_settings;
        private System.Windows.Forms.Button drawall_sections;
        private System.Windows.Forms.Button draw_section;
        private System.Windows.Forms.Button delete_section_button;
        private System.Windows.Forms.Button copy_section;
        private System.Windows.Forms.TabPage columnsTab;
        private System.Windows.Forms.DataGridView columns_table;
        private System.Windows.Forms.TextBox column_name_box;
        private System.Windows.Forms.ComboBox ColumnList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button column_settings;
        private System.Windows.Forms.Button drawall_column;
        private System.Windows.Forms.Button draw_column;
        private System.Windows.Forms.Button save_sections;
        private System.Windows.Forms.TabPage FootingsTab;
        private System.Windows.Forms.Button save_columns;
        private System.Windows.Forms.Label column_index;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button add_storey;
        private System.Windows.Forms.Button delete_storey;
        private System.Windows.Forms.Button copy_storey;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button add_column;
        private System.Windows.Forms.Button delete_column;
        private System.Windows.Forms.Button copy_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn StoreyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHeight;
        private System.Windows.Forms.DataGridViewComboBoxColumn SectionListCombo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kicker;
        private System.Windows.Forms.DataGridViewTextBoxColumn SLAB_DEPTH1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SLAB_DEPTH2;
        private System.Windows.Forms.DataGridViewTextBoxColumn BOTTOM_BEAM_DEPTH;
        private System.Windows.Forms.DataGridViewTextBoxColumn BOTTOM_BEAM_WIDTH;
        private System.Windows.Forms.DataGridViewTextBoxColumn TOP_BEAM_DEPTH;
        private System.Windows.Forms.DataGridViewTextBoxColumn TOP_BEAM_WIDTH;
        private System.Windows.Forms.DataGridViewCheckBoxColumn TOP_SLAB_CHECK;
        private System.Windows.Forms.DataGridViewTextBoxColumn TOP_SLAB_DEPTH1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TOP_SLAB_DEPTH2;
        private System.Windows.Forms.DataGridViewTextBoxColumn STOREY_OFFSET;
        private System.Windows.Forms.Button footing_reinforcement;
        private System.Windows.Forms.TextBox footing_depth;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox footing_width;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox footing_length;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button add_footing_stub;
        private System.Windows.Forms.Button delete_footing_stub;
        private System.Windows.Forms.Button copy_footing_stub;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button add_footing;
        private System.Windows.Forms.Button delete_footing;
        private System.Windows.Forms.Button copy_footing;
        private System.Windows.Forms.Label footing_index;
        private System.Windows.Forms.Button footing_save_button;
        private System.Windows.Forms.TextBox footing_name_box;
        private System.Windows.Forms.ComboBox FootingList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button footing_settings;
        private System.Windows.Forms.Button drawall_footing;
        private System.Windows.Forms.Button draw_footing;
        private System.Windows.Forms.DataGridView footings_table;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEC_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEC_NAME;
        private System.Windows.Forms.DataGridViewComboBoxColumn Member;
        private System.Windows.Forms.DataGridViewComboBoxColumn SEC_TYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEC_DIM1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEC_DIM2;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEC_MAIN_BARS;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEC_SIDE_BARS;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEC_MIDDLE_BARS;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEC_LINKS;
        private System.Windows.Forms.DataGridViewComboBoxColumn link_type;
        private System.Windows.Forms.TextBox footing_min_depth;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button footing_center_stub;
        private System.Windows.Forms.TabPage Slabs_Tab;
        internal System.Windows.Forms.Button Button12;
        internal System.Windows.Forms.Button Button13;
        internal System.Windows.Forms.Button Button14;
        internal System.Windows.Forms.Button Button15;
        internal System.Windows.Forms.Button Button16;
        internal System.Windows.Forms.Button Button17;
        internal System.Windows.Forms.Button Button11;
        internal System.Windows.Forms.Button Button10;
        internal System.Windows.Forms.Button Button6;
        internal System.Windows.Forms.Button Button7;
        internal System.Windows.Forms.Button Button8;
        internal System.Windows.Forms.Button Button9;
        internal System.Windows.Forms.Button Button5;
        internal System.Windows.Forms.Button Button4;
        internal System.Windows.Forms.Button Button2;
        internal System.Windows.Forms.Button Button3;
        internal System.Windows.Forms.Label Label28;
        private System.Windows.Forms.Button slab_settings;
        private System.Windows.Forms.Button slab_reinforcement;
        private System.Windows.Forms.CheckBox slab_secondary_check;
        private System.Windows.Forms.CheckBox slab_solid_check;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox slab_bar_mark;
        private System.Windows.Forms.TabPage ToolsTab;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label_r;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button section_button;
        private System.Windows.Forms.Button autoview;
        private System.Windows.Forms.Button draw_rebar;
        private System.Windows.Forms.Button draw_reinforcement_leader;
        private System.Windows.Forms.Button draw_donuts;
        private System.Windows.Forms.Button draw_beam_line;
        private System.Windows.Forms.Button draw_grid_line;
        private System.Windows.Forms.Button layer_order;
        private System.Windows.Forms.Button layer_match;
        private System.Windows.Forms.Button toolbox_settings;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ToolTip toolbox;
        private System.Windows.Forms.Button load_default;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label lc_status;
        private System.Windows.Forms.Button activate;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn FootingSectionListCombo;
        private System.Windows.Forms.DataGridViewTextBoxColumn POSITION_X;
        private System.Windows.Forms.DataGridViewTextBoxColumn POSITION_Y;
        private System.Windows.Forms.DataGridViewTextBoxColumn STUB_KICKER;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button draw_section_hatch;
        private System.Windows.Forms.Label txtlabel;
        private System.Windows.Forms.Button DrawText;
    }
}
