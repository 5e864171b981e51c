/*
 * Draws one reinforced concrete cross-section into the current AutoCAD drawing at a given point. A
 * rectangular section gets an outline, corner, face and side bars, outer and inner links, bar
 * text, two overall dimensions and a title; a circular column gets a link circle with a ring of
 * bars. Layer and style names come from the section settings, or from the footing settings when a
 * footing is drawn and they are supplied. In the rectangular path the beam text is drawn and
 * measured first. The two offsets taken from those sizes then place the dimensions, the leader
 * ends of the inner links and the title, so the text must be drawn before those steps. Link marks
 * are derived from bar_mark as bar_mark + 1, + 2 and + 3, and every call ends by regenerating the
 * editor view.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
namespace StructCAD
{
    using static Vectors;

    public partial class Details
    {
        public partial class section
        {
            /// <summary>
            /// Geometry and bar data come from the section's own members (type, dim1, dim2, bar
            /// counts and sizes, link_type, element_type). The parameters only choose the reference
            /// point, the title and the link marks. position is the centre of the section.
            /// column_draw swaps the default title for section_label, footing_draw suppresses the
            /// title, and a bar_mark of 0 or less makes every link mark -1 before it reaches
            /// get_link_str.
            /// </summary>
            public void draw(vec position, bool column_draw = false, string section_label = "", int bar_mark = -1, bool footing_draw = false, settings.footing_settings ftg_settings = null)
            {
                vec center = position.copy();
                vec vec2 = null;
                // For a rectangle, vec2 is the top-left corner, so position ends up at the centre.
                // For example, position (0,0) with dim1 300 and dim2 500 gives vec2 (-150, 250).
                // For a circle, vec2 is the same object as center.
                if (type == 0)
                    vec2 = center.copy().translate(new vec(-dim1 / 2, dim2 / 2, 0));
                else
                    vec2 = center;
                // These section settings are the defaults. They stay in force when footing_draw is
                // false or ftg_settings is null, so a footing call with no settings object draws
                // on section layers but still leaves out the title.
                settings.section_settings STR_settings = lib.Section_Settings;
                string STR_layer = STR_settings.struct_layer;
                string STR_label_layer = STR_settings.label_layer;
                string STR_label_text_style = STR_settings.label_text_style;
                string STR_steel_layer = STR_settings.steel_layer;
                string STR_dim_layer = STR_settings.dim_layer;
                string STR_dim_style = STR_settings.dim_style;
                string STR_text_style = STR_settings.text_style;
                string STR_text_layer = STR_settings.text_layer;
                string STR_hatch_style = STR_settings.hatch_style;

                // Both conditions are needed: without the null test a footing call with no
                // settings object would dereference null here.
                if (footing_draw && ftg_settings != null)
                {
                    STR_layer = ftg_settings.struct_layer;
                    STR_label_layer = ftg_settings.label_layer;
                    STR_label_text_style = ftg_settings.label_text_style;
                    STR_steel_layer = ftg_settings.steel_layer;
                    STR_dim_layer = ftg_settings.dim_layer;
                    STR_dim_style = ftg_settings.dim_style;
                    STR_text_style = ftg_settings.text_style;
                    STR_text_layer = ftg_settings.text_layer;
                    STR_hatch_style = ftg_settings.hatch_style;
                }


                // type 0 is the rectangular section. Every other type can only reach the circular
                // branch below, which also needs a positive dim1 and element_type 1.
                if (type == 0)
                {
                    // COVER is read once here and feeds the bar insets, the outer link and the
                    // size and position of every inner link in this branch.
                    double COVER = cover();
                    // The first rectangle serves as the hatch boundary. It is deleted right after,
                    // whether or not a hatch was drawn, and a second identical rectangle is drawn,
                    // so the outline that stays is the second one.
                    Polyline temp = lib.drawRectanglePoly(vec2, dim1, dim2, lib.GetLayer(STR_layer));
                    if (hatched)
                        lib.drawHatch(temp, lib.GetLayer(STR_hatch_style));
                    lib.deleteObject(temp.ObjectId);
                    lib.drawRectanglePoly(vec2, dim1, dim2, lib.GetLayer(STR_layer));
                    double bars_size = main_bars_size;
                    // Corner bar centres sit 5 + COVER + half the bar size in from each face. For
                    // example, vec2 (-150, 250), dim1 300, dim2 500, COVER 25 and bar size 16 give
                    // an inset of 38, so TL (-112, 212), TR (112, 212), BL (-112, -212) and BR
                    // (112, -212). These four points anchor every bar, link and leader below.
                    vec TL = vec2.copy().translate(vec3d(5 + COVER + bars_size / 2, -5 - COVER - bars_size / 2, 0));
                    vec TR = vec2.copy().translate(vec3d(dim1 - 5 - COVER - bars_size / 2, -5 - COVER - bars_size / 2, 0));
                    vec BL = vec2.copy().translate(vec3d(5 + COVER + bars_size / 2, -dim2 + 5 + COVER + bars_size / 2, 0));
                    vec BR = vec2.copy().translate(vec3d(dim1 - 5 - COVER - bars_size / 2, -dim2 + 5 + COVER + bars_size / 2, 0));
                    // Outer link around the section, built from the same corner, cover and main
                    // bar size as the bar insets above.
                    lib.drawRectLinks(vec2, dim1, dim2, COVER, bars_size, STR_steel_layer);

                    // Both offsets start at 50 and are replaced by the measured size of the beam
                    // text when that text is drawn. They then set the dimension offsets, the
                    // leader end points of the inner links and the title height, so a section with
                    // no beam text uses 50 for all of these.
                    double mtext_back_offset = 50;
                    double mtext_side_offset = 50;
                    // The face text depends on whether the middle bars share the main bar size: if
                    // they do, bars are counted into one number per face; if not, each size is
                    // listed separately.
                    if (main_bars_size == middle_bars_size)
                    {
                        if (element_type == 0)//BEAM
                        {
                            // Beam with one bar size throughout: each face carries its middle
                            // bars plus the 2 corner bars. The same text is placed above the top
                            // face and below the bottom face.
                            int temp_quantity = middle_bars + 2;
                            DBText temp_txt = lib.drawText(vec2.copy().translate(vec3d(dim1 / 2, 10, 0)), temp_quantity.ToString() + main_bar_type + main_bars_size.ToString(), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                            lib.alignText(temp_txt, "center");
                            // The top text's second measured value plus a 10 gap becomes
                            // mtext_back_offset; the bottom text carries the same string and is
                            // not measured.
                            mtext_back_offset = lib.MeasureText(temp_txt)[1] + 10;
                            DBText bottom_txt = lib.drawText(vec2.copy().translate(vec3d(dim1 / 2, -10 - dim2, 0)), temp_quantity.ToString() + main_bar_type + main_bars_size.ToString(), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                            lib.alignText(bottom_txt, "center+bottom");
                        }
                        else if (element_type == 1)//COLUMN
                        {
                            // Column with every bar the same size: one total count is written at the
                            // centre. For example, 2 side and 3 middle bars give 4 + 4 + 6 = 14.
                            if (main_bars_size == middle_bars_size && side_bars_size == main_bars_size)
                            {
                                int temp_quantity = 4 + 2 * side_bars + 2 * middle_bars;
                                string temp_str = temp_quantity.ToString() + main_bar_type + main_bars_size.ToString();
                                DBText temp_txt = lib.drawText(center, temp_str, lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                lib.alignText(temp_txt, "center+middle");
                            }
                            else
                            {
                                string temp_str = "";
                                if (main_bars_size == middle_bars_size)
                                {
                                    int temp_quantity = 4 + 2 * middle_bars;
                                    // The side term is twice side_bars because both side faces
                                    // carry them, and it is dropped when side_bars is 0. For
                                    // example, 3 middle bars of the main size and 2 side bars give
                                    // 10 main bars followed by +4 side bars.
                                    string side_temp_str = "+" + (side_bars * 2).ToString() + side_bar_type + side_bars_size.ToString();
                                    if (side_bars == 0) side_temp_str = "";
                                    temp_str = temp_quantity.ToString() + main_bar_type + main_bars_size.ToString() + side_temp_str;
                                }
                                else
                                {
                                    string middle_temp_str = "+" + (middle_bars * 2).ToString() + middle_bar_type + middle_bars_size.ToString();
                                    if (middle_bars == 0) middle_temp_str = "";
                                    string side_temp_str = "+" + (side_bars * 2).ToString() + side_bar_type + side_bars_size.ToString();
                                    if (side_bars == 0) side_temp_str = "";
                                    temp_str = 4.ToString() + main_bar_type + main_bars_size.ToString() + middle_temp_str + side_temp_str;
                                }


                                DBText temp_txt = lib.drawText(center, temp_str, lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                lib.alignText(temp_txt, "center+middle");
                            }

                        }
                    }
                    else
                    {
                        // With main and middle sizes different, only columns get a centre text in
                        // this block; beams are labelled on their faces just after it.
                        if (element_type == 1)//COLUMN
                        {
                            if (main_bars_size == middle_bars_size && side_bars_size == main_bars_size)
                            {
                                int temp_quantity = 4 + 2 * side_bars + 2 * middle_bars;
                                string temp_str = temp_quantity.ToString() + main_bar_type + main_bars_size.ToString();
                                // When main and middle sizes differ, column text is placed at the
                                // centre through drawText's extra flag rather than a separate
                                // alignment call.
                                lib.drawText(center, temp_str, lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), true);
                            }
                            else
                            {
                                string temp_str = "";
                                if (main_bars_size == middle_bars_size)
                                {
                                    int temp_quantity = 4 + 2 * middle_bars;
                                    string side_temp_str = "+" + (side_bars * 2).ToString() + side_bar_type + side_bars_size.ToString();
                                    if (side_bars == 0) side_temp_str = "";
                                    temp_str = temp_quantity.ToString() + main_bar_type + main_bars_size.ToString() + side_temp_str;
                                }
                                else
                                {
                                    // Corner bars are written as a fixed 4, then each face group
                                    // is doubled for the two opposite faces and left out when its
                                    // count is 0. For example, middle_bars 2 and side_bars 0 give
                                    // 4 main bars, then +4 middle bars, and no side term.
                                    string middle_temp_str = "+" + (middle_bars * 2).ToString() + middle_bar_type + middle_bars_size.ToString();
                                    if (middle_bars == 0) middle_temp_str = "";
                                    string side_temp_str = "+" + (side_bars * 2).ToString() + side_bar_type + side_bars_size.ToString();
                                    if (side_bars == 0) side_temp_str = "";
                                    temp_str = 4.ToString() + main_bar_type + main_bars_size.ToString() + middle_temp_str + side_temp_str;
                                }
                                lib.drawText(center, temp_str, lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), true);
                            }
                        }

                        // Beam with a middle size different from the main size: the label lists
                        // the 2 corner bars of the face plus the middle bars. The bare corner
                        // label below is used only when there are no middle bars.
                        if (middle_bars > 0 && element_type == 0)//BEAM
                        {
                            DBText temp_txt = lib.drawText(vec2.copy().translate(vec3d(dim1 / 2, 10, 0)), "2" + main_bar_type + main_bars_size.ToString() + " + " + middle_bars.ToString() + middle_bar_type + middle_bars_size.ToString(), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                            lib.alignText(temp_txt, "center");
                            mtext_back_offset = lib.MeasureText(temp_txt)[1] + 10;
                            DBText bottom_txt = lib.drawText(vec2.copy().translate(vec3d(dim1 / 2, -10 - dim2, 0)), "2" + main_bar_type + main_bars_size.ToString() + " + " + middle_bars.ToString() + middle_bar_type + middle_bars_size.ToString(), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                            lib.alignText(bottom_txt, "center+bottom");
                        }
                        else if (main_bars_number > 0 && element_type == 0)//BEAM
                        {
                            DBText temp_txt = lib.drawText(vec2.copy().translate(vec3d(dim1 / 2, 10, 0)), "2" + main_bar_type + main_bars_size.ToString(), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                            lib.alignText(temp_txt, "center");
                            mtext_back_offset = lib.MeasureText(temp_txt)[1] + 10;
                            DBText bottom_txt = lib.drawText(vec2.copy().translate(vec3d(dim1 / 2, -10 - dim2, 0)), "2" + main_bar_type + main_bars_size.ToString(), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                            lib.alignText(bottom_txt, "center+bottom");
                        }
                    }
                    //DOWN
                    if (dim1 > 0)
                    {
                        // The top and bottom inner links share mark bar_mark + 2; without a
                        // positive bar_mark the mark stays -1.
                        int lnk_id = -1;
                        if (bar_mark > 0) lnk_id = bar_mark + 2;
                        // Only the top corners are drawn in this block. The bottom corners BL and
                        // BR are drawn in the side block, so a section with dim2 of 0 shows only
                        // these two corner bars.
                        lib.drawDonut(TL, bars_size, lib.GetLayer(STR_steel_layer));
                        lib.drawDonut(TR, bars_size, lib.GetLayer(STR_steel_layer));
                        if (middle_bars > 0)
                        {
                            // Middle bars split the TL-to-TR span into middle_bars + 1 equal gaps.
                            // For example, a span of 224 with 3 middle bars gives an interval of
                            // 56 and bars at 56, 112 and 168 from TL.
                            double interval = TL.distance(TR);
                            interval = interval / (middle_bars + 1);
                            // When the gap is not above min_spacing(), no middle bars are drawn on
                            // either face, though the text above still counts them. The inner link
                            // layout below still runs with this interval.
                            if (interval > min_spacing())
                            {
                                double counter = 0;
                                double x_offset = interval;
                                for (; counter < middle_bars; counter++)
                                {
                                    // Each step draws the matching bar on the top face from TL and
                                    // on the bottom face from BL, so both faces get the same x
                                    // positions.
                                    lib.drawDonut(TL.copy().translateX(x_offset), middle_bars_size, lib.GetLayer(STR_steel_layer));
                                    lib.drawDonut(BL.copy().translateX(x_offset), middle_bars_size, lib.GetLayer(STR_steel_layer));
                                    x_offset += interval;
                                }
                            }

                            // Inner links are drawn only for columns with link_type 1 and at least
                            // two middle bars. The branch is picked by whether the count divides
                            // by 3, then by 2, and otherwise handles odd counts.
                            if (link_type == 1 && element_type == 1 && middle_bars > 1)
                            {
                                // get_links("side") only sets how far below TL the leaders of
                                // these links start: (side_link_int / 2 + 0.5) * interval + 10,
                                // with integer halving. A value of 3 therefore gives 1.5 intervals
                                // plus 10.
                                int side_link_int = get_links("side");
                                // Counts divisible by 3 get one link around each group of three
                                // bars.
                                if (middle_bars % 3 == 0)
                                {
                                    // x2 is the link height, the section depth less two covers. x3
                                    // is its width, from the outer edge of a group's first bar to
                                    // the outer edge of its third: two intervals plus one middle
                                    // bar size.
                                    double x1 = TL.distance(TR);
                                    double x2 = dim2 - 2 * COVER;
                                    double x3 = interval * 2 + middle_bars_size;
                                    int times = middle_bars / 3;
                                    double gap = x1 / (times + 1);
                                    int counter1 = 0;
                                    double summer1 = gap;
                                    for (; counter1 < times; counter1++)
                                    {
                                        // summer1 is the x distance from TL to the centre bar of
                                        // group counter1, at 2, 5, 8 intervals and so on. Six
                                        // middle bars therefore give links over bars 1 to 3 and 4
                                        // to 6.
                                        summer1 = (3 * counter1 + 2) * interval;

                                        // The link's top-left corner is TL moved left by half the
                                        // link width and up by half a bar plus 5. That puts its
                                        // top edge at vec2.y - COVER, and with height dim2 - 2 *
                                        // COVER its bottom edge lands on the bottom cover line.
                                        lib.drawRectLinks(TL.copy().
                                            translate(vec3d(summer1 - x3 / 2, bars_size / 2 + 5, 0)),
                                            x3, x2, 0, 0, STR_steel_layer, middle_bars_size
                                            );

                                        vec temp_m1;
                                        vec temp_m2;
                                        // Only the first link on these faces gets a leader with
                                        // the link text from get_link_str and offset -50. Later
                                        // links get leaders with offset 50 and no text argument.
                                        if (counter1 == 0)
                                        {
                                            // The leader starts on the link's left edge, at the
                                            // depth set from side_link_int, and runs left at the
                                            // same height.
                                            temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                            // The end x works out to vec2.x - mtext_side_offset -
                                            // 25, which is 25 beyond the side text band off the
                                            // left face. mtext_side_offset is still 50 here,
                                            // because it is changed only later in the side block,
                                            // only for beams, while this code runs only for
                                            // columns.
                                            temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 25, -(side_link_int / 2 + 0.5) * interval - 10, 0));

                                            lib.drawLabel2(temp_m1,
                                        temp_m2,
                                        -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id)
                                    );
                                        }
                                        else
                                        {
                                            temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                            temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 25, -(side_link_int / 2 + 0.5) * interval - 10, 0));

                                            lib.drawLabel2(temp_m1,
                                        temp_m2,
                                        50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                        }
                                    }
                                }
                                else if (middle_bars % 2 == 0)
                                {
                                    // Even counts get one link per pair of bars, so x3 is one
                                    // interval plus one bar size.
                                    double x1 = TL.distance(TR);
                                    double x2 = dim2 - 2 * COVER;
                                    double x3 = interval + middle_bars_size;
                                    int times = middle_bars / 2;
                                    double gap = x1 / (times + 1);
                                    int counter1 = 0;
                                    double summer1 = gap;
                                    for (; counter1 < times; counter1++)
                                    {
                                        // summer1 is the first bar of pair counter1, at 1, 3, 5
                                        // intervals; the extra interval / 2 below shifts to the
                                        // pair's mid-point. For 4 middle bars the links cover bars
                                        // 1 and 2, then 3 and 4.
                                        summer1 = (2 * counter1 + 1) * interval;
                                        // The left edge works out to summer1 - middle_bars_size /
                                        // 2, the outer edge of the pair's first bar, and the top
                                        // edge again sits on the cover line.
                                        lib.drawRectLinks(TL.copy().
                                            translate(vec3d(summer1 - x3 / 2 + interval / 2, bars_size / 2 + 5, 0)),
                                            x3, x2, 0, 0, STR_steel_layer, middle_bars_size
                                            );

                                        vec temp_m1;
                                        vec temp_m2;
                                        if (counter1 == 0)
                                        {

                                            temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2 + interval / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                            temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 25, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                            lib.drawLabel2(temp_m1,
                                        temp_m2,
                                        -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id)
                                    );
                                        }
                                        else
                                        {
                                            temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2 + interval / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                            temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 25, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                            lib.drawLabel2(temp_m1,
                                        temp_m2,
                                        50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                        }
                                    }
                                }
                                else if (middle_bars % 2 != 0)
                                {
                                    // Odd counts are split around the centre bar. half is the
                                    // integer half, so 7 bars give 3 and 11 give 5. Links are then
                                    // laid out on each side of the middle bar from half.
                                    int half = middle_bars / 2;
                                    // With half divisible by 3, the first loop places links at 2,
                                    // 5 and more intervals, and the second loop continues from two
                                    // intervals past the last one. For 7 bars, half is 3 and times
                                    // is 1: links cover bars 1 to 3 and 5 to 7, and centre bar 4
                                    // has none.
                                    if (half % 3 == 0)
                                    {
                                        double x1 = TL.distance(TR);
                                        double x2 = dim2 - 2 * COVER;
                                        double x3 = interval * 2 + middle_bars_size;
                                        int times = half / 2;
                                        double gap = x1 / (half + 1);
                                        int counter1 = 0;
                                        double summer1 = gap;
                                        for (; counter1 < times; counter1++)
                                        {
                                            summer1 = (3 * counter1 + 2) * interval;
                                            lib.drawRectLinks(TL.copy().
                                            translate(vec3d(summer1 - x3 / 2, bars_size / 2 + 5, 0)),
                                            x3, x2, 0, 0, STR_steel_layer, middle_bars_size
                                            );

                                            vec temp_m1;
                                            vec temp_m2;
                                            if (counter1 == 0)
                                            {
                                                temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                                // In the odd-count branches the leader ends 50 past
                                                // the side text band instead of 25.
                                                temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 50, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                                lib.drawLabel2(temp_m1,
                                            temp_m2,
                                            -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id)
                                        );
                                            }
                                            else
                                            {
                                                temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                                temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 50, -(side_link_int / 2 + 0.5) * interval - 10, 0));

                                                lib.drawLabel2(temp_m1,
                                            temp_m2,
                                            50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));

                                            }

                                        }
                                        // Moving two intervals past the last group centre steps
                                        // over the centre bar before the second set begins.
                                        summer1 += 2 * interval;
                                        counter1 = 0;
                                        for (; counter1 < times; counter1++)
                                        {
                                            // summer1 is added to here rather than assigned. For 7
                                            // bars it goes from 4 to 6 intervals, the centre of
                                            // bars 5 to 7.
                                            summer1 += (3 * counter1 + 2) * interval;
                                            lib.drawRectLinks(TL.copy().
                                            translate(vec3d(summer1 - x3 / 2, bars_size / 2 + 5, 0)),
                                            x3, x2, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                            vec temp_m1;
                                            vec temp_m2;
                                            temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                            temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 50, -(side_link_int / 2 + 0.5) * interval - 10, 0));

                                            lib.drawLabel2(temp_m1,
                                        temp_m2,
                                        50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                        }

                                    }
                                    else if (half % 2 == 0)
                                    {
                                        // For 5 bars, half is 2 and times is 1. The first loop
                                        // links bars 1 and 2, the two-interval jump passes centre
                                        // bar 3, and the second loop links bars 4 and 5. When half
                                        // is divisible by neither 3 nor 2, as with 11 bars (half
                                        // 5), no branch matches and these faces get no inner
                                        // links.
                                        double x1 = TL.distance(TR);
                                        double x2 = dim2 - 2 * COVER;
                                        double x3 = interval + middle_bars_size;
                                        int times = half / 2;
                                        double gap = x1 / (half + 1);
                                        int counter1 = 0;
                                        double summer1 = gap;
                                        for (; counter1 < times; counter1++)
                                        {
                                            summer1 = (2 * counter1 + 1) * interval;
                                            lib.drawRectLinks(TL.copy().
                                            translate(vec3d(summer1 - x3 / 2 + interval / 2, bars_size / 2 + 5, 0)),
                                            x3, x2, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                            vec temp_m1;
                                            vec temp_m2;
                                            if (counter1 == 0)
                                            {
                                                temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2 + interval / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                                temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 50, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                                lib.drawLabel2(temp_m1,
                                            temp_m2,
                                            -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id)
                                        );
                                            }
                                            else
                                            {
                                                temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2 + interval / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                                temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 50, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                                lib.drawLabel2(temp_m1,
                                            temp_m2,
                                            50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                            }
                                        }
                                        // Two intervals on from the last pair's first bar passes
                                        // over the centre bar.
                                        summer1 += 2 * interval;
                                        counter1 = 0;
                                        for (; counter1 < times; counter1++)
                                        {
                                            summer1 += (2 * counter1 + 1) * interval;
                                            lib.drawRectLinks(TL.copy().
                                            translate(vec3d(summer1 - x3 / 2 + interval / 2, bars_size / 2 + 5, 0)),
                                            x3, x2, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                            vec temp_m1;
                                            vec temp_m2;
                                            temp_m1 = TL.copy().translate(vec3d(summer1 - x3 / 2 + interval / 2, -(side_link_int / 2 + 0.5) * interval - 10, 0));
                                            temp_m2 = TL.copy().translate(vec3d(-COVER - bars_size / 2 - 5 - mtext_side_offset - 50, -(side_link_int / 2 + 0.5) * interval - 10, 0));

                                            lib.drawLabel2(temp_m1,
                                        temp_m2,
                                        50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                        }
                                    }
                                }
                            }
                        }

                    }
                    //SIDE
                    if (dim2 > 0)
                    {
                        // The bottom corner bars are drawn only when dim2 is positive, pairing
                        // with the top corners drawn under the dim1 test.
                        lib.drawDonut(BL, bars_size, lib.GetLayer(STR_steel_layer));
                        lib.drawDonut(BR, bars_size, lib.GetLayer(STR_steel_layer));
                        if (side_bars > 0)
                        {
                            if (element_type == 0)//BEAM
                            {
                                // Beam side bars are labelled at mid-height on both faces. The
                                // width of the left label plus 10 becomes the side offset used by
                                // the height dimension and the inner link leaders.
                                DBText temp_txt = lib.drawText(vec2.copy().translate(vec3d(-10, -dim2 / 2, 0)), side_bars.ToString() + side_bar_type + side_bars_size.ToString(), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                lib.alignText(temp_txt, "left");
                                mtext_side_offset = lib.MeasureText(temp_txt)[0] + 10;
                                lib.drawText(vec2.copy().translate(vec3d(10 + dim1, -dim2 / 2, 0)), side_bars.ToString() + side_bar_type + side_bars_size.ToString(), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                            }
                            // Side bars split the TL-to-BL height into side_bars + 1 gaps. For
                            // example, 424 with 3 side bars gives 106, which places bars 106, 212
                            // and 318 below TL and below TR.
                            double interval = TL.distance(BL);
                            interval = interval / (side_bars + 1);
                            // As with the middle bars, side bars are skipped when the gap is not
                            // above min_spacing(), while the link layout below still uses this
                            // interval.
                            if (interval > min_spacing())
                            {
                                double counter = 0;
                                double y_offset = interval;
                                for (; counter < side_bars; counter++)
                                {
                                    // Each step draws one bar on the left face under TL and one on
                                    // the right face under TR.
                                    lib.drawDonut(TL.copy().translateY(-y_offset), side_bars_size, lib.GetLayer(STR_steel_layer));
                                    lib.drawDonut(TR.copy().translateY(-y_offset), side_bars_size, lib.GetLayer(STR_steel_layer));
                                    y_offset += interval;
                                }
                            }

                            // Side-face inner links take mark bar_mark + 3, one above the top and
                            // bottom inner links. They are drawn only for columns with link_type 1
                            // and more than one side bar.
                            if (link_type == 1 && element_type == 1)
                            {
                                int lnk_id = -1;
                                if (bar_mark > 0)
                                    lnk_id = bar_mark + 3;
                                if (side_bars > 1)
                                {
                                    // get_links("middle") sets how far right of TL the leaders of
                                    // these side links sit: (middle_link_int / 2 + 0.5) * interval
                                    // + 10, where interval is now the side bar spacing.
                                    int middle_link_int = get_links("middle");
                                    if (side_bars % 3 == 0)
                                    {
                                        // The links here lie across the section: x2 is its width,
                                        // dim1 - 2 * COVER, and x3 the height over a group of
                                        // three side bars.
                                        double x1 = TL.distance(BL);
                                        double x2 = dim1 - 2 * COVER;
                                        double x3 = interval * 2 + side_bars_size;
                                        int times = side_bars / 3;
                                        double gap = x1 / (times + 1);
                                        int counter1 = 0;
                                        double summer1 = gap;
                                        for (; counter1 < times; counter1++)
                                        {
                                            summer1 = (3 * counter1 + 2) * interval;
                                            // TL moved left by half a bar plus 5 puts the link's
                                            // left edge on the cover line vec2.x + COVER. Moving
                                            // down by summer1 - x3 / 2 puts its top at the outer
                                            // edge of the group's first bar.
                                            lib.drawRectLinks(TL.copy().
                                            translate(vec3d(-(bars_size / 2 + 5),
                                            -(summer1 - x3 / 2), 0)),
                                            x2, x3, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                            vec temp_m1;
                                            vec temp_m2;
                                            if (counter1 == 0)
                                            {
                                                // The leader starts on the link's top edge, a fixed
                                                // distance right of TL, and rises to a point above
                                                // the section.
                                                temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2, 0));
                                                // The end y works out to vec2.y + mtext_back_offset
                                                // + 75, which keeps it clear of the top bar text
                                                // whose measurement set mtext_back_offset.
                                                temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));

                                                lib.drawLabel2(temp_m1,
                                            temp_m2,
                                            -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id)
                                        );
                                            }
                                            else
                                            {
                                                temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2, 0));
                                                temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));
                                                // Unlike the top and bottom links, every side leader
                                                // uses offset -50; only the first carries the link
                                                // text.
                                                lib.drawLabel2(temp_m1,
                                            temp_m2,
                                            -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));

                                            }

                                        }
                                    }
                                    else if (side_bars % 2 == 0)
                                    {
                                        // Pairs of side bars get one link each, with height of one
                                        // interval plus one side bar size.
                                        double x1 = TL.distance(BL);
                                        double x2 = dim1 - 2 * COVER;
                                        double x3 = interval + side_bars_size;
                                        int times = side_bars / 2;
                                        double gap = x1 / (times + 1);
                                        int counter1 = 0;
                                        double summer1 = gap;
                                        for (; counter1 < times; counter1++)
                                        {
                                            summer1 = (2 * counter1 + 1) * interval;
                                            // Moving down by summer1 - x3 / 2 + interval / 2, that
                                            // is summer1 - side_bars_size / 2, puts the top edge
                                            // at the outer edge of the pair's upper bar.
                                            lib.drawRectLinks(TL.copy().
                                            translate(vec3d(-(bars_size / 2 + 5),
                                            -(summer1 - x3 / 2 + interval / 2), 0)),
                                            x2, x3, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                            // The leader starts on that top edge, matching the
                                            // link just drawn.
                                            vec temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2 - interval / 2, 0));
                                            vec temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));
                                            if (counter1 == 0)
                                                lib.drawLabel2(temp_m1, temp_m2, -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id));
                                            else
                                                lib.drawLabel2(temp_m1, temp_m2, -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                        }
                                    }
                                    else if (side_bars % 2 != 0)
                                    {
                                        // Odd side counts use the same split as odd middle counts:
                                        // links on each side of the centre bar, and none when half
                                        // is divisible by neither 3 nor 2.
                                        int half = side_bars / 2;
                                        if (half % 3 == 0)
                                        {
                                            double x1 = TL.distance(BL);
                                            double x2 = dim1 - 2 * COVER;
                                            double x3 = interval * 2 + side_bars_size;
                                            int times = half / 2;
                                            double gap = x1 / (half + 1);
                                            int counter1 = 0;
                                            double summer1 = gap;
                                            for (; counter1 < times; counter1++)
                                            {
                                                summer1 = (3 * counter1 + 2) * interval;
                                                lib.drawRectLinks(TL.copy().
                                            translate(vec3d(-(bars_size / 2 + 5),
                                            -(summer1 - x3 / 2), 0)),
                                            x2, x3, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                                vec temp_m1;
                                                vec temp_m2;
                                                if (counter1 == 0)
                                                {
                                                    temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2, 0));
                                                    temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));

                                                    lib.drawLabel2(temp_m1,
                                                temp_m2,
                                                -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id)
                                            );
                                                }
                                                else
                                                {
                                                    temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2, 0));
                                                    temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));

                                                    lib.drawLabel2(temp_m1,
                                                temp_m2,
                                                -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));

                                                }

                                            }
                                            // Two intervals past the last group centre steps over
                                            // the centre side bar.
                                            summer1 += 2 * interval;
                                            counter1 = 0;
                                            for (; counter1 < times; counter1++)
                                            {
                                                summer1 += (3 * counter1 + 2) * interval;
                                                lib.drawRectLinks(TL.copy().
                                            translate(vec3d(-(bars_size / 2 + 5),
                                            -(summer1 - x3 / 2), 0)),
                                            x2, x3, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                                vec temp_m1;
                                                vec temp_m2;
                                                temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2, 0));
                                                temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));

                                                lib.drawLabel2(temp_m1,
                                            temp_m2,
                                            -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                            }


                                        }
                                        else if (half % 2 == 0)
                                        {
                                            double x1 = TL.distance(BL);
                                            double x2 = dim1 - 2 * COVER;
                                            double x3 = interval + side_bars_size;
                                            int times = half / 2;
                                            double gap = x1 / (half + 1);
                                            int counter1 = 0;
                                            double summer1 = gap;
                                            for (; counter1 < times; counter1++)
                                            {
                                                summer1 = (2 * counter1 + 1) * interval;
                                                lib.drawRectLinks(TL.copy().
                                            translate(vec3d(-(bars_size / 2 + 5),
                                            -(summer1 - x3 / 2 + interval / 2), 0)),
                                            x2, x3, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                                vec temp_m1;
                                                vec temp_m2;
                                                if (counter1 == 0)
                                                {
                                                    temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2 - interval / 2, 0));
                                                    temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));
                                                    lib.drawLabel2(temp_m1,
                                                temp_m2,
                                                -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id)
                                            );
                                                }
                                                else
                                                {
                                                    temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2 - interval / 2, 0));
                                                    temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));
                                                    lib.drawLabel2(temp_m1,
                                                temp_m2,
                                                -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                                                }
                                            }
                                            // Two intervals on from the last pair's upper bar
                                            // passes over the centre side bar before the lower
                                            // pairs.
                                            summer1 += 2 * interval;
                                            counter1 = 0;
                                            for (; counter1 < times; counter1++)
                                            {
                                                summer1 += (2 * counter1 + 1) * interval;
                                                lib.drawRectLinks(TL.copy().
                                            translate(vec3d(-(bars_size / 2 + 5),
                                            -(summer1 - x3 / 2 + interval / 2), 0)),
                                            x2, x3, 0, 0, STR_steel_layer, middle_bars_size
                                            );
                                                vec temp_m1;
                                                vec temp_m2;
                                                temp_m1 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, -summer1 + x3 / 2 - interval / 2, 0));
                                                temp_m2 = TL.copy().translate(vec3d((middle_link_int / 2 + 0.5) * interval + 10, COVER + bars_size / 2 + 5 + mtext_back_offset + 75, 0));
                                                lib.drawLabel2(temp_m1,
                                            temp_m2,
                                            -50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The width dimension runs along the top face and the height dimension down
                    // the left face. Their offsets are the measured text sizes, so they move out
                    // with the beam text, or use 50 when nothing was measured.
                    lib.drawDim(vec2, vec2.copy().translateX(dim1), null, -mtext_back_offset, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style));
                    lib.drawDim(vec2, vec2.copy().translateY(-dim2), null, mtext_side_offset, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style));


                    // One middle bar and one side bar on a column get a single diamond tie through
                    // the four mid-face bars. It is made from four straight legs and four arcs
                    // that wrap each bar.
                    if (side_bars == 1 && middle_bars == 1 && element_type == 1 && link_type == 1)
                    {
                        // offset ends up as only 10 or 5: 10 when a fifth of the smaller bar size
                        // is 10 or more (sizes of 50 and up), and 5 otherwise. For example, sizes
                        // 16 and 20 give 3.2, hence 5.
                        double offset = Math.Min(middle_bars_size, side_bars_size) * 0.2;
                        if (offset > 10) offset = 10;
                        if (offset < 10) offset = 5;
                        // Each mid point is the outer edge of the single mid-face bar: the
                        // midpoint between two corners, pushed outward by half that bar's size. It
                        // lands on the bar when one bar splits a span into two equal gaps, as the
                        // spacing above draws it.
                        vec mid_left = midpoint(TL, BL);
                        mid_left.translateX(-side_bars_size / 2);

                        vec mid_right = midpoint(TR, BR);
                        mid_right.translateX(side_bars_size / 2);

                        vec mid_top = midpoint(TL, TR);
                        mid_top.translateY(middle_bars_size / 2);

                        vec mid_bottom = midpoint(BL, BR);
                        mid_bottom.translateY(-middle_bars_size / 2);

                        // sWhole is the bar radius plus 5 and sClear that value less offset. sSize
                        // is then the half chord of a circle of radius sWhole at distance sClear
                        // from its centre. For a side bar of 16 with offset 5: sWhole 13, sClear
                        // 8, sSize about 10.25.
                        double sWhole = side_bars_size / 2 + 5;
                        double sClear = sWhole - offset;
                        double sSize = Math.Sqrt(sWhole * sWhole - sClear * sClear);
                        // sPerp is perpendicular to the x axis, so the left and right chord ends
                        // spread vertically around their bars.
                        vec sPerp = new vec(1, 0, 0).perpendicular2d();

                        // The left bar's two chord ends lie offset inward from its outer edge and
                        // sSize to either side; the right bar uses the same construction moved the
                        // other way.
                        vec mid_left1 = mid_left.copy().translate(new vec(offset, 0, 0)).add(sPerp.copy().scale(sSize));
                        vec mid_left2 = mid_left.copy().translate(new vec(offset, 0, 0)).add(sPerp.copy().scale(-sSize));

                        vec mid_right1 = mid_right.copy().translate(new vec(-offset, 0, 0)).add(sPerp.copy().scale(sSize));
                        vec mid_right2 = mid_right.copy().translate(new vec(-offset, 0, 0)).add(sPerp.copy().scale(-sSize));



                        // The middle bars use the same chord construction with their own size, and
                        // mPerp, perpendicular to the y axis, spreads their points sideways.
                        double mWhole = middle_bars_size / 2 + 5;
                        double mClear = mWhole - offset;
                        double mSize = Math.Sqrt(mWhole * mWhole - mClear * mClear);
                        vec mPerp = new vec(0, 1, 0).perpendicular2d();

                        vec mid_top1 = mid_top.copy().translate(new vec(0, -offset, 0)).add(mPerp.copy().scale(mSize));
                        vec mid_top2 = mid_top.copy().translate(new vec(0, -offset, 0)).add(mPerp.copy().scale(-mSize));

                        double B = middle_bars_size;

                        // Two straight legs drop from the top chord ends, each three middle bar
                        // sizes long; a size of 16 gives 48.
                        lib.drawLine(mid_top1, mid_top1.copy().translateY(-B * 3), lib.GetLayer(STR_steel_layer));
                        lib.drawLine(mid_top2, mid_top2.copy().translateY(-B * 3), lib.GetLayer(STR_steel_layer));

                        // The bottom chord ends mirror the top ones, moved up by offset from the
                        // bottom bar's outer edge.
                        vec mid_bottom1 = mid_bottom.copy().translate(new vec(0, offset, 0)).add(mPerp.copy().scale(mSize));
                        vec mid_bottom2 = mid_bottom.copy().translate(new vec(0, offset, 0)).add(mPerp.copy().scale(-mSize));



                        // The four legs join the chord ends around the diamond: left to top, top
                        // to right, right to bottom and bottom to left.
                        lib.drawLine(mid_left1, mid_top1, lib.GetLayer(STR_steel_layer));
                        lib.drawLine(mid_top2, mid_right1, lib.GetLayer(STR_steel_layer));
                        lib.drawLine(mid_right2, mid_bottom2, lib.GetLayer(STR_steel_layer));
                        lib.drawLine(mid_bottom1, mid_left2, lib.GetLayer(STR_steel_layer));




                        // Each arc is given one chord end, the bar's outer edge point and the
                        // other chord end, so it passes round the outside of that bar.
                        lib.drawArc(mid_left1, mid_left, mid_left2, lib.GetLayer(STR_steel_layer));
                        lib.drawArc(mid_right1, mid_right, mid_right2, lib.GetLayer(STR_steel_layer));
                        lib.drawArc(mid_top1, mid_top, mid_top2, lib.GetLayer(STR_steel_layer));
                        lib.drawArc(mid_bottom1, mid_bottom, mid_bottom2, lib.GetLayer(STR_steel_layer));

                        // The leader starts halfway along the top-right leg and ends level with it
                        // past the right face: BR.x plus COVER + bars_size / 2 + 5 + 100 equals
                        // vec2.x + dim1 + 100.
                        vec temp_side = midpoint(mid_top2, mid_right1);
                        vec temp_lnk = BR.copy().translate(
                            vec3d(COVER + bars_size / 2 + 5 + 100, 0, 0)
                            );
                        temp_lnk.y = temp_side.y;
                        // The diamond takes the same mark as the top and bottom inner links,
                        // bar_mark + 2.
                        int lnk_id = -1;
                        if (bar_mark > 0)
                            lnk_id = bar_mark + 2;
                        lib.drawLabel2(temp_side, temp_lnk, 50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id));

                    }

                    // The outer link leader sits half a side bar gap above BR, between the corner
                    // and the lowest side bar, or at half the full height when there are no side
                    // bars. For example, a BR-to-TR height of 424 with 3 side bars gives 106, so
                    // the leader sits 53 above BR.
                    double auxiliary_b_spacing = 0;
                    if (side_bars > 0)
                    {
                        auxiliary_b_spacing = BR.distance(TR);
                        auxiliary_b_spacing = auxiliary_b_spacing / (side_bars + 1);
                    }
                    else
                        auxiliary_b_spacing = BR.distance(TR);

                    // BR moved right by half a bar plus 5 is vec2.x + dim1 - COVER, the right
                    // cover line, so the leader starts on the outer link; its end sits 100 past
                    // the right face.
                    vec link_second_line =
 BR.copy().translate(vec3d(bars_size / 2 + 5, auxiliary_b_spacing / 2, 0));
                    vec link_second_line_2 = BR.copy().translate(vec3d(COVER + bars_size / 2 + 5 + 100, auxiliary_b_spacing / 2, 0));


                    // The outer link takes mark bar_mark + 1.
                    int link_main = -1;
                    if (bar_mark > 0)
                        link_main = bar_mark + 1;
                    lib.drawLabel2(link_second_line, link_second_line_2, 50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(link_main));

                    // The title sits below the centre by half the depth, the measured bottom text
                    // offset and 100 more, so it clears the bottom bar text.
                    vec label_pos = center.copy();
                    label_pos.translateY(-dim2 / 2 - mtext_back_offset - 100);

                    // The default title repeats the zero-padded id twice; for id 3 it reads
                    // SECTION 03 - 03.
                    string label1 = "SECTION " + id.ToString("00") + " - " + id.ToString("00");
                    // A name other than SEC- followed by the unpadded id, such as SEC-3 for id 3,
                    // replaces the default title.
                    if (name != "SEC-" + id.ToString())
                        label1 = name;
                    // Footing sections get no title, and column drawings use the section_label
                    // passed in rather than the section's own title.
                    if (!footing_draw)
                    {
                        if (!column_draw)
                        {
                            DBText temp_txt = lib.drawText(label_pos, label1, lib.GetLayer(STR_label_layer), lib.GetTextStyle(STR_label_text_style));
                            lib.alignText(temp_txt, "center+bottom");
                        }

                        else
                        {
                            DBText temp_txt = lib.drawText(label_pos, section_label, lib.GetLayer(STR_label_layer), lib.GetTextStyle(STR_label_text_style));
                            lib.alignText(temp_txt, "center+bottom");
                        }

                    }
                }

                else if (dim1 > 0 && element_type == 1)
                {
                    // The circular branch needs dim1 above 0 and element_type 1; any other
                    // non-rectangular section draws nothing before the regeneration. Here vec2 and
                    // center are the same object, so every point below is built from a copy of one
                    // of them.
                    double COVER = cover();
                    // Same outline sequence as the rectangle: the first circle serves only as the
                    // hatch boundary, it is deleted, and a fresh circle is drawn.
                    Circle temp = lib.drawCircle(vec2, dim1 / 2, lib.GetLayer(STR_layer));
                    if (hatched)
                        lib.drawHatchObj(new ObjectIdCollection(new ObjectId[] { temp.Id }), lib.GetLayer(STR_hatch_style));
                    lib.deleteObject(temp.Id);
                    lib.drawCircle(vec2, dim1 / 2, lib.GetLayer(STR_layer));
                    // The second circle is drawn cover inside the outline, on the steel layer, as
                    // the circular link.
                    lib.drawCircle(vec2, dim1 / 2 - COVER, lib.GetLayer(STR_steel_layer));


                    double rad = dim1 / 2;

                    // The diameter dimension runs between two points 50 above the top of the
                    // circle at x = +rad and -rad, so it measures dim1.
                    vec dim_start = center.copy().translateY(rad + 50).translateX(rad);
                    vec dim_end = center.copy().translateY(rad + 50).translateX(-rad);

                    lib.drawDim(dim_start, dim_end, null, 0, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetTextStyle(STR_text_style));


                    if (main_bars_number > 0)
                    {
                        // Bars are spaced evenly by angle, starting on the positive x side with
                        // the angle increasing each step. For example, 6 bars give 60 degree steps
                        // at 0, 60, 120, 180, 240 and 300; with no main bars nothing in this block
                        // is drawn.
                        double angle_step = 360.0 / main_bars_number;
                        int count = 0;
                        vec bar_offset = null;
                        double R = 0;
                        // R is the radius of the bar centres, which puts each bar's outer edge on
                        // the link circle. For example, dim1 400, COVER 40 and bar size 20 give R
                        // 150, with the first bar 150 to the right of the centre.
                        R = dim1 / 2 - COVER - main_bars_size / 2;
                        double angle_deg = 0;
                        vec bar_pos = null;
                        for (; count < main_bars_number; count++)
                        {
                            // The angle in degrees is scaled by Deg2Rad() before cos and sin, and
                            // each offset is added to a copy of the centre.
                            bar_offset = new vec(R * cos(angle_deg * Deg2Rad()), R * sin(angle_deg * Deg2Rad()), 0);
                            bar_pos = vec2.copy().add(bar_offset);
                            lib.drawDonut(bar_pos, main_bars_size, lib.GetLayer(STR_steel_layer));
                            angle_deg += angle_step;
                        }
                        // The circular section's bar text is the prebuilt main_bars_str, written
                        // at the centre, rather than a count built here.
                        DBText temp_txt = lib.drawText(vec2, main_bars_str, lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style));
                        lib.alignText(temp_txt, "center+middle");


                        // The link leader starts on the link circle to the right, at R +
                        // main_bars_size / 2 = dim1 / 2 - COVER from the centre, and ends 100 past
                        // the outline, at dim1 / 2 + 100.
                        vec m1 = vec2.copy();
                        m1.translateX(R + main_bars_size / 2);
                        vec m2 = vec2.copy();
                        m2.translateX(R + main_bars_size / 2 + COVER + 100);
                        // As with the rectangular outer link, the circular link takes mark
                        // bar_mark + 1.
                        int lnk_id = -1;
                        if (bar_mark > 0)
                            lnk_id = bar_mark + 1;
                        lib.drawLabel2(m1, m2,
                            50, lib.GetLayer(STR_dim_layer), lib.GetDimStyle(STR_dim_style), lib.GetLayer(STR_text_layer), lib.GetTextStyle(STR_text_style), get_link_str(lnk_id)
                        );
                    }

                    // The title sits 100 below the circle; this branch has no measured text offset
                    // to add.
                    vec label_pos2 = center.copy();
                    label_pos2.translateY(-dim1 / 2 - 100);

                    // The title text is chosen as in the rectangular branch, and footing and
                    // column calls are handled the same way.
                    string label1 = "SECTION " + id.ToString("00") + " - " + id.ToString("00");
                    if (name != "SEC-" + id.ToString())
                        label1 = name;
                    if (!footing_draw)
                    {
                        if (!column_draw)
                        {
                            DBText temp_txt = lib.drawText(label_pos2, label1, lib.GetLayer(STR_label_layer), lib.GetTextStyle(STR_label_text_style));
                            lib.alignText(temp_txt, "center+bottom");
                        }

                        else
                        {
                            DBText temp_txt = lib.drawText(label_pos2, section_label, lib.GetLayer(STR_label_layer), lib.GetTextStyle(STR_label_text_style));
                            lib.alignText(temp_txt, "center+bottom");
                        }

                    }
                }
                // The editor view is regenerated after every call, including when neither branch
                // drew anything.
                lib.document.Editor.Regen();
                
            }

        }
    }
}
