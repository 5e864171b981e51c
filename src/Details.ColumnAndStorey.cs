/*
 * Models a reinforced concrete column as an ordered list of storeys, saves it as nested JSON, and
 * draws its elevation through a DrawingLibrary. column.draw first resets its mark counters and
 * gives every storey a start bar mark. It then draws the storeys from bottom to top, placing each
 * one on the previous storey's height, and writes a size label under the base. Each storey.draw
 * takes a section mark, then draws its edges, kicker, dimensions, bars, link leader and section
 * markers. It also draws the section itself, at most once per section when repeats are turned off.
 * Storeys read and advance counters and history lists held on their column, so they must be drawn
 * in list order.
 */
using System;
using System.Collections.Generic;
using static StructCAD.Vectors;
using Newtonsoft.Json;

namespace StructCAD
{
    public partial class Details
    {
        /// <summary>
        /// Owns the storeys list and keeps storey ids equal to list positions after addStorey,
        /// copyStorey, copyStoreysInto and getStorey with remove. removeStorey and load_from_string
        /// do not renumber. The counters and history lists below are working state that draw
        /// rebuilds on every call.
        /// </summary>
        public class column
        {
            /// <summary>
            /// Within this code only load_from_string assigns it, and copy leaves the new column's
            /// id at 0.
            /// </summary>
            public int id;
            public string name = "COL";

            /// <summary>
            /// Supplies the drawing calls and the Column_Settings and General_Settings read by draw
            /// and get_cover, so it must be non-null before either is used.
            /// </summary>
            public DrawingLibrary lib;

            public double default_cover = 25.0; //Defaults to 25 if cover property of settings is less than default_cover
            public double column_spacing = 1000.0;
            public bool no_repeat_section = true;

            /// <summary>
            /// Sections already drawn in detail during the current draw. storey.draw checks and
            /// extends it so a shared section is drawn once, and draw may fill it first from
            /// prev_sects.
            /// </summary>
            public List<section> drawn_sections = new List<section>();

            /// <summary>
            /// Ordered bottom to top: index 0 is drawn at the given position and each later storey
            /// sits on the one before it.
            /// </summary>
            public List<storey> storeys;

            /// <summary>
            /// Storeys whose bar marks are already set in the current draw.
            /// check_existing_bar_marks scans it, so it only ever holds storeys below the one being
            /// configured.
            /// </summary>
            public List<storey> previous_checked_storeys = new List<storey>();

            /// <summary>
            /// Storeys already drawn in the current draw, in order. check_existing_section_marks
            /// scans it to reuse a section mark from a lower storey.
            /// </summary>
            public List<storey> previous_drawn_storeys = new List<storey>();

            public int bar_mark = 1;//Next bar mark 

            /// <summary>
            /// check_configure_bar_marks sets it from the final bar_mark on each draw, so section
            /// numbers continue after the last bar number; storey.set_section_mark then advances
            /// it.
            /// </summary>
            public int section_mark = 1;//Next section mark


            /// <summary>
            /// Starts with no storeys; addStorey, copyStorey or load_from_string fill the list.
            /// </summary>
            public column(DrawingLibrary lib, string name)
            {
                this.lib = lib;
                this.updateInfo(name);
                this.storeys = new List<storey>();
            }
            public void updateInfo(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Each storey is serialized to its own JSON string first, so the column JSON carries
            /// its storeys as an array of strings rather than nested objects. load_from_string
            /// expects that same shape, and an empty column yields an empty array.
            /// </summary>
            public string Stringify()
            {
                string[] storeys = new string[this.storeys.Count];
                if(this.storeys.Count > 0)
                {
                    int i = 0;
                    foreach (storey s in this.storeys)
                    {
                        storeys[i] = s.Stringify();
                        i++;
                    }
                }
                // Only the id, the name and the storey strings are saved; marks, spacing and drawn
                // sections are not.
                return JsonConvert.SerializeObject(new settings.column_data(this.id, this.name, storeys) );

            }
            
            /// <summary>
            /// Storeys from the JSON are appended to the existing list without clearing it, and
            /// their ids come from the stored data rather than from generateStoreyIds. A null
            /// string leaves the column unchanged. sectionTable turns each stored section id back
            /// into a section object.
            /// </summary>
            public void load_from_string(string str, List<section> sectionTable)
            {
                if (str == null)
                    return;

                settings.column_data data = JsonConvert.DeserializeObject<settings.column_data>(str);
                this.id = data.id;
                this.name = data.name;

                foreach(string storey_str in data.storeys)
                {
                    // The name passed here is replaced by storey.load_from_string unless
                    // storey_str is null. In that case the storey keeps this name and is still
                    // added.
                    storey st = new storey(this, "SECTION");
                    st.load_from_string(storey_str,this,sectionTable);
                    this.storeys.Add(st);
                }



            }

            /// <summary>
            /// Linear search by id that returns the first match, or null. With remove set, the
            /// storey is taken out and the rest are renumbered 0..n-1, so storeys above it drop by
            /// one id. The loop returns at once, so changing the list does not disturb the foreach.
            /// </summary>
            public storey getStorey(int id, bool remove = false)
            {
                foreach (storey s in this.storeys)
                {
                    if (s.id == id)
                    {
                        if (remove)
                        {
                            this.storeys.Remove(s);
                            this.generateStoreyIds();
                        }
                        return s;
                    }
                        
                }
                return null;
            }
            
            /// <summary>
            /// Appends a storey with the same geometry at the top of the column; after renumbering
            /// it gets id Count-1. The copy shares the same section object. Fields outside the
            /// constructor's list, such as slab_extents and the marks, start at their defaults.
            /// Returns null if no storey has the id.
            /// </summary>
            public storey copyStorey(int id)
            {
                foreach (storey s in this.storeys)
                {
                    if (s.id == id)
                    {
                        storey copy = new storey(this, s.name, s.Section, s.height, s.kicker, s.slab_depth_left, s.slab_depth_right, s.bottom_beam_width, s.bottom_beam_depth, s.top_beam_width, s.top_beam_depth, s.has_top_slab, s.top_slab_depth_left, s.top_slab_depth_right, s.storey_offset);
                        
                        this.storeys.Add(copy);
                        this.generateStoreyIds();
                        return copy;
                    }            
                }

                return null;
            }

            /// <summary>
            /// Example: with default_cover 25, a settings cover of 40 gives 40 and a settings cover
            /// of 20 gives 25, so the cover never drops below default_cover.
            /// </summary>
            public double get_cover()
            {
                return Math.Max(this.default_cover, this.lib.Column_Settings.cover);
            }

            /// <summary>
            /// New storeys always go on top, and renumbering gives the new one the highest id.
            /// </summary>
            public storey addStorey(double height = 0.0, section sec = null, string name = "Level")
            {
                storey s1 = new storey(this, name, sec, height);
                
                this.storeys.Add(s1);
                this.generateStoreyIds();
                return s1;
            }

            /// <summary>
            /// Replaces the target's storeys with copies whose col points at the target, so they
            /// read the target's counters when drawn. Sections are shared by reference, and ids are
            /// renumbered from 0.
            /// </summary>
            private void copyStoreysInto(column col)
            {
                col.storeys.Clear();

                foreach(storey s in this.storeys)
                {
                    storey sty = new storey(col, s.name, s.Section, s.height, s.kicker, s.slab_depth_left, s.slab_depth_right, s.bottom_beam_width, s.bottom_beam_depth, s.top_beam_width, s.top_beam_depth, s.has_top_slab, s.top_slab_depth_left, s.top_slab_depth_right, s.storey_offset);
                    
                    col.storeys.Add(sty);
                }
                col.generateStoreyIds();
                
            }
            /// <summary>
            /// The copy keeps lib and name and gets copied storeys, but its id and mark counters
            /// start at their defaults.
            /// </summary>
            public column copy()
            {
                column c = new column(this.lib,this.name);
                this.copyStoreysInto(c);
                
                return c;
            }
            /// <summary>
            /// Unlike getStorey with remove, this does not renumber, so ids can have gaps until
            /// generateStoreyIds runs again. It returns on the first match.
            /// </summary>
            public void removeStorey(int id)
            {
                foreach (storey s in this.storeys)
                {
                    if (s.id == id)
                    {
                        this.storeys.Remove(s);
                        return;
                    }
                }
            }
            /// <summary>
            /// Makes each id equal to the storey's list position, e.g. three storeys get 0, 1 and
            /// 2.
            /// </summary>
            public void generateStoreyIds()
            {
                int id = 0;
                foreach (storey s in this.storeys)
                {
                    s.id = id;
                    id++;
                }
            }

            /// <summary>
            /// True only when every storey has a section; an empty column passes. draw fails on the
            /// same condition, but only after drawing the storeys below the first one without a
            /// section, so calling this first avoids a partial drawing.
            /// </summary>
            public bool pre_check()
            {
                foreach(storey s in this.storeys)
                {
                    if(s.Section == null)
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// The first and last storeys always take a fresh mark. A middle storey reuses the mark
            /// of any earlier checked storey with exactly equal height, the first storey included.
            /// </summary>
            private void configure_bar_mark(storey st, int index)
            {
                // The initial 1 is always replaced, since every branch below assigns next_mark.
                int next_mark = 1;
                column col = this;
                if (index == 0)
                {
                    //First bar mark,use from column, always increment
                    next_mark = st.col.bar_mark;
                    col.bar_mark++;
                }
                else if (index == col.storeys.Count-1)
                {
                    //Last bar mark,use from column, always increment
                    next_mark = st.col.bar_mark;
                    col.bar_mark++;
                    
                }
                else
                {
                    //Check if storeys below have same height, use that bar mark if it is the case
                    next_mark = st.check_existing_bar_marks();
                    // Example: four storeys all 3000 high get marks 1, 1, 1 and 2. Storey 0 takes
                    // 1, storeys 1 and 2 match storey 0's height, and the top storey takes the
                    // fresh mark 2, leaving bar_mark at 3.
                    if (next_mark < 0) //No storey with same height found
                    {
                        next_mark = st.col.bar_mark;
                        col.bar_mark++;
                    }
                }

                st.start_bar_mark = next_mark;
            }

            /// <summary>
            /// Runs before any storey is drawn, so every start_bar_mark is known when drawing
            /// begins.
            /// </summary>
            private void check_configure_bar_marks()
            {
                int index = 0;
                foreach (storey s in this.storeys)
                {
                    configure_bar_mark(s, index);
                    // A storey is added only after its mark is set, so it never matches itself in
                    // check_existing_bar_marks.
                    this.previous_checked_storeys.Add(s);
                    index++;
                }
                // Example: three storeys of different heights use bar marks 1 to 3, so section
                // marks start at 4.
                this.section_mark = this.bar_mark;

            }

            /// <summary>
            /// Draw this column on the specified position
            /// </summary>
            /// <returns> 1 - success, -1 - a storey has no section</returns>
            public int draw(vec position, List<section> prev_sects = null)
            {
                
                // Resetting the counters and history lists here makes repeated draws of the same
                // column number bars and sections the same way.
                this.bar_mark = 1;
                this.previous_checked_storeys.Clear();
                this.previous_drawn_storeys.Clear();
                this.check_configure_bar_marks();

                // Cleared before seeding, so only sections from this draw and from prev_sects
                // count as already drawn.
                this.drawn_sections.Clear();
                // vec translation moves a vector in place, so the caller's position is copied
                // before any point is derived from it.
                vec p1 = position.copy();



                settings.column_settings column_settings = this.lib.Column_Settings;

                // Sections in prev_sects are then treated as already drawn, so this column does
                // not draw them again.
                if (column_settings.no_repeat_section && prev_sects != null)
                {
                    this.drawn_sections.AddRange(prev_sects);
                }



                string label_layer = column_settings.label_layer;
                string label_text_style = column_settings.label_text_style;

                vec ptCurr = p1.copy();
                int index = 0;
                // index is the storey's list position, which storey.draw uses to find the storey
                // above and to choose bottom, middle or top behaviour.
                foreach (storey s in this.storeys)
                {
                    // Returns part way through: storeys below are already drawn and no column
                    // label is written.
                    if (s.Section == null)
                        return -1;

                    // Copies the current layer and style names from the settings into the storey,
                    // so edits to the settings take effect on the next draw.
                    s.loadSettings();


                    s.draw(ptCurr, index);
                    this.previous_drawn_storeys.Add(s);

                    // The next storey's base is this base raised by this storey's height;
                    // storey_offset is not applied to the base point.
                    ptCurr = ptCurr.copy().translateY(s.height);
                    index++;
                }

                string label = "Column " + this.name;

                // The size label and the spacing come from the first storey's section only.
                if (this.storeys.Count > 0)
                {
                    section sec0 = this.storeys[0].Section;
                    if (sec0 != null)
                    {


                        // Type 0 prints dim1 x dim2 and the units, e.g. 400x600 then units then
                        // Column name. Type 1 prints one dimension followed by the %%C code, which
                        // CAD text shows as a diameter sign.
                        if (sec0.type == 0)
                        {
                            label = sec0.dim1.ToString() + "x" + sec0.dim2.ToString() + this.lib.General_Settings.units + " " + label;
                        }
                        else if (sec0.type == 1)
                        {
                            label = sec0.dim1.ToString() + this.lib.General_Settings.units + " %%C " + label;
                        }

                        // Example: dim1 400 with a first bounds entry of 400 gives 350 + 1000 +
                        // 400 + 200 + 500 = 2450, so column_spacing becomes 2450. It never falls
                        // below 1000.
                        double[] dims = sec0.get_bounds();
                        double required_spacing = 350.0 + 1000.0 + sec0.dim1 + dims[0] / 2.0 + 500.0;

                        this.column_spacing = Math.Max(1000.0, required_spacing);
                    }
                }


                // The label goes 750 below the base of the bottom storey, whether or not a first
                // section exists.
                this.lib.drawText(p1.copy().translateY(-750.0), label, this.lib.GetLayer(label_layer), this.lib.GetTextStyle(label_text_style), true);


                return 1;
            }
        }

        public partial class storey
        {

            /// <summary>
            /// Set by the column's generateStoreyIds or read from JSON; getStorey, copyStorey and
            /// removeStorey look storeys up by it.
            /// </summary>
            public int id;

            public string name = "Level";
            public double height;
            /// <summary>
            /// Height of the kicker above the storey base. The kicker line, the lap dimension, the
            /// main bars and the link leader all start from it.
            /// </summary>
            public double kicker = 75.0;
            //Slab depth at sides with steel 1
            public double slab_depth_left = 150.0;
            /// <summary>
            /// The storey below reads this storey's left and right slab depths to stop its edge
            /// lines under this storey's slab.
            /// </summary>
            public double slab_depth_right = 150.0;
            /// <summary>
            /// The storey below reads bottom_beam_depth to end its link leader under this storey's
            /// beam; the top beam depth plays that role for the last storey.
            /// </summary>
            public double bottom_beam_width = 200.0;
            public double bottom_beam_depth = 400.0;
            public double top_beam_width = 200.0;
            public double top_beam_depth = 400.0;
            /// <summary>
            /// Read only when this storey is the last one: the edges then stop below the top slab
            /// depths instead of running the full height.
            /// </summary>
            public bool has_top_slab;
            public double top_slab_depth_left = 150.0;
            public double top_slab_depth_right = 150.0;
            public double slab_extents = 500.0;

            /// <summary>
            /// Horizontal shift, read only when bars are bent into a narrower section above. The
            /// edges, kicker and base points ignore it.
            /// </summary>
            public double storey_offset;

            /// <summary>
            /// Without a section, the column's draw stops with -1 at this storey.
            /// </summary>
            public section Section;

            /// <summary>
            /// Back reference used for the shared mark counters, history lists, cover and
            /// DrawingLibrary.
            /// </summary>
            public column col;

            /// <summary>
            /// Default layer and style names, used until loadSettings copies the column settings
            /// into them.
            /// </summary>
            private string struct_layer = "0";
            private string steel_layer = "0";
            private string dim_layer = "0";
            private string dim_style = "0";
            private string text_style = "0";
            private string text_layer = "0";
            private string hatch_style = "0";
            private string leader_layer = "0";
            private string kicker_layer = "0";
            private string text_style_bigger = "0";

            
            /// <summary>
            /// Assigned by the column before drawing and printed as two digits after the main bar
            /// label.
            /// </summary>
            public int start_bar_mark = 1;

            /// <summary>
            /// Assigned at the start of draw. The main link label uses this mark, and the internal
            /// link labels use this mark plus 1 and plus 2.
            /// </summary>
            public int section_mark = 1;

            /// <summary>
            /// Lap length multiplier: the lap is overlap_factor times the main bar size, e.g. 50
            /// times 16 gives 800 above the kicker. loadSettings replaces it with the column
            /// setting.
            /// </summary>
            public double overlap_factor = 50.0;

            /// <summary>
            /// Sets every geometric field at once and leaves id, marks, slab_extents and the layer
            /// names as they are.
            /// </summary>
            public void updateInfo(column col, string name, section sec = null, double height = 0.0, double kicker = 75.0, double slab_depth_left = 150.0, double slab_depth_right = 150.0, double bottom_beam_width = 200.0, double bottom_beam_depth = 400.0, double top_beam_width = 200.0, double top_beam_depth = 400.0, bool has_top_slab = false, double top_slab_depth_left = 150.0, double top_slab_depth_right = 150.0, double storey_offset = 0.0)
            {
                this.col = col;
                this.name = name;
                this.Section = sec;
                this.height = height;
                this.kicker = kicker;
                this.slab_depth_left = slab_depth_left;
                this.slab_depth_right = slab_depth_right;
                this.bottom_beam_depth = bottom_beam_depth;
                this.bottom_beam_width = bottom_beam_width;
                this.top_beam_depth = top_beam_depth;
                this.top_beam_width = top_beam_width;
                this.has_top_slab = has_top_slab;
                this.top_slab_depth_left = top_slab_depth_left;
                this.top_slab_depth_right = top_slab_depth_right;
                this.storey_offset = storey_offset;
            }

            public storey(column col, string name, section sec = null, double height = 0.0, double kicker = 75.0, double slab_depth_left = 150.0, double slab_depth_right = 150.0, double bottom_beam_width = 200.0, double bottom_beam_depth = 400.0, double top_beam_width = 200.0, double top_beam_depth = 400.0, bool has_top_slab = false, double top_slab_depth_left = 150.0, double top_slab_depth_right = 150.0, double storey_offset = 0.0)
            {
                this.updateInfo(col, name, sec, height, kicker, slab_depth_left, slab_depth_right, bottom_beam_width, bottom_beam_depth, top_beam_width, top_beam_depth, has_top_slab, top_slab_depth_left, top_slab_depth_right, storey_offset);
            }
            

            /// <summary>
            /// Stores the section as its id text, or null when there is none. load_from_string
            /// resolves it back through a section table, so the section itself is not saved here.
            /// </summary>
            public string Stringify()
            {
                string sec_id = null;
                if(this.Section != null)
                {
                    sec_id = this.Section.id.ToString();
                }
                return JsonConvert.SerializeObject(
                    new settings.storey_data(this.id,
                    this.name,
                    sec_id,
                    this.height,
                    this.kicker,
                    this.slab_depth_left,
                    this.slab_depth_right,
                    this.bottom_beam_width,
                    this.bottom_beam_depth,
                    this.top_beam_width,
                    this.top_beam_depth,
                    this.has_top_slab,
                    this.top_slab_depth_left,
                    this.top_slab_depth_right,
                    this.storey_offset));
            }

            /// <summary>
            /// A stored section id not found in sectionTable, or a null table, leaves Section null,
            /// which later makes the column's draw return -1. A null string leaves the storey
            /// unchanged.
            /// </summary>
            public void load_from_string(string str, column col, List<section> sectionTable)
            {
                if (str == null)
                    return;

                settings.storey_data data = JsonConvert.DeserializeObject<settings.storey_data>(str);
                string section_id = data.section_id;
                section sec = null;
                if(section_id != null)
                {
                    // int.Parse throws if the stored id text is not an integer.
                    sec = this.get_section_by_id(sectionTable, int.Parse(section_id));
                }
                
                this.id = data.id;
                this.updateInfo(col, data.name, sec, data.height, data.kicker, data.slab_depth_left, data.slab_depth_right, data.bottom_beam_width, data.bottom_beam_depth, data.top_beam_width, data.top_beam_depth, data.has_top_slab, data.top_slab_depth_left, data.top_slab_depth_right, data.storey_offset);
            }

            /// <summary>
            /// Returns the first section with a matching id, or null when the table is null or
            /// holds no match.
            /// </summary>
            public section get_section_by_id(List<section> sectionTable,int id)
            {
                if (sectionTable == null)
                    return null;

                foreach(section sec in sectionTable)
                {
                    if (sec.id == id)
                        return sec;
                }

                return null;
            }

            /// <summary>
            /// Called by column.draw before each storey is drawn, so the layer fields hold the
            /// settings of the latest draw.
            /// </summary>
            public void loadSettings()
            {

                // A storey without a column keeps its previous layer and style names.
                if (this.col == null)
                    return;

                settings.column_settings column_settings = this.col.lib.Column_Settings;
                this.struct_layer = column_settings.struct_layer;
                this.kicker_layer = column_settings.kicker_layer;
                // The larger text style for the section markers comes from the section_text_style
                // setting.
                this.text_style_bigger = column_settings.section_text_style;
                this.steel_layer = column_settings.steel_layer;
                this.dim_layer = column_settings.dim_layer;
                this.dim_style = column_settings.dim_style;
                this.text_style = column_settings.text_style;
                
                this.text_layer = column_settings.text_layer;
                this.hatch_style = column_settings.hatch_style;
                this.leader_layer = column_settings.leader_layer;
                this.overlap_factor = column_settings.overlap_factor;
            }

            /// <summary>
            /// Draws this storey,considering that the bottom of this storey is at the position specified by 'pos'
            /// </summary>
            public void draw(vec pos, int index)
            {
                // The mark is taken even when the height is zero and nothing is drawn below, so
                // such a storey still advances the column's section counter.
                this.set_section_mark(index);
                DrawingLibrary lib = this.col.lib;
                
                if (this.Section != null && this.height != 0.0)
                {
                    section sec = this.Section;

                    // pos is the column centre line at the storey base, and the faces sit dim1/2
                    // either side: dim1 400 puts them at -200 and +200.
                    vec ptLeft1 = pos.copy().translateX(-sec.dim1 / 2.0);
                    vec ptRight1 = pos.copy().translateX(sec.dim1 / 2.0);
                    Dictionary<string, vec> base_pts = new Dictionary<string, vec>();
                    base_pts.Add("left", ptLeft1);//Bottom left
                    base_pts.Add("right", ptRight1);//Bottom right

                    storey next_storey = null;
                    // The last storey has no storey above, so next_storey stays null and the
                    // branch below uses this storey's own top slab settings.
                    if (index != this.col.storeys.Count - 1)
                        next_storey = this.col.storeys[index + 1];

                    //Check if storey is not the last storey in the column
                    if (next_storey != null)
                    {
                        //Draw the left and right column edges
                        lib.drawLine(ptLeft1, ptLeft1.copy().translateY(this.height - next_storey.slab_depth_left), lib.GetLayer(struct_layer));
                        // Edges stop at the underside of the slab above: a height of 3000 with a
                        // 150 slab depth gives edges 2850 long.
                        lib.drawLine(ptRight1, ptRight1.copy().translateY(this.height - next_storey.slab_depth_right), lib.GetLayer(struct_layer));

                        // bottom_storey_features runs in both branches with the same base points.
                        this.bottom_storey_features(lib, index, base_pts);
                    }
                    else
                    {
                        if (index == this.col.storeys.Count - 1)
                        {
                            // With a top slab, the edges stop below its left and right depths;
                            // without one, they run the full height.
                            if (this.has_top_slab)
                            {
                                lib.drawLine(ptLeft1, ptLeft1.copy().translateY(this.height -this.top_slab_depth_left), lib.GetLayer(struct_layer));
                                lib.drawLine(ptRight1, ptRight1.copy().translateY(this.height - this.top_slab_depth_right), lib.GetLayer(struct_layer));
                            }
                            else
                            {
                                lib.drawLine(ptLeft1, ptLeft1.copy().translateY(this.height), lib.GetLayer(struct_layer));
                                lib.drawLine(ptRight1, ptRight1.copy().translateY(this.height), lib.GetLayer(struct_layer));
                            }
                        }
                        else
                        {
                            lib.drawLine(ptLeft1, ptLeft1.copy().translateY(this.height), lib.GetLayer(struct_layer));
                            lib.drawLine(ptRight1, ptRight1.copy().translateY(this.height), lib.GetLayer(struct_layer));
                        }
                        


                        this.bottom_storey_features(lib, index, base_pts);
                    }


                    //Add the kicker
                    lib.drawLine(base_pts["left"].copy().translateY(this.kicker), base_pts["right"].copy().translateY(this.kicker), lib.GetLayer(this.kicker_layer));

                    //Add the dimension for kicker height and lap length
                    lib.drawDim(base_pts["left"], base_pts["left"].copy().translateY(this.kicker), null, -100.0, lib.GetLayer(this.dim_layer), lib.GetDimStyle(this.dim_style), lib.GetTextStyle(this.text_style));
                    // This dimension measures the lap, from the kicker up overlap_factor times the
                    // main bar size. The overall dimension drawn next sits 500 right of the centre
                    // line whatever dim1 is, because 500 - dim1/2 is added to the right face.
                    lib.drawDim(base_pts["left"].copy().translateY(this.kicker), base_pts["left"].copy().translateY(this.kicker + overlap_factor * sec.main_bars_size), null, -100.0, lib.GetLayer(this.dim_layer), lib.GetDimStyle(this.dim_style), lib.GetTextStyle(this.text_style));

                    //Add overall dimension
                    lib.drawDim(base_pts["right"].copy().translateX(500.0 - sec.dim1 / 2.0), base_pts["right"].copy().translateX(500.0 - sec.dim1 / 2.0).translateY(this.height), null, 0.0, lib.GetLayer(this.dim_layer), lib.GetDimStyle(this.dim_style), lib.GetTextStyle(this.text_style));

                    //Add storey label
                    string label = this.name;

                    // Only the default name gets a number, which is the storey's position counted
                    // from 1, e.g. index 2 gives Level 3.
                    if (this.name == "Level")
                    {
                        label = this.name + " " + (index+1).ToString();
                    }
                    lib.drawText(base_pts["right"].copy().translateY(25.0).translateX(25.0), label, lib.GetLayer(this.text_layer), lib.GetTextStyle(this.text_style));

                    //Add steel
                    string storey_type = "storey";
                    // Example: a single storey is bottom+end, and a four-storey column gets
                    // bottom, storey, storey, end. draw_main_steel chooses the bar shape from this
                    // value.
                    if (index == 0)
                    {
                        if (index == this.col.storeys.Count - 1)
                            storey_type = "bottom+end";
                        else
                            storey_type = "bottom";
                    }
                    else if (index == this.col.storeys.Count - 1)
                    {
                        storey_type = "end";
                    }
                    else
                        storey_type = "storey";



                    //Overlap steel
                    draw_overlap_steel(lib, index, base_pts,storey_type,next_storey);

                    //Main steel(vertical steel)
                    draw_main_steel(lib, index, base_pts, storey_type, next_storey);

                    //Add leader for number of bars
                    draw_storey_leader(lib, index, base_pts,next_storey, storey_type);


                    // The bottom storey's slab lines are drawn by bottom_storey_features, so this
                    // call covers only the second storey up.
                    if(index > 0)
                    {
                        drawSlabLines(lib, index, base_pts);
                    }
                    

                    // The midpoint of the two base faces, raised by half the height, is the
                    // mid-height point on the centre line.
                    vec section_side =  Vectors.midpoint(ptLeft1,ptRight1);
                    section_side.translateY(this.height / 2.0);

                    // The section markers sit 650 beyond each face at mid-height and face each
                    // other across the column.
                    double section_offset = 650.0;

                    vec section_left = section_side.copy().translateX(-sec.dim1 / 2.0 - section_offset);
                    vec section_right = section_side.copy().translateX(sec.dim1 / 2.0 + section_offset);

                    // D2 pads the id to two digits, e.g. id 3 gives 03, used both in the markers
                    // and in the section title.
                    string section_marker = sec.id.ToString("D2");
                    lib.drawSectionMark(section_left, section_left.copy().translateX(-200.0), 100.0, section_marker, lib.GetLayer(this.leader_layer), lib.GetLayer(this.text_layer), lib.GetTextStyle(this.text_style_bigger), Math.PI/2.0, 1, -1.0);
                    lib.drawSectionMark(section_right, section_right.copy().translateX(200.0), 100.0, section_marker, lib.GetLayer(this.leader_layer), lib.GetLayer(this.text_layer), lib.GetTextStyle(this.text_style_bigger),Math.PI/2.0,-1,1.0); //Section marker on the right

                    // The section detail goes to the right: 200 past the right marker, plus 500,
                    // plus half the width.
                    vec draw_base = section_right.copy().translateX(200.0).translateX(500.0+(sec.dim1/2.0));

                    // With no_repeat_section, a section already in drawn_sections, including any
                    // taken from prev_sects, is not drawn again; otherwise every storey draws its
                    // section.
                    if ( this.col.lib.Column_Settings.no_repeat_section)
                    {
                        if (!this.col.drawn_sections.Contains(Section))
                        {
                            sec.draw(draw_base, true, "SECTION " + section_marker + " - " + section_marker, section_mark-1);
                            this.col.drawn_sections.Add(sec);
                        }
                        

                    }
                    else
                    {
                        sec.draw(draw_base, true, "SECTION " + section_marker + " - " + section_marker, section_mark - 1);
                    }



                }

                
            }

            /// <summary>
            /// Draws a double leader over the link zone and writes the link count beside it. The
            /// leader runs from kicker plus cover up to cover below the beam above, or below this
            /// storey's own top beam for the last storey. Example: kicker 75, cover 25, height 3000
            /// and a 400 beam above give a leader from 100 to 2575, a length of 2475.
            /// </summary>
            private void draw_storey_leader(DrawingLibrary lib, int index, Dictionary<string, vec> base_pts, storey next_storey, string storey_type)
            {
                // The cover comes from the column, so it is at least the column's default_cover.
                double cover = this.col.get_cover();
                double extension_length = 100.0; //Length of the end ticks

                vec mid = Vectors.midpoint(base_pts["left"], base_pts["right"]);

                //Set the left point of the leader
                vec left_pt = mid.copy();
                left_pt.translateY(this.kicker + cover);

                //Initialize the right point

                vec right_pt = mid.copy();

                
                // For the bottom and storey types a next storey exists, because those types are
                // only given to storeys below the top.
                if(storey_type != "end" && storey_type != "bottom+end")
                {
                    //Set the right point below the beam of the storey above, less the cover, as long as it is not the last(top) storey  
                    if (next_storey != null)
                    {
                        right_pt = right_pt.copy().translateY(this.height - next_storey.bottom_beam_depth - cover);

                        lib.drawDoubleLeader(left_pt, right_pt, extension_length, lib.GetLayer(this.steel_layer), lib.GetLayer(this.leader_layer), lib.GetDimStyle(this.dim_style));
                    }

                }
                else
                {
                    //Last or only storey

                    right_pt = right_pt.copy().translateY(this.height - this.top_beam_depth - cover);

                    lib.drawDoubleLeader(left_pt, right_pt, extension_length, lib.GetLayer(this.steel_layer), lib.GetLayer(this.leader_layer), lib.GetDimStyle(this.dim_style));

                }

                //Add the text

                vec text_pos = Vectors.midpoint(left_pt, right_pt);

                // The tangent runs from the upper point to the lower one. The texts are offset 25
                // each way along its normal and aligned along it.
                vec tangent = left_pt.copy().sub(right_pt);

                vec normal = tangent.perpendicular2d().normalized();

                //Set the text

                double dist = left_pt.distance(right_pt);

                // The link count is worked out from the leader length, not from the storey height.
                string label = this.get_main_links(dist);

                int[] t_data = this.total_internal_links();

                // Both texts are written at 90 degrees, reading along the vertical leader.
                double text_angle = Math.PI/2.0; //90 degrees

                var text = lib.drawText(text_pos.copy().translate(normal.copy().scale(-25.0)), label, lib.GetLayer(this.text_layer), lib.GetTextStyle(this.text_style), false, text_angle);
                lib.alignText(text, "center+align", tangent);


                // An internal link label is written only for link_type 1 sections with at least
                // one internal link. It goes on the other side of the leader and is aligned below
                // the main text.
                if (t_data[0] > 0 && this.Section.link_type == 1)
                {
                    string label_2 = this.get_secondary_links(dist, t_data);
                    var text_2 = lib.drawText(text_pos.copy().translate(normal.copy().scale(25.0)), label_2, lib.GetLayer(this.text_layer), lib.GetTextStyle(this.text_style), false, text_angle);
                    lib.alignText(text_2, "center+alignY", normal.copy().scale(-1.0), 2.0);//Align below the main text
                    lib.alignText(text_2, "center+align", tangent);
                }
                
            }


            /// <summary>
            /// Two storeys match when their sections share a type and also, for rectangles, dim1,
            /// dim2 and link_size, or, for circles, dim1 and link_size. Any other type never
            /// matches, and both storeys must have a section.
            /// </summary>
            public bool has_same_section_link(storey st)
            {
                section sec = this.Section;
                section next_sec = st.Section;
                if (sec.type == next_sec.type)
                {
                    if (sec.type == 0 && sec.type ==0)//Rectangular section
                    {
                        if (sec.dim1 == next_sec.dim1 && sec.dim2 == next_sec.dim2
                         && sec.link_size == next_sec.link_size)
                        {
                            return true;
                        }
                    }
                    else if (sec.type == 1 && sec.type == 1)//Circular section
                    {
                        if (sec.dim1 == next_sec.dim1
                         && sec.link_size == next_sec.link_size)
                        {
                            return true;
                        }
                    }


                }
                else
                {
                    return false;
                }

                return false;


            }

            /// <summary>
            /// Returns the mark of the first storey already drawn whose section matches, or -1 when
            /// none does.
            /// </summary>
            public int check_existing_section_marks()
            {
                int next_mark = -1;

                // Holds only storeys drawn earlier in this draw, so a storey can only reuse a mark
                // from below.
                foreach (storey s in this.col.previous_drawn_storeys)
                {
                    if (s.has_same_section_link(this))
                    {
                        return s.section_mark;
                    }
                }
                return next_mark;
            }

            /// <summary>
            /// Example: with section marks starting at 4, storeys with sections A, A, B, A get 4,
            /// 4, 5, 4, since storey 3 matches storey 0.
            /// </summary>
            private void set_section_mark(int index)
            {
                int next_mark = 1;
                // Index 0 always takes a fresh mark, because nothing has been drawn before it.
                if (index == 0)
                {
                    //First section mark
                    next_mark = this.col.section_mark;
                    this.col.section_mark +=1;
                }
                else
                {
                    //Check if section type and link type are same as any storey below
                    next_mark = this.check_existing_section_marks();
                    if (next_mark < 0) //No storey with same section type and link type found
                    {
                        next_mark = this.col.section_mark;
                        this.col.section_mark += 1;
                    }
                }

                this.section_mark = next_mark;
            }


            private string get_main_links(double length)
            {

                // The count is the whole number of spacings in the length plus one, at least 1. A
                // length of 2475 with 200 spacing gives 12 + 1 = 13, and a length shorter than one
                // spacing gives 1.
                int num_links = (int)(length / this.Section.link_spacing);

                num_links++;

                num_links = Math.Max(1, num_links);//At least 1

                // The count is followed by the section's link text for this storey's section mark.
                return num_links.ToString() + this.Section.get_link_str(this.section_mark);
            }


            /// <summary>
            /// Returns an array of the form {t_links,middle_links,side_links,left_right_diff} where t_links is the total number of links,middle_links is the number of links whose shape spans the middle of the links shape, side_links is the number of links whose shape is on the side of the other links shape, left_right_diff is the diff between the left and right dimentions, 1 if not 0
            /// </summary>
            /// <returns></returns>
            private int[] total_internal_links()
            {
                int side_links = this.Section.get_side_links();
                int middle_links = this.Section.get_middle_links();


                // Total internal links is middle plus side links, before the override below.
                int t_links = middle_links + side_links;

                // A link_type 1 section with one side bar and one middle bar reports a single
                // internal link, whatever the two counts above were.
                if(this.Section.link_type == 1 && this.Section.side_bars ==1 && this.Section.middle_bars == 1)
                {
                    t_links = 1;
                }

                int side_diff = 0;

                // Only a rectangle with unequal sides sets the flag, e.g. 300x600 gives 1 and
                // 400x400 gives 0; circles leave it 0.
                if (this.Section.type == 0)//Rectangle section
                {
                    if (this.Section.dim1 != this.Section.dim2)
                    {
                        side_diff = 1;
                    }
                }

                return new int[] { t_links,middle_links,side_links,side_diff};
            }

            /// <summary>
            /// Builds the internal link text with the same count as the main links. Middle links
            /// use section mark + 1 and side links mark + 2, and a group of several links is shown
            /// as NxM. draw_storey_leader only calls it with at least one internal link.
            /// </summary>
            private string get_secondary_links(double length,int[] t_data)
            {
                int t_links = t_data[0];
                int middle_links = t_data[1];
                int side_links = t_data[2];
                int side_diff = t_data[3];

                int num_links = (int)(length / this.Section.link_spacing);

                num_links++;

                num_links = Math.Max(1, num_links);//At least 1

                // Only link_type 1 sections get the split text; any other link type goes straight
                // to the fallback at the end.
                if (this.Section.link_type == 1)
                {
                    if(t_links > 1)
                    {
                        if (side_diff > 0)
                        {
                            // Example: 1 middle and 2 side links with 13 per set give 13 followed
                            // by the mark + 1 link text, a plus sign, then 2x13 followed by the
                            // mark + 2 link text.
                            if (middle_links > 0 && side_links > 0)
                            {
                                //Two different type of links
                                if (middle_links == 1 && side_links > 1)
                                {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark+1) + "+" + side_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark +2);
                                }
                                else if (side_links == 1 && middle_links > 1)
                                {
                                    return middle_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark+1) + "+" + num_links.ToString() + this.Section.get_link_str(this.section_mark +2);
                                }
                                else if (side_links == 1 && middle_links == 1)
                                {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark+1) + "+" + num_links.ToString() + this.Section.get_link_str(this.section_mark+2);
                                }
                                else
                                {
                                    return middle_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark+1) + "+" + side_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark +2);
                                }

                            }
                            else if (side_links > 0 && middle_links <= 0)
                            {
                                if (side_links == 1)
                                {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark+1);
                                }
                                else
                                {
                                    return side_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark +1);
                                }
                            }
                            else if (middle_links > 0 && side_links <= 0)
                            {
                                if (middle_links == 1)
                                {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark +1);
                                }
                                else
                                {
                                    return middle_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark+1);
                                }
                            }
                            else
                            {
                                return t_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark +1);
                            }
                        }
                        else
                        {
                            // Square and circular sections do not split middle and side links, so
                            // all of them share the mark + 1 text, e.g. 3 links give 3x13.
                            return t_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark +1);
                        }
                    }
                    else
                    {
                        // With a count of 1 or less, the middle-and-side branch is reached only
                        // when the override in total_internal_links set the count to 1. The texts
                        // produced are the same as above.
                        if (side_diff > 0)
                        {
                            if (middle_links > 0 && side_links > 0)
                            {
                                //Two different type of links
                                if (middle_links == 1 && side_links > 1)
                                {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark+1) + "+" + side_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark +2);
                                }
                                else if (side_links == 1 && middle_links > 1)
                                {
                                    return middle_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark+1) + "+" + num_links.ToString() + this.Section.get_link_str(this.section_mark +2);
                                }
                                else if (side_links == 1 && middle_links == 1)
                                {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark+1) + "+" + num_links.ToString() + this.Section.get_link_str(this.section_mark+2);
                                }
                                else
                                {
                                    return middle_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark+1) + "+" + side_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark +2);
                                }

                            }
                            else if (side_links > 0 && middle_links <= 0)
                            {
                                if (side_links == 1)
                                {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark+1);
                                }
                                else
                                {
                                    return side_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark +1);
                                }
                            }
                            else if (middle_links > 0 && side_links <= 0)
                            {
                                if (middle_links == 1)
                                {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark +1);
                                }
                                else
                                {
                                    return middle_links.ToString() + "x" + num_links.ToString() + this.Section.get_link_str(this.section_mark+1);
                                }
                            }
                            else if (t_links == 1)
                            {
                                    return num_links.ToString() + this.Section.get_link_str(this.section_mark +1);
                            }
                        }
                        else
                        {
                            // A square or circular section with exactly one link gets a plain
                            // count; with no links it falls through to the final return.
                            if (t_links == 1)
                            {
                                return num_links.ToString() + this.Section.get_link_str(this.section_mark +1);
                            }
                        }

                    }


                }

                // Fallback when no branch above returns: the count followed by the section's
                // links_str.
                return num_links.ToString() + this.Section.links_str;

            }

            private string get_main_label()
            {
                return this.Section.get_main_label(); 
            }

            /// <summary>
            /// Labels the main bars with a leader across the section between the cover lines. When
            /// the kicker, lap and hook zone (length) is shorter than the storey, the label sits
            /// half of min_offset above pt. Otherwise it goes to mid-height, even though
            /// draw_main_steel drew no bars in that case.
            /// </summary>
            private void draw_main_steel_leader(DrawingLibrary lib, int index, Dictionary<string,vec> base_pts,double length,vec pt, double min_offset = 100.0)
            {
                double cover = this.col.get_cover();
                double extension_length = 100.0;

                if (length < this.height)
                {
                    //Storey is taller than the lap and hook length
                    vec b_center = pt.copy().translateY(min_offset / 2.0);
                    // b_center is on the left cover line, so adding dim1 minus twice the cover
                    // puts r_pt on the right cover line: 400 wide with 25 cover gives 350 to the
                    // right.
                    vec r_pt = b_center.copy().translateX(this.Section.dim1 - 2.0 * cover);
                    string label = this.get_main_label();
                    label = this.process_main_bar_mark(label);

                    // The text is placed cover + 200 left of the left bar. The single leader runs
                    // from the right bar and ends a further distance to the left, equal to the
                    // first value MeasureText returns for that text.
                    var text = lib.drawText(b_center.copy().translateX(-cover-200.0), label, lib.GetLayer(this.text_layer), lib.GetTextStyle(this.text_style));
                    lib.alignText(text, "left");
                    var mb = lib.MeasureText(text);
                    lib.drawSingleLeader(r_pt, b_center.copy().translateX(-cover - 200.0 - mb[0]), extension_length, lib.GetLayer(this.steel_layer), lib.GetLayer(this.dim_layer), lib.GetDimStyle(this.dim_style));
                    lib.drawLeader(b_center, r_pt, lib.GetLayer(this.dim_layer), lib.GetDimStyle(this.dim_style));
                    return;
                    
                }


                vec left_center = base_pts["left"].copy().translateX(cover).translateY(this.height / 2.0);
                vec right_center = left_center.copy().translateX(this.Section.dim1 - 2.0 * cover);

                string mlabel = this.get_main_label();
                mlabel = this.process_main_bar_mark(mlabel);
                var mtext = lib.drawText(left_center.copy().translateX(-cover-200.0), mlabel, lib.GetLayer(this.text_layer), lib.GetTextStyle(this.text_style));
                lib.alignText(mtext, "left");
                var mmb = lib.MeasureText(mtext);
                lib.drawSingleLeader(right_center, left_center.copy().translateX(-cover - 200.0 - mmb[0]), extension_length, lib.GetLayer(this.steel_layer), lib.GetLayer(this.dim_layer), lib.GetDimStyle(this.dim_style));

                lib.drawLeader(left_center, right_center, lib.GetLayer(this.dim_layer), lib.GetDimStyle(this.dim_style));

            }
            
            /// <summary>
            /// A start_bar_mark of 3 appends -03; values of 100 or more print all their digits.
            /// </summary>
            private string process_main_bar_mark(string label)
            {
                return label + "-" + this.start_bar_mark.ToString("00");
            }


            /// <summary>
            /// Matches on exact height equality only, so 3000 and 3000.5 count as different. The
            /// first match in the checked list wins, and -1 means none.
            /// </summary>
            public int check_existing_bar_marks()
            {
                int next_mark = -1;

                foreach (storey s in this.col.previous_checked_storeys)
                {
                    if (s.height == this.height)
                    {
                        return s.start_bar_mark;
                    }
                }
                return next_mark;
            }
            /// <summary>
            /// Draws the left main bar only, with a shape that depends on storey_type. No bar is
            /// drawn when the kicker, lap, hook and text allowance do not fit below the storey
            /// height, but the bar label and leader are drawn in every case.
            /// </summary>
            private void draw_main_steel(DrawingLibrary lib, int index, Dictionary<string, vec> base_pts, string storey_type = "bottom", storey next_storey = null)
            {

                double hook_length = 300.0;//Total hook length
                double text_height = 100.0;//Height of main bar description text
                double cover = this.col.get_cover();

                //Set the points for the steel

                vec ptLeft1 = base_pts["left"].copy().translateX(2.0 * cover).translateY(this.kicker);
                // ptLeft1 and ptLeft2 run at twice the cover from the left face, from the kicker
                // up one lap length. ptLeft3 steps out to the cover line one hook length higher,
                // and ptLeft4 is the cover line at the storey top.
                vec ptLeft2 = ptLeft1.copy().translateY(this.overlap_factor * this.Section.main_bars_size);
                vec ptLeft3 = base_pts["left"].copy().translateX(cover).translateY(this.kicker + this.overlap_factor * this.Section.main_bars_size + hook_length);
                vec ptLeft4 = base_pts["left"].copy().translateX(cover).translateY(this.height);
                // Example: kicker 75, overlap 50 and 16 bars give 75 + 800 + 300 + 100 = 1275, so
                // a 3000 storey gets bars and a 1200 one does not.
                double min_ext = this.kicker + this.overlap_factor * this.Section.main_bars_size + hook_length + text_height;

                //Check if upper storey section is the same

                bool same_storey_dim = true;

                section curr_sec = this.Section;
                section sec2 = null;
                // The storey above is null only for the top storey, whose end types do not read
                // same_storey_dim.
                if (next_storey != null)
                {
                    sec2 = next_storey.Section;
                    // Only dim1 is compared, so a change in dim2 alone still counts as the same
                    // section for the bar shape. With no section above, draw stops at that
                    // storey and returns -1.
                    if (sec2 != null && curr_sec.dim1 != sec2.dim1)
                    {
                        // A different dim1 above replaces the straight run to the top with a bar
                        // bent into the section above.
                        same_storey_dim = false;
                    }
                }

                switch (storey_type)
                {
                    // The bottom and storey cases draw identical lines; they differ only in which
                    // index reaches them.
                    case "bottom":

                        if (min_ext < this.height)//Regular bottom storey
                        {
                            // With the same dim1 above, the bar runs straight from the hook to the
                            // top of the storey.
                            if (same_storey_dim)
                            {
                                //Same dimensions above and below,just draw a simple U-shaped steel
                                lib.drawLine(ptLeft1, ptLeft2, lib.GetLayer(this.steel_layer));

                                lib.drawLine(ptLeft2, ptLeft3, lib.GetLayer(this.steel_layer));

                                lib.drawLine(ptLeft3, ptLeft4, lib.GetLayer(this.steel_layer));
                            }
                            else
                            {
                                lib.drawLine(ptLeft1, ptLeft2, lib.GetLayer(this.steel_layer));

                                lib.drawLine(ptLeft2, ptLeft3, lib.GetLayer(this.steel_layer));

                                //Draw vertical steel until it meets the upper steel

                                double vert_shift = next_storey.slab_depth_left;

                                // Example: narrowing from 500 to 400 with a 150 slab gives
                                // max(200, 300) = 300 below the top, and an 80 slab gives max(200,
                                // 160) = 200. A section that widens or keeps dim1 uses the slab
                                // depth as it is.
                                if (curr_sec.dim1 > sec2.dim1)
                                {
                                    //Increased width can cause the length from the ending bars to be longer than a straight connecting steel, hence we need to increase the slab depth on this neighborhood

                                    vert_shift = next_storey.slab_depth_left * 2.0;


                                    vert_shift = Math.Max(200.0, vert_shift);//Ensure 200 slab minimum

                                }

                                // translateY here moves ptLeft4 itself, not a copy, so ptLeft4 is
                                // now lowered by vert_shift; the leader call after the switch does
                                // not read ptLeft4, so the change stays local to this branch.
                                var ptLeft4a = ptLeft4.translateY(-vert_shift);

                                lib.drawLine(ptLeft3, ptLeft4a, lib.GetLayer(this.steel_layer));
                                // The bent bar ends on the next section's left cover line at this
                                // storey's top, measured from this storey's centre as centre -
                                // sec2.dim1/2 + cover. Example: sec2 dim1 400 and cover 25 give
                                // 175 left of centre.
                                if (this.storey_offset == 0.0 && next_storey.storey_offset == 0.0)
                                {
                                    vec next_cen = Vectors.midpoint(base_pts["left"], base_pts["right"]).translateY(this.height).translateX(-sec2.dim1 / 2.0 + cover);
                                    lib.drawLine(ptLeft4a, next_cen, lib.GetLayer(this.steel_layer));
                                }
                                else
                                {
                                    // With offsets, both this storey's offset and the next
                                    // storey's offset are added to that end point.
                                    vec next_cen = Vectors.midpoint(base_pts["left"], base_pts["right"]).translateX(this.storey_offset).translateY(this.height).translateX(-sec2.dim1 / 2.0 + cover + next_storey.storey_offset);
                                    lib.drawLine(ptLeft4a, next_cen, lib.GetLayer(this.steel_layer));
                                }

                            }

                        }
                        break;

                    // A one-storey column ends its bar cover below the top and turns it inward
                    // along the top by half the width, with a 10 radius fillet at the bend.
                    case "bottom+end":
                        //Bottom plus end(column has only one storey)

                        if (min_ext < this.height)
                        {


                            lib.drawLine(ptLeft1, ptLeft2, lib.GetLayer(this.steel_layer));

                            lib.drawLine(ptLeft2, ptLeft3, lib.GetLayer(this.steel_layer));


                            //Draw ending bars

                            var b1 = lib.drawLine(ptLeft3, ptLeft4.copy().translateY(-cover), lib.GetLayer(this.steel_layer));

                            // b2 runs from the top end of b1 toward the centre by half the width.
                            var b2 = lib.drawLine(ptLeft4.copy().translateY(-cover), ptLeft4.copy().translateY(-cover).translateX(this.Section.dim1/2.0), lib.GetLayer(this.steel_layer));

                            lib.Fillet(b1, b2, 10.0, lib.GetLayer(this.steel_layer));
                        }
                        break;

                    // The top storey of a taller column gets the same hooked end as a one-storey
                    // column.
                    case "end":
                        //Top + end(column has multiple storeys)

                        if (min_ext < this.height)
                        {


                            lib.drawLine(ptLeft1, ptLeft2, lib.GetLayer(this.steel_layer));

                            lib.drawLine(ptLeft2, ptLeft3, lib.GetLayer(this.steel_layer));


                            //Draw ending bars
                            var b1 = lib.drawLine(ptLeft3, ptLeft4.copy().translateY(-cover), lib.GetLayer(this.steel_layer));
                            var b2 = lib.drawLine(ptLeft4.copy().translateY(-cover), ptLeft4.copy().translateY(-cover).translateX(this.Section.dim1/2.0), lib.GetLayer(this.steel_layer));
                            lib.Fillet(b1, b2, 10.0, lib.GetLayer(this.steel_layer));
                        }
                        break;

                    // Middle storeys draw the same shapes as the bottom case.
                    case "storey":
                        //Normal steel,continue from below storey

                        //This is not the last storey
                        if (min_ext < this.height)
                        {

                            if (same_storey_dim)
                            {
                                    lib.drawLine(ptLeft1, ptLeft2, lib.GetLayer(this.steel_layer));

                                    lib.drawLine(ptLeft2, ptLeft3, lib.GetLayer(this.steel_layer));

                                    lib.drawLine(ptLeft3, ptLeft4, lib.GetLayer(this.steel_layer));
                            }
                            else
                            {
                               

                                lib.drawLine(ptLeft1, ptLeft2, lib.GetLayer(this.steel_layer));

                                lib.drawLine(ptLeft2, ptLeft3, lib.GetLayer(this.steel_layer));

                                //Draw vertical steel until it meets the upper steel
                                
                                double vert_shift = next_storey.slab_depth_left;

                                if (curr_sec.dim1 > sec2.dim1)
                                {
                                    //Increased width can cause the length from the ending bars to be longer than a straight connecting steel, hence we need to increase the slab depth on this neighborhood

                                    vert_shift = next_storey.slab_depth_left * 2.0;


                                    vert_shift = Math.Max(200.0, vert_shift);//Ensure 200 slab minimum

                                }

                                // As in the bottom case, ptLeft4 itself is lowered here.
                                var ptLeft4a = ptLeft4.translateY(-vert_shift);

                                lib.drawLine(ptLeft3, ptLeft4a, lib.GetLayer(this.steel_layer));
                                if (this.storey_offset == 0.0 && next_storey.storey_offset == 0.0)
                                {

                                    vec next_cen = Vectors.midpoint(base_pts["left"], base_pts["right"]).translateY(this.height).translateX(-sec2.dim1 / 2.0 + cover);
                                    lib.drawLine(ptLeft4a, next_cen, lib.GetLayer(this.steel_layer));
                                }
                                else
                                {
                                    vec next_cen = Vectors.midpoint(base_pts["left"], base_pts["right"]).translateX(this.storey_offset).translateY(this.height).translateX(-sec2.dim1 / 2.0 + cover + next_storey.storey_offset);
                                    lib.drawLine(ptLeft4a, next_cen, lib.GetLayer(this.steel_layer));
                                }
                               
                            }

                        }




                        break;


                }

                // Passes min_ext as the length and text_height as the offset, so a bar that fits
                // is labelled 50 above ptLeft3, where the crank reaches the cover line.
                this.draw_main_steel_leader(lib, index, base_pts, min_ext, ptLeft3, text_height);


            }
        }
    }
}
