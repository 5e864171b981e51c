/*
 * Keeps in-memory tables of footings, columns and sections, and moves their data between WinForms
 * controls and those objects by parsing cell values and "id:name" list text. The drawing methods
 * hide the calling form, focus the AutoCAD drawing view, ask for one insertion point and call each
 * object's draw. The batch drawers move that point along X between items. New ids are one more
 * than the largest id in the table. Each table is saved as a JSON array of per-object strings
 * under a named record through the drawing library, and the footing and column loads are handed
 * sectionTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsInterface;

using System.Windows.Forms;
using Newtonsoft.Json;
using static StructCAD.Details;
using static StructCAD.Vectors;

namespace StructCAD
{
    /// <summary>
    /// All methods share the three lists below. Every grid or combo box passed in is rebuilt from
    /// them, and objects are found by id with a linear search.
    /// </summary>
    public class functionLibrary
    {
        //Classes and libraries used
        public DrawingLibrary lib;

        //table to store section objects
        public List<section> sectionTable = new List<section>();
        /// <summary>
        /// Ids come from generateColumnID. Combo boxes show entries as "id:name", and GetColumn
        /// looks columns up by that id.
        /// </summary>
        public List<column> columnTable = new List<column>();
        /// <summary>
        /// Ids come from generateFootingID. Combo boxes show entries as "id:name", and GetFooting
        /// looks footings up by that id.
        /// </summary>
        public List<footing> footingTable = new List<footing>();

        //creates reference to autocad functions in the drawing library
        public functionLibrary(DrawingLibrary library) {
            // The library is kept for building new objects, prompting for points and reading or
            // writing the saved records.
            lib = library;
  
        }


        // Basic Footing Functions
        public footing addFooting() {
            // Uses the same fixed constructor arguments that loadFootingData uses before
            // load_from_string fills the object.
            footing a = new footing(lib,"Footing",1000,1000,400,12,12,250,250,true,12,12,250,250);
            // The id is one more than the current maximum, so ids 1, 2 and 5 give 6 and the name
            // becomes "F6".
            a.id = generateFootingID(a,footingTable);
            a.name = "F"+a.id;
            // min_depth comes from the drawing library's footing settings rather than from the
            // constructor.
            a.min_depth = lib.Footing_Settings.min_depth;
            footingTable.Add(a);
            return a;
        }

        public void deleteStub(DataGridViewRow row, footing ftg) {

            // Cell 0 holds the stub id; int.Parse throws if the cell text is not an integer.
            int id = int.Parse(row.Cells[0].Value.ToString());
            ftg.getStub(id, true);
        }

        public void drawMaxpanSlab() { 
            Details.draw_maxpan(lib);
        }

        public void drawSlab(int[] edges) {
            // The edges array is passed unchanged to Details.draw_solid.
            Details.draw_solid(lib,edges);
        }


        public void copyStub(DataGridViewRow row, footing ftg) { 
            // Cell 0 holds the stub id, parsed the same way as in deleteStub.
            int id = int.Parse(row.Cells[0].Value.ToString());
            ftg.copyStub(id);
        
        }


        /// <summary>
        /// When hidden is true, the caller is a batch drawer that has already hidden the form, so
        /// this call neither hides it nor shows it again on success.
        /// </summary>
        public void drawFooting(footing ftg, Form form, vec pos = null, bool hidden = false) {
            if (form != null && !hidden) {
                form.Hide();
                focusAutoCADView();     
            }

            // A footing with no stubs is not drawn. The form is shown even when hidden is true so
            // the message is visible.
            if (ftg.stubs.Count <= 0) {
                if (form != null)
                    form.Show();
                MessageBox.Show("Stub column missing storey data! Please add stub information.");
                return;
            }

            // Without a position, drawing depends on a form: the pre_check and the point prompt
            // run only when form is non-null, so pos and form both null draws nothing. With a
            // position given, pre_check is not run here.
            if (pos == null) {

                  if (form != null) {

                    if (!ftg.pre_check()) {
                        if (form != null)
                            form.Show();
                        MessageBox.Show("Section data missing! Please  assign section.");
                        return;
                    }
                    vec p = lib.promptLibrary.GetPointVector("Select insertion point",form,true);
                    ftg.draw(p);
                }                     
            }
            else {
                ftg.draw(pos);
              
            }

            // The form is shown again only if this call hid it.
            if (form != null && !hidden) {
                form.Show();      
            }

        }

        public void AddStub(footing ftg) {
            // The new stub starts at the footing centre, for example (500, 500) on a 1000 by 1000
            // footing.
            ftg.addStub(ftg.length/2,ftg.width/2,null);
        }

        /// <summary>
        /// Returns 0 when the row's stub exists and was updated, and -1 when the footing has no
        /// stub with that id. Cells hold 0 id, 1 section, 2 x, 3 y and 4 kicker.
        /// </summary>
        public int UpdateStubInfo(DataGridViewRow row, footing ftg) {
            int id = int.Parse(row.Cells[0].Value.ToString());
            stub_column stubCol = ftg.getStub(id);
            if (stubCol != null) {
                //sec id
                object sec_combo_val = row.Cells[1].Value;
                
                string[] sec_id_name = new string[0];
                if (sec_combo_val != null) {
                    sec_id_name = sec_combo_val.ToString().Split(':');
                }

                // The section changes only when the combo text contains a colon. "3:SEC-3" assigns
                // section 3, or clears the section if id 3 is no longer in sectionTable. An empty
                // cell or text without a colon leaves the current section.
                if (sec_combo_val != null && sec_id_name.Length > 1) {
                    int temp_id = int.Parse(sec_id_name[0]);
                    section sec = GetSection(temp_id);
                    if (sec != null) {
                        stubCol.Section = sec;
                    }
                    else {
                        stubCol.Section = null;
                    }
                }

                // These use double.Parse, so non-numeric text throws rather than keeping the old
                // value as the storey fields do.
                stubCol.x = double.Parse(row.Cells[2].Value.ToString());
                stubCol.y = double.Parse(row.Cells[3].Value.ToString());
                stubCol.kicker = double.Parse(row.Cells[4].Value.ToString());

                
                return 0;    
            }
            return -1;
        }


        /// <summary>
        /// The check compares references, so a section that is not the same object as a table entry
        /// counts as missing. In that case the stub's section is set to null.
        /// </summary>
        private bool stub_section_validity(stub_column st) {
            bool isPresent = false;
            foreach (section sec in sectionTable) {
                if (st.Section == sec) {
                    isPresent = true;
                    return true;
                }
            }

            if (!isPresent) {
                st.Section = null;
            }
           
            return false;
        }


        public void center_stub(DataGridViewRow row, footing ftg, DataGridView view, DataGridViewComboBoxColumn SectionList) {

            // An id cell that does not parse becomes -1 through get_int and ends the method.
            int temp_id = get_int(row.Cells[0].Value.ToString(),-1);
            if (temp_id == -1)
                return;

            stub_column stubCol = ftg.getStub(temp_id);
            stubCol.x = ftg.length / 2;
            stubCol.y = ftg.width / 2;

            // Rebuilding the grid writes the new x and y back into the cells.
            UpdateStubData(view, ftg, SectionList);
        }
        

        /// <summary>
        /// The section combo items are refreshed first, so every "id:name" value written below has
        /// a matching item in the combo column.
        /// </summary>
        public void UpdateStubData(DataGridView view, footing ftg, DataGridViewComboBoxColumn SectionList) {
            view.Rows.Clear();
            UpdateSectionList(SectionList);

            foreach (stub_column st in ftg.stubs) {
                int index = view.Rows.Add();
                DataGridViewRow row = view.Rows[index];
                row.Cells[0].Value = st.id;
                
                // Displaying the grid also changes the footing: a stub whose section is no longer
                // in sectionTable loses it here.
                stub_section_validity(st);
                if (st.Section == null) {
                    row.Cells[1].Value = null;
                }
                else {
                    section sec = st.Section;
                    string input = sec.id + ":" + sec.name;
                    row.Cells[1].Value = input;
                }
                row.Cells[2].Value = st.x.ToString();
                row.Cells[3].Value = st.y.ToString();
                row.Cells[4].Value = st.kicker;
            }
        }

        /// <summary>
        /// Asks for one insertion point and draws footings in combo-box order along X. It stops at
        /// the first footing with no stubs or a failing pre_check, and the footings drawn before it
        /// remain.
        /// </summary>
        public void drawall_footings(ComboBox footingList, Form form) {
            if (form != null) {
                form.Hide();
                focusAutoCADView();
            }
            vec p = lib.promptLibrary.GetPointVector("Select insertion point", form,true);
            footing last = null;
            foreach (var item in footingList.Items)
            {
                // Item text is "id:name" as written by updateFootingTable, and only the part
                // before the first colon is read.
                int temp_id = int.Parse(item.ToString().Split(':')[0]);
                footing ftg = GetFooting(temp_id);
                if (ftg.stubs.Count <= 0) {
                    if (form != null)
                        form.Show();

                    MessageBox.Show("Footing missing storey data! Please add stub column.");
                    return;
                }
                if (ftg.pre_check()) {
                    if (ftg != null)
                    {

                        if (last == null) {
                            drawFooting(ftg,form,p,true);

                        }
                        else {
                            // The point moves by the previous spacing plus half of each length.
                            // With a previous length of 1000, spacing 500 and a current length of
                            // 1200, it moves 500 + 500 + 600 = 1600.
                            p.translateX(last.footing_spacing + last.length / 2 + ftg.length / 2);
                            drawFooting(ftg, form,p, true);
                          
                        }
                        last = ftg;
                    }
                    else
                    {
                        if (form != null)
                            form.Show();
                        return;
                    }
                }
                else {
                    if (form != null)
                        form.Show();
                    MessageBox.Show("Section data missing! Please  assign section.");
                    return;
                }
             
                
            }
            if (form != null) {
                form.Show();
            }
        }


        /// <summary>
        /// Returns the largest id in the table plus one, or 1 for an empty table. With ids {1, 2,
        /// 5} it returns 6, and if 5 is removed the next id is 3.
        /// </summary>
        public int generateFootingID(footing obj, List<footing> table)
        {
            int id = 0;
            foreach (footing ftg in table)
            {
                int loc_id = ftg.id;
                if (id < loc_id)
                {
                    id = loc_id;
                }
            }
            return id + 1;
        }

        public void focusAutoCADView() {
            // Moves keyboard focus to the drawing view so the following point prompt receives
            // input instead of the form.
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
        }

        public void updateFootingTable(ComboBox footingList) {
            footingList.Items.Clear();
            foreach (footing ftg in footingTable) {
                // The "id:name" format is what the other methods split on ':', keeping element 0
                // as the id. A colon inside a name therefore does no harm.
                footingList.Items.Add(ftg.id + ":" + ftg.name);
            }
        }

        /// <summary>
        /// The field string selects the property, and any other value changes nothing. The name is
        /// taken verbatim, while numeric fields keep their old value when the text does not parse,
        /// so "abc" for length leaves the length unchanged.
        /// </summary>
        public void updateFootingData(TextBox ftg_val, string list_item, string field) {
            int temp_id = int.Parse(list_item.Split(':')[0]);
            footing ftg = GetFooting(temp_id);
            if (field == "name")
            {
                ftg.name = ftg_val.Text;
                
            }
            else if (field == "length")
            {
                ftg.length = get_double(ftg_val.Text, ftg.length);
                
            }
            else if (field == "width")
            {
                ftg.width = get_double(ftg_val.Text, ftg.width);
               
            }
            else if (field == "depth")
            {
                ftg.depth = get_double(ftg_val.Text, ftg.depth);
                
            }
            else if (field == "min_depth")
            {
                ftg.min_depth = get_double(ftg_val.Text, ftg.min_depth);
                
            }
        }

        /// <summary>
        /// Any parse failure, including null or empty text, returns def. Parsing uses the current
        /// culture's number format.
        /// </summary>
        private double get_double(string x, double def = 0) {
            try {

                return double.Parse(x);
            }
            catch {
                return def;
            }

        }

        /// <summary>
        /// Any parse failure, including null or empty text, returns def.
        /// </summary>
        private int get_int(string x, int def = 0) {
            try {

                return int.Parse(x);
            }
            catch {
                return def;
            }

        }

      

        /// <summary>
        /// Returns the first footing with a matching id, or null. With remove set to true, the
        /// footing is also taken out of the table and still returned. Returning straight after
        /// Remove means the foreach never advances over the changed list.
        /// </summary>
        public footing GetFooting(int id, bool remove = false) {
            foreach (footing ftg in footingTable)
            {
                if (ftg.id == id)
                {
                    if (remove)
                    {
                        footingTable.Remove(ftg);
                    }
                    return ftg;
                }
            }
            return null;
        }

        /// <summary>
        /// Each footing becomes a string through Stringify, and the list is stored as a JSON array
        /// of strings under "FOOTINGS".
        /// </summary>
        public void saveFootingData() {
            List<string> rec = new List<string>();
            string jsonStr;

            foreach (footing obj in footingTable)
            {
                rec.Add(obj.Stringify());
            }
            jsonStr = JsonConvert.SerializeObject(rec);
            lib.saveRecord("FOOTINGS", jsonStr);
        }

        /// <summary>
        /// A missing record leaves the table as it is. Otherwise the table is cleared and rebuilt
        /// from the stored strings, and the combo box is refilled.
        /// </summary>
        public void loadFootingData(ComboBox view) {
            string jsonStr = lib.getRecord("FOOTINGS");
            if (jsonStr == null) {
                return;
            }
            else
            {
                List<string> rec = JsonConvert.DeserializeObject<List<string>>(jsonStr);
                footingTable.Clear();
                foreach (string str in rec)
                {
                    footing obj = new footing(lib, "Footing", 1000, 1000, 400, 12, 12, 250, 250, true, 12, 12, 250, 250); 
                    // sectionTable is passed in, so sections should be loaded before footings for
                    // the footings to be matched against them.
                    obj.load_from_string(str, sectionTable);
                    footingTable.Add(obj);
                }

                updateFootingTable(view);
            }
        }

        /// <summary>
        /// An unknown id does nothing. The copy receives a fresh id before it joins the table.
        /// </summary>
        public void copyFooting(string list_item) {
            int temp_id = int.Parse(list_item.Split(':')[0]);
            footing source = GetFooting(temp_id);
            if (source != null)
            {
                footing obj = source.copy();
                obj.id = generateFootingID(obj, footingTable);
                
                footingTable.Add(obj);
    
            }
        }
      

        // Basic Column Functions
        public column addColumn() {
            // The name follows the new id, for example "C4".
            column a = new column(lib,"COLUMN");
            a.id = generateColumnID(a, columnTable);
            a.name = "C"+a.id;
            columnTable.Add(a);
            return a;
        }

        public void deleteStorey(DataGridViewRow row,column col) {

            // Cell 0 holds the storey id; int.Parse throws if the text is not an integer.
            int id = int.Parse(row.Cells[0].Value.ToString());
            col.getStorey(id, true);
        }

        public void copyStorey(DataGridViewRow row, column col) { 
            int id = int.Parse(row.Cells[0].Value.ToString());
            col.copyStorey(id);
        
        }


        /// <summary>
        /// Works like drawFooting, and also passes the previous column's drawn_sections to draw.
        /// That value is null for the first column or a single column.
        /// </summary>
        public void drawColumn(column col, Form form, vec pos = null, bool hidden = false, column prev = null) {
            if (form != null && !hidden) {
                form.Hide();
                focusAutoCADView();     
            }

            // A column with no storeys is not drawn. The form is shown even when hidden is true so
            // the message is visible.
            if (col.storeys.Count <= 0) {
                if (form != null)
                form.Show();
                MessageBox.Show("Column missing storey data! Please add storey.");
                return;
            }

            // Without a position, the pre_check and the point prompt run only when form is
            // non-null. With a position given, pre_check is left to the caller.
            if (pos == null) {
             
                  if (form != null) {

                    if (!col.pre_check()) {
                        if (form != null)
                        form.Show();
                        MessageBox.Show("Section data missing! Please  assign section.");
                        return;
                    }
                    List<section> draw_list = null;
                    if (prev != null) {

                          draw_list = prev.drawn_sections;
                    }
                    vec p = lib.promptLibrary.GetPointVector("Select insertion point",form,true);
                    col.draw(p,draw_list);
                }                     
            }
            else {

                List<section> draw_list = null;
                if (prev != null) {
                   
                    draw_list = prev.drawn_sections;
                }

                col.draw(pos,draw_list);
              
            }

            // The form is shown again only if this call hid it.
            if (form != null && !hidden) {
                form.Show();      
            }

        }

        public void AddStorey(column col) {
            col.addStorey(3000);
        }

        /// <summary>
        /// Returns 0 when the storey was updated and -1 when the id is unknown. Cells 0 to 14
        /// follow the layout written by UpdateStoreyData. Height uses double.Parse and throws on
        /// bad text, while cells 4 to 14 keep the old value on bad text.
        /// </summary>
        public int UpdateStoreyInfo(DataGridViewRow row, column col) {
            int id = int.Parse(row.Cells[0].Value.ToString());
            storey store = col.getStorey(id);
            if (store != null) {
                store.name = row.Cells[1].Value.ToString();
                store.height = double.Parse(row.Cells[2].Value.ToString());
                
                //sec id
                object sec_combo_val = row.Cells[3].Value;
                
                string[] sec_id_name = new string[0];
                if (sec_combo_val != null) {
                    sec_id_name = sec_combo_val.ToString().Split(':');
                }

                // This follows the same rule as the stubs: only text with a colon changes the
                // section, and an id that is no longer present clears it.
                if (sec_combo_val != null && sec_id_name.Length > 1) {
                    int temp_id = int.Parse(sec_id_name[0]);
                    section sec = GetSection(temp_id);
                    if (sec != null) {
                        store.Section = sec;
                    }
                    else {
                        store.Section = null;
                    }
                }

               
                store.kicker = get_double(row.Cells[4].Value.ToString(), store.kicker);
                store.slab_depth_left = get_double(row.Cells[5].Value.ToString(),store.slab_depth_left);
                store.slab_depth_right = get_double(row.Cells[6].Value.ToString(), store.slab_depth_right);
                store.bottom_beam_depth = get_double(row.Cells[7].Value.ToString(), store.bottom_beam_depth);
                store.bottom_beam_width = get_double(row.Cells[8].Value.ToString(), store.bottom_beam_width);
                store.top_beam_depth = get_double(row.Cells[9].Value.ToString(), store.top_beam_depth);
                store.top_beam_width = get_double(row.Cells[10].Value.ToString(), store.top_beam_width);
                // bool.Parse accepts "true" or "false" in any letter case. Other text keeps the
                // current flag.
                store.has_top_slab = get_bool(row.Cells[11].Value.ToString(), store.has_top_slab);
                store.top_slab_depth_left = get_double(row.Cells[12].Value.ToString(), store.top_slab_depth_left);
                store.top_slab_depth_right = get_double(row.Cells[13].Value.ToString(), store.top_slab_depth_right);
                store.storey_offset = get_double(row.Cells[14].Value.ToString(), store.storey_offset);
                return 0;    
            }
            return -1;
        }

        private bool get_bool(string x, bool def) {
            try {

                return bool.Parse(x);
            }
            catch {
                return def;
            }

        }
        /// <summary>
        /// The check compares references with sectionTable entries. When no entry matches, the
        /// storey's section is set to null.
        /// </summary>
        private bool storey_section_validity(storey st) {
            bool isPresent = false;
            foreach (section sec in sectionTable) {
                if (st.Section == sec) {
                    isPresent = true;
                    return true;
                }
            }

            if (!isPresent) {
                st.Section = null;
            }
           
            return false;
        }

        /// <summary>
        /// The cell order here must match the indices that UpdateStoreyInfo reads back.
        /// </summary>
        public void UpdateStoreyData(DataGridView view, column col, DataGridViewComboBoxColumn SectionList) {
            view.Rows.Clear();
            UpdateSectionList(SectionList);

            foreach (storey store in col.storeys) {
                int index = view.Rows.Add();
                DataGridViewRow row = view.Rows[index];
                row.Cells[0].Value = store.id;
                row.Cells[1].Value = store.name;
                row.Cells[2].Value = store.height;
                // Displaying the grid also clears any storey section that is no longer in
                // sectionTable.
                storey_section_validity(store);
                if (store.Section == null) {
                    row.Cells[3].Value = null;
                }
                else {
                    section sec = store.Section;
                    string input = sec.id + ":" + sec.name;
                    row.Cells[3].Value = input;
                }
                row.Cells[4].Value = store.kicker;
                row.Cells[5].Value = store.slab_depth_left;
                row.Cells[6].Value = store.slab_depth_right;
                row.Cells[7].Value = store.bottom_beam_depth;
                row.Cells[8].Value = store.bottom_beam_width;
                row.Cells[9].Value = store.top_beam_depth;
                row.Cells[10].Value = store.top_beam_width;
                row.Cells[11].Value = store.has_top_slab;
                row.Cells[12].Value = store.top_slab_depth_left;
                row.Cells[13].Value = store.top_slab_depth_right;
                row.Cells[14].Value = store.storey_offset;
            }
        }

        /// <summary>
        /// Asks for one point and draws columns in combo order, each one handed the column drawn
        /// before it. It stops at the first column with no storeys or a failing pre_check.
        /// </summary>
        public void drawall_columns(ComboBox columnList, Form form) {
            if (form != null) {
                form.Hide();
                focusAutoCADView();
            }
            vec p = lib.promptLibrary.GetPointVector("Select insertion point", form,true);
            column last = null;
            foreach (var item in columnList.Items)
            {
                int temp_id = int.Parse(item.ToString().Split(':')[0]);
                column col = GetColumn(temp_id);
                if (col.storeys.Count <= 0) {
                    if (form != null)
                        form.Show();

                    MessageBox.Show("Column missing storey data! Please add storey.");
                    return;
                }
                if (col.pre_check()) {
                    if (col != null)
                    {

                        if (last == null) {
                            drawColumn(col,form,p,true,null);

                        }
                        else {
                            // The shift is the previous column's spacing alone. For example, a
                            // spacing of 2000 moves each insertion point 2000 to the right of the
                            // one before.
                            p.translateX(last.column_spacing);
                            drawColumn(col, form,p, true, last);
                          
                        }
                        last = col;
                    }
                    else
                    {
                        if (form != null)
                            form.Show();
                        return;
                    }
                }
                else {
                    if (form != null)
                        form.Show();
                    MessageBox.Show("Section data missing! Please  assign section.");
                    return;
                }
             
                
            }
            if (form != null) {
                form.Show();
            }
        }


        /// <summary>
        /// Returns the largest column id plus one, or 1 when the table is empty.
        /// </summary>
        public int generateColumnID(column obj, List<column> table) {
            int id = 0;
            foreach (column col in table) {
                int loc_id = col.id;
                if (id < loc_id) {
                    id = loc_id;
                }
            }
            return id + 1;
        }

        
        public void updateColumnTable(ComboBox columnList) {
            columnList.Items.Clear();
            foreach (column col in columnTable) {
                columnList.Items.Add(col.id+":"+col.name);
            }
        }

        /// <summary>
        /// Only the text box value reaches updateInfo, and an unknown id is ignored.
        /// </summary>
        public void updateColumnData(TextBox col_name, string column_value) {
            int temp_id = int.Parse(column_value.Split(':')[0]);
            column col = GetColumn(temp_id);
            if (col != null)
            {
                col.updateInfo(col_name.Text);
            }
        }

        /// <summary>
        /// Entries use the "id:name" form that UpdateStubInfo and UpdateStoreyInfo split back
        /// apart.
        /// </summary>
        private void UpdateSectionList(DataGridViewComboBoxColumn SectionList) {
            SectionList.Items.Clear();
            if (sectionTable.Count > 0) {
                foreach (section sec in sectionTable) {
                    string input = sec.id + ":" + sec.name;
                    SectionList.Items.Add(input);
                }
            }
        }

       

        /// <summary>
        /// Returns the first column with a matching id, or null. With remove set to true, the
        /// column is also taken out of the table, and returning at once avoids continuing the loop
        /// over the changed list.
        /// </summary>
        public column GetColumn(int id, bool remove = false) {
            foreach (column col in columnTable)
            {
                if (col.id == id)
                {
                    if (remove)
                    {
                        columnTable.Remove(col);
                    }
                    return col;
                }
            }
            return null;
        }

        /// <summary>
        /// Each column is stored as its Stringify string inside a JSON array under "COLUMNS".
        /// </summary>
        public void saveColumnData() {
            List<string> rec = new List<string>();
            string jsonStr;

            foreach (column obj in columnTable)
            {
                rec.Add(obj.Stringify());
            }
            jsonStr = JsonConvert.SerializeObject(rec);
            lib.saveRecord("COLUMNS", jsonStr);
        }

        /// <summary>
        /// A missing record changes nothing. Otherwise the table is cleared, each column is filled
        /// by load_from_string with sectionTable, and the combo box is refilled.
        /// </summary>
        public void loadColumnData(ComboBox view) {
            string jsonStr = lib.getRecord("COLUMNS");
            if (jsonStr == null) {
                return;
            }
            else
            {
                List<string> rec = JsonConvert.DeserializeObject<List<string>>(jsonStr);
                columnTable.Clear();
                foreach (string str in rec)
                {
                    column obj = new column(lib, "COL");
                    obj.load_from_string(str, sectionTable);
                    columnTable.Add(obj);
                }

                updateColumnTable(view);
            }
        }

        /// <summary>
        /// An unknown id does nothing. The copy gets a fresh id before it is added.
        /// </summary>
        public void copyColumn(string column_value) {
            int temp_id = int.Parse(column_value.Split(':')[0]);
            column source = GetColumn(temp_id);
            if (source != null)
            {
                column obj = source.copy();
                obj.id = generateColumnID(obj, columnTable);
                
                columnTable.Add(obj);
    
            }
        }
      

        // Basic Section Functions
        public void addSection() {
            section a = new section(lib, "SECTION", "Column", "Rectangular", 200, 200, "4T16", "0T16","0T16","R8-150","Double");
            // The name follows the new id, for example "SEC-4".
            a.id = generateSectionID(a, sectionTable);
            a.name = "SEC-"+a.id.ToString();
            sectionTable.Add(a);
        }

        public void copySection(DataGridViewRow row)
        {
            // The (int) cast needs the cell to hold a boxed int, which updateSectionTable writes.
            // Any other type in the cell throws InvalidCastException.
            section source = GetSection((int)row.Cells[0].Value);
            if (source != null)
            {
                section obj = source.copy();
                obj.id = generateSectionID(obj, sectionTable);
                
                sectionTable.Add(obj);
            }
        }

        /// <summary>
        /// No pre_check runs for sections. With both pos and form null, nothing is drawn.
        /// </summary>
        public void drawSection(section sec, Form form = null, vec pos = null, bool hidden = false) {
            if (form != null && !hidden) {
                form.Hide();
                focusAutoCADView();     
            }


            if (pos == null) {
              
                  if (form != null) {
                    vec p = lib.promptLibrary.GetPointVector("Select insertion point",form,true);
                    sec.draw(p);
                }                     
            }
            else {
                
                sec.draw(pos);
                  
            }

            if (form != null && !hidden) {
                form.Show();      
            }
      
        }

        /// <summary>
        /// Each section is stored as its Stringify string inside a JSON array under "SECTIONS".
        /// </summary>
        public void saveSectionData() {
            List<string> rec = new List<string>();
            string jsonStr;

            foreach (section obj in sectionTable)
            {
                rec.Add(obj.Stringify());
            }
            jsonStr = JsonConvert.SerializeObject(rec);
            lib.saveRecord("SECTIONS", jsonStr);
        }

        /// <summary>
        /// Unlike the footing and column loads, no table is passed to load_from_string. This load
        /// must run before those two so their sectionTable has entries.
        /// </summary>
        public void loadSectionData(DataGridView view) {
            string jsonStr = lib.getRecord("SECTIONS");
            if (jsonStr == null) {
                return;
            }
            else
            {
                List<string> rec = JsonConvert.DeserializeObject<List<string>>(jsonStr);
                sectionTable.Clear();
                foreach (string str in rec)
                {
                    section obj = new section(lib, "SECTION", "Column", "Rectangular", 500, 500, "4T16", "0T16", "0T16","R8-150","Double"); 
                    obj.load_from_string(str);
                    sectionTable.Add(obj);
                }

                updateSectionTable(view);
            }

        }



        /// <summary>
        /// Draws sections in grid row order rather than table order. It stops at the first row
        /// whose id is not in sectionTable.
        /// </summary>
        public void drawall_sections(DataGridView section_table, Form form) {
            if (form != null) {
                form.Hide();
                focusAutoCADView();
            }
            vec p = lib.promptLibrary.GetPointVector("Select insertion point", form,true);
            section last = null;
            foreach(DataGridViewRow row in section_table.Rows) {
                section sec = GetSection((int)row.Cells[0].Value);
                if (sec != null) {

                    if (last == null) {
                        drawSection(sec,form,p,true);

                    }
                    else {
                        // The point moves by half of the previous section's first bound; a bound
                        // of 400 moves it 200 along X.
                        p.translateX(last.get_bounds()[0]/2);
                        drawSection(sec,form,p, true);
                          
                    }
                    last = sec;
                }
                else {
                    if (form != null)
                    form.Show();
                    return;
                }
            }
            if (form != null) {
                form.Show();
            }
        }

        /// <summary>
        /// Returns the first section with a matching id, or null. With remove set to true, the
        /// section is also taken out of the table before it is returned.
        /// </summary>
        public section GetSection(int id, bool remove = false) {
            foreach (section sec in sectionTable)
            {
                if (sec.id == id)
                {
                    if (remove)
                    {
                        sectionTable.Remove(sec);
                    }
                    return sec;
                }
            }
            return null;
        }

        /// <summary>
        /// Cells hold, in order: 0 id, 1 name, 2 element type, 3 shape, 4 and 5 dimensions, 6 to 8
        /// bar strings, 9 links and 10 link type. refreshSectionRow then sets which of them are
        /// editable.
        /// </summary>
        public void updateSectionTable(DataGridView section_table) {
            section_table.Rows.Clear();
            foreach (section obj in sectionTable) {
                int index = section_table.Rows.Add();
                DataGridViewRow row = section_table.Rows[index];
                row.Cells[0].Value = obj.id;
                row.Cells[1].Value = obj.name;
                row.Cells[2].Value = obj.element_type_str;
                row.Cells[3].Value = obj.type_name;
                row.Cells[4].Value = obj.dim1;
                row.Cells[5].Value = obj.dim2;
                row.Cells[6].Value = obj.main_bars_str;
                row.Cells[7].Value = obj.side_bars_str;
                row.Cells[8].Value = obj.middle_bars_str;
                row.Cells[9].Value = obj.links_str;
                row.Cells[10].Value = obj.link_type_str;

                refreshSectionRow(row);

            }
        }

        /// <summary>
        /// For "Beam", the shape and link type cells are locked; for "Column", they are unlocked.
        /// Any other element text leaves their read-only state as it was, and both matching cases
        /// go on to checkCircular.
        /// </summary>
        public void refreshSectionRow(DataGridViewRow row) {
            if (row.Cells[2].Value.ToString() == "Beam") {
                row.Cells[3].ReadOnly = true;
                row.Cells[10].ReadOnly = true;
                checkCircular(row);
            }
            else if (row.Cells[2].Value.ToString() == "Column") {
                row.Cells[3].ReadOnly = false;
                row.Cells[10].ReadOnly = false;
                checkCircular(row);
            }
        }

        private void checkCircular(DataGridViewRow row) {
            // Only a circular column locks dim2, side bars and middle bars. Any other combination
            // unlocks them, so a beam with "Circular" text stays editable.
            if (row.Cells[3].Value.ToString() == "Circular" && row.Cells[2].Value.ToString() == "Column") {
                row.Cells[5].ReadOnly = true;
                row.Cells[7].ReadOnly = true;
                row.Cells[8].ReadOnly = true;
            }
            else {
                row.Cells[5].ReadOnly = false;
                row.Cells[7].ReadOnly = false;
                row.Cells[8].ReadOnly = false;
            }
        }

        /// <summary>
        /// Returns 1 for a null section, 2 after updating, and 0 when the row's id does not match
        /// the section. Text cells are cast to string, and the dimensions keep their old values
        /// when the text does not parse.
        /// </summary>
        public int updateSectionInfo(section sec, DataGridViewRow row) {
            if (sec == null) {
                return 1;
            }
            else if (sec.id == (int)row.Cells[0].Value) {
                string name = (string)row.Cells[1].Value;
                string elem_str = (string)row.Cells[2].Value;
                string type_str = (string)row.Cells[3].Value;
                double dim1 = get_double((row.Cells[4].Value).ToString(), sec.dim1);
                double dim2 = get_double((row.Cells[5].Value).ToString(), sec.dim2);
                string main_bar = (string)row.Cells[6].Value;
                string side_bar = (string)row.Cells[7].Value;
                string middle_bar = (string)row.Cells[8].Value;
                string links = (string)row.Cells[9].Value;
                string link_type = (string)row.Cells[10].Value;

                sec.updateInfo(name, elem_str, type_str, dim1, dim2, main_bar, side_bar, middle_bar, links, link_type);
                // The row is refreshed after the update so the read-only cells follow the newly
                // chosen element type and shape.
                refreshSectionRow(row);
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Returns the largest section id plus one, or 1 when the table is empty. With ids {1, 3}
        /// it returns 4.
        /// </summary>
        public int generateSectionID(section obj, List<section> table) {
            int id = 0;
            foreach (section sec in table) {
                int loc_id = sec.id;
                if (id < loc_id) {
                    id = loc_id;
                }
            }
            return id + 1;
        }

    }
}
