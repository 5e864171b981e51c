/*
 * Shows and edits a drawing's stored drafting settings, with one tab each for sections, columns,
 * footings, slabs and general options. On construction the form subscribes to the drawing's
 * closing event and builds its controls. loadSettings then fills every tab through
 * loadComboBoxValue, which lists the drawing's current layer, text-style or dimension-style names
 * and selects the stored name, or the first name if the stored one isn't among them. The section,
 * column and footing save handlers read the controls back through get_combobox_value and
 * get_double, which keep the stored value when a box has no selection or a number won't parse.
 * Each then serialises its group with Stringify and passes it to library.saveRecord under a fixed
 * key. Cancelling, or the drawing closing, closes the form, and FormClosing shows appForm again if
 * it is set and not disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace StructCAD
{
    public partial class Settings_Form : Form
    {
        /// <summary>
        /// The drawing whose settings are shown. It supplies the layer and style names and the
        /// settings objects, and it receives the saved records. The constructor dereferences it at
        /// once, so it must not be null when the form is built.
        /// </summary>
        public DrawingLibrary library;
        /// <summary>
        /// The window shown again when this form is cancelled or closed. It may stay null: every
        /// use checks for null first, and then nothing is shown.
        /// </summary>
        public AppForm appForm;
        /// <summary>
        /// Prefix of the window caption. It is read once, in the constructor, so changing it later
        /// leaves the caption as it was.
        /// </summary>
        public string title = "Settings";

        /// <summary>
        /// Container for designer components; none of the code here reads it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Of the controls below, those named with a sections_, columns_, footing_, slab_ or
        /// general_ prefix are filled by the load method for that group from the stored setting of
        /// the same meaning. The save handlers shown read the section, column and footing ones
        /// back.
        /// </summary>
        public System.Windows.Forms.TabControl sections_settings_tab;
        public System.ComponentModel.BackgroundWorker backgroundWorker1;
        public System.Windows.Forms.TabPage sections_tab;
        public System.Windows.Forms.TabPage columns_tab;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.Label label3;
        /// <summary>
        /// This box lists layer names, yet the load and save code pairs it with the stored
        /// hatch_style, so hatch_style is handled as a layer name here.
        /// </summary>
        public System.Windows.Forms.ComboBox sections_hatch_layer;
        public System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox sections_dimension_layer;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox sections_struct_layer;
        public System.Windows.Forms.GroupBox groupBox6;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox sections_steel_layer;
        public System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox sections_text_layer;
        public System.Windows.Forms.GroupBox groupBox7;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox sections_label_layer;
        public System.Windows.Forms.GroupBox groupBox8;
        public System.Windows.Forms.GroupBox groupBox13;
        public System.Windows.Forms.Label sections_label_style;
        public System.Windows.Forms.ComboBox sections_label_text_style;
        public System.Windows.Forms.GroupBox groupBox14;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.ComboBox sections_text_style;
        public System.Windows.Forms.Button sections_cancel_button;
        public System.Windows.Forms.GroupBox groupBox9;
        public System.Windows.Forms.GroupBox groupBox11;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox sections_dim_style;
        public System.Windows.Forms.GroupBox groupBox10;
        public System.Windows.Forms.TextBox sections_concrete_cover;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.GroupBox groupBox12;
        public System.Windows.Forms.TextBox columns_concrete_cover;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Button columns_settings_cancel_button;
        public System.Windows.Forms.Button columns_save_button;
        public System.Windows.Forms.GroupBox groupBox15;
        public System.Windows.Forms.GroupBox groupBox16;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.ComboBox columns_dim_style;
        public System.Windows.Forms.GroupBox groupBox17;
        public System.Windows.Forms.GroupBox groupBox18;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.ComboBox columns_label_text_style;
        public System.Windows.Forms.GroupBox groupBox19;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.ComboBox columns_text_style;
        public System.Windows.Forms.GroupBox groupBox20;
        public System.Windows.Forms.GroupBox groupBox21;
        public System.Windows.Forms.Label label14;
        public System.Windows.Forms.ComboBox columns_label_layer;
        public System.Windows.Forms.GroupBox groupBox22;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.ComboBox columns_steel_layer;
        public System.Windows.Forms.GroupBox groupBox23;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.ComboBox columns_text_layer;
        public System.Windows.Forms.GroupBox groupBox24;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.ComboBox columns_hatch_layer;
        public System.Windows.Forms.GroupBox groupBox25;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.ComboBox columns_dimension_layer;
        public System.Windows.Forms.GroupBox groupBox26;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.ComboBox columns_struct_layer;
        public System.Windows.Forms.GroupBox groupBox28;
        public System.Windows.Forms.Label label21;
        public System.Windows.Forms.ComboBox columns_sections_text_style;
        public System.Windows.Forms.GroupBox groupBox27;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.ComboBox columns_kicker_layer;
        public System.Windows.Forms.GroupBox groupBox29;
        /// <summary>
        /// When checked, it sets no_repeat_section to true on save, and it is checked on load when
        /// no_repeat_section is true. It does not invert the flag despite its name.
        /// </summary>
        private System.Windows.Forms.CheckBox columns_repeat_sections;
        public System.Windows.Forms.GroupBox groupBox30;
        public System.Windows.Forms.Label label22;
        public System.Windows.Forms.ComboBox columns_leader_layer;
        public System.Windows.Forms.GroupBox groupBox31;
        public System.Windows.Forms.TextBox columns_overlap_factor;
        public System.Windows.Forms.Label label23;
        private System.Windows.Forms.TabPage FootingsTab;
        public System.Windows.Forms.Button section_save_button;
        public System.Windows.Forms.GroupBox groupBox34;
        public System.Windows.Forms.TextBox footing_cover;
        public System.Windows.Forms.Label label25;
        public System.Windows.Forms.Button footing_cancel_button;
        public System.Windows.Forms.Button footings_save_button;
        public System.Windows.Forms.GroupBox groupBox35;
        public System.Windows.Forms.GroupBox groupBox36;
        public System.Windows.Forms.Label label26;
        public System.Windows.Forms.ComboBox footing_dim_style;
        public System.Windows.Forms.GroupBox groupBox37;
        public System.Windows.Forms.GroupBox groupBox38;
        public System.Windows.Forms.Label label27;
        public System.Windows.Forms.ComboBox footing_sections_text_style;
        public System.Windows.Forms.GroupBox groupBox39;
        public System.Windows.Forms.Label label28;
        public System.Windows.Forms.ComboBox footing_label_text_style;
        public System.Windows.Forms.GroupBox groupBox40;
        public System.Windows.Forms.Label label29;
        public System.Windows.Forms.ComboBox footing_text_style;
        public System.Windows.Forms.GroupBox groupBox41;
        public System.Windows.Forms.GroupBox groupBox42;
        public System.Windows.Forms.Label label30;
        public System.Windows.Forms.ComboBox footing_leader_layer;
        public System.Windows.Forms.GroupBox groupBox43;
        public System.Windows.Forms.Label label31;
        public System.Windows.Forms.ComboBox footing_kicker_layer;
        public System.Windows.Forms.GroupBox groupBox44;
        public System.Windows.Forms.Label label32;
        public System.Windows.Forms.ComboBox footing_label_layer;
        public System.Windows.Forms.GroupBox groupBox45;
        public System.Windows.Forms.Label label33;
        public System.Windows.Forms.ComboBox footing_steel_layer;
        public System.Windows.Forms.GroupBox groupBox46;
        public System.Windows.Forms.Label label34;
        public System.Windows.Forms.ComboBox footing_text_layer;
        public System.Windows.Forms.GroupBox groupBox47;
        public System.Windows.Forms.Label label35;
        public System.Windows.Forms.ComboBox footing_hatch_layer;
        public System.Windows.Forms.GroupBox groupBox48;
        public System.Windows.Forms.Label label36;
        public System.Windows.Forms.ComboBox footing_dimension_layer;
        public System.Windows.Forms.GroupBox groupBox49;
        public System.Windows.Forms.Label label37;
        public System.Windows.Forms.ComboBox footing_struct_layer;
        public System.Windows.Forms.Button footing_more_button;
        public System.Windows.Forms.GroupBox groupBox32;
        public System.Windows.Forms.TextBox footing_min_depth_setting;
        public System.Windows.Forms.Label label24;
        public System.Windows.Forms.GroupBox groupBox33;
        public System.Windows.Forms.Label label38;
        public System.Windows.Forms.ComboBox footing_hardcore_layer;
        private System.Windows.Forms.TabPage slab_settings_tab;
        internal System.Windows.Forms.GroupBox groupBox51;
        internal System.Windows.Forms.Label label41;
        internal System.Windows.Forms.ComboBox slab_text_style;
        internal System.Windows.Forms.Label label42;
        internal System.Windows.Forms.ComboBox slab_dim_style;
        internal System.Windows.Forms.GroupBox groupBox52;
        internal System.Windows.Forms.Label label49;
        internal System.Windows.Forms.ComboBox slab_text_layer;
        internal System.Windows.Forms.Label label50;
        internal System.Windows.Forms.ComboBox slab_leader_layer;
        internal System.Windows.Forms.Label label51;
        internal System.Windows.Forms.ComboBox slab_steel_layer;
        internal System.Windows.Forms.Label label52;
        internal System.Windows.Forms.ComboBox slab_struct_layer;
        internal System.Windows.Forms.GroupBox groupBox50;
        internal System.Windows.Forms.CheckBox slab_solid_check;
        internal System.Windows.Forms.TextBox slab_cover;
        internal System.Windows.Forms.Label label39;
        internal System.Windows.Forms.TextBox slab_thickness;
        internal System.Windows.Forms.Label label40;
        internal System.Windows.Forms.Button slab_beam_button;
        private System.Windows.Forms.TabPage general_settings_tab;
        internal System.Windows.Forms.GroupBox slab_maxpan_group;
        internal System.Windows.Forms.ComboBox slab_dir1;
        internal System.Windows.Forms.Label label43;
        internal System.Windows.Forms.ComboBox slab_maxpan_layer;
        internal System.Windows.Forms.CheckBox slab_edge2;
        internal System.Windows.Forms.CheckBox slab_edge1;
        internal System.Windows.Forms.Label label44;
        internal System.Windows.Forms.Label label45;
        internal System.Windows.Forms.TextBox slab_edge_space;
        internal System.Windows.Forms.Label label46;
        internal System.Windows.Forms.TextBox slab_maxpan;
        internal System.Windows.Forms.Label label47;
        internal System.Windows.Forms.TextBox slab_rib_width;
        internal System.Windows.Forms.Label label48;
        public System.Windows.Forms.Button cancel_slab_settings;
        public System.Windows.Forms.Button save_slab_settings;
        private System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.Button slab_steel_cancel;
        public System.Windows.Forms.Button slab_steel_save;
        internal System.Windows.Forms.GroupBox nobars;
        internal System.Windows.Forms.TextBox slab_bottom_bars;
        internal System.Windows.Forms.Label label53;
        internal System.Windows.Forms.TextBox slab_top_bars;
        internal System.Windows.Forms.Label label54;
        internal System.Windows.Forms.GroupBox groupBox53;
        internal System.Windows.Forms.CheckBox slab_hooks_check;
        internal System.Windows.Forms.Label label55;
        internal System.Windows.Forms.ComboBox slab_T2;
        internal System.Windows.Forms.TextBox slab_T2_spacing;
        internal System.Windows.Forms.CheckBox slab_T2_check;
        internal System.Windows.Forms.Label label56;
        internal System.Windows.Forms.ComboBox slab_T1;
        internal System.Windows.Forms.TextBox slab_T1_spacing;
        internal System.Windows.Forms.CheckBox slab_T1_check;
        internal System.Windows.Forms.Label label57;
        internal System.Windows.Forms.Label label58;
        internal System.Windows.Forms.Label label59;
        internal System.Windows.Forms.Label label60;
        internal System.Windows.Forms.ComboBox slab_B2;
        internal System.Windows.Forms.TextBox slab_B2_spacing;
        internal System.Windows.Forms.CheckBox slab_B2_check;
        internal System.Windows.Forms.Label label61;
        internal System.Windows.Forms.ComboBox slab_B1;
        internal System.Windows.Forms.TextBox slab_B1_spacing;
        internal System.Windows.Forms.CheckBox slab_B1_check;
        internal System.Windows.Forms.Label label62;
        internal System.Windows.Forms.Label label63;
        internal System.Windows.Forms.Label label64;
        internal System.Windows.Forms.GroupBox groupBox54;
        internal System.Windows.Forms.CheckBox slab_label_check;
        internal System.Windows.Forms.TextBox slab_label;
        private System.Windows.Forms.TabPage options_tab;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        public System.Windows.Forms.GroupBox groupBox57;
        public System.Windows.Forms.TextBox general_concrete_cover;
        public System.Windows.Forms.Label label68;
        public System.Windows.Forms.Button general_cancel;
        public System.Windows.Forms.Button general_save;
        public System.Windows.Forms.GroupBox groupBox58;
        public System.Windows.Forms.GroupBox groupBox59;
        public System.Windows.Forms.Label label69;
        public System.Windows.Forms.ComboBox general_dim_style;
        public System.Windows.Forms.GroupBox groupBox60;
        public System.Windows.Forms.GroupBox groupBox61;
        public System.Windows.Forms.Label label70;
        public System.Windows.Forms.ComboBox general_section_text_style;
        public System.Windows.Forms.GroupBox groupBox63;
        public System.Windows.Forms.Label general_text_style_label;
        public System.Windows.Forms.ComboBox general_text_style;
        public System.Windows.Forms.GroupBox groupBox64;
        public System.Windows.Forms.GroupBox groupBox65;
        public System.Windows.Forms.Label label73;
        public System.Windows.Forms.ComboBox general_leader_layer;
        public System.Windows.Forms.GroupBox groupBox68;
        public System.Windows.Forms.Label label76;
        public System.Windows.Forms.ComboBox general_steel_layer;
        public System.Windows.Forms.GroupBox groupBox69;
        public System.Windows.Forms.Label label77;
        public System.Windows.Forms.ComboBox general_text_layer;
        public System.Windows.Forms.GroupBox groupBox70;
        public System.Windows.Forms.Label label78;
        public System.Windows.Forms.ComboBox general_hatch_layer;
        public System.Windows.Forms.GroupBox groupBox71;
        public System.Windows.Forms.Label label79;
        public System.Windows.Forms.ComboBox general_dimension_layer;
        public System.Windows.Forms.GroupBox groupBox72;
        public System.Windows.Forms.Label label80;
        public System.Windows.Forms.ComboBox general_struct_layer;
        public System.Windows.Forms.Button options_cancel;
        public System.Windows.Forms.GroupBox groupBox55;
        public System.Windows.Forms.Label label67;
        public System.Windows.Forms.ComboBox general_gridline_layer;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label74;
        public System.Windows.Forms.GroupBox groupBox62;
        public System.Windows.Forms.Label label71;
        public System.Windows.Forms.ComboBox general_grid_text_style;
        public System.Windows.Forms.GroupBox groupBox56;
        public System.Windows.Forms.Label label72;
        public System.Windows.Forms.ComboBox general_viewport_layer;
        private System.Windows.Forms.GroupBox groupBox66;
        private System.Windows.Forms.CheckBox import_layermatch;
        private System.Windows.Forms.CheckBox import_general;
        private System.Windows.Forms.CheckBox import_layerorder;
        private System.Windows.Forms.CheckBox import_slabs;
        private System.Windows.Forms.CheckBox import_footings;
        private System.Windows.Forms.CheckBox import_columns;
        private System.Windows.Forms.CheckBox import_sections;
        private System.Windows.Forms.CheckBox import_layers;
        public System.Windows.Forms.Button reset_settings;
        public System.Windows.Forms.Button import_drawing;
        private System.Windows.Forms.RichTextBox import_console;
        internal System.Windows.Forms.GroupBox groupBox67;
        internal System.Windows.Forms.TextBox hogging_factor;
        internal System.Windows.Forms.TextBox slab_hook_length;
        internal System.Windows.Forms.Label label81;
        internal System.Windows.Forms.Label label82;
        private System.Windows.Forms.CheckBox import_section_design_data;
        private System.Windows.Forms.CheckBox import_footing_design_data;
        private System.Windows.Forms.CheckBox import_column_design_data;

        /// <summary>
        /// The eight bar names offered in each of the four slab bar boxes (T1, T2, B1, B2). Every
        /// load refills the boxes from this array.
        /// </summary>
        private string[] default_bars = { "T8", "T10", "T12", "T16", "T20", "T25", "T32", "T50" };
        /// <summary>
        /// Builds the form for one drawing. It hooks the drawing's closing event, creates the
        /// controls, sets the caption and then fills every tab from the stored settings.
        /// </summary>
        public Settings_Form(DrawingLibrary library)
        {
            this.library = library;
            // When the drawing closes, closeHandler closes this form, so it never outlives the
            // document whose settings it edits.
            this.library.DrawingClosing += new EventHandler(this.closeHandler);

            // loadSettings writes into the control fields, so this call must come first; otherwise
            // those fields would still be null when the load methods run.
            InitializeComponent();
            // The caption is the title, a colon, two spaces and the document name, for example
            // "Settings:  Drawing1.dwg". It is set after InitializeComponent, which sets its own
            // caption.
            this.Text = this.title + ":  " + library.document.Name;
            // Loading last means the controls show the stored values as soon as the form appears,
            // with no save needed.
            loadSettings();
        }

        /// <summary>
        /// Matches the EventHandler signature so it can be attached to DrawingClosing. Close raises
        /// FormClosing, which brings appForm back.
        /// </summary>
        public void closeHandler(object sender, EventArgs e)
        {
            // Dispose unsubscribes this handler; the check skips Close on a disposed form.
            if (!IsDisposed)
            {
                Close();
            }
        }

        /// <summary>
        /// Fills the tabs one group at a time. Each load method fetches the drawing's layer and
        /// style lists itself, so the lists are queried once per group.
        /// </summary>
        private void loadSettings()
        {
            
            loadSectionSettings();
            loadColumnSettings();
            loadFootingSettings();
            loadSlabSettings();
            loadGeneralSettings();

            // Runs after the slab tab has been filled and is given the stored solid-slab flag, not
            // the checkbox state.
            check_slab_options(library.Slab_Settings.is_solid_slab);

        }
        /// <summary>
        /// Fills the sections tab: six layer boxes, two text-style boxes and one dimension-style
        /// box, plus the concrete cover. It returns without changes when there is no library.
        /// </summary>
        private void loadSectionSettings()
        {
            if(library == null)
            {
                return;
            }
            var settings = library.Section_Settings;
            var layers = library.GetLayers();
            var text_styles = library.GetTextStyles();
            var dim_styles = library.GetDimStyles();

            // Every layer box on this tab gets the same list, so one fetch serves them all. A
            // stored layer that has since been removed from the drawing shows as the list's first
            // layer.
            loadComboBoxValue(sections_struct_layer, settings.struct_layer, layers);
            loadComboBoxValue(sections_dimension_layer, settings.dim_layer, layers);
            loadComboBoxValue(sections_hatch_layer, settings.hatch_style, layers);
            loadComboBoxValue(sections_text_layer, settings.text_layer, layers);
            loadComboBoxValue(sections_steel_layer, settings.steel_layer, layers);
            loadComboBoxValue(sections_label_layer, settings.label_layer, layers);

            loadComboBoxValue(sections_text_style, settings.text_style, text_styles);
            loadComboBoxValue(sections_label_text_style, settings.label_text_style, text_styles);
            loadComboBoxValue(sections_dim_style, settings.dim_style, dim_styles);

            // The number is formatted with the current culture, the same culture Double.Parse uses
            // in get_double, so the text round-trips on save. For example, 25 becomes "25" and
            // reads back as 25.
            sections_concrete_cover.Text = settings.cover.ToString();
        }
        /// <summary>
        /// Fills the columns tab. Beyond the section fields it adds kicker and leader layers, a
        /// section text style, the overlap factor and the repeat-sections checkbox.
        /// </summary>
        private void loadColumnSettings()
        {
            if(library == null)
            {
                return;
            }
            var settings = library.Column_Settings;
            
            var layers = library.GetLayers();
            var text_styles = library.GetTextStyles();
            var dim_styles = library.GetDimStyles();

            loadComboBoxValue(columns_struct_layer, settings.struct_layer, layers);
            loadComboBoxValue(columns_dimension_layer, settings.dim_layer, layers);
            loadComboBoxValue(columns_hatch_layer, settings.hatch_style, layers);
            loadComboBoxValue(columns_text_layer, settings.text_layer, layers);
            loadComboBoxValue(columns_steel_layer, settings.steel_layer, layers);
            loadComboBoxValue(columns_label_layer, settings.label_layer, layers);
            loadComboBoxValue(columns_kicker_layer, settings.kicker_layer, layers);
            loadComboBoxValue(columns_leader_layer, settings.leader_layer, layers);

            loadComboBoxValue(columns_text_style, settings.text_style, text_styles);
            loadComboBoxValue(columns_label_text_style, settings.label_text_style, text_styles);
            loadComboBoxValue(columns_sections_text_style, settings.section_text_style, text_styles);
            loadComboBoxValue(columns_dim_style, settings.dim_style, dim_styles);

            columns_concrete_cover.Text = settings.cover.ToString();
            // Shown as plain text. On save, text that won't parse leaves the stored overlap factor
            // unchanged.
            columns_overlap_factor.Text = settings.overlap_factor.ToString();

            // The checkbox mirrors no_repeat_section directly: true checks it and false clears it.
            if (settings.no_repeat_section)
            {
                columns_repeat_sections.Checked = true;
            } else
            {
                columns_repeat_sections.Checked = false;
            }

        }

        /// <summary>
        /// Fills the general tab. It adds viewport and gridline layers and a grid text style to the
        /// usual layer, text-style and dimension-style boxes, plus the concrete cover.
        /// </summary>
        private void loadGeneralSettings()
        {
            if (library == null)
            {
                return;
            }
            var settings = library.General_Settings;

            var layers = library.GetLayers();
            var text_styles = library.GetTextStyles();
            var dim_styles = library.GetDimStyles();

            loadComboBoxValue(general_struct_layer, settings.struct_layer, layers);
            loadComboBoxValue(general_viewport_layer, settings.viewport_layer, layers);
            loadComboBoxValue(general_dimension_layer, settings.dim_layer, layers);
            loadComboBoxValue(general_hatch_layer, settings.hatch_style, layers);
            loadComboBoxValue(general_text_layer, settings.text_layer, layers);
            loadComboBoxValue(general_steel_layer, settings.steel_layer, layers);
            loadComboBoxValue(general_leader_layer, settings.leader_layer, layers);
            loadComboBoxValue(general_gridline_layer, settings.gridline_layer, layers);

            loadComboBoxValue(general_text_style, settings.text_style, text_styles);
            loadComboBoxValue(general_grid_text_style, settings.grid_text_style, text_styles);
            loadComboBoxValue(general_section_text_style, settings.section_text_style, text_styles);
            loadComboBoxValue(general_dim_style, settings.dim_style, dim_styles);

            general_concrete_cover.Text = settings.cover.ToString();
        }

        /// <summary>
        /// Hides this form rather than closing it, so its filled controls and the FormClosing
        /// behaviour stay intact while the footing form, which is given this form, is open.
        /// </summary>
        private void create_footing_setting_window()
        {
            this.Hide();
            var form = new Footing_Settings(this);
            form.Show();
        }
        /// <summary>
        /// Fills the footings tab. It is the only group here with a hardcore layer and a minimum
        /// depth, besides the layers, styles and cover shared with the column tab.
        /// </summary>
        private void loadFootingSettings()
        {
            if (library == null)
            {
                return;
            }
            var settings = library.Footing_Settings;

            var layers = library.GetLayers();
            var text_styles = library.GetTextStyles();
            var dim_styles = library.GetDimStyles();

            loadComboBoxValue(footing_struct_layer, settings.struct_layer, layers);
            loadComboBoxValue(footing_dimension_layer, settings.dim_layer, layers);
            loadComboBoxValue(footing_hatch_layer, settings.hatch_style, layers);
            loadComboBoxValue(footing_text_layer, settings.text_layer, layers);
            loadComboBoxValue(footing_steel_layer, settings.steel_layer, layers);
            loadComboBoxValue(footing_label_layer, settings.label_layer, layers);
            loadComboBoxValue(footing_kicker_layer, settings.kicker_layer, layers);
            loadComboBoxValue(footing_leader_layer, settings.leader_layer, layers);
            // The hardcore layer is checked against the same layer list as the other boxes, so it
            // also falls back to the first layer when missing.
            loadComboBoxValue(footing_hardcore_layer, settings.hardcore_layer, layers);

            loadComboBoxValue(footing_text_style, settings.text_style, text_styles);
            loadComboBoxValue(footing_label_text_style, settings.label_text_style, text_styles);
            loadComboBoxValue(footing_sections_text_style, settings.section_text_style, text_styles);
            loadComboBoxValue(footing_dim_style, settings.dim_style, dim_styles);

            footing_cover.Text = settings.cover.ToString();
            // The minimum depth appears as text; on save, text that won't parse keeps the stored
            // min_depth.
            footing_min_depth_setting.Text = settings.min_depth.ToString();

        }

        /// <summary>
        /// Puts the names in values into view and selects value. If value isn't in the list, the
        /// first name is selected instead: with values ["0", "S-BEAM"] and stored "OLD", the box
        /// shows "0". A later save then stores "0", because get_combobox_value returns the
        /// selection.
        /// </summary>
        private void loadComboBoxValue(System.Windows.Forms.ComboBox view, string value, List<string> values)
        {
            var selected = value;
            
            // With no names to offer, the box is emptied and left with no selection.
            // get_combobox_value then finds nothing selected and keeps the stored value on save.
            if (values.Count <=0)
            {
                view.Items.Clear();
                view.Text = "";
                return;
            }
            // List.Contains compares strings exactly, so a name that differs only in letter case
            // counts as missing and is replaced by the first name.
            if (!values.Contains(value))
            {
                
                selected = values[0];
            }
            // The box is refilled on every load, so names are not repeated after Import or Reset.
            view.Items.Clear();
            foreach (var val in values)
            {
                view.Items.Add(val);
            }
            // selected is always one of the added items at this point, so the box ends with a real
            // selection.
            view.SelectedItem = selected;
        }

        /// <summary>
        /// Saves only the sections tab; the form stays open and the other tabs are not written.
        /// </summary>
        private void section_save_button_Click(object sender, EventArgs e)
        {
            save_section_settings();
        }

        /// <summary>
        /// Copies each sections control into Section_Settings, using the current stored value as
        /// the fallback for an empty box or unreadable number. It then serialises the object and
        /// stores it under "SECTION_SETTINGS". With no settings object, nothing is changed or
        /// saved.
        /// </summary>
        private void save_section_settings()
        {
            var settings = library.Section_Settings;
            if (settings != null)
            {
                // The stored value goes in first as the default, so a box emptied by
                // loadComboBoxValue leaves that setting unchanged.
                settings.struct_layer = get_combobox_value(settings.struct_layer, sections_struct_layer);
                settings.label_layer = get_combobox_value(settings.label_layer, sections_label_layer);
                settings.hatch_style = get_combobox_value(settings.hatch_style, sections_hatch_layer);
                settings.dim_layer = get_combobox_value(settings.dim_layer, sections_dimension_layer);
                settings.text_layer = get_combobox_value(settings.text_layer, sections_text_layer);
                settings.steel_layer = get_combobox_value(settings.steel_layer, sections_steel_layer);

                settings.text_style = get_combobox_value(settings.text_style, sections_text_style);
                settings.label_text_style = get_combobox_value(settings.label_text_style, sections_label_text_style);
                settings.dim_style = get_combobox_value(settings.dim_style, sections_dim_style);

                // For example, "40" sets cover to 40, while "4O" or an empty box keeps the
                // previous cover.
                settings.cover = get_double(sections_concrete_cover.Text, settings.cover);

                // The settings object is updated in place first, so later reads of
                // Section_Settings see the new values even before the record is written.
                var record = settings.Stringify();

                library.saveRecord("SECTION_SETTINGS", record);
            }

        }

        /// <summary>
        /// Returns the selected item's text, or default_value when no item is selected, the box has
        /// no items, or the selection is null. Text typed into the box without picking an item
        /// counts as no selection.
        /// </summary>
        private string get_combobox_value(string default_value, System.Windows.Forms.ComboBox view)
        {
            if (view.SelectedIndex == -1 || view.Items.Count <= 0 || view.SelectedItem == null)
            {
                return default_value;
            }

            return view.SelectedItem.ToString();
        }

        /// <summary>
        /// Discards unsaved edits on every tab, not just this one, since nothing is written before
        /// the form closes.
        /// </summary>
        private void sections_cancel_button_Click(object sender, EventArgs e)
        {
            if (appForm != null)
            {
                appForm.Show();
            }
            // Close also raises FormClosing, which shows appForm again when it is still alive.
            Close();
        }

        private void columns_settings_cancel_button_Click(object sender, EventArgs e)
        {
            if (appForm != null)
            {
                appForm.Show();
            }
            Close();

        }

        /// <summary>
        /// Copies the columns controls into Column_Settings, with each stored value as the
        /// fallback. It then serialises the object and stores it under "COLUMN_SETTINGS". Nothing
        /// is saved when Column_Settings is null.
        /// </summary>
        private void columns_save_button_Click(object sender, EventArgs e)
        {
            var settings = library.Column_Settings;
            if (settings != null)
            {
                settings.struct_layer = get_combobox_value(settings.struct_layer, columns_struct_layer);
                settings.label_layer = get_combobox_value(settings.label_layer, columns_label_layer);
                settings.hatch_style = get_combobox_value(settings.hatch_style, columns_hatch_layer);
                settings.dim_layer = get_combobox_value(settings.dim_layer, columns_dimension_layer);
                settings.text_layer = get_combobox_value(settings.text_layer, columns_text_layer);
                settings.steel_layer = get_combobox_value(settings.steel_layer, columns_steel_layer);
                settings.kicker_layer = get_combobox_value(settings.kicker_layer, columns_kicker_layer);
                settings.leader_layer = get_combobox_value(settings.leader_layer, columns_leader_layer);

                settings.text_style = get_combobox_value(settings.text_style, columns_text_style);
                settings.label_text_style = get_combobox_value(settings.label_text_style, columns_label_text_style);
                settings.section_text_style = get_combobox_value(settings.section_text_style, columns_sections_text_style);
                
                settings.dim_style = get_combobox_value(settings.dim_style, columns_dim_style);

                settings.cover = get_double(columns_concrete_cover.Text, settings.cover);
                // The overlap factor goes through the same culture-aware parse as the cover,
                // keeping its old value on bad input.
                settings.overlap_factor = get_double(columns_overlap_factor.Text, settings.overlap_factor);

                // The checkbox maps straight onto no_repeat_section: checked stores true and
                // cleared stores false.
                if (columns_repeat_sections.Checked)
                {
                    settings.no_repeat_section = true;
                } else
                {
                    settings.no_repeat_section = false;
                }

                var record = settings.Stringify();

                library.saveRecord("COLUMN_SETTINGS", record);
            }
        }

        /// <summary>
        /// Runs on every close path: the cancel buttons, the window's close box and closeHandler.
        /// appForm therefore comes back however this form ends, unless it has already been
        /// disposed.
        /// </summary>
        private void Settings_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (appForm != null && !appForm.IsDisposed)
            {
                appForm.Show();
            }
        }

        /// <summary>
        /// Leaves the footings tab without saving; edits on all tabs are dropped.
        /// </summary>
        private void footing_cancel_button_Click(object sender, EventArgs e)
        {
            if (appForm != null)
            {
                appForm.Show();
            }
            Close();

        }
        /// <summary>
        /// Parses x with Double.Parse in the current culture and returns def when parsing throws,
        /// for example on null, empty text or letters. "12.5" gives 12.5 where the culture's
        /// decimal mark is a point; otherwise the parse fails and def is returned.
        /// </summary>
        private double get_double(string x, double def = 0.0)
        {
            try
            {
                return Double.Parse(x);
            } catch
            {
                return def;
            }
        }

        /// <summary>
        /// Copies the footings controls into Footing_Settings, hardcore layer and minimum depth
        /// included. It then serialises the object and stores it under "FOOTING_SETTINGS". Nothing
        /// is saved when Footing_Settings is null.
        /// </summary>
        private void footings_save_button_Click(object sender, EventArgs e)
        {
            var settings = library.Footing_Settings;
            if (settings != null)
            {
                settings.struct_layer = get_combobox_value(settings.struct_layer, footing_struct_layer);
                settings.label_layer = get_combobox_value(settings.label_layer, footing_label_layer);
                settings.hatch_style = get_combobox_value(settings.hatch_style, footing_hatch_layer);
                settings.dim_layer = get_combobox_value(settings.dim_layer, footing_dimension_layer);
                settings.text_layer = get_combobox_value(settings.text_layer, footing_text_layer);
                settings.steel_layer = get_combobox_value(settings.steel_layer, footing_steel_layer);
                settings.kicker_layer = get_combobox_value(settings.kicker_layer, footing_kicker_layer);
                settings.leader_layer = get_combobox_value(settings.leader_layer, footing_leader_layer);
                settings.hardcore_layer = get_combobox_value(settings.hardcore_layer, footing_hardcore_layer);

                settings.text_style = get_combobox_value(settings.text_style, footing_text_style);
                settings.label_text_style = get_combobox_value(settings.label_text_style, footing_label_text_style);
                settings.section_text_style = get_combobox_value(settings.section_text_style, footing_sections_text_style);

                settings.dim_style = get_combobox_value(settings.dim_style, footing_dim_style);

                settings.cover = get_double(footing_cover.Text, settings.cover);
                // A min depth that won't parse keeps the stored min_depth rather than falling to
                // get_double's zero default.
                settings.min_depth = get_double(footing_min_depth_setting.Text, settings.min_depth);

                var record = settings.Stringify();

                library.saveRecord("FOOTING_SETTINGS", record);
            }
        }

        /// <summary>
        /// Opens the further footing settings in their own window and hides this one.
        /// </summary>
        private void footing_more_button_Click(object sender, EventArgs e)
        {
            create_footing_setting_window();
        }

        private void groupBox52_Enter(object sender, EventArgs e)
        {

        }

        private void sections_settings_tab_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Close runs first. FormClosing already shows appForm, and the same disposal check guards
        /// the Show that follows here.
        /// </summary>
        private void cancel_slab_settings_Click(object sender, EventArgs e)
        {
            Close();
            if (appForm != null && !appForm.IsDisposed)
            {
                appForm.Show();
            }
        }

        /// <summary>
        /// bool.Parse accepts only "true" or "false", in any letter case and with surrounding
        /// spaces. Any other text, including null, makes it throw, and def is returned.
        /// </summary>
        private bool get_bool(string x, bool def)
        {
            try
            {
                return bool.Parse(x);
            } catch
            {

            }
            return def;
        }
        /// <summary>
        /// Fills the slab tab: four layer boxes, one text style, one dimension style, the numeric
        /// fields, the span direction, the edge and label checkboxes and the maxpan layer. It
        /// finishes by filling the bar controls.
        /// </summary>
        private void loadSlabSettings()
        {
            if (library == null)
            {
                return;
            }
            var settings = library.Slab_Settings;

            var layers = library.GetLayers();
            var text_styles = library.GetTextStyles();
            var dim_styles = library.GetDimStyles();

            loadComboBoxValue(slab_struct_layer, settings.struct_layer, layers);
            loadComboBoxValue(slab_text_layer, settings.text_layer, layers);
            loadComboBoxValue(slab_steel_layer, settings.steel_layer, layers);
            loadComboBoxValue(slab_leader_layer, settings.leader_layer, layers);

            loadComboBoxValue(slab_text_style, settings.text_style, text_styles);

            loadComboBoxValue(slab_dim_style, settings.dim_style, dim_styles);

            slab_cover.Text = settings.cover.ToString();
            slab_thickness.Text = settings.thickness.ToString() ;
            // Both factors are shown as plain numbers formatted with the current culture.
            hogging_factor.Text = settings.hogging_factor.ToString();
            slab_hook_length.Text = settings.hook_length_factor.ToString();

            // The solid-slab checkbox mirrors is_solid_slab; loadSettings passes the stored flag
            // on to check_slab_options once all tabs are filled.
            if (settings.is_solid_slab)
            {
                slab_solid_check.Checked = true;
            } else
            {
                slab_solid_check.Checked = false;
            }

            // Max pan, rib width and edge spacing are written as text, in the same way as the
            // cover and thickness.
            slab_maxpan.Text = settings.maxpan.ToString();
            slab_rib_width.Text = settings.rib_width.ToString();
            slab_edge_space.Text = settings.edge_space.ToString();

            // use_short_slab is shown as one of two items: true selects "short" and false selects
            // "long". This method does not refill the box's items.
            if (settings.use_short_slab)
            {
                slab_dir1.SelectedItem = "short";
            } else
            {
                slab_dir1.SelectedItem = "long";
            }

            // Each edge checkbox mirrors its stored discontinuity flag directly.
            if (settings.edge1_discontinous)
            {
                slab_edge1.Checked = true;
            } else
            {
                slab_edge1.Checked = false;
            }

            if (settings.edge2_discontinous)
            {
                slab_edge2.Checked = true;
            }
            else
            {
                slab_edge2.Checked = false;
            }
            // The maxpan layer is checked against the same layer list fetched at the top, with the
            // first layer used when the stored one is missing.
            loadComboBoxValue(slab_maxpan_layer, settings.maxpan_layer, layers);
            // label is shown as is, and has_label decides the checkbox on its own, whatever the
            // text holds.
            slab_label.Text = settings.label.ToString();
            if (settings.has_label)
            {
                slab_label_check.Checked = true;
            } else
            {
                slab_label_check.Checked = false;
            }
            // Loaded last so the bar boxes are refilled on every slab load.
            loadSlabSteelSettings();
        }

        /// <summary>
        /// Replaces the items of combo with the default_bars names, in array order, without
        /// selecting any.
        /// </summary>
        private void loadDefaultBars(System.Windows.Forms.ComboBox combo)
        {
            // Cleared first, as loadComboBoxValue is, so refilling never duplicates entries.
            combo.Items.Clear();
            foreach(var i in default_bars)
            {
                combo.Items.Add(i);
            }
        }

        /// <summary>
        /// Fills the four bar boxes from default_bars, then selects each stored bar name and fills
        /// in the spacings, the hook and per-layer checkboxes and the bar counts.
        /// </summary>
        private void loadSlabSteelSettings()
        {
            // The boxes are filled before the library check, so they offer the default bars even
            // when there is no library.
            loadDefaultBars(slab_T1);
            loadDefaultBars(slab_T2);
            loadDefaultBars(slab_B1);
            loadDefaultBars(slab_B2);

            
            if (library == null)
            {
                return;
            }
            var settings = library.Slab_Settings;


            // Each stored name is matched against the default bar names; a name outside that list,
            // such as "T40", matches no item.
            slab_T1.SelectedItem = settings.T1_str;
            slab_T2.SelectedItem = settings.T2_str;
            slab_B1.SelectedItem = settings.B1_str;
            slab_B2.SelectedItem = settings.B2_str;

            // Spacings are written as culture-formatted text, one per bar layer.
            slab_T1_spacing.Text = settings.T1_spacing.ToString();
            slab_T2_spacing.Text = settings.T2_spacing.ToString();
            slab_B1_spacing.Text = settings.B1_spacing.ToString();
            slab_B2_spacing.Text = settings.B2_spacing.ToString();


            // has_hooks and the four has_ flags each drive their checkbox directly: true checks it
            // and false clears it.
            if (settings.has_hooks)
            {
                slab_hooks_check.Checked = true;
            } else
            {
                slab_hooks_check.Checked = false;
            }
            if (settings.has_B1)
            {
                slab_B1_check.Checked = true;
            }
            else
            {
                slab_B1_check.Checked = false;
            }
            if (settings.has_B2)
            {
                slab_B2_check.Checked = true;
            }
            else
            {
                slab_B2_check.Checked = false;
            }
            if (settings.has_T1)
            {
                slab_T1_check.Checked = true;
            }
            else
            {
                slab_T1_check.Checked = false;
            }
            if (settings.has_T2)
            {
                slab_T2_check.Checked = true;
            }
            else
            {
                slab_T2_check.Checked = false;
            }
            // The top and bottom bar counts are shown as text, formatted like the other numbers on
            // the tab.
            slab_top_bars.Text = settings.top_bars.ToString();
            slab_bottom_bars.Text = settings.bottom_bars.ToString();
        }
    }
}
