/*
 * Draws slab reinforcement details into the AutoCAD database through DrawingLibrary. It handles a
 * solid slab (draw_solid) and a slab laid out as pans and ribs (draw_maxpan). Each entry point
 * reads the shared slab settings, asks for two corners taken as top-left and bottom-right, and
 * derives the slab size. DrawMainSteel or get_maxpan_offset_data_pts then yields each bar set's
 * end tips and leader points; the secondary-steel and leader methods read these, so they must run
 * afterwards, and AddLabel writes the slab name along the diagonal last. The settings' steel_num
 * is the running bar mark: mark labels read it and then advance it.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace StructCAD
{

    public partial class Details
    {
        /// <summary>
        /// Prompts for two slab corners and draws a solid slab's bars in both directions, their
        /// secondary lines, mark leaders and the slab name. edges needs four entries: [0] and [1]
        /// are the start and finish ends of the x bars, [2] and [3] those of the y bars. A value of
        /// 1 gives a bent end with an optional hook, any other value a hogging bar, and 0 also gets
        /// a T1 leader. Nothing is drawn if corner picking throws or returns null.
        /// </summary>
        public static void draw_solid(DrawingLibrary lib, int[] edges)
        {

            settings.slab_settings settings = lib.Slab_Settings;

            // Bar marks start at 1: a zero or negative counter is reset before any label takes a
            // mark.
            if (settings.steel_num <= 0)
            {
                settings.steel_num = 1;
            }

            double thickness = settings.thickness;
            double cover = settings.cover;

            double[] data = new double[2];

            // data[0] is the gap between bottom and top bar levels, thickness less a cover on each
            // face; thickness 200 and cover 25 give 150. data[1] is the cover, used as the end
            // inset of every bar and leader.
            data[0] = (thickness - 2.0 * cover);
            data[1] = cover;




            Vectors.vec[] cornerPoints;
            Vectors.vec p1, p2;
            double width, height;

            try
            {
                // The final true argument is passed to the prompt helper unchanged. Any exception,
                // including the null check below, ends the command quietly with nothing drawn.
                cornerPoints = lib.promptLibrary.GetPointCorners("Pick left top corner of slab", 
                                                                  "Pick right bottom corner of slab", 
                                                                  true);

                if (cornerPoints == null) throw new Exception("Wrong point data");
                p1 = cornerPoints[0];
                p2 = cornerPoints[1];
            }
            catch (Exception)
            {
                return;
            }

            // Absolute differences make the size independent of pick order, but the corners below
            // are still built from p1 as the top-left point, so the slab always extends right and
            // down from p1.
            width = Math.Abs(p2.x - p1.x);
            height = Math.Abs(p2.y - p1.y);

            Vectors.vec topRight = p1.copy().translateX(width);
            Vectors.vec bottomLeft = p1.copy().translateY(-height);

            // midpoints of the left and top edges of the slab
            Vectors.vec x = Vectors.midpoint(p1, bottomLeft);
            // x is where the x bars start (they run right from the left edge) and y where the y
            // bars start (they run down from the top edge).
            Vectors.vec y = Vectors.midpoint(p1, topRight);



            Vectors.vec[] dt1;
            Vectors.vec[] dt2;

            bool has_B1 = settings.has_B1;
            bool has_B2 = settings.has_B2;
            bool has_T1 = settings.has_T1;



            bool short1, short2;

            // short1 and short2 mark which bar set spans the shorter dimension; exactly one is
            // true, and a square slab counts its y bars as short.
            if (width < height)
            {
                short1 = true;
                short2 = false;

            }
            else
            {
                short1 = false;
                short2 = true;
            }

            // Both calls draw bars and return {c1, c2, call_1, call_2}: the tips of the start and
            // finish end bars and the points where their leaders attach. The secondary steel and
            // every leader call below read these arrays, so they must follow both calls.
            dt1 = DrawMainSteel(lib, settings, x, width, data, "x",
                                edges[0], edges[1],
                                settings.left_beam, settings.right_beam, short1);
            dt2 = DrawMainSteel(lib, settings, y, height, data, "y",
                                edges[2], edges[3],
                                settings.top_beam, settings.bottom_beam, short2);

            // Adds lines only when hooks, T1, T2 and a bottom layer are all enabled.
            DrawSecSteel(lib, settings, dt1, dt2, short1, short2, edges);

            // Donut size is 2% of the longer side, kept between 30 and 50: a 2000 side gives 40, a
            // 4000 side gives 80 and is clamped to 50, and 1000 gives 20 and is raised to 30.
            double donut = Math.Max(0.02 * Math.Max(width, height), 30);
            if (donut > 50)
            {
                donut = 50;
            }

            // leaders drawing
            if ((short2 && has_B1) || (!short2 && has_B2))
            {
                // The x bars get a bottom leader when the bottom layer paired with short2 is
                // enabled: B1 if the y bars are short, B2 otherwise; the y call below mirrors this
                // with short1. Each call consumes one mark, or two when it writes a T2 label.
                AddLeaderLabel(lib, settings, donut, x, width, data, "x", edges[0], edges[1], short1, dt1);
            }

            if ((short1 && has_B1) || (!short1 && has_B2))
            {
                AddLeaderLabel(lib, settings, donut, y, height, data, "y", edges[2], edges[3], short2, dt2);
            }

            if (has_T1)
            {
                // Top T1 leaders for each set run across the other dimension: the x bars' leader
                // is measured over the height and the y bars' over the width. With check false
                // each call consumes two marks unless the slab is secondary.
                AddLeaderLabel2(lib, settings, donut, height, data, "x", edges[0], edges[1], dt1, false);
                AddLeaderLabel2(lib, settings, donut, width, data, "y", edges[2], edges[3], dt2, false);
            }

            // The two corners passed below are bottom-left and top-right, so the name is written
            // along that diagonal, turned about the slab centre.
            Vectors.vec center = Vectors.midpoint(bottomLeft, topRight);

            // add slab name label
            Details.AddLabel(lib, settings,
                           Translate(center, -width / 2, -height / 2),
                           Translate(center, width / 2, height / 2),
                           center);
        }

        /// <summary>
        /// When has_label is set, writes the label between two opposed leaders along the line from
        /// p1 to p2, turned about center. Everything is first drawn horizontally through center
        /// with the leaders as long as p1–p2, then rotated by that line's angle.
        /// </summary>
        public static void AddLabel(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec p1, Vectors.vec p2, Vectors.vec center)
        {
            if (setting.has_label)
            {
                string label = setting.label;
                // width is the full p1–p2 distance, so on a 4000 by 3000 slab with p1 and p2 at
                // opposite corners the leaders cover the 5000 diagonal.
                double width = p1.distance(p2);

                //leader
                Vectors.vec z = Translate(center, -width / 2, 0);
                Vectors.vec z2 = Translate(center, width / 2, 0);

                // The leader is drawn twice with its ends swapped, so each end gets a leader and
                // an extension tick; both returned pairs are kept for the rotation below.
                Entity[] e1 = DrawLeader2(lib, setting, z, z2, "x");
                Entity[] e2 = Details.DrawLeader2(lib, setting, z2, z, "x");

                //text drawing
                DBText textEntity;
                // The text starts 30% of the way from z to z2, 1500 along a 5000 span, before
                // DrawText adds its own offset.
                Vectors.vec p3 = z2.copy().sub(z);
                p3.scale(0.3);
                textEntity = Details.DrawText(lib, setting, z.copy().add(p3), label, "x", false);
                // A temporary line from p1 to p2 exists only to read its Angle, the XY-plane angle
                // in radians, and is deleted straight after. From bottom-left to top-right of a
                // 4000 by 3000 rectangle that is atan(3000/4000), about 0.64 rad.
                Autodesk.AutoCAD.DatabaseServices.Line line = lib.AddLine(p1, p2, true, setting.struct_layer);
                double ang = line.Angle;
                lib.deleteObject(line.Id);

                // All five entities turn by the same angle about the same center, so their layout
                // is kept. DrawText returns null only for a dir other than x or y, and x is passed
                // here.
                lib.applyRotation(e1[0], ang, center);
                lib.applyRotation(e1[1], ang, center);
                lib.applyRotation(e2[0], ang, center);
                lib.applyRotation(e2[1], ang, center);
                lib.applyRotation(textEntity, ang, center);
            }

        }

        /// <summary>
        /// Draws top T1 leaders at the continuous ends of one bar set and writes their mark text.
        /// data2 is the array from DrawMainSteel or get_maxpan_offset_data_pts, and only its leader
        /// points [2] and [3] are used. The leaders run across dir, so they and their text use the
        /// other axis dir2. check selects the per-rib text built from top_bars in place of a
        /// counted T1 text.
        /// </summary>
        public static void AddLeaderLabel2(DrawingLibrary lib, settings.slab_settings setting, double donut, double span, double[] data, string dir, int e1, int e2, Vectors.vec[] data2, bool check)
        {

            double c = data[0];
            double m = data[1];

            // leader direction variable

            string dir2 = null;
            if (dir == "x")
            {
                dir2 = "y";
            }
            else
            {
                dir2 = "x";
            }

            // Leaders sit 10% of the hogging length outward from the leader points, toward the
            // nearer end of the slab: factor 0.25 and span 3000 give hl 750 and hls 75.
            double hl = setting.hogging_factor * span;
            double hls = 0.1 * hl;

            // temporary translation vectors
            Vectors.vec d1, d2, d3, d4, d5, d6;

            string text_1 = "";
            string text_2 = "";


            if (!check)
            {


                // A secondary slab leaves both texts empty and takes no marks here; the drawing
                // blocks below skip it as well.
                if (!setting.is_secondary)
                {

                    int bar_count = Details.get_slab_rebar_count(setting.T1_spacing, span)[0];

                    // Both ends share one count from get_slab_rebar_count over the span but take
                    // consecutive marks, such as 03 and 04 ("00" pads to two digits). steel_num
                    // therefore advances by two even if an end is not drawn below.
                    text_1 = bar_count.ToString() + setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.T1_spacing.ToString() + " T1";
                    setting.steel_num = (setting.steel_num + 1);

                    text_2 = bar_count.ToString() + setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.T1_spacing.ToString() + " T1";
                    setting.steel_num = (setting.steel_num + 1);


                }
            }
            else
            {
                // The per-rib form writes a count of 0 and top_bars in place of the spacing. It
                // takes two marks whatever is_secondary is, although nothing is drawn for a
                // secondary slab.
                int bar_count = 0;

                text_1 = bar_count.ToString() + setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.top_bars.ToString() + " Per Rib/Top";
                setting.steel_num = (setting.steel_num + 1);

                text_2 = bar_count.ToString() + setting.T1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.top_bars.ToString() + " Per Rib/Top";
                setting.steel_num = (setting.steel_num + 1);

            }




            if (dir == "x")
            {

                // For x the leader is vertical. It spans the span less cover at each end and is
                // shifted down by c: span 3000, m 25 and c 150 put d1 1325 above and d3 1625 below
                // the leader point, 2950 apart. d5 and d6 stay level with the leader points and
                // carry the donut and text.
                d1 = Translate(data2[2], -hls, -c + span / 2 - m);
                d3 = Translate(data2[2], -hls, -c - span / 2 + m);
                d5 = Translate(data2[2], -hls, 0);
                d2 = Translate(data2[3], hls, -c + span / 2 - m);
                d4 = Translate(data2[3], hls, -c - span / 2 + m);
                d6 = Translate(data2[3], hls, 0);

            }
            else
            {
                // For y the same layout turns horizontal and the signs flip: c is added, and hls
                // moves up at the start end and down at the finish end.
                d1 = Translate(data2[2], c - span / 2 + m, hls);
                d3 = Translate(data2[2], c + span / 2 - m, hls);
                d5 = Translate(data2[2], 0, hls);
                d2 = Translate(data2[3], c - span / 2 + m, -hls);
                d4 = Translate(data2[3], c + span / 2 - m, -hls);
                d6 = Translate(data2[3], 0, -hls);
            }

            // draw leaders


            if ((e1 == 0) && (!setting.is_secondary))
            {
                // Only a continuous (0) end gets a T1 leader; ends with any other value are
                // skipped.
                Details.DrawLeader2(lib, setting, d1, d3, dir2);
                Details.DrawLeader2(lib, setting, d3, d1, dir2);

                lib.drawDonut(d5, donut, lib.GetLayer(setting.leader_layer));
                Details.DrawText(lib, setting, d5, text_1, dir2, false);
            }

            if ((e2 == 0) && (!setting.is_secondary))
            {
                Details.DrawLeader2(lib, setting, d2, d4, dir2);
                Details.DrawLeader2(lib, setting, d4, d2, dir2);
                Details.DrawText(lib, setting, d6, text_2, dir2, false);
                lib.drawDonut(d6, donut, lib.GetLayer(setting.leader_layer));
            }

        }

        /// <summary>
        /// Draws one leader from p1 to p2 on the leader layer in the settings' dimension style,
        /// plus an extension tick through p1 across dir. Returns both as {leader, tick} so callers
        /// such as AddLabel can rotate them.
        /// </summary>
        public static Entity[] DrawLeader2(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec p1, Vectors.vec p2, string dir)
        {

            Entity[] ret = new Entity[2];

            string lyrName = setting.leader_layer;
            ret[0] = lib.drawLeader(p1, p2, lib.GetLayer(lyrName), lib.GetDimStyle(setting.dim_style));

            // + sideways or up
            ret[1] = Details.AddExtension(lib, setting, p1, dir);
            return ret;
        }

        /// <summary>
        /// Whole spacings are truncated toward zero before the end bars are added. Length 3000 at
        /// spacing 200 gives 15 with fraction 0, so {16, 1}; 3100 at 200 gives 15.5 with fraction
        /// 0.5, so {17, 2}. A fraction of exactly 0.4 still takes the one-bar branch. Callers in
        /// this file read only element 0.
        /// </summary>
        public static int[] get_slab_rebar_count(double spacing, double length)
        {
            // returns number of rebars first, then 2 or 1 depending on the remainder
            int count = (int)(length / spacing);

            // if the remainder is above 0.4 of a spacing, add two bars instead of one
            double fraction = (length / spacing) - count;

            if (fraction > 0.4)
            {
                count += 2;
                return new int[] { count, 2 };

            }
            else
            {
                count += 1;
                return new int[] { count, 1 };
            }


        }

        /// <summary>
        /// Draws the bottom-bar leader for one bar set with its donut and B1 or B2 mark. When hooks
        /// and every bar layer (T1, T2, and B1 or B2) are on, it also draws long leaders to the bar
        /// tips, T2 counts for each end and a combined T2 mark. pp is the set's start point, and
        /// data2 is the array from DrawMainSteel, whose [0] and [1] are the end-bar tips.
        /// </summary>
        public static void AddLeaderLabel(DrawingLibrary lib, settings.slab_settings setting, double donut, Vectors.vec pp, double span,
                                          double[] data, string dir, int e1, int e2, bool short1, Vectors.vec[] data2)
        {

            bool hook = setting.has_hooks;

            // mll keeps every leader 100 units clear of the top bar level, which is why the
            // offsets below use c + mll.
            double mll = 100;

            double c = data[0];
            double l2 = 0;

            // l2 only places the eb1 donut: the hogging length for a continuous start, the hook
            // length otherwise. For a dir other than x or y it stays 0.
            if (dir == "x")
            {
                if (e1 == 0)
                {
                    l2 = setting.hogging_factor * span;

                }
                else
                {
                    l2 = setting.hook_length_factor * span;
                }
            }

            if (dir == "y")
            {
                if (e1 == 0)
                {
                    l2 = setting.hogging_factor * span;
                }
                else
                {
                    l2 = setting.hook_length_factor * span;
                }
            }

            double m = data[1];

            Vectors.vec d1, d2;

            // The leader spans the bar's clear length span - 2m and sits c + mll above the bar (x)
            // or to its left (y): span 4000, m 25 and c 150 give a 3950 leader 250 above pp.
            if (dir == "x")
            {
                d1 = Translate(pp, m, c + mll);
                d2 = Translate(d1, span - 2 * m, 0);
            }
            else
            {
                d1 = Translate(pp, -c - mll, -m);
                d2 = Translate(d1, 0, -span + 2 * m);
            }


            // temporary vectors
            Vectors.vec e1p, e2p;

            if (dir == "x")
            {
                e1p = Translate(data2[0], 0, mll);
                e2p = Translate(data2[1], 0, mll);
            }
            else
            {
                e1p = Translate(data2[0], -mll, 0);
                e2p = Translate(data2[1], -mll, 0);
            }


            // calculate bottom center points of bars
            Vectors.vec d3;
            if (dir == "x")
            {
                // d3 is the leader's midpoint moved 2(mll + c) back past the bar, so it lands as
                // far on the other side of pp as d1 is from it, 250 below pp in the example.
                // DrawLeader's shifted copy uses the same 2 * lap, so the donut and text sit on
                // that copy.
                d3 = Translate(d1, (span - 2 * m) / 2, -2 * (mll + c));
            }
            else
            {
                d3 = Translate(d1, 2 * (mll + c), -(span - 2 * m) / 2);
            }



            // get number of bars
            string bottom_text = " ";
            Vectors.vec eb1;
            Vectors.vec quick_m, quick_m2;
            int t2_count_top, t2_count_bot;
            string quick_p, quick_data;
            Vectors.vec d4, d5;
            bool has_B1, has_B2, has_T1, has_T2;



            // short1 selects the B2 spacing and text, otherwise B1 is used; the count covers the
            // full span and the mark advances once here.
            if (short1)
            {
                int bar_count = Details.get_slab_rebar_count(setting.B2_spacing, span)[0];

                bottom_text = bar_count.ToString() + setting.B2_str + "-" + setting.steel_num.ToString("00") + "-" + setting.B2_spacing.ToString() + " B2";
                setting.steel_num = (setting.steel_num + 1);
            }
            else
            {
                int bar_count = Details.get_slab_rebar_count(setting.B1_spacing, span)[0];

                bottom_text = bar_count.ToString() + setting.B1_str + "-" + setting.steel_num.ToString("00") + "-" + setting.B1_spacing.ToString() + " B1";
                setting.steel_num = (setting.steel_num + 1);

            }


            if (dir == "x")
            {
                // eb1 lies l2/2 from pp along the bar because d1's m offset is undone; an l2 of
                // 750 puts it 375 in from pp.
                eb1 = Translate(d1, -m + l2 / 2, 0);
            }
            else
            {
                eb1 = Translate(d1, 0, m - l2 / 2);
            }

            quick_m = Vectors.midpoint(e1p, d1);
            quick_m2 = Vectors.midpoint(e2p, d2);
            // Each T2 count is the distance from a raised tip to the matching leader end, divided
            // by the T2 spacing, rounded, plus one: 600 at 200 gives 4. Math.Round rounds halves
            // to even here, so 2.5 becomes 2.
            t2_count_top = (int)(Math.Round(e1p.distance(d1) / setting.T2_spacing, 0) + 1);
            t2_count_bot = (int)(Math.Round(e2p.distance(d2) / setting.T2_spacing, 0) + 1);
            quick_p = "(" + t2_count_top.ToString() + ")";
            string quick_p2 = "(" + t2_count_bot.ToString() + ")";
            // The total is printed before steel_num advances, so the T2 mark follows the
            // bottom-bar mark. The mark is taken only where the T2 label is drawn below.
            quick_data = (t2_count_top + t2_count_bot).ToString() + setting.T2_str + "-" + setting.steel_num.ToString("00") + "-" + setting.T2_spacing.ToString() + " T2";


            if (dir == "x")
            {
                d4 = pp;
                d5 = Translate(d4, span, 0);
            }
            else
            {
                d4 = pp;
                d5 = Translate(d4, 0, -span);
            }

            // draw bot leader
            Details.DrawLeader(lib, setting, d1, d2, d4, d5, dir, (mll + c), true, hook);
            // Swapping d1 and d2 makes the second call draw the same leader from the other end, so
            // both ends get extension ticks; lap is mll + c, matching the d3 offset.
            Details.DrawLeader(lib, setting, d2, d1, d4, d5, dir, (mll + c), true, hook);

            lib.drawDonut(d3, donut, lib.GetLayer(setting.leader_layer));
            Details.DrawText(lib, setting, d3, bottom_text, dir, true);



            has_B1 = setting.has_B1;
            has_B2 = setting.has_B2;
            has_T1 = setting.has_T1;
            has_T2 = setting.has_T2;


            // DrawLeader checks the same layer flags again, so the t false calls below draw only
            // because this condition already holds.
            if (hook && has_T1 && (has_B1 || has_B2) & has_T2)
            {

                // draw long leader
                Details.DrawLeader(lib, setting, e1p, d1, null, null, dir, (mll + c), false, hook);
                Details.DrawLeader(lib, setting, e2p, d2, null, null, dir, (mll + c), false, hook);




                lib.drawDonut(eb1, donut, lib.GetLayer(setting.leader_layer));

                Details.DrawText(lib, setting, quick_m, quick_p, dir, false);
                Details.DrawText(lib, setting, quick_m2, quick_p2, dir, false);
                Details.DrawText(lib, setting, Vectors.midpoint(quick_m, quick_m2), quick_data, dir, false);
                // The combined T2 mark used steel_num as it stood before this increment, so only
                // this branch consumes a mark for T2.
                setting.steel_num = (setting.steel_num + 1);



            }
        }

        /// <summary>
        /// Writes label near p1 on the text layer and returns the text entity, or null when dir is
        /// neither x nor y. The origin moves dtext across the direction and check_dtext along it.
        /// For x, check true moves it (150, 50) from p1 and false (-100, 50). For y the text is
        /// turned a quarter turn (PI/2), shifted (-50, 150) or (-50, -100), then realigned by
        /// alignText.
        /// </summary>
        public static DBText DrawText(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec p1, string label, string dir, bool check)
        {

            string lyrName = setting.text_layer;
            double dtext = 50;
            double check_dtext;

            if (check)
            {
                check_dtext = 150;

            }
            else
            {
                check_dtext = -100;
            }


            Vectors.vec org;
            if (dir == "x")
            {
                org = Translate(p1, check_dtext, dtext);

            }
            else
            {
                org = Translate(p1, -dtext, check_dtext);

            }




            DBText dbt = null;

            if (dir == "y")
            {
                dbt = lib.drawText(org, label, lib.GetLayer(lyrName), lib.GetTextStyle(setting.text_style), false, Math.PI / 2);

                lib.alignText(dbt, "center+align", new Vectors.vec(0, 1, 0), 1);





            }
            else if (dir == "x")
            {



                dbt = lib.drawText(org, label, lib.GetLayer(lyrName), lib.GetTextStyle(setting.text_style), true, 0);







            }
            return dbt;

        }

        /// <summary>
        /// Draws a tick 160 units long centred on p1, on the steel layer and across dir: vertical
        /// for x and horizontal for y. Any other dir gets the horizontal form.
        /// </summary>
        public static Line AddExtension(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec p1, string dir)
        {


            string lyrName = setting.steel_layer;

            double ext_line = 80;

            if (dir == "x")
            {

                return lib.AddLine(Translate(p1, 0, -ext_line), Translate(p1, 0, ext_line), true, lyrName);

            }
            else
            {
                return lib.AddLine(Translate(p1, -ext_line, 0), Translate(p1, ext_line, 0), true, lyrName);
            }



        }

        /// <summary>
        /// Draws the bar leaders for AddLeaderLabel. With t true (bottom) and hooks, it draws
        /// leader p1–p2 with a tick plus a copy of the same length and direction starting 2 * lap
        /// below p1 (x) or right of it (y); without hooks, only that shifted copy. With t false it
        /// draws p1–p2 only when hooks holds. hooks is turned off unless T1, T2, and B1 or B2 are
        /// all on.
        /// </summary>
        public static void DrawLeader(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec p1, Vectors.vec p2,
                                        Vectors.vec p3, Vectors.vec p4,
                                        string dir, double lap, bool t, bool hooks)
        {





            bool has_B1 = setting.has_B1;
            bool has_B2 = setting.has_B2;
            bool has_T1 = setting.has_T1;
            bool has_T2 = setting.has_T2;


            if ((!has_T1) || (!has_T2) || ((!has_B1) && (!has_B2)))
            {
                hooks = false;
            }


            string lyrName = setting.leader_layer;





            if (t == true)
            {



                if (hooks == true)
                {


                    // draw the main leader first, then its offset branch leader


                    lib.drawLeader(p1, p2, lib.GetLayer(lyrName), lib.GetDimStyle(setting.dim_style));
                    Details.AddExtension(lib, setting, p1, dir);



                    // this is the branching off leader
                    if (dir == "x")
                    {
                        Vectors.vec p5 = Translate(p1, 0, -2 * lap);
                        Details.AddExtension(lib, setting, p5, dir);
                        // The copy ends at p5 plus the unit direction from p1 to p2 scaled by the
                        // p1–p2 length, which is p5 + (p2 - p1).
                        lib.drawLeader(p5, p5.copy().add((p2.copy().sub(p1)).normalized().scale(p1.distance(p2))), lib.GetLayer(lyrName), lib.GetDimStyle(setting.dim_style));



                    }
                    else
                    {
                        Vectors.vec p5 = Translate(p1, 2 * lap, 0);
                        Details.AddExtension(lib, setting, p5, dir);

                        lib.drawLeader(p5, p5.copy().add((p2.copy().sub(p1)).normalized().scale(p1.distance(p2))), lib.GetLayer(lyrName), lib.GetDimStyle(setting.dim_style));

                    }

                }
                else
                {

                    // Without hooks both ends shift together, giving the same copy as the hooked
                    // branch but without the leader at p1.
                    Vectors.vec p5;
                    Vectors.vec p6;

                    if (dir == "x")
                    {
                        p5 = Translate(p1, 0, -2 * lap);
                        p6 = Translate(p2, 0, -2 * lap);
                    }
                    else
                    {
                        p5 = Translate(p1, 2 * lap, 0);
                        p6 = Translate(p2, 2 * lap, 0);
                    }

                    lib.drawLeader(p5, p6, lib.GetLayer(lyrName), lib.GetDimStyle(setting.dim_style));


                    Details.AddExtension(lib, setting, p5, dir);
                }

            }
            else
            {


                // is top
                if (hooks == true)
                {
                    lib.drawLeader(p1, p2, lib.GetLayer(lyrName), lib.GetDimStyle(setting.dim_style));
                    Details.AddExtension(lib, setting, p1, dir);
                }

            }


        }

        /// <summary>
        /// Draws a top secondary bar for each set whose bottom flag matches, by moving that set's
        /// end-bar tips across to the other set's leader point. Nothing is drawn unless hooks, T2,
        /// T1, and B1 or B2 are all on. dt1 and dt2 are the DrawMainSteel arrays for the x and y
        /// sets.
        /// </summary>
        public static void DrawSecSteel(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec[] dt1, Vectors.vec[] dt2, bool short1, bool short2, int[] edges)
        {

            bool has_B1 = setting.has_B1;
            bool has_B2 = setting.has_B2;
            bool has_T1 = setting.has_T1;
            bool has_T2 = setting.has_T2;
            bool has_hooks = setting.has_hooks;


            //x is dt1 , y is dt2
            Vectors.vec a1 = dt1[0];
            Vectors.vec b1 = dt1[1];
            Vectors.vec c1 = dt1[2];

            Vectors.vec a2 = dt2[0];
            Vectors.vec b2 = dt2[1];

            // distance apart
            double distanceY = Math.Abs(dt2[2].y - a1.y);
            double distanceX = Math.Abs(c1.x - a2.x);

            // shifting beams
            a1 = Translate(a1, 0, distanceY);
            b1 = Translate(b1, 0, distanceY);
            a2 = Translate(a2, -distanceX, 0);
            b2 = Translate(b2, -distanceX, 0);



            // top secondary steel condition

            if (has_hooks)
            {
                if (has_T2)
                {
                    // all sides need to have reinforcement

                    if ((has_B1 || has_B2) && has_T1)
                    {
                        // Same flag rule as DrawMainSteel's check_val: a short set pairs with B1,
                        // a long one with B2; the y line uses short2.
                        if ((short1 && has_B1) || (!short1 && has_B2))
                        {
                            lib.AddLine(a1, b1, true, setting.steel_layer);

                        }

                        if ((short2 && has_B1) || (!short2 && has_B2))
                        {
                            lib.AddLine(a2, b2, true, setting.steel_layer);
                        }
                    }


                }


            }

        }


        /// <summary>
        /// Computes the same four points as DrawMainSteel, {c1, c2, call_1, call_2}, without
        /// drawing anything. The hook length is fixed at 15% of span instead of hook_length_factor,
        /// and a continuous end is any value other than 1. For span 4000, b1 300, m 25, factor 0.25
        /// and a continuous start, bend1 is 150 before pp and c1 1000 past it.
        /// </summary>
        private static Vectors.vec[] get_maxpan_offset_data_pts(settings.slab_settings setting, Vectors.vec pp, double span,
                                                                double[] data, string dir, int e1, int e2, double b1, double b2, bool short1)
        {

            double c = data[0];
            double l2 = 0.15 * span;

            double m = data[1];
            double r1 = b1 - m;
            double r2 = b2 - m;

            // adding translations
            Vectors.vec a1, a2;

            if (dir == "x")
            {
                a1 = Translate(pp, -r1, 0);
                a2 = Translate(a1, r1 + r2 + span, 0);
            }
            else
            {
                a1 = Translate(pp, 0, r1);
                a2 = Translate(a1, 0, -(r1 + r2 + span));
            }

            Vectors.vec bend1, bend2;

            if (dir == "x")
            {
                bend1 = Translate(a1, 0, c);
                bend2 = Translate(a2, 0, c);


            }
            else
            {
                bend1 = Translate(a1, -c, 0);
                bend2 = Translate(a2, -c, 0);

            }

            Vectors.vec c1, c2;

            if (dir == "x")
            {
                c1 = Translate(bend1, r1 + l2, 0);
                c2 = Translate(bend2, -r2 - l2, 0);
            }
            else
            {
                c1 = Translate(bend1, 0, -r1 - l2);
                c2 = Translate(bend2, 0, r2 + l2);
            }


            if (e1 != 1)
            {
                if (dir == "x")
                {
                    bend1 = Translate(a1, -m + b1 / 2, c);
                    c1 = Translate(bend1, b1 / 2 + setting.hogging_factor * span, 0);
                }
                else
                {
                    bend1 = Translate(a1, -c, m - b1 / 2);
                    c1 = Translate(bend1, 0, -b1 / 2 - setting.hogging_factor * span);
                }
            }

            if (e2 != 1)
            {

                if (dir == "x")
                {
                    bend2 = Translate(a2, m - b2 / 2, c);
                    c2 = Translate(bend2, -b2 / 2 - setting.hogging_factor * span, 0);
                }
                else
                {
                    bend2 = Translate(a2, -c, -m + b2 / 2);
                    c2 = Translate(bend2, 0, b2 / 2 + setting.hogging_factor * span);
                }

            }


            // 01,02 , beam hook call directions
            Vectors.vec call_1, call_2;
            // A leader point sits halfway along the top leg: l2/2 back from c1 for a hooked end,
            // half the hogging length back for a continuous one.
            if (e1 == 1)
            {
                // hook start

                if (dir == "x")
                {
                    call_1 = Translate(c1, -l2 / 2, 0);
                }
                else
                {
                    call_1 = Translate(c1, 0, l2 / 2);
                }
            }
            else
            {
                // no hook

                if (dir == "x")
                {
                    call_1 = Translate(c1, -(setting.hogging_factor * span) / 2, 0);
                }
                else
                {
                    call_1 = Translate(c1, 0, (setting.hogging_factor * span) / 2);
                }


            }

            if (e2 == 1)
            {
                // hook ends

                if (dir == "x")
                {
                    call_2 = Translate(c2, l2 / 2, 0);
                }
                else
                {
                    call_2 = Translate(c2, 0, -l2 / 2);
                }
            }
            else
            {
                // no hook

                if (dir == "x")
                {
                    call_2 = Translate(c2, (setting.hogging_factor * span) / 2, 0);
                }
                else
                {
                    call_2 = Translate(c2, 0, -(setting.hogging_factor * span) / 2);
                }

            }



            return new Vectors.vec[] { c1, c2, call_1, call_2 };


        }

        /// <summary>
        /// Draws one bar set's bottom bar and its end details and returns {c1, c2, call_1, call_2}:
        /// the tips of the start and finish end bars and the leader points on them. pp is the set's
        /// start on the span; b1 and b2 are the beam values from the settings for each end. dir x
        /// runs right from pp and y runs down. An end value of 1 bends the bar up with an optional
        /// hook; any other value adds a separate hogging bar.
        /// </summary>
        public static Vectors.vec[] DrawMainSteel(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec pp, double span,
                                                  double[] data, string dir, int e1, int e2, double b1, double b2, bool short1)
        {

            bool has_B1, has_B2, has_T1, has_Hooks;

            has_B1 = setting.has_B1;
            has_B2 = setting.has_B2;
            has_T1 = setting.has_T1;
            has_Hooks = setting.has_hooks;



            double c = data[0];
            double l2 = setting.hook_length_factor * span;

            double m = data[1];
            // r1 and r2 carry the bar into each beam, up to b less cover: span 4000, b1 300, b2
            // 250 and m 25 put a1 275 before pp and a2 4225 past it, a 4500 bar.
            double r1 = b1 - m;
            double r2 = b2 - m;
            double factor = setting.hogging_factor;

            // adding translations
            Vectors.vec a1, a2;

            if (dir == "x")
            {
                a1 = Translate(pp, -r1, 0);
                a2 = Translate(a1, r1 + r2 + span, 0);
            }
            else
            {
                a1 = Translate(pp, 0, r1);
                a2 = Translate(a1, 0, -(r1 + r2 + span));
            }

            Vectors.vec bend1, bend2;

            if (dir == "x")
            {
                // The bend points lift the bar ends by c to the top bar level (x) or move them
                // left by c (y).
                bend1 = Translate(a1, 0, c);
                bend2 = Translate(a2, 0, c);


            }
            else
            {
                bend1 = Translate(a1, -c, 0);
                bend2 = Translate(a2, -c, 0);

            }

            Vectors.vec c1, c2;

            if (dir == "x")
            {
                // c1 lands l2 past pp into the span because bend1 sits r1 before pp; here l2 is
                // hook_length_factor * span.
                c1 = Translate(bend1, r1 + l2, 0);
                c2 = Translate(bend2, -r2 - l2, 0);
            }
            else
            {
                c1 = Translate(bend1, 0, -r1 - l2);
                c2 = Translate(bend2, 0, r2 + l2);
            }


            // check_val is the flag passed to AddLine for this set's bottom bar and bent ends:
            // true for a short set with B1 or a long set with B2.
            bool check_val = false;

            // draw main line first
            if ((short1 && has_B1) || ((!short1 && has_B2)))
            {
                check_val = true;

            }

            Autodesk.AutoCAD.DatabaseServices.Line main_line = lib.AddLine(a1, a2, check_val, setting.steel_layer);





            // Discontinuous start: a leg up to the top level is joined to the main bar by a
            // 10-unit fillet, and with hooks the top leg is filleted to that leg. The main line
            // must exist first because the fillets reference it.
            if (e1 == 1)
            {

                Autodesk.AutoCAD.DatabaseServices.Line line1 = lib.AddLine(a1, bend1, check_val, setting.steel_layer);


                lib.Fillet(main_line, line1, 10, lib.GetLayer(setting.steel_layer));

                if (has_Hooks)
                {

                    Autodesk.AutoCAD.DatabaseServices.Line line2 = lib.AddLine(bend1, c1, check_val, setting.steel_layer);

                    lib.Fillet(line1, line2, 10, lib.GetLayer(setting.steel_layer));
                }

            }
            else
            {
                if (dir == "x")
                {
                    // Continuous start: the hogging bar runs from b1/2 before pp, the middle of
                    // that beam width, to factor * span past pp. With b1 300, factor 0.25 and span
                    // 4000 it reaches from 150 before pp to 1000 past it.
                    bend1 = Translate(a1, -m + b1 / 2, c);
                    c1 = Translate(bend1, b1 / 2 + factor * span, 0);
                }
                else
                {
                    bend1 = Translate(a1, -c, m - b1 / 2);
                    c1 = Translate(bend1, 0, -b1 / 2 - factor * span);
                }

                // For a continuous end the hogging line's flag follows has_T1. The main bar's
                // flag is kept for the e2 branch below.
                bool hog_val = check_val;
                if ((e1 == 0) && (has_T1 == true)) hog_val = true;
                if ((e1 == 0) && (has_T1 == false)) hog_val = false;

                lib.AddLine(bend1, c1, hog_val, setting.steel_layer);


            }

            if (e2 == 1)
            {

                Autodesk.AutoCAD.DatabaseServices.Line line3 = lib.AddLine(a2, bend2, check_val, setting.steel_layer);


                lib.Fillet(main_line, line3, 10, lib.GetLayer(setting.steel_layer));

                if (has_Hooks)
                {

                    Autodesk.AutoCAD.DatabaseServices.Line line4 = lib.AddLine(bend2, c2, check_val, setting.steel_layer);

                    lib.Fillet(line3, line4, 10, lib.GetLayer(setting.steel_layer));
                }

            }
            else
            {

                if (dir == "x")
                {
                    bend2 = Translate(a2, m - b2 / 2, c);
                    c2 = Translate(bend2, -b2 / 2 - factor * span, 0);
                }
                else
                {
                    bend2 = Translate(a2, -c, -m + b2 / 2);
                    c2 = Translate(bend2, 0, b2 / 2 + factor * span);
                }

                // check_val can be reassigned here because the main bar and the start details have
                // already used it; only this hogging line reads the new value.
                if ((e2 == 0) && (has_T1 == true)) check_val = true;
                if ((e2 == 0) && (has_T1 == false)) check_val = false;

                lib.AddLine(bend2, c2, check_val, setting.steel_layer);


            }
            // calculate leader locations



            // 01,02 , beam hook call directions
            Vectors.vec call_1, call_2;
            // For x this gives pp + l2/2 for a hooked start and pp + factor * span / 2 for a
            // continuous one; for y the same distances are measured downward from pp.
            if (e1 == 1)
            {
                // hook start

                if (dir == "x")
                {
                    call_1 = Translate(c1, -l2 / 2, 0);
                }
                else
                {
                    call_1 = Translate(c1, 0, l2 / 2);
                }
            }
            else
            {
                // no hook

                if (dir == "x")
                {
                    call_1 = Translate(c1, -(factor * span) / 2, 0);
                }
                else
                {
                    call_1 = Translate(c1, 0, (factor * span) / 2);
                }


            }

            if (e2 == 1)
            {
                // hook ends

                if (dir == "x")
                {
                    call_2 = Translate(c2, l2 / 2, 0);
                }
                else
                {
                    call_2 = Translate(c2, 0, -l2 / 2);
                }
            }
            else
            {
                // no hook

                if (dir == "x")
                {
                    call_2 = Translate(c2, (factor * span) / 2, 0);
                }
                else
                {
                    call_2 = Translate(c2, 0, -(factor * span) / 2);
                }

            }



            return new Vectors.vec[] { c1, c2, call_1, call_2 };
        }

        /// <summary>
        /// Every derived point in this class comes from this helper: it returns point shifted dx
        /// along X and dy along Y through copy, translateX and translateY.
        /// </summary>
        private static Vectors.vec Translate(Vectors.vec point, double dx, double dy)
        {
            return point.copy().translateX(dx).translateY(dy);
        }

        /* maxpan drawing functions here */

        public static void draw_maxpan(DrawingLibrary lib)
        {

            // get data  first
            settings.slab_settings settings = lib.Slab_Settings;

            // Entry point for the pan-and-rib layout: marks start at 1, two corner picks fix the
            // rectangle as in draw_solid, and DrawRibs draws the pans and bars before the name
            // label.
            if (settings.steel_num <= 0)
            {
                settings.steel_num = 1;
            }

            Vectors.vec[] cornerPoints;
            Vectors.vec p1, p2;
            double width, height;

            try
            {
                cornerPoints = lib.promptLibrary.GetPointCorners("Pick left top corner of slab", "Pick right bottom corner of slab", true);
                if (cornerPoints == null) throw new Exception("Wrong point data");
                p1 = cornerPoints[0];
                p2 = cornerPoints[1];
            }
            catch (Exception)
            {
                return;
            }

            width = Math.Abs(p2.x - p1.x);
            height = Math.Abs(p2.y - p1.y);


            Vectors.vec topRight = p1.copy().translateX(width);
            Vectors.vec bottomLeft = p1.copy().translateY(-height);

            Vectors.vec y1 = Vectors.midpoint(p1, bottomLeft);


            // slab_center is the left-edge midpoint moved half the width right, which is the same
            // point as center further down.
            Vectors.vec slab_center = Translate(y1, width / 2, 0);

            double span, side;
            string dir, dir2;

            // span is the longer dimension and side the shorter; a square slab takes the first
            // branch with dir x.
            if (width <= height)
            {
                span = height;
                side = width;
                dir = "x";
                dir2 = "y";
            }
            else
            {
                span = width;
                side = height;
                dir2 = "x";
                dir = "y";
            }
            // use_short_slab swaps the lengths passed to DrawRibs: the shorter side becomes its
            // span argument together with dir; otherwise the longer span goes with dir2.
            if (settings.use_short_slab)
            {
                Details.DrawRibs(lib, settings, side, span, slab_center, dir, true);
            }
            else
            {
                Details.DrawRibs(lib, settings, span, side, slab_center, dir2, false);
            }

            Vectors.vec center = Vectors.midpoint(topRight, bottomLeft);

            // add slab name label
            Details.AddLabel(lib, settings,
                           Translate(center, -width / 2, -height / 2),
                           Translate(center, width / 2, height / 2),
                           center);
        }


        /// <summary>
        /// Lays out a row of pans across side, one pitch of rib_width + maxpan apart, then draws
        /// the rib bar along span and its labels. An end with edge1 or edge2_discontinous set
        /// becomes 1 (bent end) and any other end 0, the codes DrawMainSteel expects.
        /// </summary>
        public static void DrawRibs(DrawingLibrary lib, settings.slab_settings setting, double span, double side, Vectors.vec pt, string dir, bool check)
        {

            int[] edges = new int[2];

            if (setting.edge1_discontinous)
            {
                edges[0] = 1;
            }
            else
            {
                edges[0] = 0;
            }

            if (setting.edge2_discontinous)
            {
                edges[1] = 1;
            }
            else
            {
                edges[1] = 0;
            }

            double distance_from_side, edge;
            double rib_width = setting.rib_width;
            edge = setting.edge_space;

            double maxpan = setting.maxpan;
            double rib_distance = (setting.rib_width + setting.maxpan);
            // Ribs fit in the side length less an edge strip at each end. For example, side 3000,
            // edge 100, rib 150 and pan 600 give floor(2800/750) = 3 pans.
            double check_length = side - 2 * setting.edge_space;



            // number of pans 
            int number = (int)(check_length / (rib_distance));

            // length is the pans plus the ribs between them, and distance_from_side centres that
            // length: 3 pans of 600 with ribs of 150 give 2100, leaving 450 each side on a 3000
            // side. With no pans the loop below never runs.
            double length = number * maxpan + (number - 1) * rib_width;
            distance_from_side = (side - length) / 2;



            double s_thick = setting.thickness;
            double s_cover = setting.cover;

            double[] data = new double[2];




            data[0] = (s_thick - 2 * s_cover); // bar distance
            data[1] = s_cover; // base from side


            int i;





            // o1 is the first pan's start, distance_from_side in from the left and edge down from
            // the top. The pans then step along X by the pitch, and the angle is 90 for dir x and
            // 0 otherwise, passed on to the pan drawers.
            Vectors.vec o1 = Translate(pt, -side / 2 + distance_from_side, span / 2 - edge);

            double angle = 0;
            if (dir == "x")
            {
                angle = 90;
            }
            else
            {
                angle = 0;
            }


            Vectors.vec p3 = o1.copy();

            double external;
            external = distance_from_side;
            bool past_middle = false;
            // First and last pans use DrawMaxpan1, the second and second-last DrawMaxpan2 (true,
            // then false), and the rest DrawMaxpan3. Earlier tests win, so 3 pans give 1, 2(true),
            // 1, and 5 pans give 1, 2(true), 3, 2(false), 1.
            for (i = 0; i < number; i++)
            {
                // draw each pan, then move over to the next one
                if ((i == 0) && (number >= 1))
                {
                    DrawMaxpan1(lib, setting, p3, span, rib_width, maxpan, distance_from_side, edge, pt, angle);
                }
                else if ((i == number - 1) && (number >= 2))
                {
                    DrawMaxpan1(lib, setting, p3, span, rib_width, maxpan, distance_from_side, edge, pt, angle);
                }
                else if ((i == 1) && (number >= 3))
                {
                    DrawMaxpan2(lib, setting, p3, span, rib_width, maxpan, distance_from_side, edge, pt, angle, true);
                }
                else if ((i == number - 2) && (number >= 4))
                {
                    DrawMaxpan2(lib, setting, p3, span, rib_width, maxpan, distance_from_side, edge, pt, angle, false);
                }
                else
                {
                    DrawMaxpan3(lib, setting, p3, span, rib_width, maxpan, distance_from_side, edge, pt, angle);
                }

                // external ends as distance_from_side plus one pitch per pan below number / 2
                // (integer division): 3 pans add one pitch (450 + 750 = 1200), and 4 pans add two.
                if (!past_middle)
                {
                    if ((i < (number / 2)) && (!past_middle))
                    {
                        external += maxpan + rib_width;
                    }
                    else
                    {
                        past_middle = true;
                    }
                }

                // p3 does not advance after the last pan, so it ends on that pan's start.
                if (i != (number - 1))
                {
                    //translate p3
                    p3.translateX((maxpan + rib_width));
                }

            }


            Vectors.vec[] dt1;
            Vectors.vec[] dt2;

            Vectors.vec aq1, aq2;

            double beam, beam2;

            if (dir == "x")
            {
                beam = setting.left_beam;
                beam2 = setting.right_beam;
                // aq1, and c10 below, sit side / 2 - external + rib_width / 2 from pt across the
                // slab; side 3000, external 1200 and rib 150 give 375. aq2 sits half a pitch off
                // pt.
                aq1 = Translate(pt, -span / 2, rib_width / 2 - external + side / 2);
                aq2 = Translate(pt, -span / 2, -(maxpan + rib_width) / 2);
            }
            else
            {
                beam = setting.top_beam;
                beam2 = setting.bottom_beam;
                aq1 = Translate(pt, -rib_width / 2 + external - side / 2, span / 2);
                aq2 = Translate(pt, (rib_width + maxpan) / 2, span / 2);
            }

            // Only the bar at aq1 is drawn; the points for aq2 use the same ends and beams but are
            // only computed, for the T1 leader.
            dt1 = DrawMainSteel(lib, setting, aq1, span, data, dir, edges[0], edges[1], beam, beam2, true);

            dt2 = get_maxpan_offset_data_pts(setting, aq2, span, data, dir, edges[0], edges[1], beam, beam2, true);

            string check_dir2;
            Vectors.vec c31, c32;
            if (dir == "x")
            {
                check_dir2 = "y";
                // c31–c32 crosses the whole side through pt, less cover at each end, for the B1
                // leader.
                c31 = Translate(pt, 0, side / 2 - s_cover);
                c32 = Translate(c31, 0, -(side - 2 * s_cover));
            }
            else
            {
                check_dir2 = "x";
                c31 = Translate(pt, -side / 2 + s_cover, 0);
                c32 = Translate(c31, side - 2 * s_cover, 0);
            }


            if (setting.has_B1)
            {
                // Drawn twice with the ends swapped so both ends of the leader get a tick.
                Details.DrawLeader2(lib, setting, c31, c32, check_dir2);
                Details.DrawLeader2(lib, setting, c32, c31, check_dir2);


            }

            Vectors.vec c10 = null;

            if (dir == "x")
            {
                c10 = Translate(pt, 0, rib_width / 2 - external + side / 2);
            }
            else
            {
                c10 = Translate(pt, -rib_width / 2 + external - side / 2, 0);
            }

            // Donut size is 2% of span kept between 30 and 50, the same rule as draw_solid.
            double donut = Math.Max(0.02 * span, 30);


            if (donut > 50)
            {
                donut = 50;
            }

            if ((setting.has_B1))
            {
                // The B1 total is bottom_bars per rib times number + 1: 3 pans with 2 bars give 8.
                // The mark advances only when this label is written.
                string B1text = ((setting.bottom_bars * (number + 1)).ToString()) + setting.B1_str + "-" + (setting.steel_num.ToString("00")) + "-" + setting.bottom_bars.ToString() + " Per Rib/Bot";
                setting.steel_num++;
                lib.drawDonut(c10, donut, lib.GetLayer(setting.leader_layer));
                DrawText(lib, setting, c10, B1text, check_dir2, false);

            }

            if (setting.has_T1)
            {
                // The T1 leaders use the computed points dt2, not the drawn bar's dt1.
                AddLeaderLabel3(lib, setting, side, data, dir, edges[0], edges[1], dt2, true, maxpan, rib_width, number);
            }
        }





        /// <summary>
        /// Fills the distance from p1 to p2 with centred pans drawn by DrawMaxpan3, stepping along
        /// X from p1; p2 only sets the distance. The remaining arguments are passed to DrawMaxpan3
        /// unchanged.
        /// </summary>
        public static void DrawRemainder(DrawingLibrary lib, settings.slab_settings setting, Vectors.vec p1, Vectors.vec p2,
                                        double span, double bw, double m,
                                        double e, double e0,
                                        Vectors.vec pt, double angle)
        {

            double pitch = setting.rib_width + setting.maxpan;

            double distance = p1.distance(p2);

            // rib_count is the rounded number of pitches less one, and pan_count equals that
            // rounded number: distance 3000 at pitch 750 gives 4 pans and 3 ribs. Math.Round
            // rounds halves to even, so 1.5 becomes 2. Below half a pitch pan_count is 0 and
            // nothing is drawn.
            int rib_count = (int)Math.Round(distance / pitch) + 1 - 2;

            int pan_count = rib_count + 1;

            // The layout width counts bw once per rib and m once per pan, and the leftover is
            // split between the two sides: with bw 150 and m 600 the example gives 2850 and a
            // border of 75.
            double designWidth = rib_count * bw + pan_count * m;
            // center the pans within the available distance
            double designBordersWidth = (distance - designWidth) / 2;


            Vectors.vec p12 = null;

            if (pan_count >= 1)
            {
                // The first pan starts at the border, and each later pan, the last included, steps
                // bw + m further. p12 must be set at i2 == 1 before any step reads it.
                for (int i2 = 1; i2 <= pan_count; i2++)
                {
                    if ((i2 == 1) || (i2 == pan_count))
                    {
                        if (i2 == 1)
                        {
                            p12 = Translate(p1, designBordersWidth, 0);
                        }
                        if ((i2 == pan_count) && (pan_count != 1))
                        {
                            p12 = Translate(p12, m + bw, 0);

                        }



                    }
                    else
                    {
                        p12 = Translate(p12, bw + m, 0);
                    }
                    Details.DrawMaxpan3(lib, setting, p12, span, bw, m, e, e0, pt, angle);

                }


            }



        }
    }
}
