/*
 * Exercises the settings windows end to end: each test makes a fresh Drawing, takes a licensed
 * library from it, opens the main window and then presses buttons by invoking the protected
 * Control.OnClick through reflection. Results are read back as JSON records that the library
 * stores under keys such as SECTION_SETTINGS. A click that opens a modal dialog does not return
 * until the dialog closes, so OnModal arms a WinForms timer before such a click and the timer acts
 * on the dialog from inside the dialog's own message loop. Every Drawing is disposed at the end of
 * the method that makes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Acad = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json.Linq;
using Xunit;

namespace StructCAD.Tests
{
    /// <summary>
    /// The settings windows, driven through the main window's buttons, behind the licence.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Public and non-public instance members, so that private control fields and the protected
        /// OnClick can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The five record keys that a reset must write; the reset test checks each one.
        /// </summary>
        static readonly string[] Keys = { "SECTION_SETTINGS", "COLUMN_SETTINGS", "FOOTING_SETTINGS", "SLAB_SETTINGS", "GENERAL_SETTINGS" };

        /// <summary>
        /// Raises the named button's Click handlers by calling its protected OnClick directly, with
        /// no mouse input.
        /// </summary>
        static void Click(object form, string button) =>
            typeof(Control).GetMethod("OnClick", Any).Invoke(Drawing.Field<Button>(form, button), new object[] { EventArgs.Empty });

        /// <summary>
        /// Parses the record stored under the key, so it is only used where that record is expected
        /// to exist.
        /// </summary>
        static JObject Record(DrawingLibrary lib, string key) => JObject.Parse(lib.getRecord(key));

        /// <summary>The main window on a licensed drawing, with the default layers and styles when asked.</summary>
        static AppForm App(Drawing d, bool defaults = true)
        {
            // Defaults are loaded before StructCAD opens the window, because the window fills its
            // lists and values from the drawing when it opens.
            DrawingLibrary lib = d.Licensed();
            if (defaults) { lib.load_defaults(null); }
            d.Main.StructCAD();
            return d.Main.form;
        }

        /// <summary>Opens the settings window from one of the main window's buttons.</summary>
        static Settings_Form Open(AppForm app, string button)
        {
            // The main window hides while a settings window is open, and the open settings window
            // is reached through its settings field.
            Click(app, button);
            Assert.False(app.Visible);
            return app.settings;
        }

        /// <summary>Acts on the next modal window (a dialog or message box) once it is up.</summary>
        static void OnModal(Action<Form> act)
        {
            // A 100 ms poll, started before the click that shows the dialog, because that click
            // only returns once the dialog is closed.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // The timer is stopped before acting, so the action runs once even if the dialog
                // takes more ticks to close.
                if (modal != null) { timer.Stop(); act(modal); }
            };
            timer.Start();
        }

        /// <summary>
        /// One row per settings tab: the button that opens it, its save and cancel buttons, its
        /// record key, a combo box with its JSON field, and a number box with its JSON field.
        /// </summary>
        [Theory]
        [InlineData("section_settings", "section_save_button", "sections_cancel_button", "SECTION_SETTINGS", "sections_struct_layer", "struct_layer", "sections_concrete_cover", "cover")]
        [InlineData("column_settings", "columns_save_button", "columns_settings_cancel_button", "COLUMN_SETTINGS", "columns_kicker_layer", "kicker_layer", "columns_overlap_factor", "overlap_factor")]
        [InlineData("footing_settings", "footings_save_button", "footing_cancel_button", "FOOTING_SETTINGS", "footing_hardcore_layer", "hardcore_layer", "footing_min_depth_setting", "min_depth")]
        [InlineData("slab_settings", "save_slab_settings", "cancel_slab_settings", "SLAB_SETTINGS", "slab_text_style", "text_style", "slab_thickness", "thickness")]
        [InlineData("slab_reinforcement", "slab_steel_save", "slab_steel_cancel", "SLAB_SETTINGS", "slab_T1", "T1_str", "slab_T1_spacing", "T1_spacing")]
        [InlineData("toolbox_settings", "general_save", "general_cancel", "GENERAL_SETTINGS", "general_dim_style", "dim_style", "general_concrete_cover", "cover")]
        public void EachTabsSaveStoresItsRecordAndANewWindowShowsIt(string open, string save, string cancel, string key, string box, string field, string numberBox, string number)
        {
            using var d = new Drawing();
            AppForm app = App(d);
            Settings_Form form = Open(app, open);
            ComboBox list = Drawing.Field<ComboBox>(form, box);
            // The last item is chosen and checked not to be selected already, so a save that
            // ignored the box would fail.
            object pick = list.Items[list.Items.Count - 1];
            Assert.NotEqual(pick, list.SelectedItem);
            list.SelectedItem = pick;
            // The text "40" must be stored as the number 40.0 and shown again as "40".
            Drawing.Field<TextBox>(form, numberBox).Text = "40";

            Click(form, save);
            Assert.Equal(pick, (string)Record(app.library, key)[field]);
            Assert.Equal(40.0, (double)Record(app.library, key)[number]);

            // Cancel after save closes the window without undoing the saved record and shows the
            // main window again.
            Click(form, cancel);
            Assert.True(form.IsDisposed);
            Assert.True(app.Visible);

            app.Close();
            d.Main.StructCAD(); // a new main window and library, read from the drawing's records
            // A reopened window must show the saved values, which can only come from the drawing's
            // records because the old window and library are gone.
            form = Open(d.Main.form, open);
            Assert.Equal(pick, Drawing.Field<ComboBox>(form, box).SelectedItem);
            Assert.Equal("40", Drawing.Field<TextBox>(form, numberBox).Text);
            // Closing the window directly must bring the main window back, just as cancel does.
            form.Close();
            Assert.True(d.Main.form.Visible);
        }

        [Fact]
        public void SlabBeamsSavesTheFourEdgeBeamWidths()
        {
            using var d = new Drawing();
            AppForm app = App(d);
            Settings_Form form = Open(app, "slab_settings");
            Click(form, "slab_beam_button");
            // Single fails if the beam button opened no beam window or more than one.
            Slab_Beams beams = Application.OpenForms.OfType<Slab_Beams>().Single();
            // Widths 300, 310, 320 and 330 for boxes 1 to 4, expected in that order as the left,
            // right, top and bottom beams.
            for (int i = 1; i <= 4; i++) { Drawing.Field<TextBox>(beams, "slab_b" + i + "_width").Text = (290 + 10 * i).ToString(); }

            Click(beams, "slab_beam_save");

            JObject slab = Record(app.library, "SLAB_SETTINGS");
            Assert.Equal(new[] { 300.0, 310, 320, 330 }, new[] { "left_beam", "right_beam", "top_beam", "bottom_beam" }.Select(k => (double)slab[k]));
            // Saving closes the beam window but leaves the settings window showing.
            Assert.True(beams.IsDisposed);
            Assert.True(form.Visible);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ResetCreatesDefaultsWritesEveryRecordAndCopiesThePlotStyles(bool fromOptions)
        {
            using var d = new Drawing();
            // Defaults are not loaded, so no records exist before the reset, as the next lines
            // check.
            AppForm app = App(d, false);
            string styles = Acad.GetSystemVariable("ROAMABLEROOTPREFIX") + "Plotters/Plot Styles/";
            string[] ctb = { styles + "StructCAD-Dark.ctb", styles + "StructCAD-Light.ctb" };
            // Both plot style files are deleted first, so finding them at the end shows the reset
            // copied them.
            Array.ForEach(ctb, File.Delete);
            Assert.Null(app.library.getRecord("SECTION_SETTINGS"));

            string console = null;
            if (fromOptions)
            {
                Settings_Form form = Open(app, "toolbox_settings");
                Click(form, "reset_settings");
                console = Drawing.Field<RichTextBox>(form, "import_console").Text;
            }
            else
            {
                // The main window's default button shows a modal box that must be closed, or the
                // click would never return.
                OnModal(box => box.Close());
                Click(app, "load_default");
            }

            DrawingLibrary lib = app.library;
            // Every default layer name must now exist in the drawing; the drawing may also hold
            // other layers.
            Assert.Subset(lib.GetLayers().ToHashSet(), lib.default_layers.Select(l => (string)JObject.Parse(l)["Name"]).ToHashSet());
            Assert.Subset(lib.GetTextStyles().ToHashSet(), new[] { "Text-25", "Text-50", "Text-100" }.ToHashSet());
            Assert.Subset(lib.GetDimStyles().ToHashSet(), new[] { "Dim-25", "Dim-50", "Dim-100" }.ToHashSet());
            Assert.All(Keys, k => Assert.NotNull(lib.getRecord(k)));
            Assert.Equal("Structure", (string)Record(lib, "SECTION_SETTINGS")["struct_layer"]);
            Assert.Equal("Text-100", (string)Record(lib, "GENERAL_SETTINGS")["grid_text_style"]);
            Assert.Equal("Dim-50", (string)Record(lib, "SLAB_SETTINGS")["dim_style"]);
            Assert.All(ctb, f => Assert.True(File.Exists(f)));
            if (fromOptions)
            {
                // The console text is split on either line ending with blank lines dropped, and
                // must hold exactly these three lines in this order.
                Assert.Equal(new[] { ">Resetting/Loading default settings .....", ">Plot styles loaded successfully...", ">Settings Loaded Successfully..." },
                    console.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>A saved drawing: section settings naming its own layer and text style, column settings
        /// naming another layer, two sections and a column.</summary>
        static string SourceDrawing()
        {
            // Builds a second drawing; only its document name is returned and then used as the
            // path that is imported.
            using var d = new Drawing();
            DrawingLibrary lib = d.Licensed();
            lib.load_defaults(null);
            lib.CreateOrReplaceLayer(new LayerTableRecord { Name = "SrcBeams" });
            lib.CreateOrReplaceLayer(new LayerTableRecord { Name = "SrcCols" });
            lib.CreateOrReplaceTextStyle(new TextStyleTableRecord { Name = "SrcText", FileName = "arial.ttf" });
            // The section settings point at the new layer and text style, so an import only gets
            // them right if it brings the layer and style over too.
            lib.Section_Settings.struct_layer = "SrcBeams";
            lib.Section_Settings.text_style = "SrcText";
            lib.saveRecord("SECTION_SETTINGS", lib.Section_Settings.Stringify());
            lib.Column_Settings.struct_layer = "SrcCols";
            lib.saveRecord("COLUMN_SETTINGS", lib.Column_Settings.Stringify());
            // Adds two sections and one column and saves both, so the source has section data and
            // column data to import.
            var functions = new functionLibrary(lib);
            functions.addSection();
            functions.addSection();
            functions.saveSectionData();
            functions.addColumn();
            functions.saveColumnData();
            return d.Document.Name;
        }

        // Layers and styles come over only with the layers box ticked; unticked, the names fall back.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ImportBringsOverTheTickedSettingsAndDataOnly(bool layers)
        {
            string source = SourceDrawing();
            using var d = new Drawing();
            AppForm app = App(d);
            DrawingLibrary lib = app.library;
            // The column record is kept from before the import, to show that unticked column
            // settings are left exactly as they were.
            string columns = lib.getRecord("COLUMN_SETTINGS");
            Settings_Form form = Open(app, "toolbox_settings");
            // When layers are not wanted, an empty string stands in the list and matches no
            // checkbox name.
            string[] ticked = { "import_sections", layers ? "import_layers" : "", "import_section_design_data" };
            // Every import checkbox is set, so only the ticked ones are on whatever state the form
            // starts in.
            foreach (FieldInfo box in typeof(Settings_Form).GetFields(Any).Where(f => f.FieldType == typeof(CheckBox) && f.Name.StartsWith("import_")))
            {
                ((CheckBox)box.GetValue(form)).Checked = ticked.Contains(box.Name);
            }
            OnModal(dialog =>
            {
                // The first plain ComboBox with empty text gets the source path, and the exact
                // type check skips derived combo boxes; the accept button then confirms the
                // dialog.
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = source;
                ((Button)dialog.AcceptButton).PerformClick();
            });

            Click(form, "import_drawing");

            JObject sections = Record(lib, "SECTION_SETTINGS");
            (string, string) names = layers ? ("SrcBeams", "SrcText") : (lib.GetLayers()[0], lib.GetTextStyles()[0]);
            Assert.Equal(names, ((string)sections["struct_layer"], (string)sections["text_style"]));
            Assert.Equal(layers, lib.GetLayers().Contains("SrcBeams"));
            Assert.Equal(layers, lib.GetTextStyles().Contains("SrcText"));
            // SrcCols would only arrive with column settings, which are not ticked.
            Assert.DoesNotContain("SrcCols", lib.GetLayers());
            Assert.Equal(columns, lib.getRecord("COLUMN_SETTINGS"));
            Assert.NotNull(lib.getRecord("SECTIONS"));
            // Section data is imported but column data is not, because only the section data box
            // is ticked.
            Assert.Null(lib.getRecord("COLUMNS"));
            Assert.Equal(names.Item1, form.sections_struct_layer.SelectedItem);
            // The main window's table shows the two imported sections, and its column list stays
            // empty.
            Assert.Equal(2, Drawing.Field<DataGridView>(app, "sections_table").Rows.Count);
            Assert.Empty(Drawing.Field<ComboBox>(app, "ColumnList").Items);
            // Only SrcBeams is brought in as a layer, so the console reports one layer, and only
            // when layers are ticked.
            Assert.Equal(layers, Drawing.Field<RichTextBox>(form, "import_console").Text.Contains("> 1 layers imported!"));
        }

        [Fact]
        public void ANameMissingFromTheDrawingFallsBackToTheFirstEntry()
        {
            using var d = new Drawing();
            DrawingLibrary lib = d.Licensed();
            lib.load_defaults(null);
            // "Gone" names no layer in the drawing, so the window should select the first entry,
            // layer "0", and saving writes that back.
            lib.Section_Settings.struct_layer = "Gone";
            lib.saveRecord("SECTION_SETTINGS", lib.Section_Settings.Stringify());
            d.Main.StructCAD();
            Settings_Form form = Open(d.Main.form, "section_settings");

            Assert.Equal("0", form.sections_struct_layer.SelectedItem);
            Click(form, "section_save_button");
            Assert.Equal("0", (string)Record(lib, "SECTION_SETTINGS")["struct_layer"]);
        }

        [Fact]
        public void ANumberBoxHoldingTextKeepsTheStoredValue()
        {
            using var d = new Drawing();
            AppForm app = App(d);
            Settings_Form form = Open(app, "section_settings");
            // "abc" cannot be read as a number, so the stored cover must stay at its default of
            // 25.
            form.sections_concrete_cover.Text = "abc";

            Click(form, "section_save_button");

            Assert.Equal(25.0, (double)Record(app.library, "SECTION_SETTINGS")["cover"]);
        }

        [Fact]
        public void GeneralSaveKeepsSectionAndGridTextStylesApart()
        {
            using var d = new Drawing();
            AppForm app = App(d);
            Settings_Form form = Open(app, "toolbox_settings");
            // Two different styles are chosen, so a save that wrote one box's value into both
            // fields would fail.
            form.general_section_text_style.SelectedItem = "Text-25";
            form.general_grid_text_style.SelectedItem = "Text-50";

            Click(form, "general_save");

            JObject general = Record(app.library, "GENERAL_SETTINGS");
            Assert.Equal(("Text-25", "Text-50"), ((string)general["section_text_style"], (string)general["grid_text_style"]));
        }

        [Fact]
        public void ListsDoNotRepeatNamesAfterReset()
        {
            using var d = new Drawing();
            AppForm app = App(d);
            Settings_Form form = Open(app, "toolbox_settings");

            Click(form, "reset_settings");

            // After a reset the list must match the drawing's layers item for item, so names added
            // again without clearing first would fail.
            Assert.Equal(app.library.GetLayers(), form.sections_struct_layer.Items.Cast<string>());
        }

        [Fact]
        public void TheSettingsWindowTitleNamesTheDrawing()
        {
            using var d = new Drawing();
            Settings_Form form = Open(App(d), "section_settings");
            // The title is "Settings:" followed by two spaces and the document name.
            Assert.Equal("Settings:  " + d.Document.Name, form.Text);
            form.Close();
        }
    }
}
