/*
 * Holds one footing's plan size, depth, reinforcement diameters and spacings, and its list of stub
 * columns, and turns that state into AutoCAD geometry and JSON text. Stringify and
 * load_from_string round-trip it through settings.footing_data, and each stub serializes itself
 * into a string inside that record. The stub helpers keep each stub's id equal to its list
 * position by calling generateStubIds after they change the list. draw copies layer and style
 * names from lib.Footing_Settings, then draws the plan outline, dimensions, rebar and section
 * base, then each stub from left to right.
 */
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using static StructCAD.Vectors;

namespace StructCAD
{
    public partial class Details
    {
        public partial class footing
        {
            //variables     
            public int id;
            public string name = "FOOTING";
            /// <summary>
            /// Lower bound for the cover: get_cover never returns less than this, even when the
            /// settings ask for less.
            /// </summary>
            public double default_cover = 50;
            public DrawingLibrary lib;
            /// <summary>
            /// min_depth is saved by Stringify, restored by load_from_string and carried over by
            /// copy.
            /// </summary>
            public double footing_spacing = 1000, min_depth = 1200;
            public List<stub_column> stubs;
            public double width, length, depth;
            public bool has_top_bars = true;
            public string bar_type = "T";
            /// <summary>
            /// Diameters in millimetres and bar spacings; B is the bottom layer and T the top
            /// layer, and 1 and 2 are the two bar directions.
            /// </summary>
            public double B1 = 12, B2 = 12, T1 = 12, T2 = 12,
                B1_spacing = 250, B2_spacing = 250, T1_spacing = 250, T2_spacing = 250, B1_count = 0, B2_count = 0, T1_count = 0, T2_count = 0;


            /// <summary>
            /// Bar labels such as "T12"; load_bars parses diameters from these, and
            /// load_from_string rebuilds them from bar_type and the diameters.
            /// </summary>
            public string B1_str = "T12", B2_str = "T12", T1_str = "T12", T2_str = "T12";



            /// <summary>
            /// Layer and style names, all "0" until draw copies them from lib.Footing_Settings.
            /// </summary>
            string label_layer = "0", label_text_style = "0", struct_layer = "0", steel_layer = "0", dim_layer = "0", dim_style = "0", text_style = "0",
                        text_layer = "0", hatch_style = "0", leader_layer = "0", text_style_bigger = "0";

            //steel count
            public int bar_mark = 1, b1_bar_mark = 0, b2_bar_mark = 0, t1_bar_mark = 0, t2_bar_mark = 0;

            //drawing
            public stub_column first_drawn = null, previous_drawn = null;



            //constructors

            public footing(DrawingLibrary lib, string name,
                double length = 1000, double width = 1000, double depth = 400,
                double B1 = 12, double B2 = 12,
                double B1_spacing = 250, double B2_spacing = 250, bool has_top_bars = true,
                double T1 = 12, double T2 = 12, double T1_spacing = 250, double T2_spacing = 250)
            {
                // lib is set before anything else, because get_cover and draw read their settings
                // through it.
                this.lib = lib;
                // updateInfo never touches the stub list, so the list is created here and a new
                // footing starts with no stubs.
                updateInfo(name, length, width, depth, B1, B2, B1_spacing, B2_spacing, has_top_bars, T1, T2, T1_spacing, T2_spacing);
                stubs = new List<stub_column>();
            }

            //functions
            public void updateInfo(string name, double length = 1000, double width = 1000, double depth = 400,
                double B1 = 12, double B2 = 12,
                double B1_spacing = 250, double B2_spacing = 250, bool has_top_bars = true,
                double T1 = 12, double T2 = 12, double T1_spacing = 250, double T2_spacing = 250)
            {

                // The B1_str to T2_str labels are left as they are here, so after changing a
                // diameter they still hold the old label until they are rebuilt or set.
                this.name = name;
                this.width = width;
                this.length = length;
                this.depth = depth;
                this.has_top_bars = has_top_bars;
                this.B1 = B1;
                this.B2 = B2;
                this.T1 = T1;
                this.T2 = T2;
                this.T1_spacing = T1_spacing;
                this.T2_spacing = T2_spacing;
                this.B1_spacing = B1_spacing;
                this.B2_spacing = B2_spacing;

            }



            public string Stringify()
            {
                //create list of stub column stringify
                //create settings.footing_data 
                //jsonconvert
                string[] strs = new string[stubs.Count];
                // With no stubs the array stays empty, and an empty stub list is serialized.
                if (stubs.Count > 0)
                {
                    int i = 0;
                    foreach (stub_column sc in stubs)
                    {
                        strs[i] = sc.Stringify();
                        i++;
                    }
                }
                // Only the values passed to footing_data are saved; the bar labels are not, and
                // load_from_string rebuilds them from the diameters.
                return JsonConvert.SerializeObject(new settings.footing_data(id, name, strs, B1, B2, B1_spacing, B2_spacing, has_top_bars, T1, T2, T1_spacing, T2_spacing, length, width, depth, min_depth));
            }

            public void load_from_string(string str, List<section> sectionTable)
            {
                // A null string leaves the footing exactly as it was.
                if (str == null)
                {
                    return;
                }

                settings.footing_data ftg = JsonConvert.DeserializeObject<settings.footing_data>(str);

                id = ftg.id;
                name = ftg.name;
                has_top_bars = ftg.has_top_bars;
                B1 = ftg.B1;
                B2 = ftg.B2;
                T1 = ftg.T1;
                T2 = ftg.T2;
                T1_spacing = ftg.T1_spacing;
                T2_spacing = ftg.T2_spacing;
                B1_spacing = ftg.B1_spacing;
                B2_spacing = ftg.B2_spacing;
                // Labels are bar_type followed by the diameter, so "T" with 12 gives "T12".
                B1_str = bar_type + B1; B2_str = bar_type + B2; T1_str = bar_type + T1; T2_str = bar_type + T2;

                depth = ftg.depth;
                width = ftg.width;
                length = ftg.length;
                min_depth = ftg.min_depth;

                // Loaded stubs are appended to whatever is already in stubs; nothing is cleared
                // first.
                foreach (string strl in ftg.stubs)
                {
                    // Each stub is first built at the centre of the footing (half length, half
                    // width) with an empty name, and its own load_from_string then sets it from
                    // the saved text.
                    stub_column sc = new stub_column(length / 2, width / 2, this, "");
                    sc.load_from_string(strl, this, sectionTable);
                    stubs.Add(sc);
                }
            }

            public void load_bars()
            {

                // The pattern captures the digits after a T, and the first returned entry is
                // parsed, so "T16" is meant to give 16.
                T1 = double.Parse(DrawingLibrary.ExtractBars(T1_str, @"T(\d+)")[0]);
                T2 = double.Parse(DrawingLibrary.ExtractBars(T2_str, @"T(\d+)")[0]);
                B1 = double.Parse(DrawingLibrary.ExtractBars(B1_str, @"T(\d+)")[0]);
                B2 = double.Parse(DrawingLibrary.ExtractBars(B2_str, @"T(\d+)")[0]);
            }
            /// <summary>
            /// Finds a stub by id; with remove set, it also takes the stub out of the list and
            /// renumbers the rest. Returns null when no stub has that id.
            /// </summary>
            public stub_column getStub(int id, bool remove = false)
            {
                foreach (stub_column sc in stubs)
                {
                    if (sc.id == id)
                    {
                        if (remove)
                        {
                            stubs.Remove(sc);
                            // Renumbering shifts later stubs down: with ids 0, 1, 2, removing 1
                            // leaves ids 0, 1. Returning right after this keeps the loop from
                            // running on the changed list.
                            generateStubIds();
                        }
                        return sc;
                    }
                }
                return null;
            }

            public stub_column copyStub(int id)
            {
                foreach (stub_column sc in stubs)
                {
                    if (sc.id == id)
                    {
                        // The new stub is placed at the same x and y with the same name, section
                        // and kicker. It goes on the end of the list, so after renumbering its id
                        // is Count - 1.
                        stub_column sc1 = new stub_column(sc.x, sc.y, this, sc.name, sc.Section, sc.kicker);

                        stubs.Add(sc1);
                        generateStubIds();
                        return sc1;
                    }
                }
                return null;
            }
            public double get_cover()
            {
                // The larger of the 50 mm floor and the configured cover: a setting of 40 gives
                // 50, and 75 gives 75.
                return System.Math.Max(default_cover, lib.Footing_Settings.cover);



            }

            public stub_column addStub(double x, double y, section sec = null, string name = "Level")
            {
                // Appending and then renumbering gives the new stub id Count - 1.
                stub_column sc = new stub_column(x, y, this, name, sec);

                stubs.Add(sc);
                generateStubIds();
                return sc;
            }

            void copyStubsInto(footing ftg)
            {
                // The target's stubs are replaced, not merged.
                ftg.stubs.Clear();
                foreach (stub_column sb in stubs)
                {
                    // Each new stub is built with ftg as its footing, so it belongs to the copy.
                    stub_column sb1 = new stub_column(sb.x, sb.y, ftg, sb.name, sb.Section, sb.kicker);
                    ftg.stubs.Add(sb1);
                }
                ftg.generateStubIds();
            }
            public footing copy()
            {

                // The constructor takes neither the bar labels nor min_depth, so those are set on
                // the copy right after it is built.
                footing copy = new footing(this.lib, name, length, width, depth, B1, B2, B1_spacing, B2_spacing, has_top_bars, T1, T2, T1_spacing, T2_spacing);
                copy.T1_str = T1_str;
                copy.T2_str = T2_str;
                copy.B1_str = B1_str;
                copy.B2_str = B2_str;
                copy.min_depth = min_depth;

                // Stubs are rebuilt last, once the copy holds the right size, because each new
                // stub is created against the copy.
                copyStubsInto(copy);

                return copy;
            }

            public void removeStub(int id)
            {
                foreach (stub_column sb in stubs)
                {
                    if (sb.id == id)
                    {
                        // Unlike getStub with remove, this leaves the other ids unrenumbered, so
                        // gaps can remain until generateStubIds runs.
                        stubs.Remove(sb);
                        return;
                    }
                }
            }

            public void generateStubIds()
            {
                // Ids run 0 to Count - 1 in list order, so any id held from before a change may
                // now name a different stub.
                int id = 0;

                foreach (stub_column sb in stubs)
                {
                    sb.id = id;
                    id++;
                }
            }
            public bool pre_check()
            {
                // Fails as soon as any stub has no section. An empty stub list passes.
                foreach (stub_column stb in stubs)
                {
                    if (stb.Section == null)
                    {
                        return false;
                    }
                }

                return true;
            }
            public List<stub_column> get_sort_x()
            {
                // These return new lists sorted in ascending order, and OrderBy keeps stubs with
                // equal keys in their list order.
                return stubs.OrderBy(a => a.x).ToList();
            }
            public List<stub_column> get_sort_y()
            {
                return stubs.OrderBy(a => a.y).ToList();
            }

            public double get_hook_height()
            {
                double cover = get_cover(), V; ;
                V = depth - (2 * cover) - (4 * cover);

                if (has_top_bars)
                {
                    double minV = System.Math.Max(10 * B1, 10 * T1);
                    // With top bars the leg is half the depth between covers less one cover, at
                    // least 10 diameters: depth 600, cover 50 gives 500 / 2 - 50 = 200, raised to
                    // 250 for 25 mm bars.
                    V = (depth - (2 * cover)) / 2 - cover;
                    V = System.Math.Max(minV, V);
                    // The leg is capped at the depth between covers.
                    V = System.Math.Min(V, depth - (2 * cover));
                }
                else
                {
                    // Without top bars the leg is the depth between covers: depth 400 and cover 50
                    // give 300; 12 × B1 is 144 for 12 mm bars, and the final cap keeps it at 300.
                    V = depth - (2 * cover);
                    V = System.Math.Max(12 * B1, V);
                    V = System.Math.Min(V, depth - (2 * cover));
                }

                return V;
            }

            public int draw(vec position)
            {

                // Bar marks and the first and previous drawn stubs start fresh on every draw.
                bar_mark = 1;
                first_drawn = null;
                previous_drawn = null;


                //get reference point
                double cover = get_cover();
                vec ref_pt = position.copy();

                // position is the plan centre, and rec_pt is the top-left corner: length 2000 and
                // width 1500 at (0,0) give (-1000,750), with bottom_right at (1000,-750).
                vec rec_pt = ref_pt.copy().translate(new vec(-length / 2, width / 2, 0));
                vec top_left = rec_pt.copy(), top_right = rec_pt.copy().translateX(length),
                bottom_left = rec_pt.copy().translateY(-width), bottom_right = bottom_left.copy().translateX(length);

                // The names are copied before any drawing so that the helpers called below use the
                // current settings.
                settings.footing_settings sett = lib.Footing_Settings;
                label_layer = sett.label_layer;
                label_text_style = sett.label_text_style;
                struct_layer = sett.struct_layer;
                steel_layer = sett.steel_layer;
                dim_layer = sett.dim_layer;
                dim_style = sett.dim_style;
                text_style = sett.text_style;
                text_layer = sett.text_layer;
                hatch_style = sett.hatch_style;
                leader_layer = sett.leader_layer;
                text_style_bigger = sett.section_text_style;

                lib.drawRectangle(rec_pt, length, width, lib.GetLayer(struct_layer), 0, false);

                // dims[0] is passed to drawBase, and dims[1] is handed to every stub's draw.
                vec[] dims = drawMainPlanDimensions(ref_pt, rec_pt, top_left, top_right, bottom_left, bottom_right);
                vec right_overhang = dims[0];



                //place_rebar
                place_rebar(rec_pt);

                vec footing_base = drawBase(rec_pt, right_overhang);// top-left corner of the footing in section


                //draw stub columns 

                vec rfPosition = null;

                int index = 0;


                // Stubs are drawn from left to right in x, and index is each stub's position in that
                // order.
                List<stub_column> st = get_sort_x();



                foreach (stub_column s in st)
                {
                    // Hitting a stub without a section stops drawing and returns -1, after the
                    // footing and any stubs to its left are already drawn. pre_check finds the
                    // same case before drawing starts.
                    if (s.Section == null)
                    {
                        return -1;
                    }
                    s.loadSettings();


                    // Stub x runs right from the top-left corner, and y runs downward, which is
                    // why it is negated: x 500 and y 300 lie 500 right of and 300 below rec_pt.
                    rfPosition = rec_pt.copy().translate(new vec(s.x, -s.y, 0));
                    s.draw(rec_pt, rfPosition, index, footing_base, dims[1], st);
                    index++;
                }

                // 1 means every stub was drawn.
                return 1;

            }
        }
    }
}
