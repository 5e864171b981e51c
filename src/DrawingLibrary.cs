/*
 * Wraps the AutoCAD drawing that is active when an instance is built, and keeps its Document and
 * Database for every later call. Plugin settings are stored as JSON strings in Xrecords under the
 * "StructCAD" entry of the drawing's named objects dictionary. InitDrawing reads them at
 * construction; load_defaults and initialize_from_file rebuild them and write them back through
 * saveRecord, which also saves the drawing file. Layers, text styles and dimension styles are
 * either rebuilt from the embedded JSON defaults or cloned from another DWG. Most drawing methods
 * lock the document, open model space in a new transaction, build and style an entity, and append
 * and commit it unless no_commit is set.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using System.Collections.Generic;
using static StructCAD.settings;
using System.Windows.Forms;
using System.IO;
using static StructCAD.Vectors;
using Newtonsoft.Json;
using System;
using System.Reflection;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Drawing = System.Drawing.Drawing2D;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Management;
using System.Text.RegularExpressions;
using System.Linq;


namespace StructCAD
{
    /// <summary>
    /// Every member works on the document captured by InitDrawing, not on whichever drawing is
    /// active later, so one instance belongs to one drawing for its whole life.
    /// </summary>
    public class DrawingLibrary
    {
        /// <summary>
        /// Set once in InitDrawing from the MDI active document; database is that document's
        /// Database and is the target of all transactions, record reads and saves.
        /// </summary>
        public Document document;
        public Database database;
        public PromptLibrary promptLibrary;
        /// <summary>
        /// Each settings object is filled by InitDrawing from its Xrecord, or created fresh when
        /// the record is absent, and is replaced by load_defaults or initialize_from_file.
        /// </summary>
        public settings.section_settings Section_Settings;
        public settings.column_settings Column_Settings;
        public settings.footing_settings Footing_Settings;
        public settings.general_settings General_Settings;
        public settings.slab_settings Slab_Settings;
        public settings.layerMatchSettings Order_Settings;
        public settings.LayerOrderSettings OrderTemplate_Settings;
        /// <summary>
        /// Raised by close_callback when AutoCAD is about to destroy the document this instance is
        /// bound to; subscribers learn that the wrapper is about to become unusable.
        /// </summary>
        public event EventHandler DrawingClosing;
        public lcMgr lcMGR;
        /// <summary>
        /// Key of the sub-dictionary in the named objects dictionary that holds every settings and
        /// data Xrecord read and written by getRecord, getRecordFromFile, saveRecord and
        /// RemoveRecord.
        /// </summary>
        public string dictName = "StructCAD";
        int previousOsMode = -1;


        /// <summary>
        /// File names of the plot style tables shipped in the Resources folder next to the
        /// assembly; loadPlotStyles copies index 0 and index 1 by name.
        /// </summary>
        string[] plot_styles = new string[]
        {
            "StructCAD-Dark.ctb",
            "StructCAD-Light.ctb"
        };

        /// <summary>
        /// JSON for LayerTempData, one layer per string; load_defaults deserializes each one and
        /// passes the result to CreateOrReplaceLayer, so list order is also creation order.
        /// </summary>
        public List<string> default_layers = new List<string>
        {
            "{\"Name\":\"Structure\",\"Color\":\"6\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Hatch\",\"Color\":\"9\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Ribbed\",\"Color\":\"2\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Kicker\",\"Color\":\"2\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Steel\",\"Color\":\"5\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"HardcoreFill\",\"Color\":\"1\",\"LineWeight\":9,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Leader\",\"Color\":\"1\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"ViewPort\",\"Color\":\"3\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":false,\"Description\":\"\"}",
            "{\"Name\":\"GridLine\",\"Color\":\"1\",\"LineWeight\":9,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Text-25\",\"Color\":\"4\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Text-50\",\"Color\":\"4\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Text-100\",\"Color\":\"4\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
            "{\"Name\":\"Dimension\",\"Color\":\"1\",\"LineWeight\":-3,\"LinetypeObjectId\":{},\"IsPlottable\":true,\"Description\":\"\"}",
        };

        /// <summary>
        /// Three Arial styles whose TextSize grows with the scale in the name: 62.5 / 25, 125 / 50
        /// and 250 / 100 all give 2.5 per unit of scale.
        /// </summary>
        public List<string> default_text_style = new List<string>
        {
            "{\"Name\":\"Text-25\",\"FileName\":\"arial.ttf\",\"XScale\":0.9,\"TextSize\":62.5,\"ObliquingAngle\":0.0,\"PriorSize\":62.5,\"IsVertical\":false,\"FlagBits\":0}",
            "{\"Name\":\"Text-50\",\"FileName\":\"arial.ttf\",\"XScale\":0.7,\"TextSize\":125.0,\"ObliquingAngle\":0.0,\"PriorSize\":125.0,\"IsVertical\":false,\"FlagBits\":0}",
            "{\"Name\":\"Text-100\",\"FileName\":\"arial.ttf\",\"XScale\":1.0,\"TextSize\":250.0,\"ObliquingAngle\":0.0,\"PriorSize\":250.0,\"IsVertical\":false,\"FlagBits\":0}"
        };

        /// <summary>
        /// Dimension styles for scales 25, 50 and 100 (see Dimscale); all three name Text-25 as
        /// their text style, which load_defaults creates before these are built.
        /// </summary>
        public List<string> default_dim_style = new List<string>
        {
            "{\"Name\":\"Dim-25\",\"Dimtxsty\":\"Text-25\",\"Dimclrd\":\"1\",\"Dimclrt\":\"4\",\"Dimclre\":\"1\",\"Dimlwd\":-1,\"Dimlfac\":1.0,\"Dimsah\":false,\"Dimtad\":1,\"Dimdec\":0,\"Dimsd1\":false,\"Dimasz\":2.5,\"Dimexe\":1.25,\"Dimexo\":0.625,\"Dimtxt\":2.5,\"Dimgap\":0.625,\"Dimtih\":false,\"Dimtoh\":false,\"Dimdli\":3.75,\"Dimrnd\":0.0,\"Dimscale\":25.0,\"Dimpost\":\"\",\"Dimtm\":0.0,\"Dimatfit\":3,\"Dimtxtdirection\":false,\"Dimdle\":1.25,\"Dimzin\":8,\"Dimtmove\":2,\"Dimfxlen\":1.0,\"DimfxlenOn\":false}",
            "{\"Name\":\"Dim-50\",\"Dimtxsty\":\"Text-25\",\"Dimclrd\":\"1\",\"Dimclrt\":\"4\",\"Dimclre\":\"1\",\"Dimlwd\":-1,\"Dimlfac\":1.0,\"Dimsah\":false,\"Dimtad\":1,\"Dimdec\":0,\"Dimsd1\":false,\"Dimasz\":2.5,\"Dimexe\":1.25,\"Dimexo\":0.625,\"Dimtxt\":125.0,\"Dimgap\":0.625,\"Dimtih\":false,\"Dimtoh\":false,\"Dimdli\":3.75,\"Dimrnd\":0.0,\"Dimscale\":50.0,\"Dimpost\":\"\",\"Dimtm\":0.0,\"Dimatfit\":3,\"Dimtxtdirection\":false,\"Dimdle\":1.25,\"Dimzin\":0,\"Dimtmove\":0,\"Dimfxlen\":2.0,\"DimfxlenOn\":true}",
            "{\"Name\":\"Dim-100\",\"Dimtxsty\":\"Text-25\",\"Dimclrd\":\"1\",\"Dimclrt\":\"4\",\"Dimclre\":\"1\",\"Dimlwd\":-1,\"Dimlfac\":1.0,\"Dimsah\":false,\"Dimtad\":1,\"Dimdec\":0,\"Dimsd1\":false,\"Dimasz\":2.0,\"Dimexe\":1.25,\"Dimexo\":0.625,\"Dimtxt\":250.0,\"Dimgap\":1.0,\"Dimtih\":false,\"Dimtoh\":false,\"Dimdli\":3.75,\"Dimrnd\":0.0,\"Dimscale\":100.0,\"Dimpost\":\"\",\"Dimtm\":0.0,\"Dimatfit\":3,\"Dimtxtdirection\":false,\"Dimdle\":1.25,\"Dimzin\":8,\"Dimtmove\":2,\"Dimfxlen\":1.0,\"DimfxlenOn\":true}"
        };




        /// <summary>
        /// Runs InitDrawing right away, so an instance can only be built while AutoCAD has an
        /// active document.
        /// </summary>
        public DrawingLibrary()
        {

            InitDrawing();
        }

        /// <summary>
        /// Rebuilds the default layers, text styles and dimension styles, re-initializes the five
        /// main settings objects, saves each one, then installs the plot styles; console may be
        /// null.
        /// </summary>
        public void load_defaults(RichTextBox console)
        {
            send_to_console(console, ">Resetting/Loading default settings .....");
            // For each layer in this list, create a layer
            foreach (string layer_str in default_layers)
            {
                // A string that deserializes to null is skipped silently, and the remaining layers
                // are still created.
                LayerTempData layer_temp = JsonConvert.DeserializeObject<LayerTempData>(layer_str);
                if (layer_temp != null)
                {
                    LayerTableRecord temp_layer = layer_temp.Create(this);
                    CreateOrReplaceLayer(temp_layer);
                }
            }

            // Text styles are created before dimension styles so that Text-25, which every default
            // dim style names, already exists when DimStyleTempData.Create runs.
            foreach (string tstyle_str in default_text_style)
            {
                TextStyleTempData text_temp = JsonConvert.DeserializeObject<TextStyleTempData>(tstyle_str);
                if (text_temp != null)
                {
                    TextStyleTableRecord text_style_temp = text_temp.Create();
                    CreateOrReplaceTextStyle(text_style_temp);
                }
            }



            foreach (string dstyle_str in default_dim_style)
            {
                DimStyleTempData dim_temp = JsonConvert.DeserializeObject<DimStyleTempData>(dstyle_str);
                if (dim_temp != null)
                {
                    DimStyleTableRecord dim_style_temp = dim_temp.Create(this);
                    CreateOrReplaceDimStyle(dim_style_temp);
                }
            }

            // Import settings here
            if (Section_Settings != null)
            {
                // Both branches end the same way (init and save); the else only supplies a new
                // instance first. Each settings_save goes through saveRecord, which saves the
                // drawing file, so this method writes the file five times.
                Section_Settings.init(this);
                this.settings_save("SECTION_SETTINGS", Section_Settings.Stringify());
            }
            else
            {
                Section_Settings = new section_settings();
                Section_Settings.init(this);
                this.settings_save("SECTION_SETTINGS", Section_Settings.Stringify());
            }
            if (Column_Settings != null)
            {
                Column_Settings.init(this);
                this.settings_save("COLUMN_SETTINGS", Column_Settings.Stringify());
            }
            else
            {
                Column_Settings = new column_settings();
                Column_Settings.init(this);
                this.settings_save("COLUMN_SETTINGS", Column_Settings.Stringify());
            }
            if (Footing_Settings != null)
            {
                Footing_Settings.init(this);
                this.settings_save("FOOTING_SETTINGS", Footing_Settings.Stringify());
            }
            else
            {
                Footing_Settings = new footing_settings();
                Footing_Settings.init(this);
                this.settings_save("FOOTING_SETTINGS", Footing_Settings.Stringify());
            }
            if (General_Settings != null)
            {
                General_Settings.init(this);
                this.settings_save("GENERAL_SETTINGS", General_Settings.Stringify());
            }
            else
            {
                General_Settings = new general_settings();
                General_Settings.init(this);
                this.settings_save("GENERAL_SETTINGS", General_Settings.Stringify());
            }
            if (Slab_Settings != null)
            {
                Slab_Settings.init(this);
                this.settings_save("SLAB_SETTINGS", Slab_Settings.Stringify());
            }
            else
            {
                Slab_Settings = new slab_settings();
                Slab_Settings.init(this);
                this.settings_save("SLAB_SETTINGS", Slab_Settings.Stringify());
            }
            // Plot styles come last and report their own failure; a failed copy does not stop the
            // success message on the next line.
            loadPlotStyles(console);
            send_to_console(console, ">Settings Loaded Successfully...");

            return;
        }

        /// <summary>
        /// Copies the two .ctb files from the add-in's Resources folder into the user's AutoCAD
        /// plot styles folder, overwriting any existing copies.
        /// </summary>
        public void loadPlotStyles(RichTextBox console)
        {

            string assemblyDir_1 = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string file_path = Path.Combine(assemblyDir_1, "Resources\\" + plot_styles[0]);
            string file_path1 = Path.Combine(assemblyDir_1, "Resources\\" + plot_styles[1]);
            // ROAMABLEROOTPREFIX is AutoCAD's roaming support root; the plot styles folder is
            // taken to sit under it as Plotters\Plot Styles.
            string dir = Application.GetSystemVariable("ROAMABLEROOTPREFIX")?.ToString() + "Plotters\\Plot Styles\\";
            string target_file_path = Path.Combine(dir, plot_styles[0]);
            string target_file_path1 = Path.Combine(dir, plot_styles[1]);
            try
            {
                // Overwrite is true, so a later run replaces files the user may have edited there.
                File.Copy(file_path, target_file_path, true);
                File.Copy(file_path1, target_file_path1, true);
                send_to_console(console, ">Plot styles loaded successfully...");
            }
            catch (Exception ee)
            {
                // Any copy exception is written in full to the console and not rethrown, so the
                // caller continues.
                send_to_console(console, ee.ToString());
                send_to_console(console, ">Plot styles import failed!..");
            }

        }
        /// <summary>
        /// Handler for DocumentToBeDestroyed; that event fires for every document, so the
        /// comparison keeps other drawings from raising this instance's event.
        /// </summary>
        public void DocumentClosing(object sender, DocumentCollectionEventArgs e)
        {
            if (e.Document == this.document)
            {
                close_callback();
            }
        }

        public void close_callback()
        {

            // The delegate is read into a local once, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = DrawingClosing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            return;
        }

        public void turnOffObjectSnap()
        {
            // Sets OSMODE to 0, which turns off every running object snap; the previous value is
            // not kept here, so restoring it is up to the caller.
            Application.SetSystemVariable("OSMODE", 0);
        }

        /// <summary>
        /// Binds the instance to the active document, creates its PromptLibrary and loads each
        /// settings object that is still null from its Xrecord, or creates a default one.
        /// </summary>
        public void InitDrawing()
        {
            document = Application.DocumentManager.MdiActiveDocument;
            database = document.Database;
            promptLibrary = new PromptLibrary(this);
            // Adds a new subscription on every call, so calling InitDrawing twice on one instance
            // raises DrawingClosing twice.
            Application.DocumentManager.DocumentToBeDestroyed += new DocumentCollectionEventHandler(DocumentClosing);

            // Loading happens only when the field is null, so settings already held in memory are
            // not overwritten by the stored record.
            if (this.Section_Settings == null)
            {
                string Section_Settings_DATA = getRecord("SECTION_SETTINGS");
                if (Section_Settings_DATA != null)
                {
                    // The record is the exact JSON string that Stringify produced when it was
                    // saved; getRecord returns null when the dictionary, the key or the data is
                    // missing.
                    Section_Settings = JsonConvert.DeserializeObject<settings.section_settings>(Section_Settings_DATA);
                }
                else
                {

                    Section_Settings = new settings.section_settings();
                    // New settings get clean(this) rather than the init(this) used by
                    // load_defaults.
                    Section_Settings.clean(this);
                }

            }
            if (Column_Settings == null)
            {
                string Column_Settings_DATA = getRecord("COLUMN_SETTINGS");
                if (Column_Settings_DATA != null)
                {
                    Column_Settings = JsonConvert.DeserializeObject<settings.column_settings>(Column_Settings_DATA);
                }
                else
                {

                    Column_Settings = new settings.column_settings();
                    Column_Settings.clean(this);
                }

            }
            if (Footing_Settings == null)
            {
                string Footing_Settings_DATA = getRecord("FOOTING_SETTINGS");
                if (Footing_Settings_DATA != null)
                {
                    Footing_Settings = JsonConvert.DeserializeObject<settings.footing_settings>(Footing_Settings_DATA);
                }
                else
                {

                    Footing_Settings = new settings.footing_settings();
                    Footing_Settings.clean(this);
                }

            }
            if (this.Slab_Settings == null)
            {
                string Slab_Settings_DATA = getRecord("SLAB_SETTINGS");
                if (Slab_Settings_DATA != null)
                {
                    Slab_Settings = JsonConvert.DeserializeObject<settings.slab_settings>(Slab_Settings_DATA);
                }
                else
                {

                    Slab_Settings = new slab_settings();
                    Slab_Settings.clean(this);
                }
                // Forced to false after both loading and creating, so a stored true value is never
                // kept past startup.
                Slab_Settings.is_secondary = false;
            }

            if (this.General_Settings == null)
            {
                string General_Settings_DATA = getRecord("GENERAL_SETTINGS");
                if (General_Settings_DATA != null)
                {
                    General_Settings = JsonConvert.DeserializeObject<settings.general_settings>(General_Settings_DATA);
                }
                else
                {

                    General_Settings = new general_settings();
                    General_Settings.clean(this);
                }

            }

            // Layer-match and order-template settings fall back to a bare constructor, with no
            // clean or init call.
            if (Order_Settings == null)
            {
                string Order_Settings_DATA = getRecord("LAYERORDER_SETTINGS");
                if (Order_Settings_DATA != null)
                {
                    Order_Settings = JsonConvert.DeserializeObject<layerMatchSettings>(Order_Settings_DATA);
                }
                else
                {

                    Order_Settings = new layerMatchSettings();

                }

            }

            if (OrderTemplate_Settings == null)
            {
                string OrderTemplate_Settings_DATA = getRecord("ORDERTEMPLATE_SETTINGS");
                if (OrderTemplate_Settings_DATA != null)
                {
                    OrderTemplate_Settings = JsonConvert.DeserializeObject<LayerOrderSettings>(OrderTemplate_Settings_DATA);
                }
                else
                {

                    OrderTemplate_Settings = new LayerOrderSettings();

                }

            }

        }



        /// <summary>
        /// Get LineType id
        /// </summary>
        /// <param name="linetypeName"></param>
        /// <returns></returns>
        public ObjectId GetLinetypeObjectId(string linetypeName)
        {
            // Returns ObjectId.Null when no linetype with that name exists; the transaction only
            // reads, and the commit just ends it.
            ObjectId result = ObjectId.Null;
            Document document = this.document;
            Database workingDatabase = document.Database;
            using (document.LockDocument())
            using (Transaction transaction = workingDatabase.TransactionManager.StartTransaction())
            {
                LinetypeTable linetypeTable = transaction.GetObject(workingDatabase.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;
                if (linetypeTable.Has(linetypeName))
                {
                    result = linetypeTable[linetypeName];
                }
                transaction.Commit();
            }
            return result;
        }


        /// <summary>
        /// Get Arrow Object ID
        /// </summary>
        /// <param name="arrow"></param>
        /// <param name="newArrName"></param>
        /// <returns></returns>
        public ObjectId GetArrowObjectId(string arrow, string newArrName)
        {
            // Setting an arrowhead system variable to a block name makes AutoCAD create that arrow
            // block in the drawing; the block's id is then read from the block table.
            ObjectId result = ObjectId.Null;
            Document document = this.document;
            Database workingDatabase = database;
            using DocumentLock docLock = document.LockDocument();
            // arrow is the name of an arrowhead system variable, and its current value is kept so
            // it can be put back after the block has been created.
            string prevArrowHead = Application.GetSystemVariable(arrow) as string;
            Application.SetSystemVariable(arrow, newArrName);
            // An empty previous value is not written back, so in that case the variable stays set
            // to newArrName.
            if (prevArrowHead.Length != 0)
            {
                Application.SetSystemVariable(arrow, prevArrowHead);
            }
            // The lookup runs after the variable change, by which point newArrName is a block
            // table entry.
            using (Transaction transaction1 = workingDatabase.TransactionManager.StartTransaction())
            {
                BlockTable blockTable = transaction1.GetObject(workingDatabase.BlockTableId, OpenMode.ForRead) as BlockTable;
                result = blockTable[newArrName];
                transaction1.Commit();
            }
            return result;
        }

        /// <summary>
        /// Create new Layer or modify existing layer
        /// </summary>
        /// <param name="layer"></param>
        public void CreateOrReplaceLayer(LayerTableRecord layer)
        {
            // Adds layer to the layer table, first erasing any existing layer with the same name
            // other than "0", then makes the new layer current; the record passed in becomes owned
            // by the database.
            Document document = this.document;
            Database db = database;
            using (document.LockDocument())
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                LayerTable table = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                // Layer "0" is never erased; only other layers with a matching name are replaced.
                if (table.Has(layer.Name) && layer.Name != "0")
                {
                    ObjectId layerId = table[layer.Name];
                    LayerTableRecord oldLayer = (trans.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord);
                    // The current layer cannot be erased, so "0" is made current first.

                    db.Clayer = table["0"];
                    oldLayer.Erase(true);

                }

                // The table was opened for read, so it is upgraded before Add; the record must
                // also be registered with the transaction to become part of the database.
                table.UpgradeOpen();
                table.Add(layer);
                trans.AddNewlyCreatedDBObject(layer, true);
                // Making the new layer current is part of this method, which is why load_defaults
                // finishes with its last layer current.
                db.Clayer = table[layer.Name];
                trans.Commit();
            }
        }

        /// <summary>
        /// Create new DimStyle or modify existing DimStyle
        /// </summary>
        /// <param name="style"></param>
        public void CreateOrReplaceDimStyle(DimStyleTableRecord style)
        {
            // Same replace pattern as layers: an existing style with that name is erased before
            // the new record is added.
            Document document = this.document;
            Database db = database;
            using (document.LockDocument())
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                DimStyleTable table = trans.GetObject(db.DimStyleTableId, OpenMode.ForRead) as DimStyleTable;
                // No name is excluded here, unlike layer "0" in CreateOrReplaceLayer.
                if (table.Has(style.Name))
                {
                    ObjectId DimStyleId = table[style.Name];
                    DimStyleTableRecord oldStyle = (trans.GetObject(DimStyleId, OpenMode.ForWrite) as DimStyleTableRecord);
                    oldStyle.Erase(true);

                }

                table.UpgradeOpen();
                table.Add(style);
                trans.AddNewlyCreatedDBObject(style, true);
                trans.Commit();
            }
        }

        /// <summary>
        /// Replaces a text style by name in the same way; the current text style is not changed.
        /// </summary>
        public void CreateOrReplaceTextStyle(TextStyleTableRecord style)
        {
            Document document = this.document;
            Database db = database;
            using (document.LockDocument())
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                TextStyleTable table = (trans.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable);
                if (table.Has(style.Name))
                {
                    ObjectId TextStyleId = table[style.Name];
                    TextStyleTableRecord oldStyle = (trans.GetObject(TextStyleId, OpenMode.ForWrite) as TextStyleTableRecord);
                    oldStyle.Erase(true);

                }

                table.UpgradeOpen();
                table.Add(style);
                trans.AddNewlyCreatedDBObject(style, true);
                trans.Commit();
            }
        }


        /// <summary>
        /// Every settings write goes through saveRecord, so a call also saves the drawing file.
        /// </summary>
        public void settings_save(string name, string data)
        {
            saveRecord(name, data);
        }

        /// <summary>
        /// A null console is ignored, so these methods can run without a UI; Refresh repaints the
        /// box so messages appear during long work on the UI thread.
        /// </summary>
        public void send_to_console(RichTextBox console, string message)
        {
            if (console != null)
            {
                console.Text += message + "\r\n";
                console.Refresh();
            }
        }

        /// <summary>
        /// Imports the parts selected in checks from the DWG at file_path, each part read
        /// independently from the file's StructCAD dictionary and saved into this drawing; console
        /// may be null.
        /// </summary>
        public void initialize_from_file(string file_path, RichTextBox console, Dictionary<string, bool> checks)
        {

            send_to_console(console, "Importing...");
            // Running totals passed to every settings import, which increment them as layers, text
            // styles and dimension styles are copied in.
            Dictionary<string, int> count = new Dictionary<string, int>();
            count.Add("Layers", 0);
            count.Add("TextStyles", 0);
            count.Add("DimStyles", 0);
            // checks must contain every key read below (sections, columns, footings, slabs,
            // general, layers, layermatch, layerorder, section_data, column_data, footing_data),
            // or the dictionary indexer throws.
            if (checks["sections"])
            {
                string Section_Settings_DATA = this.getRecordFromFile("SECTION_SETTINGS", file_path);
                if (Section_Settings_DATA != null)
                {
                    Section_Settings = JsonConvert.DeserializeObject<settings.section_settings>(Section_Settings_DATA);
                    // checks["layers"] is passed on so the import itself decides whether the
                    // layers and styles it refers to are copied from the file.
                    Section_Settings.import(this, file_path, checks["layers"], count);
                    this.settings_save("SECTION_SETTINGS", Section_Settings.Stringify());
                    send_to_console(console, ">section settings import successful!");
                }
                else
                {
                    send_to_console(console, ">section settings import failed!");
                }
            }

            if (checks["columns"])
            {
                string Column_Settings_DATA = this.getRecordFromFile("COLUMN_SETTINGS", file_path);
                if (Column_Settings_DATA != null)
                {
                    Column_Settings = JsonConvert.DeserializeObject<settings.column_settings>(Column_Settings_DATA);
                    Column_Settings.import(this, file_path, checks["layers"], count);
                    this.settings_save("COLUMN_SETTINGS", Column_Settings.Stringify());
                    send_to_console(console, ">column settings import successful!");
                }
                else
                {
                    send_to_console(console, ">column settings import failed!");
                }
            }

            if (checks["footings"])
            {
                string Footing_Settings_DATA = this.getRecordFromFile("FOOTING_SETTINGS", file_path);
                if (Footing_Settings_DATA != null)
                {
                    Footing_Settings = JsonConvert.DeserializeObject<settings.footing_settings>(Footing_Settings_DATA);
                    Footing_Settings.import(this, file_path, checks["layers"], count);
                    this.settings_save("FOOTING_SETTINGS", Footing_Settings.Stringify());
                    send_to_console(console, ">footing settings import successful!");
                }
                else
                {
                    send_to_console(console, ">footing settings import failed!");
                }
            }

            if (checks["slabs"])
            {
                string Slab_Settings_DATA = this.getRecordFromFile("SLAB_SETTINGS", file_path);
                if (Slab_Settings_DATA != null)
                {
                    Slab_Settings = JsonConvert.DeserializeObject<settings.slab_settings>(Slab_Settings_DATA);
                    Slab_Settings.import(this, file_path, checks["layers"], count);
                    this.settings_save("SLAB_SETTINGS", Slab_Settings.Stringify());
                    send_to_console(console, ">slab settings import successful!");
                }
                else
                {
                    send_to_console(console, ">slab settings import failed!");
                }
                // Runs whether or not the slab import succeeded, so with no slab record it resets
                // is_secondary on the settings already held.
                Slab_Settings.is_secondary = false;

            }

            if (checks["general"])
            {
                string General_Settings_DATA = this.getRecordFromFile("GENERAL_SETTINGS", file_path);
                if (General_Settings_DATA != null)
                {
                    General_Settings = JsonConvert.DeserializeObject<settings.general_settings>(General_Settings_DATA);
                    General_Settings.import(this, file_path, checks["layers"], count);
                    this.settings_save("GENERAL_SETTINGS", General_Settings.Stringify());
                    send_to_console(console, ">general settings import successful!");
                }
                else
                {
                    send_to_console(console, ">general settings import failed!");
                }
            }

            if (checks["layermatch"])
            {
                string Order_Settings_DATA = this.getRecordFromFile("LAYERORDER_SETTINGS", file_path);
                if (Order_Settings_DATA != null)
                {
                    Order_Settings = JsonConvert.DeserializeObject<layerMatchSettings>(Order_Settings_DATA);
                    // loadLayerOrders fills this list, and Stringify serializes it together with
                    // the settings for storage.
                    List<layerOrder> layerOrders = new List<layerOrder>();
                    Order_Settings.loadLayerOrders(layerOrders, this);
                    this.settings_save("LAYERORDER_SETTINGS", Order_Settings.Stringify(layerOrders));
                    send_to_console(console, ">layermatch settings import successful!");
                }
                else
                {
                    send_to_console(console, ">layermatch settings import failed!");
                }
            }

            if (checks["layerorder"])
            {
                string OrderTemplate_Settings_DATA = this.getRecordFromFile("ORDERTEMPLATE_SETTINGS", file_path);
                if (OrderTemplate_Settings_DATA != null)
                {
                    OrderTemplate_Settings = JsonConvert.DeserializeObject<LayerOrderSettings>(OrderTemplate_Settings_DATA);
                    List<layerOrderTemplate> orderTemplates = new List<layerOrderTemplate>();
                    OrderTemplate_Settings.loadOrders(orderTemplates, this);
                    this.settings_save("ORDERTEMPLATE_SETTINGS", OrderTemplate_Settings.Stringify(orderTemplates));
                    send_to_console(console, ">layeroder settings import successful!");
                }
                else
                {
                    send_to_console(console, ">layerorder settings import failed!");
                }
            }

            // The totals are printed only when layer copying was requested, since otherwise every
            // count stays at 0.
            if (checks["layers"])
            {
                send_to_console(console, "> " + count["Layers"].ToString() + " layers imported!");
                send_to_console(console, "> " + count["TextStyles"].ToString() + " Text Styles imported!");
                send_to_console(console, "> " + count["DimStyles"].ToString() + " Dim Styles imported!");
            }

            // Design data records are copied as raw strings without deserializing; a key missing
            // in the file is skipped without a message.
            if (checks["section_data"])
            {
                string sections = this.getRecordFromFile("SECTIONS", file_path);
                if (sections != null)
                {
                    this.saveRecord("SECTIONS", sections);
                    send_to_console(console, "> Section design data import successfully!");
                }

            }
            if (checks["column_data"])
            {
                string columns = this.getRecordFromFile("COLUMNS", file_path);
                if (columns != null)
                {
                    this.saveRecord("COLUMNS", columns);
                    send_to_console(console, "> Column design data import successfully!");
                }

            }


            if (checks["footing_data"])
            {
                string footings = this.getRecordFromFile("FOOTINGS", file_path);
                if (footings != null)
                {
                    this.saveRecord("FOOTINGS", footings);
                    send_to_console(console, "> Footing design data import successfully!");
                }

            }

            send_to_console(console, "> Import done!");
            return;

        }




        /// <summary>
        /// Starts a transaction on the bound database without locking the document; callers that
        /// write from outside a command context take the lock themselves.
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.Transaction create_transaction()
        {
            return database.TransactionManager.StartTransaction();
        }

        /// <summary>
        /// Returns every entity the editor's SelectAll finds, filtered by selector: 0 keeps all, 1
        /// keeps those in the model space block, 2 those in the *Paper_Space block; any other value
        /// returns an empty list.
        /// </summary>
        public List<Entity> selectAll(int selector = 0)
        {
            Document doc = this.document;
            List<Entity> entities = new List<Entity>();
            using (Transaction trans = this.create_transaction())
            {

                // SelectAll needs no user input; when it fails or finds nothing the status is not
                // OK and the list stays empty.
                PromptSelectionResult selResult = doc.Editor.SelectAll();
                if (selResult.Status == PromptStatus.OK)
                {
                       
                    foreach (SelectedObject sobj in selResult.Value)
                    {
                        if (sobj != null)
                        {
                            Entity ent = trans.GetObject(sobj.ObjectId, OpenMode.ForRead) as Entity;
                            if (ent != null)
                            {
                                BlockTableRecord blockdef;
                                switch (selector)
                                {
                                    case 0:
                                        entities.Add(ent);
                                        break;
                                    case 1:
                                        blockdef = trans.GetObject(ent.BlockId, OpenMode.ForRead) as BlockTableRecord;
                                        // An entity's BlockId is its owning block; only owners
                                        // that are layouts named as model space pass this case.
                                        if (blockdef.IsLayout && blockdef.Name == BlockTableRecord.ModelSpace)
                                        {
                                            entities.Add(ent);
                                        }
                                        break;
                                    case 2:
                                        blockdef = trans.GetObject(ent.BlockId, OpenMode.ForRead) as BlockTableRecord;
                                        // BlockTableRecord.PaperSpace names only the *Paper_Space
                                        // block, so entities in other layouts' blocks are not
                                        // returned.
                                        if (blockdef.IsLayout && blockdef.Name == BlockTableRecord.PaperSpace)
                                        {
                                            entities.Add(ent);
                                        }
                                        break;
                                }


                            }

                        }
                    }

                }
                // The entities were opened only for read, and the list holds the objects opened in
                // this transaction.
                trans.Commit();
                return entities;
            }
                
        }

        public List<Entity> selectAll_PaperSpace()
        {
            return selectAll(2);
        }
        public List<Entity> selectAll_Model()
        {
            return selectAll(1);
        }

        public void focusAutoCADView()
        {
            Utils.SetFocusToDwgView();
        }

        /// <summary>
        /// Prompts the user to pick objects, with filter when one is given, and returns the picked
        /// entities; a cancelled prompt returns an empty list.
        /// </summary>
        public List<Entity> select(SelectionFilter filter = null)
        {
            List<Entity> items = new List<Entity>();
            using (Transaction trans = this.create_transaction())
            {
                // Focus is moved to the drawing window first so that picks go to the drawing
                // rather than to a modeless panel that has focus.
                focusAutoCADView();

                PromptSelectionResult selResult;
                if (filter != null)
                {
                    selResult = document.Editor.GetSelection(filter);
                }
                else
                {
                    selResult = document.Editor.GetSelection();
                }

                if (selResult.Status == PromptStatus.OK)
                {
                    foreach (SelectedObject sobj in selResult.Value)
                    {
                        if (sobj != null)
                        {
                            Entity ent = trans.GetObject(sobj.ObjectId, OpenMode.ForRead) as Entity;
                            if (ent != null)
                            {
                                items.Add(ent);
                            }

                        }
                    }
                }
                trans.Commit();
                return items;
            }
        }

        public Entity[] currentSelection()
        {

            return null;
        }

        /// <summary>
        /// The height is positive only when p2 lies above p1. Both values are positive only when
        /// p1 is below and to the left of p2.
        /// </summary>
        public double[] get_bound_size(vec p1, vec p2)
        {
            double width = p2.x - p1.x;
            double height = p2.y - p1.y;
            return new double[]
            {
                width, height
            };
        }



        /// <summary>
        /// Makes the named layer current only if it exists; otherwise the transaction ends
        /// uncommitted and the current layer is unchanged.
        /// </summary>
        public void makeCurrentLayer(string layer, bool no_commit = false)
        {
            using (document.LockDocument())
            {
                using (Transaction gTrans = database.TransactionManager.StartTransaction())
                {
                    LayerTable lTable = gTrans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                    if (lTable.Has(layer))
                    {
                        database.Clayer = lTable[layer];
                        gTrans.Commit();
                    }

                }

            }
        }

        /// <summary>
        /// Draws a line only when check is true and returns null otherwise; the layer is looked up
        /// by name, so an unknown name gives a null layer to drawLine.
        /// </summary>
        public Line AddLine(vec p1, vec p2, bool check, string layer, bool no_commit = false)
        {
            Line line = null;
            if (check)
            {
                line = this.drawLine(p1, p2, this.GetLayer(layer), no_commit);

            }
            return line;
        }

        /// <summary>
        /// TILEMODE true shows the Model tab and false a layout; the value is written only when it
        /// differs from the request.
        /// </summary>
        public void changeSpace(bool model_space = true)
        {
            using DocumentLock docLock = document.LockDocument();
            Database db = database;

           
            using (Transaction docTrans = db.TransactionManager.StartTransaction())
            {
                
                if (!db.TileMode)
                {
                    if (model_space)
                    {
                        db.TileMode = true;
                    }
                }
                else
                {
                    if (db.TileMode && !model_space)
                    {
                        db.TileMode = false;
                        
                    }
                }

                docTrans.Commit();
                
            }
        }

        public void deactivateViewports()
        {
            // CVPORT 1 is the paper space viewport of a layout, so setting it leaves no floating
            // viewport active.
            Application.SetSystemVariable("CVPORT", 1);
        }

        /// <summary>
        /// Creates a floating viewport in the *Paper_Space block after switching to paper space;
        /// start is its centre on the sheet, center the model point it looks at, and scale its
        /// custom scale.
        /// </summary>
        public Viewport CreateViewport(vec start, double w, double h, vec direction, vec center, double scale = 1, LayerTableRecord layer = null, bool no_commit = false)
        {
            using DocumentLock docLock = document.LockDocument();
            Document doc = document;
            Database db1 = database;
            Viewport viewport = null;
            using (Transaction trans = db1.TransactionManager.StartTransaction())
            {
                BlockTable bTable = trans.GetObject(db1.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.PaperSpace], OpenMode.ForWrite) as BlockTableRecord;

                /////////////// SWITCH TO PAPER SPACE /////////
                Application.SetSystemVariable("TILEMODE", 0);
                doc.Editor.SwitchToPaperSpace();

                /////////////////////////



           
                var vp = new Autodesk.AutoCAD.DatabaseServices.Viewport();
                {
                    // Width and Height are in paper units around CenterPoint; ViewTarget and
                    // ViewDirection set what model space shows inside.
                    vp.CenterPoint = start.pt();
                    vp.Width = w;
                    vp.Height = h;
                    vp.ViewTarget = center.pt();
                    vp.ViewDirection = direction.vector3d();
                    vp.CustomScale = scale;
                    vp.UpdateDisplay();

                    // Add viewport to paperspace
                    bTableRecord.AppendEntity(vp);
                    trans.AddNewlyCreatedDBObject(vp, true);
                    // On, Locked and Visible are set only after the viewport has been appended and
                    // added to the transaction.
                    vp.On = true;
                    vp.Locked = true;
                    vp.Visible = true;
                    vp.UpdateDisplay();
                    if (layer != null)
                    {
                        vp.LayerId = layer.Id;
                    }
                    viewport = vp;
                }

                



               

                // With no_commit the viewport is still appended, but the transaction is disposed
                // without a commit, which rolls the append back.
                if (!no_commit)
                {
                    trans.Commit();
                }

                return viewport;
            }
        }

        /// <summary>
        /// Reads the string stored under key in the StructCAD dictionary of this drawing, or null
        /// when the dictionary, the key, the Xrecord, its data or its first value is missing.
        /// </summary>
        public string getRecord(string key)
        {
            using (document.LockDocument())
            {
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    DBDictionary nod = (DBDictionary)trans.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);
                    // Returning inside the using disposes the transaction without a commit, which
                    // is harmless because nothing was changed.
                    if (!nod.Contains(dictName))
                    { return null; }
                    DBDictionary pluginDict = trans.GetObject(nod.GetAt(dictName), OpenMode.ForRead) as DBDictionary;
                    if (pluginDict == null || !pluginDict.Contains(key)) { return null; }
                    Xrecord data = trans.GetObject(pluginDict.GetAt(key), OpenMode.ForRead) as Xrecord;
                    if (data == null) { return null; }
                    ResultBuffer rb = data.Data;
                    if (rb == null) { return null; }
                    TypedValue[] array = rb.AsArray();
                    if (array.Length == 0) { return null; }
                    // Only the first TypedValue is read; saveRecord writes exactly one.
                    return array[0].Value.ToString();
                }

            }
        }

        /// <summary>
        /// Checks only for characters in GetInvalidPathChars; the file's existence is not checked
        /// here, and a null path throws.
        /// </summary>
        public static bool IsValidPath(string path)
        {
            foreach (var c in System.IO.Path.GetInvalidPathChars())
            {
                if (path.Contains(c)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Returns the folder of the drawing's file, or null when the database has no file name.
        /// </summary>
        public string GetDrawingDirectory()
        {
            string dbFilename = this.database.Filename;
            if (string.IsNullOrEmpty(dbFilename))
                return null;
            else
                return Path.GetDirectoryName(dbFilename);
        }

        /// <summary>
        /// Same lookup as getRecord but in another DWG, read into a side database that is disposed
        /// when the method returns.
        /// </summary>
        public string getRecordFromFile(string key, string file_path)
        {
            if (!IsValidPath(file_path)) { return null; }
            // false means no default drawing content and true means no document, so the file is
            // read only as a database and never opened in the editor.
            using (Database database = new Database(false, true))
            {
                // The file is opened for read with sharing allowed, so a copy open elsewhere can
                // still be read; the last argument is the empty password.
                database.ReadDwgFile(file_path, FileOpenMode.OpenForReadAndAllShare, true, "");
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {

                    DBDictionary nod = (DBDictionary)trans.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);
                    if (!nod.Contains(dictName))
                    { return null; }
                    DBDictionary pluginDict = trans.GetObject(nod.GetAt(dictName), OpenMode.ForRead) as DBDictionary;
                    if (pluginDict == null || !pluginDict.Contains(key)) { return null; }
                    Xrecord data = trans.GetObject(pluginDict.GetAt(key), OpenMode.ForRead) as Xrecord;
                    if (data == null) { return null; }
                    ResultBuffer rb = data.Data;
                    if (rb == null) { return null; }
                    TypedValue[] array = rb.AsArray();
                    if (array.Length == 0) { return null; }
                    return array[0].Value.ToString();


                }
            }
        }

        /// <summary>
        /// Writes data under key in the StructCAD dictionary, creating the dictionary and the
        /// Xrecord when absent, commits, and then saves the drawing file.
        /// </summary>
        public void saveRecord(string key, string data = "")
        {
            Document doc = document;
            Database database = this.database;
            using (doc.LockDocument())
            {
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    DBDictionary nod = (DBDictionary)trans.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForWrite);
                    DBDictionary pluginDict;

                    // A new dictionary must be both placed in the named objects dictionary and
                    // registered with the transaction, or it is not kept.
                    if (!nod.Contains(dictName))
                    {
                        pluginDict = new DBDictionary();
                        nod.SetAt(dictName, pluginDict);
                        trans.AddNewlyCreatedDBObject(pluginDict, true);
                    }
                    else
                    {
                        pluginDict = trans.GetObject(nod.GetAt(dictName), OpenMode.ForWrite) as DBDictionary;
                    }
                    if (pluginDict != null)
                    {

                        Xrecord xRecord;
                        // An existing Xrecord is reused, so the new data replaces its previous
                        // value.
                        if (pluginDict.Contains(key))
                        {
                            xRecord = trans.GetObject(pluginDict.GetAt(key), OpenMode.ForWrite) as Xrecord;

                        }
                        else
                        {
                            xRecord = new Xrecord();
                            pluginDict.SetAt(key, xRecord);
                            trans.AddNewlyCreatedDBObject(xRecord, true);

                        }
                        // Group code 1 is the DXF code for a text string; the whole JSON is one
                        // value, which getRecord reads back as array[0].
                        ResultBuffer rb = new ResultBuffer(new TypedValue(1, data));
                        xRecord.Data = rb;
                    }

                    trans.Commit();
                    // Saving runs after the commit and uses the document's current name, so the
                    // drawing file on disk is rewritten on every call.
                    database.SaveAs(document.Name, true, DwgVersion.Newest, database.SecurityParameters);
                    Message("Saved Successfully...");
                }
            }
        }

        /// <summary>
        /// Removes key from the StructCAD dictionary and saves the file; a missing dictionary or
        /// key returns early with nothing changed or saved.
        /// </summary>
        public void RemoveRecord(string key)
        {
            Document document = this.document;
            Database database = this.database;


            using (document.LockDocument())
            {
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {

                    DBDictionary nod = (DBDictionary)trans.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);
                    if (!nod.Contains(dictName))
                    { return; }
                    DBDictionary pluginDict = trans.GetObject(nod.GetAt(dictName), OpenMode.ForWrite) as DBDictionary;
                    if (pluginDict == null || !pluginDict.Contains(key)) { return; }
                    pluginDict.Remove(key);
                    trans.Commit();

                    database.SaveAs(document.Name, true, DwgVersion.Newest, database.SecurityParameters);
                    Message("document save ...");

                }

            }
        }

        /// <summary>
        /// Returns the named dimension style opened for read in a transaction that ends on return,
        /// or null when the name is unknown.
        /// </summary>
        public DimStyleTableRecord GetDimStyle(string DimName)
        {
            using (Transaction trans = this.create_transaction())
            {
                DimStyleTable dTable = trans.GetObject(database.DimStyleTableId, OpenMode.ForRead) as DimStyleTable;
                if (dTable.Has(DimName))
                {
                    ObjectId gObject = dTable[DimName];
                    return trans.GetObject(gObject, OpenMode.ForRead) as DimStyleTableRecord;
                }
                return null;
            }
        }

        /// <summary>
        /// Lists the names of all dimension styles in table order.
        /// </summary>
        public List<string> GetDimStyles()
        {
            List<string> styles = new List<string>();
            using (Transaction trans = this.create_transaction())
            {
                DimStyleTable dTable = trans.GetObject(database.DimStyleTableId, OpenMode.ForRead) as DimStyleTable;
                DimStyleTableRecord rec = null;
                foreach (ObjectId styleId in dTable)
                {
                    rec = trans.GetObject(styleId, OpenMode.ForRead) as DimStyleTableRecord;
                    if (rec != null)
                    {
                        styles.Add(rec.Name);
                    }
                }
            }
            return styles;
        }

        /// <summary>
        /// Prints to the command line on a new line, with prefix written right before the text.
        /// </summary>
        public void Message(string x, string prefix = "")
        {
            Document doc = this.document;
            doc.Editor.WriteMessage("\n" + prefix + x);
        }

        /// <summary>
        /// Returns the named text style opened for read in a transaction that ends on return, or
        /// null when the name is unknown.
        /// </summary>
        public TextStyleTableRecord GetTextStyle(string TextStyleName)
        {
            using (Transaction trans = this.create_transaction())
            {
                TextStyleTable dTable = trans.GetObject(database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
                if (dTable.Has(TextStyleName))
                {
                    ObjectId gObject = dTable[TextStyleName];
                    return trans.GetObject(gObject, OpenMode.ForRead) as TextStyleTableRecord;
                }
                return null;
            }
        }

        /// <summary>
        /// Lists the names of all text styles in table order.
        /// </summary>
        public List<string> GetTextStyles()
        {
            List<string> styles = new List<string>();
            using (Transaction trans = this.create_transaction())
            {
                TextStyleTable dTable = trans.GetObject(database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
                TextStyleTableRecord rec = null;
                foreach (ObjectId styleId in dTable)
                {
                    rec = trans.GetObject(styleId, OpenMode.ForRead) as TextStyleTableRecord;
                    if (rec != null)
                    {
                        styles.Add(rec.Name);
                    }
                }
            }
            return styles;

        }


        /// <summary>
        /// Returns the named layer opened for read in a transaction that ends on return, or null
        /// when the name is unknown.
        /// </summary>
        public LayerTableRecord GetLayer(string layerName)
        {
            using (Transaction trans = this.create_transaction())
            {
                LayerTable lTable = trans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                if (lTable.Has(layerName))
                {
                    ObjectId gObject = lTable[layerName];
                    return trans.GetObject(gObject, OpenMode.ForRead) as LayerTableRecord;
                }
                return null;
            }
        }

        /// <summary>
        /// Copies one text style from the DWG at file_path into this drawing when the file has it
        /// and this drawing does not, adding 1 to count["TextStyles"] when count is given.
        /// </summary>
        public TextStyleTableRecord CopyTextStyleFromFile(string style,string file_path, Dictionary<string, int> count = null)
        {
            if (!IsValidPath(file_path)) { return null; }
            TextStyleTableRecord text_style = null;
            using (Database database = new Database(false, true))
            {
                database.ReadDwgFile(file_path, FileOpenMode.OpenForReadAndAllShare, true, "");
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    TextStyleTable table = trans.GetObject(database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
                    var name = style;
                    if (table.Has(name))
                    {
                        ObjectId objId = table[name];
                        TextStyleTableRecord tr = (TextStyleTableRecord)trans.GetObject(objId, OpenMode.ForRead);


                        Database dbb = this.database;

                        using (Transaction tt = dbb.TransactionManager.StartTransaction())
                        {
                            TextStyleTable dTable = tt.GetObject(dbb.TextStyleTableId, OpenMode.ForWrite) as TextStyleTable;
                            // A style already present here is left as it is and the method returns
                            // at once, so existing styles are never overwritten.
                            if (!dTable.Has(name))
                            {
                                ObjectIdCollection coll = new ObjectIdCollection();
                                coll.Add(objId);

                                // The cloned record goes into this drawing's text style table;
                                // Replace decides how duplicate names met during the clone are
                                // handled.
                                this.database.WblockCloneObjects(coll, this.database.TextStyleTableId, new IdMapping(), DuplicateRecordCloning.Replace, false);
                                if (count != null)
                                {
                                    count["TextStyles"] += 1;
                                }

                            }
                            else
                            {
                                return null;
                            }

                            tt.Commit();
                        }
                        


                    }
                    else
                    {
                        return null;
                    }
                    trans.Commit();
                }
            }
            return text_style;

        }

        /// <summary>
        /// Same copy-if-missing rule for a dimension style, adding 1 to count["DimStyles"] when a
        /// style is copied.
        /// </summary>
        public DimStyleTableRecord CopyDimStyleFromFile(string dim, string file_path, Dictionary<string,int> count = null)
        {

            if (!IsValidPath(file_path)) { return null; }
            DimStyleTableRecord dim_style = null;
            using (Database database = new Database(false, true))
            {
                database.ReadDwgFile(file_path, FileOpenMode.OpenForReadAndAllShare, true, "");
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    DimStyleTable table = trans.GetObject(database.DimStyleTableId, OpenMode.ForRead) as DimStyleTable;
                    var name = dim;
                    if (table.Has(name))
                    {
                        ObjectId objId = table[name];
                        DimStyleTableRecord tr = (DimStyleTableRecord)trans.GetObject(objId, OpenMode.ForRead);



                        Database dbb = this.database;

                        using (Transaction tt = dbb.TransactionManager.StartTransaction())
                        {
                            DimStyleTable dTable = tt.GetObject(dbb.DimStyleTableId, OpenMode.ForWrite) as DimStyleTable;
                            if (!dTable.Has(name))
                            {
                                ObjectIdCollection coll = new ObjectIdCollection();
                                coll.Add(objId);

                                this.database.WblockCloneObjects(coll, this.database.DimStyleTableId, new IdMapping(), DuplicateRecordCloning.Replace, false);
                                if (count != null)
                                {
                                    count["DimStyles"] += 1;
                                }

                            }
                            else
                            {
                                return null;
                            }

                            tt.Commit();
                        }

                    }
                    else
                    {
                        return null;
                    }
                    trans.Commit();
                }
            }
            return dim_style;
        }
        /// <summary>
        /// Same copy-if-missing rule for a layer, adding 1 to count["Layers"]; this variant also
        /// locks the current document around its write.
        /// </summary>
        public LayerTableRecord CopyLayerFromFile(string layer, string file_path, Dictionary<string, int> count)
        {
            if (!IsValidPath(file_path)) { return null; }
            LayerTableRecord layer1 = null;
            using (Database database = new Database(false, true))
            {
                database.ReadDwgFile(file_path, FileOpenMode.OpenForReadAndAllShare, true, "");
                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    LayerTable table = trans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                    var name = layer;
                    if (table.Has(name))
                    {
                        ObjectId objId = table[name];
                        LayerTableRecord tr = (LayerTableRecord)trans.GetObject(objId, OpenMode.ForRead);



                        Document doc = this.document;
                        Database dbb = this.database;
                        using (doc.LockDocument())
                        using (Transaction tt = dbb.TransactionManager.StartTransaction())
                        {
                            LayerTable dTable = tt.GetObject(dbb.LayerTableId, OpenMode.ForWrite) as LayerTable;
                            if (!dTable.Has(name))
                            {
                                ObjectIdCollection coll = new ObjectIdCollection();
                                coll.Add(objId);

                                this.database.WblockCloneObjects(coll, this.database.LayerTableId, new IdMapping(), DuplicateRecordCloning.Replace, false);
                                if (count != null)
                                {
                                    count["Layers"] += 1;
                                }

                            }
                            else
                            {
                                return null;
                            }

                            tt.Commit();
                        }

                    }
                    else
                    {
                        return null;
                    }
                    trans.Commit();
                }
            }
            return layer1;
        }

        /// <summary>
        /// Lists the names of all layers in table order.
        /// </summary>
        public List<string> GetLayers()
        {
            List<string> layers = new List<string>();
            using (Transaction trans = this.create_transaction())
            {
                LayerTable lTable = trans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                LayerTableRecord rec = null;
                foreach (ObjectId layerId in lTable)
                {
                    rec = trans.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
                    if (rec != null)
                    {
                        layers.Add(rec.Name);
                    }
                }
            }
            return layers;
        }

        /// <summary>
        /// Moves each entity whose layer matches an entry to the top of its space's draw order, one
        /// entry after another, so entities matching later entries end up above those matching
        /// earlier ones.
        /// </summary>
        public void organize_layer_object(List<layerOrderObject> objects, List<Entity> entities)
        {

            using (document.LockDocument())
            using (Transaction tr = this.create_transaction())
            {
                foreach (layerOrderObject layerObject in objects)
                {
                    foreach (Entity entity in entities)
                    {
                        // Each entity, its layer and its owning space are opened again for every
                        // order entry, so the work grows with entries times entities.
                        Entity dbobj = (Entity)tr.GetObject(entity.Id, OpenMode.ForWrite);
                        LayerTableRecord layTblRec = (LayerTableRecord)tr.GetObject(dbobj.LayerId, OpenMode.ForRead);
                        BlockTableRecord curSpace = (BlockTableRecord)tr.GetObject(dbobj.OwnerId, OpenMode.ForWrite);
                        DrawOrderTable drawOrderTable = (DrawOrderTable)tr.GetObject(curSpace.DrawOrderTableId, OpenMode.ForWrite);
                        // Layers are matched by exact name; entities on layers that no entry names
                        // keep their draw order.
                        if (layTblRec.Name == layerObject.layer)
                        {
                            // Issue a MoveToTop with ObjectIds
                            ObjectIdCollection objs = new ObjectIdCollection();
                            objs.Add(dbobj.Id);
                            drawOrderTable.MoveToTop(objs);
                        }
                    }

                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Moves the entities on original_layer to target_layer; among them dimensions take
        /// dim_style and texts take text_style (its width and height, as drawText applies it). A
        /// null argument changes nothing.
        /// </summary>
        public void adjustWithLayers(List<Entity> entities, LayerTableRecord original_layer, LayerTableRecord target_layer, DimStyleTableRecord dim_style, TextStyleTableRecord text_style)
        {
            if (original_layer == null) { return; }
            using (document.LockDocument())
            using (Transaction tr = this.create_transaction())
            {
                foreach (Entity entity in entities)
                {
                    Entity dbobj = (Entity)tr.GetObject(entity.Id, OpenMode.ForWrite);
                    // Entities on any other layer are skipped, so the dimension and text style
                    // changes only reach entities on original_layer.
                    if (dbobj.LayerId != original_layer.Id) { continue; }
                    if (target_layer != null) { dbobj.LayerId = target_layer.Id; }
                    if (dbobj is Dimension dim && dim_style != null) { dim.DimensionStyle = dim_style.Id; }
                    // SetFromStyle copies the style's settings onto the text after the width
                    // factor has been set.
                    if (dbobj is DBText text && text_style != null) { text.TextStyleId = text_style.Id; text.WidthFactor = text_style.XScale; text.SetFromStyle(); }
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Finds the first match of pattern in input and returns groups 1 to outputs as strings;
        /// with the default pattern "8T12" gives ["8","T","12"], and "2x8T12" gives ["2","x","8"]
        /// since the first match wins.
        /// </summary>
        public static List<string> ExtractBars(string input, string pattern = @"(\d+)([A-Za-z])(\d+)", int outputs = 3)
        {
            // Match the number of bars followed by the diameter (e.g., "8T12" or "8N12")
            Match match = Regex.Match(input, pattern);

            List<string> output = new List<string>();

            if (match.Success)
            {

                // A group number the pattern does not have yields an unsuccessful group, so those
                // positions hold empty strings.
                for (int i = 0; i < outputs; i++)
                {
                    output.Insert(i, match.Groups[i + 1].Value);
                }

                return output;
            }
            else
            {
                // Without a match the list holds outputs copies of "0", so callers can parse
                // counts and sizes as numbers.
                for (int i = 0; i < outputs; i++)
                {
                    output.Insert(i, "0");
                }
                return output;
            }
        }

        /// <summary>
        /// Places filled dots of diameter bar_size from start to end at spacing, after applying
        /// start_offset and end_offset; returns them in placement order.
        /// </summary>
        public List<Entity> drawDonuts(vec start, vec end, double bar_size, double spacing, double start_offset = 0, double end_offset = 0, LayerTableRecord layer = null, bool no_commit = false)
        {
            double distance = start.distance(end);
            // With distance 1000 and spacing 150, 1000/150 = 6.67, so n = 6 and fraction 0.67;
            // with spacing 200, n = 5 and fraction 0.
            int n = (int)(distance / spacing);
            double fraction = (distance / spacing) - n;
            int extend = 0;
            // Both branches add 1 to n; only extend changes, and extend allows one extra dot when
            // the last gap is wide.
            if (fraction>=0.2)
            {
                n += 1;
                extend = 1;
            }
            else
            {
                n += 1;
                extend = 0;
            }
            // m caps the loop; in the 1000/150 case n becomes 7 and m = 6, giving dots at 0, 150,
            // 300, 450, 600 and 750, with lastpt at 750.
            int m = n - 1;
            vec direction = end.copy().sub(start).normalized();
            List<Entity> entities = new List<Entity>();
            vec pt1 = start.copy();
            vec lastpt = null;
            int i = 1;
            // The first dot sits start_offset along the line from start; the loop then steps from
            // there.
            pt1.translate(direction.copy().scale(start_offset));
            lastpt = pt1.copy();
            entities.Add(drawDonut(pt1, bar_size, layer, no_commit));
            pt1.translate(direction.copy().scale(spacing));
            for (; i < m; i++)
            {
                lastpt = pt1.copy();
                entities.Add(this.drawDonut(pt1, bar_size, layer, no_commit));
                pt1.translate(direction.copy().scale(spacing)); 
            }

            // The final dot sits end_offset back from end, measured along the same direction.
            vec lastp = end.copy().translate(direction.copy().scale(-end_offset));
            // In the 1000/150 case the gap from 750 to 1000 is 250, which is at least 1.2 × 150 =
            // 180, so an extra dot goes at 875; with spacing 200 extend is 0 and nothing is added.
            if(extend == 1 && lastpt != null && lastp.distance(lastpt)>=1.2*spacing)
            {
                entities.Add(this.drawDonut(Vectors.midpoint(lastp, lastpt), bar_size, layer, no_commit));
            }
            // The end dot is always drawn, so two dots fall on one spot when the loop already
            // reached lastp.
            entities.Add(this.drawDonut(lastp, bar_size, layer, no_commit));
            return entities;
        }

        /// <summary>
        /// Draws a straight bar with optional hooks at either end, each hook a leg of hook_height
        /// turned sideways plus an optional tail of hook_length, with Fillet rounding every corner.
        /// </summary>
        public Entity[] drawRebar(vec start, vec end, double hook_height = 0, int direction = 1, double hook_length = 0, bool has_hook = true, bool end1 = true, bool end2 = true, LayerTableRecord layer = null, double fillet_radius = 0, bool no_commit = false)
        {
            // The sign is flipped, so the default direction 1 places hooks on the side opposite to
            // what perpendicular2d of the bar direction returns.
            direction = direction * -1;

            Line line = this.drawLine(start, end, layer, no_commit);
            vec dir = end.copy().sub(start).normalized();
            vec hook_dir = dir.perpendicular2d().normalized();
            Line line1 = null;
            Line line2 = null;
            Line line3 = null;
            Line line4 = null;
            Arc arc1 = null;
            Arc arc2 = null;
            // Hooks need a positive hook_height and has_hook; otherwise only the straight bar is
            // drawn, and the other array slots stay null.
            if (hook_height > 0)
            {
                if (has_hook)
                {
                    // Both leg ends are computed even when only one end is requested.
                    vec end1_end = start.copy().add(hook_dir.copy().scale(direction * hook_height));
                    vec end2_end = end.copy().add(hook_dir.copy().scale(direction * hook_height));
                    if (end1)
                    {
                        line1 = this.drawLine(start, end1_end, layer, no_commit);
                        // Fillet trims the bar and the leg where they meet and adds the arc; a
                        // radius of 0 becomes 1e-7 inside Fillet.
                        arc1 = this.Fillet(line, line1, fillet_radius, layer, no_commit);
                    }
                    if (end2)
                    {
                        line2 = this.drawLine(end, end2_end, layer, no_commit);
                        arc2 = this.Fillet(line, line2, fillet_radius, layer, no_commit);
                    }
                    if (hook_length > 0)
                    {
                        if (end1)
                        {
                            // The tail at end1 runs along the bar's direction and the one at end2
                            // against it, so both tails point back over the bar.
                            line3 = this.drawLine(end1_end, end1_end.copy().add(dir.copy().scale(hook_length)), layer, no_commit);
                            Fillet(line1, line3, fillet_radius, layer, no_commit);
                        }

                        if (end2)
                        {
                            line4 = this.drawLine(end2_end, end2_end.copy().add(dir.copy().scale(-hook_length)), layer, no_commit);
                            Fillet(line2, line4, fillet_radius, layer, no_commit);
                        }

                    }
                }
            }


            // Slots are bar, leg 1, leg 2, tail 1, tail 2, arc 1, arc 2, with null where nothing
            // was drawn; the tail fillet arcs are not returned.
            return new Entity[]
            {
                line, line1, line2, line3, line4, arc1, arc2
            };
        }

        /// <summary>
        /// Draws an axis-aligned rectangle as four lines with start as the top-left corner, width
        /// to +X and height to -Y; returns top, right, bottom, left in that order.
        /// </summary>
        public Line[] drawRectangle(vec start, double width, double height, LayerTableRecord Layer = null, double fillet_radius = 0, bool no_commit = false)
        {

            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                // start1 is the bottom-left corner, one height below start.
                vec start1 = start.copy().translateY(-height);
                /////////////////////
                Line l = new Line(start.pt(), start.copy().translateX(width).pt());
                Line l2 = new Line(start.copy().translateX(width).pt(), start1.copy().translateX(width).pt());
                Line l3 = new Line(start1.copy().translateX(width).pt(), start1.pt());
                Line l4 = new Line(start1.pt(), start.pt());
                if (Layer != null)
                {
                    l.LayerId = Layer.Id;
                    l2.LayerId = Layer.Id;
                    l3.LayerId = Layer.Id;
                    l4.LayerId = Layer.Id;
                }
                // With no_commit the lines are built but not appended, so they have no database
                // id.
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(l);
                    trans.AddNewlyCreatedDBObject(l, true);
                    /////////////////////
                    bTableRecord.AppendEntity(l2);
                    trans.AddNewlyCreatedDBObject(l2, true);
                    /////////////////////
                    bTableRecord.AppendEntity(l3);
                    trans.AddNewlyCreatedDBObject(l3, true);
                    /////////////////////
                    bTableRecord.AppendEntity(l4);
                    trans.AddNewlyCreatedDBObject(l4, true);
                    /////////////////////
                }

                // Fillet runs in its own transaction nested in this one, so its changes last only
                // when this outer transaction commits.
                if (fillet_radius != 0)
                {
                    this.Fillet(l, l2, fillet_radius, Layer);
                    this.Fillet(l2, l3, fillet_radius, Layer);
                    this.Fillet(l3, l4, fillet_radius, Layer);
                    this.Fillet(l4, l, fillet_radius, Layer);

                }

                if (!no_commit)
                {
                    trans.Commit();
                }

                return new Line[]
                {
                    l, //0
                    l2, //1
                    l3, //2
                    l4 //3
                };
            }
        }

        /// <summary>
        /// Draws a leader from start to end with a horizontal tail and up to two text labels; the
        /// sign of length chooses the side, and the tail grows to fit the widest label.
        /// </summary>
        public Entity[] drawLabel2(vec start, vec end, double length, LayerTableRecord leader_layer, DimStyleTableRecord dim_style, LayerTableRecord text_layer, TextStyleTableRecord text_style, string top_label = null, string bottom_label = null, bool bottom = false, double offset = 0, bool no_commit = false)
        {

            // Fixed gap in drawing units between the leader end and the top label's baseline.
            double leader_length = 15;

            double label_length = Vectors.abs(length);

            // Negative length puts the tail and labels to the left, and the labels are shifted
            // left by their own width.
            int direction = 1;
            if (length < 0)
            {
                direction = -1;
            }
            // The top label starts leader_length above end and offset sideways in the tail's
            // direction.
            vec third_end = end.copy().translateY(leader_length).translateX(direction * offset);
            DBText label = null;
            DBText label_2 = null;
            if (top_label != null)
            {
                label = this.drawText(third_end, top_label, text_layer, text_style, false, 0, null, no_commit);
                double[] extents = this.MeasureText(label);
                // A label wider than the requested tail sets the tail to label width plus offset,
                // so the tail spans the text.
                if (label_length < extents[0])
                {
                    label_length = extents[0] + offset;
                }
                if (length < 0)
                {
                    this.alignText(label, "left");
                }
                // bottom with no bottom label moves the single label down by its height plus
                // leader_length, below the tail.
                if (bottom && bottom_label == null)
                {
                    vec position = Vectors.point_from_pt3d(label.Position);
                    this.moveText(position.translateY(-(extents[1] + leader_length)), label.ObjectId);
                }
                // With two labels the bottom one is placed at end, and the top one is moved down
                // by its height plus leader_length from its start point.
                if (bottom_label != null)
                {
                    vec third_end2 = end.copy().translateX(direction * offset);
                    label_2 = this.drawText(third_end2, bottom_label, text_layer, text_style, false, 0, null, no_commit);
                    third_end2 = Vectors.point_from_pt3d(label.Position);
                    this.moveText(third_end.translateY(-(extents[1] + leader_length)), label.ObjectId);
                    if (length < 0)
                    {
                        this.alignText(label_2, "left");
                    }
                    double[] extents2 = this.MeasureText(label_2);
                    if (label_length < extents2[0])
                    {
                        label_length = extents2[0] + offset;
                    }
                }



            }
            // The third leader vertex is label_length along X from end, forming the horizontal
            // tail.
            vec label_end = end.copy().translateX(direction * label_length);
            Leader leader = this.drawLeader(start, end, leader_layer, dim_style, label_end, no_commit);
            if (bottom_label != null)
            {
                return new Entity[] { label, label_2, leader };
            }
            else
            {
                return new Entity[] { label, null, leader };
            }


        }

        /// <summary>
        /// Draws a horizontal leader of signed length from pos with an optional label at its far
        /// end; returns the label (null when none) and the leader.
        /// </summary>
        public Entity[] drawLabel(vec pos, string label, double length, LayerTableRecord leader_layer, DimStyleTableRecord dim_style, LayerTableRecord text_layer, TextStyleTableRecord text_style, bool bottom = false, bool no_commit = false)
        {
            vec end = pos.copy().translateX(length);
            Leader leader = this.drawLeader(pos, end, leader_layer, dim_style, null, no_commit);
            DBText Label = null;
            if (label != null)
            {
                Label = this.drawText(end, label, text_layer, text_style, false, 0, null, no_commit);
                double[] extents = this.MeasureText(Label);
                if (length < 0)
                {
                    // For a leftward leader the text is moved left by its width, so it ends at the
                    // leader's end.
                    this.alignText(Label, "left");
                }
                if (bottom)
                {
                    vec position = Vectors.point_from_pt3d(Label.Position);
                    // bottom moves the label down by its height plus 5 drawing units.
                    this.moveText(position.translateY(-(extents[1] + 5)), Label.ObjectId);
                }
            }
            return new Entity[] { Label, leader };

        }

        /// <summary>
        /// Moves txt relative to its current position by amounts taken from its measured width and
        /// height, scaled by f_size; an unknown align value changes nothing.
        /// </summary>
        public void alignText(DBText txt, string align = "center", vec dir = null, double f_size = 1, bool no_commit = false)
        {
            vec position = Vectors.point_from_pt3d(txt.Position);
            double[] extents = this.MeasureText(txt);

            switch (align)
            {
                // "left" moves the text left by its full width, so its right end lands where its
                // start point was.
                case "left":
                    this.moveText(position.copy().translateX(-extents[0] * f_size), txt.ObjectId, no_commit);
                    break;
                // "left+bottom" moves right by the width and down by the height.
                case "left+bottom":
                    this.moveText(position.copy().translate(Vectors.vec3d(extents[0] * f_size, -extents[1] * f_size, 0)), txt.ObjectId, no_commit);
                    break;
                case "center+bottom":
                    // In "center+bottom" and "center+middle" only the width share is scaled by
                    // f_size; the height share is not.
                    this.moveText(position.copy().translate(Vectors.vec3d(-extents[0] * f_size / 2, -extents[1], 0)), txt.ObjectId, no_commit);
                    break;
                case "center+middle":
                    this.moveText(position.copy().translate(Vectors.vec3d(-extents[0] * f_size / 2, -extents[1] / 2, 0)), txt.ObjectId, no_commit);
                    break;
                case "center":
                    this.moveText(position.copy().translateX(-extents[0] * f_size / 2), txt.ObjectId, no_commit);
                    break;
                case "bottom":
                    this.moveText(position.copy().translateY(-extents[1] * f_size), txt.ObjectId, no_commit);
                    break;
                case "center+align":
                    // Moves along dir by half the width times f_size; drawText passes f_size -1,
                    // which moves the text back by half its width along dir.
                    if (dir != null)
                    {
                        this.moveText(position.copy().translate(dir.normalized().scale(extents[0] * f_size / 2)), txt.ObjectId, no_commit);
                    }
                    break;
                case "center+alignY":
                    if (dir != null)
                    {
                        this.moveText(position.copy().translate(dir.normalized().scale(extents[1] * f_size / 2)), txt.ObjectId, no_commit);
                    }
                    break;
                // "offset" moves by f_size along dir with no text measurement involved.
                case "offset":
                    if (dir != null)
                    {
                        this.moveText(position.copy().translate(dir.normalized().scale(f_size)), txt.ObjectId, no_commit);

                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the height of the text with the same id; with no_commit the change is rolled back
        /// when the transaction ends.
        /// </summary>
        public void adjustTextHeight(DBText txt_obj, double height, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
      

                DBText dbText = trans.GetObject(txt_obj.Id, OpenMode.ForWrite) as DBText;
                if (dbText != null)
                {
                    dbText.Height = height;
                }
                if (!no_commit)
                {
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Moves the text with the given id to pos; an id that is not a DBText is ignored, and
        /// no_commit rolls the change back.
        /// </summary>
        public void moveText(vec pos, ObjectId id, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {


                DBText dbText = trans.GetObject(id, OpenMode.ForWrite) as DBText;
                if (dbText != null)
                {
                    dbText.Position = pos.pt();
                }
                if (!no_commit)
                {
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Returns [width, height] from the text's geometric extents, with the box corners turned
        /// by minus the text rotation about its position; for unrotated text this is the box width
        /// and height.
        /// </summary>
        public double[] MeasureText(DBText txt)
        {

            double ob_rotation = txt.Rotation;

            Autodesk.AutoCAD.DatabaseServices.Extents3d extents = txt.GeometricExtents;

            Autodesk.AutoCAD.Geometry.Point3d minPoint = extents.MinPoint;
            Autodesk.AutoCAD.Geometry.Point3d maxPoint = extents.MaxPoint;
            // The rotation undoes the text's own angle so width is measured along its baseline
            // direction.
            Autodesk.AutoCAD.Geometry.Matrix3d rotationMatrix = Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(-1.0 * ob_rotation, Vector3d.ZAxis, txt.Position);

            minPoint = minPoint.TransformBy(rotationMatrix);
            maxPoint = maxPoint.TransformBy(rotationMatrix);
            double width = maxPoint.X - minPoint.X;
            double height = maxPoint.Y - minPoint.Y;
            return new double[]
            {width, height};

        }

        /// <summary>
        /// Draws an open nine-vertex polyline running from a tail beyond start to a tail beyond end
        /// with a zigzag at the midpoint; sizes come from the length unless guiding_size is
        /// positive.
        /// </summary>
        public Polyline drawBreakLine(vec start, vec end, LayerTableRecord Layer = null, double guiding_size = -1, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                // For a 300-unit line the zigzag is 60 wide, half its length along the line is 48,
                // and each tail is 100.
                double distance = start.distance(end);
                double width = 0.20 * distance;
                double bump_width = 0.8 * width;
                double tail_length = distance / 3;
                // A positive guiding_size sets the same three sizes from it instead, so break
                // marks on lines of different lengths can share a size.
                if (guiding_size > 0)
                {
                    width = 0.20 * guiding_size;
                    bump_width = 0.8 * width;
                    tail_length = guiding_size / 3;

                }
                vec midPoint = Vectors.midpoint(start, end);
                // direction points from end toward start, so adding it moves toward start.
                vec direction = start.copy().sub(end).normalized();
                vec perp = direction.perpendicular2d();

                // clip_end and clip_start sit bump_width either side of the midpoint; the two
                // outer zigzag points are half that along the line and width across, on opposite
                // sides.
                vec clip_end = midPoint.copy().add(direction.copy().scale(bump_width));
                vec clip_bump = midPoint.copy().add(direction.copy().scale(-0.5 * bump_width)).add(perp.copy().scale(-width));
                vec clip_start = midPoint.copy().add(direction.copy().scale(-bump_width));

                Autodesk.AutoCAD.DatabaseServices.Polyline poly = new Autodesk.AutoCAD.DatabaseServices.Polyline();



                // The first vertex lies tail_length beyond start and the last tail_length beyond
                // end, so the break line runs past both given points.
                poly.AddVertexAt(0, start.copy().add(direction.copy().scale(tail_length)).pt2d(), 0, 0, 0);
                poly.AddVertexAt(1, start.pt2d(), 0, 0, 0);
                poly.AddVertexAt(2, clip_end.pt2d(), 0, 0, 0);
                poly.AddVertexAt(3, clip_end.copy().add(direction.copy().scale(-0.5 * bump_width).add(perp.copy().scale(width))).pt2d(), 0, 0, 0);
                poly.AddVertexAt(4, midPoint.pt2d(), 0, 0, 0);
                poly.AddVertexAt(5, clip_bump.pt2d(), 0, 0, 0);
                poly.AddVertexAt(6, clip_start.pt2d(), 0, 0, 0);
                poly.AddVertexAt(7, end.pt2d(), 0, 0, 0);
                poly.AddVertexAt(8, end.copy().add(direction.copy().scale(-tail_length)).pt2d(), 0, 0, 0);
                poly.Closed = false;
                if (Layer != null)
                {
                    poly.LayerId = Layer.Id;
                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(poly);
                    trans.AddNewlyCreatedDBObject(poly, true);
                    /**************** COMMIT TRANSACTION ******************/
                    trans.Commit();
                }
                return poly;
            }
        }

        /// <summary>
        /// Draws a rectangular link inset by cover on every side with 15-unit corner fillets, plus
        /// two 45° hook lines at the top-right corner, all on the named layer.
        /// </summary>
        public Entity[] drawRectLinks(vec pos, double dim1, double dim2, double cover, double diameter, string steel_layer, double distance = 0, bool no_commit = false)
        {

            double c = cover;
            double b = diameter;
            // The rectangle starts cover in from pos on each axis and shrinks by 2 × cover in each
            // size; for dim1 = 300 and cover 25 it is 250 wide.
            Line[] rec = this.drawRectangle(pos.copy().translate(vec3d(c, -c, 0)), dim1 - 2 * c, dim2 - 2 * c, this.GetLayer(steel_layer), 15, no_commit);
            ////
            vec hook_dir = pos.copy().translate(vec3d(dim1 - c - 5 - (b / 2), -c - 5 - (b / 2), 0)).copy().sub(pos.copy().translateX(dim1)).normalized();
            // hook_dir runs from the outer top-right corner to a point inset cover + 5 +
            // diameter/2 on both axes, so it always points down-left at 45°; the hooks start at
            // the trimmed ends of the top and right lines left by the fillet.
            vec pt2 = Vectors.point_from_pt3d(rec[0].EndPoint);
            vec pt3 = Vectors.point_from_pt3d(rec[1].StartPoint);
            double dist = distance;
            // A distance of 0 falls back to the bar diameter, so each hook is 3 × diameter long by
            // default.
            if (distance == 0)
            {
                dist = diameter;
            }
            Line line1 = this.drawLine(pt2, pt2.copy().add(hook_dir.copy().scale(dist * 3)), this.GetLayer(steel_layer), no_commit);
            Line line2 = this.drawLine(pt3, pt3.copy().add(hook_dir.copy().scale(dist * 3)), this.GetLayer(steel_layer), no_commit);
            return new Entity[] { rec[0], rec[1], rec[2], rec[3], line1, line2 };
        }

        /// <summary>
        /// Appends an entity built elsewhere to model space and returns it; with no_commit nothing
        /// is appended.
        /// </summary>
        public Entity AssignEntity(Entity ent, bool no_commit = false)
        {
            Document doc = document;
            Database db = database;
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : doc.LockDocument();
                BlockTable bTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                if (!no_commit)
                {
                    /////////////////////
                    bTableRecord.AppendEntity(ent);
                    trans.AddNewlyCreatedDBObject(ent, true);
                    /////////////////////
                    trans.Commit();
                }

                return ent;
            }
        }

        /// <summary>
        /// Same corners as drawRectangle, with start at the top left, but as one closed four-vertex
        /// polyline.
        /// </summary>
        public Polyline drawRectanglePoly(vec start, double width, double height, LayerTableRecord Layer = null, bool no_commit = false)
        {
            Document doc = document;
            Database db = database;
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : doc.LockDocument();
                BlockTable bTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                vec start1 = start.copy().translateY(-height);
                /////////////////////
                Polyline poly = new Polyline();
                poly.AddVertexAt(0, start.pt2d(), 0, 0, 0);
                poly.AddVertexAt(1, start.copy().translateX(width).pt2d(), 0, 0, 0);
                poly.AddVertexAt(2, start1.copy().translateX(width).pt2d(), 0, 0, 0);
                poly.AddVertexAt(3, start1.pt2d(), 0, 0, 0);
                poly.Closed = true;
                if (Layer != null)
                {
                    poly.LayerId = Layer.Id;
                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(poly);
                    trans.AddNewlyCreatedDBObject(poly, true);

                    trans.Commit();
                }

                return poly;
            }
        }

        /// <summary>
        /// Rounds the corner where l1 and l2 meet: the near end of each is moved radius along its
        /// line from the intersection, and an arc joins the two new ends; returns the arc.
        /// </summary>
        public Arc Fillet(Line l1, Line l2, double radius = 10, LayerTableRecord Layer = null, bool no_commit = false)
        {
            // A zero or negative radius becomes 1e-7, so callers that pass 0 still get a tiny arc
            // and touching ends.
            if (radius <= 0)
            {
                radius = 0.0000001;
            }
            vec l1_1p = Vectors.point_from_pt3d(l1.StartPoint);
            vec l1_2p = Vectors.point_from_pt3d(l1.EndPoint);
            vec l2_1p = Vectors.point_from_pt3d(l2.StartPoint);
            vec l2_2p = Vectors.point_from_pt3d(l2.EndPoint);
            // The intersection is of the two infinite lines at l1's start height; when
            // get_intersection gives null, nothing changes and null is returned.
            vec pof_i = Vectors.get_intersection(l1_1p, l1_2p, l2_1p, l2_2p, l1_1p.z);
            if (pof_i == null)
            {
                return null;
            }
            // get_near_pt splits each line's ends into the one nearer the intersection and the far
            // one; only the near end is moved.
            Dictionary<string, vec> l1_p = Vectors.get_near_pt(l1_1p, l1_2p, pof_i);
            Dictionary<string, vec> l2_p = Vectors.get_near_pt(l2_1p, l2_2p, pof_i);
            vec first_dir = l1_p["far"].copy().sub(pof_i).normalized();
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();

                Entity l1_e = (Entity)trans.GetObject(l1.Id, OpenMode.ForRead, false);
                Entity ent1 = (Entity)trans.GetObject(l1.Id, OpenMode.ForWrite);
                Entity ent2 = (Entity)trans.GetObject(l2.Id, OpenMode.ForWrite);
                Entity l2_e = (Entity)trans.GetObject(l2.Id, OpenMode.ForWrite);
                vec l1fillet_pt;
                // The near end is matched to StartPoint or EndPoint; any result other than "First"
                // moves EndPoint.
                if (this.setReturnPt(l1_1p, l1_2p, l1_p["near"]) == "First")
                {
                    l1fillet_pt = pof_i.copy().add(first_dir.copy().scale(radius));
                    l1.StartPoint = l1fillet_pt.pt();
                }
                else
                {
                    l1fillet_pt = pof_i.copy().add(first_dir.copy().scale(radius));
                    l1.EndPoint = l1fillet_pt.pt();
                }
                vec second_dir = l2_p["far"].copy().sub(pof_i).normalized();
                vec l2fillet_pt;
                if (this.setReturnPt(l2_1p, l2_2p, l2_p["near"]) == "First")
                {
                    l2fillet_pt = pof_i.copy().add(second_dir.copy().scale(radius));
                    l2.StartPoint = l2fillet_pt.pt();
                }
                else
                {
                    l2fillet_pt = pof_i.copy().add(second_dir.copy().scale(radius));
                    l2.EndPoint = l2fillet_pt.pt();
                }
 

                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                // The centre is offset radius along both lines from the corner; for lines along +X
                // and +Y from the origin with radius 15 it is (15,15), with trimmed ends at (15,0)
                // and (0,15).
                vec center_1 = pof_i.copy().add(first_dir.copy().scale(radius));
                center_1.add(second_dir.copy().scale(radius));
                // In that example the arc's middle is (15,15) minus 15 along the diagonal, about
                // (4.39,4.39), and the three points define the arc.
                vec arc_pt = this.getArcMidPt(l1fillet_pt, l2fillet_pt, center_1, radius);
                CircularArc3d cir = new CircularArc3d(l1fillet_pt.pt() , arc_pt.pt(), l2fillet_pt.pt());
                Vector3d normal = cir.Normal;
                Plane plane = new Plane(cir.Center, normal);
                // rot is the angle of the curve's reference vector on a plane through the centre
                // with the same normal; adding it gives the start and end angles on that plane.
                double rot = cir.ReferenceVector.AngleOnPlane(plane);
                ////////////////////////
                Arc arc = new Arc(center_1.pt(), normal, radius, cir.StartAngle + rot, cir.EndAngle + rot);
                if (Layer != null)
                {
                    arc.LayerId = Layer.Id;
                }
                if (!no_commit)
                {

                    bTableRecord.AppendEntity(arc);
                    trans.AddNewlyCreatedDBObject(arc, true);

                    trans.Commit();
                }
                return arc;
            }
        }

        /// <summary>
        /// Builds an arc through three points, taking centre, radius and normal from CircularArc3d
        /// and using the same angle shift as Fillet.
        /// </summary>
        public Arc drawArc(vec start, vec midpt, vec end, LayerTableRecord Layer = null, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;


                CircularArc3d cir = new CircularArc3d(start.pt(), midpt.pt(), end.pt());
                Vector3d normal = cir.Normal;
                Plane plane = new Plane(cir.Center, normal);
                double r = cir.Radius;

                Point3d center = cir.Center;
                double rot = cir.ReferenceVector.AngleOnPlane(plane);
                Arc arc = new Arc(center, normal, r, cir.StartAngle + rot, cir.EndAngle + rot);

                if (Layer != null)
                {
                    arc.LayerId = Layer.Id;
                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(arc);
                    trans.AddNewlyCreatedDBObject(arc, true);

                    trans.Commit();
                }
                return arc;
            }
        }

        /// <summary>
        /// Projects the midpoint of p1 and p2 out from center to the circle of the given radius,
        /// giving the arc's middle point.
        /// </summary>
        private vec getArcMidPt(vec p1, vec p2, vec center, double radius)
        {
            vec mpt = Vectors.midpoint(p1, p2).copy().sub(center).normalized();
            return center.copy().add(mpt.scale(radius));
        }

        /// <summary>
        /// Tells whether pt equals p1 ("First"), p2 ("Second") or neither ("None"), using
        /// vec.equals.
        /// </summary>
        private string setReturnPt(vec p1, vec p2, vec pt)
        {
            if (p1.equals(pt))
            {
                return "First";
            }
            else if (p2.equals(pt))
            {
                return "Second";
            }
            else
            {
                return "None";
            }
        }



        /// <summary>
        /// Adds a solid hatch bounded by poly, which must already be in the database since the loop
        /// is taken from its ObjectId.
        /// </summary>
        public Hatch drawHatch(Polyline poly, LayerTableRecord Layer = null, bool draw_order = false, bool no_commit = false)
        {

            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                Hatch hatch = new Hatch();
                hatch.SetDatabaseDefaults();

                hatch.PatternScale = 1;
                // SOLID at scale 1 is a plain fill.
                hatch.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                if (Layer != null)
                {
                    hatch.LayerId = Layer.Id;
                }


                ObjectIdCollection collection = new ObjectIdCollection();
                collection.Add(poly.ObjectId);
                // The hatch is appended and registered before AppendLoop and EvaluateHatch are
                // called on it.
                bTableRecord.AppendEntity(hatch);
                trans.AddNewlyCreatedDBObject(hatch, true);
                hatch.AppendLoop(HatchLoopTypes.Default, collection);
                hatch.EvaluateHatch(true);
                // draw_order false sends the hatch to the bottom of the draw order, behind other
                // model space objects; true leaves it on top.
                if (!draw_order)
                {
                    bTableRecord.DowngradeOpen();
                    DrawOrderTable drawOrderTblRec = (DrawOrderTable)trans.GetObject(bTableRecord.DrawOrderTableId, OpenMode.ForWrite);
                    ObjectIdCollection ids = new ObjectIdCollection();
                    ids.Add(hatch.Id);
                    drawOrderTblRec.MoveToBottom(ids);
                }
                if (!no_commit)
                {
                    trans.Commit();
                }


                return hatch;
            }
        }
        /// <summary>
        /// Same as drawHatch but bounded by any set of resident entity ids, with a chosen
        /// predefined pattern and scale.
        /// </summary>
        public Hatch drawHatchObj(ObjectIdCollection ids, LayerTableRecord Layer = null, bool draw_order = false, double pattern_scale = 1, string pattern = "SOLID", bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();

                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                Hatch hatch = new Hatch();
                hatch.SetDatabaseDefaults();

                hatch.PatternScale = pattern_scale;
                hatch.SetHatchPattern(HatchPatternType.PreDefined, pattern);
                if (Layer != null)
                {
                    hatch.LayerId = Layer.Id;
                }
                bTableRecord.AppendEntity(hatch);
                trans.AddNewlyCreatedDBObject(hatch, true);
                hatch.AppendLoop(HatchLoopTypes.Default, ids);
                hatch.EvaluateHatch(true);
                if (!draw_order)
                {
                    bTableRecord.DowngradeOpen();
                    DrawOrderTable drawOrderTblRec = (DrawOrderTable)trans.GetObject(bTableRecord.DrawOrderTableId, OpenMode.ForWrite);
                    ObjectIdCollection ids1 = new ObjectIdCollection();
                    ids1.Add(hatch.Id);
                    drawOrderTblRec.MoveToBottom(ids1);
                }
                if (!no_commit)
                {
                    trans.Commit();
                }
                return hatch;
            }
        }


        /// <summary>
        /// Draws a filled dot of diameter outer_diameter as a closed two-vertex polyline whose
        /// width covers the whole disc.
        /// </summary>
        public Polyline drawDonut(vec center, double outer_diameter, LayerTableRecord Layer = null, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                // With no hole, r is a quarter of the diameter and the bulge is 1, so each segment
                // is a half circle.
                double inner_diameter = 0;
                double inner_radius = inner_diameter / 2;
                double outer_radius = outer_diameter / 2;
                double r = (outer_radius - inner_radius) / 2;
                double bulge = 1 - inner_radius / outer_radius;


                /////////////////////
                Polyline poly = new Polyline();
                // For outer_diameter 12 the vertices sit 3 either side of the centre, tracing a
                // circle of radius 3.
                poly.AddVertexAt(0, center.copy().translateX(outer_radius - r).pt2d(), bulge, 0, 0);
                poly.AddVertexAt(1, center.copy().translateX(-(outer_radius - r)).pt2d(), bulge, 0, 0);

                // The width of 6 in that example spreads 3 each side of that circle, covering
                // radius 0 to 6.
                poly.ConstantWidth = (outer_diameter - inner_diameter) / 2;
                ////////////////////////
                poly.Closed = true;
                if (Layer != null)
                {
                    poly.LayerId = Layer.Id;
                }

                if (!no_commit)
                {
                    bTableRecord.AppendEntity(poly);
                    trans.AddNewlyCreatedDBObject(poly, true);

                    trans.Commit();
                }

                return poly;
            }
        }




        /// <summary>
        /// Makes the named text style current only when it exists; otherwise the current style is
        /// unchanged.
        /// </summary>
        public void makeCurrentTextStyle(string style)
        {
            using (document.LockDocument())
            {
                using (Transaction gTrans = database.TransactionManager.StartTransaction())
                {
                    TextStyleTable lTable = gTrans.GetObject(database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
                    if (lTable.Has(style))
                    {
                        database.Textstyle = lTable[style];
                        gTrans.Commit();
                    }

                }

            }
        }

        /// <summary>
        /// Places text in the block of the current layout rather than in model space; height -1
        /// keeps the height the style gives, and center centres it on position after it is added.
        /// </summary>
        public DBText drawLayoutText(vec position, string Text, LayerTableRecord Layer = null, Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord style = null, double height = -1, bool center = false, double rotation = 0, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable blockTable = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForRead);
                /////////////////////////////////
                // Get the Layout Manager
                Autodesk.AutoCAD.DatabaseServices.LayoutManager lm = Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current;
                // Get the current layout
                ObjectId layoutId = lm.GetLayoutId(lm.CurrentLayout);
                // A current layout that does not open as a Layout returns null before any text is
                // made.
                Layout layout = trans.GetObject(layoutId, OpenMode.ForRead) as Layout;

                if (layout == null)
                {
                    return null;
                }
                BlockTableRecord space = trans.GetObject(layout.BlockTableRecordId, OpenMode.ForWrite) as BlockTableRecord;

                /////////////////////////////

                DBText dbtext = new DBText();
                dbtext.TextString = Text;
                dbtext.Position = position.pt();
                if (Layer != null)
                {
                    dbtext.LayerId = Layer.Id;
                }
                // rotation is added to the new text's default rotation, in radians.
                dbtext.Rotation = dbtext.Rotation + rotation;

                if (style != null)
                {
                    dbtext.TextStyleId = style.Id;
                    dbtext.WidthFactor = style.XScale;
                    dbtext.SetFromStyle();
                }
                // An explicit height is applied after the style, so it overrides the style's
                // height.
                if (height != -1)
                {
                    dbtext.Height = height;
                }
                if (!no_commit)
                {
                    space.AppendEntity(dbtext);
                    trans.AddNewlyCreatedDBObject(dbtext, true);

                    trans.Commit();
                }
                // Centering runs after the commit, since alignText measures the text and moves it
                // by ObjectId.
                if (center)
                {
                    this.alignText(dbtext);
                }
                return dbtext;
            }
        }

        /// <summary>
        /// Adds a DBText in model space. When dir is given, the rotation is replaced by dir's angle
        /// from +X about Z, and any rotation argument is ignored; center then centres it along dir.
        /// </summary>
        public DBText drawText(vec position, string Text, LayerTableRecord Layer = null, Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord style = null, bool center = false, double rotation = 0, vec dir = null, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                /////////////////////////////
                DBText dbtext = new DBText();
                dbtext.TextString = Text;
                dbtext.Position = position.pt();
                if (Layer != null)
                {
                    dbtext.LayerId = Layer.Id;
                }
                dbtext.Rotation = dbtext.Rotation + rotation;

                if (style != null)
                {
                    dbtext.TextStyleId = style.Id;
                    dbtext.WidthFactor = style.XScale;
                    dbtext.SetFromStyle();
                }
                if (dir != null)
                {
                    // GetAngleTo with Z as reference gives the counterclockwise angle from +X to
                    // dir, from 0 up to 2π.
                    double ang = Vector3d.XAxis.GetAngleTo(dir.vector3d(), Vector3d.ZAxis);
                    dbtext.Rotation = ang;
                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(dbtext);
                    trans.AddNewlyCreatedDBObject(dbtext, true);

                    trans.Commit();
                }
                // Without dir, centering is along X; with dir, alignText moves the text back by
                // half its width along dir.
                if (center && dir == null)
                {
                    this.alignText(dbtext);
                }
                if (center && dir != null)
                {
                    this.alignText(dbtext, "center+align", dir, -1);
                }
                return dbtext;
            }
        }
        /// <summary>
        /// Measures the width and height text would have in style, using a DBText that is never
        /// added to the drawing.
        /// </summary>
        public double[] measureTextDummy(string Text, TextStyleTableRecord style)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                /////////////////////////////
                DBText dbtext = new DBText();
                dbtext.TextString = Text;
                if (style != null)
                {
                    dbtext.TextStyleId = style.Id;
                    dbtext.WidthFactor = style.XScale;
                    dbtext.SetFromStyle();
                }
                var ext= this.MeasureText(dbtext);
                // The transaction is disposed without a commit, so nothing it opened for write is
                // changed.
                trans.Dispose();
                return ext;
            }
        }
        public void create_new_plot_style()
        {
            
        }
        /// <summary>
        /// Draws a two-arrow dimension leader between start and end with extension ticks, and
        /// optionally a label at the midpoint; the label is appended last, or null when there is
        /// none.
        /// </summary>
        public List<Entity> drawRebarLeader(vec start, vec end, double extension_length, string label = null, LayerTableRecord ExtLayer = null, LayerTableRecord DimLayer = null, DimStyleTableRecord dim_style = null, LayerTableRecord TextLayer = null, TextStyleTableRecord text_style = null, double deg = 0, int direction = 1, vec dir = null, bool no_commit = false)
        {
            DBText txt = null;
            if (label != null)
            {
                vec mid_pt = Vectors.midpoint(start, end);
                // dir1 is perpendicular to the segment and is the side the label is pushed toward
                // when no dir is given.
                vec dir1 = start.copy().sub(end).perpendicular2d().normalized();
                if (dir != null)
                {

                    // With dir the text takes dir's angle and is centred along it; this label is
                    // always committed, whatever no_commit is.
                    txt = this.drawText(mid_pt, label, TextLayer, text_style, true, 0, dir, false);
                }
                else
                {
                    txt = this.drawText(mid_pt, label, TextLayer, text_style, false, 0, null, false);
                    // Without dir the text is centred, turned by deg about the midpoint, then
                    // moved 10 × direction units along dir1.
                    this.alignText(txt, "center");
                    this.applyRotation(txt, deg, mid_pt);
                    this.alignText(txt, "offset", dir1, 10 * direction);
                }

            }
            List<Entity> l = this.drawDoubleLeader(start, end, extension_length, ExtLayer, DimLayer, dim_style, no_commit);
            l.Add(txt);
            return l;
        }

        /// <summary>
        /// Draws two leaders over the same segment in opposite directions, so there is an arrowhead
        /// at each end, plus an extension tick at each end; returns them as leader, leader, tick,
        /// tick.
        /// </summary>
        public List<Entity> drawDoubleLeader(vec start, vec end, double extension_length, LayerTableRecord ExtLayer = null, LayerTableRecord DimLayer = null, DimStyleTableRecord dim_style = null, bool no_commit = false)
        {

            Leader l1 = this.drawLeader(start, end, DimLayer, dim_style, null, no_commit);
            // The second leader is always committed, even when no_commit is true.
            Leader l2 = this.drawLeader(end, start, DimLayer, dim_style, null, false);
            // Both ticks are perpendicular to the segment and centred on its end points.
            Line l3 = this.drawExtension(start, start.copy().sub(end).perpendicular2d(), extension_length, ExtLayer, no_commit);
            Line l4 = this.drawExtension(end, start.copy().sub(end).perpendicular2d(), extension_length, ExtLayer, no_commit);
            return new List<Entity>()
            {
                l1, l2, l3, l4
            };
        }

        /// <summary>
        /// One-arrow version of drawDoubleLeader: one leader from start to end and one tick at
        /// start.
        /// </summary>
        public Entity[] drawSingleLeader(vec start, vec end, double extension_length, LayerTableRecord ExtLayer = null, LayerTableRecord DimLayer = null, DimStyleTableRecord dim_style = null, bool no_commit = false)
        {

            Leader l1 = this.drawLeader(start, end, DimLayer, dim_style, null, no_commit);
            Line l3 = this.drawExtension(start, start.copy().sub(end).perpendicular2d(), extension_length, ExtLayer, no_commit);
            return new Entity[]
            {
                l1, l3
            };
        }

        /// <summary>
        /// Draws a line of the given length centred on start along dir; for length 100 it runs from
        /// 50 before start to 50 after along dir.
        /// </summary>
        public Line drawExtension(vec start, vec dir, double length, LayerTableRecord ExtLayer = null, bool no_commit = false)
        {
            vec dir1 = dir.normalized();
            return this.drawLine(start.copy().add(dir1.copy().scale(length / 2)), start.copy().add(dir1.copy().scale(-length / 2)), ExtLayer, no_commit);
        }

        /// <summary>
        /// Builds a leader through start and end, plus extend when given, with an arrowhead, and
        /// applies the layer and dim style when they are not null.
        /// </summary>
        public Leader drawLeader(vec start, vec end, LayerTableRecord Layer = null, DimStyleTableRecord dim_style = null, vec extend = null, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                /////////////////////
                Leader leader = new Leader();
                leader.AppendVertex(start.pt());
                leader.AppendVertex(end.pt());
                if (extend != null)
                {
                    leader.AppendVertex(extend.pt());
                }
                leader.HasArrowHead = true;
                if (Layer != null)
                {
                    leader.LayerId = Layer.Id;
                }
                if (dim_style != null)
                {
                    leader.DimensionStyle = dim_style.Id;
                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(leader);
                    trans.AddNewlyCreatedDBObject(leader, true);

                    trans.Commit();
                }

                return leader;
            }
        }

        /// <summary>
        /// Adds an aligned dimension between start and end, optionally shifted sideways by offset,
        /// with an optional text override, layer, text style and dim style.
        /// </summary>
        public AlignedDimension drawDim(vec start, vec end, string Text = null, double offset = 0, LayerTableRecord Layer = null, DimStyleTableRecord dim_style = null, Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord style = null, bool always_center = false, bool no_commit = false, bool short_center = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                vec start1 = start;
                vec end1 = end;
                // A nonzero offset moves both measured points by offset along the perpendicular,
                // so the dimension sits beside the geometry instead of on it.
                if (offset != 0)
                {
                    vec perp = start.copy().sub(end).perpendicular2d();
                    start1 = start.copy().add(perp.normalized().scale(offset));
                    end1 = end.copy().add(perp.normalized().scale(offset));
                }

                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                /////////////////////
                AlignedDimension dim = new AlignedDimension();
                dim.XLine1Point = start1.pt();
                dim.XLine2Point = end1.pt();
                // The dimension line is placed through the midpoint of the two measured points.
                dim.DimLinePoint = start1.pt() + (end1.pt() - start1.pt()) / 2;
                if (Text != null)
                {
                    dim.DimensionText = Text;
                }
                if (Layer != null)
                {
                    dim.LayerId = Layer.Id;
                }
                if (style != null)
                {
                    dim.TextStyleId = style.Id;
                }
                if (dim_style != null)
                {
                    dim.DimensionStyle = dim_style.Id;
                }
                // short_center overrides the style for this dimension only: text centred, above
                // the line, forced between the extension lines, with a 0.18 gap and no forced line
                // inside.
                if (short_center)
                {
                    dim.Dimjust = 0;
                    dim.Dimtad = 1;
                    dim.Dimtix = true;
                    dim.Dimgap = 0.18;
                    dim.Dimtofl = false;

                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(dim);
                    trans.AddNewlyCreatedDBObject(dim, true);
                    /**************** COMMIT TRANSACTION ******************/
                    trans.Commit();
                }

                return dim;
            }
        }

        /// <summary>
        /// Rotates entity by rotation radians, counterclockwise about the Z axis through center;
        /// with no_commit the change is rolled back.
        /// </summary>
        public Entity applyRotation(Entity entity, double rotation, vec center, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;


                /////////////////////////////

                Entity ent = (Entity)trans.GetObject(entity.Id, OpenMode.ForWrite);

                Matrix3d matrix3D = Matrix3d.Rotation(rotation, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, center.pt());

                /******************* MODIFY ENTITY *********************/
                entity.TransformBy(matrix3D);
                if (!no_commit)
                {
                    trans.Commit();
                }

                return entity;
            }
        }
        /// <summary>
        /// Draws a section mark: a line from start to end, an end tick of length height, a shorter
        /// tick 0.7 × height back from end and a label past its tip; returns the three lines and
        /// the text.
        /// </summary>
        public Entity[] drawSectionMark(vec start, vec end, double height, string label, LayerTableRecord Layer = null, LayerTableRecord text_layer = null, TextStyleTableRecord style = null, double angular_offset = Math.PI / 2, int normal = 1, double text_translate_f = 1, vec t_dir = null, bool no_commit = false, int flip = 0)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                vec dir2 = end.copy().sub(start).normalized();
                // normal (1 or -1) picks the side of the line the ticks and label go on.
                vec dir1 = dir2.perpendicular2d().scale(normal);
                ///////////////////////
                Line l1 = new Line(start.pt(), end.pt());
                Line l2 = new Line(end.pt(), end.copy().add(dir1.copy().scale(height)).pt());
                // For height 100 the second tick starts 70 back from end and is 60 long.
                vec label_end = end.copy().add(dir2.copy().scale(-height * 0.7));
                Line l3 = new Line(label_end.pt(), label_end.copy().add(dir1.copy().scale(height * 0.6)).pt());
                // The label goes 50 drawing units past the tip of the second tick, on the tick
                // side.
                vec text_pos = label_end.copy().add(dir1.copy().scale(height * 0.6)).add(dir1.copy().scale(50));

                // angular_offset minus the angle between +Y and the line direction; it is used
                // only when t_dir is null, to turn the text.
                double angle12 = angular_offset - Vectors.get_vector_angle(new vec(0, 1, 0), dir2);
                // The text is drawn and committed before the lines are added; t_dir, when given,
                // sets its angle directly.
                DBText text = this.drawText(text_pos, label, text_layer, style, false, 0, t_dir, no_commit);
                if (t_dir == null)
                {
                    this.applyRotation(text, angle12, text_pos);
                    this.alignText(text, "center+align", dir2, -1 * text_translate_f);
                }
                // A nonzero flip moves the text along the tick side by its height times flip, or
                // the other way when flip is negative.
                if (flip != 0)
                {
                    this.alignText(text, "center+alignY", dir1, 2 * flip);
                }

                //////////////////
                if (Layer != null)
                {
                    l1.LayerId = Layer.Id;
                    l2.LayerId = Layer.Id;
                    l3.LayerId = Layer.Id;
                }
                // With no_commit the lines are returned unappended and the transaction ends
                // without committing.
                if (no_commit) { return new Entity[] { l1, l2, l3, text }; }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(l1);
                    bTableRecord.AppendEntity(l2);
                    bTableRecord.AppendEntity(l3);
                    trans.AddNewlyCreatedDBObject(l1, true);
                    trans.AddNewlyCreatedDBObject(l2, true);
                    trans.AddNewlyCreatedDBObject(l3, true);
                    trans.Commit();
                }


                return new Entity[] { l1, l2, l3, text };
            }
        }


        /// <summary>
        /// Draws one line in model space on Layer when given; with no_commit it is built but not
        /// appended.
        /// </summary>
        public Line drawLine(vec start, vec end, LayerTableRecord Layer = null, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                /////////////////////
                Line l = new Line(start.pt(), end.pt());
                if (Layer != null)
                {
                    l.LayerId = Layer.Id;
                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(l);
                    trans.AddNewlyCreatedDBObject(l, true);

                    trans.Commit();
                }

                return l;
            }
        }

        /// <summary>
        /// Erases the object with that id in a transaction without a document lock.
        /// </summary>
        public void deleteObject(ObjectId id)
        {
            ///////////////////////////////
            using (Transaction gTrans = this.create_transaction())
                {
                gTrans.GetObject(id, OpenMode.ForWrite).Erase();
                gTrans.Commit();
                ////////////////////////////////
            }
        }

        /// <summary>
        /// Erases every entity in the array by its id and commits once for all of them.
        /// </summary>
        public void deleteObjects(Entity[] entities)
        {
            ///////////////////////////////
            using (Transaction gTrans = this.create_transaction())
            {
                foreach (Entity ent in entities)
                {
                    gTrans.GetObject(ent.Id, OpenMode.ForWrite).Erase();
                }
                gTrans.Commit();
                ////////////////////////////////
            }
        }

        /// <summary>
        /// Draws a circle of the given radius around center on Layer when given.
        /// </summary>
        public Circle drawCircle(vec center, double radius, LayerTableRecord Layer = null, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                /////////////////////
                Circle l = new Circle();
                l.Center = center.pt();
                l.Radius = radius;
                if (Layer != null)
                {
                    l.LayerId = Layer.Id;
                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(l);
                    trans.AddNewlyCreatedDBObject(l, true);

                    trans.Commit();
                }

                return l;
            }
        }


        /// <summary>
        /// Adds the points as an open polyline, in the given order, in model space.
        /// </summary>
        public Polyline drawPolyline(vec[] vectors, LayerTableRecord Layer = null, double width = 0, double bulge = 0, bool no_commit = false)
        {
            using (Transaction trans = this.create_transaction())
            {
                using DocumentLock docLock = no_commit ? null : document.LockDocument();
                BlockTable bTable = trans.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord bTableRecord = trans.GetObject(bTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                /////////////////////
                Polyline poly = new Polyline();
                int i = 0;
                foreach (vec v in vectors)
                {
                    // Each vertex gets the same bulge and the same start and end width, so a
                    // nonzero bulge curves every segment alike.
                    poly.AddVertexAt(i, v.pt2d(), bulge, width, width);
                    i++;
                }
                if (Layer != null)
                {
                    poly.LayerId = Layer.Id;
                }
                if (!no_commit)
                {
                    bTableRecord.AppendEntity(poly);
                    trans.AddNewlyCreatedDBObject(poly, true);
                    trans.Commit();
                }

                return poly;
            }
        }


        public class selection
        {
            private SelectionSet acadObject;

            public selection() { }
        }


    }
}
