/*
 * Draws a footing's plan-view dimensions and section marks, and its elevation section with
 * blinding, optional subgrade fill, concrete, reinforcement and labels, all through the shared lib
 * helper. drawMainPlanDimensions chains stub-column dimensions along the footing edges by calling
 * get_dims_along. That method sets aside stubs that overlap earlier ones, so a second pass can
 * dimension them on the opposite edge. drawMainPlanDimensions then places the title and a pair of
 * section marks positioned with help from get_stub_centroid, and writes footing_spacing on the
 * instance. drawBase stacks subgrade, blinding and footing layers from a point derived from
 * center_point and labels the bars through get_rebar_description, reading instance fields and
 * lib.Footing_Settings throughout.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using AC_APP = Autodesk.AutoCAD.ApplicationServices.Application;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;


namespace StructCAD
{
    using Vec = Vectors.vec;

    public partial class Details
    {
        public partial class footing
        {
            /// <summary>
            /// Dimensions the footing plan from its four corners, with stub positions measured from
            /// top_left in x and downward in y, as the single-stub branch translates by -stb1.y.
            /// Returns two points: stub_rect_anchor_pt, which is the text position of the top-edge
            /// run's returned dimension or else top_left, and mark_pt, the point the section marks
            /// are built from. Also writes footing_spacing.
            /// </summary>
            public Vec[] drawMainPlanDimensions(Vec center, Vec base_pt, Vec top_left, Vec top_right, Vec bottom_left, Vec bottom_right)
            {
                // These are the bottom edge ends, used later for the overall width dimension and
                // to centre the title.
                Vec left = bottom_left;
                Vec right = bottom_right;
                // Default position for the section marks is the midpoint of the left edge. It is
                // replaced by the midpoint of the offset overall depth dimension when some stubs
                // were moved to the left edge.
                Vec mark_pt = Vectors.midpoint(top_left, bottom_left);
                Vec stub_rect_anchor_pt = top_left;

                // Collects stubs skipped by the top-edge pass because they overlap an earlier stub
                // in x; these are dimensioned along the bottom edge instead.
                List<stub_column> y_stubs = new List<stub_column>();
                // Collects stubs skipped by the y pass along the right edge; these are dimensioned
                // along the left edge.
                List<stub_column> x_stubs = new List<stub_column>();


                // With two or more stubs, each pair of opposite edges gets a chained dimension
                // run; otherwise only the first stub is dimensioned directly from its centre and
                // section sizes.
                if (stubs.Count > 1)
                {
                    // Top edge, stubs sorted by x, direction 0; the returned dimension's text
                    // position becomes the first returned point.
                    Dimension static_left_dim = this.get_dims_along(get_sort_x(), top_left, top_right, y_stubs, 0, -100.0);
                    stub_rect_anchor_pt = Vectors.point_from_pt3d(static_left_dim.TextPosition);

                    // Bottom edge, only the stubs that overlapped in the top pass. Passing null
                    // for extra means overlaps here are not collected again, and an empty y_stubs
                    // returns null.
                    Dimension static_bottom_dim = this.get_dims_along(y_stubs, bottom_left, bottom_right, null, 0, 100.0);
                    // Right edge in y order (direction 1); the result is not kept, only the
                    // overlaps it adds to x_stubs.
                    this.get_dims_along(get_sort_y(), top_right, bottom_right, x_stubs, 1, -100.0);
                    // Left edge for the stubs that overlapped in the right-edge pass; null when
                    // x_stubs is empty.
                    Dimension static_left_y_dim = this.get_dims_along(x_stubs, top_left, bottom_left, null, 1, 100.0);

                    // Finds where the bottom extra row's text sits, so the overall width dimension
                    // can be moved past it; falls back to bottom_left when no row was drawn.
                    Vec left_y_anchor_pt = bottom_left.copy();
                    if (static_bottom_dim != null) { left_y_anchor_pt = Vectors.point_from_pt3d(static_bottom_dim.TextPosition); }

                    // Same idea for the left-edge extra row and the overall depth dimension,
                    // falling back to top_left.
                    Vec right_anchor_pt = top_left.copy();
                    if (static_left_y_dim != null) { right_anchor_pt = Vectors.point_from_pt3d(static_left_y_dim.TextPosition); }

                    // When a left-edge extra row exists, the overall depth dimension is moved to
                    // that row's text x and drawn with offset 150 instead of 100 so it clears the
                    // row; mark_pt follows it.
                    if (x_stubs.Count > 0)
                    {
                        Vec dim_top = top_left.copy();
                        dim_top.x = right_anchor_pt.x;
                        Vec dim_bottom = bottom_left.copy();
                        dim_bottom.x = right_anchor_pt.x;

                        mark_pt = Vectors.midpoint(dim_top, dim_bottom);
                        lib.drawDim(dim_top, dim_bottom, null, 150, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetTextStyle(text_style), false, false, false);
                    }
                    else
                    {
                        lib.drawDim(top_left, bottom_left, null, 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetTextStyle(text_style), false, false, false);
                    }

                    // Same choice for the overall width dimension, using the y of the bottom extra
                    // row.
                    if (y_stubs.Count > 0)
                    {
                        Vec dim_left = bottom_left.copy();
                        dim_left.y = left_y_anchor_pt.y;
                        Vec dim_right = bottom_right.copy();
                        dim_right.y = left_y_anchor_pt.y;

                        lib.drawDim(dim_left, dim_right, null, 150, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetTextStyle(text_style), false, false, false);
                    }
                    else
                    {
                        lib.drawDim(left, right, null, 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetTextStyle(text_style), false, false, false);
                    }
                    

                    

                } else
                {
                    // Only stubs[0] is read. The top edge is split into three chained pieces:
                    // top_left to the stub's left face at x - dim1/2, then the stub width dim1,
                    // then on to top_right. For example, x = 800 and dim1 = 400 give breaks at 600
                    // and 1000 from top_left.
                    stub_column stb1 = stubs[0];
                    this.lib.drawDim(top_left, top_left.copy().translateX(stb1.x - stb1.Section.dim1 / 2.0), null, -100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                    this.lib.drawDim(top_left.copy().translateX(stb1.x - stb1.Section.dim1 / 2.0), top_left.copy().translateX(stb1.x - stb1.Section.dim1 / 2.0 + stb1.Section.dim1), null, -100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                    this.lib.drawDim(top_left.copy().translateX(stb1.x - stb1.Section.dim1 / 2.0 + stb1.Section.dim1), top_right, null, -100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                    // The right edge is split the same way in y, measured downward: the stub's
                    // upper face is y - dim2/2 below top_right, then dim2, then on to
                    // bottom_right. For example, y = 700 and dim2 = 300 give breaks at 550 and 850
                    // below the top.
                    this.lib.drawDim(top_right, top_right.copy().translateY(-stb1.y + stb1.Section.dim2 / 2.0), null, -100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                    this.lib.drawDim(top_right.copy().translateY(-stb1.y + stb1.Section.dim2 / 2.0), top_right.copy().translateY(-stb1.y + stb1.Section.dim2 / 2.0 - stb1.Section.dim2), null, -100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                    this.lib.drawDim(top_right.copy().translateY(-stb1.y + stb1.Section.dim2 / 2.0 - stb1.Section.dim2), bottom_right, null, -100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                    // Overall depth on the left and overall width on the bottom, both at offset
                    // 100.
                    this.lib.drawDim(top_left, bottom_left, null, 100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                    this.lib.drawDim(left, right, null, 100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                }

                // The title reads length x width x depth plus the units string, then "  Footing "
                // and the name. It is placed 400 below the bottom-edge midpoint and aligned by its
                // bottom.
                string section_title = this.length.ToString() + "x" + this.width.ToString() + "x" + this.depth.ToString() + this.lib.General_Settings.units + "  Footing " + this.name;
                Vec label_anchor_left_pt = Vectors.midpoint(left, right);
                double label_offset = 400.0;
                DBText label_text = this.lib.drawText(label_anchor_left_pt.copy().translateY(-label_offset), section_title, this.lib.GetLayer(this.label_layer), this.lib.GetTextStyle(this.label_text_style), true, 0.0, null, false);
                this.lib.alignText(label_text, "bottom", null, 1.0, false);



                // Horizontal reach used to mirror the second mark, measured before mark_pt.y is
                // changed below. When mark_pt and center share a y, this is the x gap; for
                // example, center.x = 1000 and mark_pt.x = 0 give 1000.
                double section_pt_x = center.distance(mark_pt);
                // mark_pt.y becomes the lower of center.y and the stub centroid's y.
                Vec graphical_pt = get_stub_centroid(base_pt);
                if (graphical_pt.y > center.y)
                {
                    mark_pt.y = center.y;
                }
                else
                {
                    mark_pt.y = graphical_pt.y;
                }

                // The section number is id + 1, zero-padded to two digits; for example, id 4 gives
                // "05".
                string section_no = (id + 1).ToString("D2");

                // The first mark sits 150 left of mark_pt and the second 150 past the mirror of
                // mark_pt about center. With the numbers above, that gives x = -150 and x = 2150,
                // symmetric about 1000.
                Vec sec_pt1 = mark_pt.copy().translateX(-150);
                Vec sec_pt2 = mark_pt.copy().translateX(150 + section_pt_x * 2);

                // The two mark calls differ in the sign of their direction arguments and send
                // their tail points 200 outward on opposite sides.
                lib.drawSectionMark(sec_pt1, sec_pt1.copy().translateX(-200), 100, section_no, lib.GetLayer(leader_layer), lib.GetLayer(text_layer), lib.GetTextStyle(text_style_bigger), Math.PI/2, -1, text_translate_f: -1, t_dir: null, no_commit: false);


                lib.drawSectionMark(sec_pt2, sec_pt2.copy().translateX(200), 100, section_no, lib.GetLayer(leader_layer), lib.GetLayer(text_layer), lib.GetTextStyle(text_style_bigger), Math.PI / 2, 1, text_translate_f: 1, t_dir: null, no_commit: false);
                // Width reserved for the footing: twice the larger of 1500 and (distance from the
                // right mark's outer tail to center + 1500 - length/2). For example, a distance of
                // 1350 and length 2000 give 1850, so 3700.
                footing_spacing = Math.Max(sec_pt2.copy().translateX(200).distance(center) + 1500-(length/2), 1500) * 2;
                return new Vec[]
                {
                    stub_rect_anchor_pt,
                    mark_pt
                };
            }

            /// <summary>
            /// Averages all stub x and y values, negating y because stub y is measured downward,
            /// and offsets the result from a copy of base_pt. For example, stubs at (400,300) and
            /// (1200,700) give (800,-500) from base_pt. With no stubs both sums divide 0 by 0 and
            /// the components are NaN.
            /// </summary>
            public Vec get_stub_centroid(Vec base_pt)
            {
                double x_bar = 0;
                double y_bar = 0;
                int count = stubs.Count; 
                foreach (stub_column stb in stubs)
                {
                    x_bar += stb.x;
                    y_bar += stb.y;
                }
                x_bar = x_bar/count;
                y_bar = y_bar / count;
                Vec centroid = new Vec(x_bar, -y_bar, 0);
                return base_pt.copy().translate(centroid);
            }

            /// <summary>
            /// Draws the elevation section centred on the x midpoint of base_pt and base_pt +
            /// length, starting from center_point's height. Returns the concrete's top-left corner.
            /// </summary>
            public Vec drawBase(Vec base_pt, Vec center_point)
            {
                settings.footing_settings footing_sets = this.lib.Footing_Settings;
                // Despite its name, this is the horizontal centre of the footing. It ends 500
                // above center_point.y, and every layer is placed from it.
                Vec right_anchor_pt = Vectors.midpoint(base_pt, base_pt.copy().translateX(length));
                right_anchor_pt.y = center_point.y;
                // Keeps the unraised point so the title can sit halfway, 250 above center_point.y.
                Vec section_title_anchor_pt = right_anchor_pt.copy();
                double subgrade_fill_height = 0.0;
                // Both branches raise the anchor by 500; the flag only decides whether
                // subgrade_fill_height is nonzero, which lifts every later layer.
                if (this.lib.Footing_Settings.has_subgrade_fill)
                {
                    subgrade_fill_height = this.lib.Footing_Settings.subgrade_fill_height;
                    right_anchor_pt.translateY(500.0);
                }
                else
                {
                    right_anchor_pt.translateY(500.0);
                }
                Vec section_title_anchor_pt_copy = Vectors.midpoint(right_anchor_pt, section_title_anchor_pt);
                int section_no = this.id + 1;
                // The title is "SECTION NN - NN" with id + 1 used twice; for example, id 0 gives
                // "SECTION 01 - 01".
                string footing_no = "SECTION " + section_no.ToString("00") + " - " + section_no.ToString("00");
                DBText section_title = this.lib.drawText(section_title_anchor_pt_copy, footing_no, this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), false, 0.0, null, false);
                this.lib.alignText(section_title, "center", null, 1.0, false);
                // The base ends lie half a length either side of the centre.
                // left_subgrade_anchor_pt keeps the unlifted left end as the bottom of the
                // subgrade band.
                Vec left_blinding_anchor_pt = right_anchor_pt.copy().translateX(-this.length / 2.0);
                Vec right_blinding_anchor_pt = right_anchor_pt.copy().translateX(this.length / 2.0);
                Vec left_subgrade_anchor_pt = left_blinding_anchor_pt.copy();
                // Lifting both ends by the fill height makes them the bottom of the blinding. The
                // line between them is the boundary under the blinding.
                left_blinding_anchor_pt.translateY(subgrade_fill_height);
                right_blinding_anchor_pt.translateY(subgrade_fill_height);
                this.lib.drawLine(left_blinding_anchor_pt, right_blinding_anchor_pt, this.lib.GetLayer(this.struct_layer), false);
                // Temporary boundary for the blinding hatch, one blinding thick. It is deleted
                // right after the hatch is made, so only the hatch remains.
                Polyline blinding_rect = this.lib.drawRectanglePoly(left_blinding_anchor_pt, this.length, -footing_sets.blinding, null, false);
                this.lib.drawHatchObj(
                    new ObjectIdCollection
                    {
                        blinding_rect.Id
                    }, this.lib.GetLayer(this.lib.Footing_Settings.hardcore_layer), false, this.lib.Footing_Settings.blinding_scale, this.lib.Footing_Settings.blinding_pattern, false);

                this.lib.deleteObject(blinding_rect.Id);
                // The label point is 50 in from the left end at mid-blinding height, and the text
                // is placed 100 left of it and left-aligned.
                Vec blinding_label_anchor_pt = left_blinding_anchor_pt.copy().translate(new Vec(50.0, footing_sets.blinding / 2.0, 0.0));
                string blinding_description = footing_sets.blinding_description;
                DBText blinding_label = this.lib.drawText(blinding_label_anchor_pt.copy().translateX(-100.0), blinding_description, this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), false, 0.0, null, false);
                this.lib.alignText(blinding_label, "left", null, 1.0, false);
                // The leader end lies 100 plus the measured text width, element 0 of MeasureText,
                // left of the label point.
                double[] blinding_label_dimension = this.lib.MeasureText(blinding_label);
                this.lib.drawLeader(blinding_label_anchor_pt, blinding_label_anchor_pt.copy().translateX(-100.0 - blinding_label_dimension[0]), this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), null, false);

                // Overall length dimension on the unlifted base line, the lowest level, whether or
                // not fill is present.
                this.lib.drawDim(left_blinding_anchor_pt.copy().translateY(-subgrade_fill_height), right_blinding_anchor_pt.copy().translateY(-subgrade_fill_height), null, 100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style),false,false,false);
                // Subgrade band from the unlifted base up to the blinding, hatched with the
                // hardcore pattern, its boundary deleted, and labelled the same way as the
                // blinding.
                if (this.lib.Footing_Settings.has_subgrade_fill)
                {
                    Polyline subgrade_rect = this.lib.drawRectanglePoly(left_subgrade_anchor_pt, this.length, -subgrade_fill_height, null, false);
                    this.lib.drawHatchObj(new ObjectIdCollection
                    {
                        subgrade_rect.Id
                    }, this.lib.GetLayer(this.lib.Footing_Settings.hardcore_layer), false, this.lib.Footing_Settings.subgrade_scale, this.lib.Footing_Settings.hardcore_pattern, false);
                    this.lib.deleteObject(subgrade_rect.Id);
                    Vec subgrade_label_anchor_pt = left_subgrade_anchor_pt.copy().translate(new Vec(50.0, subgrade_fill_height / 2.0, 0.0));
                    string subgrade_description = footing_sets.subgrade_description;
                    DBText subgrade_label = this.lib.drawText(subgrade_label_anchor_pt.copy().translateX(-100.0), subgrade_description, this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), false, 0.0, null, false);
                    this.lib.alignText(subgrade_label, "left", null, 1.0, false);
                    double[] subgrade_label_dimension = this.lib.MeasureText(subgrade_label);
                    this.lib.drawLeader(subgrade_label_anchor_pt, subgrade_label_anchor_pt.copy().translateX(-100.0 - subgrade_label_dimension[0]), this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), null, false);
                }
                // Footing top-left is depth plus blinding above the blinding's bottom, so the
                // concrete starts one blinding thickness up. For example, a blinding bottom at y 0
                // with blinding 50 and depth 600 puts the top at 650 and the bottom at 50.
                Vec left_footing_anchor_pt = left_blinding_anchor_pt.copy().translateY(this.depth + this.lib.Footing_Settings.blinding);
                // Drawn as four lines whose ids together bound the solid hatch.
                Line[] footing_rect = this.lib.drawRectangle(left_footing_anchor_pt, this.length, this.depth, this.lib.GetLayer(this.struct_layer), 0.0, false);
                this.lib.drawHatchObj(new ObjectIdCollection
                {
                    footing_rect[0].Id,
                    footing_rect[1].Id,
                    footing_rect[2].Id,
                    footing_rect[3].Id
                }, this.lib.GetLayer(this.hatch_style), false, 1.0, "SOLID", false);
                // The top-right, bottom-right and bottom-left concrete corners are derived from
                // the top-left; the first two also carry the depth dimension on the right.
                Vec right_concrete_pattern = left_footing_anchor_pt.copy().translateX(this.length);
                Vec bottom_right_concrete_pattern = right_concrete_pattern.copy().translateY(-this.depth);
                Vec bottom_left_concrete_pattern = bottom_right_concrete_pattern.copy().translateX(-this.length);
                this.lib.drawDim(right_concrete_pattern, bottom_right_concrete_pattern, null, -100.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), false, false, false);
                double cover = this.get_cover();
                // A negative hook height means the full inner height, depth minus both covers; for
                // example, 600 - 2 x 75 = 450.
                double hook_height = this.get_hook_height();
                double hook_length = 0.0;
                double rebar_scale = this.lib.Footing_Settings.rebar_scaling;
                if (hook_height < 0.0)
                {
                    hook_height = this.depth - 2.0 * cover;
                }
                // Which layer runs along the cut depends on plan shape. When width >= length, the
                // 1 bars (T1/B1) are the continuous bar at cover and the 2 bars are dots just
                // inside it. Otherwise the continuous bar is the 2 layer, shifted inward by one
                // scaled 1 diameter, and the 1 dots sit between it and the cover.
                if (this.width >= this.length)
                {
                    // The top layer is drawn only when has_top_bars is set, while the bottom layer
                    // is always drawn. The hook direction is 1 here and -1 for the bottom bar.
                    if (this.has_top_bars)
                    {
                        Vec lx_top_left_rebar_pt = left_footing_anchor_pt.copy().translate(new Vec(cover, -cover, 0.0));
                        Vec lx_top_right_rebar_pt = right_concrete_pattern.copy().translate(new Vec(-cover, -cover, 0.0));
                        this.lib.drawRebar(lx_top_left_rebar_pt, lx_top_right_rebar_pt, hook_height, 1, hook_length, true, true, true, this.lib.GetLayer(this.steel_layer), 10.0, false);
                        this.lib.drawDonuts(lx_top_left_rebar_pt.copy().translateY(-rebar_scale * this.T2 / 2.0), lx_top_right_rebar_pt.copy().translateY(-rebar_scale * this.T2 / 2.0), rebar_scale * this.T2, this.T2_spacing, rebar_scale * this.T2 / 2.0, rebar_scale * this.T2 / 2.0, this.lib.GetLayer(this.steel_layer), false);
                        // The first label points at mid-height of the left hook. The second points
                        // at a dot half a diameter plus one spacing from the bar start, with its
                        // text raised by cover + 150 plus half a diameter.
                        Vec ly_anchor_pt1 = lx_top_left_rebar_pt.copy().translateY(-hook_height / 2.0);
                        Vec ly_anchor_pt2 = lx_top_left_rebar_pt.copy().translateY(-rebar_scale * this.T2 / 2.0).translateX(rebar_scale * this.T2 / 2.0 + this.T2_spacing);
                        string lx_top_right_bar_str = this.get_rebar_description("T1");
                        string lx_top_left_bar_str = this.get_rebar_description("T2");
                        this.lib.drawLabel2(ly_anchor_pt1, ly_anchor_pt1.copy().translateX(-cover - 125.0), -125.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), lx_top_right_bar_str, null, false, 100.0, false);
                        this.lib.drawLabel2(ly_anchor_pt2, ly_anchor_pt2.copy().translateX(-cover - 150.0 - this.T2_spacing).translateY(rebar_scale * this.T2 / 2.0 + cover + 150.0), -125.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), lx_top_left_bar_str, null, false, 100.0, false);
                    }
                    // The bottom continuous bar sits at cover from the bottom face, with its dots
                    // just above it.
                    Vec lx_bottom_left_rebar_pt = bottom_left_concrete_pattern.copy().translate(new Vec(cover, cover, 0.0));
                    Vec lx_bottom_right_rebar_pt = bottom_right_concrete_pattern.copy().translate(new Vec(-cover, cover, 0.0));
                    this.lib.drawRebar(lx_bottom_left_rebar_pt, lx_bottom_right_rebar_pt, hook_height, -1, hook_length, true, true, true, this.lib.GetLayer(this.steel_layer), 10.0, false);
                    this.lib.drawDonuts(lx_bottom_left_rebar_pt.copy().translateY(rebar_scale * this.B2 / 2.0), lx_bottom_right_rebar_pt.copy().translateY(rebar_scale * this.B2 / 2.0), rebar_scale * this.B2, this.B2_spacing, rebar_scale * this.B2 / 2.0, rebar_scale * this.B2 / 2.0, this.lib.GetLayer(this.steel_layer), false);
                    Vec ly_anchor_pt3 = lx_bottom_left_rebar_pt.copy().translateY(hook_height / 2.0);
                    Vec ly_anchor_pt4 = lx_bottom_left_rebar_pt.copy().translateY(rebar_scale * this.B2 / 2.0).translateX(rebar_scale * this.B2 / 2.0 + this.B2_spacing);
                    string lx_bottom_right_bar_str = this.get_rebar_description("B1");
                    string lx_bottom_left_bar_str = this.get_rebar_description("B2");
                    this.lib.drawLabel2(ly_anchor_pt3, ly_anchor_pt3.copy().translateX(-cover - 125.0), -125.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), lx_bottom_right_bar_str, null, false, 100.0, false);
                    // The B2 label text is dropped by the cover, the blinding, any fill and a
                    // further 100, so it lands below the base layers.
                    this.lib.drawLabel2(ly_anchor_pt4, ly_anchor_pt4.copy().translateX(-cover - 150.0 - this.B2_spacing).translateY(-rebar_scale * this.B2 / 2.0 - cover - this.lib.Footing_Settings.blinding - subgrade_fill_height - 100.0), -125.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), lx_bottom_left_bar_str, null, false, 100.0, false);
                }
                else
                {
                    if (this.has_top_bars)
                    {
                        Vec lx_top_left_rebar_pt = left_footing_anchor_pt.copy().translate(new Vec(cover, -cover, 0.0));
                        Vec lx_top_right_rebar_pt = right_concrete_pattern.copy().translate(new Vec(-cover, -cover, 0.0));
                        // The continuous top bar is lowered by one scaled T1 diameter to leave
                        // room for the T1 dots at cover.
                        this.lib.drawRebar(left_footing_anchor_pt.copy().translate(new Vec(cover, -cover - rebar_scale * this.T1, 0.0)), right_concrete_pattern.copy().translate(new Vec(-cover, -cover - rebar_scale * this.T1, 0.0)), hook_height, 1, hook_length, true, true, true, this.lib.GetLayer(this.steel_layer), 10.0, false);
                        this.lib.drawDonuts(lx_top_left_rebar_pt.copy().translateY(-rebar_scale * this.T1 / 2.0), lx_top_right_rebar_pt.copy().translateY(-rebar_scale * this.T1 / 2.0), rebar_scale * this.T1, this.T1_spacing, rebar_scale * this.T1 / 2.0, rebar_scale * this.T1 / 2.0, this.lib.GetLayer(this.steel_layer), false);
                        // The anchor is shifted by the same diameter so it stays on the lowered
                        // bar's hook.
                        Vec ly_anchor_pt5 = lx_top_left_rebar_pt.copy().translateY(-hook_height / 2.0 - rebar_scale * this.T1);
                        Vec ly_anchor_pt6 = lx_top_left_rebar_pt.copy().translateY(-rebar_scale * this.T1 / 2.0).translateX(rebar_scale * this.T1 / 2.0 + this.T1_spacing);
                        string lx_top_right_bar_str = this.get_rebar_description("T2");
                        string lx_top_left_bar_str = this.get_rebar_description("T1");
                        this.lib.drawLabel2(ly_anchor_pt5, ly_anchor_pt5.copy().translateX(-cover - 125.0), -125.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), lx_top_right_bar_str, null, false, 100.0, false);
                        this.lib.drawLabel2(ly_anchor_pt6, ly_anchor_pt6.copy().translateX(-cover - 150.0 - this.T1_spacing).translateY(rebar_scale * this.T1 / 2.0 + cover + 150.0), -125.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), lx_top_left_bar_str, null, false, 100.0, false);
                    }
                    // The bottom continuous bar is raised by one scaled B1 diameter above the
                    // cover line; the B1 dots fill that gap.
                    this.lib.drawRebar(bottom_left_concrete_pattern.copy().translate(new Vec(cover, cover + rebar_scale * this.B1, 0.0)), bottom_right_concrete_pattern.copy().translate(new Vec(-cover, cover + rebar_scale * this.B1, 0.0)), hook_height, -1, hook_length, true, true, true, this.lib.GetLayer(this.steel_layer), 10.0, false);
                    Vec lx_bottom_left_rebar_pt = bottom_left_concrete_pattern.copy().translate(new Vec(cover, cover, 0.0));
                    Vec lx_bottom_right_rebar_pt = bottom_right_concrete_pattern.copy().translate(new Vec(-cover, cover, 0.0));
                    this.lib.drawDonuts(lx_bottom_left_rebar_pt.copy().translateY(rebar_scale * this.B1 / 2.0), lx_bottom_right_rebar_pt.copy().translateY(rebar_scale * this.B1 / 2.0), rebar_scale * this.B1, this.B1_spacing, rebar_scale * this.B1 / 2.0, rebar_scale * this.B1 / 2.0, this.lib.GetLayer(this.steel_layer), false);
                    Vec ly_anchor_pt7 = lx_bottom_left_rebar_pt.copy().translateY(hook_height / 2.0 + rebar_scale * this.B1);
                    Vec ly_anchor_pt8 = lx_bottom_left_rebar_pt.copy().translateY(rebar_scale * this.B1 / 2.0).translateX(rebar_scale * this.B1 / 2.0 + this.B1_spacing);
                    string lx_bottom_left_bar_str = this.get_rebar_description("B2");
                    string lx_bottom_right_bar_str = this.get_rebar_description("B1");
                    this.lib.drawLabel2(ly_anchor_pt7, ly_anchor_pt7.copy().translateX(-cover - 125.0), -125.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), lx_bottom_left_bar_str, null, false, 100.0, false);
                    // Same drop below the base layers as in the other branch.
                    this.lib.drawLabel2(ly_anchor_pt8, ly_anchor_pt8.copy().translateX(-cover - 150.0 - this.B1_spacing).translateY(-rebar_scale * this.B1 / 2.0 - cover - this.lib.Footing_Settings.blinding - subgrade_fill_height - 100.0), -125.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetLayer(this.text_layer), this.lib.GetTextStyle(this.text_style), lx_bottom_right_bar_str, null, false, 100.0, false);
                }
                // Two-line label: the description in brackets, then min_depth with its units and
                // "min.".
                string min_footing_depth_label = "(" + this.lib.Footing_Settings.min_depth_description + ")" + "\n" + this.min_depth.ToString() + " " + this.lib.General_Settings.units + " min.";
                // The dimension must reach at least min_depth from the blinding's bottom and
                // extend at least slab_depth + hardcore above the footing top. For example,
                // min_depth 1500, depth 600 and blinding 50 give 850. min_depth 800 gives 150,
                // raised to 350 with slab 150 and hardcore 200, so the dimension spans 1000.
                double extended_footing_height = this.min_depth - (this.depth + this.lib.Footing_Settings.blinding);
                extended_footing_height = Math.Max(this.lib.Footing_Settings.slab_depth + this.lib.Footing_Settings.hardcore, extended_footing_height);
                this.lib.drawDim(right_blinding_anchor_pt, right_blinding_anchor_pt.copy().translateY(this.lib.Footing_Settings.blinding + this.depth + extended_footing_height), min_footing_depth_label, 300.0, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style),false,false,false);
                return left_footing_anchor_pt;
            }

            /// <summary>
            /// Builds "&lt;count&gt;&lt;str&gt;-&lt;mark&gt;-&lt;spacing&gt; &lt;bar&gt;", with the
            /// mark zero-padded to two digits and the count prefix left out unless the count is
            /// above zero. For example, count 5, mark 3 and spacing 200 for T1 give "5" + T1_str +
            /// "-03-200 T1". Any name other than T1, T2, B1 or B2 returns an empty string.
            /// </summary>
            public string get_rebar_description(string bar)
            {
                string description = "";
                switch (bar)
                {
                    case "T1":
                        if (this.T1_count > 0.0)
                        {
                            description = this.T1_count.ToString() + this.T1_str + "-" + this.t1_bar_mark.ToString("00") + "-" + this.T1_spacing.ToString() + " T1";
                        }
                        else
                        {
                            description = this.T1_str + "-" + this.t1_bar_mark.ToString("00") + "-" + this.T1_spacing.ToString() + " T1";
                        }
                        break;
                    case "T2":
                        if (this.T2_count > 0.0)
                        {
                            description = this.T2_count.ToString() + this.T2_str + "-" + this.t2_bar_mark.ToString("00") + "-" + this.T2_spacing.ToString() + " T2";
                        }
                        else
                        {
                            description = this.T2_str + "-" + this.t2_bar_mark.ToString("00") + "-" + this.T2_spacing.ToString() + " T2";
                        }
                        break;
                    case "B1":
                        if (this.B1_count > 0.0)
                        {
                            description = this.B1_count.ToString() + this.B1_str + "-" + this.b1_bar_mark.ToString("00") + "-" + this.B1_spacing.ToString() + " B1";
                        }
                        else
                        {
                            description = this.B1_str + "-" + this.b1_bar_mark.ToString("00") + "-" + this.B1_spacing.ToString() + " B1";
                        }
                        break;
                    case "B2":
                        if (this.B2_count > 0.0)
                        {
                            description = this.B2_count.ToString() + this.B2_str + "-" + this.b2_bar_mark.ToString("00") + "-" + this.B2_spacing.ToString() + " B2";
                        }
                        else
                        {
                            description = this.B2_str + "-" + this.b2_bar_mark.ToString("00") + "-" + this.B2_spacing.ToString() + " B2";
                        }
                        break;
                }
                return description;
            }

            /// <summary>
            /// Chains dimensions from p1 to p2 along one axis, following the caller's stub order:
            /// the first gap, each stub face to face, the gaps between stubs, and the closing gap
            /// to p2. Stubs overlapping the last dimensioned stub are skipped and added to extra
            /// when it is given. Returns the last stub's gap-before dimension, or the closing one
            /// if the last stub overlapped, or null for an empty list.
            /// </summary>
            public Dimension get_dims_along(List<stub_column> stbs_data, Vec p1, Vec p2, List<stub_column> extra, int direction = 0, double offset = 100.0)
            {
                // p1_ and p2_ hold the current gap's start and end; p1_ starts at the edge start
                // p1.
                Vec p1_ = p1;
                Vec p2_ = null;
                Dimension stb_dim = null;
                // Holds the last stub actually dimensioned; skipped overlapping stubs never
                // replace it because of the continue.
                stub_column stb2 = null;
                int n = 0;
                // The caller's list order sets the dimension order.
                foreach (stub_column stb1 in stbs_data)
                {
                    // Index 0 is the stub's near face and index 1 its far face along the axis, as
                    // used below.
                    Vec[] stb_pts = stb1.get_section_bound_pts(p1, direction);
                    // Only the first stub finds stb2 null, so the first gap runs from p1 to that
                    // stub's near face.
                    if (stb2 == null)
                    {
                        if (n == 0)
                        {
                            p2_ = stb_pts[0];
                        }
                    }
                    else
                    {
                        // An overlapping stub is not dimensioned here. If it is the last in the
                        // list, the run is closed from the previous stub's far face to p2 instead.
                        if (stb1.check_overlap(stb2, direction) == true)
                        {
                            if (extra != null) { extra.Add(stb1); }
                            if (n == stbs_data.Count - 1)
                            {
                                if (stb2 != null)
                                {
                                    p1_ = stb2.get_section_bound_pts(p1, direction)[1];//right stub
                                } else
                                {
                                    p1_ = p1;
                                }
                                
                                stb_dim = this.lib.drawDim(p1_, p2, null, offset,
                                    this.lib.GetLayer(this.dim_layer),
                                    this.lib.GetDimStyle(this.dim_style),
                                    this.lib.GetTextStyle(this.text_style),
                                    true, false, false);
                            }
                            n++;
                            continue;
                        }
                        // Gap from the previous stub's far face to this stub's near face.
                        p1_ = stb2.get_section_bound_pts(p1, direction)[1];//right stub
                        p2_ = stb_pts[0];//left stub
                    }

                    // For the last stub, draws the gap, the stub and the closing gap to p2, and
                    // keeps the gap dimension as the return value. For example, p1 at 0, p2 at
                    // 3000 and stubs spanning 500–900 and 2000–2400 give 0–500, 500–900, 900–2000,
                    // 2000–2400 and 2400–3000.
                    if (n == stbs_data.Count - 1)
                    {
                        stb_dim = this.lib.drawDim(p1_, p2_, null, offset, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), true, false, false);//gap before stub
                        this.lib.drawDim(stb_pts[0], stb_pts[1], null, offset, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), true, false, false);//stub
                        this.lib.drawDim(stb_pts[1], p2, null, offset, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), true, false, false);//gap to end
                    }
                    else
                    {
                        // For a middle stub, draws the stub first, then the gap leading to it; the
                        // stub dimension is the return value for now.
                        stb_dim = this.lib.drawDim(stb_pts[0], stb_pts[1], null, offset, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), true, false, false);//left stub
                        this.lib.drawDim(p1_, p2_, null, offset, this.lib.GetLayer(this.dim_layer), this.lib.GetDimStyle(this.dim_style), this.lib.GetTextStyle(this.text_style), true, false, false);//space
                    }
                    // Advances only after a stub has been dimensioned.
                    stb2 = stb1;
                    n++;
                }
                return stb_dim;
            }

            /// <summary>
            /// Counts bars over a length: the whole number of spacings plus one, or plus two when
            /// the leftover exceeds 0.40 of a spacing. The second element reports which was added.
            /// For example, 1000/200 = 5.0 gives {6, 1}, and 1000/150 = 6.67 gives {8, 2}.
            /// </summary>
            public int[] get_rebar_count(double spacing, double length)
            {
                // The cast truncates toward zero, leaving the whole number of spacings.
                int bar_count = (int)(length / spacing);

                if ((length / spacing) - bar_count > 0.40)
                {
                    bar_count = bar_count + 2;
                    return new int[] { bar_count, 2 };
                } else
                {
                    bar_count = bar_count + 1;
                    return new int[] { bar_count, 1 };
                }
            }


        }
    }
}
