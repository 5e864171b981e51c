/*
 * Draws the link and main-bar leaders of a stub column in a footing detail and builds their label
 * strings. drawLinkLeader draws a double leader between a point just above the bottom bars and a
 * point below the column steel top. It then writes the main link label on one side and, for
 * link_type 1 with internal links, a secondary label on the other. get_main_links and
 * get_secondary_links count links from the leader length and the link spacing. Both advance the
 * shared ftg.bar_mark counter, so the order in which they are called fixes which mark each label
 * receives.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Linq;
using Autodesk.AutoCAD.EditorInput; // Editor

namespace StructCAD
{
    public partial class Details
    {
        public partial class stub_column
        {
            public void drawLinkLeader(DrawingLibrary lib, Vectors.vec center, double z_depth)
            {
                // Leader length passed to drawDoubleLeader.
                double len = 100;

                double cover = Section.cover();
                double B1_top = ftg.depth;
                
                // bottom:
                Vectors.vec endpt = center.copy().translateY(-B1_top + ftg.get_cover() + ftg.B2 * ftg.lib.Footing_Settings.rebar_scaling);

                // The B1 value replaces B2 in the offset when the footing is narrower than it is
                // long. For example, with depth 600, cover 75, B1 16 and scaling 1, endpt sits at
                // 600 less 75 less 16, which is 509 below center, and then rises 5 to 504.
                if (ftg.width < ftg.length)
                {
                    endpt = center.copy().translateY(-B1_top + ftg.get_cover() + ftg.B1 * ftg.lib.Footing_Settings.rebar_scaling);
                }
                endpt.translateY(5);

                // top:
                Vectors.vec steeltop = center.copy().translateY(z_depth - cover - ftg.lib.Footing_Settings.slab_depth );

                lib.drawDoubleLeader(endpt, steeltop, len, lib.GetLayer(steel_layer), lib.GetLayer(leader_layer), lib.GetDimStyle(dim_style), false);

                // texts:
                Vectors.vec leaderMidPt = Vectors.midpoint(center, steeltop);
                Vectors.vec dir = endpt.copy().sub(steeltop);
                // Unit vector across the leader. The main label sits 15 units to one side of the
                // anchor and the secondary label 15 units to the other.
                Vectors.vec right = dir.perpendicular2d().normalized();

                // The number of links is derived from the length of the drawn leader.
                double length = endpt.distance(steeltop);
                // get_main_links is called first, so it takes the next bar mark and the secondary
                // marks follow it.
                string str = get_main_links(length);

                int[] total = total_internal_links();
                // Both labels are rotated a quarter turn (pi/2 radians).
                double rotation = (Math.PI / 2);

                DBText mainLinks = lib.drawText(leaderMidPt.copy().translate(right.copy().scale(-15)), str, lib.GetLayer(text_layer),
                    lib.GetTextStyle(text_style), false, rotation);
                lib.alignText(mainLinks, "center+align", dir, 1, false);

                // The secondary label is drawn only for link_type 1 and only when at least one
                // internal link is counted.
                if (total[0] > 0 && Section.link_type == 1)
                {
                    string secondary_str = get_secondary_links(length, total);
                    DBText secLinks = lib.drawText(leaderMidPt.copy().translate(right.copy().scale(15)), secondary_str,
                        lib.GetLayer(text_layer), lib.GetTextStyle(text_style), false, rotation);

                    // The secondary label is aligned twice: first against the reversed side
                    // vector, then along the leader direction.
                    lib.alignText(secLinks, "center+alignY", right.copy().scale(-1), 2, false);
                    lib.alignText(secLinks, "center+align", dir, 1, false);
                }
            }
            /// <summary>
            /// Returns, in order, the total number of internal links, the middle links, the side
            /// links, and a 0 or 1 flag. The flag is 1 for type 0 sections whose two dimensions
            /// differ.
            /// </summary>
            private int[] total_internal_links()
            {
                int side_links = Section.get_side_links();
                int middle_links = Section.get_middle_links();

                int total_Internal = middle_links + side_links;

                // With link_type 1 and one side bar and one middle bar, the total is forced to 1
                // whatever the two link counts add up to.
                if (Section.link_type == 1 && Section.side_bars == 1 && Section.middle_bars == 1)
                {
                    total_Internal = 1; // special case
                }

                int has_other = 0;
                // A non-square rectangle has middle and side links of different shapes.
                if (Section.type == 0 && Section.dim1 != Section.dim2)
                {
                    has_other = 1;
                }

                return new int[] { total_Internal, middle_links, side_links, has_other };
            }
            private string get_secondary_links(double length, int[] t_data)
            {
                int total_internal = t_data[0];
                int middle_links = t_data[1];
                int side_links = t_data[2];
                int has_other = t_data[3];

                // The count is the leader length divided by the spacing, truncated, plus one, and
                // never less than 1. For example, length 450 and spacing 150 give 3 + 1 = 4 links.
                int t_links = (int)(length / Section.link_spacing);
                t_links++;

                t_links = Math.Max(1, t_links);

                int mark = 0;

                if (Section.link_type == 1)
                {
                    // Labels use "Nx" before the count only when there is more than one link of
                    // that kind. For example, 2 middle and 3 side links with 4 links each and a
                    // mark of 5 give "2x4" with mark 6, then "+3x4" with mark 7.
                    if (total_internal > 1) // 1 of the links is still the corners, standard details for other links (1_stack, 2_stack etc.)
                    {
                        if (has_other > 0)
                        {
                            mark = ftg.bar_mark;
                            // Two marks are reserved here: mark + 1 for middle links and mark + 2
                            // for side links. The counter moves by two even in the branches below
                            // that print only mark + 1.
                            ftg.bar_mark += 2; // to mark again
                            if (middle_links>0 && side_links > 0)
                            {
                                if (middle_links == 1 && side_links > 1)
                                {
                                    // it's 1 middle link, so draw it standalone
                                    string val = t_links.ToString() + Section.get_link_str(mark + 1);
                                    val += "+" + side_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 2);
                                    return val;
                                }
                                else if (side_links == 1 && middle_links > 1)
                                {
                                    // it's 1 side link, so draw it standalone
                                    string val = middle_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                                    val += "+" + t_links.ToString() + Section.get_link_str(mark + 2);
                                    return val;
                                }
                                else if (side_links == 1 && middle_links == 1)
                                {
                                    // it's 1 side link, so draw it standalone
                                    string val = t_links.ToString() + Section.get_link_str(mark + 1);
                                    val += "+" + t_links.ToString() + Section.get_link_str(mark + 2);
                                    return val;
                                }

                                string str = middle_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                                str += "+" + side_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 2);
                                
                                return str;
                            }
                            else if(side_links>0 && middle_links <= 0)
                            {
                                if (side_links == 1)
                                {
                                    return t_links.ToString() + Section.get_link_str(mark + 1);
                                }

                                return side_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                            }
                            else if(middle_links > 0 && side_links <= 0)
                            {
                                if (middle_links == 1)
                                {
                                    return t_links.ToString() + Section.get_link_str(mark + 1);
                                }
                                
                                return middle_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                            }

                            // single links
                            return total_internal.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                        }
                        else
                        {
                            // Without the flag, every internal link shares one mark, the next
                            // value of the counter.
                            ++ftg.bar_mark; // to mark again
                            return total_internal.ToString() + "x" + t_links.ToString() + Section.get_link_str(ftg.bar_mark);
                        }
                    }
                    else 
                    {
                        if (has_other > 0)
                        {
                            mark = ftg.bar_mark;
                            ftg.bar_mark += 2; // to mark again
                            if (middle_links > 0 && side_links > 0)
                            {
                                if (middle_links == 1 && side_links > 1)
                                {
                                    // it's 1 middle link, so draw it standalone
                                    string val = t_links.ToString() + Section.get_link_str(mark + 1);
                                    val += "+" + side_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 2);
                                    return val;
                                }
                                else if (side_links == 1 && middle_links > 1)
                                {
                                    // it's 1 side link, so draw it standalone
                                    string val = middle_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                                    val += "+" + t_links.ToString() + Section.get_link_str(mark + 2);
                                    return val;
                                }
                                else if (side_links == 1 && middle_links == 1)
                                {
                                    // it's 1 side link, so draw it standalone
                                    string val = t_links.ToString() + Section.get_link_str(mark + 1);
                                    val += "+" + t_links.ToString() + Section.get_link_str(mark + 2);
                                    return val;
                                }

                                string str = middle_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                                str += "+" + side_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 2);

                                return str;
                            }
                            else if (side_links > 0 && middle_links <= 0)
                            {
                                if (side_links == 1)
                                {
                                    return t_links.ToString() + Section.get_link_str(mark + 1);
                                }

                                return side_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                            }
                            else if (middle_links > 0 && side_links <= 0)
                            {
                                if (middle_links == 1)
                                {
                                    return t_links.ToString() + Section.get_link_str(mark + 1);
                                }

                                return middle_links.ToString() + "x" + t_links.ToString() + Section.get_link_str(mark + 1);
                            }
                            else if (total_internal == 1)
                            {
                                return t_links.ToString() + Section.get_link_str(mark + 1);
                            }
                        }
                        else
                        {
                            ++ftg.bar_mark; // to mark again
                            // When the total is not 1, control falls through to the rectangular
                            // string below, with the counter already advanced.
                            if (total_internal == 1) // 1 of the links is still the corners, standard details for other links (1_stack, 2_stack etc.)
                            {
                                return t_links.ToString() + Section.get_link_str(ftg.bar_mark);
                            }
                        }
                    }
                }
                
                // rectangular links:
                return t_links.ToString() + Section.links_str;
            }
            private string get_main_links(double length)
            {
                // Uses the same count as get_secondary_links: a length of 300 at a spacing of 100
                // gives 4 links.
                int t_links = (int)(length / Section.link_spacing); // this is the number of links
                t_links++;

                t_links = Math.Max(1, t_links);

                // The counter is advanced before formatting, so the label carries the new value.
                ++ftg.bar_mark; // to mark again

                return t_links.ToString() + Section.get_link_str(ftg.bar_mark);
            }
            public void drawMainSteelLeader(DrawingLibrary lib, Vectors.vec base_pt, double z_depth)
            {
                double len = 100;

                double cover = Section.cover();
                // Starts at the inner face on one side of the column, offset from x by half of
                // dim1 less the cover, and at half of z_depth.
                Vectors.vec steelpt = base_pt.copy().translateX(x - Section.dim1 / 2 + cover).translateY(z_depth / 2);

                // drawing tail
                steelpt = steelpt.translateY(-100);
                // Spans to the opposite inner face. For example, with dim1 300 and cover 40, the
                // points sit 110 either side of x.
                Vectors.vec steelpt2 = steelpt.copy().translateX(Section.dim1 - 2 * cover);

                // either first or last
                if (ftg.first_drawn == this)
                {
                    string label = get_main_label();
                    label = process_main_bar_mark(label);

                    DBText text = lib.drawText(steelpt.copy().translateX(-cover - 50), label, lib.GetLayer(text_layer), 
                        lib.GetTextStyle(text_style), false, 0);
                    lib.alignText(text, "left");

                    // The first value returned by MeasureText sets how far the leader reaches to
                    // meet the far end of the text.
                    double [] tm = lib.MeasureText(text);

                    lib.drawSingleLeader(steelpt, steelpt2, len, lib.GetLayer(steel_layer), lib.GetLayer(dim_layer),
                        lib.GetDimStyle(dim_style), false);

                    lib.drawLeader(steelpt2, steelpt.copy().translateX(-cover-50-tm[0]),
                        lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style));
                }
                else
                {
                    string label = get_main_label();
                    label = process_main_bar_mark(label);

                    DBText text = lib.drawText(steelpt2.copy().translateX(cover + 50), label, lib.GetLayer(text_layer),
                        lib.GetTextStyle(text_style), false, 0);
                    lib.alignText(text, "right");

                    double[] tm = lib.MeasureText(text);

                    // On the right-hand side the single leader is stretched past steelpt2 by the
                    // gap and the text measurement, and the plain leader runs back from steelpt2
                    // to steelpt.
                    lib.drawSingleLeader(steelpt, steelpt2.copy().translateX(cover + 50 + tm[0]), len, lib.GetLayer(steel_layer), 
                        lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), false);

                    lib.drawLeader(steelpt2, steelpt, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style));
                }
            }
           
            private string get_main_label()
            {
                // Returns the label of Section unchanged. drawMainSteelLeader then passes it
                // through process_main_bar_mark.
                return Section.get_main_label();
            }
        }
    }
}
