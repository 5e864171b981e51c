/*
 * Event handlers for the settings form's slab, slab-steel, general and import tabs. Save handlers
 * copy control values into the shared library.Slab_Settings or library.General_Settings object,
 * serialize the whole object with Stringify and store it through library.saveRecord under
 * "SLAB_SETTINGS" or "GENERAL_SETTINGS". The solid-slab checkbox also saves straight away and uses
 * check_slab_options to switch which steel controls are enabled; selecting tab 3 or 4 reapplies
 * that state from the stored setting. Import and reset reload the library, then refresh this
 * form's controls, and import also refreshes appForm. The cancel buttons close this form and show
 * appForm again if it still exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using acad = Autodesk.AutoCAD.ApplicationServices.Application;
using _Color = Autodesk.AutoCAD.Colors.Color;

namespace StructCAD
{
    public partial class Settings_Form : Form
    {
        /// <summary>
        /// Writes the general slab tab into the shared library.Slab_Settings object and persists
        /// it. Each field goes through get_combobox_value or get_double, which also receives that
        /// field's current value. If Slab_Settings is null, nothing is written, but appForm is
        /// still told to reload its slab options.
        /// </summary>
        private void save_slab_settings_Click(object sender, EventArgs e)
        {
            settings.slab_settings slab_settings = library.Slab_Settings;
            if (slab_settings != null)
            {

                slab_settings.struct_layer = this.get_combobox_value(slab_settings.struct_layer, this.slab_struct_layer);
                slab_settings.text_layer = this.get_combobox_value(slab_settings.text_layer, this.slab_text_layer);
                slab_settings.steel_layer = this.get_combobox_value(slab_settings.steel_layer, this.slab_steel_layer);
                slab_settings.leader_layer = this.get_combobox_value(slab_settings.leader_layer, this.slab_leader_layer);

                slab_settings.text_style = this.get_combobox_value(slab_settings.text_style, this.slab_text_style);
                slab_settings.dim_style = this.get_combobox_value(slab_settings.dim_style, this.slab_dim_style);

                slab_settings.cover = this.get_double(this.slab_cover.Text, slab_settings.cover);
                slab_settings.thickness = this.get_double(this.slab_thickness.Text, slab_settings.thickness);
                
                // Mirrors the checkbox state into the setting. The same flag is also saved
                // immediately by slab_solid_check_CheckedChanged.
                if (this.slab_solid_check.Checked)
                {
                    slab_settings.is_solid_slab = true;
                } else
                {
                    slab_settings.is_solid_slab = false;
                }
                slab_settings.maxpan = this.get_double(this.slab_maxpan.Text, slab_settings.maxpan);
                slab_settings.rib_width = this.get_double(this.slab_rib_width.Text, slab_settings.rib_width);

                slab_settings.edge_space = this.get_double(this.slab_edge_space.Text, slab_settings.edge_space);

                // Only the exact item text "short" sets use_short_slab; every other selection
                // stores false.
                if (this.slab_dir1.SelectedItem.ToString() == "short")
                {
                    slab_settings.use_short_slab = true;
                } else
                {
                    slab_settings.use_short_slab = false;
                }

                if (this.slab_edge1.Checked)
                {
                    slab_settings.edge1_discontinous = true;
                } else
                {
                    slab_settings.edge1_discontinous = false;
                }

                if (this.slab_edge2.Checked)
                {
                    slab_settings.edge2_discontinous = true;
                } else
                {
                    slab_settings.edge2_discontinous = false;
                }
                // The maxpan layer is read here as well, although the maxpan controls sit in
                // slab_maxpan_group, which check_slab_options disables for solid slabs.
                slab_settings.maxpan_layer = this.get_combobox_value(slab_settings.maxpan_layer, this.slab_maxpan_layer);

                // The label text is stored as typed, even when empty. has_label is a separate flag
                // taken from slab_label_check.
                slab_settings.label = this.slab_label.Text;
                if (this.slab_label_check.Checked)
                {
                    slab_settings.has_label = true;
                } else
                {
                    slab_settings.has_label = false;
                }

                // Stringify serializes the whole settings object, so steel fields set earlier by
                // slab_steel_save_Click are written again together with this tab's values.
                string value = slab_settings.Stringify();
                library.saveRecord("SLAB_SETTINGS", value);
            }
            // The disposed check keeps the call away from a main form that has already been
            // closed. The refresh lets appForm pick up the slab options just saved.
            if (!appForm.IsDisposed)
            {
                appForm.loadSlabOptions();
            }
        }
        /// <summary>
        /// Hides this form instead of closing it, so it is not disposed and keeps its state. The
        /// new Slab_Beams form receives this instance and is shown modelessly.
        /// </summary>
        private void create_slab_beam_form()
        {
            Hide();
            Slab_Beams slab_beam_form = new Slab_Beams(this);
            slab_beam_form.Show();
        }
        private void slab_beam_button_Click(object sender, EventArgs e)
        {
            create_slab_beam_form();
        }

        /// <summary>
        /// Closes this form first, then brings appForm back into view if it has not been disposed.
        /// </summary>
        private void slab_steel_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
            if (!appForm.IsDisposed)
            {
                appForm.Show();
            }
        }

        /// <summary>
        /// Saves the slab steel tab: the bar selections for B1, B2, T1 and T2, their spacings, the
        /// bar counts, the hogging and hook-length factors, and the on/off flags. Unlike
        /// save_slab_settings_Click, it does not refresh appForm afterwards.
        /// </summary>
        private void slab_steel_save_Click(object sender, EventArgs e)
        {
            settings.slab_settings slab_settings = library.Slab_Settings;
            if (slab_settings != null)
            {
                slab_settings.B1_str = this.get_combobox_value(slab_settings.B1_str, this.slab_B1);
                slab_settings.B2_str = this.get_combobox_value(slab_settings.B2_str, this.slab_B2);
                slab_settings.T1_str = this.get_combobox_value(slab_settings.T1_str, this.slab_T1);
                slab_settings.T2_str = this.get_combobox_value(slab_settings.T2_str, this.slab_T2);
                slab_settings.B1_spacing = this.get_double(this.slab_B1_spacing.Text, slab_settings.B1_spacing);
                slab_settings.B2_spacing = this.get_double(this.slab_B2_spacing.Text, slab_settings.B2_spacing);
                slab_settings.T1_spacing = this.get_double(this.slab_T1_spacing.Text, slab_settings.T1_spacing);
                slab_settings.T2_spacing = this.get_double(this.slab_T2_spacing.Text, slab_settings.T2_spacing);
                slab_settings.top_bars = this.get_double(this.slab_top_bars.Text, slab_settings.top_bars);
                slab_settings.bottom_bars = this.get_double(this.slab_bottom_bars.Text, slab_settings.bottom_bars);
                slab_settings.hogging_factor = this.get_double(this.hogging_factor.Text, slab_settings.hogging_factor);
                slab_settings.hook_length_factor = this.get_double(this.slab_hook_length.Text, slab_settings.hook_length_factor);

                if (this.slab_hooks_check.Checked)
                {
                    slab_settings.has_hooks = true;
                } else
                {
                    slab_settings.has_hooks = false;
                }

                if (this.slab_B1_check.Checked)
                {
                    slab_settings.has_B1 = true;
                } else
                {
                    slab_settings.has_B1 = false;
                }
                if (this.slab_B2_check.Checked)
                {
                    slab_settings.has_B2 = true;
                } else
                {
                    slab_settings.has_B2 = false;
                }
                if (this.slab_T1_check.Checked)
                {
                    slab_settings.has_T1 = true;
                }
                else
                {
                    slab_settings.has_T1 = false;
                }
                if (this.slab_T2_check.Checked)
                {
                    slab_settings.has_T2 = true;
                }
                else
                {
                    slab_settings.has_T2 = false;
                }
                string value = slab_settings.Stringify();
                library.saveRecord("SLAB_SETTINGS", value);

            }
        }

        /// <summary>
        /// Switches the steel controls between the two slab modes. When check is true (solid slab),
        /// the B2/T2 controls and all four spacing boxes are enabled, while slab_maxpan_group and
        /// nobars are disabled. When check is false, every one of these settings is flipped.
        /// </summary>
        private void check_slab_options(bool check)
        {
            if (check)
            {
                slab_maxpan_group.Enabled = false;
                slab_B2_check.Enabled = true;
                slab_T2_check.Enabled = true;
                slab_T2.Enabled = true;
                slab_B2.Enabled = true;
                slab_T2_spacing.Enabled = true;
                slab_B2_spacing.Enabled = true;
                slab_B1_spacing.Enabled = true;
                slab_T1_spacing.Enabled = true;
                nobars.Enabled = false;
            }
            else
            {
                slab_maxpan_group.Enabled = true;
                slab_B2_check.Enabled = false;
                slab_T2_check.Enabled = false;
                slab_T2.Enabled = false;
                slab_B2.Enabled = false;
                slab_T2_spacing.Enabled = false;
                slab_B2_spacing.Enabled = false;
                slab_B1_spacing.Enabled = false;
                slab_T1_spacing.Enabled = false;
                nobars.Enabled = true;
            }
        }

        private void sections_settings_tab_Selected(object sender, TabControlEventArgs e)
        {
            // Indexes outside 0–4 return at once. Of the indexes that pass, only 3 and 4 do
            // anything; for example, index 2 passes this filter but matches no case.
            int[] settings_list = { 0, 1, 2, 3, 4 };
            if (!settings_list.Contains<int>(e.TabPageIndex))
            {
                return;
            }
            switch (e.TabPageIndex)
            {
                case 3:
                    // Reads the stored is_solid_slab rather than the checkbox. This keeps the
                    // enabled controls in step with the saved setting when the tab is opened.
                    this.check_slab_options(this.library.Slab_Settings.is_solid_slab);
                    break;
                case 4:
                    this.check_slab_options(this.library.Slab_Settings.is_solid_slab);
                    break;
            }
        }

        /// <summary>
        /// Persists the solid flag on every toggle, without needing the Save button. Other edits on
        /// the tab that have not been saved are not copied in. Stringify writes only what is
        /// already held in Slab_Settings.
        /// </summary>
        private void slab_solid_check_CheckedChanged(object sender, EventArgs e)
        {
            if (this.slab_solid_check.Checked)
            {
                this.library.Slab_Settings.is_solid_slab = true;
            } else
            {
                this.library.Slab_Settings.is_solid_slab = false;
            }
            string value = this.library.Slab_Settings.Stringify();
            library.saveRecord("SLAB_SETTINGS", value);
            // Refreshes the enabled state of the controls after saving, so they match the new
            // mode.
            if (this.slab_solid_check.Checked)
            {               
                this.check_slab_options(true);
            } else
            {
                this.check_slab_options(false);
            }
        }

        /// <summary>
        /// Writes the general tab into library.General_Settings and persists it under
        /// "GENERAL_SETTINGS". Nothing is written if the object is null. The general_hatch_layer
        /// combobox supplies hatch_style.
        /// </summary>
        private void general_save_Click(object sender, EventArgs e)
        {
            settings.general_settings general_settings = library.General_Settings;
            if (general_settings != null)
            {
                general_settings.struct_layer = this.get_combobox_value(general_settings.struct_layer, this.general_struct_layer);
                general_settings.viewport_layer = this.get_combobox_value(general_settings.viewport_layer, this.general_viewport_layer);
                general_settings.text_layer = this.get_combobox_value(general_settings.text_layer, this.general_text_layer);
                general_settings.steel_layer = this.get_combobox_value(general_settings.steel_layer, this.general_steel_layer);
                general_settings.dim_layer = this.get_combobox_value(general_settings.dim_layer, this.general_dimension_layer);
                general_settings.leader_layer = this.get_combobox_value(general_settings.leader_layer, this.general_leader_layer);
                general_settings.gridline_layer = this.get_combobox_value(general_settings.gridline_layer, this.general_gridline_layer);
                general_settings.hatch_style = this.get_combobox_value(general_settings.hatch_style, this.general_hatch_layer);
                general_settings.text_style = this.get_combobox_value(general_settings.text_style, this.general_text_style);
                general_settings.section_text_style = this.get_combobox_value(general_settings.section_text_style, this.general_section_text_style);
                general_settings.grid_text_style = this.get_combobox_value(general_settings.grid_text_style, this.general_grid_text_style);
                general_settings.dim_style = this.get_combobox_value(general_settings.dim_style, this.general_dim_style);
                general_settings.cover = this.get_double(this.general_concrete_cover.Text, general_settings.cover);
                string value = general_settings.Stringify();
                library.saveRecord("GENERAL_SETTINGS", value);
            }
        }

        /// <summary>
        /// Same close-then-show sequence as the other cancel buttons.
        /// </summary>
        private void general_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
            if (!appForm.IsDisposed)
            {
                appForm.Show();
            }
        }

        private void options_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
            if (!appForm.IsDisposed)
            {
                appForm.Show();
            }
        }

        /// <summary>
        /// Returns the checkbox's Checked state. It is used to fill the import options dictionary.
        /// </summary>
        private bool checkbox_value(CheckBox checkbox)
        {
            if (checkbox.Checked)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Imports settings from a chosen DWG or DXF file into the library. The import options come
        /// from the checkboxes on the import tab. The console is cleared before the file dialog
        /// opens.
        /// </summary>
        private void import_drawing_Click(object sender, EventArgs e)
        {
            this.import_console.Clear();
            string start_dir = library.GetDrawingDirectory();
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Select Drawing File";
            // GetDrawingDirectory may return null, and then the dialog starts at the root of drive
            // C.
            if (start_dir != null)
            {
                openFileDialog.InitialDirectory = start_dir;
            } else
            {
                openFileDialog.InitialDirectory = "C:\\";
            }
            
            // FilterIndex is 1-based, so the DWG entry is the one selected at first.
            openFileDialog.Filter = "DWG File (*.dwg)|*.dwg| DXF File (*.dxf)|*.dxf";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = false;
            // The dialog's result value is not checked. A cancelled dialog is instead detected
            // through an empty FileName below.
            openFileDialog.ShowDialog();
            string filename = null;
            if (openFileDialog.FileName != "")
            {
                filename = openFileDialog.FileName;
            }
            else
            {
                return;
            }
            // One flag per category. Each fixed key is paired with its checkbox and passed
            // unchanged to initialize_from_file.
            Dictionary<string, bool> settings_dict = new Dictionary<string, bool>()
            {
                {
                    "sections",
                    checkbox_value(this.import_sections)
                },
                {
                    "columns",
                    checkbox_value(this.import_columns)
                },
                {
                    "footings",
                    checkbox_value(this.import_footings)
                },
                {
                    "slabs",
                    checkbox_value(this.import_slabs)
                },
                {
                    "general",
                    checkbox_value(this.import_general)
                },
                {
                    "layermatch",
                    checkbox_value(this.import_layermatch)
                },
                {
                    "layerorder",
                    checkbox_value(this.import_layerorder)
                },
                {
                    "layers",
                    checkbox_value(this.import_layers)
                },
                {
                    "section_data",
                    checkbox_value(this.import_section_design_data)
                },
                {
                    "column_data",
                    checkbox_value(this.import_column_design_data)
                },
                {
                    "footing_data",
                    checkbox_value(this.import_footing_design_data)
                }
            };
            // The library receives the console control along with the file and flags. Afterwards
            // this form's controls are reloaded from the library, and then the main form is
            // reloaded.
            library.initialize_from_file(filename, this.import_console, settings_dict);
            this.loadSettings();
            load_app_form();
        }

        /// <summary>
        /// Checks for null as well as for disposal. loadSavedData is called only on a live main
        /// form.
        /// </summary>
        private void load_app_form()
        {
            if (appForm != null && !appForm.IsDisposed)
            {
                appForm.loadSavedData();
            }
        }

        /// <summary>
        /// Clears the console, restores the library defaults and reloads this form's controls.
        /// Unlike import, it does not refresh appForm.
        /// </summary>
        private void reset_settings_Click(object sender, EventArgs e)
        {
            this.import_console.Clear();
            library.load_defaults(this.import_console);
            this.loadSettings();
        }

        /// <summary>
        /// Besides disposing the designer components, this removes closeHandler from
        /// library.DrawingClosing, so the library no longer calls into this form once it is
        /// disposed. A new EventHandler built for the same target and method compares equal, so the
        /// removal matches the original subscription. It runs whether disposing is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            this.library.DrawingClosing -= new EventHandler(this.closeHandler);
            base.Dispose(disposing);
        }
    }
}
