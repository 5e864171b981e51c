using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using DB = Autodesk.AutoCAD.DatabaseServices;
using GE = Autodesk.AutoCAD.Geometry;
using Acad = Autodesk.AutoCAD;

namespace StructCAD
{
    public partial class Settings_Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds all seven tabs with layout suspended throughout; equal minimum and maximum sizes
        /// fix the window at 647×535.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings_Form));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.sections_settings_tab = new System.Windows.Forms.TabControl();
            this.sections_tab = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.sections_concrete_cover = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.sections_cancel_button = new System.Windows.Forms.Button();
            this.section_save_button = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.sections_dim_style = new System.Windows.Forms.ComboBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.sections_label_style = new System.Windows.Forms.Label();
            this.sections_label_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.sections_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.sections_label_layer = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.sections_steel_layer = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.sections_text_layer = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.sections_hatch_layer = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.sections_dimension_layer = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.sections_struct_layer = new System.Windows.Forms.ComboBox();
            this.columns_tab = new System.Windows.Forms.TabPage();
            this.groupBox31 = new System.Windows.Forms.GroupBox();
            this.columns_overlap_factor = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.columns_repeat_sections = new System.Windows.Forms.CheckBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.columns_concrete_cover = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.columns_settings_cancel_button = new System.Windows.Forms.Button();
            this.columns_save_button = new System.Windows.Forms.Button();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.columns_dim_style = new System.Windows.Forms.ComboBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.groupBox28 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.columns_sections_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.columns_label_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.columns_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.columns_leader_layer = new System.Windows.Forms.ComboBox();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.columns_kicker_layer = new System.Windows.Forms.ComboBox();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.columns_label_layer = new System.Windows.Forms.ComboBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.columns_steel_layer = new System.Windows.Forms.ComboBox();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.columns_text_layer = new System.Windows.Forms.ComboBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.columns_hatch_layer = new System.Windows.Forms.ComboBox();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.columns_dimension_layer = new System.Windows.Forms.ComboBox();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.columns_struct_layer = new System.Windows.Forms.ComboBox();
            this.FootingsTab = new System.Windows.Forms.TabPage();
            this.groupBox32 = new System.Windows.Forms.GroupBox();
            this.footing_min_depth_setting = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.footing_more_button = new System.Windows.Forms.Button();
            this.groupBox34 = new System.Windows.Forms.GroupBox();
            this.footing_cover = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.footing_cancel_button = new System.Windows.Forms.Button();
            this.footings_save_button = new System.Windows.Forms.Button();
            this.groupBox35 = new System.Windows.Forms.GroupBox();
            this.groupBox36 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.footing_dim_style = new System.Windows.Forms.ComboBox();
            this.groupBox37 = new System.Windows.Forms.GroupBox();
            this.groupBox38 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.footing_sections_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox39 = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.footing_label_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox40 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.footing_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox41 = new System.Windows.Forms.GroupBox();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.label38 = new System.Windows.Forms.Label();
            this.footing_hardcore_layer = new System.Windows.Forms.ComboBox();
            this.groupBox42 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.footing_leader_layer = new System.Windows.Forms.ComboBox();
            this.groupBox43 = new System.Windows.Forms.GroupBox();
            this.label31 = new System.Windows.Forms.Label();
            this.footing_kicker_layer = new System.Windows.Forms.ComboBox();
            this.groupBox44 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.footing_label_layer = new System.Windows.Forms.ComboBox();
            this.groupBox45 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.footing_steel_layer = new System.Windows.Forms.ComboBox();
            this.groupBox46 = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.footing_text_layer = new System.Windows.Forms.ComboBox();
            this.groupBox47 = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.footing_hatch_layer = new System.Windows.Forms.ComboBox();
            this.groupBox48 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.footing_dimension_layer = new System.Windows.Forms.ComboBox();
            this.groupBox49 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.footing_struct_layer = new System.Windows.Forms.ComboBox();
            this.slab_settings_tab = new System.Windows.Forms.TabPage();
            this.label65 = new System.Windows.Forms.Label();
            this.groupBox54 = new System.Windows.Forms.GroupBox();
            this.slab_label_check = new System.Windows.Forms.CheckBox();
            this.slab_label = new System.Windows.Forms.TextBox();
            this.cancel_slab_settings = new System.Windows.Forms.Button();
            this.save_slab_settings = new System.Windows.Forms.Button();
            this.slab_maxpan_group = new System.Windows.Forms.GroupBox();
            this.slab_dir1 = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.slab_maxpan_layer = new System.Windows.Forms.ComboBox();
            this.slab_edge2 = new System.Windows.Forms.CheckBox();
            this.slab_edge1 = new System.Windows.Forms.CheckBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.slab_edge_space = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.slab_maxpan = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.slab_rib_width = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.groupBox51 = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.slab_text_style = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.slab_dim_style = new System.Windows.Forms.ComboBox();
            this.groupBox52 = new System.Windows.Forms.GroupBox();
            this.label49 = new System.Windows.Forms.Label();
            this.slab_text_layer = new System.Windows.Forms.ComboBox();
            this.label50 = new System.Windows.Forms.Label();
            this.slab_leader_layer = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.slab_steel_layer = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.slab_struct_layer = new System.Windows.Forms.ComboBox();
            this.groupBox50 = new System.Windows.Forms.GroupBox();
            this.slab_solid_check = new System.Windows.Forms.CheckBox();
            this.slab_cover = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.slab_thickness = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.slab_beam_button = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.hogging_factor = new System.Windows.Forms.TextBox();
            this.groupBox67 = new System.Windows.Forms.GroupBox();
            this.label82 = new System.Windows.Forms.Label();
            this.slab_hook_length = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.slab_steel_cancel = new System.Windows.Forms.Button();
            this.slab_steel_save = new System.Windows.Forms.Button();
            this.nobars = new System.Windows.Forms.GroupBox();
            this.slab_bottom_bars = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.slab_top_bars = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.groupBox53 = new System.Windows.Forms.GroupBox();
            this.slab_hooks_check = new System.Windows.Forms.CheckBox();
            this.label55 = new System.Windows.Forms.Label();
            this.slab_T2 = new System.Windows.Forms.ComboBox();
            this.slab_T2_spacing = new System.Windows.Forms.TextBox();
            this.slab_T2_check = new System.Windows.Forms.CheckBox();
            this.label56 = new System.Windows.Forms.Label();
            this.slab_T1 = new System.Windows.Forms.ComboBox();
            this.slab_T1_spacing = new System.Windows.Forms.TextBox();
            this.slab_T1_check = new System.Windows.Forms.CheckBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.slab_B2 = new System.Windows.Forms.ComboBox();
            this.slab_B2_spacing = new System.Windows.Forms.TextBox();
            this.slab_B2_check = new System.Windows.Forms.CheckBox();
            this.label61 = new System.Windows.Forms.Label();
            this.slab_B1 = new System.Windows.Forms.ComboBox();
            this.slab_B1_spacing = new System.Windows.Forms.TextBox();
            this.slab_B1_check = new System.Windows.Forms.CheckBox();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.general_settings_tab = new System.Windows.Forms.TabPage();
            this.label75 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.groupBox57 = new System.Windows.Forms.GroupBox();
            this.general_concrete_cover = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.general_cancel = new System.Windows.Forms.Button();
            this.general_save = new System.Windows.Forms.Button();
            this.groupBox58 = new System.Windows.Forms.GroupBox();
            this.groupBox59 = new System.Windows.Forms.GroupBox();
            this.label69 = new System.Windows.Forms.Label();
            this.general_dim_style = new System.Windows.Forms.ComboBox();
            this.groupBox60 = new System.Windows.Forms.GroupBox();
            this.groupBox61 = new System.Windows.Forms.GroupBox();
            this.label70 = new System.Windows.Forms.Label();
            this.general_section_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox62 = new System.Windows.Forms.GroupBox();
            this.label71 = new System.Windows.Forms.Label();
            this.general_grid_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox63 = new System.Windows.Forms.GroupBox();
            this.general_text_style_label = new System.Windows.Forms.Label();
            this.general_text_style = new System.Windows.Forms.ComboBox();
            this.groupBox64 = new System.Windows.Forms.GroupBox();
            this.groupBox56 = new System.Windows.Forms.GroupBox();
            this.label72 = new System.Windows.Forms.Label();
            this.general_viewport_layer = new System.Windows.Forms.ComboBox();
            this.groupBox55 = new System.Windows.Forms.GroupBox();
            this.label67 = new System.Windows.Forms.Label();
            this.general_gridline_layer = new System.Windows.Forms.ComboBox();
            this.groupBox65 = new System.Windows.Forms.GroupBox();
            this.label73 = new System.Windows.Forms.Label();
            this.general_leader_layer = new System.Windows.Forms.ComboBox();
            this.groupBox68 = new System.Windows.Forms.GroupBox();
            this.label76 = new System.Windows.Forms.Label();
            this.general_steel_layer = new System.Windows.Forms.ComboBox();
            this.groupBox69 = new System.Windows.Forms.GroupBox();
            this.label77 = new System.Windows.Forms.Label();
            this.general_text_layer = new System.Windows.Forms.ComboBox();
            this.groupBox70 = new System.Windows.Forms.GroupBox();
            this.label78 = new System.Windows.Forms.Label();
            this.general_hatch_layer = new System.Windows.Forms.ComboBox();
            this.groupBox71 = new System.Windows.Forms.GroupBox();
            this.label79 = new System.Windows.Forms.Label();
            this.general_dimension_layer = new System.Windows.Forms.ComboBox();
            this.groupBox72 = new System.Windows.Forms.GroupBox();
            this.label80 = new System.Windows.Forms.Label();
            this.general_struct_layer = new System.Windows.Forms.ComboBox();
            this.options_tab = new System.Windows.Forms.TabPage();
            this.import_console = new System.Windows.Forms.RichTextBox();
            this.reset_settings = new System.Windows.Forms.Button();
            this.import_drawing = new System.Windows.Forms.Button();
            this.groupBox66 = new System.Windows.Forms.GroupBox();
            this.import_section_design_data = new System.Windows.Forms.CheckBox();
            this.import_layers = new System.Windows.Forms.CheckBox();
            this.import_layermatch = new System.Windows.Forms.CheckBox();
            this.import_general = new System.Windows.Forms.CheckBox();
            this.import_layerorder = new System.Windows.Forms.CheckBox();
            this.import_slabs = new System.Windows.Forms.CheckBox();
            this.import_footings = new System.Windows.Forms.CheckBox();
            this.import_columns = new System.Windows.Forms.CheckBox();
            this.import_sections = new System.Windows.Forms.CheckBox();
            this.options_cancel = new System.Windows.Forms.Button();
            this.import_column_design_data = new System.Windows.Forms.CheckBox();
            this.import_footing_design_data = new System.Windows.Forms.CheckBox();
            this.sections_settings_tab.SuspendLayout();
            this.sections_tab.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.columns_tab.SuspendLayout();
            this.groupBox31.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox28.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox25.SuspendLayout();
            this.groupBox26.SuspendLayout();
            this.FootingsTab.SuspendLayout();
            this.groupBox32.SuspendLayout();
            this.groupBox34.SuspendLayout();
            this.groupBox35.SuspendLayout();
            this.groupBox36.SuspendLayout();
            this.groupBox37.SuspendLayout();
            this.groupBox38.SuspendLayout();
            this.groupBox39.SuspendLayout();
            this.groupBox40.SuspendLayout();
            this.groupBox41.SuspendLayout();
            this.groupBox33.SuspendLayout();
            this.groupBox42.SuspendLayout();
            this.groupBox43.SuspendLayout();
            this.groupBox44.SuspendLayout();
            this.groupBox45.SuspendLayout();
            this.groupBox46.SuspendLayout();
            this.groupBox47.SuspendLayout();
            this.groupBox48.SuspendLayout();
            this.groupBox49.SuspendLayout();
            this.slab_settings_tab.SuspendLayout();
            this.groupBox54.SuspendLayout();
            this.slab_maxpan_group.SuspendLayout();
            this.groupBox51.SuspendLayout();
            this.groupBox52.SuspendLayout();
            this.groupBox50.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox67.SuspendLayout();
            this.nobars.SuspendLayout();
            this.groupBox53.SuspendLayout();
            this.general_settings_tab.SuspendLayout();
            this.groupBox57.SuspendLayout();
            this.groupBox58.SuspendLayout();
            this.groupBox59.SuspendLayout();
            this.groupBox60.SuspendLayout();
            this.groupBox61.SuspendLayout();
            this.groupBox62.SuspendLayout();
            this.groupBox63.SuspendLayout();
            this.groupBox64.SuspendLayout();
            this.groupBox56.SuspendLayout();
            this.groupBox55.SuspendLayout();
            this.groupBox65.SuspendLayout();
            this.groupBox68.SuspendLayout();
            this.groupBox69.SuspendLayout();
            this.groupBox70.SuspendLayout();
            this.groupBox71.SuspendLayout();
            this.groupBox72.SuspendLayout();
            this.options_tab.SuspendLayout();
            this.groupBox66.SuspendLayout();
            this.SuspendLayout();
            // 
            // sections_settings_tab
            // 
            this.sections_settings_tab.Controls.Add(this.sections_tab);
            this.sections_settings_tab.Controls.Add(this.columns_tab);
            this.sections_settings_tab.Controls.Add(this.FootingsTab);
            this.sections_settings_tab.Controls.Add(this.slab_settings_tab);
            this.sections_settings_tab.Controls.Add(this.tabPage1);
            this.sections_settings_tab.Controls.Add(this.general_settings_tab);
            this.sections_settings_tab.Controls.Add(this.options_tab);
            this.sections_settings_tab.Location = new System.Drawing.Point(2, 12);
            this.sections_settings_tab.Name = "sections_settings_tab";
            this.sections_settings_tab.SelectedIndex = 0;
            this.sections_settings_tab.Size = new System.Drawing.Size(627, 475);
            this.sections_settings_tab.TabIndex = 0;
            this.sections_settings_tab.SelectedIndexChanged += new System.EventHandler(this.sections_settings_tab_SelectedIndexChanged);
            this.sections_settings_tab.Selected += new System.Windows.Forms.TabControlEventHandler(this.sections_settings_tab_Selected);
            // 
            // sections_tab
            // 
            this.sections_tab.Controls.Add(this.groupBox10);
            this.sections_tab.Controls.Add(this.sections_cancel_button);
            this.sections_tab.Controls.Add(this.section_save_button);
            this.sections_tab.Controls.Add(this.groupBox9);
            this.sections_tab.Controls.Add(this.groupBox8);
            this.sections_tab.Controls.Add(this.groupBox1);
            this.sections_tab.Location = new System.Drawing.Point(4, 25);
            this.sections_tab.Name = "sections_tab";
            this.sections_tab.Padding = new System.Windows.Forms.Padding(3);
            this.sections_tab.Size = new System.Drawing.Size(619, 446);
            this.sections_tab.TabIndex = 0;
            this.sections_tab.Text = "Sections";
            this.sections_tab.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox10.Controls.Add(this.sections_concrete_cover);
            this.groupBox10.Controls.Add(this.label7);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox10.Location = new System.Drawing.Point(330, 232);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(282, 49);
            this.groupBox10.TabIndex = 14;
            this.groupBox10.TabStop = false;
            // 
            // sections_concrete_cover
            // 
            this.sections_concrete_cover.Location = new System.Drawing.Point(86, 15);
            this.sections_concrete_cover.Name = "sections_concrete_cover";
            this.sections_concrete_cover.Size = new System.Drawing.Size(174, 22);
            this.sections_concrete_cover.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Cover:";
            // 
            // sections_cancel_button
            // 
            this.sections_cancel_button.Location = new System.Drawing.Point(430, 311);
            this.sections_cancel_button.Name = "sections_cancel_button";
            this.sections_cancel_button.Size = new System.Drawing.Size(83, 42);
            this.sections_cancel_button.TabIndex = 13;
            this.sections_cancel_button.Text = "Cancel";
            this.sections_cancel_button.UseVisualStyleBackColor = true;
            this.sections_cancel_button.Click += new System.EventHandler(this.sections_cancel_button_Click);
            // 
            // section_save_button
            // 
            this.section_save_button.Location = new System.Drawing.Point(328, 311);
            this.section_save_button.Name = "section_save_button";
            this.section_save_button.Size = new System.Drawing.Size(83, 42);
            this.section_save_button.TabIndex = 12;
            this.section_save_button.Text = "Save";
            this.section_save_button.UseVisualStyleBackColor = true;
            this.section_save_button.Click += new System.EventHandler(this.section_save_button_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.groupBox11);
            this.groupBox9.Location = new System.Drawing.Point(324, 145);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(288, 81);
            this.groupBox9.TabIndex = 11;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Dimension Style";
            // 
            // groupBox11
            // 
            this.groupBox11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox11.Controls.Add(this.label8);
            this.groupBox11.Controls.Add(this.sections_dim_style);
            this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox11.Location = new System.Drawing.Point(6, 21);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(271, 49);
            this.groupBox11.TabIndex = 4;
            this.groupBox11.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 16);
            this.label8.TabIndex = 2;
            this.label8.Text = "Style:";
            // 
            // sections_dim_style
            // 
            this.sections_dim_style.FormattingEnabled = true;
            this.sections_dim_style.Location = new System.Drawing.Point(86, 15);
            this.sections_dim_style.Name = "sections_dim_style";
            this.sections_dim_style.Size = new System.Drawing.Size(174, 24);
            this.sections_dim_style.TabIndex = 4;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.groupBox13);
            this.groupBox8.Controls.Add(this.groupBox14);
            this.groupBox8.Location = new System.Drawing.Point(324, 5);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(288, 134);
            this.groupBox8.TabIndex = 10;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Text Styles";
            // 
            // groupBox13
            // 
            this.groupBox13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox13.Controls.Add(this.sections_label_style);
            this.groupBox13.Controls.Add(this.sections_label_text_style);
            this.groupBox13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox13.Location = new System.Drawing.Point(6, 76);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(271, 49);
            this.groupBox13.TabIndex = 5;
            this.groupBox13.TabStop = false;
            // 
            // sections_label_style
            // 
            this.sections_label_style.AutoSize = true;
            this.sections_label_style.Location = new System.Drawing.Point(6, 18);
            this.sections_label_style.Name = "sections_label_style";
            this.sections_label_style.Size = new System.Drawing.Size(44, 16);
            this.sections_label_style.TabIndex = 2;
            this.sections_label_style.Text = "Label:";
            // 
            // sections_label_text_style
            // 
            this.sections_label_text_style.FormattingEnabled = true;
            this.sections_label_text_style.Location = new System.Drawing.Point(86, 15);
            this.sections_label_text_style.Name = "sections_label_text_style";
            this.sections_label_text_style.Size = new System.Drawing.Size(174, 24);
            this.sections_label_text_style.TabIndex = 4;
            // 
            // groupBox14
            // 
            this.groupBox14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox14.Controls.Add(this.label12);
            this.groupBox14.Controls.Add(this.sections_text_style);
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox14.Location = new System.Drawing.Point(6, 21);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(271, 49);
            this.groupBox14.TabIndex = 4;
            this.groupBox14.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 16);
            this.label12.TabIndex = 2;
            this.label12.Text = "Text:";
            // 
            // sections_text_style
            // 
            this.sections_text_style.FormattingEnabled = true;
            this.sections_text_style.Location = new System.Drawing.Point(86, 15);
            this.sections_text_style.Name = "sections_text_style";
            this.sections_text_style.Size = new System.Drawing.Size(174, 24);
            this.sections_text_style.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 350);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Layers";
            // 
            // groupBox7
            // 
            this.groupBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox7.Controls.Add(this.label6);
            this.groupBox7.Controls.Add(this.sections_label_layer);
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox7.Location = new System.Drawing.Point(6, 290);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(271, 49);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 16);
            this.label6.TabIndex = 2;
            this.label6.Text = "Label:";
            // 
            // sections_label_layer
            // 
            this.sections_label_layer.FormattingEnabled = true;
            this.sections_label_layer.Location = new System.Drawing.Point(86, 15);
            this.sections_label_layer.Name = "sections_label_layer";
            this.sections_label_layer.Size = new System.Drawing.Size(174, 24);
            this.sections_label_layer.TabIndex = 4;
            // 
            // groupBox6
            // 
            this.groupBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.sections_steel_layer);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox6.Location = new System.Drawing.Point(6, 241);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(271, 49);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 16);
            this.label5.TabIndex = 2;
            this.label5.Text = "Steel:";
            // 
            // sections_steel_layer
            // 
            this.sections_steel_layer.FormattingEnabled = true;
            this.sections_steel_layer.Location = new System.Drawing.Point(86, 15);
            this.sections_steel_layer.Name = "sections_steel_layer";
            this.sections_steel_layer.Size = new System.Drawing.Size(174, 24);
            this.sections_steel_layer.TabIndex = 4;
            // 
            // groupBox5
            // 
            this.groupBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.sections_text_layer);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox5.Location = new System.Drawing.Point(6, 186);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(271, 49);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "Text:";
            // 
            // sections_text_layer
            // 
            this.sections_text_layer.FormattingEnabled = true;
            this.sections_text_layer.Location = new System.Drawing.Point(86, 15);
            this.sections_text_layer.Name = "sections_text_layer";
            this.sections_text_layer.Size = new System.Drawing.Size(174, 24);
            this.sections_text_layer.TabIndex = 4;
            // 
            // groupBox4
            // 
            this.groupBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.sections_hatch_layer);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox4.Location = new System.Drawing.Point(6, 131);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(271, 49);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Hatch:";
            // 
            // sections_hatch_layer
            // 
            this.sections_hatch_layer.FormattingEnabled = true;
            this.sections_hatch_layer.Location = new System.Drawing.Point(86, 15);
            this.sections_hatch_layer.Name = "sections_hatch_layer";
            this.sections_hatch_layer.Size = new System.Drawing.Size(174, 24);
            this.sections_hatch_layer.TabIndex = 4;
            // 
            // groupBox3
            // 
            this.groupBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.sections_dimension_layer);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox3.Location = new System.Drawing.Point(6, 76);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(271, 49);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Dimension:";
            // 
            // sections_dimension_layer
            // 
            this.sections_dimension_layer.FormattingEnabled = true;
            this.sections_dimension_layer.Location = new System.Drawing.Point(86, 15);
            this.sections_dimension_layer.Name = "sections_dimension_layer";
            this.sections_dimension_layer.Size = new System.Drawing.Size(174, 24);
            this.sections_dimension_layer.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.sections_struct_layer);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox2.Location = new System.Drawing.Point(6, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(271, 49);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Structure:";
            // 
            // sections_struct_layer
            // 
            this.sections_struct_layer.FormattingEnabled = true;
            this.sections_struct_layer.Location = new System.Drawing.Point(86, 15);
            this.sections_struct_layer.Name = "sections_struct_layer";
            this.sections_struct_layer.Size = new System.Drawing.Size(174, 24);
            this.sections_struct_layer.TabIndex = 4;
            // 
            // columns_tab
            // 
            this.columns_tab.Controls.Add(this.groupBox31);
            this.columns_tab.Controls.Add(this.groupBox29);
            this.columns_tab.Controls.Add(this.groupBox12);
            this.columns_tab.Controls.Add(this.columns_settings_cancel_button);
            this.columns_tab.Controls.Add(this.columns_save_button);
            this.columns_tab.Controls.Add(this.groupBox15);
            this.columns_tab.Controls.Add(this.groupBox17);
            this.columns_tab.Controls.Add(this.groupBox20);
            this.columns_tab.Location = new System.Drawing.Point(4, 25);
            this.columns_tab.Name = "columns_tab";
            this.columns_tab.Padding = new System.Windows.Forms.Padding(3);
            this.columns_tab.Size = new System.Drawing.Size(619, 446);
            this.columns_tab.TabIndex = 1;
            this.columns_tab.Text = "Columns";
            this.columns_tab.UseVisualStyleBackColor = true;
            // 
            // groupBox31
            // 
            this.groupBox31.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox31.Controls.Add(this.columns_overlap_factor);
            this.groupBox31.Controls.Add(this.label23);
            this.groupBox31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox31.Location = new System.Drawing.Point(324, 330);
            this.groupBox31.Name = "groupBox31";
            this.groupBox31.Size = new System.Drawing.Size(287, 48);
            this.groupBox31.TabIndex = 22;
            this.groupBox31.TabStop = false;
            // 
            // columns_overlap_factor
            // 
            this.columns_overlap_factor.Location = new System.Drawing.Point(143, 15);
            this.columns_overlap_factor.Name = "columns_overlap_factor";
            this.columns_overlap_factor.Size = new System.Drawing.Size(133, 22);
            this.columns_overlap_factor.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 18);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(134, 16);
            this.label23.TabIndex = 2;
            this.label23.Text = "Overlap factor(nxdia):";
            // 
            // groupBox29
            // 
            this.groupBox29.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox29.Controls.Add(this.columns_repeat_sections);
            this.groupBox29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox29.Location = new System.Drawing.Point(467, 276);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(144, 48);
            this.groupBox29.TabIndex = 21;
            this.groupBox29.TabStop = false;
            // 
            // columns_repeat_sections
            // 
            this.columns_repeat_sections.AutoSize = true;
            this.columns_repeat_sections.Location = new System.Drawing.Point(10, 17);
            this.columns_repeat_sections.Name = "columns_repeat_sections";
            this.columns_repeat_sections.Size = new System.Drawing.Size(129, 20);
            this.columns_repeat_sections.TabIndex = 0;
            this.columns_repeat_sections.Text = "Repeat Sections";
            this.columns_repeat_sections.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox12.Controls.Add(this.columns_concrete_cover);
            this.groupBox12.Controls.Add(this.label9);
            this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox12.Location = new System.Drawing.Point(324, 276);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(137, 48);
            this.groupBox12.TabIndex = 20;
            this.groupBox12.TabStop = false;
            // 
            // columns_concrete_cover
            // 
            this.columns_concrete_cover.Location = new System.Drawing.Point(61, 15);
            this.columns_concrete_cover.Name = "columns_concrete_cover";
            this.columns_concrete_cover.Size = new System.Drawing.Size(61, 22);
            this.columns_concrete_cover.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 16);
            this.label9.TabIndex = 2;
            this.label9.Text = "Cover:";
            // 
            // columns_settings_cancel_button
            // 
            this.columns_settings_cancel_button.Location = new System.Drawing.Point(425, 397);
            this.columns_settings_cancel_button.Name = "columns_settings_cancel_button";
            this.columns_settings_cancel_button.Size = new System.Drawing.Size(83, 42);
            this.columns_settings_cancel_button.TabIndex = 19;
            this.columns_settings_cancel_button.Text = "Cancel";
            this.columns_settings_cancel_button.UseVisualStyleBackColor = true;
            this.columns_settings_cancel_button.Click += new System.EventHandler(this.columns_settings_cancel_button_Click);
            // 
            // columns_save_button
            // 
            this.columns_save_button.Location = new System.Drawing.Point(323, 396);
            this.columns_save_button.Name = "columns_save_button";
            this.columns_save_button.Size = new System.Drawing.Size(83, 42);
            this.columns_save_button.TabIndex = 18;
            this.columns_save_button.Text = "Save";
            this.columns_save_button.UseVisualStyleBackColor = true;
            this.columns_save_button.Click += new System.EventHandler(this.columns_save_button_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.groupBox16);
            this.groupBox15.Location = new System.Drawing.Point(323, 191);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(288, 81);
            this.groupBox15.TabIndex = 17;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Dimension Style";
            // 
            // groupBox16
            // 
            this.groupBox16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox16.Controls.Add(this.label10);
            this.groupBox16.Controls.Add(this.columns_dim_style);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox16.Location = new System.Drawing.Point(6, 21);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(271, 49);
            this.groupBox16.TabIndex = 4;
            this.groupBox16.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 16);
            this.label10.TabIndex = 2;
            this.label10.Text = "Style:";
            // 
            // columns_dim_style
            // 
            this.columns_dim_style.FormattingEnabled = true;
            this.columns_dim_style.Location = new System.Drawing.Point(86, 15);
            this.columns_dim_style.Name = "columns_dim_style";
            this.columns_dim_style.Size = new System.Drawing.Size(174, 24);
            this.columns_dim_style.TabIndex = 4;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.groupBox28);
            this.groupBox17.Controls.Add(this.groupBox18);
            this.groupBox17.Controls.Add(this.groupBox19);
            this.groupBox17.Location = new System.Drawing.Point(324, 6);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(288, 179);
            this.groupBox17.TabIndex = 16;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Text Styles";
            // 
            // groupBox28
            // 
            this.groupBox28.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox28.Controls.Add(this.label21);
            this.groupBox28.Controls.Add(this.columns_sections_text_style);
            this.groupBox28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox28.Location = new System.Drawing.Point(6, 123);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(271, 49);
            this.groupBox28.TabIndex = 6;
            this.groupBox28.TabStop = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 18);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(62, 16);
            this.label21.TabIndex = 2;
            this.label21.Text = "Sections:";
            // 
            // columns_sections_text_style
            // 
            this.columns_sections_text_style.FormattingEnabled = true;
            this.columns_sections_text_style.Location = new System.Drawing.Point(86, 15);
            this.columns_sections_text_style.Name = "columns_sections_text_style";
            this.columns_sections_text_style.Size = new System.Drawing.Size(174, 24);
            this.columns_sections_text_style.TabIndex = 4;
            // 
            // groupBox18
            // 
            this.groupBox18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox18.Controls.Add(this.label11);
            this.groupBox18.Controls.Add(this.columns_label_text_style);
            this.groupBox18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox18.Location = new System.Drawing.Point(6, 76);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(271, 49);
            this.groupBox18.TabIndex = 5;
            this.groupBox18.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 16);
            this.label11.TabIndex = 2;
            this.label11.Text = "Label:";
            // 
            // columns_label_text_style
            // 
            this.columns_label_text_style.FormattingEnabled = true;
            this.columns_label_text_style.Location = new System.Drawing.Point(86, 15);
            this.columns_label_text_style.Name = "columns_label_text_style";
            this.columns_label_text_style.Size = new System.Drawing.Size(174, 24);
            this.columns_label_text_style.TabIndex = 4;
            // 
            // groupBox19
            // 
            this.groupBox19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox19.Controls.Add(this.label13);
            this.groupBox19.Controls.Add(this.columns_text_style);
            this.groupBox19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox19.Location = new System.Drawing.Point(6, 21);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(271, 49);
            this.groupBox19.TabIndex = 4;
            this.groupBox19.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(36, 16);
            this.label13.TabIndex = 2;
            this.label13.Text = "Text:";
            // 
            // columns_text_style
            // 
            this.columns_text_style.FormattingEnabled = true;
            this.columns_text_style.Location = new System.Drawing.Point(86, 15);
            this.columns_text_style.Name = "columns_text_style";
            this.columns_text_style.Size = new System.Drawing.Size(174, 24);
            this.columns_text_style.TabIndex = 4;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.groupBox30);
            this.groupBox20.Controls.Add(this.groupBox27);
            this.groupBox20.Controls.Add(this.groupBox21);
            this.groupBox20.Controls.Add(this.groupBox22);
            this.groupBox20.Controls.Add(this.groupBox23);
            this.groupBox20.Controls.Add(this.groupBox24);
            this.groupBox20.Controls.Add(this.groupBox25);
            this.groupBox20.Controls.Add(this.groupBox26);
            this.groupBox20.Location = new System.Drawing.Point(6, 7);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(300, 425);
            this.groupBox20.TabIndex = 15;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Layers";
            // 
            // groupBox30
            // 
            this.groupBox30.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox30.Controls.Add(this.label22);
            this.groupBox30.Controls.Add(this.columns_leader_layer);
            this.groupBox30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox30.Location = new System.Drawing.Point(6, 366);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(271, 49);
            this.groupBox30.TabIndex = 11;
            this.groupBox30.TabStop = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 18);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 16);
            this.label22.TabIndex = 2;
            this.label22.Text = "Leader:";
            // 
            // columns_leader_layer
            // 
            this.columns_leader_layer.FormattingEnabled = true;
            this.columns_leader_layer.Location = new System.Drawing.Point(86, 15);
            this.columns_leader_layer.Name = "columns_leader_layer";
            this.columns_leader_layer.Size = new System.Drawing.Size(174, 24);
            this.columns_leader_layer.TabIndex = 4;
            // 
            // groupBox27
            // 
            this.groupBox27.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox27.Controls.Add(this.label20);
            this.groupBox27.Controls.Add(this.columns_kicker_layer);
            this.groupBox27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox27.Location = new System.Drawing.Point(6, 316);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(271, 49);
            this.groupBox27.TabIndex = 10;
            this.groupBox27.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 18);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 16);
            this.label20.TabIndex = 2;
            this.label20.Text = "Kicker:";
            // 
            // columns_kicker_layer
            // 
            this.columns_kicker_layer.FormattingEnabled = true;
            this.columns_kicker_layer.Location = new System.Drawing.Point(86, 15);
            this.columns_kicker_layer.Name = "columns_kicker_layer";
            this.columns_kicker_layer.Size = new System.Drawing.Size(174, 24);
            this.columns_kicker_layer.TabIndex = 4;
            // 
            // groupBox21
            // 
            this.groupBox21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox21.Controls.Add(this.label14);
            this.groupBox21.Controls.Add(this.columns_label_layer);
            this.groupBox21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox21.Location = new System.Drawing.Point(6, 269);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(271, 49);
            this.groupBox21.TabIndex = 9;
            this.groupBox21.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 16);
            this.label14.TabIndex = 2;
            this.label14.Text = "Label:";
            // 
            // columns_label_layer
            // 
            this.columns_label_layer.FormattingEnabled = true;
            this.columns_label_layer.Location = new System.Drawing.Point(86, 15);
            this.columns_label_layer.Name = "columns_label_layer";
            this.columns_label_layer.Size = new System.Drawing.Size(174, 24);
            this.columns_label_layer.TabIndex = 4;
            // 
            // groupBox22
            // 
            this.groupBox22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox22.Controls.Add(this.label15);
            this.groupBox22.Controls.Add(this.columns_steel_layer);
            this.groupBox22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox22.Location = new System.Drawing.Point(6, 216);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(271, 49);
            this.groupBox22.TabIndex = 8;
            this.groupBox22.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 16);
            this.label15.TabIndex = 2;
            this.label15.Text = "Steel:";
            // 
            // columns_steel_layer
            // 
            this.columns_steel_layer.FormattingEnabled = true;
            this.columns_steel_layer.Location = new System.Drawing.Point(86, 15);
            this.columns_steel_layer.Name = "columns_steel_layer";
            this.columns_steel_layer.Size = new System.Drawing.Size(174, 24);
            this.columns_steel_layer.TabIndex = 4;
            // 
            // groupBox23
            // 
            this.groupBox23.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox23.Controls.Add(this.label16);
            this.groupBox23.Controls.Add(this.columns_text_layer);
            this.groupBox23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox23.Location = new System.Drawing.Point(6, 165);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(271, 49);
            this.groupBox23.TabIndex = 7;
            this.groupBox23.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(36, 16);
            this.label16.TabIndex = 2;
            this.label16.Text = "Text:";
            // 
            // columns_text_layer
            // 
            this.columns_text_layer.FormattingEnabled = true;
            this.columns_text_layer.Location = new System.Drawing.Point(86, 15);
            this.columns_text_layer.Name = "columns_text_layer";
            this.columns_text_layer.Size = new System.Drawing.Size(174, 24);
            this.columns_text_layer.TabIndex = 4;
            // 
            // groupBox24
            // 
            this.groupBox24.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox24.Controls.Add(this.label17);
            this.groupBox24.Controls.Add(this.columns_hatch_layer);
            this.groupBox24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox24.Location = new System.Drawing.Point(6, 111);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(271, 49);
            this.groupBox24.TabIndex = 6;
            this.groupBox24.TabStop = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 18);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(45, 16);
            this.label17.TabIndex = 2;
            this.label17.Text = "Hatch:";
            // 
            // columns_hatch_layer
            // 
            this.columns_hatch_layer.FormattingEnabled = true;
            this.columns_hatch_layer.Location = new System.Drawing.Point(86, 15);
            this.columns_hatch_layer.Name = "columns_hatch_layer";
            this.columns_hatch_layer.Size = new System.Drawing.Size(174, 24);
            this.columns_hatch_layer.TabIndex = 4;
            // 
            // groupBox25
            // 
            this.groupBox25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox25.Controls.Add(this.label18);
            this.groupBox25.Controls.Add(this.columns_dimension_layer);
            this.groupBox25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox25.Location = new System.Drawing.Point(6, 63);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(271, 49);
            this.groupBox25.TabIndex = 5;
            this.groupBox25.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 18);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(74, 16);
            this.label18.TabIndex = 2;
            this.label18.Text = "Dimension:";
            // 
            // columns_dimension_layer
            // 
            this.columns_dimension_layer.FormattingEnabled = true;
            this.columns_dimension_layer.Location = new System.Drawing.Point(86, 15);
            this.columns_dimension_layer.Name = "columns_dimension_layer";
            this.columns_dimension_layer.Size = new System.Drawing.Size(174, 24);
            this.columns_dimension_layer.TabIndex = 4;
            // 
            // groupBox26
            // 
            this.groupBox26.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox26.Controls.Add(this.label19);
            this.groupBox26.Controls.Add(this.columns_struct_layer);
            this.groupBox26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox26.Location = new System.Drawing.Point(6, 16);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(271, 49);
            this.groupBox26.TabIndex = 4;
            this.groupBox26.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 18);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(62, 16);
            this.label19.TabIndex = 2;
            this.label19.Text = "Structure:";
            // 
            // columns_struct_layer
            // 
            this.columns_struct_layer.FormattingEnabled = true;
            this.columns_struct_layer.Location = new System.Drawing.Point(86, 15);
            this.columns_struct_layer.Name = "columns_struct_layer";
            this.columns_struct_layer.Size = new System.Drawing.Size(174, 24);
            this.columns_struct_layer.TabIndex = 4;
            // 
            // FootingsTab
            // 
            this.FootingsTab.Controls.Add(this.groupBox32);
            this.FootingsTab.Controls.Add(this.footing_more_button);
            this.FootingsTab.Controls.Add(this.groupBox34);
            this.FootingsTab.Controls.Add(this.footing_cancel_button);
            this.FootingsTab.Controls.Add(this.footings_save_button);
            this.FootingsTab.Controls.Add(this.groupBox35);
            this.FootingsTab.Controls.Add(this.groupBox37);
            this.FootingsTab.Controls.Add(this.groupBox41);
            this.FootingsTab.Location = new System.Drawing.Point(4, 25);
            this.FootingsTab.Name = "FootingsTab";
            this.FootingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.FootingsTab.Size = new System.Drawing.Size(619, 446);
            this.FootingsTab.TabIndex = 2;
            this.FootingsTab.Text = "Footings";
            this.FootingsTab.UseVisualStyleBackColor = true;
            // 
            // groupBox32
            // 
            this.groupBox32.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox32.Controls.Add(this.footing_min_depth_setting);
            this.groupBox32.Controls.Add(this.label24);
            this.groupBox32.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox32.Location = new System.Drawing.Point(323, 333);
            this.groupBox32.Name = "groupBox32";
            this.groupBox32.Size = new System.Drawing.Size(278, 48);
            this.groupBox32.TabIndex = 30;
            this.groupBox32.TabStop = false;
            // 
            // footing_min_depth_setting
            // 
            this.footing_min_depth_setting.Location = new System.Drawing.Point(118, 15);
            this.footing_min_depth_setting.Name = "footing_min_depth_setting";
            this.footing_min_depth_setting.Size = new System.Drawing.Size(149, 22);
            this.footing_min_depth_setting.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(12, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(100, 16);
            this.label24.TabIndex = 2;
            this.label24.Text = "Minimum depth:";
            // 
            // footing_more_button
            // 
            this.footing_more_button.Location = new System.Drawing.Point(499, 281);
            this.footing_more_button.Name = "footing_more_button";
            this.footing_more_button.Size = new System.Drawing.Size(101, 42);
            this.footing_more_button.TabIndex = 29;
            this.footing_more_button.Text = "More Settings";
            this.footing_more_button.UseVisualStyleBackColor = true;
            this.footing_more_button.Click += new System.EventHandler(this.footing_more_button_Click);
            // 
            // groupBox34
            // 
            this.groupBox34.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox34.Controls.Add(this.footing_cover);
            this.groupBox34.Controls.Add(this.label25);
            this.groupBox34.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox34.Location = new System.Drawing.Point(324, 276);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(152, 48);
            this.groupBox34.TabIndex = 28;
            this.groupBox34.TabStop = false;
            // 
            // footing_cover
            // 
            this.footing_cover.Location = new System.Drawing.Point(61, 15);
            this.footing_cover.Name = "footing_cover";
            this.footing_cover.Size = new System.Drawing.Size(85, 22);
            this.footing_cover.TabIndex = 3;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 18);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(46, 16);
            this.label25.TabIndex = 2;
            this.label25.Text = "Cover:";
            // 
            // footing_cancel_button
            // 
            this.footing_cancel_button.Location = new System.Drawing.Point(425, 388);
            this.footing_cancel_button.Name = "footing_cancel_button";
            this.footing_cancel_button.Size = new System.Drawing.Size(83, 42);
            this.footing_cancel_button.TabIndex = 27;
            this.footing_cancel_button.Text = "Cancel";
            this.footing_cancel_button.UseVisualStyleBackColor = true;
            this.footing_cancel_button.Click += new System.EventHandler(this.footing_cancel_button_Click);
            // 
            // footings_save_button
            // 
            this.footings_save_button.Location = new System.Drawing.Point(323, 387);
            this.footings_save_button.Name = "footings_save_button";
            this.footings_save_button.Size = new System.Drawing.Size(83, 42);
            this.footings_save_button.TabIndex = 26;
            this.footings_save_button.Text = "Save";
            this.footings_save_button.UseVisualStyleBackColor = true;
            this.footings_save_button.Click += new System.EventHandler(this.footings_save_button_Click);
            // 
            // groupBox35
            // 
            this.groupBox35.Controls.Add(this.groupBox36);
            this.groupBox35.Location = new System.Drawing.Point(323, 191);
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Size = new System.Drawing.Size(288, 81);
            this.groupBox35.TabIndex = 25;
            this.groupBox35.TabStop = false;
            this.groupBox35.Text = "Dimension Style";
            // 
            // groupBox36
            // 
            this.groupBox36.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox36.Controls.Add(this.label26);
            this.groupBox36.Controls.Add(this.footing_dim_style);
            this.groupBox36.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox36.Location = new System.Drawing.Point(6, 21);
            this.groupBox36.Name = "groupBox36";
            this.groupBox36.Size = new System.Drawing.Size(271, 49);
            this.groupBox36.TabIndex = 4;
            this.groupBox36.TabStop = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 18);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 16);
            this.label26.TabIndex = 2;
            this.label26.Text = "Style:";
            // 
            // footing_dim_style
            // 
            this.footing_dim_style.FormattingEnabled = true;
            this.footing_dim_style.Location = new System.Drawing.Point(86, 15);
            this.footing_dim_style.Name = "footing_dim_style";
            this.footing_dim_style.Size = new System.Drawing.Size(174, 24);
            this.footing_dim_style.TabIndex = 4;
            // 
            // groupBox37
            // 
            this.groupBox37.Controls.Add(this.groupBox38);
            this.groupBox37.Controls.Add(this.groupBox39);
            this.groupBox37.Controls.Add(this.groupBox40);
            this.groupBox37.Location = new System.Drawing.Point(324, 6);
            this.groupBox37.Name = "groupBox37";
            this.groupBox37.Size = new System.Drawing.Size(288, 179);
            this.groupBox37.TabIndex = 24;
            this.groupBox37.TabStop = false;
            this.groupBox37.Text = "Text Styles";
            // 
            // groupBox38
            // 
            this.groupBox38.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox38.Controls.Add(this.label27);
            this.groupBox38.Controls.Add(this.footing_sections_text_style);
            this.groupBox38.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox38.Location = new System.Drawing.Point(6, 123);
            this.groupBox38.Name = "groupBox38";
            this.groupBox38.Size = new System.Drawing.Size(271, 49);
            this.groupBox38.TabIndex = 6;
            this.groupBox38.TabStop = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 18);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(62, 16);
            this.label27.TabIndex = 2;
            this.label27.Text = "Sections:";
            // 
            // footing_sections_text_style
            // 
            this.footing_sections_text_style.FormattingEnabled = true;
            this.footing_sections_text_style.Location = new System.Drawing.Point(86, 15);
            this.footing_sections_text_style.Name = "footing_sections_text_style";
            this.footing_sections_text_style.Size = new System.Drawing.Size(174, 24);
            this.footing_sections_text_style.TabIndex = 4;
            // 
            // groupBox39
            // 
            this.groupBox39.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox39.Controls.Add(this.label28);
            this.groupBox39.Controls.Add(this.footing_label_text_style);
            this.groupBox39.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox39.Location = new System.Drawing.Point(6, 73);
            this.groupBox39.Name = "groupBox39";
            this.groupBox39.Size = new System.Drawing.Size(271, 49);
            this.groupBox39.TabIndex = 5;
            this.groupBox39.TabStop = false;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 18);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(44, 16);
            this.label28.TabIndex = 2;
            this.label28.Text = "Label:";
            // 
            // footing_label_text_style
            // 
            this.footing_label_text_style.FormattingEnabled = true;
            this.footing_label_text_style.Location = new System.Drawing.Point(86, 15);
            this.footing_label_text_style.Name = "footing_label_text_style";
            this.footing_label_text_style.Size = new System.Drawing.Size(174, 24);
            this.footing_label_text_style.TabIndex = 4;
            // 
            // groupBox40
            // 
            this.groupBox40.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox40.Controls.Add(this.label29);
            this.groupBox40.Controls.Add(this.footing_text_style);
            this.groupBox40.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox40.Location = new System.Drawing.Point(6, 21);
            this.groupBox40.Name = "groupBox40";
            this.groupBox40.Size = new System.Drawing.Size(271, 49);
            this.groupBox40.TabIndex = 4;
            this.groupBox40.TabStop = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 18);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(36, 16);
            this.label29.TabIndex = 2;
            this.label29.Text = "Text:";
            // 
            // footing_text_style
            // 
            this.footing_text_style.FormattingEnabled = true;
            this.footing_text_style.Location = new System.Drawing.Point(86, 15);
            this.footing_text_style.Name = "footing_text_style";
            this.footing_text_style.Size = new System.Drawing.Size(174, 24);
            this.footing_text_style.TabIndex = 4;
            // 
            // groupBox41
            // 
            this.groupBox41.Controls.Add(this.groupBox33);
            this.groupBox41.Controls.Add(this.groupBox42);
            this.groupBox41.Controls.Add(this.groupBox43);
            this.groupBox41.Controls.Add(this.groupBox44);
            this.groupBox41.Controls.Add(this.groupBox45);
            this.groupBox41.Controls.Add(this.groupBox46);
            this.groupBox41.Controls.Add(this.groupBox47);
            this.groupBox41.Controls.Add(this.groupBox48);
            this.groupBox41.Controls.Add(this.groupBox49);
            this.groupBox41.Location = new System.Drawing.Point(6, 7);
            this.groupBox41.Name = "groupBox41";
            this.groupBox41.Size = new System.Drawing.Size(300, 422);
            this.groupBox41.TabIndex = 23;
            this.groupBox41.TabStop = false;
            this.groupBox41.Text = "Layers";
            // 
            // groupBox33
            // 
            this.groupBox33.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox33.Controls.Add(this.label38);
            this.groupBox33.Controls.Add(this.footing_hardcore_layer);
            this.groupBox33.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox33.Location = new System.Drawing.Point(6, 362);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(271, 46);
            this.groupBox33.TabIndex = 12;
            this.groupBox33.TabStop = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(12, 18);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(88, 16);
            this.label38.TabIndex = 2;
            this.label38.Text = "Hardcore/Fill:";
            // 
            // footing_hardcore_layer
            // 
            this.footing_hardcore_layer.FormattingEnabled = true;
            this.footing_hardcore_layer.Location = new System.Drawing.Point(106, 15);
            this.footing_hardcore_layer.Name = "footing_hardcore_layer";
            this.footing_hardcore_layer.Size = new System.Drawing.Size(154, 24);
            this.footing_hardcore_layer.TabIndex = 4;
            // 
            // groupBox42
            // 
            this.groupBox42.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox42.Controls.Add(this.label30);
            this.groupBox42.Controls.Add(this.footing_leader_layer);
            this.groupBox42.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox42.Location = new System.Drawing.Point(6, 319);
            this.groupBox42.Name = "groupBox42";
            this.groupBox42.Size = new System.Drawing.Size(271, 42);
            this.groupBox42.TabIndex = 11;
            this.groupBox42.TabStop = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(12, 18);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(53, 16);
            this.label30.TabIndex = 2;
            this.label30.Text = "Leader:";
            // 
            // footing_leader_layer
            // 
            this.footing_leader_layer.FormattingEnabled = true;
            this.footing_leader_layer.Location = new System.Drawing.Point(86, 15);
            this.footing_leader_layer.Name = "footing_leader_layer";
            this.footing_leader_layer.Size = new System.Drawing.Size(174, 24);
            this.footing_leader_layer.TabIndex = 4;
            // 
            // groupBox43
            // 
            this.groupBox43.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox43.Controls.Add(this.label31);
            this.groupBox43.Controls.Add(this.footing_kicker_layer);
            this.groupBox43.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox43.Location = new System.Drawing.Point(6, 276);
            this.groupBox43.Name = "groupBox43";
            this.groupBox43.Size = new System.Drawing.Size(271, 44);
            this.groupBox43.TabIndex = 10;
            this.groupBox43.TabStop = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(12, 18);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(47, 16);
            this.label31.TabIndex = 2;
            this.label31.Text = "Kicker:";
            // 
            // footing_kicker_layer
            // 
            this.footing_kicker_layer.FormattingEnabled = true;
            this.footing_kicker_layer.Location = new System.Drawing.Point(86, 15);
            this.footing_kicker_layer.Name = "footing_kicker_layer";
            this.footing_kicker_layer.Size = new System.Drawing.Size(174, 24);
            this.footing_kicker_layer.TabIndex = 4;
            // 
            // groupBox44
            // 
            this.groupBox44.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox44.Controls.Add(this.label32);
            this.groupBox44.Controls.Add(this.footing_label_layer);
            this.groupBox44.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox44.Location = new System.Drawing.Point(6, 234);
            this.groupBox44.Name = "groupBox44";
            this.groupBox44.Size = new System.Drawing.Size(271, 43);
            this.groupBox44.TabIndex = 9;
            this.groupBox44.TabStop = false;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(12, 18);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(44, 16);
            this.label32.TabIndex = 2;
            this.label32.Text = "Label:";
            // 
            // footing_label_layer
            // 
            this.footing_label_layer.FormattingEnabled = true;
            this.footing_label_layer.Location = new System.Drawing.Point(86, 15);
            this.footing_label_layer.Name = "footing_label_layer";
            this.footing_label_layer.Size = new System.Drawing.Size(174, 24);
            this.footing_label_layer.TabIndex = 4;
            // 
            // groupBox45
            // 
            this.groupBox45.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox45.Controls.Add(this.label33);
            this.groupBox45.Controls.Add(this.footing_steel_layer);
            this.groupBox45.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox45.Location = new System.Drawing.Point(6, 185);
            this.groupBox45.Name = "groupBox45";
            this.groupBox45.Size = new System.Drawing.Size(271, 43);
            this.groupBox45.TabIndex = 8;
            this.groupBox45.TabStop = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(12, 18);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(41, 16);
            this.label33.TabIndex = 2;
            this.label33.Text = "Steel:";
            // 
            // footing_steel_layer
            // 
            this.footing_steel_layer.FormattingEnabled = true;
            this.footing_steel_layer.Location = new System.Drawing.Point(86, 15);
            this.footing_steel_layer.Name = "footing_steel_layer";
            this.footing_steel_layer.Size = new System.Drawing.Size(174, 24);
            this.footing_steel_layer.TabIndex = 4;
            // 
            // groupBox46
            // 
            this.groupBox46.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox46.Controls.Add(this.label34);
            this.groupBox46.Controls.Add(this.footing_text_layer);
            this.groupBox46.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox46.Location = new System.Drawing.Point(6, 141);
            this.groupBox46.Name = "groupBox46";
            this.groupBox46.Size = new System.Drawing.Size(271, 45);
            this.groupBox46.TabIndex = 7;
            this.groupBox46.TabStop = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(12, 18);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(36, 16);
            this.label34.TabIndex = 2;
            this.label34.Text = "Text:";
            // 
            // footing_text_layer
            // 
            this.footing_text_layer.FormattingEnabled = true;
            this.footing_text_layer.Location = new System.Drawing.Point(86, 15);
            this.footing_text_layer.Name = "footing_text_layer";
            this.footing_text_layer.Size = new System.Drawing.Size(174, 24);
            this.footing_text_layer.TabIndex = 4;
            // 
            // groupBox47
            // 
            this.groupBox47.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox47.Controls.Add(this.label35);
            this.groupBox47.Controls.Add(this.footing_hatch_layer);
            this.groupBox47.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox47.Location = new System.Drawing.Point(6, 97);
            this.groupBox47.Name = "groupBox47";
            this.groupBox47.Size = new System.Drawing.Size(271, 45);
            this.groupBox47.TabIndex = 6;
            this.groupBox47.TabStop = false;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(12, 18);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(45, 16);
            this.label35.TabIndex = 2;
            this.label35.Text = "Hatch:";
            // 
            // footing_hatch_layer
            // 
            this.footing_hatch_layer.FormattingEnabled = true;
            this.footing_hatch_layer.Location = new System.Drawing.Point(86, 15);
            this.footing_hatch_layer.Name = "footing_hatch_layer";
            this.footing_hatch_layer.Size = new System.Drawing.Size(174, 24);
            this.footing_hatch_layer.TabIndex = 4;
            // 
            // groupBox48
            // 
            this.groupBox48.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox48.Controls.Add(this.label36);
            this.groupBox48.Controls.Add(this.footing_dimension_layer);
            this.groupBox48.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox48.Location = new System.Drawing.Point(6, 55);
            this.groupBox48.Name = "groupBox48";
            this.groupBox48.Size = new System.Drawing.Size(271, 43);
            this.groupBox48.TabIndex = 5;
            this.groupBox48.TabStop = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 18);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(74, 16);
            this.label36.TabIndex = 2;
            this.label36.Text = "Dimension:";
            // 
            // footing_dimension_layer
            // 
            this.footing_dimension_layer.FormattingEnabled = true;
            this.footing_dimension_layer.Location = new System.Drawing.Point(86, 15);
            this.footing_dimension_layer.Name = "footing_dimension_layer";
            this.footing_dimension_layer.Size = new System.Drawing.Size(174, 24);
            this.footing_dimension_layer.TabIndex = 4;
            // 
            // groupBox49
            // 
            this.groupBox49.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox49.Controls.Add(this.label37);
            this.groupBox49.Controls.Add(this.footing_struct_layer);
            this.groupBox49.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox49.Location = new System.Drawing.Point(6, 12);
            this.groupBox49.Name = "groupBox49";
            this.groupBox49.Size = new System.Drawing.Size(271, 43);
            this.groupBox49.TabIndex = 4;
            this.groupBox49.TabStop = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(6, 18);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(62, 16);
            this.label37.TabIndex = 2;
            this.label37.Text = "Structure:";
            // 
            // footing_struct_layer
            // 
            this.footing_struct_layer.FormattingEnabled = true;
            this.footing_struct_layer.Location = new System.Drawing.Point(86, 15);
            this.footing_struct_layer.Name = "footing_struct_layer";
            this.footing_struct_layer.Size = new System.Drawing.Size(174, 24);
            this.footing_struct_layer.TabIndex = 4;
            // 
            // slab_settings_tab
            // 
            this.slab_settings_tab.Controls.Add(this.label65);
            this.slab_settings_tab.Controls.Add(this.groupBox54);
            this.slab_settings_tab.Controls.Add(this.cancel_slab_settings);
            this.slab_settings_tab.Controls.Add(this.save_slab_settings);
            this.slab_settings_tab.Controls.Add(this.slab_maxpan_group);
            this.slab_settings_tab.Controls.Add(this.groupBox51);
            this.slab_settings_tab.Controls.Add(this.groupBox52);
            this.slab_settings_tab.Controls.Add(this.groupBox50);
            this.slab_settings_tab.Location = new System.Drawing.Point(4, 25);
            this.slab_settings_tab.Name = "slab_settings_tab";
            this.slab_settings_tab.Size = new System.Drawing.Size(619, 446);
            this.slab_settings_tab.TabIndex = 3;
            this.slab_settings_tab.Text = "Slabs";
            this.slab_settings_tab.UseVisualStyleBackColor = true;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label65.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label65.Location = new System.Drawing.Point(256, 360);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(233, 20);
            this.label65.TabIndex = 33;
            this.label65.Text = "*save settings before drawing.";
            // 
            // groupBox54
            // 
            this.groupBox54.Controls.Add(this.slab_label_check);
            this.groupBox54.Controls.Add(this.slab_label);
            this.groupBox54.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox54.Location = new System.Drawing.Point(260, 292);
            this.groupBox54.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox54.Name = "groupBox54";
            this.groupBox54.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox54.Size = new System.Drawing.Size(350, 64);
            this.groupBox54.TabIndex = 32;
            this.groupBox54.TabStop = false;
            this.groupBox54.Text = "Layout";
            // 
            // slab_label_check
            // 
            this.slab_label_check.AutoSize = true;
            this.slab_label_check.Checked = true;
            this.slab_label_check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_label_check.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_label_check.Location = new System.Drawing.Point(13, 27);
            this.slab_label_check.Margin = new System.Windows.Forms.Padding(4);
            this.slab_label_check.Name = "slab_label_check";
            this.slab_label_check.Size = new System.Drawing.Size(69, 21);
            this.slab_label_check.TabIndex = 6;
            this.slab_label_check.Text = "Label:";
            this.slab_label_check.UseVisualStyleBackColor = true;
            // 
            // slab_label
            // 
            this.slab_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_label.Location = new System.Drawing.Point(95, 23);
            this.slab_label.Margin = new System.Windows.Forms.Padding(4);
            this.slab_label.Name = "slab_label";
            this.slab_label.Size = new System.Drawing.Size(235, 23);
            this.slab_label.TabIndex = 4;
            this.slab_label.Text = "200 mm Thick RC Solid Slab";
            // 
            // cancel_slab_settings
            // 
            this.cancel_slab_settings.Location = new System.Drawing.Point(406, 391);
            this.cancel_slab_settings.Name = "cancel_slab_settings";
            this.cancel_slab_settings.Size = new System.Drawing.Size(83, 42);
            this.cancel_slab_settings.TabIndex = 31;
            this.cancel_slab_settings.Text = "Cancel";
            this.cancel_slab_settings.UseVisualStyleBackColor = true;
            this.cancel_slab_settings.Click += new System.EventHandler(this.cancel_slab_settings_Click);
            // 
            // save_slab_settings
            // 
            this.save_slab_settings.Location = new System.Drawing.Point(260, 391);
            this.save_slab_settings.Name = "save_slab_settings";
            this.save_slab_settings.Size = new System.Drawing.Size(83, 42);
            this.save_slab_settings.TabIndex = 30;
            this.save_slab_settings.Text = "Save";
            this.save_slab_settings.UseVisualStyleBackColor = true;
            this.save_slab_settings.Click += new System.EventHandler(this.save_slab_settings_Click);
            // 
            // slab_maxpan_group
            // 
            this.slab_maxpan_group.Controls.Add(this.slab_dir1);
            this.slab_maxpan_group.Controls.Add(this.label43);
            this.slab_maxpan_group.Controls.Add(this.slab_maxpan_layer);
            this.slab_maxpan_group.Controls.Add(this.slab_edge2);
            this.slab_maxpan_group.Controls.Add(this.slab_edge1);
            this.slab_maxpan_group.Controls.Add(this.label44);
            this.slab_maxpan_group.Controls.Add(this.label45);
            this.slab_maxpan_group.Controls.Add(this.slab_edge_space);
            this.slab_maxpan_group.Controls.Add(this.label46);
            this.slab_maxpan_group.Controls.Add(this.slab_maxpan);
            this.slab_maxpan_group.Controls.Add(this.label47);
            this.slab_maxpan_group.Controls.Add(this.slab_rib_width);
            this.slab_maxpan_group.Controls.Add(this.label48);
            this.slab_maxpan_group.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_maxpan_group.Location = new System.Drawing.Point(0, 185);
            this.slab_maxpan_group.Margin = new System.Windows.Forms.Padding(4);
            this.slab_maxpan_group.Name = "slab_maxpan_group";
            this.slab_maxpan_group.Padding = new System.Windows.Forms.Padding(4);
            this.slab_maxpan_group.Size = new System.Drawing.Size(242, 257);
            this.slab_maxpan_group.TabIndex = 7;
            this.slab_maxpan_group.TabStop = false;
            this.slab_maxpan_group.Text = "Maxpan Slab Details";
            // 
            // slab_dir1
            // 
            this.slab_dir1.FormattingEnabled = true;
            this.slab_dir1.Items.AddRange(new object[] {
            "short",
            "long"});
            this.slab_dir1.Location = new System.Drawing.Point(65, 134);
            this.slab_dir1.Margin = new System.Windows.Forms.Padding(4);
            this.slab_dir1.Name = "slab_dir1";
            this.slab_dir1.Size = new System.Drawing.Size(169, 25);
            this.slab_dir1.TabIndex = 16;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(8, 227);
            this.label43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(48, 17);
            this.label43.TabIndex = 15;
            this.label43.Text = "Layer:";
            // 
            // slab_maxpan_layer
            // 
            this.slab_maxpan_layer.FormattingEnabled = true;
            this.slab_maxpan_layer.Location = new System.Drawing.Point(64, 223);
            this.slab_maxpan_layer.Margin = new System.Windows.Forms.Padding(4);
            this.slab_maxpan_layer.Name = "slab_maxpan_layer";
            this.slab_maxpan_layer.Size = new System.Drawing.Size(170, 25);
            this.slab_maxpan_layer.TabIndex = 14;
            // 
            // slab_edge2
            // 
            this.slab_edge2.AutoSize = true;
            this.slab_edge2.Checked = true;
            this.slab_edge2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_edge2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_edge2.Location = new System.Drawing.Point(134, 194);
            this.slab_edge2.Margin = new System.Windows.Forms.Padding(4);
            this.slab_edge2.Name = "slab_edge2";
            this.slab_edge2.Size = new System.Drawing.Size(71, 21);
            this.slab_edge2.TabIndex = 13;
            this.slab_edge2.Text = "Edge2";
            this.slab_edge2.UseVisualStyleBackColor = true;
            // 
            // slab_edge1
            // 
            this.slab_edge1.AutoSize = true;
            this.slab_edge1.Checked = true;
            this.slab_edge1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_edge1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_edge1.Location = new System.Drawing.Point(42, 194);
            this.slab_edge1.Margin = new System.Windows.Forms.Padding(4);
            this.slab_edge1.Name = "slab_edge1";
            this.slab_edge1.Size = new System.Drawing.Size(71, 21);
            this.slab_edge1.TabIndex = 12;
            this.slab_edge1.Text = "Edge1";
            this.slab_edge1.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(39, 170);
            this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(152, 17);
            this.label44.TabIndex = 11;
            this.label44.Text = "Discontinuous Edge";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(12, 134);
            this.label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(45, 17);
            this.label45.TabIndex = 9;
            this.label45.Text = "Span:";
            // 
            // slab_edge_space
            // 
            this.slab_edge_space.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_edge_space.Location = new System.Drawing.Point(126, 89);
            this.slab_edge_space.Margin = new System.Windows.Forms.Padding(4);
            this.slab_edge_space.Name = "slab_edge_space";
            this.slab_edge_space.Size = new System.Drawing.Size(109, 23);
            this.slab_edge_space.TabIndex = 8;
            this.slab_edge_space.Text = "150";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(8, 92);
            this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(119, 17);
            this.label46.TabIndex = 7;
            this.label46.Text = "Min. Edge Space:";
            // 
            // slab_maxpan
            // 
            this.slab_maxpan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_maxpan.Location = new System.Drawing.Point(100, 57);
            this.slab_maxpan.Margin = new System.Windows.Forms.Padding(4);
            this.slab_maxpan.Name = "slab_maxpan";
            this.slab_maxpan.Size = new System.Drawing.Size(135, 23);
            this.slab_maxpan.TabIndex = 6;
            this.slab_maxpan.Text = "300";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(8, 60);
            this.label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(61, 17);
            this.label47.TabIndex = 5;
            this.label47.Text = "Maxpan:";
            // 
            // slab_rib_width
            // 
            this.slab_rib_width.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_rib_width.Location = new System.Drawing.Point(100, 23);
            this.slab_rib_width.Margin = new System.Windows.Forms.Padding(4);
            this.slab_rib_width.Name = "slab_rib_width";
            this.slab_rib_width.Size = new System.Drawing.Size(135, 23);
            this.slab_rib_width.TabIndex = 4;
            this.slab_rib_width.Text = "125";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(8, 27);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(73, 17);
            this.label48.TabIndex = 3;
            this.label48.Text = "Rib Width:";
            // 
            // groupBox51
            // 
            this.groupBox51.Controls.Add(this.label41);
            this.groupBox51.Controls.Add(this.slab_text_style);
            this.groupBox51.Controls.Add(this.label42);
            this.groupBox51.Controls.Add(this.slab_dim_style);
            this.groupBox51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox51.Location = new System.Drawing.Point(260, 185);
            this.groupBox51.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox51.Name = "groupBox51";
            this.groupBox51.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox51.Size = new System.Drawing.Size(350, 90);
            this.groupBox51.TabIndex = 6;
            this.groupBox51.TabStop = false;
            this.groupBox51.Text = "Styles";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(19, 62);
            this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(39, 17);
            this.label41.TabIndex = 12;
            this.label41.Text = "Text:";
            // 
            // slab_text_style
            // 
            this.slab_text_style.FormattingEnabled = true;
            this.slab_text_style.Location = new System.Drawing.Point(105, 57);
            this.slab_text_style.Margin = new System.Windows.Forms.Padding(4);
            this.slab_text_style.Name = "slab_text_style";
            this.slab_text_style.Size = new System.Drawing.Size(225, 25);
            this.slab_text_style.TabIndex = 11;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(19, 28);
            this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(78, 17);
            this.label42.TabIndex = 10;
            this.label42.Text = "Dimension:";
            // 
            // slab_dim_style
            // 
            this.slab_dim_style.FormattingEnabled = true;
            this.slab_dim_style.Location = new System.Drawing.Point(105, 23);
            this.slab_dim_style.Margin = new System.Windows.Forms.Padding(4);
            this.slab_dim_style.Name = "slab_dim_style";
            this.slab_dim_style.Size = new System.Drawing.Size(225, 25);
            this.slab_dim_style.TabIndex = 9;
            // 
            // groupBox52
            // 
            this.groupBox52.Controls.Add(this.label49);
            this.groupBox52.Controls.Add(this.slab_text_layer);
            this.groupBox52.Controls.Add(this.label50);
            this.groupBox52.Controls.Add(this.slab_leader_layer);
            this.groupBox52.Controls.Add(this.label51);
            this.groupBox52.Controls.Add(this.slab_steel_layer);
            this.groupBox52.Controls.Add(this.label52);
            this.groupBox52.Controls.Add(this.slab_struct_layer);
            this.groupBox52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox52.Location = new System.Drawing.Point(260, 13);
            this.groupBox52.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox52.Name = "groupBox52";
            this.groupBox52.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox52.Size = new System.Drawing.Size(350, 164);
            this.groupBox52.TabIndex = 4;
            this.groupBox52.TabStop = false;
            this.groupBox52.Text = "Layers";
            this.groupBox52.Enter += new System.EventHandler(this.groupBox52_Enter);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(11, 130);
            this.label49.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(39, 17);
            this.label49.TabIndex = 8;
            this.label49.Text = "Text:";
            // 
            // slab_text_layer
            // 
            this.slab_text_layer.FormattingEnabled = true;
            this.slab_text_layer.Location = new System.Drawing.Point(97, 126);
            this.slab_text_layer.Margin = new System.Windows.Forms.Padding(4);
            this.slab_text_layer.Name = "slab_text_layer";
            this.slab_text_layer.Size = new System.Drawing.Size(233, 25);
            this.slab_text_layer.TabIndex = 7;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(11, 98);
            this.label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(85, 17);
            this.label50.TabIndex = 6;
            this.label50.Text = "Leader/Dim:";
            // 
            // slab_leader_layer
            // 
            this.slab_leader_layer.FormattingEnabled = true;
            this.slab_leader_layer.Location = new System.Drawing.Point(97, 94);
            this.slab_leader_layer.Margin = new System.Windows.Forms.Padding(4);
            this.slab_leader_layer.Name = "slab_leader_layer";
            this.slab_leader_layer.Size = new System.Drawing.Size(233, 25);
            this.slab_leader_layer.TabIndex = 5;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(11, 65);
            this.label51.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(104, 17);
            this.label51.TabIndex = 4;
            this.label51.Text = "Reinforcement:";
            // 
            // slab_steel_layer
            // 
            this.slab_steel_layer.FormattingEnabled = true;
            this.slab_steel_layer.Location = new System.Drawing.Point(124, 60);
            this.slab_steel_layer.Margin = new System.Windows.Forms.Padding(4);
            this.slab_steel_layer.Name = "slab_steel_layer";
            this.slab_steel_layer.Size = new System.Drawing.Size(206, 25);
            this.slab_steel_layer.TabIndex = 3;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(11, 32);
            this.label52.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(70, 17);
            this.label52.TabIndex = 2;
            this.label52.Text = "Structure:";
            // 
            // slab_struct_layer
            // 
            this.slab_struct_layer.FormattingEnabled = true;
            this.slab_struct_layer.Location = new System.Drawing.Point(97, 27);
            this.slab_struct_layer.Margin = new System.Windows.Forms.Padding(4);
            this.slab_struct_layer.Name = "slab_struct_layer";
            this.slab_struct_layer.Size = new System.Drawing.Size(233, 25);
            this.slab_struct_layer.TabIndex = 0;
            // 
            // groupBox50
            // 
            this.groupBox50.Controls.Add(this.slab_solid_check);
            this.groupBox50.Controls.Add(this.slab_cover);
            this.groupBox50.Controls.Add(this.label39);
            this.groupBox50.Controls.Add(this.slab_thickness);
            this.groupBox50.Controls.Add(this.label40);
            this.groupBox50.Controls.Add(this.slab_beam_button);
            this.groupBox50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox50.Location = new System.Drawing.Point(7, 4);
            this.groupBox50.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox50.Name = "groupBox50";
            this.groupBox50.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox50.Size = new System.Drawing.Size(235, 173);
            this.groupBox50.TabIndex = 1;
            this.groupBox50.TabStop = false;
            this.groupBox50.Text = "Slab Details";
            // 
            // slab_solid_check
            // 
            this.slab_solid_check.AutoSize = true;
            this.slab_solid_check.Checked = true;
            this.slab_solid_check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_solid_check.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_solid_check.Location = new System.Drawing.Point(11, 144);
            this.slab_solid_check.Margin = new System.Windows.Forms.Padding(4);
            this.slab_solid_check.Name = "slab_solid_check";
            this.slab_solid_check.Size = new System.Drawing.Size(93, 21);
            this.slab_solid_check.TabIndex = 5;
            this.slab_solid_check.Text = "Solid Slab";
            this.slab_solid_check.UseVisualStyleBackColor = true;
            this.slab_solid_check.CheckedChanged += new System.EventHandler(this.slab_solid_check_CheckedChanged);
            // 
            // slab_cover
            // 
            this.slab_cover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_cover.Location = new System.Drawing.Point(119, 55);
            this.slab_cover.Margin = new System.Windows.Forms.Padding(4);
            this.slab_cover.Name = "slab_cover";
            this.slab_cover.Size = new System.Drawing.Size(108, 23);
            this.slab_cover.TabIndex = 4;
            this.slab_cover.Text = "25";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(8, 59);
            this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(110, 17);
            this.label39.TabIndex = 3;
            this.label39.Text = "Concrete Cover:";
            // 
            // slab_thickness
            // 
            this.slab_thickness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_thickness.Location = new System.Drawing.Point(119, 23);
            this.slab_thickness.Margin = new System.Windows.Forms.Padding(4);
            this.slab_thickness.Name = "slab_thickness";
            this.slab_thickness.Size = new System.Drawing.Size(108, 23);
            this.slab_thickness.TabIndex = 2;
            this.slab_thickness.Text = "200";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(8, 27);
            this.label40.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(76, 17);
            this.label40.TabIndex = 1;
            this.label40.Text = "Thickness:";
            // 
            // slab_beam_button
            // 
            this.slab_beam_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.slab_beam_button.Location = new System.Drawing.Point(8, 86);
            this.slab_beam_button.Margin = new System.Windows.Forms.Padding(4);
            this.slab_beam_button.Name = "slab_beam_button";
            this.slab_beam_button.Size = new System.Drawing.Size(219, 50);
            this.slab_beam_button.TabIndex = 0;
            this.slab_beam_button.Text = "Set Edge Beam Sizes";
            this.slab_beam_button.UseVisualStyleBackColor = true;
            this.slab_beam_button.Click += new System.EventHandler(this.slab_beam_button_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.hogging_factor);
            this.tabPage1.Controls.Add(this.groupBox67);
            this.tabPage1.Controls.Add(this.label66);
            this.tabPage1.Controls.Add(this.slab_steel_cancel);
            this.tabPage1.Controls.Add(this.slab_steel_save);
            this.tabPage1.Controls.Add(this.nobars);
            this.tabPage1.Controls.Add(this.groupBox53);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(619, 446);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "Slab Reinforcement";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // hogging_factor
            // 
            this.hogging_factor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hogging_factor.Location = new System.Drawing.Point(468, 220);
            this.hogging_factor.Margin = new System.Windows.Forms.Padding(4);
            this.hogging_factor.Name = "hogging_factor";
            this.hogging_factor.Size = new System.Drawing.Size(122, 23);
            this.hogging_factor.TabIndex = 18;
            this.hogging_factor.Text = "0.3";
            // 
            // groupBox67
            // 
            this.groupBox67.Controls.Add(this.label82);
            this.groupBox67.Controls.Add(this.slab_hook_length);
            this.groupBox67.Controls.Add(this.label81);
            this.groupBox67.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox67.Location = new System.Drawing.Point(263, 203);
            this.groupBox67.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox67.Name = "groupBox67";
            this.groupBox67.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox67.Size = new System.Drawing.Size(335, 82);
            this.groupBox67.TabIndex = 26;
            this.groupBox67.TabStop = false;
            this.groupBox67.Text = "Curtailment";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label82.Location = new System.Drawing.Point(8, 19);
            this.label82.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(193, 17);
            this.label82.TabIndex = 36;
            this.label82.Text = "Hogging steel (factor * span):";
            // 
            // slab_hook_length
            // 
            this.slab_hook_length.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_hook_length.Location = new System.Drawing.Point(205, 49);
            this.slab_hook_length.Margin = new System.Windows.Forms.Padding(4);
            this.slab_hook_length.Name = "slab_hook_length";
            this.slab_hook_length.Size = new System.Drawing.Size(122, 23);
            this.slab_hook_length.TabIndex = 35;
            this.slab_hook_length.Text = "0.15";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label81.Location = new System.Drawing.Point(8, 55);
            this.label81.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(182, 17);
            this.label81.TabIndex = 18;
            this.label81.Text = "Hook length (factor * span):";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label66.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label66.Location = new System.Drawing.Point(6, 409);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(233, 20);
            this.label66.TabIndex = 34;
            this.label66.Text = "*save settings before drawing.";
            // 
            // slab_steel_cancel
            // 
            this.slab_steel_cancel.Location = new System.Drawing.Point(515, 387);
            this.slab_steel_cancel.Name = "slab_steel_cancel";
            this.slab_steel_cancel.Size = new System.Drawing.Size(83, 42);
            this.slab_steel_cancel.TabIndex = 33;
            this.slab_steel_cancel.Text = "Cancel";
            this.slab_steel_cancel.UseVisualStyleBackColor = true;
            this.slab_steel_cancel.Click += new System.EventHandler(this.slab_steel_cancel_Click);
            // 
            // slab_steel_save
            // 
            this.slab_steel_save.Location = new System.Drawing.Point(367, 387);
            this.slab_steel_save.Name = "slab_steel_save";
            this.slab_steel_save.Size = new System.Drawing.Size(83, 42);
            this.slab_steel_save.TabIndex = 32;
            this.slab_steel_save.Text = "Save";
            this.slab_steel_save.UseVisualStyleBackColor = true;
            this.slab_steel_save.Click += new System.EventHandler(this.slab_steel_save_Click);
            // 
            // nobars
            // 
            this.nobars.Controls.Add(this.slab_bottom_bars);
            this.nobars.Controls.Add(this.label53);
            this.nobars.Controls.Add(this.slab_top_bars);
            this.nobars.Controls.Add(this.label54);
            this.nobars.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nobars.Location = new System.Drawing.Point(9, 203);
            this.nobars.Margin = new System.Windows.Forms.Padding(4);
            this.nobars.Name = "nobars";
            this.nobars.Padding = new System.Windows.Forms.Padding(4);
            this.nobars.Size = new System.Drawing.Size(229, 124);
            this.nobars.TabIndex = 25;
            this.nobars.TabStop = false;
            this.nobars.Text = "No of Bars (Maxpan Slab)";
            // 
            // slab_bottom_bars
            // 
            this.slab_bottom_bars.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_bottom_bars.Location = new System.Drawing.Point(125, 59);
            this.slab_bottom_bars.Margin = new System.Windows.Forms.Padding(4);
            this.slab_bottom_bars.Name = "slab_bottom_bars";
            this.slab_bottom_bars.Size = new System.Drawing.Size(56, 23);
            this.slab_bottom_bars.TabIndex = 17;
            this.slab_bottom_bars.Text = "2";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(121, 39);
            this.label53.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(52, 17);
            this.label53.TabIndex = 16;
            this.label53.Text = "Bottom";
            // 
            // slab_top_bars
            // 
            this.slab_top_bars.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_top_bars.Location = new System.Drawing.Point(24, 59);
            this.slab_top_bars.Margin = new System.Windows.Forms.Padding(4);
            this.slab_top_bars.Name = "slab_top_bars";
            this.slab_top_bars.Size = new System.Drawing.Size(56, 23);
            this.slab_top_bars.TabIndex = 15;
            this.slab_top_bars.Text = "2";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(20, 39);
            this.label54.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(33, 17);
            this.label54.TabIndex = 14;
            this.label54.Text = "Top";
            // 
            // groupBox53
            // 
            this.groupBox53.Controls.Add(this.slab_hooks_check);
            this.groupBox53.Controls.Add(this.label55);
            this.groupBox53.Controls.Add(this.slab_T2);
            this.groupBox53.Controls.Add(this.slab_T2_spacing);
            this.groupBox53.Controls.Add(this.slab_T2_check);
            this.groupBox53.Controls.Add(this.label56);
            this.groupBox53.Controls.Add(this.slab_T1);
            this.groupBox53.Controls.Add(this.slab_T1_spacing);
            this.groupBox53.Controls.Add(this.slab_T1_check);
            this.groupBox53.Controls.Add(this.label57);
            this.groupBox53.Controls.Add(this.label58);
            this.groupBox53.Controls.Add(this.label59);
            this.groupBox53.Controls.Add(this.label60);
            this.groupBox53.Controls.Add(this.slab_B2);
            this.groupBox53.Controls.Add(this.slab_B2_spacing);
            this.groupBox53.Controls.Add(this.slab_B2_check);
            this.groupBox53.Controls.Add(this.label61);
            this.groupBox53.Controls.Add(this.slab_B1);
            this.groupBox53.Controls.Add(this.slab_B1_spacing);
            this.groupBox53.Controls.Add(this.slab_B1_check);
            this.groupBox53.Controls.Add(this.label62);
            this.groupBox53.Controls.Add(this.label63);
            this.groupBox53.Controls.Add(this.label64);
            this.groupBox53.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox53.Location = new System.Drawing.Point(7, 21);
            this.groupBox53.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox53.Name = "groupBox53";
            this.groupBox53.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox53.Size = new System.Drawing.Size(603, 160);
            this.groupBox53.TabIndex = 6;
            this.groupBox53.TabStop = false;
            this.groupBox53.Text = "Reinforcement";
            // 
            // slab_hooks_check
            // 
            this.slab_hooks_check.AutoSize = true;
            this.slab_hooks_check.Checked = true;
            this.slab_hooks_check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_hooks_check.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_hooks_check.Location = new System.Drawing.Point(495, 53);
            this.slab_hooks_check.Margin = new System.Windows.Forms.Padding(4);
            this.slab_hooks_check.Name = "slab_hooks_check";
            this.slab_hooks_check.Size = new System.Drawing.Size(70, 21);
            this.slab_hooks_check.TabIndex = 24;
            this.slab_hooks_check.Text = "Hooks";
            this.slab_hooks_check.UseVisualStyleBackColor = true;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(413, 101);
            this.label55.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(13, 17);
            this.label55.TabIndex = 23;
            this.label55.Text = "-";
            // 
            // slab_T2
            // 
            this.slab_T2.FormattingEnabled = true;
            this.slab_T2.Location = new System.Drawing.Point(341, 96);
            this.slab_T2.Margin = new System.Windows.Forms.Padding(4);
            this.slab_T2.Name = "slab_T2";
            this.slab_T2.Size = new System.Drawing.Size(63, 25);
            this.slab_T2.TabIndex = 22;
            // 
            // slab_T2_spacing
            // 
            this.slab_T2_spacing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_T2_spacing.Location = new System.Drawing.Point(429, 96);
            this.slab_T2_spacing.Margin = new System.Windows.Forms.Padding(4);
            this.slab_T2_spacing.Name = "slab_T2_spacing";
            this.slab_T2_spacing.Size = new System.Drawing.Size(56, 23);
            this.slab_T2_spacing.TabIndex = 20;
            this.slab_T2_spacing.Text = "250";
            // 
            // slab_T2_check
            // 
            this.slab_T2_check.AutoSize = true;
            this.slab_T2_check.Checked = true;
            this.slab_T2_check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_T2_check.Location = new System.Drawing.Point(279, 96);
            this.slab_T2_check.Margin = new System.Windows.Forms.Padding(4);
            this.slab_T2_check.Name = "slab_T2_check";
            this.slab_T2_check.Size = new System.Drawing.Size(49, 21);
            this.slab_T2_check.TabIndex = 21;
            this.slab_T2_check.Text = "T2";
            this.slab_T2_check.UseVisualStyleBackColor = true;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(413, 58);
            this.label56.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(13, 17);
            this.label56.TabIndex = 19;
            this.label56.Text = "-";
            // 
            // slab_T1
            // 
            this.slab_T1.FormattingEnabled = true;
            this.slab_T1.Location = new System.Drawing.Point(341, 53);
            this.slab_T1.Margin = new System.Windows.Forms.Padding(4);
            this.slab_T1.Name = "slab_T1";
            this.slab_T1.Size = new System.Drawing.Size(63, 25);
            this.slab_T1.TabIndex = 18;
            // 
            // slab_T1_spacing
            // 
            this.slab_T1_spacing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_T1_spacing.Location = new System.Drawing.Point(429, 53);
            this.slab_T1_spacing.Margin = new System.Windows.Forms.Padding(4);
            this.slab_T1_spacing.Name = "slab_T1_spacing";
            this.slab_T1_spacing.Size = new System.Drawing.Size(56, 23);
            this.slab_T1_spacing.TabIndex = 16;
            this.slab_T1_spacing.Text = "250";
            // 
            // slab_T1_check
            // 
            this.slab_T1_check.AutoSize = true;
            this.slab_T1_check.Checked = true;
            this.slab_T1_check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_T1_check.Location = new System.Drawing.Point(279, 53);
            this.slab_T1_check.Margin = new System.Windows.Forms.Padding(4);
            this.slab_T1_check.Name = "slab_T1_check";
            this.slab_T1_check.Size = new System.Drawing.Size(49, 21);
            this.slab_T1_check.TabIndex = 17;
            this.slab_T1_check.Text = "T1";
            this.slab_T1_check.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.Location = new System.Drawing.Point(425, 33);
            this.label57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(59, 17);
            this.label57.TabIndex = 15;
            this.label57.Text = "Spacing";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(348, 33);
            this.label58.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(40, 17);
            this.label58.TabIndex = 14;
            this.label58.Text = "Steel";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(271, 33);
            this.label59.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(33, 17);
            this.label59.TabIndex = 13;
            this.label59.Text = "Top";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(159, 101);
            this.label60.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(13, 17);
            this.label60.TabIndex = 12;
            this.label60.Text = "-";
            // 
            // slab_B2
            // 
            this.slab_B2.FormattingEnabled = true;
            this.slab_B2.Location = new System.Drawing.Point(87, 96);
            this.slab_B2.Margin = new System.Windows.Forms.Padding(4);
            this.slab_B2.Name = "slab_B2";
            this.slab_B2.Size = new System.Drawing.Size(63, 25);
            this.slab_B2.TabIndex = 11;
            // 
            // slab_B2_spacing
            // 
            this.slab_B2_spacing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_B2_spacing.Location = new System.Drawing.Point(175, 96);
            this.slab_B2_spacing.Margin = new System.Windows.Forms.Padding(4);
            this.slab_B2_spacing.Name = "slab_B2_spacing";
            this.slab_B2_spacing.Size = new System.Drawing.Size(56, 23);
            this.slab_B2_spacing.TabIndex = 9;
            this.slab_B2_spacing.Text = "250";
            // 
            // slab_B2_check
            // 
            this.slab_B2_check.AutoSize = true;
            this.slab_B2_check.Checked = true;
            this.slab_B2_check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_B2_check.Location = new System.Drawing.Point(24, 96);
            this.slab_B2_check.Margin = new System.Windows.Forms.Padding(4);
            this.slab_B2_check.Name = "slab_B2_check";
            this.slab_B2_check.Size = new System.Drawing.Size(49, 21);
            this.slab_B2_check.TabIndex = 10;
            this.slab_B2_check.Text = "B2";
            this.slab_B2_check.UseVisualStyleBackColor = true;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(159, 58);
            this.label61.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(13, 17);
            this.label61.TabIndex = 8;
            this.label61.Text = "-";
            // 
            // slab_B1
            // 
            this.slab_B1.FormattingEnabled = true;
            this.slab_B1.Location = new System.Drawing.Point(87, 53);
            this.slab_B1.Margin = new System.Windows.Forms.Padding(4);
            this.slab_B1.Name = "slab_B1";
            this.slab_B1.Size = new System.Drawing.Size(63, 25);
            this.slab_B1.TabIndex = 7;
            // 
            // slab_B1_spacing
            // 
            this.slab_B1_spacing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slab_B1_spacing.Location = new System.Drawing.Point(175, 53);
            this.slab_B1_spacing.Margin = new System.Windows.Forms.Padding(4);
            this.slab_B1_spacing.Name = "slab_B1_spacing";
            this.slab_B1_spacing.Size = new System.Drawing.Size(56, 23);
            this.slab_B1_spacing.TabIndex = 6;
            this.slab_B1_spacing.Text = "250";
            // 
            // slab_B1_check
            // 
            this.slab_B1_check.AutoSize = true;
            this.slab_B1_check.Checked = true;
            this.slab_B1_check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slab_B1_check.Location = new System.Drawing.Point(24, 53);
            this.slab_B1_check.Margin = new System.Windows.Forms.Padding(4);
            this.slab_B1_check.Name = "slab_B1_check";
            this.slab_B1_check.Size = new System.Drawing.Size(49, 21);
            this.slab_B1_check.TabIndex = 6;
            this.slab_B1_check.Text = "B1";
            this.slab_B1_check.UseVisualStyleBackColor = true;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.Location = new System.Drawing.Point(171, 33);
            this.label62.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(59, 17);
            this.label62.TabIndex = 4;
            this.label62.Text = "Spacing";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.Location = new System.Drawing.Point(93, 33);
            this.label63.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(40, 17);
            this.label63.TabIndex = 3;
            this.label63.Text = "Steel";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.Location = new System.Drawing.Point(16, 33);
            this.label64.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(52, 17);
            this.label64.TabIndex = 2;
            this.label64.Text = "Bottom";
            // 
            // general_settings_tab
            // 
            this.general_settings_tab.Controls.Add(this.label75);
            this.general_settings_tab.Controls.Add(this.label74);
            this.general_settings_tab.Controls.Add(this.groupBox57);
            this.general_settings_tab.Controls.Add(this.general_cancel);
            this.general_settings_tab.Controls.Add(this.general_save);
            this.general_settings_tab.Controls.Add(this.groupBox58);
            this.general_settings_tab.Controls.Add(this.groupBox60);
            this.general_settings_tab.Controls.Add(this.groupBox64);
            this.general_settings_tab.Location = new System.Drawing.Point(4, 25);
            this.general_settings_tab.Name = "general_settings_tab";
            this.general_settings_tab.Size = new System.Drawing.Size(619, 446);
            this.general_settings_tab.TabIndex = 4;
            this.general_settings_tab.Text = "General";
            this.general_settings_tab.UseVisualStyleBackColor = true;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label75.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label75.Location = new System.Drawing.Point(326, 331);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(106, 20);
            this.label75.TabIndex = 36;
            this.label75.Text = "*units in mm.";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label74.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label74.Location = new System.Drawing.Point(325, 356);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(233, 20);
            this.label74.TabIndex = 35;
            this.label74.Text = "*save settings before drawing.";
            // 
            // groupBox57
            // 
            this.groupBox57.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox57.Controls.Add(this.general_concrete_cover);
            this.groupBox57.Controls.Add(this.label68);
            this.groupBox57.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox57.Location = new System.Drawing.Point(324, 280);
            this.groupBox57.Name = "groupBox57";
            this.groupBox57.Size = new System.Drawing.Size(150, 48);
            this.groupBox57.TabIndex = 28;
            this.groupBox57.TabStop = false;
            // 
            // general_concrete_cover
            // 
            this.general_concrete_cover.Location = new System.Drawing.Point(61, 15);
            this.general_concrete_cover.Name = "general_concrete_cover";
            this.general_concrete_cover.Size = new System.Drawing.Size(70, 22);
            this.general_concrete_cover.TabIndex = 3;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(12, 18);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(46, 16);
            this.label68.TabIndex = 2;
            this.label68.Text = "Cover:";
            // 
            // general_cancel
            // 
            this.general_cancel.Location = new System.Drawing.Point(425, 392);
            this.general_cancel.Name = "general_cancel";
            this.general_cancel.Size = new System.Drawing.Size(83, 42);
            this.general_cancel.TabIndex = 27;
            this.general_cancel.Text = "Cancel";
            this.general_cancel.UseVisualStyleBackColor = true;
            this.general_cancel.Click += new System.EventHandler(this.general_cancel_Click);
            // 
            // general_save
            // 
            this.general_save.Location = new System.Drawing.Point(323, 391);
            this.general_save.Name = "general_save";
            this.general_save.Size = new System.Drawing.Size(83, 42);
            this.general_save.TabIndex = 26;
            this.general_save.Text = "Save";
            this.general_save.UseVisualStyleBackColor = true;
            this.general_save.Click += new System.EventHandler(this.general_save_Click);
            // 
            // groupBox58
            // 
            this.groupBox58.Controls.Add(this.groupBox59);
            this.groupBox58.Location = new System.Drawing.Point(323, 195);
            this.groupBox58.Name = "groupBox58";
            this.groupBox58.Size = new System.Drawing.Size(288, 81);
            this.groupBox58.TabIndex = 25;
            this.groupBox58.TabStop = false;
            this.groupBox58.Text = "Dimension Style";
            // 
            // groupBox59
            // 
            this.groupBox59.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox59.Controls.Add(this.label69);
            this.groupBox59.Controls.Add(this.general_dim_style);
            this.groupBox59.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox59.Location = new System.Drawing.Point(6, 21);
            this.groupBox59.Name = "groupBox59";
            this.groupBox59.Size = new System.Drawing.Size(271, 49);
            this.groupBox59.TabIndex = 4;
            this.groupBox59.TabStop = false;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(6, 18);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(40, 16);
            this.label69.TabIndex = 2;
            this.label69.Text = "Style:";
            // 
            // general_dim_style
            // 
            this.general_dim_style.FormattingEnabled = true;
            this.general_dim_style.Location = new System.Drawing.Point(86, 15);
            this.general_dim_style.Name = "general_dim_style";
            this.general_dim_style.Size = new System.Drawing.Size(174, 24);
            this.general_dim_style.TabIndex = 4;
            // 
            // groupBox60
            // 
            this.groupBox60.Controls.Add(this.groupBox61);
            this.groupBox60.Controls.Add(this.groupBox62);
            this.groupBox60.Controls.Add(this.groupBox63);
            this.groupBox60.Location = new System.Drawing.Point(324, 10);
            this.groupBox60.Name = "groupBox60";
            this.groupBox60.Size = new System.Drawing.Size(288, 179);
            this.groupBox60.TabIndex = 24;
            this.groupBox60.TabStop = false;
            this.groupBox60.Text = "Text Styles";
            // 
            // groupBox61
            // 
            this.groupBox61.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox61.Controls.Add(this.label70);
            this.groupBox61.Controls.Add(this.general_section_text_style);
            this.groupBox61.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox61.Location = new System.Drawing.Point(6, 123);
            this.groupBox61.Name = "groupBox61";
            this.groupBox61.Size = new System.Drawing.Size(271, 49);
            this.groupBox61.TabIndex = 6;
            this.groupBox61.TabStop = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(6, 18);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(62, 16);
            this.label70.TabIndex = 2;
            this.label70.Text = "Sections:";
            // 
            // general_section_text_style
            // 
            this.general_section_text_style.FormattingEnabled = true;
            this.general_section_text_style.Location = new System.Drawing.Point(86, 15);
            this.general_section_text_style.Name = "general_section_text_style";
            this.general_section_text_style.Size = new System.Drawing.Size(174, 24);
            this.general_section_text_style.TabIndex = 4;
            // 
            // groupBox62
            // 
            this.groupBox62.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox62.Controls.Add(this.label71);
            this.groupBox62.Controls.Add(this.general_grid_text_style);
            this.groupBox62.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox62.Location = new System.Drawing.Point(6, 76);
            this.groupBox62.Name = "groupBox62";
            this.groupBox62.Size = new System.Drawing.Size(271, 49);
            this.groupBox62.TabIndex = 5;
            this.groupBox62.TabStop = false;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(6, 18);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(64, 16);
            this.label71.TabIndex = 2;
            this.label71.Text = "Grid Text:";
            // 
            // general_grid_text_style
            // 
            this.general_grid_text_style.FormattingEnabled = true;
            this.general_grid_text_style.Location = new System.Drawing.Point(86, 15);
            this.general_grid_text_style.Name = "general_grid_text_style";
            this.general_grid_text_style.Size = new System.Drawing.Size(174, 24);
            this.general_grid_text_style.TabIndex = 4;
            // 
            // groupBox63
            // 
            this.groupBox63.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox63.Controls.Add(this.general_text_style_label);
            this.groupBox63.Controls.Add(this.general_text_style);
            this.groupBox63.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox63.Location = new System.Drawing.Point(6, 21);
            this.groupBox63.Name = "groupBox63";
            this.groupBox63.Size = new System.Drawing.Size(271, 49);
            this.groupBox63.TabIndex = 4;
            this.groupBox63.TabStop = false;
            // 
            // general_text_style_label
            // 
            this.general_text_style_label.AutoSize = true;
            this.general_text_style_label.Location = new System.Drawing.Point(6, 18);
            this.general_text_style_label.Name = "general_text_style_label";
            this.general_text_style_label.Size = new System.Drawing.Size(36, 16);
            this.general_text_style_label.TabIndex = 2;
            this.general_text_style_label.Text = "Text:";
            // 
            // general_text_style
            // 
            this.general_text_style.FormattingEnabled = true;
            this.general_text_style.Location = new System.Drawing.Point(86, 15);
            this.general_text_style.Name = "general_text_style";
            this.general_text_style.Size = new System.Drawing.Size(174, 24);
            this.general_text_style.TabIndex = 4;
            // 
            // groupBox64
            // 
            this.groupBox64.Controls.Add(this.groupBox56);
            this.groupBox64.Controls.Add(this.groupBox55);
            this.groupBox64.Controls.Add(this.groupBox65);
            this.groupBox64.Controls.Add(this.groupBox68);
            this.groupBox64.Controls.Add(this.groupBox69);
            this.groupBox64.Controls.Add(this.groupBox70);
            this.groupBox64.Controls.Add(this.groupBox71);
            this.groupBox64.Controls.Add(this.groupBox72);
            this.groupBox64.Location = new System.Drawing.Point(6, 11);
            this.groupBox64.Name = "groupBox64";
            this.groupBox64.Size = new System.Drawing.Size(300, 425);
            this.groupBox64.TabIndex = 23;
            this.groupBox64.TabStop = false;
            this.groupBox64.Text = "Layers";
            // 
            // groupBox56
            // 
            this.groupBox56.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox56.Controls.Add(this.label72);
            this.groupBox56.Controls.Add(this.general_viewport_layer);
            this.groupBox56.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox56.Location = new System.Drawing.Point(6, 371);
            this.groupBox56.Name = "groupBox56";
            this.groupBox56.Size = new System.Drawing.Size(271, 49);
            this.groupBox56.TabIndex = 13;
            this.groupBox56.TabStop = false;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(12, 18);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(62, 16);
            this.label72.TabIndex = 2;
            this.label72.Text = "Viewport:";
            // 
            // general_viewport_layer
            // 
            this.general_viewport_layer.FormattingEnabled = true;
            this.general_viewport_layer.Location = new System.Drawing.Point(86, 15);
            this.general_viewport_layer.Name = "general_viewport_layer";
            this.general_viewport_layer.Size = new System.Drawing.Size(174, 24);
            this.general_viewport_layer.TabIndex = 4;
            // 
            // groupBox55
            // 
            this.groupBox55.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox55.Controls.Add(this.label67);
            this.groupBox55.Controls.Add(this.general_gridline_layer);
            this.groupBox55.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox55.Location = new System.Drawing.Point(6, 322);
            this.groupBox55.Name = "groupBox55";
            this.groupBox55.Size = new System.Drawing.Size(271, 49);
            this.groupBox55.TabIndex = 12;
            this.groupBox55.TabStop = false;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(12, 18);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(56, 16);
            this.label67.TabIndex = 2;
            this.label67.Text = "Gridline:";
            // 
            // general_gridline_layer
            // 
            this.general_gridline_layer.FormattingEnabled = true;
            this.general_gridline_layer.Location = new System.Drawing.Point(86, 15);
            this.general_gridline_layer.Name = "general_gridline_layer";
            this.general_gridline_layer.Size = new System.Drawing.Size(174, 24);
            this.general_gridline_layer.TabIndex = 4;
            // 
            // groupBox65
            // 
            this.groupBox65.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox65.Controls.Add(this.label73);
            this.groupBox65.Controls.Add(this.general_leader_layer);
            this.groupBox65.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox65.Location = new System.Drawing.Point(6, 271);
            this.groupBox65.Name = "groupBox65";
            this.groupBox65.Size = new System.Drawing.Size(271, 49);
            this.groupBox65.TabIndex = 11;
            this.groupBox65.TabStop = false;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(12, 18);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(53, 16);
            this.label73.TabIndex = 2;
            this.label73.Text = "Leader:";
            // 
            // general_leader_layer
            // 
            this.general_leader_layer.FormattingEnabled = true;
            this.general_leader_layer.Location = new System.Drawing.Point(86, 15);
            this.general_leader_layer.Name = "general_leader_layer";
            this.general_leader_layer.Size = new System.Drawing.Size(174, 24);
            this.general_leader_layer.TabIndex = 4;
            // 
            // groupBox68
            // 
            this.groupBox68.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox68.Controls.Add(this.label76);
            this.groupBox68.Controls.Add(this.general_steel_layer);
            this.groupBox68.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox68.Location = new System.Drawing.Point(6, 216);
            this.groupBox68.Name = "groupBox68";
            this.groupBox68.Size = new System.Drawing.Size(271, 49);
            this.groupBox68.TabIndex = 8;
            this.groupBox68.TabStop = false;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(12, 18);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(41, 16);
            this.label76.TabIndex = 2;
            this.label76.Text = "Steel:";
            // 
            // general_steel_layer
            // 
            this.general_steel_layer.FormattingEnabled = true;
            this.general_steel_layer.Location = new System.Drawing.Point(86, 15);
            this.general_steel_layer.Name = "general_steel_layer";
            this.general_steel_layer.Size = new System.Drawing.Size(174, 24);
            this.general_steel_layer.TabIndex = 4;
            // 
            // groupBox69
            // 
            this.groupBox69.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox69.Controls.Add(this.label77);
            this.groupBox69.Controls.Add(this.general_text_layer);
            this.groupBox69.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox69.Location = new System.Drawing.Point(6, 165);
            this.groupBox69.Name = "groupBox69";
            this.groupBox69.Size = new System.Drawing.Size(271, 49);
            this.groupBox69.TabIndex = 7;
            this.groupBox69.TabStop = false;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(12, 18);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(36, 16);
            this.label77.TabIndex = 2;
            this.label77.Text = "Text:";
            // 
            // general_text_layer
            // 
            this.general_text_layer.FormattingEnabled = true;
            this.general_text_layer.Location = new System.Drawing.Point(86, 15);
            this.general_text_layer.Name = "general_text_layer";
            this.general_text_layer.Size = new System.Drawing.Size(174, 24);
            this.general_text_layer.TabIndex = 4;
            // 
            // groupBox70
            // 
            this.groupBox70.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox70.Controls.Add(this.label78);
            this.groupBox70.Controls.Add(this.general_hatch_layer);
            this.groupBox70.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox70.Location = new System.Drawing.Point(6, 111);
            this.groupBox70.Name = "groupBox70";
            this.groupBox70.Size = new System.Drawing.Size(271, 49);
            this.groupBox70.TabIndex = 6;
            this.groupBox70.TabStop = false;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(12, 18);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(45, 16);
            this.label78.TabIndex = 2;
            this.label78.Text = "Hatch:";
            // 
            // general_hatch_layer
            // 
            this.general_hatch_layer.FormattingEnabled = true;
            this.general_hatch_layer.Location = new System.Drawing.Point(86, 15);
            this.general_hatch_layer.Name = "general_hatch_layer";
            this.general_hatch_layer.Size = new System.Drawing.Size(174, 24);
            this.general_hatch_layer.TabIndex = 4;
            // 
            // groupBox71
            // 
            this.groupBox71.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox71.Controls.Add(this.label79);
            this.groupBox71.Controls.Add(this.general_dimension_layer);
            this.groupBox71.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox71.Location = new System.Drawing.Point(6, 63);
            this.groupBox71.Name = "groupBox71";
            this.groupBox71.Size = new System.Drawing.Size(271, 49);
            this.groupBox71.TabIndex = 5;
            this.groupBox71.TabStop = false;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(6, 18);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(74, 16);
            this.label79.TabIndex = 2;
            this.label79.Text = "Dimension:";
            // 
            // general_dimension_layer
            // 
            this.general_dimension_layer.FormattingEnabled = true;
            this.general_dimension_layer.Location = new System.Drawing.Point(86, 15);
            this.general_dimension_layer.Name = "general_dimension_layer";
            this.general_dimension_layer.Size = new System.Drawing.Size(174, 24);
            this.general_dimension_layer.TabIndex = 4;
            // 
            // groupBox72
            // 
            this.groupBox72.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox72.Controls.Add(this.label80);
            this.groupBox72.Controls.Add(this.general_struct_layer);
            this.groupBox72.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox72.Location = new System.Drawing.Point(6, 16);
            this.groupBox72.Name = "groupBox72";
            this.groupBox72.Size = new System.Drawing.Size(271, 49);
            this.groupBox72.TabIndex = 4;
            this.groupBox72.TabStop = false;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(6, 18);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(62, 16);
            this.label80.TabIndex = 2;
            this.label80.Text = "Structure:";
            // 
            // general_struct_layer
            // 
            this.general_struct_layer.FormattingEnabled = true;
            this.general_struct_layer.Location = new System.Drawing.Point(86, 15);
            this.general_struct_layer.Name = "general_struct_layer";
            this.general_struct_layer.Size = new System.Drawing.Size(174, 24);
            this.general_struct_layer.TabIndex = 4;
            // 
            // options_tab
            // 
            this.options_tab.Controls.Add(this.import_console);
            this.options_tab.Controls.Add(this.reset_settings);
            this.options_tab.Controls.Add(this.import_drawing);
            this.options_tab.Controls.Add(this.groupBox66);
            this.options_tab.Controls.Add(this.options_cancel);
            this.options_tab.Location = new System.Drawing.Point(4, 25);
            this.options_tab.Name = "options_tab";
            this.options_tab.Size = new System.Drawing.Size(619, 446);
            this.options_tab.TabIndex = 6;
            this.options_tab.Text = "Options";
            this.options_tab.UseVisualStyleBackColor = true;
            // 
            // import_console
            // 
            this.import_console.BackColor = System.Drawing.Color.WhiteSmoke;
            this.import_console.ForeColor = System.Drawing.SystemColors.Highlight;
            this.import_console.Location = new System.Drawing.Point(15, 268);
            this.import_console.Name = "import_console";
            this.import_console.ReadOnly = true;
            this.import_console.Size = new System.Drawing.Size(437, 158);
            this.import_console.TabIndex = 32;
            this.import_console.Text = "";
            // 
            // reset_settings
            // 
            this.reset_settings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reset_settings.Location = new System.Drawing.Point(216, 207);
            this.reset_settings.Name = "reset_settings";
            this.reset_settings.Size = new System.Drawing.Size(236, 42);
            this.reset_settings.TabIndex = 31;
            this.reset_settings.Text = "Reset/load Default Settings";
            this.reset_settings.UseVisualStyleBackColor = true;
            this.reset_settings.Click += new System.EventHandler(this.reset_settings_Click);
            // 
            // import_drawing
            // 
            this.import_drawing.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_drawing.Location = new System.Drawing.Point(15, 207);
            this.import_drawing.Name = "import_drawing";
            this.import_drawing.Size = new System.Drawing.Size(164, 42);
            this.import_drawing.TabIndex = 30;
            this.import_drawing.Text = "Import from Drawing";
            this.import_drawing.UseVisualStyleBackColor = true;
            this.import_drawing.Click += new System.EventHandler(this.import_drawing_Click);
            // 
            // groupBox66
            // 
            this.groupBox66.Controls.Add(this.import_footing_design_data);
            this.groupBox66.Controls.Add(this.import_column_design_data);
            this.groupBox66.Controls.Add(this.import_section_design_data);
            this.groupBox66.Controls.Add(this.import_layers);
            this.groupBox66.Controls.Add(this.import_layermatch);
            this.groupBox66.Controls.Add(this.import_general);
            this.groupBox66.Controls.Add(this.import_layerorder);
            this.groupBox66.Controls.Add(this.import_slabs);
            this.groupBox66.Controls.Add(this.import_footings);
            this.groupBox66.Controls.Add(this.import_columns);
            this.groupBox66.Controls.Add(this.import_sections);
            this.groupBox66.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox66.Location = new System.Drawing.Point(15, 13);
            this.groupBox66.Name = "groupBox66";
            this.groupBox66.Size = new System.Drawing.Size(581, 188);
            this.groupBox66.TabIndex = 29;
            this.groupBox66.TabStop = false;
            this.groupBox66.Text = "Import settings";
            // 
            // import_section_design_data
            // 
            this.import_section_design_data.AutoSize = true;
            this.import_section_design_data.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_section_design_data.Location = new System.Drawing.Point(182, 104);
            this.import_section_design_data.Name = "import_section_design_data";
            this.import_section_design_data.Size = new System.Drawing.Size(152, 20);
            this.import_section_design_data.TabIndex = 38;
            this.import_section_design_data.Text = "Section Design Data";
            this.import_section_design_data.UseVisualStyleBackColor = true;
            // 
            // import_layers
            // 
            this.import_layers.AutoSize = true;
            this.import_layers.Checked = true;
            this.import_layers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.import_layers.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_layers.Location = new System.Drawing.Point(182, 78);
            this.import_layers.Name = "import_layers";
            this.import_layers.Size = new System.Drawing.Size(235, 20);
            this.import_layers.TabIndex = 37;
            this.import_layers.Text = "Layers, Dim Styles and Text Styles";
            this.import_layers.UseVisualStyleBackColor = true;
            // 
            // import_layermatch
            // 
            this.import_layermatch.AutoSize = true;
            this.import_layermatch.Checked = true;
            this.import_layermatch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.import_layermatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_layermatch.Location = new System.Drawing.Point(182, 26);
            this.import_layermatch.Name = "import_layermatch";
            this.import_layermatch.Size = new System.Drawing.Size(153, 20);
            this.import_layermatch.TabIndex = 36;
            this.import_layermatch.Text = "Layer Match Settings";
            this.import_layermatch.UseVisualStyleBackColor = true;
            // 
            // import_general
            // 
            this.import_general.AutoSize = true;
            this.import_general.Checked = true;
            this.import_general.CheckState = System.Windows.Forms.CheckState.Checked;
            this.import_general.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_general.Location = new System.Drawing.Point(12, 130);
            this.import_general.Name = "import_general";
            this.import_general.Size = new System.Drawing.Size(128, 20);
            this.import_general.TabIndex = 35;
            this.import_general.Text = "General Settings";
            this.import_general.UseVisualStyleBackColor = true;
            // 
            // import_layerorder
            // 
            this.import_layerorder.AutoSize = true;
            this.import_layerorder.Checked = true;
            this.import_layerorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.import_layerorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_layerorder.Location = new System.Drawing.Point(182, 52);
            this.import_layerorder.Name = "import_layerorder";
            this.import_layerorder.Size = new System.Drawing.Size(148, 20);
            this.import_layerorder.TabIndex = 34;
            this.import_layerorder.Text = "LayerOrder Settings";
            this.import_layerorder.UseVisualStyleBackColor = true;
            // 
            // import_slabs
            // 
            this.import_slabs.AutoSize = true;
            this.import_slabs.Checked = true;
            this.import_slabs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.import_slabs.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_slabs.Location = new System.Drawing.Point(12, 104);
            this.import_slabs.Name = "import_slabs";
            this.import_slabs.Size = new System.Drawing.Size(108, 20);
            this.import_slabs.TabIndex = 33;
            this.import_slabs.Text = "Slab Settings";
            this.import_slabs.UseVisualStyleBackColor = true;
            // 
            // import_footings
            // 
            this.import_footings.AutoSize = true;
            this.import_footings.Checked = true;
            this.import_footings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.import_footings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_footings.Location = new System.Drawing.Point(12, 78);
            this.import_footings.Name = "import_footings";
            this.import_footings.Size = new System.Drawing.Size(125, 20);
            this.import_footings.TabIndex = 32;
            this.import_footings.Text = "Footing Settings";
            this.import_footings.UseVisualStyleBackColor = true;
            // 
            // import_columns
            // 
            this.import_columns.AutoSize = true;
            this.import_columns.Checked = true;
            this.import_columns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.import_columns.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_columns.Location = new System.Drawing.Point(12, 52);
            this.import_columns.Name = "import_columns";
            this.import_columns.Size = new System.Drawing.Size(125, 20);
            this.import_columns.TabIndex = 31;
            this.import_columns.Text = "Column Settings";
            this.import_columns.UseVisualStyleBackColor = true;
            // 
            // import_sections
            // 
            this.import_sections.AutoSize = true;
            this.import_sections.Checked = true;
            this.import_sections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.import_sections.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_sections.Location = new System.Drawing.Point(12, 26);
            this.import_sections.Name = "import_sections";
            this.import_sections.Size = new System.Drawing.Size(125, 20);
            this.import_sections.TabIndex = 30;
            this.import_sections.Text = "Section Settings";
            this.import_sections.UseVisualStyleBackColor = true;
            // 
            // options_cancel
            // 
            this.options_cancel.Location = new System.Drawing.Point(513, 384);
            this.options_cancel.Name = "options_cancel";
            this.options_cancel.Size = new System.Drawing.Size(83, 42);
            this.options_cancel.TabIndex = 28;
            this.options_cancel.Text = "Cancel";
            this.options_cancel.UseVisualStyleBackColor = true;
            this.options_cancel.Click += new System.EventHandler(this.options_cancel_Click);
            // 
            // import_column_design_data
            // 
            this.import_column_design_data.AutoSize = true;
            this.import_column_design_data.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_column_design_data.Location = new System.Drawing.Point(182, 130);
            this.import_column_design_data.Name = "import_column_design_data";
            this.import_column_design_data.Size = new System.Drawing.Size(152, 20);
            this.import_column_design_data.TabIndex = 39;
            this.import_column_design_data.Text = "Column Design Data";
            this.import_column_design_data.UseVisualStyleBackColor = true;
            // 
            // import_footing_design_data
            // 
            this.import_footing_design_data.AutoSize = true;
            this.import_footing_design_data.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.import_footing_design_data.Location = new System.Drawing.Point(182, 156);
            this.import_footing_design_data.Name = "import_footing_design_data";
            this.import_footing_design_data.Size = new System.Drawing.Size(152, 20);
            this.import_footing_design_data.TabIndex = 40;
            this.import_footing_design_data.Text = "Footing Design Data";
            this.import_footing_design_data.UseVisualStyleBackColor = true;
            // 
            // Settings_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 488);
            this.Controls.Add(this.sections_settings_tab);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(647, 535);
            this.MinimumSize = new System.Drawing.Size(647, 535);
            this.Name = "Settings_Form";
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settings_Form_FormClosing);
            this.sections_settings_tab.ResumeLayout(false);
            this.sections_tab.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.columns_tab.ResumeLayout(false);
            this.groupBox31.ResumeLayout(false);
            this.groupBox31.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox28.ResumeLayout(false);
            this.groupBox28.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox27.ResumeLayout(false);
            this.groupBox27.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox26.ResumeLayout(false);
            this.groupBox26.PerformLayout();
            this.FootingsTab.ResumeLayout(false);
            this.groupBox32.ResumeLayout(false);
            this.groupBox32.PerformLayout();
            this.groupBox34.ResumeLayout(false);
            this.groupBox34.PerformLayout();
            this.groupBox35.ResumeLayout(false);
            this.groupBox36.ResumeLayout(false);
            this.groupBox36.PerformLayout();
            this.groupBox37.ResumeLayout(false);
            this.groupBox38.ResumeLayout(false);
            this.groupBox38.PerformLayout();
            this.groupBox39.ResumeLayout(false);
            this.groupBox39.PerformLayout();
            this.groupBox40.ResumeLayout(false);
            this.groupBox40.PerformLayout();
            this.groupBox41.ResumeLayout(false);
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            this.groupBox42.ResumeLayout(false);
            this.groupBox42.PerformLayout();
            this.groupBox43.ResumeLayout(false);
            this.groupBox43.PerformLayout();
            this.groupBox44.ResumeLayout(false);
            this.groupBox44.PerformLayout();
            this.groupBox45.ResumeLayout(false);
            this.groupBox45.PerformLayout();
            this.groupBox46.ResumeLayout(false);
            this.groupBox46.PerformLayout();
            this.groupBox47.ResumeLayout(false);
            this.groupBox47.PerformLayout();
            this.groupBox48.ResumeLayout(false);
            this.groupBox48.PerformLayout();
            this.groupBox49.ResumeLayout(false);
            this.groupBox49.PerformLayout();
            this.slab_settings_tab.ResumeLayout(false);
            this.slab_settings_tab.PerformLayout();
            this.groupBox54.ResumeLayout(false);
            this.groupBox54.PerformLayout();
            this.slab_maxpan_group.ResumeLayout(false);
            this.slab_maxpan_group.PerformLayout();
            this.groupBox51.ResumeLayout(false);
            this.groupBox51.PerformLayout();
            this.groupBox52.ResumeLayout(false);
            this.groupBox52.PerformLayout();
            this.groupBox50.ResumeLayout(false);
            this.groupBox50.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox67.ResumeLayout(false);
            this.groupBox67.PerformLayout();
            this.nobars.ResumeLayout(false);
            this.nobars.PerformLayout();
            this.groupBox53.ResumeLayout(false);
            this.groupBox53.PerformLayout();
            this.general_settings_tab.ResumeLayout(false);
            this.general_settings_tab.PerformLayout();
            this.groupBox57.ResumeLayout(false);
            this.groupBox57.PerformLayout();
            this.groupBox58.ResumeLayout(false);
            this.groupBox59.ResumeLayout(false);
            this.groupBox59.PerformLayout();
            this.groupBox60.ResumeLayout(false);
            this.groupBox61.ResumeLayout(false);
            this.groupBox61.PerformLayout();
            this.groupBox62.ResumeLayout(false);
            this.groupBox62.PerformLayout();
            this.groupBox63.ResumeLayout(false);
            this.groupBox63.PerformLayout();
            this.groupBox64.ResumeLayout(false);
            this.groupBox56.ResumeLayout(false);
            this.groupBox56.PerformLayout();
            this.groupBox55.ResumeLayout(false);
            this.groupBox55.PerformLayout();
            this.groupBox65.ResumeLayout(false);
            this.groupBox65.PerformLayout();
            this.groupBox68.ResumeLayout(false);
            this.groupBox68.PerformLayout();
            this.groupBox69.ResumeLayout(false);
            this.groupBox69.PerformLayout();
            this.groupBox70.ResumeLayout(false);
            this.groupBox70.PerformLayout();
            this.groupBox71.ResumeLayout(false);
            this.groupBox71.PerformLayout();
            this.groupBox72.ResumeLayout(false);
            this.groupBox72.PerformLayout();
            this.options_tab.ResumeLayout(false);
            this.groupBox66.ResumeLayout(false);
            this.groupBox66.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
