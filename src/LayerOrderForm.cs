/*
 * Keeps an in-memory list of layer-order templates, each an ordered list of layer entries, and
 * shows one template at a time in a grid. The active template is found by parsing the number
 * before the colon in the TemplateList item text and matching it against template ids, so after
 * generateIds renumbers anything, loadOrders must rebuild the combo items. Buttons change the
 * template objects directly and redraw the grid from them. Nothing persists until Save writes the
 * whole list as the ORDERTEMPLATE_SETTINGS record, and Organize passes the active template and the
 * chosen scope to toolbox.organize_layers.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StructCAD
{
    public class LayerOrderForm : Form
    {

        /// <summary>
        /// Supplies the drawing's layers, the stored template settings, the DrawingClosing event
        /// and record storage.
        /// </summary>
        private DrawingLibrary library;
        private IContainer components;
        private GroupBox groupBox2;
        private Button add_layer;
        private Button delete_layer;
        private GroupBox groupBox1;
        private Button add_template;
        private Button delete_template;
        private Button copy_template;
        private Button layer_order_save;
        private TextBox template_name_box;
        private ComboBox TemplateList;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button organize_layers;
        private DataGridView template_table;
        /// <summary>
        /// Shared by every handler; list position decides each template's id once generateIds runs.
        /// </summary>
        public List<settings.layerOrderTemplate> templates = new List<settings.layerOrderTemplate>();
        private Label template_index;
        private Label label5;
        private ComboBox layer_list;
        private Button move_up;
        private Button move_down;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn LAYER_NAME;
        private ComboBox selection_method;
        private Label label4;

        /// <summary>
        /// InitializeComponent has to run before load, because load fills controls that must
        /// already exist. If main_object.lcMGR.checkNow() returns false after provideSeed, the form
        /// closes as soon as it is built.
        /// </summary>
        public LayerOrderForm(DrawingLibrary lib, Main main_object)
        {
            library = lib;
            // The form closes itself when the drawing it edits closes; Dispose unsubscribes.
            library.DrawingClosing += new EventHandler(closeHandler);
            InitializeComponent();
            load();
            lcMgr.provideSeed(lib, main_object);
            if (main_object.lcMGR.checkNow() == false)
            {
                Close();
            }
        }


        public void closeHandler(object sender, EventArgs e)
        {
            // Close on a disposed form would throw.
            if (!IsDisposed)
            {
                Close();
            }
        }

        private void load()
        {
            // Matches the fallback scope that organize_layers_Click uses when nothing is selected.
            selection_method.SelectedItem = "Current Selection";
            // Fills templates from the library's stored settings. They are renumbered before
            // loadOrders because the combo text includes each id.
            library.OrderTemplate_Settings.loadOrders(templates, library);
            generateIds();
            LoadComboBoxLayers();
            loadOrders();
            // Selecting index 0 raises SelectedIndexChanged, which already loads the template; the
            // explicit call below loads it again and does nothing when the list is empty.
            if (TemplateList.Items.Count > 0) { TemplateList.SelectedIndex = 0; }
            loadActiveTemplate();
        }

        //loads the templates
        private void loadOrders()
        {
            TemplateList.Items.Clear();
            foreach (settings.layerOrderTemplate tmp in templates)
            {
                // Item text has the form "id:name", so template 2 named "Walls" shows as
                // "2:Walls". Handlers read back only the part before the first colon, so a colon
                // inside a name does not affect the lookup.
                TemplateList.Items.Add(tmp.id.ToString() + ":" + tmp.name);
            }
        }

        /// <summary>
        /// Renumbers every template from 1 in list order, and each template's layers, so a gap left
        /// by a delete closes at the next add or copy; the combo text must be rebuilt from templates
        /// afterward.
        /// </summary>
        private void generateIds()
        {
            int i = 1;
            foreach (var tmp in templates)
            {
                tmp.id = i;
                tmp.generateIds();
                i++;
            }
        }

        //loads the active template displayed on list
        private void loadActiveTemplate()
        {
            //if none
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            // Example: the item "3:Beams" splits to "3", which parses to id 3 and then goes to
            // get_template.
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            settings.layerOrderTemplate tmp = get_template(id);
            // The leading colon follows the static "ID" label, so the form reads "ID:3".
            template_index.Text = ":" + tmp.id.ToString();
            template_name_box.Text = tmp.name;
            load_template_rows(tmp);
        }

        /// <summary>
        /// Called once the last template has been deleted. Setting SelectedIndex to -1 raises
        /// SelectedIndexChanged, but loadActiveTemplate returns early on -1, so the grid stays
        /// empty.
        /// </summary>
        public void clearActive()
        {
            template_table.Rows.Clear();
            template_index.Text = "";
            template_name_box.Text = "";
            TemplateList.SelectedItem = null;
            TemplateList.SelectedText = " ";
            TemplateList.SelectedIndex = -1;
            TemplateList.Refresh();
        }

        private void LoadComboBoxLayers()
        {
            // The first layer is preselected so that Add Layer has a value even if the user picks
            // nothing.
            List<string> the_layers = library.GetLayers();
            layer_list.Items.Clear();
            foreach (string ly in the_layers)
            {
                layer_list.Items.Add(ly);
            }
            if (layer_list.Items.Count > 0)
            {
                layer_list.SelectedIndex = 0;
            }
        }

        private void load_template_rows(settings.layerOrderTemplate tmp)
        {
            // The grid is always rebuilt from scratch. Column 0 holds the entry id as text, and
            // the delete, move and edit handlers parse it back to find the entry.
            template_table.Rows.Clear();
            int row_index = 0;
            foreach (settings.layerOrderObject obj in tmp.layers)
            {
                row_index = template_table.Rows.Add();
                DataGridViewRow r = template_table.Rows[row_index];
                r.Cells[0].Value = obj.id.ToString();
                r.Cells[1].Value = obj.layer;
            }
        }

        /// <summary>
        /// Linear search that returns the first template whose id matches, or null if none does.
        /// With remove set, the match is taken out of the list and still returned. Returning
        /// straight after Remove keeps the foreach from going on over a list that has changed.
        /// </summary>
        settings.layerOrderTemplate get_template(int id, bool remove = false)
        {
            foreach (settings.layerOrderTemplate tmp in templates)
            {
                if (tmp.id == id)
                {
                    if (remove == true)
                    {
                        templates.Remove(tmp);
                    }
                    return tmp;
                }
            }
            return null;
        }

        private void add_template_Click(object sender, EventArgs e)
        {
            settings.layerOrderTemplate tmp = new settings.layerOrderTemplate();
            templates.Add(tmp);
            generateIds();
            // The name uses the id given by the renumbering. Example: with two templates left
            // after a delete, the new one becomes id 3 and is named "Template 3".
            tmp.name = "Template " + tmp.id.ToString();
            loadOrders();
            // The new template is last, and selecting it raises SelectedIndexChanged, which loads
            // it.
            if (TemplateList.Items.Count > 0) { TemplateList.SelectedIndex = TemplateList.Items.Count - 1; }
            loadActiveTemplate();
        }

        private void delete_template_Click(object sender, EventArgs e)
        {
            //if none
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            // The remaining templates keep their ids here, so the combo can show a gap such as
            // "1:…" followed by "3:…".
            get_template(id, remove: true);
            loadOrders();
            // After a delete the last template becomes active; if the list is empty the detail
            // fields are cleared and loadActiveTemplate is skipped.
            if (TemplateList.Items.Count > 0) { TemplateList.SelectedIndex = TemplateList.Items.Count - 1; }
            else { clearActive(); return; }
            loadActiveTemplate();
        }

        private void copy_template_Click(object sender, EventArgs e)
        {
            //if none
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            settings.layerOrderTemplate tmp = get_template(id);
            // The copy is added at the end, and renumbering gives it the next id.
            templates.Add(tmp.copy(library));
            generateIds();
            loadOrders();
            if (TemplateList.Items.Count > 0) { TemplateList.SelectedIndex = TemplateList.Items.Count - 1; }
            loadActiveTemplate();
        }

        private void add_layer_Click(object sender, EventArgs e)
        {
            //if none
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            settings.layerOrderTemplate tmp = get_template(id);
            // Reads the combo's Text, so a layer name typed in by hand is used too. A layer
            // already in the template is ignored.
            string lay = layer_list.Text;
            if (tmp.has_layer(lay)) { return; }
            settings.layerOrderObject obj = new settings.layerOrderObject();
            obj.layer = lay;
            obj.clean(library);
            tmp.layers.Add(obj);
            // Renumbers the entries so the new one gets the last id shown in column 0.
            tmp.generateIds();
            load_template_rows(tmp);
            if (template_table.Rows.Count > 0)
            {
                // After a redraw the first row is selected, not the one just added.
                template_table.Rows[0].Selected = true;
            }

        }

        private void delete_layer_Click(object sender, EventArgs e)
        {
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            if (template_table.Rows.Count <= 0 || template_table.SelectedRows.Count <= 0) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            settings.layerOrderTemplate tmp = get_template(id);
            int obj_id = int.Parse(template_table.SelectedRows[0].Cells[0].Value.ToString());//only one is getting deleted.
            // With MultiSelect off and FullRowSelect on, SelectedRows[0] is the single highlighted
            // row.
            tmp.get_object(obj_id, remove: true);
            load_template_rows(tmp);
            if (template_table.Rows.Count > 0)
            {
                template_table.Rows[0].Selected = true;
            }
        }

        private void move_up_Click(object sender, EventArgs e)
        {
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            if (template_table.Rows.Count <= 0 || template_table.SelectedRows.Count <= 0) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            settings.layerOrderTemplate tmp = get_template(id);
            int obj_id = int.Parse(template_table.SelectedRows[0].Cells[0].Value.ToString());
            // The template reorders by entry id, and the grid is redrawn from the new order.
            tmp.move_up(obj_id);
            load_template_rows(tmp);
        }

        private void move_down_Click(object sender, EventArgs e)
        {
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            if (template_table.Rows.Count <= 0 || template_table.SelectedRows.Count <= 0) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            settings.layerOrderTemplate tmp = get_template(id);
            int obj_id = int.Parse(template_table.SelectedRows[0].Cells[0].Value.ToString());
            tmp.move_down(obj_id);
            load_template_rows(tmp);
        }
        private void organize_layers_Click(object sender, EventArgs e)
        {
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            settings.layerOrderTemplate tmp = get_template(id);
            // Fallback scope used when the selection_method combo has no item selected.
            string method = "Current Selection";
            if (selection_method.SelectedItem != null)
            {
                method = selection_method.SelectedItem.ToString();
            }
            toolbox.organize_layers(library, tmp, method);
        }

        private void layer_order_save_Click(object sender, EventArgs e)
        {
            // Serializes every template, including ones not currently shown. Without this step all
            // edits made on the form are lost.
            string data = library.OrderTemplate_Settings.Stringify(templates);
            library.saveRecord("ORDERTEMPLATE_SETTINGS", data);
        }

        /// <summary>
        /// Uses the edited row from e.RowIndex rather than the selected row, and copies the new
        /// cell text into the matching entry's layer.
        /// </summary>
        private void template_table_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            if (template_table.Rows.Count <= 0 || template_table.SelectedRows.Count <= 0) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            settings.layerOrderTemplate tmp = get_template(id);
            DataGridViewRow row = template_table.Rows[e.RowIndex];
            int obj_id = int.Parse(row.Cells[0].Value.ToString());
            tmp.get_object(obj_id).layer = row.Cells[1].Value.ToString();
        }

        /// <summary>
        /// Each keystroke renames the active template in memory. The combo item keeps its old
        /// "id:name" text until loadOrders runs again after an add, copy or delete.
        /// </summary>
        private void template_name_box_TextChanged(object sender, EventArgs e)
        {
            if (TemplateList.Items.Count <= 0 || TemplateList.SelectedIndex == -1) { return; }
            int id = int.Parse(TemplateList.SelectedItem.ToString().Split(':')[0]);
            get_template(id).name = template_name_box.Text;
        }

        private void TemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no templates loaded there is nothing to show, so selection changes are ignored.
            if (templates.Count <= 0) { return; }
            loadActiveTemplate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unsubscribes whether or not disposing is true, so the library never calls
            // closeHandler on this form again.
            library.DrawingClosing -= closeHandler;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size layout, because MinimumSize equals MaximumSize. It also sets the
        /// grid to single full-row selection, which the row handlers rely on when they read
        /// SelectedRows[0].
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LayerOrderForm));
            groupBox2 = new GroupBox();
            move_down = new Button();
            layer_list = new ComboBox();
            move_up = new Button();
            add_layer = new Button();
            delete_layer = new Button();
            groupBox1 = new GroupBox();
            add_template = new Button();
            delete_template = new Button();
            copy_template = new Button();
            layer_order_save = new Button();
            template_name_box = new TextBox();
            TemplateList = new ComboBox();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            organize_layers = new Button();
            template_table = new DataGridView();
            ID = new DataGridViewTextBoxColumn();
            LAYER_NAME = new DataGridViewTextBoxColumn();
            template_index = new Label();
            label5 = new Label();
            selection_method = new ComboBox();
            label4 = new Label();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)template_table).BeginInit();
            SuspendLayout();
            // groupBox2
            groupBox2.Anchor = AnchorStyles.None;
            groupBox2.Controls.Add(move_down);
            groupBox2.Controls.Add(layer_list);
            groupBox2.Controls.Add(move_up);
            groupBox2.Controls.Add(add_layer);
            groupBox2.Controls.Add(delete_layer);
            groupBox2.Location = new Point(312, 204);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(146, 196);
            groupBox2.TabIndex = 37;
            groupBox2.TabStop = false;
            groupBox2.Text = "Layer";
            // move_down
            move_down.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            move_down.Location = new Point(6, 161);
            move_down.Name = "move_down";
            move_down.Size = new Size(118, 29);
            move_down.TabIndex = 42;
            move_down.Text = "Move Down";
            move_down.UseVisualStyleBackColor = true;
            move_down.Click += move_down_Click;
            // layer_list
            layer_list.Anchor = AnchorStyles.None;
            layer_list.FormattingEnabled = true;
            layer_list.Location = new Point(6, 28);
            layer_list.Name = "layer_list";
            layer_list.Size = new Size(118, 24);
            layer_list.TabIndex = 41;
            // move_up
            move_up.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            move_up.Location = new Point(6, 126);
            move_up.Name = "move_up";
            move_up.Size = new Size(118, 29);
            move_up.TabIndex = 41;
            move_up.Text = "Move Up";
            move_up.UseVisualStyleBackColor = true;
            move_up.Click += move_up_Click;
            // add_layer
            add_layer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            add_layer.Location = new Point(6, 58);
            add_layer.Name = "add_layer";
            add_layer.Size = new Size(122, 29);
            add_layer.TabIndex = 7;
            add_layer.Text = "Add Layer";
            add_layer.UseVisualStyleBackColor = true;
            add_layer.Click += add_layer_Click;
            // delete_layer
            delete_layer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            delete_layer.Location = new Point(6, 93);
            delete_layer.Name = "delete_layer";
            delete_layer.Size = new Size(122, 29);
            delete_layer.TabIndex = 8;
            delete_layer.Text = "Delete Layer";
            delete_layer.UseVisualStyleBackColor = true;
            delete_layer.Click += delete_layer_Click;
            // groupBox1
            groupBox1.Anchor = AnchorStyles.None;
            groupBox1.Controls.Add(add_template);
            groupBox1.Controls.Add(delete_template);
            groupBox1.Controls.Add(copy_template);
            groupBox1.Location = new Point(312, 73);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(128, 125);
            groupBox1.TabIndex = 36;
            groupBox1.TabStop = false;
            groupBox1.Text = "Template";
            // add_template
            add_template.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            add_template.Location = new Point(6, 21);
            add_template.Name = "add_template";
            add_template.Size = new Size(116, 29);
            add_template.TabIndex = 7;
            add_template.Text = "Add Template";
            add_template.UseVisualStyleBackColor = true;
            add_template.Click += add_template_Click;
            // delete_template
            delete_template.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            delete_template.Location = new Point(6, 56);
            delete_template.Name = "delete_template";
            delete_template.Size = new Size(116, 29);
            delete_template.TabIndex = 8;
            delete_template.Text = "Delete Template";
            delete_template.UseVisualStyleBackColor = true;
            delete_template.Click += delete_template_Click;
            // copy_template
            copy_template.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            copy_template.Location = new Point(6, 90);
            copy_template.Name = "copy_template";
            copy_template.Size = new Size(116, 29);
            copy_template.TabIndex = 12;
            copy_template.Text = "Copy Template";
            copy_template.UseVisualStyleBackColor = true;
            copy_template.Click += copy_template_Click;
            // layer_order_save
            layer_order_save.Anchor = AnchorStyles.None;
            layer_order_save.Location = new Point(467, 225);
            layer_order_save.Name = "layer_order_save";
            layer_order_save.Size = new Size(105, 29);
            layer_order_save.TabIndex = 35;
            layer_order_save.Text = "Save";
            layer_order_save.UseVisualStyleBackColor = true;
            layer_order_save.Click += layer_order_save_Click;
            // template_name_box
            template_name_box.Location = new Point(134, 31);
            template_name_box.Name = "template_name_box";
            template_name_box.Size = new Size(138, 22);
            template_name_box.TabIndex = 34;
            template_name_box.TextChanged += template_name_box_TextChanged;
            // TemplateList
            TemplateList.Anchor = AnchorStyles.None;
            TemplateList.FormattingEnabled = true;
            TemplateList.Location = new Point(397, 29);
            TemplateList.Name = "TemplateList";
            TemplateList.Size = new Size(168, 24);
            TemplateList.TabIndex = 33;
            TemplateList.SelectedIndexChanged += TemplateList_SelectedIndexChanged;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(323, 34);
            label3.Name = "label3";
            label3.Size = new Size(68, 16);
            label3.TabIndex = 32;
            label3.Text = "Template:";
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(27, 37);
            label2.Name = "label2";
            label2.Size = new Size(20, 16);
            label2.TabIndex = 31;
            label2.Text = "ID";
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(81, 37);
            label1.Name = "label1";
            label1.Size = new Size(47, 16);
            label1.TabIndex = 30;
            label1.Text = "Name:";
            // organize_layers
            organize_layers.Anchor = AnchorStyles.None;
            organize_layers.Location = new Point(446, 86);
            organize_layers.Name = "organize_layers";
            organize_layers.Size = new Size(105, 29);
            organize_layers.TabIndex = 27;
            organize_layers.Text = "Organize";
            organize_layers.UseVisualStyleBackColor = true;
            organize_layers.Click += organize_layers_Click;
            // template_table
            template_table.AllowUserToAddRows = false;
            template_table.AllowUserToDeleteRows = false;
            template_table.AllowUserToResizeRows = false;
            template_table.Anchor = AnchorStyles.None;
            template_table.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            template_table.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            template_table.Columns.AddRange(new DataGridViewColumn[] { ID, LAYER_NAME });
            template_table.Location = new Point(29, 73);
            template_table.MultiSelect = false;
            template_table.Name = "template_table";
            template_table.RowHeadersWidth = 51;
            template_table.RowTemplate.Height = 24;
            template_table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            template_table.Size = new Size(262, 327);
            template_table.TabIndex = 26;
            template_table.CellEndEdit += template_table_CellEndEdit;
            // ID
            ID.HeaderText = "ID";
            ID.MinimumWidth = 6;
            ID.Name = "ID";
            ID.ReadOnly = true;
            // LAYER_NAME
            LAYER_NAME.HeaderText = "LAYER";
            LAYER_NAME.MinimumWidth = 150;
            LAYER_NAME.Name = "LAYER_NAME";
            LAYER_NAME.ReadOnly = true;
            // template_index
            template_index.AutoSize = true;
            template_index.Location = new Point(43, 37);
            template_index.Name = "template_index";
            template_index.Size = new Size(10, 16);
            template_index.TabIndex = 39;
            template_index.Text = ":";
            // label5
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft New Tai Lue", 9F);
            label5.ForeColor = Color.Blue;
            label5.Location = new Point(26, 421);
            label5.Name = "label5";
            label5.Size = new Size(505, 20);
            label5.TabIndex = 40;
            label5.Text = "*use layer order to organize layers above each other start from the bottom.";
            // selection_method
            selection_method.Anchor = AnchorStyles.None;
            selection_method.FormattingEnabled = true;
            selection_method.Items.AddRange(new object[] { "Current Selection", "Model Space", "Paper Space", "Entire Drawing" });
            selection_method.Location = new Point(446, 137);
            selection_method.Name = "selection_method";
            selection_method.Size = new Size(121, 24);
            selection_method.TabIndex = 41;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(446, 118);
            label4.Name = "label4";
            label4.Size = new Size(66, 16);
            label4.TabIndex = 42;
            label4.Text = "Selection:";
            // LayerOrderForm
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(580, 450);
            Controls.Add(label4);
            Controls.Add(selection_method);
            Controls.Add(label5);
            Controls.Add(template_index);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(layer_order_save);
            Controls.Add(template_name_box);
            Controls.Add(label3);
            Controls.Add(TemplateList);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(organize_layers);
            Controls.Add(template_table);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximumSize = new Size(598, 497);
            MinimumSize = new Size(598, 497);
            Name = "LayerOrderForm";
            Text = "LayerOrder";
            groupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((ISupportInitialize)template_table).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
    }

}
