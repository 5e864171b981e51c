/*
 * Lets a user drag out structural drawing items in AutoCAD and then writes the final entities
 * through a DrawingLibrary: beam edge lines, labelled grid lines, a hatched section rectangle,
 * rows of rebar donuts, a rebar leader, section marks, a single hooked bar and text rotation. In
 * the jigs that offer keywords, Sampler shows a point prompt whose keywords store a number in
 * input_case, and a later Sampler call runs the matching sub-prompt, usually setting input_case
 * back to 0. WorldDraw or Update rebuilds the preview from the jig's fields on every redraw.
 * jigComplete recomputes the same geometry and passes it to DrawingLibrary methods, using layers
 * and styles named in General_Settings. BeamLineJig and GridJig keep lists whose init methods
 * append the next member, and only members marked valid are written; flags such as _ending,
 * finalized, exit_end and cancelled are set here but read by none of these classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;

using System.Diagnostics.Tracing;
using System.Security.Cryptography;
using Autodesk.AutoCAD.Internal;

using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Exception = System.Exception;
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Windows.Forms.VisualStyles;
using static StructCAD.jigLibrary;
using static StructCAD.Vectors;
using System.CodeDom;
using System.ComponentModel;
using System.Dynamic;
using System.Text.RegularExpressions;


namespace StructCAD
{
    /// <summary>
    /// Container for the jig classes and their record types, nested as public classes, plus one
    /// static drawing helper; the outer class holds no state of its own.
    /// </summary>
    public class jigLibrary
    {

        /// <summary>
        /// Sends each entity to the WorldGeometry in array order, so later entities draw over
        /// earlier ones. An empty array draws nothing. The entities are only rendered for the
        /// current pass and are not added to any database by this call.
        /// </summary>
        public static void drawEntities(WorldGeometry geo,Entity[] entities)
        {
            foreach (var entity in entities)
            {
                geo.Draw(entity);
            }


        }



        /// <summary>
        /// One beam segment as BeamLineJig edits it: the two points plus the width, end offset and
        /// alignment that were current when it was created. The jig later writes option changes
        /// into the last segment only, so earlier segments keep their own values.
        /// </summary>
        public class BeamLineObj
        {
            public Point3d _start;
            public Point3d _end;
            /// <summary>
            /// Applied at both ends in opposite senses: the start moves by +_offset along the
            /// segment and the end by -_offset. With the jig default of -100, a segment picked from
            /// (0,0) to (1000,0) is drawn from (-100,0) to (1100,0), i.e. 100 longer at each end.
            /// </summary>
            public double _offset;
            public double width;
            /// <summary>
            /// 0 draws two edges at plus and minus half the width about the reference line, 1 keeps
            /// the reference line as one edge and puts the other one width along the negative
            /// normal, 2 puts it along the positive normal; any other value takes the default
            /// branch and behaves as 0.
            /// </summary>
            public int alignment;

            /// <summary>
            /// jigComplete writes only segments with this flag; BeamLineJig.init sets it on the
            /// current last segment just before appending the next one.
            /// </summary>
            public bool valid;

            /// <summary>
            /// Set by BeamLineJig.init the first time it sees this segment as the only one in
            /// continuous mode, so that first call flags it instead of appending another segment.
            /// </summary>
            public bool init;

            public BeamLineObj(Point3d start,Point3d end,double width,double offset,int alignment)
            {
                _start = start;
                _end = end;
                this.width = width;
                this.alignment = alignment;
                _offset = offset;
            }   


        }



        /// <summary>
        /// Previews a chain of beam edge lines: WorldDraw draws every segment in lines, and Sampler
        /// moves only the end of the last one with the cursor. The _width, _offset and alignment
        /// fields are the defaults copied into each new segment; the Width, Offset and SetAlignment
        /// sub-prompts change both these defaults and the segment being dragged.
        /// </summary>
        public class BeamLineJig : DrawJig
        {
            Point3d _start;
            Point3d _end;
            public bool finalized;

            int alignment;

            /// <summary>
            /// Default end offset for new segments; negative values lengthen the drawn edges past
            /// the picked points, as traced on BeamLineObj._offset.
            /// </summary>
            double _offset = -100;

            /// <summary>
            /// Default edge-to-edge distance; with centre alignment 200 puts each edge 100 from the
            /// reference line.
            /// </summary>
            double _width = 200;

            /// <summary>
            /// Chooses what the next Sampler call does: 0 shows the point prompt, 1 asks for the
            /// offset, 2 for the alignment and 3 for the width.
            /// </summary>
            int input_case;

            /// <summary>
            /// Switched on by the Continuous Beamline keyword; it swaps that keyword for
            /// AddToDrawing and lets init append a new segment after each pick.
            /// </summary>
            public bool continuous;


            /// <summary>
            /// Raised by Enter at the point prompt or by AddToDrawing; the jig never reads it back,
            /// so the driving loop must check it to stop dragging.
            /// </summary>
            public bool _ending;

            public bool started;



            public DrawingLibrary lib;


            /// <summary>
            /// Segments in pick order; the last entry is the one Sampler edits and the cursor
            /// drives.
            /// </summary>
            public List<BeamLineObj> lines = new List<BeamLineObj>();

            /// <summary>
            /// Start and end begin at the same picked point, so the first segment has zero length
            /// until a cursor point arrives.
            /// </summary>
            public BeamLineJig(Point3d start, DrawingLibrary lib)
            {
                _start = start;
                _end = start;
                this.lib = lib;

            }

            /// <summary>
            /// Appends the next segment in continuous mode. With one segment whose init flag is
            /// still clear, it only sets that flag and adds nothing. Every later call marks the
            /// current last segment valid and adds a new one that starts at that segment's end and
            /// ends at the jig's _end, carrying the current width, offset and alignment. Outside
            /// continuous mode the only effect is creating the first segment when the list is
            /// empty.
            /// </summary>
            public void init()
            {
                bool just_added= false;
                if(lines.Count == 1 && continuous)
                {
                    if (!lines[0].init)
                    {
                        lines[0].init = true;
                        just_added = true;

                    }
                }
                // started is cleared just before it is tested, so in continuous mode the append
                // block runs on every call except the one that only flags the first segment.
                if (continuous && !(just_added))
                {
                    if (continuous)
                    {
                        started = false;
                    }
                    if (!started)
                    {
                        if (lines.Count > 0)
                        {
                            lines[lines.Count - 1].valid = true;
                            // Chaining from the previous end keeps the run connected: segment two
                            // starts exactly where segment one ended.
                            var new_line = new BeamLineObj(lines[lines.Count - 1]._end, _end, _width, _offset, alignment);
                            lines.Add(new_line);

                        }
                        else
                        {
                            var new_line = new BeamLineObj(_start, _end, _width, _offset, alignment);
                            lines.Add(new_line);


                        }




                        started = true;
                    }
                }

                    // Ensures the list is never empty when init returns, whatever branch ran
                    // above.
                    if (lines.Count <= 0)
                    {
                        var new_line = new BeamLineObj(_start, _end, _width, _offset, alignment);
                        lines.Add(new_line);


                    }
                

            }

            /// <summary>
            /// Builds temporary Line objects only for this redraw; they are drawn through the
            /// WorldDraw context and are not added to the database. The point arithmetic matches
            /// jigComplete line for line, so the preview and the written result agree.
            /// </summary>
            public void drawBeamLine(WorldDraw draw, BeamLineObj line)
            {
                Line mainline = new Line();
                Line line1 = new Line();
                Line line2 = new Line();



                vec pp1 = point_from_pt3d(line._start);
                vec pp2 = point_from_pt3d(line._end);

                vec dir = pp2.copy().sub(pp1);

                // Unit normal in the XY plane; every width offset below is measured along it, so
                // the sign of this normal decides which side is "negative" for alignment 1 and
                // "positive" for alignment 2.
                vec dirNormal = dir.perpendicular2d().normalized();

                // The start moves back along the segment by the offset and the end, below, forward
                // by the same amount, e.g. offset -100 on a 1000-long segment gives a 1200-long
                // drawn edge.
                pp1.add(dir.normalized().scale(line._offset));




                pp2.add(dir.normalized().scale(-line._offset));


                vec ppp1;
                vec ppp2;
                vec ppp3;
                vec ppp4;

                switch (line.alignment)
                {
                    // Alignment 1: the shifted reference line is one edge and the second edge lies
                    // one full width along the negative normal, e.g. width 200 puts it 200 away on
                    // that side.
                    case 1:
                        ppp1 = pp1;
                        ppp2 = pp2;

                        ppp3 = pp1.copy().add(dirNormal.copy().scale(-line.width));
                        ppp4 = pp2.copy().add(dirNormal.copy().scale(-line.width));

                        line1.StartPoint = ppp1.pt();
                        line1.EndPoint = ppp2.pt();

                        line2.StartPoint = ppp3.pt();
                        line2.EndPoint = ppp4.pt();

                       


                        
                        draw.Geometry.Draw(line1);
                        draw.Geometry.Draw(line2);


                        break;
                    // Alignment 2 mirrors case 1: the second edge lies one full width along the
                    // positive normal.
                    case 2:
                        ppp1 = pp1;
                        ppp2 = pp2;

                        ppp3 = pp1.copy().add(dirNormal.copy().scale(line.width));
                        ppp4 = pp2.copy().add(dirNormal.copy().scale(line.width));

                        line1.StartPoint = pp1.pt();
                        line1.EndPoint = pp2.pt();

                        line2.StartPoint = ppp3.pt();
                        line2.EndPoint = ppp4.pt();





                        draw.Geometry.Draw(line1);
                        draw.Geometry.Draw(line2);

                        break;
                    // Centre alignment, used for 0 and any unknown value: edges at plus and minus
                    // width/2, and the reference line itself drawn as a third line.
                    default:
                        ppp1 = pp1.copy().add(dirNormal.copy().scale(line.width/2));
                        ppp2 = pp2.copy().add(dirNormal.copy().scale(line.width/2));

                        ppp3 = pp1.copy().add(dirNormal.copy().scale(-line.width/2));
                        ppp4 = pp2.copy().add(dirNormal.copy().scale(-line.width/2));

                        mainline.StartPoint  = pp1.pt();
                        mainline.EndPoint = pp2.pt();

                        // Colour index 1 marks the centre line so it stands out from the two edges
                        // in the preview.
                        mainline.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByColor, 1);

                        line1.StartPoint = ppp1.pt();
                        line1.EndPoint = ppp2.pt();

                        line2.StartPoint = ppp3.pt();
                        line2.EndPoint = ppp4.pt();





                        draw.Geometry.Draw(line1);
                        draw.Geometry.Draw(line2);
                        draw.Geometry.Draw(mainline);

                        break;




                }
            }

            /// <summary>
            /// Redraws all segments on every pass, so finished segments stay visible while the last
            /// follows the cursor; returns true because everything is drawn here.
            /// </summary>
            protected override bool WorldDraw(WorldDraw draw)
            {

                foreach(var line in lines)
                {
                    drawBeamLine(draw, line);
                }      

                return true;
            }


            /// <summary>
            /// Writes the two edges of each valid segment. It builds its own DrawingLibrary and
            /// calls InitDrawing on it instead of using the lib field, and every edge goes on the
            /// layer named by General_Settings.struct_layer. Only the two edges are written; the
            /// centre line shown in the preview for alignment 0 has no counterpart here.
            /// </summary>
            public void jigComplete()
            {
                DrawingLibrary lib = new DrawingLibrary();
                lib.InitDrawing();

                foreach(var line in lines)
                {
                    if (line.valid)
                    {

                        vec pp1 = point_from_pt3d(line._start);
                        vec pp2 = point_from_pt3d(line._end);

                        vec dir = pp2.copy().sub(pp1);

                        vec dirNormal = dir.perpendicular2d().normalized();

                        // Same end shift as the preview so the written edges match what was shown.
                        pp1.add(dir.normalized().scale(line._offset));
                        pp2.add(dir.normalized().scale(-line._offset));


                        vec ppp1;
                        vec ppp2;
                        vec ppp3;
                        vec ppp4;
                        switch (line.alignment)
                        {
                            // Same edge placement as the preview's case 1: reference line plus an
                            // edge one width along the negative normal.
                            case 1:
                                 ppp1 = pp1;
                                 ppp2 = pp2;

                                ppp3 = pp1.copy().add(dirNormal.copy().scale(-line.width));
                                ppp4 = pp2.copy().add(dirNormal.copy().scale(-line.width));

                                lib.drawLine(ppp1, ppp2,lib.GetLayer(lib.General_Settings.struct_layer));
                                lib.drawLine(ppp3, ppp4, lib.GetLayer(lib.General_Settings.struct_layer));

                                break;
                            case 2:
                                ppp1 = pp1;
                                ppp2 = pp2;

                                ppp3 = pp1.copy().add(dirNormal.copy().scale(line.width));
                                ppp4 = pp2.copy().add(dirNormal.copy().scale(line.width));

                                lib.drawLine(ppp1, ppp2, lib.GetLayer(lib.General_Settings.struct_layer));
                                lib.drawLine(ppp3, ppp4, lib.GetLayer(lib.General_Settings.struct_layer));

                                break;
                            // Centre alignment places edges at plus and minus width/2; for width
                            // 200 that is 100 either side of the shifted reference line.
                            default:
                                 ppp1 = pp1.copy().add(dirNormal.copy().scale(line.width / 2));
                                 ppp2 = pp2.copy().add(dirNormal.copy().scale(line.width / 2));

                                 ppp3 = pp1.copy().add(dirNormal.copy().scale(-line.width / 2));
                                 ppp4 = pp2.copy().add(dirNormal.copy().scale(-line.width / 2));
                                lib.drawLine(ppp1, ppp2, lib.GetLayer(lib.General_Settings.struct_layer));
                                lib.drawLine(ppp3, ppp4, lib.GetLayer(lib.General_Settings.struct_layer));

                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Each keyword sets input_case and returns OK (AddToDrawing also sets _ending, and
            /// Continuous Beamline sets continuous). The next sample then runs the matching
            /// sub-prompt through the Editor and resets input_case to 0. Values entered are stored
            /// both for later segments and on the current one.
            /// </summary>
            protected override SamplerStatus Sampler(JigPrompts prompts)
            {


                // The first call with no segment creates one from the start point and returns
                // without prompting, so later steps can always read lines[lines.Count - 1].
                if(lines.Count <= 0)
                {
                    var new_line = new BeamLineObj(_start, _end, _width, _offset, alignment);
                    lines.Add(new_line);
                    return SamplerStatus.OK;
                }

                // Sub-prompts write into this segment as well as into the defaults, so a changed
                // width or offset is visible on the segment being dragged at once.
                var last_line = lines[lines.Count-1];

              



                switch (input_case)
                {
                    case 2:
                        var keyoptions = new PromptKeywordOptions("\nAlignment of reference line:");
                        keyoptions.Keywords.Add("Center");
                        keyoptions.Keywords.Add("Top");
                        keyoptions.Keywords.Add("Bottom");


                        keyoptions.AllowNone = false;

                        // This prompt runs through the document Editor rather than the jig
                        // prompts, so it is a separate prompt shown in the middle of the drag.
                        var keyresult = lib.document.Editor.GetKeywords(keyoptions);

                        if (keyresult.Status == PromptStatus.OK)
                        {
                            switch (keyresult.StringResult)
                            {
                                // Centre, Top and Bottom map to alignment 0, 1 and 2, which
                                // drawBeamLine and jigComplete interpret as centred,
                                // negative-normal and positive-normal edges.
                                case "Center":
                                    alignment = 0;
                                    last_line.alignment = 0;
                                    input_case = 0;
                                    return SamplerStatus.OK;
                                case "Top":
                                    alignment = 1;
                                    last_line.alignment = 1;
                                    input_case = 0;
                                    return SamplerStatus.OK;
                                case "Bottom":
                                    alignment = 2;
                                    last_line.alignment = 2;
                                    input_case = 0;
                                    return SamplerStatus.OK;
                                default:
                                    alignment = 0;
                                    return SamplerStatus.OK;
                            }
                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }
                     

                    case 1:
                        var doubleOptions = new PromptDoubleOptions("\nEnter End Offset: ");
                        // The current offset is offered as the default so the user sees the value
                        // in force.
                        doubleOptions.DefaultValue = _offset;

                        var doubleresult = lib.document.Editor.GetDouble(doubleOptions);

                        if (doubleresult.Status == PromptStatus.OK)
                        {
                            _offset = doubleresult.Value;
                            last_line._offset = doubleresult.Value;
                            input_case = 0;
                            return SamplerStatus.OK;

                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }
                       

                    case 3:
                        var doubleOptions1 = new PromptDoubleOptions("\nEnter beam Width: ");
                        doubleOptions1.DefaultValue = _width;

                        var doubleresult1 = lib.document.Editor.GetDouble(doubleOptions1);

                        if (doubleresult1.Status == PromptStatus.OK)
                        {
                            _width = doubleresult1.Value;
                            last_line.width = doubleresult1.Value;
                            input_case = 0;
                            return SamplerStatus.OK;
                        }     
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }
                           
                         
                        


                    default:
                        // Point prompt for the next end point; keywords here only select work for
                        // a later call.
                        var jigOptions = new JigPromptPointOptions("\nEnter End Point or :");

                      

                        jigOptions.Keywords.Add("Width");
                        jigOptions.Keywords.Add("Offset");
                        jigOptions.Keywords.Add("SetAlignment");
                        // The keyword list depends on the mode: before continuous mode the user
                        // can switch into it, and once in it AddToDrawing ends the run.
                        if (continuous)
                        {
                            jigOptions.Keywords.Add("AddToDrawing");

                        }
                        else
                        {
                            jigOptions.Keywords.Add("Continuous Beamline");

                        }
                            // NullResponseAccepted lets Enter return status None, handled below as
                            // the end of input; the ortho and UCS flags let those drawing modes
                            // constrain the picked point.
                            jigOptions.UserInputControls = UserInputControls.Accept3dCoordinates
                            |   UserInputControls.NullResponseAccepted
                            |   UserInputControls.GovernedByOrthoMode
                            |   UserInputControls.GovernedByUCSDetect
                            |   UserInputControls.NoNegativeResponseAccepted;





                        jigOptions.UseBasePoint = true;
                        // The rubber band is drawn from the start of the segment being dragged.
                        jigOptions.BasePoint = last_line._start;



                        var promptResult = prompts.AcquirePoint(jigOptions);

                        if(promptResult.Status == PromptStatus.None)
                        {
                            _ending = true;
                            return SamplerStatus.OK;
                        }

                        // Keywords only set flags and return OK; the sub-prompt runs on the next
                        // Sampler call through input_case, and _ending and continuous are acted on
                        // outside this method.
                        if (promptResult.Status == PromptStatus.Keyword)
                        {
                            switch (promptResult.StringResult)
                            {
                                case "Offset":
                                    input_case = 1;
                                    break;

                                case "Width":
                                    input_case = 3;
                                    break;

                                case "SetAlignment":
                                    input_case = 2;
                                    break;

                                case "AddToDrawing":
                                    input_case = 0;
                                    _ending = true;
                                    break;

                                case "Continuous Beamline":
                                    input_case = 0;
                                    continuous = true;
                                    break;
                                default:
                                    input_case = 0;

                                    break;


                            }
                            return SamplerStatus.OK;
                        }

                    







                        // An unchanged cursor point returns NoChange so the jig skips an identical
                        // redraw.
                        if (last_line._end == promptResult.Value)
                        {
                            return SamplerStatus.NoChange;
                        }

                 

                       

                        if (promptResult.Status == PromptStatus.OK)
                        {
                           



                            // Only the last segment's end follows the cursor; earlier segments
                            // keep their points, and finalized records that at least one point was
                            // accepted.
                            last_line._end = promptResult.Value;
                            finalized = true;

                            if (continuous)
                            {
                    
                                _start = _end;
                              



                            }





                            return SamplerStatus.OK;
                        }
                        else
                            return SamplerStatus.Cancel;



                        
                }
            }
        }


        /// <summary>
        /// Rotates an existing text entity about its fixed base so the text runs from the start
        /// point toward the cursor; Update applies the rotation and Sampler only tracks the cursor.
        /// </summary>
        public class TextJig : EntityJig
        {
            DrawingLibrary lib;

            Point3d _end;
            vec _start;

            /// <summary>
            /// The jigged entity cast with "as", which yields null when the entity is not a DBText.
            /// </summary>
            DBText _text;

            /// <summary>
            /// The entity goes to the EntityJig base, which owns the preview; _start is the fixed
            /// base used both for the rubber band and for the angle.
            /// </summary>
            public TextJig(Entity ent, DrawingLibrary library, vec start) : base(ent)
            {
                lib = library;
                _start = start;
                _text = ent as DBText;
            }

            /// <summary>
            /// Sets the rotation to the angle from the X axis to the vector from _start to the
            /// cursor, measured about Z. With start (0,0): cursor (10,0) gives 0, cursor (0,10)
            /// gives π/2, cursor (0,-10) gives 3π/2.
            /// </summary>
            protected override bool Update()
            {

               

                 
                vec direction = point_from_pt3d(_end).copy().sub(_start);

                // Passing Z as the reference vector gives an angle in the 0 to 2π range
                // counter-clockwise about Z, not a signed angle.
                double angle = Vector3d.XAxis.GetAngleTo(direction.vector3d(), Vector3d.ZAxis);


                _text.Rotation = angle;
                



                return true;
            }

            /// <summary>
            /// Hands the rotated text to lib.AssignEntity; the rotation is whatever the last Update
            /// left.
            /// </summary>
            public void jigComplete()
            {
             



                lib.AssignEntity(_text);

            }

            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                JigPromptPointOptions jigOptions = new JigPromptPointOptions();
                // NullResponseAccepted lets Enter end the prompt with status None, handled below.
                jigOptions.UserInputControls = UserInputControls.Accept3dCoordinates
                    | UserInputControls.NullResponseAccepted
                    | UserInputControls.GovernedByOrthoMode
                    | UserInputControls.GovernedByUCSDetect
                    | UserInputControls.NoNegativeResponseAccepted;

                jigOptions.UseBasePoint = true;
                jigOptions.BasePoint = _start.pt();
                jigOptions.Message = "\nPick Text Direction";





                PromptPointResult promptResult = prompts.AcquirePoint(jigOptions);

             

              

                // Enter returns OK without moving _end, so the rotation keeps its last value.
                if (promptResult.Status == PromptStatus.None)
                {
                    return SamplerStatus.OK;
                }
                else if (promptResult.Status == PromptStatus.Cancel)
                {
                    return SamplerStatus.Cancel;
                }

                else if (_end == promptResult.Value)
                {
                    // Same point as last time: NoChange avoids a redundant Update.
                    return SamplerStatus.NoChange;
                }

                if (promptResult.Status == PromptStatus.OK)
                {
                   

                 

                    _end = promptResult.Value;

                 

                    return SamplerStatus.OK;
                }
                else
                    return SamplerStatus.Cancel;





            }

        }
        /// <summary>
        /// Drags a rectangle from a fixed corner and then writes it with a hatch. The size comes
        /// either from the cursor, through lib.get_bound_size between the corner and the cursor, or
        /// from typed width and height after the SetSize keyword. size_set tells Update and
        /// jigComplete which source to use, and the preview polyline is the entity handed to the
        /// EntityJig base.
        /// </summary>
        public class SectionHatchJig : EntityJig
        {
            /// <summary>
            /// _top_left is the first pick and stays fixed; _bottom_right is recomputed from _end
            /// whenever the size comes from the cursor.
            /// </summary>
            vec _top_left;
            vec _bottom_right;
            /// <summary>
            /// Typed size, 100 by 100 until the user enters values; used instead of the cursor only
            /// while size_set is true.
            /// </summary>
            double _width = 100;
            double _height = 100;

            DrawingLibrary lib;

            Point3d _end;

            /// <summary>
            /// 1 routes Sampler to the width and height prompts; any other value shows the point
            /// prompt.
            /// </summary>
            public int input_case;


            /// <summary>
            /// Set when a point is picked or a height is typed, cleared after a width is typed, so
            /// the caller can tell whether the size input is complete.
            /// </summary>
            public bool ending;

            /// <summary>
            /// True while the typed size drives the rectangle, false in point mode; Update and
            /// jigComplete branch on it.
            /// </summary>
            bool size_set;


            /// <summary>
            /// Cleared when SetSize is chosen and raised when the size prompts run.
            /// </summary>
            public bool _size_init;

            /// <summary>
            /// Picks the prompt in size mode: false asks for the width, true for the height; this
            /// class only ever sets it to false.
            /// </summary>
            public bool _side;

            /// <summary>
            /// Raised on Enter or Escape at either size prompt and when the point prompt ends with
            /// an unhandled status, so the caller can drop the result.
            /// </summary>
            public bool cancelled;

            /// <summary>
            /// The jigged entity cast to Polyline; Update rewrites its vertices on every pass.
            /// </summary>
            Polyline _preview_rect;


            public SectionHatchJig(Entity ent, DrawingLibrary library, vec start) : base(ent)
            {
                lib = library;
                _top_left = start;
               

                _preview_rect = ent as Polyline;
            }

            /// <summary>
            /// Rebuilds the preview rectangle from scratch on every pass so that a change in size
            /// never leaves stale vertices.
            /// </summary>
            protected override bool Update()
            {

             




                // Reset empties the vertex list before the four corners are added again at indices
                // 0 to 3.
                _preview_rect.Reset(true, 0);

             

                // The empty catch keeps a failed vertex removal from stopping the redraw.
                try
                {
                    _preview_rect.RemoveVertexAt(0);

                    _preview_rect.RemoveVertexAt(1);

                    _preview_rect.RemoveVertexAt(2);
                    _preview_rect.RemoveVertexAt(3);
                    _preview_rect.RemoveVertexAt(4);
                }
                catch { }
                

                // Starts from the typed size; point mode overwrites both values with the measured
                // box.
                var measured_width = _width;
                var measured_height = _height;



                if (!(size_set))
                {


                    _bottom_right = point_from_pt3d(_end);

                    // Index 0 of the returned size is used as the width and index 1 as the height.
                    var bounding_box_size = lib.get_bound_size(_top_left, _bottom_right);

                     measured_width = bounding_box_size[0];

                     measured_height = bounding_box_size[1];


                   
                }

                // p1 is the fixed corner and p2 lies measured_height along +Y from it. For a
                // corner at (0,0) and size 300 by 200 the vertices are (0,0), (300,0), (300,200)
                // and (0,200).
                vec p1 = _top_left.copy();
                vec p2 = p1.copy().translateY(measured_height);

         

                _preview_rect.AddVertexAt(0, p1.pt2d(), 0, 0, 0);
                _preview_rect.AddVertexAt(1, p1.copy().translateX(measured_width).pt2d(), 0, 0, 0);
                _preview_rect.AddVertexAt(2, p2.copy().translateX(measured_width).pt2d(), 0, 0, 0);
                _preview_rect.AddVertexAt(3, p2.pt2d(), 0, 0, 0);

                // Closing the polyline draws the fourth edge back to the first vertex.
                _preview_rect.Closed = true;


                 

                return true;
            }

            /// <summary>
            /// Writes the final rectangle and its hatch using the same size source as the preview,
            /// but the height is negated before drawRectangle: a typed 100 by 100 reaches it as
            /// width 100 and height -100.
            /// </summary>
            public void jigComplete()
            {


                var measured_width = _width;
                var measured_height = -_height;

             


                if (!(size_set))
                {


                    _bottom_right = point_from_pt3d(_end);

                    var bounding_box_size = lib.get_bound_size(_top_left, _bottom_right);

                    measured_width = bounding_box_size[0];

                    measured_height = -bounding_box_size[1];



                }

                // The first four entities returned by drawRectangle form the boundary for
                // drawHatchObj, on the layer named by General_Settings.hatch_style; drawRectangle
                // has to return at least four.
                var edge_lines = lib.drawRectangle(_top_left, measured_width, measured_height, lib.GetLayer(lib.General_Settings.struct_layer));
                lib.drawHatchObj(new ObjectIdCollection() { edge_lines[0].Id, edge_lines[1].Id, edge_lines[2].Id, edge_lines[3].Id }, lib.GetLayer(lib.General_Settings.hatch_style));
            }

            /// <summary>
            /// SetSize first asks for the width, with _side false; Main.DrawSectionHatch sets _side
            /// true, which moves on to the height prompt. Text that does not parse as a number
            /// returns NoChange and keeps the old value.
            /// </summary>
            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                // input_case is not reset in this branch, so after SetSize every later call
                // returns to these prompts.
                if (input_case == 1)
                {
                    // size_set is raised before prompting, so Update draws with _width and _height
                    // from now on.
                    size_set = true;
                    _size_init = true;
                    if (!_side)
                    {
                        var jigOptions2 = new JigPromptStringOptions();

                        jigOptions2.Message = "\nEnter Width:";
                        jigOptions2.DefaultValue = _width.ToString();

                        var jigpromptResult2 = prompts.AcquireString(jigOptions2);

                        // Enter is treated the same as Escape: the size input is abandoned and the
                        // drag cancelled.
                        if (jigpromptResult2.Status == PromptStatus.None)
                        {
                            ending = true;
                            cancelled = true;

                            return SamplerStatus.Cancel;
                        }
                        else if (jigpromptResult2.Status == PromptStatus.Cancel)
                        {
                            ending = true;
                            cancelled = true;
                            return SamplerStatus.Cancel;
                        }

                        if (jigpromptResult2.Status == PromptStatus.OK)
                        {



                            double width;
                            if (double.TryParse(jigpromptResult2.StringResult, out width))
                            {
                                // A value equal to the current one returns NoChange, e.g. typing
                                // 100 while _width is 100, so no redraw happens.
                                if (!width.Equals(_width))
                                {
                                    _width = width;

                                    // ending stays false after the width because the height still
                                    // has to be entered.
                                    ending = false;



                                    return SamplerStatus.OK;
                                }
                                else
                                {
                                    return SamplerStatus.NoChange;
                                }
                            }
                            return SamplerStatus.NoChange;


                        }
                        else
                        {
                            cancelled = true;
                            return SamplerStatus.Cancel;
                        }

                    }
                    else
                    {
                        var jigOptions = new JigPromptStringOptions();

                        jigOptions.Message = "\nEnter Height:";
                        jigOptions.DefaultValue = _height.ToString();



                        var jigpromptResult = prompts.AcquireString(jigOptions);


                      

                        // Same Enter and Escape handling as the width prompt.
                        if (jigpromptResult.Status == PromptStatus.None)
                        {
                            ending = true;
                            cancelled = true;
                            return SamplerStatus.Cancel;
                        }
                        else if (jigpromptResult.Status == PromptStatus.Cancel)
                        {
                            ending = true;
                            cancelled = true;
                            return SamplerStatus.Cancel;
                        }

                        if (jigpromptResult.Status == PromptStatus.OK)
                        {



                            double height;
                            if (double.TryParse(jigpromptResult.StringResult, out height))
                            {
                                // Equal values return NoChange, as for the width.
                                if (!height.Equals(_height))
                                {
                                    _height = height;

                                    // The height completes the typed size, so ending is raised.
                                    ending = true;



                                    return SamplerStatus.OK;
                                }
                                else
                                {
                                    return SamplerStatus.NoChange;
                                }
                            }
                            return SamplerStatus.NoChange;


                        }
                        else
                        {
                            cancelled = true;
                            return SamplerStatus.Cancel;
                        }

                    }



                }
                else
                {

                    // Point mode: the cursor drives the size again, even after an earlier SetSize.
                    size_set = false;






                    var jigOptions = new JigPromptPointOptions();





                    // NullResponseAccepted lets Enter return status None, which is answered below
                    // with OK and no change.
                    jigOptions.UserInputControls = UserInputControls.Accept3dCoordinates
                        | UserInputControls.NullResponseAccepted
                        | UserInputControls.GovernedByOrthoMode
                        | UserInputControls.GovernedByUCSDetect
                        | UserInputControls.NoNegativeResponseAccepted;

                  

                    jigOptions.UseBasePoint = true;





                    // SetSize switches from cursor sizing to typed width and height.
                    jigOptions.Keywords.Add("SetSize");



                    // The rubber band starts at the fixed corner.
                    jigOptions.BasePoint = _top_left.pt();

                    jigOptions.Message = "\nEnter End Point";



                    var promptResult = prompts.AcquirePoint(jigOptions);


                    if (promptResult.Status == PromptStatus.Keyword)
                    {
                        if (promptResult.StringResult == "SetSize")
                        {
                            // Enter size mode at the width prompt; _side false selects it.
                            input_case = 1;
                            _side = false;
                            _size_init = false;
                            return SamplerStatus.OK;
                        }
                        else
                        {

                            input_case = 0;
                        }
                    }

                    // Enter leaves _end as it was and returns OK.
                    if (promptResult.Status == PromptStatus.None)
                    {



                        return SamplerStatus.OK;
                    }
                    else if (promptResult.Status == PromptStatus.Cancel)
                    {
                        return SamplerStatus.Cancel;
                    }

                    else if (_end == promptResult.Value)
                    {
                        // An unchanged point returns NoChange to skip a redraw.
                        return SamplerStatus.NoChange;
                    }



                    if (promptResult.Status == PromptStatus.OK)
                    {


                        // A pick fixes the opposite corner and marks the input as finished through
                        // ending.
                        _end = promptResult.Value;







                        ending = true;

                        return SamplerStatus.OK;
                    }
                    else
                    {
                        cancelled = true;
                        return SamplerStatus.Cancel;
                    }
                }





            }

        }
        /// <summary>
        /// One grid line during GridJig: its two end points, its label, and flags that GridJig.init
        /// and RemovePrevious use to decide when grids are appended, written or relabelled.
        /// </summary>
        public class GridObj
        {
            public vec _start;
            public vec _end;

            /// <summary>
            /// Last cursor point given to this grid; GridJig.Sampler compares the next cursor point
            /// with it to return NoChange.
            /// </summary>
            public Point3d _end3d;

            public string label;
            /// <summary>
            /// Marks the grid for writing by GridJig.jigComplete; init sets it on the current last
            /// grid when it appends the next one.
            /// </summary>
            public bool valid;

            /// <summary>
            /// False for the first grid, whose end follows the cursor; true for every grid that
            /// init appends, which is moved parallel to a reference grid instead.
            /// </summary>
            public bool secondary;

            /// <summary>
            /// Set by GridJig.init on the sole grid at the start of a continuous run and cleared by
            /// RemovePrevious, so that init only flags that grid and does not append.
            /// </summary>
            public bool init;

            /// <summary>
            /// Set by RemovePrevious when it drops back to one grid; GridJig.init clears it.
            /// </summary>
            public bool removal;

            public jigLibrary.GridJig jig;


            /// <summary>
            /// The point arguments are stored as given; secondary defaults to false, the setting
            /// used for the first grid of a run.
            /// </summary>
            public GridObj(jigLibrary.GridJig jig,vec p1,vec p2,string label,bool secondary=false)
            {
                _start = p1;
                _end = p2;
                this.label = label;

                this.secondary = secondary;

            }

            /// <summary>
            /// Moves this grid parallel to the reference line from start_base to end_base. With
            /// use_distance it is placed dist away from the reference; otherwise it passes through
            /// pt. In both modes the new ends are the reference ends shifted by one vector, so the
            /// grid keeps the reference length and direction.
            /// </summary>
            public void get_points(vec start_base,vec end_base,vec pt,bool use_distance=false,double dist=0.0,GridJig jig =null)
            {

                vec dir = end_base.copy().sub(start_base);
                vec normal = dir.perpendicular2d().normalized();

                if (use_distance)
                {
                    // The offset direction starts as the reference normal, whose sign decides the
                    // side when fewer than three grids exist.
                    vec offset_direction = normal;
                 

                    // With three or more grids, the direction follows the run: from the midpoint
                    // of the third-last grid toward that of the second-last, so new grids keep
                    // stepping the same way.
                    if (jig.grids.Count > 2)
                    {
                        var last_line = jig.grids[jig.grids.Count-3];
                        var close_line = jig.grids[jig.grids.Count-2];

                        vec mid1 = midpoint(last_line._start, last_line._end);
                        vec mid2 = midpoint(close_line._start, close_line._end);


                        offset_direction = mid2.copy().sub(mid1).normalized();





                        
                    }


                    // Example: grids at x=0 and x=3000 followed by the live grid, with dist 2500,
                    // give a direction of +X and place this grid at x=5500.
                    _start = start_base.copy().add(offset_direction.copy().scale(dist));
                    _end = end_base.copy().add(offset_direction.copy().scale(dist));





                }
                else
                {
                    // pp lies 1000 along the normal from pt, giving a line through pt
                    // perpendicular to the reference; where it crosses the reference line is the
                    // foot of pt.
                    vec pp = pt.copy().add(normal.copy().scale(1000));

                    var point = Vectors.get_cartesian_intersection(start_base, end_base, pt, pp);

                    // When the intersection helper returns null, the grid keeps its previous
                    // points.
                    if(point != null)
                    {
                        // Example: reference (0,0) to (0,10000) and pt (2500,4000) give the foot
                        // (0,4000), distance 2500 and direction +X, so the grid becomes (2500,0)
                        // to (2500,10000).
                        double distance = pt.distance(point);
                        vec dir2 = pt.copy().sub(point).normalized();


                        _start = start_base.copy().add(dir2.copy().scale(distance));
                        _end = end_base.copy().add(dir2.copy().scale(distance));



                    }



                    


                }



            }

        }
        /// <summary>
        /// Drags a sequence of labelled parallel grid lines. The first grid's end follows the
        /// cursor; after MultipleGrids, init appends secondary grids, each placed parallel to a
        /// reference grid either through the cursor or at a typed distance. Labels step with
        /// GetNextGridLabel, WorldDraw shows bubbles and the spacing between neighbours, and
        /// jigComplete writes the valid grids.
        /// </summary>
        public class GridJig : DrawJig
        {
            /// <summary>
            /// Bubble radius; each bubble centre sits this far beyond a grid end, so the circle
            /// touches the end of the line.
            /// </summary>
            double radius = 350;
            /// <summary>
            /// Label given to the first grid; the Label sub-prompt also stores the entered text
            /// here.
            /// </summary>
            string _label = "A";

            /// <summary>
            /// Last typed spacing, offered as the default at the next distance prompt.
            /// </summary>
            double _distance = 1000;

            vec _start;
            Point3d _end;
            public bool finalized;

            /// <summary>
            /// 0 shows the point prompt, 1 the label prompt and 2 the distance prompt.
            /// </summary>
            int input_case;

            public bool continuous;

            /// <summary>
            /// Raised by Enter, AddToDrawing or Exit; it is not read by this class.
            /// </summary>
            public bool _ending;


            public bool started;

            /// <summary>
            /// Reference line a secondary grid is placed against; Sampler refreshes it before each
            /// cursor projection and RemovePrevious sets it when it falls back to one grid.
            /// </summary>
            vec start_base;
            vec end_base;



            public DrawingLibrary lib;




            /// <summary>
            /// Grids in creation order; the last is the live one that the cursor or the distance
            /// prompt moves.
            /// </summary>
            public List<GridObj> grids = new List<GridObj>();

            /// <summary>
            /// Raised after a label edit, by Exit at the distance prompt and by a removal that
            /// leaves one grid; while raised, init sends input_case 1 or 2 back to 0. The point
            /// prompt clears it.
            /// </summary>
            public bool switched;

            /// <summary>
            /// Set when Distance is chosen so the init pass that follows does not append a grid.
            /// </summary>
            public bool distance_switched;

            /// <summary>
            /// Distinguishes AddToDrawing, or Enter at the distance prompt, from Exit: the former
            /// raise it along with _ending, while Exit raises only _ending.
            /// </summary>
            public bool exit_end;

            /// <summary>
            /// Set by RemovePrevious handling so the next init pass skips appending; Sampler clears
            /// it at the start of each call.
            /// </summary>
            public bool removal;

          

            /// <summary>
            /// The cursor point starts at the start point, so the first grid has zero length until
            /// the cursor moves.
            /// </summary>
            public GridJig(DrawingLibrary library, vec start)
            {
                lib = library;
                _start = start;
                _end = start.pt();

            }


            /// <summary>
            /// Called between Drag calls. It adds the next parallel grid unless the last sample only
            /// switched to the distance prompt, was a label edit, or was a removal; on those passes
            /// the list is not extended.
            /// </summary>
            public void init()
            {
                // The pass right after choosing Distance only clears the flag, so opening the
                // distance prompt does not append a grid.
                if(input_case == 2)
                {
                    if (distance_switched)
                    {
                        distance_switched = false;
                        return;
                    }
                }

                // With one grid left after RemovePrevious, its removal flag is cleared and init
                // carries on; RemovePrevious also cleared its init flag, so the continuous block
                // below only re-flags it and adds nothing.
                if(grids.Count == 1)
                {
                    if(grids[0].removal == true)
                    {
                        grids[0].removal = false;


                    }
                    else if (removal == true)
                    {
                        removal = false;
                        return;
                    }

                }
                else if(removal == true)
                {
                    removal = false;
                    return;

                }






               

                // Grids are appended only after the point or distance prompt, never after a label
                // edit.
                if (input_case == 0 || input_case == 2)
                {


                    bool just_added = false;
                    if (grids.Count == 1 && continuous)
                    {
                        if (!grids[0].init)
                        {
                            grids[0].init = true;
                            just_added = true;

                        }
                    }
                    if (continuous && !(just_added))
                    {
                        started = false;






                        if (!started)
                        {
                            if (grids.Count > 0)
                            {
                                var last = grids[grids.Count - 1];

                                last.valid = true;
                                // The next label keeps the case of the previous one.
                                var next_grid_label = last.label;
                                // An upper-case or digit label is stepped directly, e.g. "C" to
                                // "D", "Z" to "A1", "12" to "13"; a lower-case one is stepped in
                                // upper case and lowered again, so "c" becomes "d".
                                if (next_grid_label == next_grid_label.ToUpper())
                                {
                                    next_grid_label = GetNextGridLabel(next_grid_label);

                                }
                                else
                                {
                                    next_grid_label = GetNextGridLabel(next_grid_label.ToUpper())?.ToLower();
                                }
                                // A label GetNextGridLabel cannot step, such as "AA", is repeated
                                // unchanged.
                                if (next_grid_label == null)
                                {
                                    next_grid_label = last.label;
                                }
                                // The new grid starts on top of the previous one and is marked
                                // secondary, so later picks move it parallel to that grid.
                                var dist_grid = new GridObj(this, last._start, last._end, next_grid_label,true);

                                grids.Add(dist_grid);

                                if (grids.Count > 0)
                                {
                                 

                              

                                    // Immediately moves the new grid to pass through the last
                                    // cursor point.
                                    dist_grid.get_points(last._start, last._end, point_from_pt3d(_end));


                                }



                            }
                            started = true;
                        }
                    }
                }
                    
                

                // Returns to the point prompt after a label edit or after leaving the distance
                // prompt.
                if (switched)
                {
                    if (input_case == 1 || input_case == 2)
                    {
                        input_case = 0;
                    }
                }

                // Creates the first grid when none exists, from the start point to the current
                // cursor point.
                if (grids.Count <= 0)
                {

                    grids.Add(new GridObj(this, _start, point_from_pt3d(_end), _label));


                }
                


            }

            /// <summary>
            /// Current UCS of the document, read on each access; circles and text are drawn with it
            /// pushed as the model transform.
            /// </summary>
            public Matrix3d UCS
            {
                get { return lib.document.Editor.CurrentUserCoordinateSystem; }
            }


            /// <summary>
            /// Previews one grid: its line plus a bubble and label beyond each end. The circle and
            /// text calls sit between PushModelTransform and PopModelTransform, which must stay
            /// paired.
            /// </summary>
            public void drawGrid(WorldGeometry geo,GridObj grid)
            {
                vec dir = grid._end.copy().sub(grid._start);

                vec u_dir = dir.normalized();


                var settings = lib.General_Settings;



                Line line1 = new Line();
                line1.StartPoint = grid._start.pt();
                line1.EndPoint = grid._end.pt();


                // Example: a grid from (0,0) to (0,10000) with radius 350 has bubble centres at
                // (0,-350) and (0,10350).
                vec cp1 = grid._start.copy().add(u_dir.copy().scale(-radius));
                vec cp2 = grid._end.copy().add(u_dir.copy().scale(radius));











                TextStyle textStyle = new TextStyle();

                // The label style is built from the grid_text_style record in the settings.
                textStyle.FromTextStyleTableRecord(settings.grid_text_style);





                geo.Draw(line1);

                if (geo != null)
                {
                    geo.PushModelTransform(UCS);
                    
                    geo.Circle(cp1.pt(), radius, Vector3d.ZAxis);
                    geo.Circle(cp2.pt(), radius, Vector3d.ZAxis);



                    // The label direction follows the grid direction, so labels rotate with the
                    // grid.
                    geo.Text(cp1.pt(), Vector3d.ZAxis, dir.vector3d(), grid.label, true, textStyle);
                    geo.Text(cp2.pt(), Vector3d.ZAxis, dir.vector3d(), grid.label, true, textStyle);
                   

                    


                    geo.PopModelTransform();
                }

               


            }

            /// <summary>
            /// Draws text shifted back along dir by half an estimated width, taken as character
            /// count times text height times XScale, so it roughly centres on pt. Example: "1500"
            /// at height 2.5 and XScale 1 moves 5 units back.
            /// </summary>
            public void drawText(WorldGeometry geo, vec pt, string text, vec dir)
            {
                TextStyle textStyle = new TextStyle();

                textStyle.FromTextStyleTableRecord(lib.General_Settings.text_style);

                var height = textStyle.TextSize;

                if (geo != null)
                {
                    geo.PushModelTransform(UCS);




                    geo.Text(pt.copy().add(dir.copy().normalized().scale(-text.Length * height * textStyle.XScale / 2)).pt(), Vector3d.ZAxis, dir.vector3d(), text, true, textStyle);


                    geo.PopModelTransform();
                }


            }
            /// <summary>
            /// Draws one circle of the given radius under the UCS transform.
            /// </summary>
            public void drawCircle(WorldGeometry geo,vec pt,double radius)
            {
               

                if (geo != null)
                {
                    geo.PushModelTransform(UCS);

                    geo.Circle(pt.pt(), radius, Vector3d.ZAxis);

                    geo.PopModelTransform();
                }



            }

            /// <summary>
            /// Draws every grid and, between each pair of neighbours, a line joining their
            /// midpoints with small circles at both ends and the distance as text. With n grids
            /// there are n-1 such dimensions.
            /// </summary>
            protected override bool WorldDraw(WorldDraw draw)
            {

             



                WorldGeometry geo = draw.Geometry;







                GridObj previous_grid = null;


                Vectors.vec pp1;
                Vectors.vec pp2;
                Line line1;
                double dist;
                // Radius of the small circles marking the ends of each spacing dimension.
                double r = 20;
                int i = 0;


                foreach (var grid in grids)
                {
                    if(previous_grid != null)
                    {
                        pp1 = Vectors.midpoint(previous_grid._start, previous_grid._end);
                        pp2 = Vectors.midpoint(grid._start, grid._end);
                        line1 = new Line();


                        line1.StartPoint = pp1.pt();
                        line1.EndPoint = pp2.pt();

                        // i counts dimensions from 0, so i == grids.Count - 2 picks the last one,
                        // between the two newest grids, and colour index 2 makes it stand out.
                        if(i == grids.Count - 2)
                        {
                            line1.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByColor, 2);
                        }
                       

                        dist = pp1.distance(pp2);
                        // The spacing is shown rounded to two decimals, e.g. 2999.996 is shown as
                        // 3000.
                        dist = Math.Round(dist, 2);




                      

                        geo.Draw(line1);
                        drawCircle(geo, pp1, r);
                        drawCircle(geo, pp2, r);

                        // Centred on the midpoint between the two grids and running from the newer
                        // grid toward the older one.
                        drawText(geo,Vectors.midpoint(pp1,pp2),dist.ToString(),pp1.copy().sub(pp2).normalized());
                        i++;





                    }

                    drawGrid(geo, grid);
                    previous_grid = grid;

                }


                return true;
            }


            /// <summary>
            /// Writes one grid through lib: the line and both bubble circles go on the
            /// gridline_layer layer and both labels on the text_layer layer in the grid text style.
            /// Bubble centres match the preview.
            /// </summary>
            public void drawFinalGrid(GridObj grid)
            {
                vec dir = grid._end.copy().sub(grid._start);

                vec u_dir = dir.normalized();


                var settings = lib.General_Settings;

              




                lib.drawLine(grid._start, grid._end, lib.GetLayer(settings.gridline_layer));



                vec cp1 = grid._start.copy().add(u_dir.copy().scale(-radius));
                vec cp2 = grid._end.copy().add(u_dir.copy().scale(radius));

                lib.drawText(cp1, grid.label, lib.GetLayer(settings.text_layer), lib.GetTextStyle(settings.grid_text_style),true);

                lib.drawText(cp2, grid.label, lib.GetLayer(settings.text_layer), lib.GetTextStyle(settings.grid_text_style), true);




                lib.drawCircle(cp1, radius, lib.GetLayer(settings.gridline_layer));
                lib.drawCircle(cp2, radius, lib.GetLayer(settings.gridline_layer));



            }

            /// <summary>
            /// Writes only grids marked valid; init sets the flag on a grid when it appends the
            /// next one.
            /// </summary>
            public void jigComplete()
            {
                foreach (var grid in grids)
                {
                    if (grid.valid)
                    {

                        drawFinalGrid(grid);

                    }
                }

            }

            /// <summary>
            /// Undoes the last step. With two grids it drops the live grid, clears the remaining
            /// grid's init flag, sets its removal flag and makes it the reference line. With more
            /// than two it drops the second-last grid, keeps the live one and relabels it. With one
            /// grid or none it does nothing.
            /// </summary>
            private void RemovePrevious()
            {
                if(grids.Count == 2)
                {


                    var current = grids[grids.Count - 1];

                    grids.Remove(current);

                    var latest = grids.Last();

                    latest.init = false;
                    latest.removal = true;

                    

                    start_base = latest._start;
                    end_base = latest._end;





                }
                else if (grids.Count > 2)
                {
                    var current = grids[grids.Count - 2];

                    grids.Remove(current);
                    set_current_grid();

                }





            }

            /// <summary>
            /// Relabels the live grid as the label that follows the one before it, using the same
            /// case rules as init; with fewer than two grids nothing changes. Example: after
            /// removal leaves "A" and the live grid, the live grid becomes "B".
            /// </summary>
            private void set_current_grid()
            {
                if (grids.Count > 2)
                {
                    var previous = grids[grids.Count - 2];

                    var next_grid_label = previous.label;
                    if (next_grid_label == next_grid_label.ToUpper())
                    {
                        next_grid_label = GetNextGridLabel(next_grid_label);

                    }
                    else
                    {
                        next_grid_label = GetNextGridLabel(next_grid_label.ToUpper())?.ToLower();
                    }
                    if (next_grid_label == null)
                    {
                        next_grid_label = previous.label;
                    }

                    var current = grids.Last();
                    current.label = next_grid_label;

                }
                else if (grids.Count == 2)
                {
                    var previous = grids[grids.Count - 2];
                    var next_grid_label = previous.label;
                    if (next_grid_label == next_grid_label.ToUpper())
                    {
                        next_grid_label = GetNextGridLabel(next_grid_label);

                    }
                    else
                    {
                        next_grid_label = GetNextGridLabel(next_grid_label.ToUpper())?.ToLower();
                    }
                    if (next_grid_label == null)
                    {
                        next_grid_label = previous.label;
                    }

                    var current = grids.Last();
                    current.label = next_grid_label;



                }





            }

            private string GetNextGridLabel(string label)
            {
                // Patterns to check for different types of labels
                string numPattern = @"^\d+$";
                string letterPattern = @"^[A-Z]$";
                string letterNumPattern = @"^[A-Z]\d+$";

                // Check if the label matches each pattern and generate the next label accordingly
                if (Regex.IsMatch(label, numPattern))
                {
                    // "12" becomes "13"; a digit run too long for int makes int.Parse throw.
                    return (int.Parse(label) + 1).ToString();
                }
                else if (Regex.IsMatch(label, letterPattern))
                {
                    char nextLetter = label[0];
                    // "Z" rolls over to "A1", starting the letter-number series.
                    if (nextLetter == 'Z')
                    {
                        return "A1";
                    }
                    else
                    {
                        nextLetter++;
                        return nextLetter.ToString();
                    }
                }
                else if (Regex.IsMatch(label, letterNumPattern))
                {
                    // Only the letter steps, e.g. "B2" to "C2"; at "Z" it wraps and the number
                    // grows, "Z2" to "A3".
                    string letterPart = label.Substring(0, 1);
                    int nextNum = int.Parse(label.Substring(1));

                    if (letterPart == "Z")
                    {
                        letterPart = "A";
                        nextNum += 1;
                    }
                    else
                    {
                        char nextChar = letterPart[0];
                        nextChar++;

                        letterPart = nextChar.ToString();




                    }


                    return letterPart + nextNum.ToString();


                }

                // If the label doesn't match any pattern, return null
                return null;
            }

            /// <summary>
            /// One input step of the grid jig. The first call creates the first grid. Otherwise
            /// input_case picks the label prompt, the distance prompt or the point prompt, and the
            /// live grid, always the last in the list, is updated from the answer.
            /// </summary>
            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                // Both flags describe only the current call, so they are cleared each time before
                // any prompt.
                removal = false;

                exit_end = false;

                if (grids.Count <= 0)
                {

                 


                        grids.Add(new GridObj(this, _start, point_from_pt3d(_end),_label));


                    return SamplerStatus.OK;
                }

                var last_grid = grids[grids.Count - 1];

                // The grid before the live one; it is the reference for typed distances and the
                // base point for prompts.
                GridObj second_last = null;

                if(grids.Count > 1)
                {
                    second_last = grids[grids.Count - 2];
                }

                switch (input_case)
                {
                    case 1:
                       


                        var promptoptions2 = new PromptStringOptions("\nEnter Grid Label: ");
                        promptoptions2.DefaultValue = last_grid.label;
                        promptoptions2.AllowSpaces = true;

                        // The label prompt runs through the document Editor, a separate prompt in
                        // the middle of the drag.
                        var stringresult = lib.document.Editor.GetString(promptoptions2);
                        if (stringresult.Status == PromptStatus.OK)
                        {
                            // The new label goes on the live grid and becomes the default for
                            // later; switched makes init return to the point prompt.
                            switched = true;
                            _label = stringresult.StringResult;
                            last_grid.label = stringresult.StringResult;
                            return SamplerStatus.OK;


                        }
                        else
                        {
                            // Escape also raises switched, but Cancel ends the drag here.
                            switched = true;


                            return SamplerStatus.Cancel;
                        }



                    case 2:
                        
                        var distanceOptions = new JigPromptDistanceOptions("\nEnter Distance: ");
                        distanceOptions.Keywords.Add("RemovePrevious");
                        distanceOptions.Keywords.Add("AddToDrawing");
                        distanceOptions.Keywords.Add("Exit");



                        distanceOptions.DefaultValue = _distance;


                        if (second_last != null)
                        {
                            // The distance can be picked on screen from the midpoint of the
                            // reference grid as well as typed.
                            distanceOptions.BasePoint = Vectors.midpoint(second_last._start, second_last._end).pt();
                            distanceOptions.UseBasePoint = true;
                        }

                        distanceOptions.UserInputControls = (UserInputControls.Accept3dCoordinates
                        | UserInputControls.NullResponseAccepted
                        );

                  




                          var distanceResult = prompts.AcquireDistance(distanceOptions);














                        // Enter at the distance prompt finishes the whole run, like AddToDrawing.
                        if (distanceResult.Status == PromptStatus.None)
                        {
                            exit_end = true;

                            _ending = true;



                            return SamplerStatus.OK;
                        }
                        else if (distanceResult.Status == PromptStatus.Cancel)
                        {


                            return SamplerStatus.Cancel;
                        }




                        if (distanceResult.Status == PromptStatus.Keyword)
                        {
                            switch (distanceResult.StringResult)
                            {
                               
                       
                                case "AddToDrawing":
                                    exit_end = true;
                                    _ending = true;

                                    break;


                                // After a removal that leaves one grid, switched sends init back
                                // to the point prompt; otherwise removal makes the next init pass
                                // skip appending.
                                case "RemovePrevious":
                                    RemovePrevious();

                                    if (grids.Count == 1)
                                    {
                                        switched = true;
                                    }
                                    else
                                    {
                                        removal = true;
                                    }
                                        


                                    break;
                                // Exit only leaves the distance prompt; it does not end the run.
                                case "Exit":

                                    switched = true;

                                    break;

                                default:



                                    break;


                            }
                            return SamplerStatus.OK;
                        }





                        if (distanceResult.Status == PromptStatus.OK)
                        {






                            // The value becomes the next default and places the live grid that far
                            // from the reference. Example: grids at x=0 and x=3000 and a value of
                            // 2500 put the live grid at x=5500.
                            _distance = distanceResult.Value;
                            if(grids.Count > 1)
                            {
                                var dist = distanceResult.Value;

                                if (second_last != null)
                                {
                                    last_grid.get_points(second_last._start, second_last._end, last_grid._end, true, dist, this);

                                }
                            }

                           








                            return SamplerStatus.OK;
                        }
                        else
                            return SamplerStatus.OK;

                    default:
                        // Back at the point prompt, the label and distance switch is over.
                        switched = false;

                        var jigOptions = new JigPromptPointOptions("\nPick End Point");

                        jigOptions.Keywords.Add("Label");
                        // Distance, AddToDrawing and RemovePrevious are offered only in continuous
                        // mode; before it, MultipleGrids switches it on.
                        if(continuous)
                        {
                            jigOptions.Keywords.Add("Distance");


                        }
                        if (continuous)
                        {
                            jigOptions.Keywords.Add("AddToDrawing");
                        }
                        else
                        {
                            jigOptions.Keywords.Add("MultipleGrids");
                            
                        }
                        if (continuous)
                        {
                            jigOptions.Keywords.Add("RemovePrevious");
                        }
                        
                        
                        jigOptions.Keywords.Add("Exit");



                         // In continuous mode with more than one grid, ortho and UCS detection are
                         // not applied and no rubber band is drawn, since the cursor only sets the
                         // offset of a parallel grid.
                         if(continuous && grids.Count > 1)
                        {
                            jigOptions.UserInputControls =
                              (UserInputControls.Accept3dCoordinates
                              | UserInputControls.NullResponseAccepted
                              );



                            
                                jigOptions.UseBasePoint = false;
                            if(second_last != null)
                            {
                                jigOptions.BasePoint = second_last._start.pt();
                            }
                            else
                            {
                                jigOptions.BasePoint = _start.pt();
                            }
                           
                            

                           




                        }
                       else
                        {
                            // For the first grid, ortho and UCS detection apply and a rubber band
                            // runs from the base point.
                            jigOptions.UserInputControls = UserInputControls.Accept3dCoordinates
                               | UserInputControls.NullResponseAccepted
                               | UserInputControls.GovernedByOrthoMode
                               | UserInputControls.GovernedByUCSDetect;


                            jigOptions.UseBasePoint = true;

                            if (second_last != null)
                            {
                                jigOptions.BasePoint = second_last._start.pt();
                            }
                            else
                            {
                                jigOptions.BasePoint = _start.pt();
                            }



                        }
                        








                        var promptResult = prompts.AcquirePoint(jigOptions);

                        // Enter ends the run through _ending without setting exit_end.
                        if (promptResult.Status == PromptStatus.None)
                        {
                            _ending = true;



                            return SamplerStatus.OK;
                        }


                       








                        if (promptResult.Status == PromptStatus.Keyword)
                        {
                            switch (promptResult.StringResult)
                            {
                                case "Label":
                                    input_case = 1;
                                    break;


                                case "Distance":
                                    // Distance is ignored unless there are at least two grids,
                                    // since the distance is measured from the grid before the live
                                    // one.
                                    if(continuous && grids.Count > 1)
                                    {

                                        input_case = 2;

                                        distance_switched = true;


                                    }

                                    break;

                                case "MultipleGrids":


                                    continuous = true;
                                    input_case = 0;

                                   

                                    break;

                                // From the point prompt a removal always raises removal, so the
                                // next init pass does not append a grid.
                                case "RemovePrevious":
                                    RemovePrevious();

                                    removal = true;

                                    input_case = 0;
                                    

                                    break;
                                case "AddToDrawing":
                                    exit_end = true;

                                    input_case = 0;

                                    _ending = true;
                                    break;
                                // Exit raises only _ending; the caller can tell it from
                                // AddToDrawing by exit_end being false.
                                case "Exit":


                                    _ending = true;
                                    break;



                                default:
                                    input_case = 0;


                                    break;


                            }
                            return SamplerStatus.OK;
                        }
                        
                        

                        // An unchanged cursor point returns NoChange so the jig skips the redraw.
                        if(last_grid._end3d.Equals(promptResult.Value)){
                            return SamplerStatus.NoChange;
                           
                        }

                        if (promptResult.Status == PromptStatus.OK)
                        {

                            // The first grid's end simply follows the cursor.
                            if (!(last_grid.secondary))
                            {

                                _end = promptResult.Value;

                                last_grid._end3d = promptResult.Value;
                                last_grid._end = point_from_pt3d(promptResult.Value);

                               


                            }
                            else
                            {


                                _end = promptResult.Value;

                                last_grid._end3d = promptResult.Value;
                                // The reference is the grid before the live one; with two grids
                                // that is grids[0].
                                if (grids.Count > 2)
                                {
                                    var s_base_grid = grids[grids.Count - 2];
                                    start_base = s_base_grid._start;
                                    end_base = s_base_grid._end;
                                }
                                else if(grids.Count == 2)
                                {
                                    var s_base_grid = grids[0];
                                    start_base = s_base_grid._start;
                                    end_base = s_base_grid._end;
                                }
                                       
                                        

                                // Example: reference (0,0) to (0,10000) and cursor (2500,4000)
                                // place the live grid from (2500,0) to (2500,10000).
                                last_grid.get_points(start_base, end_base, point_from_pt3d(promptResult.Value));


                                























                            }

                            // Records that at least one point was accepted.
                            finalized = true;

                            return SamplerStatus.OK;
                        }
                        else
                            return SamplerStatus.Cancel;
                }
            }
        }


        /// <summary>
        /// Previews a row of filled circles from a fixed start to the cursor at a set spacing,
        /// optionally shifted half a diameter to one side. The final row is written by
        /// lib.drawDonuts using the same start, end, diameter and spacing.
        /// </summary>
        public class DonutJig : DrawJig
        {

            /// <summary>
            /// Default centre-to-centre spacing and circle diameter; the Spacing and Diameter
            /// sub-prompts replace them.
            /// </summary>
            double spacing = 300;
            double diameter = 16;


            /// <summary>
            /// _row_end is refreshed from _end in WorldDraw, so jigComplete uses the end as last
            /// drawn.
            /// </summary>
            vec _row_start;
            vec _row_end;
            DrawingLibrary lib;

         
            Point3d _end;
            public bool finalized;

            /// <summary>
            /// 1 asks for the diameter, 2 for the spacing, 3 for the alignment; 0 shows the point
            /// prompt.
            /// </summary>
            int input_case;

            /// <summary>
            /// 0 keeps the row on the picked line, 1 moves it half a diameter along the negative
            /// normal, 2 along the positive normal; the prompt maps Top to 2 and Bottom to 1.
            /// </summary>
            int alignment;


            public DonutJig(DrawingLibrary library, vec start)
            {
                lib = library;
                _row_start = start;
                _end = start.pt();

            }

            public Matrix3d UCS
            {
                get { return lib.document.Editor.CurrentUserCoordinateSystem; }
            }




            /// <summary>
            /// Places a circle at the start and one at the end, with full-spacing steps in between.
            /// When the leftover fraction of a spacing is above 0.4 and the last gap reaches 1.2
            /// spacings, one more circle goes at the middle of that gap.
            /// </summary>
            protected override bool WorldDraw(WorldDraw draw)
            {

                WorldGeometry geo = draw.Geometry;


                // Zero insets from the start and the end; both are used as offsets below, so the
                // row runs exactly from p1 to p2.
                double x = 0;
                double y = 0;


                _row_end = point_from_pt3d(_end);

                var p1 = _row_start.copy();

                var p2 = _row_end.copy();

                var dir = p2.copy().sub(p1).normalized();

                var dir_normal = dir.perpendicular2d();

                switch (alignment)
                {
                    case 1:
                        // Shifts both ends half a diameter, e.g. 8 for the default diameter of 16.
                        p1.add(dir_normal.copy().scale(-diameter / 2));
                        p2.add(dir_normal.copy().scale(-diameter / 2));





                        break;
                    case 2:

                        p1.add(dir_normal.copy().scale((diameter / 2)));
                        p2.add(dir_normal.copy().scale((diameter / 2)));








                        break;


                }


                double distance = p1.distance(p2);

                // Example with spacing 300: length 1000 gives 3.33, so rough_count is 3 and the
                // fraction 0.33 selects mode 0; length 1400 gives 4.67, so the fraction 0.67
                // selects mode 1.
                int rough_count = (int)(distance / spacing);

                double decimal_val = (distance / spacing) - rough_count;

                int mode;

                if (decimal_val > 0.4)
                {
                    rough_count += 1;

                    mode = 1;

                }
                else
                {
                    rough_count += 1;

                    mode = 0;

                }
                // count - 1 intermediate circles follow the first; for length 1000 count is 3, so
                // circles go at 0, 300 and 600 and the last at 1000.
                int count = rough_count - 1;

                var pos = p1.copy();




                vec previous_pos = null;

                int i = 1;





                pos.translate(dir.copy().scale(x));
                previous_pos = pos.copy();

                // First circle at the row start.
                drawDonut(geo, draw, pos);







                pos.translate(dir.copy().scale(spacing));

                // Each pass draws at pos and then steps one spacing, so previous_pos ends on the
                // last intermediate circle.
                for (; i < count; i++)
                {
                    if (i == 0)
                    {
                        pos.translate(dir.copy().scale(x));

                    }
                    previous_pos = pos.copy();

                    drawDonut(geo, draw, pos);





                    pos.translate(dir.copy().scale(spacing));


                }

                // The last circle sits exactly on the row end, so the final gap is whatever
                // remains, e.g. 400 for length 1000.
                var last_pos = p2.copy().translate(dir.copy().scale(-y));




                // Example: length 1400 draws at 0, 300, 600, 900 and 1400; the 500 gap is at least
                // 360, so an extra circle goes at 1150.
                if (mode == 1)
                {

                    if (previous_pos != null)
                    {
                        if(last_pos.distance(previous_pos) >= (1.2 * spacing))
                        {
                            drawDonut(geo, draw, midpoint(last_pos, previous_pos));

                        }
                        
                    }

                }

                drawDonut(geo, draw, last_pos);



                return true;
            }

            /// <summary>
            /// Sets the fill traits before the circle so it is drawn solid, then draws it under the
            /// UCS transform.
            /// </summary>
            private void drawDonut(WorldGeometry geo, WorldDraw draw, vec pos)
            {

                if (geo != null)
                {
                    draw.SubEntityTraits.Fill = new Autodesk.AutoCAD.GraphicsInterface.Fill();
                    draw.SubEntityTraits.FillType =
                    Autodesk.AutoCAD.GraphicsInterface.FillType.FillAlways;



                    geo.PushModelTransform(UCS);
                    geo.Circle(pos.pt(), diameter / 2, Vector3d.ZAxis);


                    geo.PopModelTransform();


                }





            }
            


            /// <summary>
            /// Recomputes the aligned row ends exactly as WorldDraw does and hands them, the
            /// diameter and the spacing to lib.drawDonuts on the steel_layer layer.
            /// </summary>
            public void jigComplete()
            {



                vec p1 = _row_start.copy();

                vec p2 = _row_end.copy();


                vec dir_normal = p2.copy().sub(p1).normalized().perpendicular2d();

                switch (alignment)
                {
                    case 1:
                        p1.add(dir_normal.copy().scale(-diameter / 2));
                        p2.add(dir_normal.copy().scale(-diameter / 2));






                        break;
                    case 2:

                        p1.add(dir_normal.copy().scale((diameter / 2)));
                        p2.add(dir_normal.copy().scale((diameter / 2)));

                        break;


                }







                lib.drawDonuts(p1, p2, diameter, spacing, 0, 0, lib.GetLayer(lib.General_Settings.steel_layer));
            }

            /// <summary>
            /// One input step of the donut row: a sub-prompt when input_case is set, otherwise the
            /// point prompt whose keywords pick the sub-prompt for the next call.
            /// </summary>
            protected override SamplerStatus Sampler(JigPrompts prompts)
            {

                switch (input_case)
                {
                    case 3:
                        var keyoptions = new PromptKeywordOptions("\nSelect position of center line ");
                        keyoptions.Keywords.Add("Center");
                        keyoptions.Keywords.Add("Top");
                        keyoptions.Keywords.Add("Bottom");


                        keyoptions.AllowNone = false;

                        // Runs through the document Editor, a separate prompt in the middle of the
                        // drag.
                        var keyresult = lib.document.Editor.GetKeywords(keyoptions);

                        if (keyresult.Status == PromptStatus.OK)
                        {
                            switch (keyresult.StringResult)
                            {
                                case "Center":
                                    alignment = 0;
                                    input_case = 0;
                                    return SamplerStatus.OK;
                                case "Top":
                                    // Top maps to 2 and Bottom to 1, the reverse of BeamLineJig's
                                    // mapping.
                                    alignment = 2;
                                    input_case = 0;
                                    return SamplerStatus.OK;
                                case "Bottom":
                                    alignment = 1;
                                    input_case = 0;
                                    return SamplerStatus.OK;
                                default:
                                    alignment = 0;
                                    return SamplerStatus.OK;
                            }
                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }

                    case 2:
                        var doubleOptions = new PromptDoubleOptions("\nEnter Spacing: ");
                        doubleOptions.DefaultValue = spacing;

                        var doubleresult = lib.document.Editor.GetDouble(doubleOptions);

                        if (doubleresult.Status == PromptStatus.OK)
                        {
                            // The new spacing takes effect at the next redraw, changing how many
                            // circles fit.
                            spacing = doubleresult.Value;
                            input_case = 0;
                            return SamplerStatus.OK;

                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }


                    case 1:
                        var doubleOptions1 = new PromptDoubleOptions("\nEnter Diameter: ");
                        doubleOptions1.DefaultValue = diameter;

                        var doubleresult1 = lib.document.Editor.GetDouble(doubleOptions1);

                        if (doubleresult1.Status == PromptStatus.OK)
                        {
                            // The diameter changes both the circle size and the half-diameter
                            // shift used by the alignments.
                            diameter = doubleresult1.Value;
                            input_case = 0;
                            return SamplerStatus.OK;
                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }






                    default:
                        var jigOptions = new JigPromptPointOptions("\nPick End Point or :");





                        jigOptions.Keywords.Add("Diameter");
                        jigOptions.Keywords.Add("Spacing");
                        jigOptions.Keywords.Add("Alignment");

                        jigOptions.UseBasePoint = true;
                        // The rubber band runs from the row start.
                        jigOptions.BasePoint = _row_start.pt();

                        jigOptions.UserInputControls = (UserInputControls.Accept3dCoordinates
                         | UserInputControls.NoNegativeResponseAccepted
                         | UserInputControls.GovernedByOrthoMode
                         | UserInputControls.GovernedByUCSDetect


                         );

                        var promptResult = prompts.AcquirePoint(jigOptions);


                        if (promptResult.Status == PromptStatus.Keyword)
                        {
                            switch (promptResult.StringResult)
                            {
                                case "Diameter":
                                    input_case = 1;
                                    break;


                                case "Spacing":
                                    input_case = 2;
                                    break;

                                case "Alignment":
                                    input_case = 3;
                                    break;

                                default:
                                    input_case = 0;


                                    break;


                            }
                            // Keywords only set input_case; the chosen prompt runs on the next
                            // call.
                            return SamplerStatus.OK;
                        }

                     

                        // An unchanged cursor point returns NoChange to skip a redraw.
                        if (_end == promptResult.Value)
                        {
                            return SamplerStatus.NoChange;
                        }

                      
                            if (promptResult.Status == PromptStatus.OK)
                            {


                                // The cursor sets the row end; WorldDraw copies it into _row_end.
                                _end = promptResult.Value;







                                finalized = true;

                                return SamplerStatus.OK;
                            }
                            else
                                return SamplerStatus.Cancel;



                }
            }

        }

        /// <summary>
        /// Previews a rebar leader between two points: the bar line, end ticks, two angled marks
        /// near the ends and a label of the form "count label-mark-spacing". jigComplete rebuilds
        /// the same label and hands the points to lib.drawRebarLeader.
        /// </summary>
        public class STLeaderJig : DrawJig
        {
            /// <summary>
            /// Base size of the end ticks and marks; every drawn offset is a multiple of it.
            /// </summary>
            double _extension = 100;

            /// <summary>
            /// Bar description placed in the label text; changed by the Label sub-prompt.
            /// </summary>
            string bar_label = "T10";

            double spacing = 300;

            /// <summary>
            /// Bar mark, printed as at least two digits, e.g. 7 as "07" and 123 as "123".
            /// </summary>
            int bar_mark = 1;

            Point3d _start;
            Point3d _end;

            LayerTableRecord _layer;
            DrawingLibrary lib;
            public bool finalized;
            /// <summary>
            /// 1 label, 2 bar mark, 3 spacing, 4 extension length; 0 shows the point prompt.
            /// </summary>
            int input_case;

            public STLeaderJig(DrawingLibrary library, Point3d start)
            {
                _start = start;
                _end = start;
                lib = library;



            }

            /// <summary>
            /// Draws a temporary line for this redraw only.
            /// </summary>
            private void drawLine(WorldGeometry geo,vec p1, vec p2)
            {
                var line = new Line();

                line.StartPoint = p1.pt();

                line.EndPoint = p2.pt();

                geo.Draw(line);

            }


            /// <summary>
            /// Number of bars over the length: the whole spacings plus one, or plus two when the
            /// leftover fraction is above 0.4. Example with spacing 300: length 1000 gives 3.33 and
            /// returns {4, 1}; length 1400 gives 4.67 and returns {6, 2}. Callers here use only
            /// index 0.
            /// </summary>
            int[] get_slab_rebar_count(double spacing,double length)
            {
                int count = (int)(length / spacing);

                double dec = (length / spacing) - count;

                if(dec > 0.4)
                {
                    count += 2;
                    return new int[] { count, 2 };
                }
                else
                {
                    count += 1;

                    return new int[] { count ,  1};
                }
            }

            /// <summary>
            /// Rebuilds the leader from the start point and cursor on every redraw; the label count
            /// updates as the length changes.
            /// </summary>
            protected override bool WorldDraw(WorldDraw draw)
            {

                var extension = _extension;
                var geo = draw.Geometry;



                vec p1 = point_from_pt3d(_start);

                vec p2 = point_from_pt3d(_end);

                vec dir = p2.copy().sub(p1).normalized();

                vec dirNormal = dir.perpendicular2d();

                vec midi = midpoint(p1, p2);

                // The label anchor sits 10 units off the line's midpoint along the normal.
                midi.add(dirNormal.copy().scale(10));



                int count = get_slab_rebar_count(spacing, p1.distance(p2))[0];

                // Example: count 6, label "T10", mark 1 and spacing 300 give "6 T10-01-300".
                string text = count.ToString() + " " + bar_label + "-"+ bar_mark.ToString("00") +"-"+spacing.ToString();


                TextStyle textStyle = new TextStyle();


                textStyle.FromTextStyleTableRecord(lib.General_Settings.text_style);






                // End ticks run from +0.5 to -0.5 extensions across each end point, e.g. 50 on
                // either side for extension 100.
                var p3 = p1.copy().add(dirNormal.copy().scale(0.5 * extension));
                var p4 = p2.copy().add(dirNormal.copy().scale(0.5 * extension));


                var p5 = p1.copy().add(dir.copy().scale(1.2 * extension)).add(dirNormal.copy().scale(0.4 * extension));

                var p6 = p2.copy().add(dir.copy().scale(-1.2 * extension)).add(dirNormal.copy().scale(0.4 * extension));





                drawLine(geo, p3, p3.copy().add(dirNormal.copy().scale(-1 * extension)));
                drawLine(geo, p4, p4.copy().add(dirNormal.copy().scale(-1 * extension)));




                drawLine(geo, p5, p5.copy().add(dirNormal.copy().scale(-0.8 * extension)));
                drawLine(geo, p6, p6.copy().add(dirNormal.copy().scale(-0.8 * extension)));

                // Each end point is joined to both ends of the nearby mark.
                drawLine(geo, p1, p5);
                drawLine(geo, p1, p5.copy().add(dirNormal.copy().scale(-0.8 * extension)));

                drawLine(geo, p2, p6);
                drawLine(geo, p2, p6.copy().add(dirNormal.copy().scale(-0.8 * extension)));

                drawLine(geo, p1, p2);

                // The label is drawn under the UCS transform, running along the bar.
                if (geo != null)
                {
                    {
                        geo.PushModelTransform(UCS);

                        geo.Text(midi.pt(), Vector3d.ZAxis, dir.vector3d(), text, true, textStyle);
                        geo.PopModelTransform();
                    }
                }
              
                return true;
            }

            /// <summary>
            /// Recomputes the count and label the same way as WorldDraw, so the written label
            /// matches the preview, and passes them with the layers, dimension style and text style
            /// from the settings to lib.drawRebarLeader.
            /// </summary>
            public void jigComplete()
            {
                var p1 = point_from_pt3d(_start);

                var p2 = point_from_pt3d(_end);


                var dir = p2.copy().sub(p1).normalized();

                int count = get_slab_rebar_count(spacing, p1.distance(p2))[0];


                string text = count.ToString() + " " + bar_label + "-" + bar_mark.ToString("00") + "-" + spacing.ToString();


                var rotation = 0;

                lib.drawRebarLeader(p1, p2, _extension, text, lib.GetLayer(lib.General_Settings.steel_layer), lib.GetLayer(lib.General_Settings.leader_layer), lib.GetDimStyle(lib.General_Settings.dim_style), lib.GetLayer(lib.General_Settings.text_layer), lib.GetTextStyle(lib.General_Settings.text_style), rotation, 1, dir);



            }
            public Matrix3d UCS
            {
                get { return lib.document.Editor.CurrentUserCoordinateSystem; }
            }

            /// <summary>
            /// One input step of the leader: a sub-prompt when input_case is set, otherwise the
            /// point prompt whose keywords pick the sub-prompt for the next call.
            /// </summary>
            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                switch (input_case)
                {
                    case 1:
                        var promptoptions2 = new PromptStringOptions("\nEnter Label: ");
                        promptoptions2.DefaultValue = bar_label;
                        promptoptions2.AllowSpaces = true;

                        // Runs through the document Editor, a separate prompt in the middle of the
                        // drag; any non-OK answer keeps the old label.
                        var stringresult = lib.document.Editor.GetString(promptoptions2);


                        if (stringresult.Status == PromptStatus.OK)
                        {
                            bar_label = stringresult.StringResult;
                            input_case = 0;
                            return SamplerStatus.OK;
                        }

                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }

                    case 2:
                        var promptoptions3 = new PromptIntegerOptions("\nEnter Bar Mark: ");
                        promptoptions3.DefaultValue = bar_mark;

                        var intresult = lib.document.Editor.GetInteger(promptoptions3);

                        if (intresult.Status == PromptStatus.OK)
                        {
                            bar_mark = intresult.Value;
                            input_case = 0;
                            return SamplerStatus.OK;


                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;

                        }

                    case 3:
                        var promptoptions4 = new PromptDoubleOptions("\nEnter Spacing: ");
                        promptoptions4.DefaultValue = spacing;

                        var doubleresult2 = lib.document.Editor.GetDouble(promptoptions4);

                        if (doubleresult2.Status == PromptStatus.OK)
                        {
                            // The new spacing changes both the bar count and the label on the next
                            // redraw.
                            spacing = doubleresult2.Value;
                            input_case = 0;
                            return SamplerStatus.OK;
                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }

                    case 4:
                        var promptoptions = new PromptDoubleOptions("\nEnter Extension line length: ");
                        promptoptions.DefaultValue = _extension;

                        var doubleresult3 = lib.document.Editor.GetDouble(promptoptions);

                        if (doubleresult3.Status == PromptStatus.OK)
                        {
                            // The new length rescales every tick and mark on the next redraw.
                            _extension = doubleresult3.Value;
                            input_case = 0;
                            return SamplerStatus.OK;
                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }

                    default:
                        var jigOptions = new JigPromptPointOptions("\nEnter End Point or :");





                        jigOptions.Keywords.Add("Label");
                        jigOptions.Keywords.Add("BarMark");
                        jigOptions.Keywords.Add("Spacing");
                        jigOptions.Keywords.Add("ExtensionLine");



                        // Without NullResponseAccepted, Enter is not offered as an empty answer at
                        // this prompt.
                        jigOptions.UserInputControls = UserInputControls.Accept3dCoordinates




                            | UserInputControls.GovernedByOrthoMode
                            | UserInputControls.GovernedByUCSDetect
                            ;





                        jigOptions.UseBasePoint = true;
                        // The rubber band runs from the fixed start point.
                        jigOptions.BasePoint = _start;





                        var promptResult = prompts.AcquirePoint(jigOptions);

                        if (promptResult.Status == PromptStatus.Keyword)
                        {
                            switch (promptResult.StringResult)
                            {
                                case "Label":
                                    input_case = 1;
                                    break;

                                case "BarMark":
                                    input_case = 2;
                                    break;

                                case "Spacing":
                                    input_case = 3;
                                    break;

                                case "ExtensionLine":
                                    input_case = 4;
                                    break;
                                default:
                                    input_case = 0;

                                    break;


                            }
                            // Keywords only set input_case; the chosen prompt runs on the next
                            // call.
                            return SamplerStatus.OK;
                        }



                      



                        // An unchanged cursor point returns NoChange to skip a redraw.
                        if (_end == promptResult.Value)
                        {
                            return SamplerStatus.NoChange;
                        }

                

                        if (promptResult.Status == PromptStatus.OK)
                        {








                            _end = promptResult.Value;
                        
                            
                            
                            
                            finalized = true;

                            return SamplerStatus.OK;
                        }
                        else
                            return SamplerStatus.Cancel;
                }



            }
        }



        /// <summary>
        /// Previews a pair of section marks at the two ends of a cut line; each has a 200-long tail
        /// past its end, an end leg, a tick and the label. jigComplete writes both marks through
        /// lib.drawSectionMark and centres the far label.
        /// </summary>
        public class SectionMarkJig : DrawJig
        {
            double _extension = 100;

            /// <summary>
            /// Section label, replaced by the constructor argument.
            /// </summary>
            string label = "01";


            Point3d _start;
            Point3d _end;

            DrawingLibrary lib;

            /// <summary>
            /// Length of each mark's end leg; the tick and text position are fractions of it.
            /// </summary>
            double _height = 100;
            /// <summary>
            /// Measured width of the label text; WorldDraw shifts the far label back by half of it
            /// to centre it.
            /// </summary>
            double label_width = 1;

            /// <summary>
            /// Measures the label once, using a temporary DBText at the section text style's size;
            /// lib.MeasureText must return the width at index 0.
            /// </summary>
            public SectionMarkJig(DrawingLibrary library, Point3d start, string label)
            {
                _start = start;
                _end = start;
                lib = library;

                this.label = label;

                var style = new TextStyle();
                style.FromTextStyleTableRecord(lib.General_Settings.section_text_style);
                var text1 = new DBText();
                text1.Height = style.TextSize;
                text1.TextString = label;

                var bs = lib.MeasureText(text1);
                label_width = bs[0];


            }

            private void drawLine(WorldGeometry geo, vec p1, vec p2)
            {
                var line = new Line();

                line.StartPoint = p1.pt();

                line.EndPoint = p2.pt();

                geo.Draw(line);

            }


            /// <summary>
            /// Draws one mark: the line from start to end, a leg of _height along the normal at
            /// end, a tick 0.6 _height tall placed 0.7 _height back from end, and the label beyond
            /// the tick. f_dir flips the normal and the text direction; wd slides the label along
            /// the line.
            /// </summary>
            private void drawSectionMark(WorldGeometry geo,vec start,vec end,int f_dir=1,double wd=0)
            {
                var dir = end.copy().sub(start).normalized();
                var dir_normal = dir.perpendicular2d().scale(f_dir);


                TextStyle textStyle = new TextStyle();


                textStyle.FromTextStyleTableRecord(lib.General_Settings.section_text_style);





                drawLine(geo, start, end);
                drawLine(geo, end, end.copy().add(dir_normal.copy().scale(_height)));


                // For _height 100 the tick stands 70 back from the end and is 60 tall.
                var t_end = end.copy().add(dir.copy().scale(-_height*0.7));


                drawLine(geo, t_end, t_end.copy().add(dir_normal.copy().scale(_height * 0.6)));

                // The label anchor sits 50 past the top of the tick, 110 from the line for _height
                // 100.
                var t_end1 = t_end.copy().add(dir_normal.copy().scale(_height * 0.6)).add(dir_normal.copy().scale(50));

                if (wd != 0)
                {
                    t_end1.add(dir.copy().scale(wd));
                }

               









                if (geo != null)
                {
                    {
                        geo.PushModelTransform(UCS);

                        // The text direction is scaled by f_dir, so the near mark's label reads
                        // the opposite way from the far one.
                        geo.Text(t_end1.pt(), Vector3d.ZAxis, dir.copy().scale(f_dir).vector3d(), label, true, textStyle);
                        geo.PopModelTransform();
                    }
                }
            }

            /// <summary>
            /// Draws the near mark with its tail pointing back past the start and flipped to the
            /// other side, and the far mark past the end with its label shifted back by half its
            /// width.
            /// </summary>
            protected override bool WorldDraw(WorldDraw draw)
            {


           

                var geo = draw.Geometry;



                vec p1 = point_from_pt3d(_start);

                vec p2 = point_from_pt3d(_end);

                vec dir = p2.copy().sub(p1).normalized();

                drawSectionMark(geo, p1, p1.copy().add(dir.copy().scale(-200)),-1,0);
                drawSectionMark(geo, p2, p2.copy().add(dir.copy().scale(200)),1,-0.5*label_width);






                return true;
            }

            /// <summary>
            /// Writes both marks through lib.drawSectionMark with the same 200-long tails as the
            /// preview, on the leader and text layers with the section text style, then centres the
            /// far label along the cut direction.
            /// </summary>
            public void jigComplete()
            {





                var p1 = point_from_pt3d(_start);

                var p2 = point_from_pt3d(_end);


                var dir = p2.copy().sub(p1).normalized();

               

                lib.drawSectionMark(p1, p1.copy().add(dir.copy().scale(-200)), _height, label, lib.GetLayer(lib.General_Settings.leader_layer), lib.GetLayer(lib.General_Settings.text_layer), lib.GetTextStyle(lib.General_Settings.section_text_style), Math.PI / 2.0, -1, -1, dir);
                var far_mark = lib.drawSectionMark(p2, p2.copy().add(dir.copy().scale(200)), _height, label, lib.GetLayer(lib.General_Settings.leader_layer), lib.GetLayer(lib.General_Settings.text_layer), lib.GetTextStyle(lib.General_Settings.section_text_style), Math.PI / 2.0, +1, -1, dir);
                // lib.drawSectionMark has to return the label text as the last element of its
                // result for this cast to work.
                var far_label = (DBText)far_mark[far_mark.Length - 1];


                lib.alignText(far_label, "center+align", dir.copy().scale(-1), 1, false);


            }
            public Matrix3d UCS
            {
                get { return lib.document.Editor.CurrentUserCoordinateSystem; }
            }

            /// <summary>
            /// Only tracks the end point; there are no keywords or sub-prompts.
            /// </summary>
            protected override SamplerStatus Sampler(JigPrompts prompts)
            {

                var jigOptions = new JigPromptPointOptions();

                jigOptions.UserInputControls = UserInputControls.Accept3dCoordinates


                    | UserInputControls.GovernedByOrthoMode
                    | UserInputControls.GovernedByUCSDetect
                    | UserInputControls.NoNegativeResponseAccepted
                    ;





                jigOptions.UseBasePoint = true;
                jigOptions.BasePoint = _start;




                jigOptions.Message = "\nEnter End Point";




                var promptResult = prompts.AcquirePoint(jigOptions);










                // Equality is tested before the status, so an unchanged point gives NoChange
                // whatever the status; any non-OK status otherwise cancels.
                if (_end == promptResult.Value)
                {
                    return SamplerStatus.NoChange;
                }

                else if (promptResult.Status == PromptStatus.OK)
                {








                    // The cursor sets the far end of the cut line.
                    _end = promptResult.Value;

                    return SamplerStatus.OK;
                }
                else
                    return SamplerStatus.Cancel;




            }

        }

        /// <summary>
        /// Previews a straight bar from the start point to the cursor with a hook at the start and,
        /// optionally, at the end. The hook is drawn only when its height is above zero, and its
        /// tail only when its length is also above zero. jigComplete passes the same settings plus
        /// the bend radius to lib.drawRebar.
        /// </summary>
        public class SingleRebarJig : DrawJig
        {

            /// <summary>
            /// Hook height across the bar and hook tail length along it; _double_hook adds the same
            /// hook, mirrored, at the end.
            /// </summary>
            double _height = 100;
            double _length = 100;
            bool _double_hook;
  
            Point3d _start;
            Point3d _end;

            /// <summary>
            /// Bend radius, not shown in the preview and passed only to lib.drawRebar.
            /// </summary>
            double radius = 10;



            DrawingLibrary lib;
            /// <summary>
            /// +1 or -1, flipped by ChangeDirection to put the hooks on the other side of the bar.
            /// </summary>
            int direction = 1;
            int input_case;
            public bool finalized;

            public SingleRebarJig(DrawingLibrary library, Point3d start)
            {
                _start = start;
                _end = start;
                lib = library;



            }
            private void drawLine(WorldGeometry geo, vec p1, vec p2)
            {
                var line = new Line();

                line.StartPoint = p1.pt();

                line.EndPoint = p2.pt();

                geo.Draw(line);

            }

            /// <summary>
            /// Draws the bar and then the hooks from the current start, cursor, height, length and
            /// direction.
            /// </summary>
            protected override bool WorldDraw(WorldDraw draw)
            {

                var geo = draw.Geometry;



                vec p1 = point_from_pt3d(_start);

                vec p2 = point_from_pt3d(_end);

                vec dir = p2.copy().sub(p1).normalized();


                drawLine(geo, p1, p2);

                vec dirNormal = dir.perpendicular2d().normalized();

                var sign = Math.Sign(direction);

                // Example: bar (0,0) to (1000,0) with height 100 and length 100 gives a leg from
                // (0,0) to a point 100 off the bar, then a tail 100 along the bar toward the end;
                // the end hook's tail points back toward the start.
                if (_height > 0)
                {

                    var pp3 = p1.copy().add(dirNormal.copy().scale(sign*_height));
                    var pp4 = p2.copy().add(dirNormal.copy().scale(sign * _height));

                    drawLine(geo, p1, pp3);

                    if (_double_hook)
                    {
                        drawLine(geo, p2, pp4);
                    }
                    

                    if (_length > 0)
                    {
                        drawLine(geo, pp3, pp3.copy().add(dir.copy().scale(_length)));
                        if (_double_hook)
                        {
                            drawLine(geo, pp4, pp4.copy().add(dir.copy().scale(-_length)));
                        }
                        
                    }


                }

                return true;
            }

            /// <summary>
            /// Sends the bar to lib.drawRebar on the steel_layer layer with the height, length,
            /// hook flags and bend radius; the direction sign is passed negated.
            /// </summary>
            public void jigComplete()
            {
                var p1 = point_from_pt3d(_start);

                var p2 = point_from_pt3d(_end);


                var sign = Math.Sign(direction);

                // A height of zero or less disables the hook, matching the preview, which draws
                // none in that case.
                bool hook_enabled = true;
                if (_height <= 0)
                {
                    hook_enabled = false;
                }

                lib.drawRebar(p1, p2, _height, -sign, _length, true, hook_enabled, _double_hook, lib.GetLayer(lib.General_Settings.steel_layer),radius);



            }
            public Matrix3d UCS
            {
                get { return lib.document.Editor.CurrentUserCoordinateSystem; }
            }

            /// <summary>
            /// One input step of the bar: a sub-prompt when input_case is set, otherwise the point
            /// prompt whose keywords pick the sub-prompt or toggle a setting.
            /// </summary>
            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                switch (input_case)
                {
                    case 1:
                        var promptoptions2 = new PromptDoubleOptions("\nEnter Hook Height: ");
                        promptoptions2.DefaultValue = _height;

                        // Runs through the document Editor, a separate prompt in the middle of the
                        // drag; any non-OK answer keeps the old height.
                        var doubleresult = lib.document.Editor.GetDouble(promptoptions2);


                        if (doubleresult.Status == PromptStatus.OK)
                        {
                            _height = doubleresult.Value;
                            input_case = 0;
                            return SamplerStatus.OK;
                        }

                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }

                    case 2:
                        var promptoptions3 = new PromptDoubleOptions("\nEnter Hook Length: ");
                        promptoptions3.DefaultValue = _length;

                        var doubleresult2 = lib.document.Editor.GetDouble(promptoptions3);

                        if (doubleresult2.Status == PromptStatus.OK)
                        {
                            _length = doubleresult2.Value;
                            input_case = 0;
                            return SamplerStatus.OK;


                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;

                        }

                    case 4:
                        var promptoptions = new PromptDoubleOptions("\nEnter Bend Radius: ");
                        promptoptions.DefaultValue = radius;

                        var doubleresult3 = lib.document.Editor.GetDouble(promptoptions);

                        if (doubleresult3.Status == PromptStatus.OK)
                        {
                            radius = doubleresult3.Value;
                            input_case = 0;
                            return SamplerStatus.OK;
                        }
                        else
                        {
                            input_case = 0;
                            return SamplerStatus.OK;
                        }

                    default:
                        var jigOptions = new JigPromptPointOptions("\nEnter End Point or :");




                        jigOptions.Keywords.Add("HookHeight");
                        jigOptions.Keywords.Add("SetHookLength");
                        jigOptions.Keywords.Add("ChangeDirection");
                        jigOptions.Keywords.Add("BendRadius");
                        // Only the keyword that fits the current state is offered, though either
                        // keyword toggles the second hook.
                        if (_double_hook)
                        {
                            jigOptions.Keywords.Add("RemoveSecondHook");
                        }
                        else
                        {
                            jigOptions.Keywords.Add("AddSecondHook");
                        }

                        jigOptions.UserInputControls = UserInputControls.Accept3dCoordinates

                            
                         
                          


                            | UserInputControls.GovernedByOrthoMode
                            | UserInputControls.GovernedByUCSDetect
                            ;





                        jigOptions.UseBasePoint = true;
                        jigOptions.BasePoint = _start;





                        var promptResult = prompts.AcquirePoint(jigOptions);

                        if (promptResult.Status == PromptStatus.Keyword)
                        {
                            switch (promptResult.StringResult)
                            {
                                case "HookHeight":
                                    input_case = 1;
                                    break;

                                case "SetHookLength":
                                    input_case = 2;
                                    break;

                                // Flips the hook side and returns at once; no sub-prompt follows.
                                case "ChangeDirection":
                                    input_case = 0;
                                    direction = -1*direction;
                                    return SamplerStatus.OK;
                                 

                                case "BendRadius":
                                    input_case = 4;
                                    break;

                                case "AddSecondHook":
                                    if (_double_hook)
                                    {
                                        _double_hook = false;
                                    }
                                    else
                                    {
                                        _double_hook = true;
                                    }
                                    
                                    break;

                                case "RemoveSecondHook":
                                    if (!_double_hook)
                                    {
                                        _double_hook = true;
                                    }
                                    else
                                    {
                                        _double_hook = false;
                                    }
                                    
                                    break;

                                default:
                                    input_case = 0;
                                    break;


                            }
                            // The other keywords only set input_case; the chosen prompt runs on
                            // the next call.
                            return SamplerStatus.OK;
                        }

             




                        // An unchanged cursor point returns NoChange to skip a redraw.
                        if (_end == promptResult.Value)
                        {
                            return SamplerStatus.NoChange;
                        }

                
                        if (promptResult.Status == PromptStatus.OK)
                        {








                            // The cursor sets the bar end, and finalized records that a point was
                            // accepted.
                            _end = promptResult.Value;
                           
                            
                            
                            finalized = true;

                            return SamplerStatus.OK;
                        }
                        else
                            return SamplerStatus.Cancel;
                }



            }
        }

    }
}
