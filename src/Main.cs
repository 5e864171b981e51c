/*
 * Registers the plug-in's AutoCAD commands on one Main object and sends each one either to a form
 * or to an interactive jig. Commands share one DrawingLibrary from load_lib, which builds and
 * initialises it on first use, while create_app_form builds a fresh one for the main AppForm.
 * Every command except STRUCTCAD first hands the library and this Main to lcMgr.provideSeed and
 * stops if lcMGR.checkNow returns false. Drawing commands then hide the main form, ask for a
 * point, and call Editor.Drag on a jig repeatedly until the jig's flags end the loop, calling
 * jigComplete only for accepted outcomes.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsInterface;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Vector3d = Autodesk.AutoCAD.Geometry.Vector3d;
using Matrix3d = Autodesk.AutoCAD.Geometry.Matrix3d;
using System.CodeDom;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;


namespace StructCAD
{
    /// <summary>
    /// Keeps form references and the shared library in fields, so they carry over between commands
    /// run on the same instance.
    /// </summary>
    public class Main
    {
        /// <summary>
        /// Each form reference lets a command reuse its window; a null or disposed reference makes
        /// that command build a new form instead.
        /// </summary>
        public AppForm form;
        public LayerMatchForm LayerMatchForm;
        public LayerOrderForm LayerOrderForm;
        public AutoView AutoViewForm;

        /// <summary>
        /// Set lazily by load_lib, or replaced by create_app_form; every command except STRUCTCAD
        /// reads it through load_lib.
        /// </summary>
        DrawingLibrary Library;
        public lcMgr lcMGR;

        /// <summary>
        /// With show true the main form is shown and focused; with false it is hidden so drawing
        /// commands work on the drawing. A null or disposed form is left alone.
        /// </summary>
        public void showMainForm(bool show = true)
        {
            if (form != null)
            {
                if (!form.IsDisposed)
                {
                    if (show)
                    {
                        if (!form.Visible)
                        {
                            form.Show();
                        }
                        form.Focus();
                    }
                    else
                    {
                        if (form.Visible)
                        {
                            form.Hide();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This command has no checkNow gate. A null or disposed form gets a new AppForm, and so a
        /// new library, through create_app_form; a live form is shown if hidden and then focused.
        /// </summary>
        [CommandMethod("STRUCTCAD")]
        public void StructCAD()
        {


            if (form == null)
            {
                create_app_form();
                return;
            }
            if (!form.IsDisposed)
            {
                if (!form.Visible)
                {
                    form.Show();
                }
                form.Focus();
            }
            else
            {
                create_app_form();
            }
        }

        /// <summary>
        /// Unlike the other form commands, this one does not hide the main form. A hidden
        /// LayerMatchForm is shown and focused, a visible one is left without Show or Focus, and a
        /// disposed one is replaced by a new form built on the current library.
        /// </summary>
        [CommandMethod("LAYERMATCH")]
        public void LayerMatch()
        {


            DrawingLibrary library = load_lib();
            // This gate recurs in every command below: provideSeed receives the library and this
            // Main, then checkNow on the lcMGR field decides whether to go on, and false ends the
            // command before any form or prompt appears.
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }

            if (LayerMatchForm == null)
            {
                LayerMatchForm lyr_form = new LayerMatchForm(library, this);
                LayerMatchForm = lyr_form;
                lyr_form.Show();
                lyr_form.Focus();
            }
            else
            {
                if (!LayerMatchForm.IsDisposed)
                {
                    if (!LayerMatchForm.Visible)
                    {
                        LayerMatchForm.Show();
                        LayerMatchForm.Focus();
                    }
                }
                else
                {
                    LayerMatchForm lyr_form = new LayerMatchForm(library, this);
                    LayerMatchForm = lyr_form;
                    lyr_form.Show();
                    lyr_form.Focus();
                }
            }

        }

        /// <summary>
        /// Follows the same reuse rules as LayerMatch, but hides the main form first; a disposed
        /// AutoView is replaced and shown.
        /// </summary>
        [CommandMethod("STAUTOVIEW")]
        public void doAutoView()
        {

            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);

            if (AutoViewForm == null)
            {
                AutoView view_form = new AutoView(library, this);
                this.AutoViewForm = view_form;
                view_form.Show();
                view_form.Focus();
            }
            else
            {
                if (!AutoViewForm.IsDisposed)
                {
                    if (!AutoViewForm.Visible)
                    {
                        AutoViewForm.Show();
                        AutoViewForm.Focus();
                    }

                }
                else
                {

                    AutoView view_form = new AutoView(library, this);
                    this.AutoViewForm = view_form;
                    view_form.Show();
                }
            }

        }

        /// <summary>
        /// Hides the main form, then reuses, shows or rebuilds LayerOrderForm under the same null,
        /// disposed and hidden rules as LayerMatch.
        /// </summary>
        [CommandMethod("LAYERORDER")]
        public void LayerOrder()
        {

            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);

            if (LayerOrderForm == null)
            {
                LayerOrderForm layers_form = new LayerOrderForm(library, this);
                LayerOrderForm = layers_form;
                layers_form.Show();
                layers_form.Focus();
            }
            else
            {
                if (!LayerOrderForm.IsDisposed)
                {
                    if (!LayerOrderForm.Visible)
                    {
                        LayerOrderForm.Show();
                        LayerOrderForm.Focus();
                    }
                }
                else
                {
                    LayerOrderForm layers_form = new LayerOrderForm(library, this);
                    LayerOrderForm = layers_form;
                    layers_form.Show();
                    layers_form.Focus();
                }
            }
        }

        /// <summary>
        /// Always builds and initialises a new DrawingLibrary and stores it in Library, so later
        /// load_lib calls return this one; forms built earlier were given the previous library.
        /// </summary>
        private void create_app_form()
        {

            DrawingLibrary library = new DrawingLibrary();
            library.InitDrawing();
            Library = library;
            form = new AppForm(library, this);

            if (!form.IsDisposed)
            {
                form.Show();
                form.Focus();
            }
        }

        /// <summary>
        /// Returns the stored library, building and initialising one only when none exists yet, so
        /// repeated commands share one instance.
        /// </summary>
        public DrawingLibrary load_lib()
        {


            if (Library == null)
            {
                DrawingLibrary library = new DrawingLibrary();
                library.InitDrawing();
                Library = library;
                return library;
            }
            else
                return Library;
        }

        /// <summary>
        /// Draw gridlines
        /// </summary>
        [CommandMethod("STGRIDLINE")]
        public void DrawGridLine()
        {
            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);
            PromptPointOptions pPtOptFrom = new PromptPointOptions("\nPick Start Point:");
            PromptPointResult pPtResFrom;
            pPtResFrom = library.document.Editor.GetPoint(pPtOptFrom);
            // Only Cancel ends the command here; any other status goes on to build the jig.
            if (pPtResFrom.Status == PromptStatus.Cancel) { return; }

            // The picked Point3d is converted through Vectors.point_from_pt3d, because GridJig
            // takes the library's own point type rather than the AutoCAD one.
            jigLibrary.GridJig jig = new jigLibrary.GridJig(library, Vectors.point_from_pt3d(pPtResFrom.Value));

            PromptResult pResult;
            pResult = null;
            do
            {
                // init is called before every Drag pass, not only once before the loop.
                jig.init();
                pResult = library.document.Editor.Drag(jig);
            }
            // The loop stops at once when _ending is set. Otherwise it repeats on a keyword, or on
            // OK when finalized and continuous are both false or both true. For example, OK with
            // continuous false and finalized true ends the loop, and so does OK with continuous
            // true and finalized false.
            while (jig._ending == false
                && (pResult.Status == PromptStatus.Keyword
                    || (pResult.Status == PromptStatus.OK && jig.finalized == false && jig.continuous == false)
                    || (pResult.Status == PromptStatus.OK && jig.finalized == true && jig.continuous == true)));

            // OK and None both finish the same way: outside continuous mode the last entry in
            // jig.grids is marked valid before jigComplete, and an empty list marks nothing.
            if (pResult.Status == PromptStatus.OK)
            {
                if (jig.grids.Count > 0 && jig.continuous == false) { jig.grids[jig.grids.Count - 1].valid = true; }
                jig.jigComplete();
            }

            if (pResult.Status == PromptStatus.None)
            {
                if (jig.grids.Count > 0 && jig.continuous == false) { jig.grids[jig.grids.Count - 1].valid = true; }
                jig.jigComplete();
            }

            // A keyword result finishes only when both _ending and exit_end are set; Cancel and
            // every other status finish nothing.
            if (pResult.Status == PromptStatus.Keyword)
            {
                if (jig._ending == true && jig.exit_end == true)
                {
                    if (jig.grids.Count > 0 && jig.continuous == false) { jig.grids[jig.grids.Count - 1].valid = true; }
                    jig.jigComplete();
                }
            }
        }

        /// <summary>
        /// Draw rebar section
        /// </summary>
        [CommandMethod("STREBAR_SECTIONS")]
        public void DrawDonuts()
        {
            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);
            PromptPointOptions pPtOptFrom = new PromptPointOptions("");
            pPtOptFrom.Message = "\nPick start point: ";
            PromptPointResult pPtResFrom;
            pPtResFrom = library.document.Editor.GetPoint(pPtOptFrom);
            if (pPtResFrom.Status == PromptStatus.Cancel) { return; }

            // Same Vectors.point_from_pt3d conversion as in DrawGridLine, since DonutJig also
            // takes the library point type.
            jigLibrary.DonutJig jig = new jigLibrary.DonutJig(library, Vectors.point_from_pt3d(pPtResFrom.Value));

            PromptResult pResult;
            do
            {
                // Repeats on a keyword or on OK while finalized is false; OK with finalized true
                // ends the loop and completes, and Cancel ends it without completing.
                pResult = library.document.Editor.Drag(jig);
            }
            while ((pResult.Status == PromptStatus.OK && jig.finalized == false) || pResult.Status == PromptStatus.Keyword);

            if (pResult.Status == PromptStatus.OK)
            {
                jig.jigComplete();
            }
        }

        [CommandMethod("STHATCH")]
        public void DrawSectionHatch()
        {
            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);

            PromptPointOptions pPtOptFrom = new PromptPointOptions("");
            pPtOptFrom.Message = "\nPick top left point:";
            PromptPointResult pPtResFrom;
            pPtResFrom = library.document.Editor.GetPoint(pPtOptFrom);
            if (pPtResFrom.Status == PromptStatus.Cancel) { return; }

            // The jig gets a new, empty Polyline together with the picked top-left corner.
            jigLibrary.SectionHatchJig jig = new jigLibrary.SectionHatchJig(new Autodesk.AutoCAD.DatabaseServices.Polyline(), library, Vectors.point_from_pt3d(pPtResFrom.Value));

            PromptResult pResult;
            pResult = null;
            do
            {
                // Once the width prompt has run, the next drag switches the jig to the height
                // prompt (_side); this is set before Drag so that pass already uses the new stage.
                if (jig._side == false && jig._size_init == true)
                {
                    jig._side = true;
                }
                pResult = library.document.Editor.Drag(jig);
            }
            // Once _size_init is true, the third clause keeps calling Drag until ending is set,
            // whatever status Drag returns; before that, only OK without ending or a keyword
            // repeats.
            while ((pResult.Status == PromptStatus.OK && jig.ending == false)
                || pResult.Status == PromptStatus.Keyword
                || (jig._size_init == true && jig.ending == false));

            // Completion needs all three: an OK result, a jig that is not cancelled, and ending
            // set.
            if (pResult.Status == PromptStatus.OK)
            {
                if (!jig.cancelled)
                {
                    if (jig.ending == true)
                    {
                        jig.jigComplete();
                    }
                }
            }
        }

        [CommandMethod("StText")]
        public void DrawText()
        {
            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);
            DBText text = new DBText();
            // Layer and text style are looked up by the names held in General_Settings, and their
            // ids are assigned to the new DBText.
            text.LayerId = library.GetLayer(library.General_Settings.text_layer).Id;
            TextStyleTableRecord mTextStyle = library.GetTextStyle(library.General_Settings.text_style);
            text.TextStyleId = mTextStyle.Id;
            // WidthFactor is taken from the style's XScale before SetFromStyle applies the rest of
            // the style to the text.
            text.WidthFactor = mTextStyle.XScale;
            text.SetFromStyle();

            PromptStringOptions pStrOpts = new PromptStringOptions("Enter Text:");
            pStrOpts.AllowSpaces = true;
            PromptResult pStrRes = library.document.Editor.GetString(pStrOpts);
            // Only OK sets TextString; Cancel ends the command just below, and any other status
            // goes on with the text left empty.
            if (pStrRes.Status == PromptStatus.OK)
            {
                text.TextString = pStrRes.StringResult.ToString();
            }

            if (pStrRes.Status == PromptStatus.Cancel) { return; }

            PromptPointOptions pPtOptFrom = new PromptPointOptions("");
            pPtOptFrom.Message = "\nPick text location:";
            PromptPointResult pPtResFrom;
            pPtResFrom = library.document.Editor.GetPoint(pPtOptFrom);
            if (pPtResFrom.Status == PromptStatus.Cancel) { return; }
            // The picked point becomes both the text position and the jig's base point.
            text.Position = pPtResFrom.Value;

            jigLibrary.TextJig jig = new jigLibrary.TextJig(text, library, Vectors.point_from_pt3d(pPtResFrom.Value));

            // A single Drag, with no loop; only OK commits the text.
            PromptResult pResult = library.document.Editor.Drag(jig);

            if (pResult.Status == PromptStatus.OK)
            {
                jig.jigComplete();
            }
        }


        /// <summary>
        /// Draw Beam line
        /// </summary>
        [CommandMethod("STBEAMLINE")]
        public void DrawBeamLine()
        {
            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);
            PromptPointOptions pPtOptFrom = new PromptPointOptions("");
            pPtOptFrom.Message = "\nEnter the Start Point:";
            PromptPointResult pPtResFrom;
            pPtResFrom = library.document.Editor.GetPoint(pPtOptFrom);
            if (pPtResFrom.Status == PromptStatus.Cancel) { return; }

            // BeamLineJig takes the Point3d directly, with no conversion, and the library comes
            // second.
            jigLibrary.BeamLineJig jig = new jigLibrary.BeamLineJig(pPtResFrom.Value, library);

            PromptResult pResult;
            pResult = null;
            do
            {
                jig.init();
                pResult = library.document.Editor.Drag(jig);
            }
            // Same stop rules as the grid loop: _ending ends it, and otherwise a keyword or one of
            // the two OK flag pairs runs another pass.
            while (jig._ending == false
                && (pResult.Status == PromptStatus.Keyword
                    || (pResult.Status == PromptStatus.OK && jig.finalized == false && jig.continuous == false)
                    || (pResult.Status == PromptStatus.OK && jig.finalized == true && jig.continuous == true)));

            if (pResult.Status == PromptStatus.OK)
            {
                if (jig.lines.Count > 0 && jig.continuous == false) { jig.lines[jig.lines.Count - 1].valid = true; }
                jig.jigComplete();
            }

            // None completes just as OK does, marking the last line valid outside continuous mode.
            if (pResult.Status == PromptStatus.None)
            {
                if (jig.lines.Count > 0 && jig.continuous == false) { jig.lines[jig.lines.Count - 1].valid = true; }
                jig.jigComplete();
            }

            // Unlike the grid command, a keyword result completes whenever _ending is set;
            // exit_end is not checked.
            if (pResult.Status == PromptStatus.Keyword)
            {
                if (jig._ending == true)
                {
                    if (jig.lines.Count > 0 && jig.continuous == false) { jig.lines[jig.lines.Count - 1].valid = true; }
                    jig.jigComplete();
                }
            }

        }

        /// <summary>
        /// Draw single rebar
        /// </summary>
        [CommandMethod("STREBAR")]
        public void DrawSingleRebar()
        {
            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);
            PromptPointOptions pPtOptFrom = new PromptPointOptions("");
            pPtOptFrom.Message = "\nEnter the Start Point:";
            PromptPointResult pPtResFrom;
            pPtResFrom = library.document.Editor.GetPoint(pPtOptFrom);
            if (pPtResFrom.Status == PromptStatus.Cancel) { return; }

            // SingleRebarJig takes the library first and then the raw Point3d.
            jigLibrary.SingleRebarJig jig = new jigLibrary.SingleRebarJig(library, pPtResFrom.Value);

            PromptResult pResult = null;
            do
            {
                // Repeats on a keyword or on OK while finalized is false; only an OK that ends the
                // loop completes.
                pResult = library.document.Editor.Drag(jig);
            }
            while ((pResult.Status == PromptStatus.OK && jig.finalized == false) || pResult.Status == PromptStatus.Keyword);

            if (pResult.Status == PromptStatus.OK)
            {
                jig.jigComplete();
            }

        }

        /// <summary>
        /// Draw leader
        /// </summary>
        [CommandMethod("STLEADER")]
        public void DrawSTLeader()
        {
            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);
            PromptPointOptions pPtOptFrom = new PromptPointOptions("");
            pPtOptFrom.Message = "\nEnter the Start Point:";
            PromptPointResult pPtResFrom;
            pPtResFrom = library.document.Editor.GetPoint(pPtOptFrom);
            if (pPtResFrom.Status == PromptStatus.Cancel) { return; }

            // STLeaderJig takes the same arguments in the same order as SingleRebarJig.
            jigLibrary.STLeaderJig jig = new jigLibrary.STLeaderJig(library, pPtResFrom.Value);

            PromptResult pResult = null;
            do
            {
                // Same loop and completion rules as the single rebar command.
                pResult = library.document.Editor.Drag(jig);
            }
            while ((pResult.Status == PromptStatus.OK && jig.finalized == false) || pResult.Status == PromptStatus.Keyword);

            if (pResult.Status == PromptStatus.OK)
            {
                jig.jigComplete();
            }

        }

        /// <summary>
        /// Draw section
        /// </summary>
        [CommandMethod("STSECTIONLINE")]
        public void DrawSectionMark()
        {
            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);

            PromptStringOptions pStrOpts = new PromptStringOptions("Enter grid label:");
            pStrOpts.DefaultValue = "01";
            pStrOpts.AllowSpaces = true;
            PromptResult pStrRes = library.document.Editor.GetString(pStrOpts);
            // The label defaults to 01; a status other than OK or Cancel keeps it.
            string grid_label = "01";
            if (pStrRes.Status == PromptStatus.OK)
            {
                grid_label = pStrRes.StringResult.ToString();
            }
            // A cancelled label prompt does not end the command: the label becomes A and the point
            // prompt still runs.
            if (pStrRes.Status == PromptStatus.Cancel)
            {
                grid_label = "A";
            }

            PromptPointOptions pPtOptFrom = new PromptPointOptions("");
            pPtOptFrom.Message = "\nEnter the Start Point:";
            PromptPointResult pPtResFrom;
            pPtResFrom = library.document.Editor.GetPoint(pPtOptFrom);
            if (pPtResFrom.Status == PromptStatus.Cancel) { return; }

            // The jig receives the start point together with the label chosen above.
            jigLibrary.SectionMarkJig jig = new jigLibrary.SectionMarkJig(library, pPtResFrom.Value, grid_label);

            // A single Drag; only OK commits the section mark.
            PromptResult pResult = library.document.Editor.Drag(jig);
            if (pResult.Status == PromptStatus.OK)
            {
                jig.jigComplete();
            }
        }

        [CommandMethod("STHATCHSETTINGS")]
        public void setHatchSettings()
        {

            DrawingLibrary library = load_lib();
            lcMgr.provideSeed(library, this);
            if (!this.lcMGR.checkNow())
            {
                return;
            }
            showMainForm(false);

            // The scale chosen below is written into f, and f.Stringify() is what gets saved.
            settings.footing_settings f = library.Footing_Settings;

            PromptKeywordOptions pKeyOpts = new PromptKeywordOptions("Select Hatch Type:");
            pKeyOpts.Keywords.Add("Blinding");
            pKeyOpts.Keywords.Add("HardcoreFill");
            pKeyOpts.Keywords.Add("Subgrade");
            PromptResult pKeyRes;
            pKeyRes = library.document.Editor.GetKeywords(pKeyOpts);
            string res = "";

            // GetKeywords answers a chosen keyword with OK, as the jigs' keyword prompts read it.
            if (pKeyRes.Status == PromptStatus.OK) { res = pKeyRes.StringResult.ToString(); }
            if (pKeyRes.Status == PromptStatus.Cancel) { return; }
            // An empty result covers every status other than OK and Cancel, so nothing is
            // changed.
            if (res == "") { return; }
            // The keyword picks which scale is offered as the default. For example, HardcoreFill
            // with a current hardcore_scale of 2.5 shows 2.5 at the next prompt.
            double val = 0.0;
            switch (res)
            {
                case "Blinding":
                    val = f.blinding_scale;
                    break;
                case "HardcoreFill":
                    val = f.hardcore_scale;
                    break;
                case "Subgrade":
                    val = f.subgrade_scale;
                    break;
            }

            PromptDoubleOptions pDctOpts = new PromptDoubleOptions("Enter Hatch Scale:");
            pDctOpts.DefaultValue = val;
            pDctOpts.Message = "\nEnter Hatch Scale:";
            PromptDoubleResult pDctRes;
            pDctRes = library.document.Editor.GetDouble(pDctOpts);
            if (pDctRes.Status == PromptStatus.Cancel) { return; }
            // Only an OK answer changes a scale. A value of zero or less ends the command without
            // saving, so entering 0 leaves hardcore_scale at 2.5.
            if (pDctRes.Status == PromptStatus.OK)
            {
                val = pDctRes.Value;
                if (val <= 0) { return; }
                switch (res)
                {
                    case "Blinding":
                        f.blinding_scale = val;
                        break;
                    case "HardcoreFill":
                        f.hardcore_scale = val;
                        break;
                    case "Subgrade":
                        f.subgrade_scale = val;
                        break;
                }
            }

            // A status other than OK or Cancel leaves val at the current scale, so a positive
            // current scale is still saved, unchanged, under the FOOTING_SETTINGS key.
            if (val > 0)
            {
                library.settings_save("FOOTING_SETTINGS", f.Stringify());
            }

        }
    }
}
