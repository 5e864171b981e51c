/*
 * Draws a footing's plan reinforcement and models the stub columns that stand on the footing.
 * place_rebar picks bar offsets and then leader offsets with get_rebar_offset, which searches the
 * gaps around the stub columns' sections and falls back to fixed distances from the edges.
 * get_rebar_positions turns each offset into the two end points of a line inset by cover. The
 * method then draws bars, labelled leaders and donuts through lib. Every chosen offset is appended
 * to a running list, so later picks in the same direction avoid it. stub_column stores a column's
 * position, section and kicker, round-trips them as JSON, and supplies the section bounds and
 * overlap test the offset search relies on; it shares the footing's bar_mark counter.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using StructCAD;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsInterface;
using System.Runtime.Remoting.Services;
using Newtonsoft.Json;
using Vec = StructCAD.Vectors.vec;

namespace StructCAD
{
    public partial class Details
    {

        public partial class footing
        {
            /// <summary>
            /// Draws two bottom bar lines, one per direction, plus two top bar lines when
            /// has_top_bars, then one leader and one donut per drawn bar. Label 1 (B1, T1) always
            /// goes on the bars spanning the longer plan side, because direction 1 lines span
            /// length and direction 0 lines span width, and the two branches swap which direction
            /// gets label 1. Bars are placed before leaders so every leader offset is chosen with
            /// all bar offsets already taken.
            /// </summary>
            public void place_rebar(Vec base_pt)
            {

                // The cover is used here only to derive a fallback hook height.
                double covers = get_cover(); 

                // Donut diameter is 2% of the larger plan side, at least 30 and capped at 50. For
                // example, a 1000 side gives 20, raised to 30; 2000 gives 40; 3000 gives 60, cut
                // to 50.
                double donutSize = Math.Max(0.02 * Math.Max(width, length), 30);
                if (donutSize > 50) {
                    donutSize = 50; 
                }
                // Leader offset is 5% of the larger side, capped at 150. For example, 2000 gives
                // 100 and 4000 gives 200, cut to 150. get_rebar_offset uses the same formula in
                // its clearance test.
                double dimOffset = Math.Min(Math.Max(width, length) * 0.05, 150); 

                // ys collects direction 0 offsets (X distances from base_pt) and xs collects
                // direction 1 offsets (Y depths). Each get_rebar_offset call must be given the
                // list for the direction it asks for.
                List<double> ys = new List<double>();
                List<double> xs = new List<double>();

               // This value is passed to every drawRebar call below.
               double hook_height =  get_hook_height();
                // Hook length stays 0 for every bar drawn here.
                double hook_length = 0;



                // A negative hook height is replaced by the depth less top and bottom cover, e.g.
                // depth 600 and cover 50 give 500. get_rebar_offset reads get_hook_height on its
                // own and does not make this substitution.
                if (hook_height < 0) {
                    hook_height = depth - 2 * covers; 
                }

                // Len along X
                if (width < length)
                {
                    // has top bars

                    // Along Y 
                    double Tb1 = 0;
                    // In this branch T2 and B2 run in direction 0 across the shorter width, and T1
                    // and B1 run in direction 1 along the longer length.
                    double Tb2 = 0;
                    if (has_top_bars)
                    {
                        // Top offsets are searched forward from base_pt and bottom offsets in
                        // reverse from the far edge, so the two layers start from opposite ends of
                        // the footing.
                        Tb2 = get_rebar_offset(base_pt, ys, 0);
                        ys.Add(Tb2);
                        Vec[] T2rebar = get_rebar_positions(base_pt, Tb2);
                        // The sign argument is -1 for T2 and 1 for B2, and reversed for the
                        // direction 1 pair (T1 1, B1 -1). The same signs per bar role appear in
                        // the other branch.
                        lib.drawRebar(T2rebar[0], T2rebar[1], hook_height,-1, hook_length, true, true, true, lib.GetLayer(steel_layer), 10,false);

                        Tb1 = get_rebar_offset(base_pt, xs, 1);
                        xs.Add(Tb1);
                        Vec[] T1rebar = get_rebar_positions(base_pt, Tb1,1);
                        lib.drawRebar(T1rebar[0], T1rebar[1], hook_height, 1, hook_length, true, true, true, lib.GetLayer(steel_layer), 10,false);

                    }
                    // draw bottom rebar 
                    double Bb2 = get_rebar_offset(base_pt, ys,0,true);
                    // Recording each bar offset before any leader search keeps leader lines off
                    // the bar lines.
                    ys.Add(Bb2);
                    Vec[] B2rebar = get_rebar_positions(base_pt, Bb2);
                    lib.drawRebar(B2rebar[0], B2rebar[1], hook_height, 1, hook_length, true, true, true, lib.GetLayer(steel_layer), 10,false);

                    double Bb1 = get_rebar_offset(base_pt, xs,1,true);
                    xs.Add(Bb1);
                    Vec[] B1rebar = get_rebar_positions(base_pt, Bb1,1);
                    lib.drawRebar(B1rebar[0], B1rebar[1], hook_height, -1, hook_length, true, true, true, lib.GetLayer(steel_layer), 10,false);

                    // Four consecutive marks are taken from bar_mark, and the counter is then
                    // advanced by 3 so it ends on the T2 mark. For example, bar_mark 5 gives B1
                    // 05, B2 06, T1 07, T2 08 and leaves bar_mark at 8. Top marks are reserved
                    // even when there are no top bars.
                    b1_bar_mark = bar_mark;
                    b2_bar_mark = bar_mark + 1;
                    t1_bar_mark = bar_mark + 2;
                    t2_bar_mark = bar_mark + 3;
                    bar_mark += 3;


                    // LEADERS
                    if (has_top_bars)
                    {


                        // Each leader gets a fresh offset in the same direction as the bar it
                        // labels, so it is drawn as a separate parallel line.
                        double yOffset = get_rebar_offset(base_pt, xs, 1);
                        xs.Add(yOffset);
                        Vec[] linePts2 = get_rebar_positions(base_pt, yOffset,1);
                        // The count is the first element of get_rebar_count's result. It is given
                        // the spacing and the span between the line ends, which is the plan side
                        // less two covers.
                        T1_count = get_rebar_count(T1_spacing, linePts2[0].distance(linePts2[1]))[0];
                        // T1
                        string bartext2 = T1_count + bar_type + T1 + "-" + t1_bar_mark.ToString("00") + "-" + T1_spacing + " T1";
                        // Leaders on direction 1 lines get angle 0 and sign -1. Leaders on
                        // direction 0 lines get π/2 and sign 1. Both branches keep this pairing.
                        lib.drawRebarLeader(linePts2[0], linePts2[1], dimOffset, bartext2,lib.GetLayer(steel_layer), lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style) ,0,-1,null,false);

                        // Donut 2
                        Vec donutPt2 = base_pt.copy().translate(new Vec(Tb2, -yOffset, 0));
                        lib.drawDonut(donutPt2, donutSize, lib.GetLayer(leader_layer),false);

                        // T2
                        double xOffset = get_rebar_offset(base_pt, ys, 0);
                        ys.Add(xOffset);
                        Vec[] linePts = get_rebar_positions(base_pt, xOffset);
                        T2_count = get_rebar_count(T2_spacing, linePts[0].distance(linePts[1]))[0];
                        string bartext = T2_count + bar_type + T2 + "-" + t2_bar_mark.ToString("00") + "-" + T2_spacing + " T2";
                        lib.drawRebarLeader(linePts[0], linePts[1], dimOffset, bartext, lib.GetLayer(steel_layer), lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style), Math.PI/2, 1, null, false);

                        // Donut 1
                        Vec donutPt1 = base_pt.copy().translate(new Vec(xOffset,-Tb1,0));
                        lib.drawDonut(donutPt1, donutSize, lib.GetLayer(leader_layer), false);
                    }
                    

                    // Bottom leaders follow the same pattern as the top ones but search in
                    // reverse, and they are drawn whether or not top bars exist.
                    double yOffset2 = get_rebar_offset(base_pt, xs,1,true);
                    xs.Add(yOffset2);
                    Vec[] linePts3 = get_rebar_positions(base_pt, yOffset2,1);
                    B1_count = get_rebar_count(B1_spacing, linePts3[0].distance(linePts3[1]))[0];
                    // B1
                    string bartext3 = B1_count + bar_type + this.B1 + "-" + b1_bar_mark.ToString("00") + "-" + B1_spacing + " B1";
                    lib.drawRebarLeader(linePts3[0], linePts3[1], dimOffset, bartext3, lib.GetLayer(steel_layer), lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style) , 0, -1, null, false);

                    // Donut 3
                    Vec donutPt3 = base_pt.copy().translate(new Vec(Bb2, -yOffset2, 0));
                    lib.drawDonut(donutPt3, donutSize, lib.GetLayer(leader_layer), false);

                    // B2
                    double xOffset2 = get_rebar_offset(base_pt, ys,0,true);
                    ys.Add(xOffset2);
                    Vec[] linePts4 = get_rebar_positions(base_pt, xOffset2);
                    B2_count = get_rebar_count(B2_spacing, linePts4[0].distance(linePts4[1]))[0];
                    string bartext4 = B2_count + bar_type + this.B2 + "-" + b2_bar_mark.ToString("00") + "-" + B2_spacing + " B2";
                    lib.drawRebarLeader(linePts4[0], linePts4[1], dimOffset, bartext4, lib.GetLayer(steel_layer), lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style) , Math.PI/2, 1, null, false);

                    // Donut 4
                    Vec donutPt4 = base_pt.copy().translate(new Vec(xOffset2, -Bb1, 0));
                    lib.drawDonut(donutPt4, donutSize, lib.GetLayer(leader_layer), false);


                }

                

                else if (width >= length)
                {

                    // This branch also takes square footings, so equal sides put label 1 on the
                    // direction 0 bars.
                    double Tb1 = 0;
                    double Tb2 = 0;

                    // Marks are the same four as in the other branch, assigned here before any bar
                    // is drawn.
                    b1_bar_mark = bar_mark;
                    b2_bar_mark = bar_mark + 1;
                    t1_bar_mark = bar_mark + 2;
                    t2_bar_mark = bar_mark + 3;
                    bar_mark += 3;

                    if (has_top_bars)
                    {
                        // With default arguments this is a forward search in direction 0, recorded
                        // in ys.
                        Tb1 = get_rebar_offset(base_pt, ys);
                        ys.Add(Tb1);
                        Vec[] T1rebar = get_rebar_positions(base_pt, Tb1);
                        lib.drawRebar(T1rebar[0], T1rebar[1], hook_height, -1, hook_length, true, true, true, lib.GetLayer(steel_layer), 10, false);

                        Tb2 = get_rebar_offset(base_pt, xs, 1);
                        xs.Add(Tb2);
                        Vec[] T2rebar = get_rebar_positions(base_pt, Tb2,1);
                        lib.drawRebar(T2rebar[0], T2rebar[1], hook_height, 1, hook_length, true, true, true, lib.GetLayer(steel_layer), 10, false);
                    }

                    // draw bottom rebar 
                    double Bb1 = get_rebar_offset(base_pt, ys, 0, true);
                    ys.Add(Bb1);
                    Vec[] B1rebar = get_rebar_positions(base_pt, Bb1);
                    lib.drawRebar(B1rebar[0], B1rebar[1], hook_height, 1, hook_length, true, true, true, lib.GetLayer(steel_layer), 10, false);

                    double Bb2 = get_rebar_offset(base_pt, xs, 1,true);
                    xs.Add(Bb2);
                    Vec[] B2rebar = get_rebar_positions(base_pt, Bb2,1);
                    lib.drawRebar(B2rebar[0], B2rebar[1], hook_height, -1, hook_length, true, true, true, lib.GetLayer(steel_layer), 10, false);


                    // LEADERS
                    if (has_top_bars)
                    {


                        // The T2 leader is a new direction 1 offset, parallel to the T2 bar.
                        double yOffset = get_rebar_offset(base_pt, xs, 1);
                        xs.Add(yOffset);
                        Vec[] linePts2 = get_rebar_positions(base_pt, yOffset, 1);
                        T2_count = get_rebar_count(T2_spacing, linePts2[0].distance(linePts2[1]))[0];
                        // T2
                        string bartext2 = T2_count + bar_type + T2 + "-" + t2_bar_mark.ToString("00") + "-" + T2_spacing + " T2";
                        lib.drawRebarLeader(linePts2[0], linePts2[1], dimOffset, bartext2, lib.GetLayer(steel_layer), lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style), 0, -1, null, false);

                        // Donut 2
                        Vec donutPt2 = base_pt.copy().translate(new Vec(Tb1, -yOffset, 0));
                        lib.drawDonut(donutPt2, donutSize, lib.GetLayer(leader_layer), false);

                        // T1
                        double xOffset = get_rebar_offset(base_pt, ys);
                        ys.Add(xOffset);
                        Vec[] linePts = get_rebar_positions(base_pt, xOffset);
                        T1_count = get_rebar_count(T1_spacing, linePts[0].distance(linePts[1]))[0];
                        string bartext = T1_count + bar_type + T1 + "-" + t1_bar_mark.ToString("00") + "-" + T1_spacing + " T1";
                        lib.drawRebarLeader(linePts[0], linePts[1], dimOffset, bartext, lib.GetLayer(steel_layer), lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style), Math.PI / 2, 1, null, false);

                        // Donut 1
                        Vec donutPt1 = base_pt.copy().translate(new Vec(xOffset, -Tb2, 0));
                        lib.drawDonut(donutPt1, donutSize, lib.GetLayer(leader_layer), false);
                    }


                    // B2
                    double yOffset2 = get_rebar_offset(base_pt, xs,1,true);
                    xs.Add(yOffset2);
                    Vec[] linePts3 = get_rebar_positions(base_pt, yOffset2,1);
                    B2_count = get_rebar_count(B2_spacing, linePts3[0].distance(linePts3[1]))[0];
                    string bartext3 = B2_count + bar_type + this.B2 + "-" + b2_bar_mark.ToString("00") + "-" + B2_spacing + " B2";
                    lib.drawRebarLeader(linePts3[0], linePts3[1], dimOffset, bartext3, lib.GetLayer(steel_layer), lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style) , 0, -1, null, false);

                    // Donut 3
                    Vec donutPt3 = base_pt.copy().translate(new Vec(Bb1, -yOffset2, 0));
                    lib.drawDonut(donutPt3, donutSize, lib.GetLayer(leader_layer), false);

                    // B1
                    double xOffset2 = get_rebar_offset(base_pt, ys, 0, true);
                    ys.Add(xOffset2);
                    Vec[] linePts4 = get_rebar_positions(base_pt, xOffset2);
                    
                    B1_count = get_rebar_count(B1_spacing, linePts4[0].distance(linePts4[1]))[0];
                    string bartext4 = B1_count + bar_type + this.B1 + "-" + b1_bar_mark.ToString("00") + "-" + B1_spacing + " B1";
                    lib.drawRebarLeader(linePts4[0], linePts4[1], dimOffset, bartext4, lib.GetLayer(steel_layer), lib.GetLayer(dim_layer), lib.GetDimStyle(dim_style), lib.GetLayer(text_layer), lib.GetTextStyle(text_style), Math.PI / 2, 1, null, false);

                    // Donut 4
                    Vec donutPt4 = base_pt.copy().translate(new Vec(xOffset2, -Bb2, 0));
                    lib.drawDonut(donutPt4, donutSize, lib.GetLayer(leader_layer), false);


                }
                
            }

        

            /// <summary>
            /// 0: x direction, 1: y direction 
            /// </summary>
            /// <param name="base_pt"></param>
            /// <param name="offsets"></param>
            /// <param name="direction"></param>
            /// <param name="reverse"></param>
            /// <returns></returns>
            public double get_rebar_offset(Vec base_pt, List<double> offsets,int direction = 0, bool reverse = false)
            {
                
                // Returns a distance from base_pt, along X for direction 0 (bounded by length) or
                // down Y for direction 1 (bounded by width), that is not already in offsets.
                // Candidates are tried in order: the midpoint between the edge and the first or
                // last stub centre, the midpoints between neighbouring stubs, and points halfway
                // into a gap whose midpoint is taken but whose half-gap clears dimOffset + 15 +
                // hook_height. A single-stub pass comes next, then the edge fallback. With no
                // stubs the search goes straight to the edge fallback.
                double cover = get_cover();
                double result = 0;
                // The same formula as the leader offset in place_rebar; here it only feeds the
                // clearance threshold.
                double dimOffset = Math.Min(Math.Max(width, length) * 0.05, 150);

                // Once a result is chosen, added becomes true and every later stage is skipped.
                bool added = false;

               // This is the raw get_hook_height value, with no substitution for negative results.
               double hook_height =  get_hook_height();                


                // GRAB FIRST COLUMN FROM MIN X
                // X-Axis
                if (direction == 0)
                {
                    // First and last are judged by position in the list returned by get_sort_x.
                    List<stub_column> stubs = get_sort_x();
                    stub_column prevStub = null;


                    int index = 0;

                    if (!reverse)
                    {
                        for (int i = 0; i < stubs.Count; i++)
                        {
                            stub_column st = stubs[i];
                            if (index == 0)
                            {

                                // The candidate is the midpoint between the footing edge at 0 and
                                // the first stub centre, e.g. x 800 gives 400.
                                double offset = st.x / 2;


                                // Contains compares doubles exactly, so an offset counts as taken
                                // only if it equals a stored value.
                                if (!offsets.Contains(offset))
                                {
                                    added = true;
                                    result = offset;
                                    break;
                                }

                            }

                            // The candidate is the midpoint between the last stub centre and the
                            // edge at length, e.g. length 3000 and x 2200 give 2600. With one
                            // stub, both end checks run on that stub in turn.
                            if (index == stubs.Count - 1)
                            {
                                prevStub = null;
                                double offset = (length - st.x) / 2 + st.x;
                                if (!offsets.Contains(offset))
                                {
                                    added = true;
                                    result = offset;
                                    break;
                                }

                            }

                            // For inner stubs, prevStub is the stub after st in the list. At index
                            // 0 it stays null, so the first pair tested is the second and third
                            // stubs.
                            if (index > 0 && index < stubs.Count - 1)
                            {
                                prevStub = stubs[index + 1];
                            }

                            // The forward pass stops at the first stub past half the length. The
                            // break comes after the end checks for that stub, so an end candidate
                            // is still tried before stopping.
                            if (st.x > length / 2)
                            {
                                break;
                            }

                            if (prevStub != null)
                            {
                                // compare between st and prevstub 

                                if (prevStub.x - st.x <= 0 || st.check_overlap(prevStub))
                                {

                                }

                                else
                                {
                                    // The candidate is the midpoint between the two centres, e.g.
                                    // 800 and 2400 give 1600.
                                    double midOffset = (prevStub.x + st.x) / 2;

                                    if (!offsets.Contains(midOffset))
                                    {
                                        added = true;
                                        result = midOffset;
                                        break;
                                    }


                                    else
                                    {
                                        // If the midpoint is taken, the code tries halfway between
                                        // st and the midpoint. For example, dist 800 against
                                        // dimOffset 150 + 15 + hook 500 = 665 passes and gives
                                        // 1200.
                                        double dist = midOffset - st.x;
                                        if (dist >= dimOffset + 15 + hook_height)
                                        {
                                            result = dist / 2 + st.x;
                                            added = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            index++;

                        }
                    }

                    // REVERSE ITERATION
                    else
                    {
                        // The reverse pass walks from the last stub toward the first and fills the
                        // far half of the footing.
                        index = stubs.Count - 1;

                        while (index >= 0)
                        {
                            stub_column st = stubs[index];

                            // The far-edge midpoint is tried first in reverse, because the pass
                            // starts at the last stub.
                            if (index == stubs.Count - 1)
                            {
                                double offset = (length - st.x) / 2 + st.x;
                                if (!offsets.Contains(offset))
                                {
                                    added = true;
                                    result = offset;
                                    break;
                                }
                            }

                            if (index == 0)
                            {
                                prevStub = null;
                                double offset = st.x / 2;
                                if (!offsets.Contains(offset))
                                {
                                    added = true;
                                    result = offset;
                                    break;
                                }

                            }

                            // In reverse, prevStub is the stub before st in the list.
                            if (index > 0 && index < stubs.Count - 1)
                            {
                                prevStub = stubs[index - 1];
                            }

                            // The reverse pass stops at the first stub lying before half the
                            // length.
                            if (st.x < length / 2)
                            {
                                break;
                            }

                            if (prevStub != null)
                            {
                                // compare between st and prevstub 

                                if (st.x - prevStub.x <= 0 || st.check_overlap(prevStub))
                                {
                                    // The decrement must come before continue. Without it the loop
                                    // would revisit the same index forever, since the index-- at
                                    // the bottom is skipped.
                                    index--;
                                    continue;
                                }
                                else
                                {
                                    double midOffset = (prevStub.x + st.x) / 2;

                                    if (!offsets.Contains(midOffset))
                                    {
                                        added = true;
                                        result = midOffset;
                                        break;
                                    }


                                    else
                                    {
                                        // When the midpoint is taken, the result is moved from the
                                        // midpoint by half of dist toward prevStub. It uses the
                                        // same clearance threshold as the forward pass.
                                        double dist = prevStub.x - midOffset;
                                        if (dist >= dimOffset + 15 + hook_height)
                                        {
                                            result = midOffset + (dist / 2);
                                            added = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            index--;
                        }
                    }
                }

                // Y-Direction
                else
                {
                    // The Y search repeats the X logic with y, width, get_sort_y and check_overlap
                    // in direction 1.
                    List<stub_column> stubs = get_sort_y();
                    stub_column prevStub = null;


                    int index = 0;

                    if (!reverse)
                    {
                        // The manual index counter drives the first, last and inner tests. The
                        // index++ at the end of the body must stay in step with foreach.
                        foreach (stub_column st in stubs)
                        {
                            if (index == 0)
                            {

                                // The candidate is the midpoint between the edge at 0 and the
                                // first stub's y, e.g. y 600 gives 300.
                                double offset = st.y / 2;
                                
                                if (!offsets.Contains(offset))
                                {
                                    added = true;
                                    result = offset;
                                    break;
                                }

                            }

                            if (index == stubs.Count - 1)
                            {
                                prevStub = null;
                                double offset = (width - st.y) / 2 + st.y;
                                if (!offsets.Contains(offset))
                                {
                                    added = true;
                                    result = offset;
                                    break;
                                }

                            }

                            if (index > 0 && index < stubs.Count - 1)
                            {
                                prevStub = stubs[index + 1];
                            }

                            // The forward Y pass stops at the first stub past half the width.
                            if (st.y > width/ 2)
                            {
                                break;
                            }

                            if (prevStub != null)
                            {
                                // compare between st and prevstub 

                                if (prevStub.y - st.y <= 0 || st.check_overlap(prevStub, 1))
                                {

                                }

                                else
                                {
                                    double midOffset = (prevStub.y + st.y) / 2;

                                    if (!offsets.Contains(midOffset))
                                    {
                                        added = true;
                                        result = midOffset;
                                        break;
                                    }


                                    else
                                    {
                                        double dist = midOffset - st.y;
                                        if (dist >= dimOffset + 15 + hook_height)
                                        {
                                            result = dist / 2 + st.y;
                                            added = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            index++;

                        }
                    }

                    // REVERSE ITERATION
                    else
                    {
                        // The reverse Y pass starts at the last stub and fills the far half of the
                        // width.
                        index = stubs.Count - 1;

                        while (index >= 0)
                        {
                            stub_column st = stubs[index];

                            if (index == stubs.Count - 1)
                            {
                                double offset = (width - st.y) / 2 + st.y;
                                if (!offsets.Contains(offset))
                                {
                                    added = true;
                                    result = offset;
                                    break;
                                }
                            }

                            if (index == 0)
                            {
                                prevStub = null;
                                double offset = st.y / 2;
                                if (!offsets.Contains(offset))
                                {
                                    added = true;
                                    result = offset;
                                    break;
                                }

                            }

                            if (index > 0 && index < stubs.Count - 1)
                            {
                                prevStub = stubs[index - 1];
                            }

                            if (st.y < width / 2)
                            {
                                break;
                            }

                            if (prevStub != null)
                            {
                                // compare between st and prevstub 

                                if (st.y - prevStub.y <= 0 || st.check_overlap(prevStub, 1))
                                {
                                    // As in X, the decrement before continue keeps the loop
                                    // moving.
                                    index--;
                                    continue;
                                }
                                else
                                {
                                    double midOffset = (prevStub.y + st.y) / 2;

                                    if (!offsets.Contains(midOffset))
                                    {
                                        added = true;
                                        result = midOffset;
                                        break;
                                    }


                                    else
                                    {
                                        double dist = prevStub.y - midOffset;
                                        if (dist >= dimOffset + 15 + hook_height)
                                        {
                                            result = midOffset + (dist / 2);
                                            added = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            index--;
                        }
                    }
                }

                // INDIVIDUAL STUB WITH SPACE IN BETWEEN 
                if (!added)
                {
                    // This pass runs only when no candidate was found and there is exactly one
                    // stub. With two or more stubs the code goes straight to the edge fallback.
                    if (direction == 0)
                    {
                        List<stub_column> stubs = get_sort_x();
                        if (stubs.Count == 1)
                        {
                            stub_column stub = stubs[0];
                            if (!reverse)
                            {
                                double offset = stub.x / 2;

                                if (!offsets.Contains(offset))
                                {

                                    added = true;
                                    result = offset;
                                }
                                else if (offset >= dimOffset + 15 + hook_height)
                                {
                                    added = true;
                                    result = offset / 2;
                                }
                            }

                            else
                            {
                                double offset = (length - stub.x) / 2 + stub.x;
                                if (!offsets.Contains(offset))
                                {

                                    added = true;
                                    result = offset;
                                }
                                else
                                {
                                    // For example, length 3000 and x 1500 give 2250. If that is
                                    // taken, dist is 750, and 750 ≥ 665 gives 2625, halfway
                                    // between the midpoint and the far edge.
                                    double dist = length - offset;
                                    if (dist >= dimOffset + 15 + hook_height)
                                    {
                                        added = true;
                                        result = dist / 2 + offset;
                                    }
                                }

                            }
                        }

                    }

                    else
                    {
                        // The Y counterpart uses y and width.
                        List<stub_column> stubs = get_sort_y();
                        if (stubs.Count == 1)
                        {
                            stub_column stub = stubs[0];
                            if (!reverse)
                            {
                                double offset = stub.y / 2;

                                if (!offsets.Contains(offset))
                                {

                                    added = true;
                                    result = offset;
                                }
                                else if (offset >= dimOffset + 15 + hook_height)
                                {
                                    added = true;
                                    result = offset / 2;
                                }
                            }

                            else
                            {
                                double offset = (width - stub.y) / 2 + stub.y;
                                if (!offsets.Contains(offset))
                                {

                                    added = true;
                                    result = offset;
                                }
                                else
                                {
                                    double dist = width - offset;
                                    if (dist >= dimOffset + 15 + hook_height)
                                    {
                                        added = true;
                                        result = dist / 2 + offset;
                                    }
                                }

                            }
                        }

                    }
                }

                // Fallback measured from the edge: twice the cover, capped at 100. Direction 1
                // adds 25 so lines in the two directions are not at the same depth. For example,
                // cover 50 gives 100, or 125 in Y. In reverse with length 3000, this gives 2900.
                if (!added)
                {

                    result = 2 * get_cover();
                    result = Math.Min(result, 100);

                    if (direction == 1)
                    {
                        result += 25;
                    }
                    if (reverse)
                    {
                        if (direction == 0)
                        {
                            result = length - result;
                        }

                        else
                        {
                            result = width - result;
                        }
                        
                    }
                   

                    if (offsets.Contains(result))
                    {
                        // The second fallback adds 15 plus the hook height and caps at 115 plus
                        // the hook height. For example, cover 50 and hook 500 give 615; cover 60
                        // gives 635, cut to 615. The +25 and the mirroring then follow the first
                        // fallback.
                        result = 2 * get_cover() + 15 + hook_height;
                        result = Math.Min(result, 115+hook_height);

                        if (direction == 1)
                        {
                            result += 25;
                        }
                        if (reverse)
                        {
                            if (direction == 0)
                            {
                                result = length - result;
                            }

                            else
                            {
                                result = width - result;
                            }
                           
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// 0 = x, 1 = y
            /// </summary>
            /// <param name="distance"></param>
            /// <param name="direction"></param>
            public Vec[] get_rebar_positions(Vec base_pt, double distance,int direction = 0)
            {
                // Returns the two end points of a bar line, inset by cover at each end. Direction
                // 0 gives a line parallel to Y at X = distance. Direction 1, and any other value,
                // gives a line at Y = -distance from X = cover to length - cover. For example,
                // cover 50, width 2000 and distance 1200 give (1200, -50) to (1200, -1950)
                // relative to base_pt.
                double cover = get_cover();

                Vec[] linePts;

                switch (direction)
                {
                    case 0:
                        // The plan extends in -Y from base_pt, matching the negated Y used for
                        // direction 1 lines and the donut points in place_rebar.
                        Vec ptpos = base_pt.copy().translateX(distance).translateY(-cover);
                        Vec ptpos2 = base_pt.copy().translateX(distance).translateY(-1 * width + cover);
                        linePts = new Vec[] { ptpos, ptpos2 };
                        break;
                    case 1:
                        Vec ptpos3 = base_pt.copy().translateY(-distance).translateX(cover);
                        Vec ptpos4 = base_pt.copy().translateY(-distance).translateX(length - cover);
                        linePts = new Vec[] { ptpos3, ptpos4 };
                        break;
                    default:
                        // Unknown direction values are treated as direction 1.
                        Vec ptpos5 = base_pt.copy().translateY(-distance).translateX(cover);
                        Vec ptpos6 = base_pt.copy().translateY(-distance).translateX(length - cover);
                        linePts = new Vec[] { ptpos5, ptpos6 };
                        break;
                }


                return linePts;



            }


        }


        public partial class stub_column
        {
            /// <summary>
            /// Neither the constructor nor updateInfo sets id; in this code only load_from_string
            /// assigns it.
            /// </summary>
            public int id;

            public string name = "Level";
            public double height = 2000; 
            /// <summary>
            /// x and y are the section centre measured from the footing's base point.
            /// get_rebar_offset compares x against length and y against width.
            /// </summary>
            public double x;
            public double y;

            /// <summary>
            /// Section must be set before calling the bounds, overlap or draw methods, since they
            /// read it without a null check.
            /// </summary>
            public section Section;
            private bool section_through = true; 
            /// <summary>
            /// The owning footing supplies settings, the shared bar_mark counter and lib.
            /// </summary>
            public footing ftg; 
            /// <summary>
            /// Kicker is stored and serialized along with the position.
            /// </summary>
            public double kicker = 75; 

           

            public stub_column(double x, double y,footing ftg, string name,section sec = null,double kicker = 75)

            {
                // Delegating to updateInfo keeps construction and later edits setting the same
                // fields.
                updateInfo(x, y, ftg, name,sec,kicker); 
            }

            public void updateInfo(double x,double y,footing ftg,string name,section sec = null, double kicker = 75)
            {
                // Replaces position, footing, name, section and kicker; id and height are left as
                // they were.
                this.x = x;
                this.y = y;
                this.ftg = ftg;
                this.name = name;
                this.Section = sec;
                this.kicker = kicker; 
            }


            public string Stringify()
            {
                // The section is saved by id as a string, and sec_id stays null when there is no
                // section. load_from_string resolves it back against a section table.
                string sec_id = null;

                if (Section != null)
                {
                    sec_id = Section.id.ToString();
                }
                

                return JsonConvert.SerializeObject(new settings.stub_column_data(id,name, x, y, sec_id,kicker)); 
            }

            public Vec[] get_section_bound_pts(Vec base_pt,int direction = 0)
            {
                double[] bounds; 
                // X axis
                if (direction == 0)
                {
                    bounds = get_section_offset_bounds(0);
                    // Returns the section's X extent as two points level with base_pt. The Y case
                    // below negates the bounds so the points run downward, like the bar lines.
                    return new Vec[] { base_pt.copy().translateX(bounds[0]), base_pt.copy().translateX(bounds[1])};
                }

                // Y axis
                else
                {
                    bounds = get_section_offset_bounds(1);
                    return new Vec[] { base_pt.copy().translateY(-bounds[0]), base_pt.copy().translateY(-bounds[1]) };
                }


            }

            /// <summary>
            /// 0 = x axis, 1 = y axis 
            /// </summary>
            /// <param name="direction"></param>
            /// <returns></returns>
            public double[] get_section_offset_bounds(int direction = 0)
            {
                // Returns the [low, high] extent of the section around the stub centre. X always
                // uses dim1; Y uses dim2 for type 0 and dim1 for any other type. For example, x
                // 1000 and dim1 400 give [800, 1200].
                double offset1;
                double offset2; 
                // horizontal
                if (direction == 0)
                {
                    // Both type branches give the same X extent.
                    if (Section.type == 0)
                    {
                        offset1 = x - Section.dim1 / 2;
                        offset2 = x + Section.dim1 / 2;
                        return new double[] { offset1, offset2 };
                    }

                    else
                    {
                        offset1 = x - Section.dim1 / 2;
                        offset2 = x + Section.dim1 / 2;
                        return new double[] { offset1, offset2 };
                    }
                }

                // vertical
                else
                {
                    // Only in Y does type 0 differ, taking its size from dim2.
                    if (Section.type == 0)
                    {
                        offset1 = y - Section.dim2 / 2;
                        offset2 = y + Section.dim2 / 2;
                        return new double[] { offset1, offset2};
                    }

                    else
                    {
                        offset1 = y - Section.dim1 / 2;
                        offset2 = y + Section.dim1 / 2;
                        return new double[] { offset1, offset2};
                    }
                }
                

        
            }

            /// <summary>
            /// Overlap uses strict comparisons, so sections that only touch do not overlap. For
            /// example, [800, 1200] and [1200, 1600] return false. The first branch covers this
            /// section ending no later than the other one. The second covers the other section
            /// ending before this one does but past its start, inside it or across it.
            /// </summary>
            public bool check_overlap(stub_column st,int direction = 0)
            {
                double[] bounds1;
                double[] bounds2; 
                // Any direction other than 0 compares Y bounds.
                if (direction == 0)
                {
                    bounds1 = get_section_offset_bounds(0);
                    bounds2 = st.get_section_offset_bounds(0);

                    if (bounds1[1] <= bounds2[1])
                    {
                        if (bounds1[1] > bounds2[0])
                        {
                            return true;
                        }
                    }

                    else
                    {
                        if (bounds2[1] > bounds1[0])
                        {
                            return true;
                        }
                    }
                }

                else
                {
                    bounds1 = get_section_offset_bounds(1);
                    bounds2 = st.get_section_offset_bounds(1);

                    if (bounds1[1] <= bounds2[1])
                    {
                        if (bounds1[1] > bounds2[0])
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (bounds2[1] > bounds1[0])
                        {
                            return true;
                        }
                    }
                }


                return false;
            }

            public void load_from_string(string str, footing ftg, List<section> sectionTable)
            {

                // A null string leaves the stub unchanged.
                if (str == null)
                {
                    return;
                }

                settings.stub_column_data data = JsonConvert.DeserializeObject<settings.stub_column_data>(str);

                string section_id = data.section_id;

                section sec = null;
                if (section_id != null)
                {
                    // Int32.Parse throws on a non-numeric id. An id with no match in the table
                    // leaves the section null.
                    sec = get_section_by_id(sectionTable, Int32.Parse(section_id));
                }

                // id is set here because updateInfo does not touch it. The footing comes from the
                // argument, not from the JSON.
                id = data.id; 
                updateInfo(data.x, data.y, ftg, data.name, sec,data.kicker);


            }

            string process_main_bar_mark(string label)
            {
                // The footing's shared counter is incremented before formatting, so bar_mark 8
                // yields the label followed by -09. This is the same counter place_rebar advances.
                ftg.bar_mark++;

                return label + "-" + ftg.bar_mark.ToString("00");
            }

            /// <summary>
            /// Calculates and retrieves the coordinate of the stub column section relative to the base point 
            /// </summary>
            /// <param name="base_pt"> Relative Point </param>
            /// <returns></returns>
            public Vec get_pt(Vec base_pt)
            {
                // Adds x and y to a copy of base_pt without negating y, unlike
                // get_section_bound_pts.
                return base_pt.copy().translate(new Vec(x,y,0));
            }

            public section get_section_by_id(List<section> sectionTable, int id)
            {
                // A null table returns null. Otherwise the first section with a matching id is
                // returned, and null if none matches.
                if (sectionTable == null)
                {
                    return null;
                }

                foreach(section sec in sectionTable)
                {
                    if (sec.id == id)
                    {
                        return sec; 
                    }
                }

                return null; 
            }


            #region Drawing


            // Layers 
            string struct_layer = "0";
            /// <summary>
            /// Every style and layer name is "0" until loadSettings copies the footing settings.
            /// </summary>
            string steel_layer = "0";
            string dim_layer = "0";
            string dim_style = "0";
            string text_style = "0";
            string text_layer = "0";
            string hatch_style = "0";
            string leader_layer = "0";
            string kicker_layer= "0";
            string text_style_bigger = "0";
            string hardcore_layer = "0";

            // SETTINGS 
            public double overlap_factor = 50; 


          
            
            /// <summary>
            /// Passed unchanged to Section.draw when drawing.
            /// </summary>
            public int start_bar_mark = -1; 


            public void loadSettings()
            {

                // Without a footing, the defaults stay in place.
                if (ftg == null) {
                    return;
                }

                settings.footing_settings fSettings = ftg.lib.Footing_Settings;

                this.struct_layer = fSettings.struct_layer;
                this.kicker_layer = fSettings.kicker_layer;
                // The larger text style comes from the footing's section_text_style.
                this.text_style_bigger = fSettings.section_text_style;
                this.steel_layer = fSettings.steel_layer;
                this.dim_layer = fSettings.dim_layer;
                this.dim_style = fSettings.dim_style;
                this.text_style = fSettings.text_style;
                this.text_layer = fSettings.text_layer;
                this.hatch_style = fSettings.hatch_style;
                this.leader_layer = fSettings.leader_layer;
                this.hardcore_layer = fSettings.hardcore_layer;


                // overlap_factor comes from the column settings rather than the footing settings.
                this.overlap_factor = ftg.lib.Column_Settings.overlap_factor;


            }
            
            /// <summary>
            /// Draws the stub lines first, then the section at pos using start_bar_mark and the
            /// footing settings. Both Section and ftg must be set.
            /// </summary>
            public void draw(Vec original_base_pt,Vec pos, int index, Vec base_pt,Vec section_mark, List<stub_column> stub_data)
            {


                // draw stub lines
                drawStubLines(original_base_pt,pos, base_pt, index, section_mark,stub_data);

                // draw section  
                Section.draw(pos, true,"SECTION",start_bar_mark,true,ftg.lib.Footing_Settings);

            }

            #endregion

        }


        

    }
}
