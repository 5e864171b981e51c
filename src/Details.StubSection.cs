/*
 * Draws one stub column into a footing's cross-section through `DrawingLibrary`: its faces,
 * kicker, starter and main bars, dimensions, and the ground-floor slab and hardcore band around
 * it. The caller invokes `drawStubLines` once per column in `stub_data` order, and `index` must
 * start at 0 because that call resets every column's `section_through` flag. Calls share state
 * through the footing's `first_drawn` and `previous_drawn` and each column's `section_through`.
 * This lets a later call draw the slab from the last drawn column's face B, and lets the last
 * drawn column, or the last column on the far side of the section mark, close the slab to the
 * footing's far end. Each slab and hardcore piece is hatched inside boundary lines; the lines that
 * only close a hatch boundary are deleted afterwards.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System;
using System.Collections.Generic;
using System.Linq;
using static StructCAD.Vectors;
using StructCAD;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;

namespace StructCAD
{
    public partial class Details
    {


        public partial class stub_column
        {

            /// <summary>
            /// Draws this column's section at `base_pt`, the footing's left end at its base level:
            /// x runs along the footing and y runs up. Columns whose plan y is at or past
            /// `section_mark.y` are cut by the section and drawn. A column short of the mark draws
            /// nothing, except the last one, which may close the slab. The geometry uses `x`, `y`,
            /// `height`, `Section`, `ftg` and `overlap_factor` from this instance, and overlap
            /// flags written here are read by the later calls in the same pass.
            /// </summary>
            public void drawStubLines(vec original_base_pt, vec stub_plan_pos, vec base_pt, int index, vec section_mark, List<stub_column> stub_data)
            {

                // Every drawing call in this method goes through the footing's library instance,
                // including the geometry drawn for other columns' footings in the final branch.
                DrawingLibrary lib = ftg.lib;
                // Overlaps are decided afresh on each draw of the footing, so a column once
                // suppressed is drawn again when it no longer overlaps.
                if (index == 0)
                {
                    // Index 0 must be the first call of a pass, because flags set false by overlap
                    // checks in later calls of that pass must survive until those columns' own
                    // calls.
                    foreach (stub_column st in stub_data)
                    {
                        st.section_through = true;
                    }
                }
                // Only columns at or beyond the section mark in plan y are cut by the section
                // line; all others fall to the else branch, which can at most close the slab.
                if (stub_plan_pos.y >= section_mark.y)
                {
                    stub_column next = null;
                    // Only the immediate successor in list order is tested for overlap, so a
                    // column is compared with its neighbours and not with every other column.
                    if (index != stub_data.Count - 1)
                    {
                        next = stub_data[index + 1];
                    }
                    if (next != null)
                    {
                        if (check_overlap(next))
                        {
                            // The column with the smaller y is kept and drawn. For example, with
                            // this y = 500 and next y = 300, this column is suppressed; on a tie
                            // the next column is suppressed.
                            if (y > next.y)
                            {
                                // This flag stays false because it is reset only at index 0, so a
                                // suppressed column draws nothing. Its later call can still
                                // suppress the column after it.
                                section_through = false;
                            }
                            else
                            {
                                // When the next column's own call runs, it sees this false flag
                                // and draws nothing. The checks at the far-end branches below also
                                // read this flag.
                                next.section_through = false;
                            }
                        }
                    }
                    // A suppressed column skips to the end of the method and leaves
                    // `previous_drawn` unchanged. The next drawn column therefore runs its slab
                    // from the last column actually shown.
                    if (section_through)
                    {
                        // `first_drawn` is set only while it is null and is never cleared here.
                        // The first column drawn therefore owns the left end of the slab, and
                        // later columns attach to `previous_drawn`.
                        if (ftg.first_drawn == null)
                        {
                            ftg.first_drawn = this;
                        }
                        double lower = ftg.min_depth;
                        double upper = ftg.depth;
                        double slab = ftg.lib.Footing_Settings.slab_depth;
                        double h = height;
                        // Sets the shortest column drawn above the slab: lap length plus 400. For
                        // example, a bar size of 16 and an `overlap_factor` of 40 give 640 + 400 =
                        // 1040, so `h = max(height, 1040)`.
                        double min = Section.main_bars_size * overlap_factor + 300 + 100;
                        h = Math.Max(h, min);
                                              //calculate section independent variables


                        double H = lower - (upper + ftg.lib.Footing_Settings.blinding);
                        // `H` is the height from `base_pt` up to the slab top: `min_depth - (depth
                        // + blinding)`, raised to at least `slab + hardcore` so both layers fit.
                        // For example, 1500 - (600 + 50) = 850, and with a slab and hardcore of
                        // 150 each, `H` stays 850.
                        H = Math.Max(slab + ftg.lib.Footing_Settings.hardcore, H);
                        // After the clamp above, `H` can only be non-positive when the slab depth
                        // plus the hardcore is itself zero or negative.
                        if (H > 0)
                        {
                            // The lap length of the main bars, reused for the starter bar height,
                            // the cranked bar and the lap dimension.
                            double steelLength = Section.main_bars_size * overlap_factor;


                            // Face A is at `x - dim1/2` and face B at `x + dim1/2`, measured from
                            // the footing's left end along the base. The `slab` points are the
                            // same faces raised to the slab top at `H`.
                            vec stub_col_topA = base_pt.copy().translateX(x - Section.dim1 / 2);
                            vec stub_col_topB = base_pt.copy().translateX(x + Section.dim1 / 2);
                            vec stub_col_slabA = stub_col_topA.copy().translateY(H);
                            vec stub_col_slabB = stub_col_topB.copy().translateY(H);


                            // The lower column faces stop at the slab underside (`H - slab`) and
                            // resume at the slab top. The slab depth is left open for the slab
                            // lines drawn further down.
                            lib.drawLine(stub_col_topA, stub_col_topA.copy().translateY(H - slab), lib.GetLayer(struct_layer));
                            lib.drawLine(stub_col_topB, stub_col_topB.copy().translateY(H - slab), lib.GetLayer(struct_layer));

                            // The upper column faces rise `h` above the slab top and end in a
                            // break line. A width dimension sits 50 beyond that top edge.
                            vec stub_col_topA1 = stub_col_slabA.copy().translateY(h);
                            vec stub_col_topB1 = stub_col_slabB.copy().translateY(h);
                            lib.drawLine(stub_col_slabA, stub_col_topA1, lib.GetLayer(struct_layer));
                            lib.drawLine(stub_col_slabB, stub_col_topB1, lib.GetLayer(struct_layer));
                            lib.drawDim(stub_col_topA1, stub_col_topB1, null, -1 * 50, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);
                            lib.drawBreakLine(stub_col_topA1, stub_col_topB1, lib.GetLayer(leader_layer));

                            double cvrSide = Section.cover();
                            vec stub_col_slabA1 = stub_col_topB.copy().translateX(-1 * cvrSide);
                            // Starter bar: a vertical line one cover inside face B, from the
                            // footing base up to `H + kicker + steelLength`, which is the top of
                            // the lap above the kicker.
                            lib.drawLine(stub_col_slabA1, stub_col_topB.copy().translate(new vec(-1 * cvrSide, H + steelLength + kicker, 0)), lib.GetLayer(steel_layer));
                            // The kicker is drawn as a horizontal line across the column at `H +
                            // kicker`.
                            lib.drawLine(stub_col_slabA.copy().translateY(kicker), stub_col_slabB.copy().translateY(kicker), lib.GetLayer(kicker_layer)); //draw kickers

                            // The cranked main bar starts two covers inside face B at slab level,
                            // rises through the kicker and lap, steps out to the cover line over a
                            // further 300, then runs up to the column top at `H + h`. For example,
                            // with cover 40, kicker 75 and lap 640, it bends at 715 above the
                            // slab.
                            vec kicker_ext = stub_col_topB.copy().translate(new vec(-1 * cvrSide * 2, H, 0));
                            vec kicker_top = kicker_ext.copy().translateY(steelLength + kicker);
                            vec kicker_1_steel = stub_col_topB.copy().translate(new vec(-1 * cvrSide, H + steelLength + kicker + 300, 0));
                            vec main_steel_end = stub_col_topB.copy().translate(new vec(-1 * cvrSide, H + h, 0));
                            lib.drawLine(kicker_ext, kicker_top, lib.GetLayer(steel_layer));
                            lib.drawLine(kicker_top, kicker_1_steel, lib.GetLayer(steel_layer));
                            lib.drawLine(kicker_1_steel, main_steel_end, lib.GetLayer(steel_layer));

                            // The kicker and lap dimensions are chained, kicker first and then lap
                            // above it. The first drawn column of several puts them on face A at
                            // offset -100; every other case uses face B at +100.
                            if (ftg.first_drawn == this && stub_data.Count > 1)
                            {
                                lib.drawDim(stub_col_slabA, stub_col_slabA.copy().translateY(kicker), null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false, false, true);
                                lib.drawDim(stub_col_slabA.copy().translateY(kicker), stub_col_slabA.copy().translateY(kicker + steelLength), null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false, false, false);
                            }
                            else
                            {
                                lib.drawDim(stub_col_slabB, stub_col_slabB.copy().translateY(kicker), null, 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false, false, true);
                                lib.drawDim(stub_col_slabB.copy().translateY(kicker), stub_col_slabB.copy().translateY(kicker + steelLength), null, 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false, false, false);
                            }

                            // drawing link reinf.
                            drawLinkLeader(lib, Vectors.midpoint(stub_col_topA, stub_col_topB), H);
                            // The starter bar's foot sits at the footing base (`-depth`), plus
                            // cover, plus the bar layer size `B2` scaled by `rebar_scaling`. `B1`
                            // is used instead when the footing is narrower than it is long.
                            vec lg_steel_base = stub_col_slabA1.copy().translateY(-1 * upper + ftg.get_cover() + ftg.B2 * ftg.lib.Footing_Settings.rebar_scaling);
                            if (ftg.width < ftg.length)
                            {
                                lg_steel_base = stub_col_slabA1.copy().translateY(-1 * upper + ftg.get_cover() + ftg.B1 * ftg.lib.Footing_Settings.rebar_scaling);

                            }
                            // The horizontal leg of the starter bar is ten bar diameters, capped
                            // at 300. For example, a 16 bar gives 160 and a 32 bar gives 300.
                            double minLg = Section.main_bars_size * 10;
                            minLg = (minLg > 300 ? 300 : minLg);
                            vec steelLgTop = lg_steel_base.copy().translateX(minLg);
                            // Both bar segments meet 5 above the computed foot. The 10-radius
                            // fillet rounds the bend, so the fillet must follow the drawing of
                            // both lines.
                            var stub_lgsteel1 = lib.drawLine(stub_col_slabA1, lg_steel_base.copy().translateY(5), lib.GetLayer(steel_layer));
                            var stub_lgsteel2 = lib.drawLine(lg_steel_base.copy().translateY(5), steelLgTop.copy().translateY(5), lib.GetLayer(steel_layer));
                            lib.Fillet(stub_lgsteel1, stub_lgsteel2, 10, lib.GetLayer(steel_layer));
                            drawMainSteelLeader(lib, base_pt, H);
                            // Always true here, because this call's `index` already points into
                            // `stub_data`.
                            if (stub_data.Count >= 1)
                            {
                                // The first drawn column starts the slab at the footing's left end
                                // (x of `base_pt`) with a break line. The slab top and bottom run
                                // through to face B, while the hardcore stops at face A.
                                if (ftg.first_drawn == this)
                                {
                                    //i.e stub column is first on the footing
                                    vec stub1_n_base_pt = stub_col_slabA.copy();
                                    stub1_n_base_pt.x = base_pt.x;
                                    // The label anchor width is the distance from the left end to
                                    // face A, capped at 150.
                                    double hatch_width = Math.Min(stub1_n_base_pt.distance(stub_col_slabA), 150.0);

                                    vec bottomA = stub1_n_base_pt.copy().translateY(-1 * slab);
                                    // Lines kept in the drawing are the slab top (`L33`), slab
                                    // bottom (`L34`), hardcore bottom (`L35`) and the break line.
                                    // `L36`, `L37` and `L38` only close the hatch boundaries and
                                    // are deleted once both hatches exist.
                                    var L33 = lib.drawLine(stub1_n_base_pt, stub_col_slabB, lib.GetLayer(struct_layer));
                                    var L34 = lib.drawLine(bottomA, stub_col_slabB.copy().translateY(-1 * slab), lib.GetLayer(struct_layer));
                                    var L35 = lib.drawLine(bottomA.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore), stub_col_slabA.copy().translateY(-slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                    vec bottomA1 = bottomA.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore);
                                    var leader_hatch = lib.drawBreakLine(stub1_n_base_pt, bottomA1, lib.GetLayer(leader_layer));
                                    var L36 = lib.drawLine(stub_col_slabB, stub_col_slabB.copy().translateY(-slab), lib.GetLayer(struct_layer));
                                    var L37 = lib.drawLine(bottomA, stub_col_slabA.copy().translateY(-slab), lib.GetLayer(struct_layer));
                                    var L38 = lib.drawLine(stub_col_slabA.copy().translateY(-slab), stub_col_slabA.copy().translateY(-slab).translateY(-ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                    // The slab gets a solid hatch between the slab top, break
                                    // line, slab bottom and the face-B vertical. The hardcore gets
                                    // the configured pattern and scale between the slab bottom to
                                    // face A, the break line, the hardcore bottom and the face-A
                                    // vertical.
                                    lib.drawHatchObj(new ObjectIdCollection() { L33.Id, leader_hatch.Id, L34.Id, L36.Id }, lib.GetLayer(hatch_style), false, 1, "SOLID");
                                    lib.drawHatchObj(new ObjectIdCollection() { L37.Id, leader_hatch.Id, L35.Id, L38.Id }, lib.GetLayer(hardcore_layer), false, ftg.lib.Footing_Settings.hardcore_scale, ftg.lib.Footing_Settings.hardcore_pattern);
                                    lib.deleteObject(L36.Id);
                                    lib.deleteObject(L37.Id);
                                    lib.deleteObject(L38.Id);
                                    // Dimensions the distance from the footing's left end to face
                                    // A.
                                    lib.drawDim(base_pt, stub_col_topA, null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);
                                    vec pt1_dsc = stub1_n_base_pt.copy().translate(new vec(50, -1 * slab / 2, 0));
                                    string A1_desc = ftg.lib.Footing_Settings.floor_slab_description;
                                    // Labels for the slab and the hardcore, taken from the footing
                                    // settings and placed 50 right of the left end at mid-depth of
                                    // each layer.
                                    lib.drawLabel2(pt1_dsc.copy().translateX(hatch_width / 2), pt1_dsc.copy().translateY(slab + 100), -1 * 125, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style), A1_desc, null, false);
                                    vec pt3_dsc = stub1_n_base_pt.copy().translate(new vec(50, -1 * slab - ftg.lib.Footing_Settings.hardcore / 2, 0));
                                    string A2_desc = ftg.lib.Footing_Settings.hardcore_description;
                                    lib.drawLabel2(pt3_dsc, pt3_dsc.copy().translateX(-150), -1 * 125, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style), A2_desc, null, false);
                                    // With no column after this one, or only a last one
                                    // suppressed by overlap, no later call closes the slab, so
                                    // it is carried from face B to the far end of the footing
                                    // here.
                                    if (next == null || (index + 1 == stub_data.Count - 1 && next.section_through == false))
                                    {

                                        // The far end is `ftg.length` to the right of `base_pt`,
                                        // at slab-top level, with its bottom `slab` lower.
                                        vec stubn1_end = base_pt.copy().translateY(H).translateX(ftg.length);
                                        vec stubn2_end = stubn1_end.copy().translateY(-slab);

                                        var slab_a = lib.drawLine(stub_col_slabB, stubn1_end, lib.GetLayer(struct_layer));
                                        var slab_a1 = lib.drawLine(stub_col_slabB.copy().translateY(-slab), stubn2_end, lib.GetLayer(struct_layer));
                                        var slab_a2 = lib.drawLine(stub_col_slabB.copy().translateY(-slab - ftg.lib.Footing_Settings.hardcore), stubn2_end.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                        vec stubn2_hardcore = stubn2_end.copy().translateY(-ftg.lib.Footing_Settings.hardcore);
                                        var leader_hatch2 = lib.drawBreakLine(stubn1_end, stubn2_hardcore, lib.GetLayer(leader_layer));
                                        var slab_a3 = lib.drawLine(stub_col_slabB, stub_col_slabB.copy().translateY(-slab), lib.GetLayer(struct_layer));
                                        var slab_a4 = lib.drawLine(stub_col_slabB.copy().translateY(-slab), stub_col_slabB.copy().translateY(-slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                        // Same hatch layout as the left end, but the closing
                                        // verticals are at face B, and they are deleted after
                                        // hatching.
                                        lib.drawHatchObj(new ObjectIdCollection() { slab_a.Id, leader_hatch2.Id, slab_a1.Id, slab_a3.Id }, lib.GetLayer(hatch_style), false, 1, "SOLID");
                                        lib.drawHatchObj(new ObjectIdCollection() { slab_a1.Id, leader_hatch2.Id, slab_a2.Id, slab_a4.Id }, lib.GetLayer(hardcore_layer), false, ftg.lib.Footing_Settings.hardcore_scale, ftg.lib.Footing_Settings.hardcore_pattern);
                                        lib.deleteObject(slab_a3.Id); lib.deleteObject(slab_a4.Id);
                                        // Dimensions from face B to the far end of the footing.
                                        lib.drawDim(stub_col_topB, base_pt.copy().translateX(ftg.length), null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);

                                    }
                                }
                                else
                                {
                                    //else draw ground floor slab beneath it
                                    Details.stub_column prev = ftg.previous_drawn;
                                    // `previous_drawn` is the last column drawn before this one in
                                    // the pass, or a column left over from an earlier pass, since
                                    // this method never clears it.
                                    if (prev != null)
                                    {
                                        // This slab span begins at the previous column's face B,
                                        // at slab-top level.
                                        vec based1_st = base_pt.copy().translateY(H).translateX(prev.x + prev.Section.dim1 / 2);
                                        vec onslabs1 = based1_st.copy().translateY(-ftg.lib.Footing_Settings.slab_depth);
                                        vec stub1_n_base_pt = stub_col_slabA.copy();
                                        stub1_n_base_pt.x = base_pt.x;
                                        vec bottomA = stub1_n_base_pt.copy().translateY(-1 * slab);
                                        var stub_ss_slabA = lib.drawLine(based1_st, stub_col_slabB, lib.GetLayer(struct_layer));
                                        var stub_ss_slabB = lib.drawLine(onslabs1, stub_col_slabB.copy().translateY(-slab), lib.GetLayer(struct_layer));
                                        var stub_ss_slabC = lib.drawLine(onslabs1.copy().translateY(-ftg.lib.Footing_Settings.hardcore), stub_col_slabA.copy().translateY(-slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                        // `stub_ss_slabD` (slab underside from the previous face B
                                        // to face A) only closes the hardcore hatch boundary and
                                        // is deleted with the other helper verticals.
                                        var stub_ss_slabD = lib.drawLine(onslabs1, stub_col_slabA.copy().translateY(-slab), lib.GetLayer(struct_layer));
                                        // Dimensions the slab depth at the footing's left end,
                                        // offset to the right by 100.
                                        lib.drawDim(stub1_n_base_pt, bottomA, null, 1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);
                                        var L34 = lib.drawLine(stub_col_slabB, stub_col_slabB.copy().translateY(-1 * slab), lib.GetLayer(struct_layer));
                                        var slB_A = lib.drawLine(based1_st, onslabs1, lib.GetLayer(struct_layer));
                                        var L35 = lib.drawLine(stub_col_slabA.copy().translateY(-1 * slab), stub_col_slabA.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                        var slab_a2 = lib.drawLine(onslabs1, onslabs1.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                        lib.drawHatchObj(new ObjectIdCollection() { stub_ss_slabA.Id, slB_A.Id, stub_ss_slabB.Id, L34.Id }, lib.GetLayer(hatch_style), false, 1, "SOLID");
                                        lib.drawHatchObj(new ObjectIdCollection() { stub_ss_slabD.Id, L35.Id, stub_ss_slabC.Id, slab_a2.Id }, lib.GetLayer(hardcore_layer), false, ftg.lib.Footing_Settings.hardcore_scale, ftg.lib.Footing_Settings.hardcore_pattern);
                                        lib.deleteObject(L34.Id); lib.deleteObject(slB_A.Id);
                                        lib.deleteObject(L35.Id); lib.deleteObject(slab_a2.Id); lib.deleteObject(stub_ss_slabD.Id);
                                        //dimension
                                        lib.drawDim(base_pt.copy().translateX(prev.x + prev.Section.dim1 / 2), stub_col_topA, null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);
                                        if (next != null)
                                        {
                                            // A non-null `next` means this is not the last index,
                                            // so the first test cannot hold. The slab is closed
                                            // here only when the following column is the last one
                                            // and has been suppressed.
                                            if (index == stub_data.Count - 1 || (index + 1 == stub_data.Count - 1 && next.section_through == false))
                                            {

                                                vec stub_ext_base_ext = base_pt.copy().translateY(H).translateX(ftg.length);
                                                vec stub_ext_basedt = stub_ext_base_ext.copy().translateY(-1 * slab);
                                                var light_line_end_ext1 = lib.drawLine(stub_col_slabB, stub_ext_base_ext, lib.GetLayer(struct_layer));
                                                var end_bottom_line3 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab), stub_ext_basedt, lib.GetLayer(struct_layer));
                                                var end_bottom_line4 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), stub_ext_basedt.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                                vec stub_ext_basedh = stub_ext_basedt.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore);
                                                var leader_hatch3 = lib.drawBreakLine(stub_ext_base_ext, stub_ext_basedh, lib.GetLayer(leader_layer));
                                                var ext_line_bottom_end = lib.drawLine(stub_col_slabB, stub_col_slabB.copy().translateY(-1 * slab), lib.GetLayer(struct_layer));//existing slab top
                                                var ext_end_bottom_line2 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab), stub_col_slabB.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));//existing slab bottom
                                                lib.drawHatchObj(new ObjectIdCollection() { light_line_end_ext1.Id, leader_hatch3.Id, end_bottom_line3.Id, ext_line_bottom_end.Id }, lib.GetLayer(hatch_style), false, 1, "SOLID");
                                                lib.drawHatchObj(new ObjectIdCollection() { end_bottom_line3.Id, leader_hatch3.Id, end_bottom_line4.Id, ext_end_bottom_line2.Id }, lib.GetLayer(hardcore_layer), false, ftg.lib.Footing_Settings.hardcore_scale, ftg.lib.Footing_Settings.hardcore_pattern);
                                                lib.deleteObject(ext_line_bottom_end.Id); lib.deleteObject(ext_end_bottom_line2.Id);

                                                lib.drawDim(stub_col_topB, base_pt.copy().translateX(ftg.length), null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);

                                            }

                                        }
                                        else
                                        {
                                            //extended floor plates
                                            vec stub_ext_base_ext = base_pt.copy().translateY(H).translateX(ftg.length);
                                            // With no next column this is the last in the list, so
                                            // the slab runs from face B to the footing's far end,
                                            // closed by a break line.
                                            vec stub_ext_basedt = stub_ext_base_ext.copy().translateY(-1 * slab);
                                            var light_line_end_ext1 = lib.drawLine(stub_col_slabB, stub_ext_base_ext, lib.GetLayer(struct_layer));
                                            var end_bottom_line3 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab), stub_ext_basedt, lib.GetLayer(struct_layer));
                                            var end_bottom_line4 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), stub_ext_basedt.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                            vec stub_ext_basedh = stub_ext_basedt.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore);
                                            var leader_hatch3 = lib.drawBreakLine(stub_ext_base_ext, stub_ext_basedh, lib.GetLayer(leader_layer));
                                            var ext_line_bottom_end = lib.drawLine(stub_col_slabB, stub_col_slabB.copy().translateY(-1 * slab), lib.GetLayer(struct_layer));//existing slab top
                                            var ext_end_bottom_line2 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab), stub_col_slabB.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));//existing slab bottom
                                            lib.drawHatchObj(new ObjectIdCollection() { light_line_end_ext1.Id, leader_hatch3.Id, end_bottom_line3.Id, ext_line_bottom_end.Id }, lib.GetLayer(hatch_style), false, 1, "SOLID");
                                            lib.drawHatchObj(new ObjectIdCollection() { end_bottom_line3.Id, leader_hatch3.Id, end_bottom_line4.Id, ext_end_bottom_line2.Id }, lib.GetLayer(hardcore_layer), false, ftg.lib.Footing_Settings.hardcore_scale, ftg.lib.Footing_Settings.hardcore_pattern);
                                            // Only the two face-B verticals are helpers; the
                                            // far-end slab lines and the break line stay.
                                            lib.deleteObject(ext_line_bottom_end.Id); lib.deleteObject(ext_end_bottom_line2.Id);

                                            // Dimensions from face B to the far end of the
                                            // footing.
                                            lib.drawDim(stub_col_topB, base_pt.copy().translateX(ftg.length), null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);
                                        }
                                    }
                                    else
                                    {
                                        // Reached when some other column is `first_drawn` and none
                                        // has been recorded as drawn before. Only a single-column
                                        // list then draws the whole slab, from the left end to the
                                        // far end, with both end dimensions.
                                        if (stub_data.Count == 1)
                                        {

                                            vec stub1_n_base_pt = stub_col_slabA.copy();
                                            stub1_n_base_pt.x = base_pt.x;
                                            vec bottomA = stub1_n_base_pt.copy().translateY(-1 * slab);
                                            var slab_b1 = lib.drawLine(stub1_n_base_pt, stub_col_slabB, lib.GetLayer(struct_layer));
                                            var slab_b2 = lib.drawLine(bottomA, stub_col_slabB.copy().translateY(-1 * slab), lib.GetLayer(struct_layer));
                                            var slab_b3 = lib.drawLine(bottomA.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore), stub_col_slabA.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                            vec bottomA1 = bottomA.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore);
                                            var leader_hatch1 = lib.drawBreakLine(stub1_n_base_pt, bottomA1, lib.GetLayer(leader_layer));
                                            var slab_b4 = lib.drawLine(stub_col_slabB, stub_col_slabB.copy().translateY(-1 * slab), lib.GetLayer(struct_layer));
                                            var slab_b44 = lib.drawLine(stub_col_slabA.copy().translateY(-1 * slab), stub_col_slabA.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                            lib.drawHatchObj(new ObjectIdCollection() { slab_b1.Id, leader_hatch1.Id, slab_b2.Id, slab_b4.Id }, lib.GetLayer(hatch_style), false, 1, "SOLID");
                                            lib.drawHatchObj(new ObjectIdCollection() { slab_b2.Id, leader_hatch1.Id, slab_b3.Id, slab_b44.Id }, lib.GetLayer(hardcore_layer), false, ftg.lib.Footing_Settings.hardcore_scale, ftg.lib.Footing_Settings.hardcore_pattern);
                                            lib.deleteObject(slab_b4.Id);
                                            lib.deleteObject(slab_b44.Id);
                                            vec stub_ext_base_ext1 = base_pt.copy().translateY(H).translateX(ftg.length);
                                            vec stub_ext_base_dt1 = stub_ext_base_ext1.copy().translateY(-1 * slab);
                                            var end_light_line1 = lib.drawLine(stub_col_slabB, stub_ext_base_ext1, lib.GetLayer(struct_layer));
                                            var end_bottom_line4 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab), stub_ext_base_dt1, lib.GetLayer(struct_layer));
                                            var end_bottom_line5 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), stub_ext_base_dt1.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                            vec stub_ext_base_dth = stub_ext_base_dt1.copy().translateY(-1 * ftg.lib.Footing_Settings.hardcore);
                                            var leader_hatch4 = lib.drawBreakLine(stub_ext_base_ext1, stub_ext_base_dth, lib.GetLayer(leader_layer));
                                            var end_bottom_line6 = lib.drawLine(stub_col_slabB, stub_col_slabB.copy().translateY(-1 * slab), lib.GetLayer(struct_layer));//existing slab top
                                            var end_bottom_line7 = lib.drawLine(stub_col_slabB.copy().translateY(-1 * slab), stub_col_slabB.copy().translateY(-1 * slab - ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));//existing slab bottom
                                            lib.drawHatchObj(new ObjectIdCollection() { end_light_line1.Id, leader_hatch4.Id, end_bottom_line4.Id, end_bottom_line6.Id }, lib.GetLayer(hatch_style), false, 1, "SOLID");
                                            lib.drawHatchObj(new ObjectIdCollection() { end_bottom_line4.Id, leader_hatch4.Id, end_bottom_line5.Id, end_bottom_line7.Id }, lib.GetLayer(hardcore_layer), false, ftg.lib.Footing_Settings.hardcore_scale, ftg.lib.Footing_Settings.hardcore_pattern);
                                            lib.deleteObject(end_bottom_line6.Id);
                                            lib.deleteObject(end_bottom_line7.Id);
                                            //dimension
                                            lib.drawDim(base_pt, stub_col_topA, null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);
                                            lib.drawDim(stub_col_topB, base_pt.copy().translateX(ftg.length), null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);
                                        }
                                    }
                                }
                            }
                            // This column becomes the anchor for the next drawn column's slab span
                            // and for the last-column closure in the else branch.
                            ftg.previous_drawn = this;


                        } return;
                    }

                }
                else
                {
                    //consider last stub on the footing for ground slab drawing, since not elevated i.e section through
                    if (index == stub_data.Count - 1)
                    {
                        // The last column, when it lies short of the section mark, still closes
                        // the slab from the last drawn column's face B to the footing's far end.
                        // Nothing is drawn if no column has been drawn.
                        Details.stub_column prev = ftg.previous_drawn;
                        if (prev != null)
                        {
                            // Depths come from the previous column's footing, while `blinding` in
                            // the formula below comes from this footing, so `H` matches the slab
                            // level drawn for that column.
                            double lower = prev.ftg.min_depth;
                            double upper = prev.ftg.depth;
                            double slab = prev.ftg.lib.Footing_Settings.slab_depth;

                            double H = lower - (upper + ftg.lib.Footing_Settings.blinding);
                            H = Math.Max(slab + ftg.lib.Footing_Settings.hardcore, H);
                            if (H > 0)
                            {
                                // Despite its name, this point is the previous column's face B at
                                // base level; `stub_col_slabA` is the same x raised to the slab
                                // top.
                                vec stub_col_topB = base_pt.copy().translateX(prev.x + prev.Section.dim1 / 2);
                                vec stub_col_slabA = stub_col_topB.copy().translateY(H);
                                vec stub_col_slabB = base_pt.copy().translateY(H).translateX(prev.ftg.length);
                                vec stub_col_slab_bottomB = stub_col_slabB.copy().translateY(-1 * slab);

                                // The slab top, slab bottom and hardcore bottom run from the
                                // previous face B to the far end, using the previous footing's
                                // length. A break line closes them at the far end.
                                var prev1 = lib.drawLine(stub_col_slabA, stub_col_slabB, lib.GetLayer(struct_layer));
                                var slb_n_ext = lib.drawLine(stub_col_slabA.copy().translateY(-1 * slab), stub_col_slab_bottomB, lib.GetLayer(struct_layer));
                                var slb_n_ext1 = lib.drawLine(stub_col_slabA.copy().translateY(-1 * slab - prev.ftg.lib.Footing_Settings.hardcore), stub_col_slab_bottomB.copy().translateY(-1 * prev.ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));
                                vec stub_col_slab_hardcoreB = stub_col_slab_bottomB.copy().translateY(-1 * prev.ftg.lib.Footing_Settings.hardcore);
                                var leader_hatch1 = lib.drawBreakLine(stub_col_slabB, stub_col_slab_hardcoreB, lib.GetLayer(leader_layer));
                                var slb_n_ext2 = lib.drawLine(stub_col_slabA, stub_col_slabA.copy().translateY(-1 * slab), lib.GetLayer(struct_layer));
                                var slb_n_ext3 = lib.drawLine(stub_col_slabA.copy().translateY(-1 * slab), stub_col_slabA.copy().translateY(-1 * slab - prev.ftg.lib.Footing_Settings.hardcore), lib.GetLayer(struct_layer));

                                // The slab and hardcore are hatched as at the other closures. The
                                // two verticals at the previous face B are then deleted, because
                                // they only close the hatch boundaries.
                                lib.drawHatchObj(new ObjectIdCollection() { prev1.Id, leader_hatch1.Id, slb_n_ext.Id, slb_n_ext2.Id }, lib.GetLayer(hatch_style), false, 1, "SOLID");//top slab hatch
                                lib.drawHatchObj(new ObjectIdCollection() { slb_n_ext.Id, leader_hatch1.Id, slb_n_ext1.Id, slb_n_ext3.Id }, lib.GetLayer(hardcore_layer), false, prev.ftg.lib.Footing_Settings.hardcore_scale, prev.ftg.lib.Footing_Settings.hardcore_pattern);
                                lib.deleteObject(slb_n_ext2.Id);
                                lib.deleteObject(slb_n_ext3.Id);
                                // Dimensions from the previous column's face B to the far end of
                                // the footing.
                                lib.drawDim(stub_col_topB, base_pt.copy().translateX(prev.ftg.length), null, -1 * 100, lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), null, false);
                            }
                        }
                    }

                }

            }

        }
    }
}
