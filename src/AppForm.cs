/*
 * Runs the program's main tabbed window for sections, columns, footings, slabs, drawing tools and
 * licence status, over one open drawing. Most handlers follow the same path: read the selected
 * grid row or combo entry, parse the entry's leading "id:" part, fetch the object through
 * functionLibrary, call an update, draw or copy method, and then refresh the grid or list. The
 * object store and Slab_Settings live in functions and library, so the settings and reinforcement
 * windows opened here work on the same data. The constructor must create functions before
 * InitializeComponent and run loadSavedData after it, because selecting the first column or
 * footing immediately calls into functions. Drawing and settings actions hide this form, and
 * AppForm_VisibleChanged reloads the slab controls each time it reappears.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace StructCAD
{
    public partial class AppForm : System.Windows.Forms.Form
    {
        //variables and form initialization stuff
        public functionLibrary functions;
        /// <summary>
        /// Its DrawingClosing event is subscribed in the constructor and unsubscribed in Dispose,
        /// so this form closes together with its drawing.
        /// </summary>
        public DrawingLibrary library;
        /// <summary>
        /// Joined with the document name in the constructor to form the window caption, for example
        /// "Zalvitro StructCAD:  Drawing1.dwg".
        /// </summary>
        public string basic_title = "Zalvitro StructCAD";

        /// <summary>
        /// Holds the most recent settings window; create_setting_window replaces it with a new
        /// instance on every call.
        /// </summary>
        public Settings_Form settings;

        /// <summary>
        /// Holds the most recent footing reinforcement window, which receives this form so it can
        /// return to it.
        /// </summary>
        public Footing_Reinforcement reinforcement;

        /// <summary>
        /// Supplies the licence manager, the tool forms that replace this one, and the Toolbox
        /// drawing commands.
        /// </summary>
        public Main main_object;

        public AppForm(DrawingLibrary lib, Main main_object)
        {
            library = lib;
            // Dispose detaches this handler, so a closed form does not stay reachable from the
            // library.
            library.DrawingClosing += new EventHandler(closeHandler);
            this.main_object = main_object;
            // Created before InitializeComponent so that any handler raised while the controls are
            // built or loaded already has a library to call.
            functions = new functionLibrary(lib);
            InitializeComponent();
            // Index 4 is the Toolbox tab in the order the tabs were added: Sections, Columns,
            // Footings, Slabs, Toolbox, About. Tabs_Selected has no branch for 4, so this
            // selection loads nothing.
            About.SelectedIndex = 4;
            this.Text = basic_title + ":  " + library.document.Name;
            // Selecting index 0 in each list here raises SelectedValueChanged, which fills the
            // storey and stub grids for the first entry.
            loadSavedData();
            lcMgr.provideSeed(lib, main_object);
            // The licence check runs after the data is loaded; if checkNow returns false, the form
            // is closed at once.
            if (!main_object.lcMGR.checkNow())
            {
                Close();
            }
        }

        public void closeHandler(object sender, EventArgs e)
        {
            // Without this guard, Close would be called on a form that the user has already
            // disposed.
            if (!this.IsDisposed)
            {
                Close();
            }
        }

        /// <summary>
        /// The index picks the tab of the settings form: 0 sections, 1 columns, 2 footings, 3 slab
        /// settings, 4 slab reinforcement, 5 general (opened by the Toolbox tab's Settings button).
        /// Every caller hides this form first, and the back reference lets the settings form reach
        /// it again.
        /// </summary>
        void create_setting_window(int index)
        {
            // A new Settings_Form is built on every call, and the settings field then points to
            // the newest one.
            settings = new Settings_Form(library);
            settings.appForm = this;
            settings.sections_settings_tab.SelectTab(index);
            settings.Show();
        }

        void create_reinforcement_window(int id)
        {
            // A missing footing returns before Hide, so this form stays visible when there is
            // nothing to edit.
            Details.footing footing = functions.GetFooting(id, false);
            if (footing == null)
            {
                return;
            }
            this.Hide();
            reinforcement = new Footing_Reinforcement(footing, this);
            reinforcement.Show();
        }

        private void add_section_button_Click(object sender, EventArgs e)
        {
            functions.addSection();
            functions.updateSectionTable(sections_table);
            // After the refresh, ClearSelection and then Selected on the last row leave exactly
            // one row selected, at the end of the table.
            if (sections_table.Rows.Count > 0)
            {
                int last_row = sections_table.Rows.Count - 1;
                sections_table.ClearSelection();
                sections_table.Rows[last_row].Selected = true;
            }
        }

        private void draw_section_Click(object sender, EventArgs e)
        {
            DataGridViewRow selected_row;
            if (sections_table.SelectedRows.Count > 0)
            {
                selected_row = sections_table.SelectedRows[0];
            }
            else
            {
                return;
            }
            // Cell 0 is the read-only ID column; the (int) cast unboxes it, so the table must hold
            // the ID as an int, and a string would throw.
            functions.drawSection(functions.GetSection((int)selected_row.Cells[0].Value, false), this);
        }

        private void delete_section_button_Click(object sender, EventArgs e)
        {
            if (sections_table.SelectedRows.Count <= 0)
            {
                return;
            }
            DataGridViewRow selected_row = sections_table.SelectedRows[0];
            // Passing true is the only step this delete handler takes on the data before the table
            // is refreshed; the returned value is not used.
            functions.GetSection((int)selected_row.Cells[0].Value, true);
            functions.updateSectionTable(sections_table);
            if (sections_table.Rows.Count > 0)
            {
                int last_row = sections_table.Rows.Count - 1;
                sections_table.ClearSelection();
                sections_table.Rows[last_row].Selected = true;
            }
        }

        private void drawall_sections_Click(object sender, EventArgs e)
        {
            functions.drawall_sections(sections_table, this);
        }

        private void sections_table_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (sections_table.Rows.Count <= 0)
            {
                return;
            }

            // Uses the row that was edited (e.RowIndex), which is not necessarily the selected
            // row, and writes its cells back into the matching section.
            DataGridViewRow selected_row = sections_table.Rows[e.RowIndex];
            Details.section section = functions.GetSection((int)selected_row.Cells[0].Value, false);

            functions.updateSectionInfo(section, selected_row);
        }

        private void copy_section_Click(object sender, EventArgs e)
        {
            // Both guards are needed: a table with rows can still have no selected row.
            if (sections_table.Rows.Count <= 0 || sections_table.SelectedRows.Count <= 0)
            {
                return;
            }
            DataGridViewRow selected_row = sections_table.SelectedRows[0];
            functions.copySection(selected_row);
            functions.updateSectionTable(sections_table);
            if (sections_table.Rows.Count > 0)
            {
                int last_row = sections_table.Rows.Count - 1;
                sections_table.ClearSelection();
                sections_table.Rows[last_row].Selected = true;
            }
        }

        private void ColumnList_SelectedValueChanged(object sender, EventArgs e)
        {
            ChangeColumnSelection();
            // Combo entries have the form "id:name"; for "3:C1" the split gives "3", which is
            // parsed to column 3. Text before the first ':' that is not an integer makes int.Parse
            // throw.
            int column_id = int.Parse(ColumnList.SelectedItem.ToString().Split(':')[0]);
            Details.column column = functions.GetColumn(column_id, false);
            functions.UpdateStoreyData(columns_table, column, SectionListCombo);
        }

        private void column_name_box_TextChanged(object sender, EventArgs e)
        {
            if (ColumnList.SelectedIndex == -1)
            {
                return;
            }

            int index = ColumnList.SelectedIndex;
            string value = ColumnList.SelectedItem.ToString();

            // updateColumnData receives both the name box and the current entry text, so it can
            // find the column by the entry's ID and store the new name.
            functions.updateColumnData(column_name_box, value);
            functions.updateColumnTable(ColumnList);
            // The index is saved before updateColumnTable works on the list and is set again
            // afterwards, so the same column stays selected after the rename.
            ColumnList.SelectedIndex = index;
        }

        void ChangeColumnSelection()
        {
            // The split stops at the first ':', so ID_Name[1] keeps a name that contains ':'.
            string[] ID_Name = ColumnList.SelectedItem.ToString().Split(new[] { ':' }, 2);
            // Shows the ID after the "ID" label, for example ": 3".
            column_index.Text = ": " + ID_Name[0];
            // When the new name differs from the box's text, setting it raises
            // column_name_box_TextChanged, which writes the name back through updateColumnData.
            column_name_box.Text = ID_Name[1];
            Details.column column = functions.GetColumn(int.Parse(ID_Name[0]), false);
            functions.UpdateStoreyData(columns_table, column, SectionListCombo);
        }

        void ChangeFootingSelection()
        {

            // As with columns, the split is limited to two parts: "5:F:A" gives ID "5" and name
            // "F:A".
            string[] ID_Name = FootingList.SelectedItem.ToString().Split(new[] { ':' }, 2);
            footing_index.Text = ": " + ID_Name[0];
            footing_name_box.Text = ID_Name[1];
            Details.footing footing = functions.GetFooting(int.Parse(ID_Name[0]), false);
            // Each assignment below that changes a box's text raises that box's TextChanged
            // handler, which passes the value to updateFootingData with the matching field name.
            footing_depth.Text = footing.depth.ToString();
            footing_min_depth.Text = footing.min_depth.ToString();
            footing_length.Text = footing.length.ToString();
            footing_width.Text = footing.width.ToString();
            // The stub grid and its section combo column are filled from the footing read above.
            functions.UpdateStubData(footings_table, footing, FootingSectionListCombo);
        }

        private void add_column_Click_1(object sender, EventArgs e)
        {
            Details.column column = functions.addColumn();
            functions.updateColumnTable(ColumnList);
            // Selecting the last entry raises SelectedValueChanged for the new column; the next
            // call then fills the grid from the object that addColumn returned.
            ColumnList.SelectedIndex = ColumnList.Items.Count - 1;
            functions.UpdateStoreyData(columns_table, column, SectionListCombo);
        }

        private void delete_column_Click_1(object sender, EventArgs e)
        {
            if (ColumnList.SelectedIndex == -1)
            {
                return;
            }

            int column_id = int.Parse(ColumnList.SelectedItem.ToString().Split(':')[0]);
            functions.GetColumn(column_id, true);
            functions.updateColumnTable(ColumnList);

            // When the list has become empty, nothing can be selected, so the ID label, name box,
            // combo text and grid are reset directly.
            if (ColumnList.Items.Count <= 0)
            {
                this.column_index.Text = ":";
                this.column_name_box.Text = "";
                this.ColumnList.Text = "";
                this.columns_table.Rows.Clear();
                return;
            }

            // Otherwise the last remaining column is selected and its name and storeys are loaded.
            ColumnList.SelectedIndex = ColumnList.Items.Count - 1;
            ChangeColumnSelection();
        }

        private void copy_column_Click_1(object sender, EventArgs e)
        {
            if (ColumnList.Items.Count <= 0 || ColumnList.SelectedIndex == -1)
            {
                return;
            }
            // The whole "id:name" text is passed on, so copyColumn can find the source column
            // itself.
            string selected = ColumnList.SelectedItem.ToString();
            functions.copyColumn(selected);
            functions.updateColumnTable(ColumnList);
            ColumnList.SelectedIndex = ColumnList.Items.Count - 1;
            ChangeColumnSelection();
        }

        private void add_storey_Click(object sender, EventArgs e)
        {
            if (ColumnList.Items.Count <= 0 || ColumnList.SelectedIndex == -1)
            {
                return;
            }

            // A column ID that no longer matches an entry in functions' table yields null, and the
            // handler stops before touching the grid.
            int id = int.Parse(ColumnList.SelectedItem.ToString().Split(':')[0]);
            Details.column column = functions.GetColumn(id, false);
            if (column == null)
            {
                return;
            }
            functions.AddStorey(column);
            functions.UpdateStoreyData(columns_table, column, SectionListCombo);
            // The grid was rebuilt from the column, so the last row is selected to match the
            // add-and-select pattern of the sections table.
            if (columns_table.Rows.Count > 0)
            {
                int last_row = columns_table.Rows.Count - 1;
                columns_table.ClearSelection();
                columns_table.Rows[last_row].Selected = true;
            }
        }

        private void delete_storey_Click(object sender, EventArgs e)
        {
            if(columns_table.SelectedRows.Count <= 0)
            {
                return;
            }

            // The grid rows always belong to the column selected in ColumnList, so both a selected
            // row and a selected column are required.
            if (ColumnList.Items.Count <= 0 || ColumnList.SelectedIndex == -1)
            {
                return;
            }

            int id = int.Parse(ColumnList.SelectedItem.ToString().Split(':')[0]);
            Details.column column = functions.GetColumn(id, false);
            if (column == null)
            {
                return;
            }
            DataGridViewRow selected = columns_table.SelectedRows[0];
            // The selected row and its column are both passed, so deleteStorey can find the storey
            // within that column.
            functions.deleteStorey(selected, column);
            functions.UpdateStoreyData(columns_table, column, SectionListCombo);
            if (columns_table.Rows.Count > 0)
            {
                int last_row = columns_table.Rows.Count - 1;
                columns_table.ClearSelection();
                columns_table.Rows[last_row].Selected = true;
            }
        }

        private void copy_storey_Click(object sender, EventArgs e)
        {
            if (columns_table.SelectedRows.Count <= 0)
            {
                return;
            }

            if (ColumnList.Items.Count <= 0 || ColumnList.SelectedIndex == -1)
            {
                return;
            }
            int id = int.Parse(ColumnList.SelectedItem.ToString().Split(':')[0]);
            Details.column column = functions.GetColumn(id, false);
            if (column == null)
            {
                return;
            }
            DataGridViewRow selected = columns_table.SelectedRows[0];
            functions.copyStorey(selected, column);

            // Unlike add and delete, this handler leaves the grid's selection as the refresh sets
            // it.
            functions.UpdateStoreyData(columns_table, column, SectionListCombo);
        }

        private void draw_column_Click(object sender, EventArgs e)
        {
            if (ColumnList.Items.Count <= 0 || ColumnList.SelectedIndex == -1)
            {
                return;
            }

            int id = int.Parse(ColumnList.SelectedItem.ToString().Split(':')[0]);
            Details.column column = functions.GetColumn(id, false);
            if (column == null)
            {
                return;
            }
            // This form is passed along so drawColumn can use it while drawing.
            functions.drawColumn(column, this);
        }

        private void columns_table_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (ColumnList.Items.Count <= 0 || ColumnList.SelectedIndex == -1)
            {
                return;
            }
            int id = int.Parse(ColumnList.SelectedItem.ToString().Split(':')[0]);
            Details.column column = functions.GetColumn(id, false);
            if (column == null)
            {
                return;
            }

            if (columns_table.Rows.Count <= 0)
            {
                return;
            }

            DataGridViewRow selected_row = columns_table.Rows[e.RowIndex];

            // Writes the edited row's cells into the matching storey of the selected column.
            functions.UpdateStoreyInfo(selected_row, column);
        }

        private void save_sections_Click(object sender, EventArgs e)
        {
            // Each Save button writes only its own tab's data: sections here, columns and footings
            // in their own handlers.
            functions.saveSectionData();
        }

        public void loadSavedData()
        {
            // All three stores are loaded before any list selection, because selecting a column or
            // footing needs the sections already loaded.
            functions.loadSectionData(sections_table);
            functions.loadColumnData(ColumnList);
            functions.loadFootingData(FootingList);
            if (ColumnList.Items.Count > 0)
            {
                ColumnList.SelectedIndex = 0;
            }

            // An empty footing list is left unselected, so its grid and boxes stay blank.
            if(FootingList.Items.Count > 0)
            {
                FootingList.SelectedIndex = 0;
            }
        }

        private void save_columns_Click(object sender, EventArgs e)
        {
            functions.saveColumnData();
        }

        private void drawall_column_Click(object sender, EventArgs e)
        {
            // Draws every entry of ColumnList, not only the selected one.
            functions.drawall_columns(ColumnList, this);
        }

        private void section_settings_Click(object sender, EventArgs e)
        {
            // The form is hidden before the settings window opens, and create_setting_window gives
            // that window a reference back to this form.
            this.Hide();
            create_setting_window(0);
        }

        private void column_settings_Click(object sender, EventArgs e)
        {
            this.Hide();
            create_setting_window(1);
        }

        private void add_footing_Click(object sender, EventArgs e)
        {
            Details.footing footing = functions.addFooting();
            functions.updateFootingTable(FootingList);
            // Selecting the new last entry raises SelectedValueChanged, which calls
            // ChangeFootingSelection and fills the boxes and stub grid.
            FootingList.SelectedIndex = FootingList.Items.Count - 1;
            functions.UpdateStubData(footings_table, footing, FootingSectionListCombo);
        }

        private void delete_footing_Click(object sender, EventArgs e)
        {
            if (FootingList.SelectedIndex == -1)
            {
                return;
            }

            int footing_id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            functions.GetFooting(footing_id, true);
            functions.updateFootingTable(FootingList);

            // With no footings left, the name box, the four size boxes, the combo text and the
            // stub grid are cleared directly. Clearing the boxes raises their TextChanged
            // handlers, which stop at once because SelectedIndex is -1.
            if (FootingList.Items.Count <= 0)
            {
                this.footing_index.Text = ":";
                this.footing_name_box.Text = "";
                this.footing_depth.Text = "";
                this.footing_min_depth.Text = "";
                this.footing_length.Text = "";
                this.footing_width.Text = "";
                this.FootingList.Text = "";
                this.footings_table.Rows.Clear();
                return;
            }

            // Otherwise the last remaining footing becomes current and its values are reloaded.
            FootingList.SelectedIndex = FootingList.Items.Count - 1;
            ChangeFootingSelection();
        }

        private void copy_footing_Click(object sender, EventArgs e)
        {

            if (FootingList.Items.Count <= 0 || FootingList.SelectedIndex == -1)
            {
                return;
            }
            // The full "id:name" entry identifies the source footing for copyFooting.
            string selected = FootingList.SelectedItem.ToString();
            functions.copyFooting(selected);
            functions.updateFootingTable(FootingList);
            FootingList.SelectedIndex = FootingList.Items.Count - 1;
            ChangeFootingSelection();
        }

        private void add_footing_stub_Click(object sender, EventArgs e)
        {
            if (FootingList.Items.Count <= 0 || FootingList.SelectedIndex == -1)
            {
                return;
            }

            int id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            Details.footing footing = functions.GetFooting(id, false);
            if (footing == null)
            {
                return;
            }
            // AddStub changes the footing object; UpdateStubData then rebuilds the grid from it.
            functions.AddStub(footing);
            functions.UpdateStubData(footings_table, footing, FootingSectionListCombo);
            
            if (footings_table.Rows.Count > 0)
            {
                int last_row = footings_table.Rows.Count - 1;
                footings_table.ClearSelection();
                footings_table.Rows[last_row].Selected = true;
            }
        }

        private void delete_footing_stub_Click(object sender, EventArgs e)
        {
            if (footings_table.SelectedRows.Count <= 0)
            {
                return;
            }

            if (FootingList.Items.Count <= 0 || FootingList.SelectedIndex == -1)
            {
                return;
            }
            int id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            Details.footing footing = functions.GetFooting(id, false);
            if (footing == null)
            {
                return;
            }
            DataGridViewRow selected = footings_table.SelectedRows[0];
            // The selected stub row and its owning footing go to deleteStub, and the last
            // remaining row is then selected.
            functions.deleteStub(selected,footing);
            functions.UpdateStubData(footings_table, footing, FootingSectionListCombo);
            if (footings_table.Rows.Count > 0)
            {
                int last_row = footings_table.Rows.Count - 1;
                footings_table.ClearSelection();
                footings_table.Rows[last_row].Selected = true;
            }
        }

        private void copy_footing_stub_Click(object sender, EventArgs e)
        {
            if (footings_table.SelectedRows.Count <= 0)
            {
                return;
            }

            if (FootingList.Items.Count <= 0 || FootingList.SelectedIndex == -1)
            {
                return;
            }
            int id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            Details.footing footing = functions.GetFooting(id, false);
            if (footing == null)
            {
                return;
            }
            DataGridViewRow selected = footings_table.SelectedRows[0];
            // As with storeys, the copy is followed by a refresh but no change of selection.
            functions.copyStub(selected, footing);
            functions.UpdateStubData(footings_table, footing, FootingSectionListCombo);
        }

        private void draw_footing_Click(object sender, EventArgs e)
        {
            if (FootingList.Items.Count <= 0 || FootingList.SelectedIndex == -1)
            {
                return;
            }

            int id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            Details.footing footing = functions.GetFooting(id, false);
            if (footing == null)
            {
                return;
            }
            // Draws only the footing selected in FootingList.
            functions.drawFooting(footing, this);
        }

        private void drawall_footing_Click(object sender, EventArgs e)
        {
            functions.drawall_footings(FootingList, this);
        }

        private void footing_settings_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Index 2 opens the settings form on its footings tab.
            create_setting_window(2); 
        }

        private void footing_reinforcement_Click(object sender, EventArgs e)
        {
            if (FootingList.SelectedIndex == -1 || FootingList.Items.Count <= 0)
            {
                return;
            }
            int id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            // create_reinforcement_window hides this form only if the ID still matches a footing.
            create_reinforcement_window(id);
        }

        private void footing_save_button_Click(object sender, EventArgs e)
        {
            // Saves only the footing data, separately from sections and columns.
            functions.saveFootingData();
        }

        private void footings_table_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (FootingList.Items.Count <= 0 || FootingList.SelectedIndex == -1)
            {
                return;
            }
            int id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            Details.footing footing = functions.GetFooting(id, false);
            if (footing == null)
            {
                return;
            }

            if (footings_table.Rows.Count <= 0)
            {
                return;
            }

            // The edited row (e.RowIndex), not the selected one, is written into the matching stub
            // of the current footing.
            DataGridViewRow selected_row = footings_table.Rows[e.RowIndex];

            functions.UpdateStubInfo(selected_row,footing);
        }

        private void footing_depth_TextChanged(object sender, EventArgs e)
        {
            if (FootingList.SelectedIndex == -1)
            {
                return;
            }

            // The selected index is saved and set again after updateFootingTable, so the same
            // footing stays current after each change. The same steps repeat in the name, length,
            // width and min-depth handlers.
            int index = FootingList.SelectedIndex;
            string value = FootingList.SelectedItem.ToString();

            // The string "depth" picks which footing field updateFootingData sets from the box's
            // text.
            functions.updateFootingData(footing_depth, value, "depth");
            functions.updateFootingTable(FootingList);
            FootingList.SelectedIndex = index;
        }

        private void FootingList_SelectedValueChanged(object sender, EventArgs e)
        {
            // ChangeFootingSelection already loads the boxes and the stub grid; the lines after it
            // read the same footing by ID.
            ChangeFootingSelection();
            int footing_id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            Details.footing footing = functions.GetFooting(footing_id, false);
            functions.UpdateStubData(footings_table, footing, FootingSectionListCombo);
        }

        private void footing_name_box_TextChanged(object sender, EventArgs e)
        {
            if (FootingList.SelectedIndex == -1)
            {
                return;
            }

            int index = FootingList.SelectedIndex;
            string value = FootingList.SelectedItem.ToString();

            // "name" selects the footing's name field, so the combo entry text can change after
            // the refresh.
            functions.updateFootingData(footing_name_box, value, "name");
            functions.updateFootingTable(FootingList);
            FootingList.SelectedIndex = index;
        }

        private void footing_length_TextChanged(object sender, EventArgs e)
        {
            if (FootingList.SelectedIndex == -1)
            {
                return;
            }

            int index = FootingList.SelectedIndex;
            string value = FootingList.SelectedItem.ToString();

            // "length" selects the footing's length field.
            functions.updateFootingData(footing_length, value, "length");
            functions.updateFootingTable(FootingList);
            FootingList.SelectedIndex = index;
        }

        private void footing_width_TextChanged(object sender, EventArgs e)
        {
            if (FootingList.SelectedIndex == -1)
            {
                return;
            }

            int index = FootingList.SelectedIndex;
            string value = FootingList.SelectedItem.ToString();

            // "width" selects the footing's width field.
            functions.updateFootingData(footing_width, value, "width");
            functions.updateFootingTable(FootingList);
            FootingList.SelectedIndex = index;
        }

        private void footing_min_depth_TextChanged(object sender, EventArgs e)
        {
            if (FootingList.SelectedIndex == -1)
            {
                return;
            }

            int index = FootingList.SelectedIndex;
            string value = FootingList.SelectedItem.ToString();

            // "min_depth" selects the footing's minimum-depth field.
            functions.updateFootingData(footing_min_depth, value, "min_depth");
            functions.updateFootingTable(FootingList);
            FootingList.SelectedIndex = index;
        }

        private void Tabs_Selected(object sender, TabControlEventArgs e)
        {
            // Skips any tab index outside 0 to 5. Index 4, the Toolbox tab, passes this check but
            // has no case below, so selecting it reloads nothing.
            if (!new int[] {0,1,2,3,4,5}.Contains(e.TabPageIndex))
            {
                return;
            }
            switch (e.TabPageIndex)
            {
                case 0:
                    {
                        // With no sections stored there is nothing to show, so the table is left
                        // as it is.
                        if (functions.sectionTable.Count <= 0)
                        {
                            return;
                        }
                        functions.updateSectionTable(sections_table);
                        break;
                    }
                case 1:
                    {
                        // Reloads the selected column each time the tab is opened, so edits made
                        // elsewhere, such as in the settings window, show up in the grid.
                        if (ColumnList.SelectedIndex == -1 || ColumnList.Items.Count < 0 || functions.columnTable.Count <= 0)
                        {
                            return;
                        }
                        ChangeColumnSelection();
                        int column_id = int.Parse(ColumnList.SelectedItem.ToString().Split(':')[0]);
                        Details.column column = functions.GetColumn(column_id, false);
                        functions.UpdateStoreyData(columns_table, column, SectionListCombo);
                        break;
                    }
                case 2:
                    {
                        // The same reload for the selected footing and its stubs.
                        if (FootingList.SelectedIndex == -1 || FootingList.Items.Count < 0 || functions.footingTable.Count <= 0)
                        {
                            return;
                        }
                        ChangeFootingSelection();
                        int footing_id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
                        Details.footing footing = functions.GetFooting(footing_id, false);
                        functions.UpdateStubData(footings_table, footing, FootingSectionListCombo);
                        break;
                    }
                case 3:
                    {
                        // Each change of Checked raises that box's CheckedChanged handler; for the
                        // solid box, that handler saves the settings record and sets which slab
                        // buttons are enabled.
                        if (library.Slab_Settings.is_solid_slab)
                        {
                            slab_solid_check.Checked = true;
                        }
                        else
                        {
                            slab_solid_check.Checked = false;
                        }
                        if (library.Slab_Settings.is_secondary)
                        {
                            slab_secondary_check.Checked = true;
                        }
                        else
                        {
                            slab_secondary_check.Checked = false;
                        }
                        loadSlabOptions();
                        // A change to this text raises slab_bar_mark_TextChanged, which checks the
                        // number and saves the settings record again.
                        slab_bar_mark.Text = library.Slab_Settings.steel_num.ToString();
                        break;
                    }
                    case 5:
                    {
                        // The licence status is read only when main_object has a licence manager,
                        // so opening the About tab without one leaves the label as it was.
                        if (main_object.lcMGR != null)
                        {
                            get_status();
                        }
                        break;
                    }
            }


        }
        public void get_status()
        {
            // The manager's status text is added straight after the colon, with no space between
            // them.
            lc_status.Text = "Licence Status:" + main_object.lcMGR.get_sts();
        }
        private void footing_center_stub_Click(object sender, EventArgs e)
        {
            if (footings_table.SelectedRows.Count <= 0 || footings_table.Rows.Count <= 0)
            {
                return;
            }
            DataGridViewRow selected = footings_table.SelectedRows[0];
            if (selected == null)
            {
                return;
            }

            if (FootingList.Items.Count <= 0 || FootingList.SelectedIndex == -1)
            {
                return;
            }

            int id = int.Parse(FootingList.SelectedItem.ToString().Split(':')[0]);
            Details.footing footing = functions.GetFooting(id, false);
            if (footing == null)
            {
                return;
            }

            // The grid and its combo column are passed along with the stub and footing, so
            // center_stub can refresh the display after moving the stub.
            functions.center_stub(selected, footing, footings_table, FootingSectionListCombo);
        }

        //Slabs Details function
        public void Detail(DrawingLibrary lib, int l, int r, int t, int b)
        {
            // The form stays hidden for the whole slab drawing and is shown again when drawSlab
            // returns.
            this.Hide();
            functions.focusAutoCADView();
            // Edges are in the order left, right, top, bottom; 1 marks a discontinuous edge and 0
            // a continuous one. Button10 ("Left edge discontinuous") passes 1,0,0,0.
            int[] slab_check = { l, r, t, b };
            functions.drawSlab(slab_check);
            Show();
        }

        //Slabs Details functions
        private void Button3_Click(object sender, EventArgs e)
        {
            // For a solid slab, the "Fully discontinuous" button draws with all four edges set to
            // 1; otherwise it uses drawMaxpanSlab, and it is the only slab button loadSlabOptions
            // leaves enabled.
            if (library.Slab_Settings.is_solid_slab)
            {
                Detail(library, 1, 1, 1, 1);
                return;
            }
            this.Hide();
            functions.focusAutoCADView();
            functions.drawMaxpanSlab();
            Show();
        }

        private void Button4_Click(object sender, EventArgs e)
        {
            // Right edge continuous: left, top and bottom are 1.
            Detail(library, 1, 0, 1, 1);
        }

        private void Button5_Click(object sender, EventArgs e)
        {
            // Left edge continuous: right, top and bottom are 1.
            Detail(library, 0, 1, 1, 1);
        }

        private void Button10_Click(object sender, EventArgs e)
        {
            // Left edge discontinuous only.
            Detail(library, 1, 0, 0, 0);
        }

        private void Button8_Click(object sender, EventArgs e)
        {
            // Right edge discontinuous only.
            Detail(library, 0, 1, 0, 0);
        }

        private void Button9_Click(object sender, EventArgs e)
        {
            // Left and top edges discontinuous.
            Detail(library, 1, 0, 1, 0);
        }

        private void Button7_Click(object sender, EventArgs e)
        {
            // Right and top edges discontinuous.
            Detail(library, 0, 1, 1, 0);
        }

        private void Button6_Click(object sender, EventArgs e)
        {
            // Bottom edge continuous: the other three are 1.
            Detail(library, 1, 1, 1, 0);
        }

        private void Button11_Click(object sender, EventArgs e)
        {
            // Top and bottom edges discontinuous.
            Detail(library, 0, 0, 1, 1);
        }

        private void Button13_Click(object sender, EventArgs e)
        {
            // Top edge discontinuous only.
            Detail(library, 0, 0, 1, 0);
        }

        private void Button16_Click(object sender, EventArgs e)
        {
            // Bottom edge discontinuous only.
            Detail(library, 0, 0, 0, 1);
        }

        private void Button17_Click(object sender, EventArgs e)
        {
            // Left and bottom edges discontinuous.
            Detail(library, 1, 0, 0, 1);
        }

        private void Button15_Click(object sender, EventArgs e)
        {
            // Right and bottom edges discontinuous.
            Detail(library, 0, 1, 0, 1);
        }

        private void Button14_Click(object sender, EventArgs e)
        {
            // Top edge continuous: left, right and bottom are 1.
            Detail(library, 1, 1, 0, 1);
        }

        private void Button12_Click(object sender, EventArgs e)
        {
            // Left and right edges discontinuous.
            Detail(library, 1, 1, 0, 0);
        }

        //This functions grabs the text from the slabs options form and tries to convert them to integers.
        int get_int(string x, int def = 0)
        {
            try
            {
                // Any failure, whether null, empty, non-numeric or too large for an int, returns
                // def: "12" gives 12, while "abc" or "" gives def.
                return int.Parse(x);
            }
            catch
            {
                return def;
            }
        }
        //This function enables or disables the slab type buttons to match the solid-slab setting.
        public void loadSlabOptions()
        {
            // A solid slab enables all sixteen edge buttons.
            if (library.Slab_Settings.is_solid_slab)
            {
                Button2.Enabled = true;
                Button3.Enabled = true;
                Button4.Enabled = true;
                Button5.Enabled = true;
                Button6.Enabled = true;
                Button7.Enabled = true;
                Button8.Enabled = true;
                Button9.Enabled = true;
                Button10.Enabled = true;
                Button11.Enabled = true;
                Button12.Enabled = true;
                Button13.Enabled = true;
                Button14.Enabled = true;
                Button15.Enabled = true;
                Button16.Enabled = true;
                Button17.Enabled = true;
                return;
            }
            // A non-solid slab leaves only Button3 enabled, which then draws through
            // drawMaxpanSlab.
            Button2.Enabled = false;
            Button3.Enabled = true;
            Button4.Enabled = false;
            Button5.Enabled = false;
            Button6.Enabled = false;
            Button7.Enabled = false;
            Button8.Enabled = false;
            Button9.Enabled = false;
            Button10.Enabled = false;
            Button11.Enabled = false;
            Button12.Enabled = false;
            Button13.Enabled = false;
            Button14.Enabled = false;
            Button15.Enabled = false;
            Button16.Enabled = false;
            Button17.Enabled = false;
            return;
        }
        //This event automatically updates slab_settings when the data in the bar mark textbox is changed
        private void slab_bar_mark_TextChanged(object sender, EventArgs e)
        {
            // Text that does not parse keeps the current steel_num, so clearing the box does not
            // change the stored mark.
            int val = get_int(slab_bar_mark.Text, library.Slab_Settings.steel_num);
            // Zero and negative values become 1: "0" or "-5" stores 1.
            if (val <= 0)
            {
                val = 1;
            }
            library.Slab_Settings.steel_num = val;
            // If the cleaned value differs from the text, as with "-5" becoming "1" or "007"
            // becoming "7", this raises TextChanged once more; that second pass finds the text
            // already clean and leaves it unchanged.
            slab_bar_mark.Text = val.ToString();
            string json = library.Slab_Settings.Stringify();
            // The whole Slab_Settings object is saved as JSON under the "SLAB_SETTINGS" record
            // each time the mark changes.
            library.saveRecord("SLAB_SETTINGS", json);
        }
        //This event automatically updates slab_settings when the data in the secondary  checkbox is changed
        private void slab_secondary_check_CheckedChanged(object sender, EventArgs e)
        {
            if (slab_secondary_check.Checked)
            {
                // Unlike the solid-slab and bar-mark handlers, this one only changes the in-memory
                // flag and calls no saveRecord.
                library.Slab_Settings.is_secondary = true;
                return;
            }
            library.Slab_Settings.is_secondary = false;
        }
        //This event automatically updates slab_settings when the data in the solid slab checkbox is changed
        private void slab_solid_check_CheckedChanged(object sender, EventArgs e)
        {
            if (slab_solid_check.Checked)
            {
                library.Slab_Settings.is_solid_slab = true;
            }
            else
            {
                library.Slab_Settings.is_solid_slab = false;
            }
            string json = library.Slab_Settings.Stringify();
            // The save runs before loadSlabOptions, so the stored record and the enabled buttons
            // both reflect the new setting.
            library.saveRecord("SLAB_SETTINGS", json);
            loadSlabOptions();

        }
        //This event functions starts up a Fully Continuous slab
        private void Button2_Click(object sender, System.EventArgs e)
        {
            // The "Fully continuous" button: all four edges are 0.
            Detail(library, 0, 0, 0, 0);
        }

        //This event opens the settings reinforcement form
        private void slab_reinforcement_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Index 4 opens the settings form on its slab reinforcement tab.
            create_setting_window(4);
        }

        //This event opens the settings form
        private void slab_settings_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Index 3 opens the settings form on its slab settings tab.
            create_setting_window(3);
        }

        private void AppForm_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on every Show, such as after Detail or when the settings window returns here,
            // so the slab controls match library.Slab_Settings; setting them raises the same save
            // handlers as the Slabs tab branch of Tabs_Selected.
            if (Visible)
            {
                if (library.Slab_Settings.is_solid_slab)
                {
                    slab_solid_check.Checked = true;
                }
                else
                {
                    slab_solid_check.Checked = false;
                }
                if (library.Slab_Settings.is_secondary)
                {
                    slab_secondary_check.Checked = true;
                }
                else
                {
                    slab_secondary_check.Checked = false;
                }
                loadSlabOptions();
                slab_bar_mark.Text = library.Slab_Settings.steel_num.ToString();
            }
        }

        private void toolbox_settings_Click(object sender, EventArgs e)
        {
            this.Hide();
            create_setting_window(5);
        }

        private void layer_match_Click(object sender, EventArgs e)
        {
            // This form is closed rather than hidden; main_object keeps the new tool form that
            // replaces it.
            this.Close();
            LayerMatchForm form = new LayerMatchForm(library, main_object);
            main_object.LayerMatchForm = form;
            form.Show();
        }

        private void layer_order_Click(object sender, EventArgs e)
        {
            // Same hand-over as Match Layers: close this form and register the new LayerOrderForm
            // on main_object.
            this.Close();
            LayerOrderForm form = new LayerOrderForm(library, main_object);
            main_object.LayerOrderForm = form;
            form.Show();
        }

        private void draw_grid_line_Click(object sender, EventArgs e)
        {
            // The Toolbox drawing buttons leave this form open and hand the command to
            // main_object.
            main_object.DrawGridLine();
        }

        private void draw_beam_line_Click(object sender, EventArgs e)
        {
            main_object.DrawBeamLine();
        }

        private void draw_donuts_Click(object sender, EventArgs e)
        {
            main_object.DrawDonuts();
        }

        private void autoview_Click(object sender, EventArgs e)
        {
            this.Close();
            // Same hand-over as the layer tools, with an extra Focus call so the new form comes to
            // the front.
            AutoView form = new AutoView(library, main_object);
            main_object.AutoViewForm = form;
            form.Show();
            form.Focus();
        }

        private void draw_reinforcement_leader_Click(object sender, EventArgs e)
        {
            main_object.DrawSTLeader();
        }

        private void section_button_Click(object sender, EventArgs e)
        {
            main_object.DrawSectionMark();
        }

        private void draw_rebar_Click(object sender, EventArgs e)
        {
            main_object.DrawSingleRebar();
        }

        private void load_default_Click(object sender, EventArgs e)
        {
            // The confirmation message is shown as soon as load_defaults returns; it is skipped
            // only if that call throws.
            library.load_defaults(null);
            MessageBox.Show("Settings loaded successfully");
        }

        private void activate_Click(object sender, EventArgs e)
        {
            // Returns the licence manager, the same call the constructor makes before its licence
            // check.
            lcMgr mgr = lcMgr.provideSeed(library, main_object);

            if (mgr != null)
            {
                // An existing window is only shown again if it is hidden; a disposed window or
                // none at all makes run start over.
                if (mgr.form != null)
                {
                    if (!mgr.form.IsDisposed)
                    {
                        if (!mgr.form.Visible)
                        {
                            mgr.form.Show();
                        }
                    }
                    else
                    {
                        mgr.run();
                    }
                }
                else
                {
                    mgr.run();
                }
            }
        }

        private void draw_section_hatch_Click(object sender, EventArgs e)
        {
            // The Toolbox drawing buttons here guard against a null main_object before passing on
            // the command.
            if (main_object != null)
            {
                main_object.DrawSectionHatch();
            }
        }

        private void DrawText_Click(object sender, EventArgs e)
        {
            if (main_object != null)
            {
                main_object.DrawText();
            }
        }
    }
}
