using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace StructCAD {
    public partial class LayerMatchForm : Form {
        /// <summary>
        /// Ids match list positions (0..n-1), rebuilt by generateIds after every add or delete; the
        /// grid's ID column carries them so rows map back to entries.
        /// </summary>
        List<settings.layerOrder> orders = new List<settings.layerOrder>();
        private DrawingLibrary library;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lib"></param>
        /// <param name="main_object"></param>
        public LayerMatchForm(DrawingLibrary lib, Main main_object) {
            this.library = lib;
            // Subscribed before InitializeComponent so the form closes with its drawing instead of
            // outliving it; Dispose unsubscribes.
            lib.DrawingClosing += new EventHandler(closeHandler);
            InitializeComponent();
            loadLayers();
            // Must match one of the designer's combo items exactly; run falls back to this text
            // when nothing is selected.
            layermatch_selection_method.SelectedItem = "Current Selection";
            lcMgr.provideSeed(lib, main_object);
            // Closing here still returns the constructed form to the caller, which must check
            // IsDisposed before showing it.
            if (!main_object.lcMGR.checkNow()) {
                this.Close();
            }
        }

        /// <summary>
        /// Close dialog when the drawing is closing
        /// </summary>
        public void closeHandler(Object sender, EventArgs e) {
            // Closing a disposed form would throw.
            if (!this.IsDisposed) {
                this.Close();
            }
        }

        /// <summary>
        /// Update the list of objects in a combobox
        /// </summary>
        /// <param name="LayerList"></param>
        /// <param name="layers"></param>
        private void UpdateLayerList(DataGridViewComboBoxColumn LayerList, List<string> layers) {
            LayerList.Items.Clear();
            if (layers.Count > 0) {
                foreach (string layer_name in layers) {
                    LayerList.Items.Add(layer_name);
                }
            }
        }

        /// <summary>
        /// Load all layers into the toolbox
        /// </summary>
        public void loadLayers() {
            // Orders are loaded before the column item lists are filled, but rows are built only
            // afterwards in loadLayerObjects, so saved names can be matched against the items.
            library.Order_Settings.loadLayerOrders(orders, library);
            List<string> layers = library.GetLayers();
            List<string> text_styles = library.GetTextStyles();
            List<string> dim_styles = library.GetDimStyles();
            UpdateLayerList(original_layer, layers);
            UpdateLayerList(new_layer, layers);
            UpdateLayerList(dim_style, dim_styles);
            UpdateLayerList(text_style, text_styles);
            loadLayerObjects();
        }

        /// <summary>
        /// Sets a combo cell's value, falling back to the first item when the value is not in the cell's list
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="data"></param>
        private void loadComboBoxCell(DataGridViewComboBoxCell cell, string data) {
            try {
                // A combo cell rejects a value not in its items; a saved layer or style missing
                // from the drawing falls back to the first item, or stays empty when the list is
                // empty.
                cell.Value = data;
            }catch(Exception) {
                if(cell.Items.Count > 0) {
                    cell.Value = cell.Items[0];
                }
            }
        }

        /// <summary>
        /// Load all layers
        /// </summary>
        private void loadLayerObjects() {
            // The grid is rebuilt from orders each time, so any edit not yet copied into orders by
            // CellEndEdit is lost.
            layers_view.Rows.Clear();
            foreach (settings.layerOrder layer_order in orders) {
                var row_index = layers_view.Rows.Add();
                var row = layers_view.Rows[row_index];
                row.Cells[0].Value = layer_order.id.ToString();
                loadComboBoxCell((DataGridViewComboBoxCell)row.Cells[1], layer_order.original_layer);
                loadComboBoxCell((DataGridViewComboBoxCell)row.Cells[2], layer_order.new_layer);
                loadComboBoxCell((DataGridViewComboBoxCell)row.Cells[3], layer_order.text_style);
                loadComboBoxCell((DataGridViewComboBoxCell)row.Cells[4], layer_order.dim_style);
            }
        }

        /// <summary>
        /// Generate ids for the object
        /// </summary>
        /// <param name="orders"></param>
        private void generateIds(List<settings.layerOrder> orders) {
            int i = 0;
            foreach (settings.layerOrder order in orders) {
                // Renumbers by list position, e.g. after deleting id 1 of ids 0,1,2 the remaining
                // entries become 0,1.
                order.id = i;
                i += 1;
            }
        }

        /// <summary>
        /// Handler for when button to add layers is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layermatch_add_Click(object sender, EventArgs e) {
            settings.layerOrder lo = new settings.layerOrder();
            // The new entry is cleaned against the library before being shown.
            lo.clean(library);
            orders.Add(lo);
            generateIds(orders);
            loadLayerObjects();
        }

        /// <summary>
        /// delete layer object function
        /// </summary>
        /// <param name="id"></param>
        private void delete_layer(int id) {
            foreach (settings.layerOrder order in orders) {
                if (order.id == id) {
                    // Removing inside foreach is allowed only because the loop breaks straight
                    // away; continuing would throw on the changed list.
                    orders.Remove(order);
                    break;
                }
            }
        }

        /// <summary>
        /// Handle when the delete layer button is pressed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layermatch_delete_Click(object sender, EventArgs e) {
            if (layers_view.Rows.Count > 0) {
                if (layers_view.SelectedRows.Count > 0) {
                    int id = Int32.Parse(layers_view.SelectedRows[0].Cells[0].Value.ToString());
                    delete_layer(id);
                    generateIds(orders);
                    loadLayerObjects();
                    if (layers_view.Rows.Count > 0) {
                        // Selects the last row after a delete, not the row next to the deleted
                        // one.
                        int base_index = (layers_view.Rows.Count - 1);
                        layers_view.ClearSelection();
                        layers_view.Rows[base_index].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Save button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layermatch_save_Click(object sender, EventArgs e) {
            string json = library.Order_Settings.Stringify(orders);
            // Saves the whole list under one record key, overwriting what was stored; the Match
            // button uses the in-memory list whether or not it was saved.
            library.saveRecord("LAYERORDER_SETTINGS", json);
        }

        /// <summary>
        /// The match run button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layermatch_run_Click(object sender, EventArgs e) {
            // Hidden so the user can work in the drawing while MatchLayer runs.
            this.Hide();
            string selection_method = "Current Selection";
            if (layermatch_selection_method.SelectedIndex != -1) {
                selection_method = layermatch_selection_method.SelectedItem.ToString();
            }
            toolbox.MatchLayer(library, orders, selection_method);
            this.Show();
            this.Focus();
        }

        /// <summary>
        /// Update the layer order
        /// </summary>
        /// <param name="row"></param>
        /// <param name="id"></param>
        private void update_layer_order(DataGridViewRow row, int id) {
            foreach (settings.layerOrder order in orders) {
                if (order.id == id) {
                    // A combo cell left without a value has a null Value, and ToString would then
                    // throw.
                    order.original_layer = row.Cells[1].Value.ToString();
                    order.new_layer = row.Cells[2].Value.ToString();
                    order.text_style = row.Cells[3].Value.ToString();
                    order.dim_style = row.Cells[4].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Layer view when the input has been edited
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layers_view_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (layers_view.Rows.Count > 0) {
                // Row index comes from the event; the ID cell maps the row to its order.
                var row = layers_view.Rows[e.RowIndex];
                int id = Int32.Parse(row.Cells[0].Value.ToString());
                update_layer_order(row, id);
            }
        }
    }
}
