/*
 * Draws a storey's part of a column elevation: the lap bar at its base, slab and beam outlines
 * with hatches, and, at the bottom, the footing step beneath it. Positions come from base_pts,
 * whose "left" and "right" entries are the column faces at the storey's base level, with height
 * measured upward from there. Cover comes from the owning column col, and layer names come from
 * fields on the storey. bottom_storey_features is the entry for the first storey and calls
 * drawSlabLines and then drawBottomOffsets. drawSlabLines also draws the top slab or beam when the
 * storey is the last one in col.storeys.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using static StructCAD.Vectors;

namespace StructCAD
{
    public partial class Details
    {
        public partial class storey

        {
            /// <summary>
            /// Draws one vertical lap bar, placed one cover in from the left face. Its shape
            /// depends on storey_type and, for an inner storey, on whether the next storey's
            /// section has the same dim1.
            /// </summary>
            private void draw_overlap_steel(DrawingLibrary lib, int index, Dictionary<string, vec> base_pts, string storey_type = "storey", storey next_storey = null)
            {
                double cover = col.get_cover();
                double hook = 100, threshold = 300;
                vec top_start_pt = base_pts["left"].copy().translateX(cover);

                // The lap length is the kicker plus overlap_factor bar diameters: a kicker of 75,
                // a factor of 40 and 16 mm bars give 715.
                double overlap_height = kicker + (overlap_factor * Section.main_bars_size);

                // A lap reaching past height - 200 (threshold less hook) runs the full storey
                // height instead. With height 3000 the limit is 2800, so 715 stays; with height
                // 800 the limit is 600, so 715 becomes 800. After this step the same test in each
                // case below is true exactly when this clamp happened.
                if (overlap_height > (height - threshold + hook))
                {
                    overlap_height = height;
                }

                // same_dim turns false only when a next storey exists, has a section and its dim1
                // differs, so in the sloped branch below next_storey and other are never null.
                bool same_dim = true;
                section cur = this.Section, other = null;

                if (next_storey != null)
                {
                    other = next_storey.Section;
                    if (other != null && cur.dim1 != other.dim1)
                    {
                        same_dim = false;
                    }
                }

                switch (storey_type)
                {
                    // For a top storey, a full-height bar stops one cover below the top and turns
                    // right by half the section's dim1, with a 10 unit fillet at the bend. A
                    // shorter lap is drawn as a straight bar.
                    case "bottom+end":
                        if (overlap_height > (height - threshold + hook))
                        {
                            Autodesk.AutoCAD.DatabaseServices.Line overlay_bot = lib.drawLine(top_start_pt, top_start_pt.copy().translateY(overlap_height - cover), lib.GetLayer(steel_layer));
                            Autodesk.AutoCAD.DatabaseServices.Line overlay_bothook = lib.drawLine(top_start_pt.copy().translateY(overlap_height - cover), top_start_pt.copy().translateY(overlap_height - cover).translateX(Section.dim1 / 2), lib.GetLayer(steel_layer));
                            lib.Fillet(overlay_bot, overlay_bothook, 10, lib.GetLayer(steel_layer));
                        }
                        else
                        {
                            lib.drawLine(top_start_pt, top_start_pt.copy().translateY(overlap_height), lib.GetLayer(steel_layer));
                        }

                        break;

                    case "end":
                        if (overlap_height > (height - threshold + hook))
                        {
                            // Same shape as the "bottom+end" case: the bar stops a cover short of
                            // the top and has a filleted hook half the section's dim1 long.
                            Autodesk.AutoCAD.DatabaseServices.Line overlay_end = lib.drawLine(top_start_pt, top_start_pt.copy().translateY(overlap_height - cover), lib.GetLayer(steel_layer));
                            Autodesk.AutoCAD.DatabaseServices.Line overlay_endhook = lib.drawLine(top_start_pt.copy().translateY(overlap_height - cover), top_start_pt.copy().translateY(overlap_height - cover).translateX(Section.dim1 / 2), lib.GetLayer(steel_layer));
                            lib.Fillet(overlay_end, overlay_endhook, 10, lib.GetLayer(steel_layer));
                        }
                        else
                        {
                            lib.drawLine(top_start_pt, top_start_pt.copy().translateY(overlap_height), lib.GetLayer(steel_layer));
                        }

                        break;

                    default:
                        // For an inner storey, a full-height bar continues straight into the next
                        // storey when dim1 matches; otherwise it is cranked to the next section's
                        // face.
                        if (overlap_height > (height - threshold + hook))
                        {
                            if (same_dim)
                            {
                                lib.drawLine(top_start_pt, top_start_pt.copy().translateY(overlap_height), lib.GetLayer(steel_layer));
                            }
                            else
                            {
                                // The crank starts this far below the top of the bar: the next
                                // storey's left slab depth, or twice that and at least 200 when
                                // this column is wider. With a 150 slab, 400 into 300 gives 300,
                                // and 300 into 400 gives 150.
                                double vert_shift = next_storey.slab_depth_left;
                                if (cur.dim1 > other.dim1)
                                {
                                    vert_shift = next_storey.slab_depth_left * 2;
                                    vert_shift = System.Math.Max(200, vert_shift);

                                }

                                vec vert_shift_pt = top_start_pt.copy().translateY(overlap_height).translateY(-vert_shift);
                                Autodesk.AutoCAD.DatabaseServices.Line overlay_bot = lib.drawLine(top_start_pt, vert_shift_pt, lib.GetLayer(steel_layer));
                                vec end_draw_pt;
                                // The sloped leg ends at the storey top, one cover inside the left
                                // face of the next section, measured from the column centre line;
                                // nonzero storey offsets move that point along x.
                                if (storey_offset == 0 && next_storey.storey_offset == 0)
                                {
                                    end_draw_pt = midpoint(base_pts["left"], base_pts["right"]).translateY(height).translateX(-other.dim1 / 2 + cover);
                                }
                                else
                                {
                                    end_draw_pt = midpoint(base_pts["left"], base_pts["right"]).translateX(storey_offset).translateY(height).translateX(-other.dim1 / 2 + cover + next_storey.storey_offset);
                                }

                                lib.drawLine(vert_shift_pt, end_draw_pt, lib.GetLayer(steel_layer));
                            }
                        }
                        else
                        {
                            lib.drawLine(top_start_pt, top_start_pt.copy().translateY(overlap_height), lib.GetLayer(steel_layer));
                        }
                        break;
                }
            }

            /// <summary>
            /// Only the first storey (index 0) gets the slab outline and the footing step beneath
            /// it.
            /// </summary>
            private void bottom_storey_features(DrawingLibrary lib, int index, Dictionary<string, vec> base_pts)
            {

                if (index == 0)
                {
                    drawSlabLines(lib, index, base_pts);
                    drawBottomOffsets(lib, index, base_pts);
                }
            }

            private void drawSlabLines(DrawingLibrary lib, int index, Dictionary<string, vec> base_pts)
            {
                // Slab lines meet at the column centre line, so each side's line runs from the
                // centre outward past its face.
                vec bottom_pt = midpoint(base_pts["left"], base_pts["right"]);
                double bot_lvl = 0;
                if (index == 0)
                {
                    // The ground slab is drawn at the deeper of its two depths on both sides:
                    // depths 150 and 200 give a 200 deep slab.
                    bot_lvl = System.Math.Max(slab_depth_left, slab_depth_right);
                    // The point named right lies slab_extents to the left of the left face, and
                    // left lies the same distance to the right of the right face.
                    vec right = base_pts["left"].copy().translateX(-slab_extents);
                    vec left = base_pts["right"].copy().translateX(slab_extents);
                    vec right_slb = base_pts["left"].copy().translate(new vec(-slab_extents, -bot_lvl, 0));
                    vec left_slb = base_pts["right"].copy().translate(new vec(slab_extents, -bot_lvl, 0));

                    Autodesk.AutoCAD.DatabaseServices.Line right_line, left_line, right_slb_line, left_slb_line;

                    right_line = lib.drawLine(right, bottom_pt, lib.GetLayer(struct_layer), false);
                    left_line = lib.drawLine(left, bottom_pt, lib.GetLayer(struct_layer), false);
                    right_slb_line = lib.drawLine(right_slb, bottom_pt.copy().translateY(-bot_lvl), lib.GetLayer(struct_layer), false);
                    left_slb_line = lib.drawLine(left_slb, bottom_pt.copy().translateY(-bot_lvl), lib.GetLayer(struct_layer), false);

                    // Break lines close off each cut end of the slab.
                    Autodesk.AutoCAD.DatabaseServices.Polyline
                        right_breakline = lib.drawBreakLine(right, right_slb, lib.GetLayer(leader_layer), -1, false),
                        left_breakline = lib.drawBreakLine(left, left_slb, lib.GetLayer(leader_layer), -1, false);

                    //dim settings
                    lib.drawDim(right, right_slb, Layer: lib.GetLayer(dim_layer), dim_style: lib.GetDimStyle(dim_style), style: lib.GetTextStyle(text_style));
                    // These six ids are added in order around the slab outline: top line, break
                    // line, bottom line on one side and then back along the other side. They form
                    // the hatch boundary.
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection obj = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                    obj.Add(right_line.Id);
                    obj.Add(right_breakline.Id);
                    obj.Add(right_slb_line.Id);
                    obj.Add(left_slb_line.Id);
                    obj.Add(left_breakline.Id);
                    obj.Add(left_line.Id);
                    lib.drawHatchObj(obj, lib.GetLayer(hatch_style));
                }
                else if (index > 0)
                {
                    // Above the first storey each side keeps its own slab depth, and a beam hangs
                    // below the slab at the column centre line.
                    double lft_slab_lvl = slab_depth_left;
                    double rgt_slab_lvl = slab_depth_right;
                    double btm_beam_lvl = bottom_beam_depth;
                    double beam_width = bottom_beam_width;

                    vec right = base_pts["left"].copy().translateX(-slab_extents);
                    vec left = base_pts["right"].copy().translateX(slab_extents);
                    vec right_slb = base_pts["left"].copy().translate(new vec(-slab_extents, -lft_slab_lvl, 0));
                    vec left_slb = base_pts["right"].copy().translate(new vec(slab_extents, -rgt_slab_lvl, 0));

                    Autodesk.AutoCAD.DatabaseServices.Line right_line, left_line, right_slb_line, left_slb_line;


                    right_line = lib.drawLine(right, bottom_pt, lib.GetLayer(struct_layer), false);
                    left_line = lib.drawLine(left, bottom_pt, lib.GetLayer(struct_layer), false);


                    // The beam is bottom_beam_width wide and centred on the column, and each side
                    // meets the slab soffit at that side's depth.
                    vec right_beam = bottom_pt.copy().translateY(-lft_slab_lvl).translateX(-beam_width / 2);
                    vec left_beam = bottom_pt.copy().translateY(-rgt_slab_lvl).translateX(beam_width / 2);
                    right_slb_line = lib.drawLine(right_slb, right_beam, lib.GetLayer(struct_layer), false);
                    left_slb_line = lib.drawLine(left_slb, left_beam, lib.GetLayer(struct_layer), false);

                    // The beam bottom is bottom_beam_depth below the base. With a 150 slab and a
                    // 450 beam, each side face is 300 long.
                    vec right_btm_pt = right_beam.copy().translateY(-(btm_beam_lvl - lft_slab_lvl)),
                        left_btm_pt = left_beam.copy().translateY(-(btm_beam_lvl - rgt_slab_lvl));

                    Autodesk.AutoCAD.DatabaseServices.Line right_beam_line, left_beam_line, bottom_beam_line;
                    right_beam_line = lib.drawLine(right_beam, right_btm_pt, lib.GetLayer(struct_layer), false);
                    left_beam_line = lib.drawLine(left_beam, left_btm_pt, lib.GetLayer(struct_layer), false);
                    bottom_beam_line = lib.drawLine(right_btm_pt, left_btm_pt, lib.GetLayer(struct_layer), false);


                    Autodesk.AutoCAD.DatabaseServices.Polyline
                        right_breakline = lib.drawBreakLine(right, right_slb, lib.GetLayer(leader_layer), -1, false),
                        left_breakline = lib.drawBreakLine(left, left_slb, lib.GetLayer(leader_layer), -1, false);

                    //dim settings
                    lib.drawDim(right, right_slb, Layer: lib.GetLayer(dim_layer), dim_style: lib.GetDimStyle(dim_style), style: lib.GetTextStyle(text_style));
                    // This second dimension measures the beam's drop below the slab soffit on the
                    // right-hand side.
                    lib.drawDim(right_slb, right_slb.copy().translateY(-(btm_beam_lvl - lft_slab_lvl)), Layer: lib.GetLayer(dim_layer), dim_style: lib.GetDimStyle(dim_style), style: lib.GetTextStyle(text_style));
                    if (lft_slab_lvl != rgt_slab_lvl)
                    {
                        // A third dimension is added on the other side only when the two slab
                        // depths differ.
                        lib.drawDim(left, left_slb, null, -100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetTextStyle(text_style));
                    }

                    // The nine ids trace the outline of slabs and beam in order around it and form
                    // the hatch boundary.
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection obj = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                    obj.Add(right_line.Id);
                    obj.Add(right_breakline.Id);
                    obj.Add(right_slb_line.Id);
                    obj.Add(right_beam_line.Id);
                    obj.Add(bottom_beam_line.Id);
                    obj.Add(left_beam_line.Id);
                    obj.Add(left_slb_line.Id);
                    obj.Add(left_breakline.Id);
                    obj.Add(left_line.Id);
                    lib.drawHatchObj(obj, lib.GetLayer(hatch_style));
                }

                //super structure details
                if (index == col.storeys.Count - 1)
                {
                    // For the top storey, a line across the column at height closes it off.
                    lib.drawLine(base_pts["left"].copy().translateY(height), base_pts["right"].copy().translateY(height), lib.GetLayer(struct_layer), false);

                    if (!has_top_slab)
                    {
                        // Without a top slab, only a beam section of top_beam_width by
                        // top_beam_depth is drawn, hanging below the top and centred on the
                        // column, as a closed, hatched polyline.
                        vec mid_pt = midpoint(base_pts["left"].copy().translateY(height), base_pts["right"].copy().translateY(height));
                        vec right_pt = mid_pt.copy().translateX(-top_beam_width / 2),
                            left_pt = mid_pt.copy().translateX(top_beam_width / 2);

                        vec right_btm = right_pt.copy().translateY(-top_beam_depth),
                            left_btm = left_pt.copy().translateY(-top_beam_depth);
                        Autodesk.AutoCAD.DatabaseServices.Polyline polyline = lib.drawPolyline(new vec[] { right_pt, right_btm, left_btm, left_pt, right_pt }, lib.GetLayer(struct_layer), 0, 0, false);
                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection obj = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                        obj.Add(polyline.Id);
                        lib.drawHatchObj(obj, lib.GetLayer(hatch_style));
                    }
                    else
                    {
                        // With a top slab, the same slab and beam outline as for an inner storey
                        // base is drawn, raised by height and using the top slab depths and top
                        // beam size.
                        double lft_slab_lvl = top_slab_depth_left;
                        double rgt_slab_lvl = top_slab_depth_right;
                        double btm_beam_lvl = top_beam_depth;
                        double beam_width = top_beam_width;


                        vec right = base_pts["left"].copy().translateY(height).translateX(-slab_extents);
                        vec left = base_pts["right"].copy().translateY(height).translateX(slab_extents);
                        vec btm_pt = bottom_pt.copy().translateY(height);
                        vec right_slb = base_pts["left"].copy().translateY(height).translate(new vec(-slab_extents, -lft_slab_lvl, 0));
                        vec left_slb = base_pts["right"].copy().translateY(height).translate(new vec(slab_extents, -rgt_slab_lvl, 0));

                        Autodesk.AutoCAD.DatabaseServices.Line right_line, left_line, right_slb_line, left_slb_line;


                        right_line = lib.drawLine(right, btm_pt, lib.GetLayer(struct_layer), false);
                        left_line = lib.drawLine(left, btm_pt, lib.GetLayer(struct_layer), false);


                        vec right_beam = btm_pt.copy().translateY(-lft_slab_lvl).translateX(-beam_width / 2);
                        vec left_beam = btm_pt.copy().translateY(-rgt_slab_lvl).translateX(beam_width / 2);
                        right_slb_line = lib.drawLine(right_slb, right_beam, lib.GetLayer(struct_layer), false);
                        left_slb_line = lib.drawLine(left_slb, left_beam, lib.GetLayer(struct_layer), false);

                        vec right_btm_pt = right_beam.copy().translateY(-(btm_beam_lvl - lft_slab_lvl)),
                            left_btm_pt = left_beam.copy().translateY(-(btm_beam_lvl - rgt_slab_lvl));

                        Autodesk.AutoCAD.DatabaseServices.Line right_beam_line, left_beam_line, bottom_beam_line;
                        right_beam_line = lib.drawLine(right_beam, right_btm_pt, lib.GetLayer(struct_layer), false);
                        left_beam_line = lib.drawLine(left_beam, left_btm_pt, lib.GetLayer(struct_layer), false);
                        bottom_beam_line = lib.drawLine(right_btm_pt, left_btm_pt, lib.GetLayer(struct_layer), false);


                        Autodesk.AutoCAD.DatabaseServices.Polyline
                            right_breakline = lib.drawBreakLine(right, right_slb, lib.GetLayer(leader_layer), -1, false),
                            left_breakline = lib.drawBreakLine(left, left_slb, lib.GetLayer(leader_layer), -1, false);

                        //dim settings
                        lib.drawDim(right, right_slb, Layer: lib.GetLayer(dim_layer), dim_style: lib.GetDimStyle(dim_style), style: lib.GetTextStyle(text_style));
                        lib.drawDim(right_slb, right_slb.copy().translateY(-(btm_beam_lvl - lft_slab_lvl)), Layer: lib.GetLayer(dim_layer), dim_style: lib.GetDimStyle(dim_style), style: lib.GetTextStyle(text_style));

                        // Same nine-object outline, in the same order, as the bottom outline
                        // above.
                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection obj = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                        obj.Add(right_line.Id);
                        obj.Add(right_breakline.Id);
                        obj.Add(right_slb_line.Id);
                        obj.Add(right_beam_line.Id);
                        obj.Add(bottom_beam_line.Id);
                        obj.Add(left_beam_line.Id);
                        obj.Add(left_slb_line.Id);
                        obj.Add(left_breakline.Id);
                        obj.Add(left_line.Id);
                        lib.drawHatchObj(obj, lib.GetLayer(hatch_style));
                    }                    
                }
            }

            /// <summary>
            /// Draws the column continuing 200 below the ground slab soffit, cut by a break line
            /// and dimensioned across its width, with one starter bar.
            /// </summary>
            private void drawBottomOffsets(DrawingLibrary lib, int index, Dictionary<string, vec> base_pts)
            {
                // Only the first storey steps down by its deeper slab depth; otherwise the step
                // starts at the base.
                double cur_lvl = 0;
                if (index == 0)
                {
                    cur_lvl = System.Math.Max(slab_depth_left, slab_depth_right);
                }

                double footing_lvl = 200;
                vec lft_top = base_pts["left"].copy().translateY(-cur_lvl), rgt_top = base_pts["right"].copy().translateY(-cur_lvl);
                vec lft_btm = lft_top.copy().translateY(-footing_lvl), rgt_btm = rgt_top.copy().translateY(-footing_lvl);

                lib.drawLine(lft_top, lft_btm, lib.GetLayer(struct_layer), false);
                lib.drawLine(rgt_top, rgt_btm, lib.GetLayer(struct_layer), false);

                // The break line runs across the cut bottom of the column.
                lib.drawBreakLine(lft_btm, rgt_btm, lib.GetLayer(leader_layer), cur_lvl);

                lib.drawDim(lft_btm, rgt_btm, null, 150, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetTextStyle(text_style));

                // The starter bar sits one cover in from the left face and rises from the cut back
                // to the base level. With a 200 slab, it runs from 400 below the base up to the
                // base.
                vec start_pt = lft_btm.copy().translateX(col.get_cover());

                lib.drawLine(start_pt, start_pt.copy().translateY(footing_lvl + cur_lvl), lib.GetLayer(steel_layer));

            }

        }
    }
}
