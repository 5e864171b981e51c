/*
 * Holds one section's size, shape and bar layout, parsed from strings such as "4T16" and "R8-150",
 * and draws outline lines and leader labels through a DrawingLibrary. updateInfo is the only place
 * the strings are parsed into numbers. The constructor, load_from_string and copy all reach it, so
 * the string fields and the numeric fields stay in step. Stringify and load_from_string round-trip
 * only the string forms through settings.section_data as JSON, and the numeric fields are rebuilt
 * on load. The static drawing methods add lines on setting.maxpan_layer and rotate each one about
 * center. AddLeaderLabel3 advances setting.steel_num, which carries bar numbering from one call to
 * the next.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using System;

using System.Collections.Generic;


namespace StructCAD
{
    public partial class Details
    {
        public partial class section
        {
            /// <summary>
            /// Used by cover() to read Section_Settings, so it must be set before cover() is
            /// called; the constructor sets it first.
            /// </summary>
            public DrawingLibrary lib;

            /// <summary>
            /// Not set by the constructor or copy(), so a new section has id 0; only
            /// load_from_string assigns it.
            /// </summary>
            public int id;

            /// <summary>
            /// Assigned nowhere here; the side and middle layouts are held in side_bars and
            /// middle_bars.
            /// </summary>
            public int main_bars;

            public double main_bars_size;

            /// <summary>
            /// Parsed from the count in the main string; updateInfo turns 0 into 4 when the bar
            /// size is positive.
            /// </summary>
            public int main_bars_number;

            /// <summary>
            /// Number of side bars as parsed; get_column_bars and get_main_label count each one
            /// twice, once per face.
            /// </summary>
            public int side_bars;

            public double side_bars_size;

            public int middle_bars;

            public double middle_bars_size;

            public int link_type; //0 single, 1 double links

            public double link_size;

            public double link_spacing;

            public int type; //0 rect, 1 circular

            public string name;

            public double dim1;

            public double dim2;

            /// <summary>
            /// Raw member string such as "Beam" or "Column"; element_type is derived from it in
            /// updateInfo.
            /// </summary>
            public string element_type_str = "Beam";

            public bool hatched = true;

            /// <summary>
            /// Raw shape string; type is set to 1 or 0 only for "Circular" or "Rectangular".
            /// </summary>
            public string type_name = "";

            /// <summary>
            /// String forms such as "4T16"; these, not the numeric fields, are what Stringify
            /// saves.
            /// </summary>
            public string main_bars_str;
            public string main_bar_type = "";

            public string side_bars_str;
            public string middle_bar_type = "";

            public string middle_bars_str;
            public string side_bar_type = "";

            public string links_str;
            public string link_bar_type = "";

            public string link_type_str;

            /// <summary>
            /// 0 for "Beam" and 1 for "Column"; any other member string leaves the earlier value
            /// unchanged.
            /// </summary>
            public int element_type;
            public int start_bar_mark;

            /// <summary>
            /// Lower bound for cover(); a larger library setting wins.
            /// </summary>
            public double default_cover = 25;

            public double cover()
            {
                // Larger of the two, for example a library cover of 20 gives 25 and a library
                // cover of 40 gives 40.
                return Math.Max(default_cover, this.lib.Section_Settings.cover);
            }

            /// <summary>
            /// Fixed value that does not depend on bar sizes or settings.
            /// </summary>
            public double min_spacing()
            {
                return 25;
            }

            /// <summary>
            /// Parameters are passed straight to updateInfo, so the same parse rules and parse
            /// exceptions apply here.
            /// </summary>
            public section(DrawingLibrary lib, string name, string member_type, string type,
                double dim1, double dim2,
                string main = "4T16", string side_bars = "0T16", string middle_bars = "0T16",
                string links = "R8-150", string link_type = "Double")
            {
                // lib is assigned before parsing, although updateInfo itself does not read it.
                this.lib = lib;
                this.updateInfo(name, member_type, type, dim1, dim2, main, side_bars, middle_bars, links, link_type);
            }

            public string Stringify()
            {
                // The id, name and strings are packed in the order the section_data constructor
                // takes them. Derived numbers such as main_bars_size are left out, because
                // updateInfo rebuilds them.
                settings.section_data s = new settings.section_data(id, name, element_type_str, type_name,
                   dim1, dim2, main_bars_str, side_bars_str, middle_bars_str, links_str, link_type_str);

                return Newtonsoft.Json.JsonConvert.SerializeObject(s);
            }

            public void load_from_string(string str)
            {
                // If the string deserializes to null, reading s.id below throws a
                // NullReferenceException.
                settings.section_data s = Newtonsoft.Json.JsonConvert.DeserializeObject<settings.section_data>(str);

                this.id = s.id;
                // lib is kept from this instance, since the JSON holds no library.
                this.updateInfo(s.name, s.element_type_str, s.type_name, s.dim1, s.dim2, s.main_bars_str, s.side_bars_str,
                    s.middle_bars_str, s.links_str, s.link_type_str);
            }

            /// <summary>
            /// Builds a fresh section from the stored strings, so the numeric fields are parsed
            /// again. The copy's id, hatched, default_cover and start_bar_mark take their defaults
            /// and are not copied.
            /// </summary>
            public Details.section copy()
            {
                Details.section s1 = new Details.section(this.lib, name, this.element_type_str, this.type_name,
                 dim1, dim2, main_bars_str, side_bars_str, middle_bars_str, links_str, link_type_str);

                return s1;
            }

            /// <summary>
            /// A rectangular section has 4 corner bars plus a pair for each side bar and each
            /// middle bar, for example 1 side and 2 middle gives 4 + 2 + 4 = 10. A circular section
            /// counts main_bars_number only for columns; any other combination returns 0.
            /// </summary>
            public int get_column_bars()
            {
                int bars = 0;
                if (this.type == 1 && this.element_type == 1)
                {
                    bars = this.main_bars_number;
                }
                else if (this.type == 0)
                {
                    bars = 4 + this.middle_bars * 2 + this.side_bars * 2;
                }
                return bars;
            }

            /// <summary>
            /// Rectangular sections scale both dims by 8 with a floor of 3200. For example, 300 by
            /// 600 gives {3200, 4800}. Circular sections use dim1 for both values, and any other
            /// type gives {500, 500}.
            /// </summary>
            public double[] get_bounds()
            {
                double[] val = {500,500};

                double dim1 = 0, dim2 = 0;
                if (this.type == 0)
                {
                    dim1 = this.dim1 * 8;
                    dim1 = Math.Max(3200, dim1);
                    dim2 = this.dim2 * 8;
                    dim2 = Math.Max(3200, dim2);
                    val = new double[] { dim1, dim2 };
                }
                if (this.type == 1)
                {
                    dim1 = this.dim1 * 8;
                    dim1 = Math.Max(3200, dim1);                    
                    val = new double[] { dim1, dim1 };
                }

                return val;
            }

            /// <summary>
            /// A bar_mark of 0 or below returns links_str as entered. Otherwise the mark is
            /// inserted with two digits, so "R8-150" with mark 7 becomes "R8-07-150".
            /// </summary>
            public string get_link_str(int bar_mark)
            {
                string str = this.links_str;

                if (bar_mark > 0)
                {
                    str = this.link_bar_type + this.link_size.ToString() + "-" + bar_mark.ToString("00") + "-" + this.link_spacing.ToString();
                }

                return str;
            }

            /// <summary>
            /// Multiples of 3 divide by 3, so 6 gives 2 (the multiple-of-3 test comes first, so 6
            /// never reaches the even branch). Other even counts halve, so 4 gives 2. Odd counts
            /// use the floor of half: 7 has half 3 and gives 2, and 5 has half 2 and gives 2.
            /// Counts of 11 (half 5), 0 and 1 give 0.
            /// </summary>
            public int get_middle_links()
            {
                int links = 0;
                if (this.middle_bars > 1)
                {
                    if (this.middle_bars % 3 == 0)
                    {
                        links = this.middle_bars / 3;
                    }
                    else if (this.middle_bars % 2 == 0)
                    {
                        links = this.middle_bars / 2;
                    }
                    else if (this.middle_bars % 2 != 0)
                    {
                        int half = this.middle_bars / 2;
                        if (half % 3 == 0)
                        {
                            links = half / 3 * 2;
                        }
                        else if (half % 2 == 0)
                        {
                            links = half / 2 * 2;
                        }
                    }
                }
                return links;
            }

            /// <summary>
            /// Same rules as get_middle_links, applied to side_bars. For example, 9 gives 3 and 8
            /// gives 4.
            /// </summary>
            public int get_side_links()
            {
                int links = 0;
                if (this.side_bars > 1)
                {
                    if (this.side_bars % 3 == 0)
                    {
                        links = this.side_bars / 3;
                    }
                    else if (this.side_bars % 2 == 0)
                    {
                        links = this.side_bars / 2;
                    }
                    else if (this.side_bars % 2 != 0)
                    {
                        int half = this.side_bars / 2;
                        if (half % 3 == 0)
                        {
                            links = half / 3 * 2;
                        }
                        else if (half % 2 == 0)
                        {
                            links = half / 2 * 2;
                        }
                    }
                }
                return links;
            }

            /// <summary>
            /// Each bar string is read through its regex's three groups. For main, side and middle,
            /// index 0 is the count, 1 is the letter and 2 is the size. For links, index 0 is the
            /// letter, 1 is the size and 2 is the spacing. A non-numeric count or size makes
            /// int.Parse or Double.Parse throw, partway through the update.
            /// </summary>
            public void updateInfo(string name, string member_type, string type,
                double dim1, double dim2,string main = "4T16", string side_bars = "0T16", string middle_bars = "0T16",
                string links = "R8-150", string link_type = "Double")
            {            
               
                this.main_bars_str = main;
                this.side_bars_str = side_bars;
                this.middle_bars_str = middle_bars;
                this.links_str = links;
                this.link_type_str = link_type;
                this.name = name;

                // Shape strings other than these two leave type at its earlier value, which is 0
                // for a new instance.
                if (type == "Circular")
                {
                    this.type = 1;
                }
                else if (type == "Rectangular")
                {
                    this.type = 0;
                }
                this.element_type_str = member_type;
                if (member_type == "Beam")
                {
                    this.element_type = 0;
                }
                else if (member_type == "Column")
                {
                    this.element_type = 1;
                }
                this.type_name = type;

                this.dim1 = dim1;
                this.dim2 = dim2;
                // The main, side and middle strings share one pattern, so "2T12" parses the same
                // way in any of them.
                List<string> main_types = DrawingLibrary.ExtractBars(main, @"(\d+)([A-Za-z])(\d+)", 3);
                List<string> side_types = DrawingLibrary.ExtractBars(side_bars, @"(\d+)([A-Za-z])(\d+)", 3);
                List<string> middle_types = DrawingLibrary.ExtractBars(middle_bars, @"(\d+)([A-Za-z])(\d+)", 3);
                List<string> links_type = DrawingLibrary.ExtractBars(links, @"([A-Za-z])(\d+)-(\d+)", 3);
                
                this.main_bars_size = Double.Parse(main_types[2]);
                this.main_bar_type = main_types[1];
                this.main_bars_number = int.Parse(main_types[0]);
                // "0T16" becomes 4 main bars, which matches the four corner bars counted
                // elsewhere. Side and middle counts are not adjusted this way.
                if (this.main_bars_number == 0 && this.main_bars_size > 0)
                {
                    this.main_bars_number = 4;
                }

                this.side_bars = int.Parse(side_types[0]);
                this.side_bar_type = side_types[1];
                this.side_bars_size = Double.Parse(side_types[2]);

                this.middle_bars = int.Parse(middle_types[0]);
                this.middle_bar_type = middle_types[1];
                this.middle_bars_size = Double.Parse(middle_types[2]);

                this.link_bar_type = links_type[0];
                this.link_size = Double.Parse(links_type[1]);
                this.link_spacing = Double.Parse(links_type[2]);

                // Strings other than "Single" and "Double" keep the earlier link_type.
                if (link_type == "Single")
                {
                    this.link_type = 0;
                }
                else if (link_type == "Double")
                {
                    this.link_type = 1;
                }
            }

            /// <summary>
            /// Rectangular labels merge groups whose sizes match. With T16 throughout, 1 side and 2
            /// middle give "10T16". Only the sizes are compared, not the side and middle letters.
            /// </summary>
            public string get_main_label()
            {
                string label = "";              
                if (this.type == 0)
                {
                    if (this.main_bars_size == this.middle_bars_size && this.side_bars_size == this.main_bars_size)
                    { 
                        int bars = 4 + 2 * this.side_bars + 2 * this.middle_bars;
                        label = bars.ToString() + this.main_bar_type + this.main_bars_size.ToString();
                    }
                    else
                    {
                        string all_label = "";
                        // When only the main and middle sizes match, middle pairs join the 4
                        // corners. For example, 2 middle and 1 side T12 give "8T16+2T12". A group
                        // with 0 bars is left out.
                        if (this.main_bars_size == this.middle_bars_size)
                        {
                            int bars_main = 4 + 2 * this.middle_bars;
                            string side_str = "+" + (this.side_bars * 2).ToString() + this.side_bar_type + this.side_bars_size.ToString();
                            if (this.side_bars == 0)
                            {
                                side_str = "";
                            }
                            all_label = bars_main.ToString() + this.main_bar_type + this.main_bars_size.ToString() + side_str;
                        }
                        else
                        {
                            // Each group is listed apart, as in "4T20+4T16+2T12". This branch is
                            // also taken when only main and side sizes match.
                            string middle_str = "+" + (this.middle_bars * 2).ToString() + this.middle_bar_type + this.middle_bars_size.ToString();
                            if (this.middle_bars == 0)
                            {
                                middle_str = "";
                            }
                            string side_str = "+" + (this.side_bars * 2).ToString() + this.side_bar_type + this.side_bars_size.ToString();
                            if (this.side_bars == 0)
                            {
                                side_str = "";
                            }
                            all_label = 4.ToString() + this.main_bar_type + this.main_bars_size.ToString() + middle_str + side_str;
                        }
                        label = all_label;
                    }
                }
                else if (this.type == 1)
                {
                    // Circular sections list main_bars_number alone, and the side and middle bars
                    // are ignored. Any other type returns "".
                    label = (this.main_bars_number).ToString() + this.main_bar_type + this.main_bars_size.ToString();
                }
                return label;
            }

            /// <summary>
            /// The same rules as get_middle_links and get_side_links, but without the count &gt; 1
            /// guard. Counts of 0 and 1 still give 0 here: 0 % 3 is 0, and 1 has half 0, which
            /// gives 0. Any side string other than "middle" uses side_bars.
            /// </summary>
            public int get_links(string side = "side")
            {
                int links = 0;
                if (side == "middle")
                {
                    if (this.middle_bars % 3 == 0)
                    {
                        links = this.middle_bars / 3;
                    }
                    else if (this.middle_bars % 2 == 0)
                    {
                        links = this.middle_bars / 2;
                    }
                    else if (this.middle_bars % 2 != 0)
                    {
                        int half = this.middle_bars / 2;
                        if (half % 3 == 0)
                        {
                            links = half / 3 * 2;
                        }
                        else if (half % 2 == 0)
                        {
                            links = half / 2 * 2;
                        }
                    }
                    return links;
                }
                if (this.side_bars % 3 == 0)
                {
                    links = this.side_bars / 3;
                }
                else if (this.side_bars % 2 == 0)
                {
                    links = this.side_bars / 2;
                }
                else if (this.side_bars % 2 != 0)
                {
                    int half = this.side_bars / 2;
                    if (half % 3 == 0)
                    {
                        links = half / 3 * 2;
                    }
                    else if (half % 2 == 0)
                    {
                        links = half / 2 * 2;
                    }
                }
                return links;
            }
        }

        /// <summary>
        /// Draws four lines with corners at pt and at the Translate offsets (m, 0), (0, -L) and (m,
        /// -L), where L = span - 2*e0. Each line is rotated by deg about center right after it is
        /// added. For example, span 5000 and e0 200 give L = 4600.
        /// </summary>
        public static void DrawMaxpan1(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec pt, double span,
            double bw, double m, double e, double e0, Vectors.vec center, double deg)
        {
            // applyRotation is given radians, so 90 degrees becomes about 1.5708.
            double rad = Math.PI * deg / 180;
            var line1 = lib.AddLine(pt, Translate(pt, m, 0), true, setting.maxpan_layer);
            lib.applyRotation(line1, rad, center, false);

            var line2 = lib.AddLine(Translate(pt, 0, -(span - 2 * e0)), Translate(pt, m, -(span - 2 * e0)), true, setting.maxpan_layer);
            lib.applyRotation(line2, rad, center, false);

            var line3 = lib.AddLine(pt, Translate(pt, 0, -(span - 2 * e0)), true, setting.maxpan_layer);
            lib.applyRotation(line3, rad, center, false);

            var line4 = lib.AddLine(Translate(pt, m, 0), Translate(pt, m, -(span - 2 * e0)), true, setting.maxpan_layer);
            lib.applyRotation(line4, rad, center, false);
        }

        /// <summary>
        /// Both end lines are always drawn. t chooses which long side is drawn in full: with t true
        /// it is the side at offset 0, and with t false it is the side at offset m. The other side
        /// gets only two stubs of length m, one at each end.
        /// </summary>
        public static void DrawMaxpan2(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec pt, double span,
            double bw, double m, double e, double e0, Vectors.vec center, double deg, Boolean t)
        {
            double rad = Math.PI * deg / 180;
            var line1 = lib.AddLine(pt, Translate(pt, m, 0), true, setting.maxpan_layer);
            lib.applyRotation(line1, rad, center, false);

            var line2 = lib.AddLine(Translate(pt, 0, -(span - 2 * e0)), Translate(pt, m, -(span - 2 * e0)), true, setting.maxpan_layer);
            lib.applyRotation(line2, rad, center, false);
            if (t)
            {
                var line3 = lib.AddLine(pt, Translate(pt, 0, -(span - 2 * e0)), true, setting.maxpan_layer);
                lib.applyRotation(line3, rad, center, false);

                // Stubs run from 0 to -m and from -L + m to -L. For example, L = 4600 and m = 300
                // give 0 to -300 and -4300 to -4600.
                var line4 = lib.AddLine(Translate(pt, m, 0), Translate(pt, m, -m), true, setting.maxpan_layer);
                lib.applyRotation(line4, rad, center, false);

                var line5 = lib.AddLine(Translate(pt, m, -(span - 2 * e0) + m), Translate(pt, m, -(span - 2 * e0)), true, setting.maxpan_layer);
                lib.applyRotation(line5, rad, center, false);
            }
            else
            {
                var line3 = lib.AddLine(pt, Translate(pt, 0, -m), true, setting.maxpan_layer);
                lib.applyRotation(line3, rad, center, false);

                var line4 = lib.AddLine(Translate(pt, 0, -(span - 2 * e0) + m), Translate(pt, 0, -(span - 2 * e0)), true, setting.maxpan_layer);
                lib.applyRotation(line4, rad, center, false);

                var line5 = lib.AddLine(Translate(pt, m, 0), Translate(pt, m, -(span - 2 * e0)), true, setting.maxpan_layer);
                lib.applyRotation(line5, rad, center, false);
            }
        }

        /// <summary>
        /// Like DrawMaxpan2, except both long sides get only the two end stubs of length m. That
        /// makes six lines, each rotated about center.
        /// </summary>
        public static void DrawMaxpan3(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec pt, double span,
            double bw, double m, double e, double e0, Vectors.vec center, double deg)
        {
            double rad = Math.PI * deg / 180;
            var line1 = lib.AddLine(pt, Translate(pt, m, 0), true, setting.maxpan_layer);
            lib.applyRotation(line1, rad, center, false);

            var line2 = lib.AddLine(Translate(pt, 0, -(span - 2 * e0)), Translate(pt, m, -(span - 2 * e0)), true, setting.maxpan_layer);
            lib.applyRotation(line2, rad, center, false);

            var line3 = lib.AddLine(pt, Translate(pt, 0, -m), true, setting.maxpan_layer);
            lib.applyRotation(line3, rad, center, false);

            var line4 = lib.AddLine(Translate(pt, 0, -(span - 2 * e0) + m), Translate(pt, 0, -(span - 2 * e0)), true, setting.maxpan_layer);
            lib.applyRotation(line4, rad, center, false);

            var line5 = lib.AddLine(Translate(pt, m, 0), Translate(pt, m, -m), true, setting.maxpan_layer);
            lib.applyRotation(line5, rad, center, false);

            var line6 = lib.AddLine(Translate(pt, m, -(span - 2 * e0) + m), Translate(pt, m, -(span - 2 * e0)), true, setting.maxpan_layer);
            lib.applyRotation(line6, rad, center, false);
        }

        /// <summary>
        /// data gives t and c, and data2 must hold at least four points, since entries 2 and 3 are
        /// the two label anchors. e1 and e2 set whether each end is drawn (0 draws it).
        /// setting.steel_num is advanced twice even when neither end is drawn.
        /// </summary>
        public static void AddLeaderLabel3(DrawingLibrary lib, settings.slab_settings setting, double span, double[] data, string dir,
            int e1, int e2, Vectors.vec[] data2, bool check, double m, double bw, int total = -1) 
        {            
            double t = data[0];
            double c = data[1];
            string other = null;
            string first_label;
            string second_label;
            // "x" places leaders and text along the y axis. Any other dir, not only "y", is
            // treated as the x case.
            if (dir == "x")
            {
                other = "y";
            }
            else
            {
                other = "x";
            }
            // For example, span 5000 and a hogging_factor of 0.25 give e = 1250 and offset = 125.
            double e = (setting.hogging_factor * span);
            double offset = 0.1 * e;
            Vectors.vec pt = data2[2];
            Vectors.vec pt2 = data2[3];
            if (!check)
            {
                // Without check, the count comes from get_slab_rebar_count for T1_spacing over
                // span, and both labels share it. The numbers differ by one, so steel_num 7 gives
                // "-07-" then "-08-".
                int bar_count = get_slab_rebar_count(setting.T1_spacing, span)[0];
                first_label = (bar_count).ToString() + setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.T1_spacing.ToString() + " T1";
                setting.steel_num++;
                second_label = bar_count.ToString() + setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.T1_spacing.ToString() + " T1";
                setting.steel_num++;
            }
            else if(total > 0)
            {
                // With a rib total the count is the top bars per rib times total + 1, for example
                // 3 bars and a total of 4 pans (5 ribs) give 15. Without it the count is left out
                // of the label.
                first_label = ((total+1) * setting.top_bars).ToString() + setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.top_bars.ToString() + " Per Rib/Top";
                setting.steel_num++;
                second_label = ((total + 1) * setting.top_bars).ToString() + setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.top_bars.ToString() + " Per Rib/Top";
                setting.steel_num++;
            }
            else
            {
                first_label = setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.top_bars.ToString() + " Per Rib/Top";
                setting.steel_num++;
                second_label = setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.top_bars.ToString() + " Per Rib/Top";
                setting.steel_num++;
            }
            Vectors.vec pt3, pt4;
            Vectors.vec text_pt2, text_pt, pt5, pt6;
            double donut_size;
            if (dir == "x")
            {
                // pt3 and pt4 sit span - 2*c apart along the second offset, because (-t + span/2 -
                // c) - (-t - span/2 + c) = span - 2*c. Both are shifted by (m + bw)/2.
                pt3 = Translate(pt, (-offset), (-t + span / 2 - c + (m + bw) / 2));
                pt4 = Translate(pt, (-offset), (-t - span / 2 + c + (m + bw) / 2));
                text_pt = Translate(pt, (-offset), (m + bw));
                pt5 = Translate(pt2, offset, (-t + span / 2 - c + (m + bw) / 2));
                pt6 = Translate(pt2, offset, (-t - span / 2 + c + (m + bw) / 2));
                text_pt2 = Translate(pt2, offset, (m + bw));
            }
            else
            {
                // The "y" case swaps the axes. The leader runs along the first offset, the second
                // offset is +offset at pt and -offset at pt2, and the text is placed at -(m + bw).
                pt3 = Translate(pt, (t - span / 2 + c - (m + bw) / 2), offset);
                pt4 = Translate(pt, (t + span / 2 - c - (m + bw) / 2), offset);
                text_pt = Translate(pt, (-(m + bw)), offset);
                pt5 = Translate(pt2, (t - span / 2 + c - (m + bw) / 2), -offset);
                pt6 = Translate(pt2, (t + span / 2 - c - (m + bw) / 2), -offset);
                text_pt2 = Translate(pt2, (-(m + bw)), -offset);
            }
            // 2% of span, clamped to 30 to 50. For example, span 1000 gives 30, span 2000 gives
            // 40, and span 5000 gives 100, which is capped to 50.
            donut_size = Math.Max(0.02 * span, 30);
            if (donut_size > 50)
            {
                donut_size = 50;
            }
            if (e1 == 0)
            {
                // DrawLeader2 is called once in each direction with the endpoints swapped, so both
                // ends of pt3–pt4 get the same treatment.
                DrawLeader2(lib, setting, pt3, pt4, other);
                DrawLeader2(lib, setting, pt4, pt3, other);
                lib.drawDonut(text_pt, donut_size, lib.GetLayer(setting.leader_layer));
                DrawText(lib, setting, text_pt, first_label, other, false);
            }
            if (e2 == 0)
            {
                DrawLeader2(lib, setting, pt5, pt6, other);
                DrawLeader2(lib, setting, pt6, pt5, other);
                DrawText(lib, setting, text_pt2, second_label, other, false);
                lib.drawDonut(text_pt2, donut_size, lib.GetLayer(setting.leader_layer));
            }
        }
    }
}
