/*
 * Defines serializable records for concrete sections, columns, storeys, footings and stub columns,
 * and settings objects for section, column, footing, general and slab drawings that hold the
 * layer, text style and dimension style names to draw with, alongside numeric defaults. In each
 * settings class, init sets preferred names and then calls load_settings for the non-name
 * defaults. import can copy the named items from a template file through DrawingLibrary, then
 * clean swaps any name the current drawing lacks for its first available entry. Stringify writes
 * public fields with Json.NET. The layer order and match classes store lists of JSON strings and
 * rebuild cleaned objects from them. The TempData classes snapshot layer, text style and dimension
 * style records so they can be serialized and rebuilt as new records.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace StructCAD
{
    /// <summary>
    /// Only groups the nested types; the outer class has no fields or methods of its own.
    /// </summary>
    public class settings
    {
        /// <summary>
        /// One cross-section definition with two dimensions and reinforcement kept as text such as
        /// "4T16" or "R8-150". Nothing here parses or checks these strings, so code that draws from
        /// them must read the format itself.
        /// </summary>
        public class section_data
        {
            public int id;
            public string name;
            public string main_bars_str;
            public string side_bars_str;
            public string middle_bars_str;
            public string links_str;
            public string link_type_str;
            public string element_type_str;
            public double dim1 = 0;
            public double dim2 = 0;
            public string type_name = "";

            /// <summary>
            /// Parameter order differs from field order: member_type fills element_type_str and
            /// type fills type_name. Only the first six arguments are required. For example,
            /// section_data(1, "S1", m, t, 300, 300) gets main_bars_str "4T16", side and middle
            /// bars "0T16", links "R8-150" and link_type_str "Double".
            /// </summary>
            public section_data(int id, string name, string member_type, string type, double dim1, double dim2, string main = "4T16", string side_bars = "0T16", string middle_bars = "0T16", string links = "R8-150", string link_type = "Double")
            {
                this.name = name;
                this.id = id;
                this.main_bars_str = main;
                this.side_bars_str = side_bars;
                this.middle_bars_str = middle_bars;
                this.links_str = links;
                this.link_type_str = link_type;
                this.element_type_str = member_type;
                this.type_name = type;
                this.dim1 = dim1; this.dim2 = dim2;
            }
        }

        /// <summary>
        /// A named column with its storeys held as an array of strings.
        /// </summary>
        public class column_data
        {
            public int id;
            public string name;
            public string[] storeys;
            public column_data(int id, string name, string[] storeys)
            {
                this.id = id;
                this.name = name;
                // Stores the caller's array reference, not a copy, so later changes to that array
                // show through this object.
                this.storeys = storeys;
            }
        }

        /// <summary>
        /// One storey with height, kicker, slab depths on each side, and bottom and top beam sizes.
        /// section_id is a string while section_data.id is an int, so code matching the two must
        /// convert one side.
        /// </summary>
        public class storey_data
        {
            public int id;
            public string name;
            public string section_id;
            public double height = 0;
            public double kicker = 75;
            public double slab_depth_left = 150;
            public double slab_depth_right = 150;
            public double bottom_beam_width = 200;
            public double bottom_beam_depth = 400;
            public double top_beam_width = 200;
            public double top_beam_depth = 400;
            public bool has_top_slab = false;
            public double top_slab_depth_left = 150;
            public double top_slab_depth_right = 150;
            public double storey_offset = 0;

            /// <summary>
            /// Every optional parameter equals its field initializer. So storey_data(1, "G") gives
            /// height 0, kicker 75, both slab depths 150, 200 by 400 beams top and bottom, no top
            /// slab, top slab depths 150 and offset 0. section_id stays null.
            /// </summary>
            public storey_data(int id, string name, string sec = null, double height = 0, double kicker = 75, double slab_depth_left = 150, double slab_depth_right = 150, double bottom_beam_width = 200, double bottom_beam_depth = 400, double top_beam_width = 200, double top_beam_depth = 400, bool has_top_slab = false, double top_slab_depth_left = 150,double top_slab_depth_right = 150, double storey_offset = 0)
            {
                this.id = id;
                this.name = name;
                this.section_id = sec;
                this.height = height;
                this.kicker = kicker;
                this.slab_depth_left = slab_depth_left;
                this.slab_depth_right = slab_depth_right;
                // Depth is assigned before width here, the reverse of the parameter order; each
                // still lands in its own field.
                this.bottom_beam_depth = bottom_beam_depth;
                this.bottom_beam_width = bottom_beam_width;
                this.top_beam_depth = top_beam_depth;
                this.top_beam_width = top_beam_width;
                this.has_top_slab = has_top_slab;
                this.top_slab_depth_left = top_slab_depth_left;
                this.top_slab_depth_right = top_slab_depth_right;
                this.storey_offset = storey_offset;
            }
        }

        /// <summary>
        /// Section drawing settings: nine layer and style names, all starting as "0", and the
        /// cover. The column, footing, general and slab classes repeat the same init,
        /// load_settings, import, clean and check_value pattern.
        /// </summary>
        public class section_settings
        {
            public string struct_layer = "0";
            public string label_layer = "0";
            public string label_text_style = "0";
            public string steel_layer = "0";
            public string dim_layer = "0";
            public string dim_style = "0";
            public string text_style = "0";
            public string text_layer = "0";
            public string hatch_style = "0";
            public double cover = 25.0;

            /// <summary>
            /// Sets the preferred names first and the numeric default second. The names are not
            /// checked against the drawing here, so import or clean should run before the names are
            /// used.
            /// </summary>
            public void init(DrawingLibrary lib)
            {
                struct_layer = "Structure";
                label_layer = "Text-50";
                label_text_style = "Text-50";

                steel_layer = "Steel";

                dim_layer = "Dimension";
                dim_style = "Dim-25";
                text_style = "Text-25";
                text_layer = "Text-25";

                hatch_style = "Hatch";
                load_settings();
            }

            /// <summary>
            /// Restores only cover to 25 and leaves every name alone, so numbers can be reset
            /// without undoing the user's layer choices.
            /// </summary>
            public void load_settings()
            {
                cover = 25;
            }

            /// <summary>
            /// Json.NET writes every public field, so a field added to this class also appears in
            /// the saved text.
            /// </summary>
            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }

            /// <summary>
            /// When check (the layers box) is set, copies each referenced layer, text style and
            /// dimension style from the template file into the current drawing, passing the shared
            /// count dictionary to every call.
            /// </summary>
            public void import(DrawingLibrary lib, string file_path, bool check, Dictionary<string, int> count)
            {
                // With the box cleared nothing is copied, but names are still matched to the
                // drawing. After that, no field holds a name missing from a non-empty table of its
                // kind.
                if (!check) { clean(lib); return; }
                lib.CopyLayerFromFile(struct_layer, file_path, count);
                lib.CopyLayerFromFile(label_layer, file_path, count);
                lib.CopyLayerFromFile(steel_layer, file_path, count);
                lib.CopyLayerFromFile(dim_layer, file_path, count);
                lib.CopyLayerFromFile(text_layer, file_path, count);
                // hatch_style is copied as a layer and later checked against the layer list, not
                // treated as a hatch pattern.
                lib.CopyLayerFromFile(hatch_style, file_path, count);

                lib.CopyTextStyleFromFile(text_style, file_path, count);
                lib.CopyTextStyleFromFile(label_text_style, file_path, count);

                lib.CopyDimStyleFromFile(dim_style, file_path, count);
                // Runs after the copies, so a name the template also lacked falls back to the
                // drawing's first entry.
                clean(lib);
            }

            /// <summary>
            /// Reads each table once from lib and maps every name field through check_value against
            /// the list of its own kind: layers, text styles or dimension styles. The order of each
            /// list decides the fallback, since check_value picks index 0.
            /// </summary>
            public void clean(DrawingLibrary lib)
            {
                List<string> layers = lib.GetLayers();
                List<string> textStyles = lib.GetTextStyles();
                List<string> dimStyles = lib.GetDimStyles();

                struct_layer = check_value(struct_layer, layers);
                label_layer = check_value(label_layer, layers);
                label_text_style = check_value(label_text_style, textStyles);
                steel_layer = check_value(steel_layer, layers);
                dim_layer = check_value(dim_layer, layers);
                dim_style = check_value(dim_style, dimStyles);
                text_style = check_value(text_style, textStyles);
                text_layer = check_value(text_layer, layers);
                hatch_style = check_value(hatch_style, layers);
            }

            /// <summary>
            /// Returns layer when the list contains it, and the first item when it is null or
            /// absent. With an empty list the input comes back unchanged, even if it is null. For
            /// example, with ["0", "Steel"], "Steel" stays "Steel" and "Dimension" becomes "0".
            /// List.Contains compares strings ordinally and case-sensitively, so "steel" also
            /// becomes "0".
            /// </summary>
            public string check_value(string layer, List<string> layers)
            {
                if (layers.Count > 0)
                {
                    if (layer is null)
                        return layers[0];
                    else if (layers.Contains(layer))
                        return layer;
                    else
                        return layers[0];
                }
                else
                    return layer;
            }
        }

        /// <summary>
        /// Column drawing settings: the section set of names plus kicker layer, leader layer and
        /// section text style, and the values cover, no_repeat_section and overlap_factor.
        /// </summary>
        public class column_settings
        {
            public string struct_layer = "0";
            public string label_layer = "0";
            public string label_text_style = "0";
            public string steel_layer = "0";
            public string dim_layer = "0";
            public string dim_style = "0";
            public string text_style = "0";
            public string text_layer = "0";
            public string hatch_style = "0";
            public string kicker_layer = "0";
            public string leader_layer = "0";
            public string section_text_style = "0";
            public double cover = 25.0;
            public bool no_repeat_section = false;
            public double overlap_factor = 50;
            /// <summary>
            /// Same order as the section class: twelve names first, then load_settings for the
            /// three non-name values.
            /// </summary>
            public void init(DrawingLibrary lib)
            {
                struct_layer = "Structure";
                label_layer = "Text-50";
                label_text_style = "Text-50";

                steel_layer = "Steel";

                dim_layer = "Dimension";
                dim_style = "Dim-25";
                text_style = "Text-25";
                text_layer = "Text-25";

                hatch_style = "Hatch";

                kicker_layer = "Kicker";
                leader_layer = "Leader";
                section_text_style = "Text-50";
                load_settings();
            }

            /// <summary>
            /// Resets cover to 25, no_repeat_section to false and overlap_factor to 50, leaving all
            /// names untouched.
            /// </summary>
            public void load_settings()
            {
                cover = 25;
                no_repeat_section = false;
                overlap_factor = 50;
            }

            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }

            /// <summary>
            /// When check is set, copies eight layers (hatch_style among them), three text styles
            /// and one dimension style, then runs clean on all twelve names. When check is cleared,
            /// only clean runs.
            /// </summary>
            public void import(DrawingLibrary lib, string file_path, bool check, Dictionary<string, int> count)
            {
                if (!check) { clean(lib); return; }
                lib.CopyLayerFromFile(struct_layer, file_path, count);
                lib.CopyLayerFromFile(label_layer, file_path, count);
                lib.CopyLayerFromFile(leader_layer, file_path, count);
                lib.CopyLayerFromFile(kicker_layer, file_path, count);
                lib.CopyLayerFromFile(steel_layer, file_path, count);
                lib.CopyLayerFromFile(dim_layer, file_path, count);
                lib.CopyLayerFromFile(text_layer, file_path, count);
                lib.CopyLayerFromFile(hatch_style, file_path, count);

                lib.CopyTextStyleFromFile(text_style, file_path, count);
                lib.CopyTextStyleFromFile(section_text_style, file_path, count);
                lib.CopyTextStyleFromFile(label_text_style, file_path, count);

                lib.CopyDimStyleFromFile(dim_style, file_path, count);
                clean(lib);
            }

            /// <summary>
            /// Matches all twelve name fields, each against the list for its own table kind.
            /// </summary>
            public void clean(DrawingLibrary lib)
            {
                List<string> layers = lib.GetLayers();
                List<string> textStyles = lib.GetTextStyles();
                List<string> dimStyles = lib.GetDimStyles();

                struct_layer = check_value(struct_layer, layers);
                label_layer = check_value(label_layer, layers);
                leader_layer = check_value(leader_layer, layers);
                label_text_style = check_value(label_text_style, textStyles);
                steel_layer = check_value(steel_layer, layers);
                dim_layer = check_value(dim_layer, layers);
                kicker_layer = check_value(kicker_layer, layers);
                dim_style = check_value(dim_style, dimStyles);
                text_style = check_value(text_style, textStyles);
                section_text_style = check_value(section_text_style, textStyles);
                text_layer = check_value(text_layer, layers);
                hatch_style = check_value(hatch_style, layers);
            }

            /// <summary>
            /// Same rule as section_settings.check_value. Each settings class has its own copy, so
            /// a change to the fallback rule must be made in every copy.
            /// </summary>
            public string check_value(string layer, List<string> layers)
            {
                if (layers.Count > 0)
                {
                    if (layer is null)
                        return layers[0];
                    else if (layers.Contains(layer))
                        return layer;
                    else
                        return layers[0];
                }
                else
                    return layer;
            }
        }

        /// <summary>
        /// A footing with plan length and width, depth, min_depth, stub column names, and four bar
        /// values B1, B2, T1 and T2, each paired with a spacing; has_top_bars sits beside the T
        /// pair.
        /// </summary>
        public class footing_data
        {
            public int id;
            public string name;
            public string[] stubs;
            public bool has_top_bars;
            public double length = 1000;
            public double width = 1000;
            public double depth = 1000;
            public double min_depth = 1200;
            public double B1 = 12;
            public double B2 = 12;
            public double T1 = 12;
            public double T2 = 12;
            public double B1_spacing = 250;
            public double B2_spacing = 250;
            public double T1_spacing = 250;
            public double T2_spacing = 250;

            /// <summary>
            /// Every value must be supplied, because this constructor has no optional parameters.
            /// Json.NET also deserializes through this constructor, so the field initializers never
            /// survive: a key missing from the JSON gives 0.
            /// </summary>
            public footing_data(int id, string name, string[] stubs, double B1, double B2, double B1_spacing, double B2_spacing, bool has_top_bars, double T1, double T2, double T1_spacing, double T2_spacing, double length, double width, double depth, double min_depth)
            {
                this.id = id;
                this.name = name;
                this.stubs = stubs;
                this.has_top_bars = has_top_bars;
                // Values are assigned by name, but callers pass them by position in the
                // interleaved order B1, B2, B1_spacing, B2_spacing, has_top_bars, T1, T2,
                // T1_spacing, T2_spacing, so a swapped pair would not be caught.
                this.B1 = B1; this.B2 = B2; this.T1 = T1; this.T2 = T2;
                this.T1_spacing = T1_spacing; this.T2_spacing = T2_spacing; this.B1_spacing = B1_spacing; this.B2_spacing = B2_spacing;
                this.length = length; this.width = width; this.depth = depth;
                this.min_depth = min_depth;
            }
        }

        /// <summary>
        /// A stub column record with plan position x and y, a section reference string and a kicker
        /// height.
        /// </summary>
        public class stub_column_data
        {
            public int id;
            public string name;
            public string section_id;
            public double kicker = 75;
            /// <summary>
            /// storey_offset has no constructor parameter, so objects built through the constructor
            /// start at 0 until a caller sets the field.
            /// </summary>
            public double storey_offset = 0;

            public double x;
            public double y;
            /// <summary>
            /// sec defaults to null, which leaves section_id unset; kicker defaults to 75, like
            /// storey_data.
            /// </summary>
            public stub_column_data(int id, string name, double x, double y, string sec = null, double kicker = 75)
            {
                this.id = id;
                this.name = name;
                this.section_id = sec;
                this.kicker = kicker;
                this.x = x; this.y = y;
            }
        }

        /// <summary>
        /// Footing drawing settings: thirteen names, hatch scales and patterns for hardcore and
        /// blinding, layer thicknesses, a subgrade option, and description strings.
        /// </summary>
        public class footing_settings
        {
            public string struct_layer = "0";
            public string label_layer = "0";
            public string label_text_style = "0";
            public string steel_layer = "0";
            public string dim_layer = "0";
            public string dim_style = "0";
            public string text_style = "0";
            public string text_layer = "0";
            public string hatch_style = "0";
            public string hardcore_layer = "0";
            public string kicker_layer = "0";
            public string leader_layer = "0";
            public string section_text_style = "0";
            /// <summary>
            /// Cover starts at 50 here, twice the 25 used by the other settings classes, and
            /// load_settings restores 50.
            /// </summary>
            public double cover = 50.0;
            public bool has_subgrade_fill = false;
            public double subgrade_scale = 175;
            public double subgrade_fill_height = 300;
            public double hardcore_scale = 150;
            public string hardcore_pattern = "GRAVEL";
            public double blinding_scale = 10;
            public string blinding_pattern = "AR-CONC";
            public double rebar_scaling = 2;
            public double blinding = 50;
            public double hardcore = 150;
            public double slab_depth = 150;

            /// <summary>
            /// The descriptions are fixed text and are not built from the numbers. Setting hardcore
            /// to 200 still leaves hardcore_description reading 150 mm until it is edited too.
            /// </summary>
            public string min_depth_description = "To Be Determined on site";
            public string floor_slab_description = "150 mm Thick RC Slab";
            public string hardcore_description = "150 mm Thick Hardcore Layer";
            public string blinding_description = "50 mm Thick Concrete Blinding";
            public string subgrade_description = "300 mm Well Compacted Subgrade";
            public double min_depth = 1200;

            /// <summary>
            /// Sets thirteen names, including hardcore_layer, before the numeric and text defaults.
            /// </summary>
            public void init(DrawingLibrary lib)
            {
                struct_layer = "Structure";
                label_layer = "Text-50";
                label_text_style = "Text-50";

                steel_layer = "Steel";

                dim_layer = "Dimension";
                dim_style = "Dim-25";
                text_style = "Text-25";
                text_layer = "Text-25";

                hatch_style = "Hatch";

                kicker_layer = "Kicker";
                leader_layer = "Leader";
                section_text_style = "Text-50";
                hardcore_layer = "HardcoreFill";
                load_settings();
            }

            /// <summary>
            /// Resets every numeric value except min_depth, and every flag, pattern and description.
            /// The layer and style names set by init are left alone.
            /// </summary>
            public void load_settings()
            {
                cover = 50;
                has_subgrade_fill = false;
                subgrade_scale = 175;
                subgrade_fill_height = 300;
                hardcore_scale = 150;
                hardcore_pattern = "GRAVEL";

                blinding_scale = 10;
                blinding_pattern = "AR-CONC";

                rebar_scaling = 2;
                blinding = 50;
                hardcore = 150;
                slab_depth = 150;

                min_depth_description = "To Be Determined on site";
                floor_slab_description = "150 mm Thick RC Slab";
                hardcore_description = "150 mm Thick Hardcore Layer";
                blinding_description = "50 mm Thick Concrete Blinding";
                subgrade_description = "300 mm Well Compacted Subgrade";
            }

            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }

            /// <summary>
            /// When check is set, copies nine layers (hardcore_layer among them), three text styles
            /// and one dimension style before clean. hardcore_pattern and blinding_pattern are
            /// neither copied nor checked.
            /// </summary>
            public void import(DrawingLibrary lib, string file_path, bool check, Dictionary<string, int> count)
            {
                if (!check) { clean(lib); return; }
                lib.CopyLayerFromFile(struct_layer, file_path, count);
                lib.CopyLayerFromFile(label_layer, file_path, count);
                lib.CopyLayerFromFile(leader_layer, file_path, count);
                lib.CopyLayerFromFile(hardcore_layer, file_path, count);
                lib.CopyLayerFromFile(kicker_layer, file_path, count);
                lib.CopyLayerFromFile(steel_layer, file_path, count);
                lib.CopyLayerFromFile(dim_layer, file_path, count);
                lib.CopyLayerFromFile(text_layer, file_path, count);
                lib.CopyLayerFromFile(hatch_style, file_path, count);

                lib.CopyTextStyleFromFile(text_style, file_path, count);
                lib.CopyTextStyleFromFile(section_text_style, file_path, count);
                lib.CopyTextStyleFromFile(label_text_style, file_path, count);

                lib.CopyDimStyleFromFile(dim_style, file_path, count);
                clean(lib);
            }

            /// <summary>
            /// Matches all thirteen name fields that init sets, each against its own table kind.
            /// </summary>
            public void clean(DrawingLibrary lib)
            {
                List<string> layers = lib.GetLayers();
                List<string> textStyles = lib.GetTextStyles();
                List<string> dimStyles = lib.GetDimStyles();

                struct_layer = check_value(struct_layer, layers);
                label_layer = check_value(label_layer, layers);
                leader_layer = check_value(leader_layer, layers);
                label_text_style = check_value(label_text_style, textStyles);
                steel_layer = check_value(steel_layer, layers);
                dim_layer = check_value(dim_layer, layers);
                kicker_layer = check_value(kicker_layer, layers);
                dim_style = check_value(dim_style, dimStyles);
                text_style = check_value(text_style, textStyles);
                section_text_style = check_value(section_text_style, textStyles);
                text_layer = check_value(text_layer, layers);
                hatch_style = check_value(hatch_style, layers);
                hardcore_layer = check_value(hardcore_layer, layers);
            }

            /// <summary>
            /// Same fallback rule as the other check_value copies.
            /// </summary>
            public string check_value(string layer, List<string> layers)
            {
                if (layers.Count > 0)
                {
                    if (layer is null)
                        return layers[0];
                    else if (layers.Contains(layer))
                        return layer;
                    else
                        return layers[0];
                }
                else
                    return layer;
            }
        }

        /// <summary>
        /// Settings for the whole drawing: units, cover, and names for gridlines, viewports,
        /// leaders and grid text, next to the shared structure, steel, dimension, text and hatch
        /// names. It has no label layer or label text style.
        /// </summary>
        public class general_settings
        {
            public string units = "mm";
            public string struct_layer = "0";
            public string steel_layer = "0";
            public string dim_layer = "0";
            public string dim_style = "0";
            public string text_style = "0";
            public string text_layer = "0";
            public string hatch_style = "0";
            public string gridline_layer = "0";
            public string viewport_layer = "0";
            public string leader_layer = "0";
            public string section_text_style = "0";
            public string grid_text_style = "0";
            public double cover = 25.0;

            /// <summary>
            /// Writes units and cover together with the twelve names.
            /// </summary>
            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }

            /// <summary>
            /// Sets twelve names, then units and cover through load_settings. units is a plain
            /// string defaulting to "mm", and nothing here converts values by it.
            /// </summary>
            public void init(DrawingLibrary lib)
            {
                struct_layer = "Structure";

                steel_layer = "Steel";

                dim_layer = "Dimension";
                dim_style = "Dim-25";
                text_style = "Text-25";
                text_layer = "Text-25";

                hatch_style = "Hatch";

                leader_layer = "Leader";
                section_text_style = "Text-50";
                gridline_layer = "GridLine";
                viewport_layer = "ViewPort";
                grid_text_style = "Text-100";
                load_settings();
            }

            public void load_settings()
            {
                units = "mm";
                cover = 25;
            }

            /// <summary>
            /// When check is set, copies eight layers, three text styles and one dimension style,
            /// then runs clean. units and cover are not touched by import or clean.
            /// </summary>
            public void import(DrawingLibrary lib, string file_path, bool check, Dictionary<string, int> count)
            {
                if (!check) { clean(lib); return; }
                lib.CopyLayerFromFile(struct_layer, file_path, count);
                lib.CopyLayerFromFile(viewport_layer, file_path, count);
                lib.CopyLayerFromFile(leader_layer, file_path, count);
                lib.CopyLayerFromFile(gridline_layer, file_path, count);
                lib.CopyLayerFromFile(steel_layer, file_path, count);
                lib.CopyLayerFromFile(dim_layer, file_path, count);
                lib.CopyLayerFromFile(text_layer, file_path, count);
                lib.CopyLayerFromFile(hatch_style, file_path, count);

                lib.CopyTextStyleFromFile(text_style, file_path, count);
                lib.CopyTextStyleFromFile(section_text_style, file_path, count);
                lib.CopyTextStyleFromFile(grid_text_style, file_path, count);

                lib.CopyDimStyleFromFile(dim_style, file_path, count);
                clean(lib);
            }

            /// <summary>
            /// All twelve name fields go through check_value; units is never checked.
            /// </summary>
            public void clean(DrawingLibrary lib)
            {
                List<string> layers = lib.GetLayers();
                List<string> textStyles = lib.GetTextStyles();
                List<string> dimStyles = lib.GetDimStyles();

                struct_layer = check_value(struct_layer, layers);
                viewport_layer = check_value(viewport_layer, layers);
                leader_layer = check_value(leader_layer, layers);
                steel_layer = check_value(steel_layer, layers);
                dim_layer = check_value(dim_layer, layers);
                dim_style = check_value(dim_style, dimStyles);
                text_style = check_value(text_style, textStyles);
                section_text_style = check_value(section_text_style, textStyles);
                grid_text_style = check_value(grid_text_style, textStyles);
                text_layer = check_value(text_layer, layers);
                hatch_style = check_value(hatch_style, layers);
                gridline_layer = check_value(gridline_layer, layers);
            }

            public string check_value(string layer, List<string> layers)
            {
                if (layers.Count > 0)
                {
                    if (layer is null)
                        return layers[0];
                    else if (layers.Contains(layer))
                        return layer;
                    else
                        return layers[0];
                }
                else
                    return layer;
            }
        }

        /// <summary>
        /// Slab drawing settings: names, geometry (thickness, rib width, edge space, maxpan), four
        /// edge beam widths, four bar sets with size, spacing, label and on/off flag, hook and
        /// hogging factors, and flags for labelling, hooks, solid slab and secondary slab.
        /// </summary>
        public class slab_settings
        {
            public string struct_layer = "0";
            public string steel_layer = "0";
            public string maxpan_layer = "0";
            public string dim_style = "0";
            public string text_style = "0";
            public string text_layer = "0";
            public string leader_layer = "0";
            public double cover = 25;
            public double thickness = 200;
            public double rib_width = 125;
            public double edge_space = 150;
            public double maxpan = 300;
            public bool use_short_slab = true;
            public bool edge1_discontinous = true;
            public bool edge2_discontinous = true;
            /// <summary>
            /// label is free text and is not rebuilt from thickness or is_solid_slab, so it must be
            /// edited in step with them.
            /// </summary>
            public string label = "200 mm Thick RC Solid Slab";
            public bool has_label = true;
            public double left_beam = 200;
            public double right_beam = 200;
            public double top_beam = 200;
            public double bottom_beam = 200;
            public double B1 = 12;
            public double B2 = 12;
            public double T1 = 12;
            public double T2 = 12;
            public double B1_spacing = 250;
            public double B2_spacing = 250;
            public double T1_spacing = 250;
            public double T2_spacing = 250;
            /// <summary>
            /// Each bar's label string is kept apart from its numeric size, so "T12" and B1 = 12
            /// can disagree. load_settings sets both to matching values.
            /// </summary>
            public string T1_str = "T12";
            public string T2_str = "T12";
            public string B1_str = "T12";
            public string B2_str = "T12";
            public bool has_B1 = true;
            public bool has_B2 = true;
            public bool has_T1 = true;
            public bool has_T2 = true;
            public bool has_hooks = true;
            public double top_bars = 2;
            public double bottom_bars = 2;
            public bool is_solid_slab = true;
            public int steel_num = 1;
            public bool is_secondary = false;
            public double hook_length_factor = 0.15;
            public double hogging_factor = 0.3;

            /// <summary>
            /// Sets steel_num to 1, the same value as its initializer. When Json.NET loads through
            /// this parameterless constructor, it starts at 1 until a saved value overwrites it.
            /// </summary>
            public slab_settings()
            {
                steel_num = 1;
            }
            /// <summary>
            /// Uses the 50-size dimension and text styles where the other classes use the 25 size,
            /// and names maxpan_layer "Ribbed".
            /// </summary>
            public void init(DrawingLibrary lib)
            {
                struct_layer = "Structure";

                steel_layer = "Steel";

                dim_style = "Dim-50";
                text_style = "Text-50";
                text_layer = "Text-50";

                leader_layer = "Leader";

                maxpan_layer = "Ribbed";
                load_settings();
            }

            /// <summary>
            /// Resets every non-name field to its initializer value. Layer and style names set by
            /// init are left as they are.
            /// </summary>
            public void load_settings()
            {
                cover = 25;
                thickness = 200;
                rib_width = 125;
                edge_space = 150;
                maxpan = 300;
                use_short_slab = true;
                edge1_discontinous = true;
                edge2_discontinous = true;
                label = "200 mm Thick RC Solid Slab";
                has_label = true;
                left_beam = 200;
                right_beam = 200;
                top_beam = 200;
                bottom_beam = 200;

                B1 = 12;
                B2 = 12;
                T1 = 12;
                T2 = 12;

                B1_spacing = 250;
                B2_spacing = 250;
                T1_spacing = 250;
                T2_spacing = 250;

                T1_str = "T12";
                T2_str = "T12";
                B1_str = "T12";
                B2_str = "T12";

                has_B1 = true;
                has_B2 = true;
                has_T1 = true;
                has_T2 = true;

                has_hooks = true;
                top_bars = 2;
                bottom_bars = 2;
                is_solid_slab = true;
                steel_num = 1;
                is_secondary = false;

                hook_length_factor = 0.15;
                hogging_factor = 0.3;
            }

            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }

            /// <summary>
            /// When check is set, copies five layers, one text style and one dimension style before
            /// clean. When check is cleared, only clean runs.
            /// </summary>
            public void import(DrawingLibrary lib, string file_path, bool check, Dictionary<string, int> count)
            {
                if (!check) { clean(lib); return; }
                lib.CopyLayerFromFile(struct_layer, file_path, count);
                lib.CopyLayerFromFile(maxpan_layer, file_path, count);
                lib.CopyLayerFromFile(leader_layer, file_path, count);
                lib.CopyLayerFromFile(steel_layer, file_path, count);
                lib.CopyLayerFromFile(text_layer, file_path, count);

                lib.CopyTextStyleFromFile(text_style, file_path, count);
                lib.CopyDimStyleFromFile(dim_style, file_path, count);
                clean(lib);
            }

            /// <summary>
            /// Also forces steel_num back to 1. Since import always ends in clean, a steel_num
            /// loaded from saved JSON does not survive either call.
            /// </summary>
            public void clean(DrawingLibrary lib)
            {
                steel_num = 1;
                List<string> layers = lib.GetLayers();
                List<string> textStyles = lib.GetTextStyles();
                List<string> dimStyles = lib.GetDimStyles();

                struct_layer = check_value(struct_layer, layers);
                maxpan_layer = check_value(maxpan_layer, layers);
                steel_layer = check_value(steel_layer, layers);
                dim_style = check_value(dim_style, dimStyles);
                text_style = check_value(text_style, textStyles);
                text_layer = check_value(text_layer, layers);
            }

            public string check_value(string layer, List<string> layers)
            {
                if (layers.Count > 0)
                {
                    if (layer is null)
                        return layers[0];
                    else if (layers.Contains(layer))
                        return layer;
                    else
                        return layers[0];
                }
                else
                    return layer;
            }

            /// <summary>
            /// Returns the four beam widths in the fixed order left, right, top, bottom. Any caller
            /// reading by index depends on that order.
            /// </summary>
            public double[] get_edges()
            {
                return new double[] { left_beam, right_beam, top_beam, bottom_beam };
            }
        }

        /// <summary>
        /// Saves a list of layerOrderTemplate objects as a list of JSON strings, one per template,
        /// inside its own JSON.
        /// </summary>
        public class LayerOrderSettings
        {
            public List<string> orders = new List<string>();

            /// <summary>
            /// Rebuilds orders from templates on every call, dropping what it held, and then
            /// serializes itself. Each template is therefore carried as an escaped JSON string, not
            /// a nested object; two templates give two strings in orders.
            /// </summary>
            public string Stringify(List<layerOrderTemplate> templates)
            {
                orders.Clear();
                foreach (var a in templates)
                {
                    var r = a.Stringify();
                    orders.Add(r);
                }
                return JsonConvert.SerializeObject(this);
            }
            /// <summary>
            /// Clears the caller's list and refills it from orders, cleaning each template against
            /// the drawing's layers. Call it after this settings object has been deserialized. On a
            /// fresh instance orders is empty, so the caller's list ends up empty.
            /// </summary>
            public void loadOrders(List<layerOrderTemplate> templates, DrawingLibrary lib)
            {
                templates.Clear();
                foreach (var o in orders)
                {
                    var to = JsonConvert.DeserializeObject<layerOrderTemplate>(o);
                    to.clean(lib);
                    templates.Add(to);
                }
            }
        }

        /// <summary>
        /// A named list of layer entries in which list position is the order. id is used only to
        /// find an entry.
        /// </summary>
        public class layerOrderTemplate
        {
            public int id;
            public string name = "";
            public List<layerOrderObject> layers = new List<layerOrderObject>();
            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }
            /// <summary>
            /// Swaps the first entry with this id with the entry before it. An entry that is
            /// already first, or an id not found, leaves the list unchanged. For example, ids
            /// [1,2,3] with move_up(3) give [1,3,2].
            /// </summary>
            public void move_up(int id)
            {
                for (int i = 0; i < layers.Count; i++)
                {
                    if (layers[i].id == id)
                    {
                        if (i > 0)
                        {
                            var temp = layers[i];
                            layers[i] = layers[i - 1];
                            layers[i - 1] = temp;
                        }
                        return;
                    }
                }
            }
            public void move_down(int id)
            {
                // The loop stops one short of the end, so the last entry is never matched and
                // stays put. Otherwise the first match swaps with the entry after it: ids [1,2,3]
                // with move_down(1) give [2,1,3].
                for (int i = 0; i < layers.Count - 1; i++)
                {
                    if (layers[i].id == id)
                    {
                        var temp = layers[i];
                        layers[i] = layers[i + 1];
                        layers[i + 1] = temp;
                        return;
                    }
                }
            }
            /// <summary>
            /// Renumbers the entries 1, 2, 3 and so on by current position, which also removes any
            /// duplicate ids. After a move, ids no longer follow position until this runs again.
            /// </summary>
            public void generateIds()
            {
                int i = 1;
                foreach (var l in layers)
                {
                    l.id = i;
                    i++;
                }
            }
            /// <summary>
            /// Compares each entry's layer with == on strings, which is exact and case-sensitive.
            /// </summary>
            public bool has_layer(string layer)
            {
                foreach (var l in layers)
                    if (l.layer == layer)
                        return true;
                return false;
            }
            /// <summary>
            /// Returns the first entry with this id, or null. With remove set, the entry is taken
            /// out of the list, and the immediate return stops the foreach from stepping over the
            /// changed list.
            /// </summary>
            public layerOrderObject get_object(int id, bool remove = false)
            {
                foreach (var l in layers)
                {
                    if (l.id == id)
                    {
                        if (remove)
                            layers.Remove(l);
                        return l;
                    }
                }
                return null;
            }
            /// <summary>
            /// Matches every entry's layer name to the drawing in turn.
            /// </summary>
            public void clean(DrawingLibrary lib)
            {
                foreach (var l in layers)
                    l.clean(lib);
            }
            /// <summary>
            /// Makes an independent copy through a JSON round trip, so the new template shares no
            /// layerOrderObject instances with this one. The copy is then cleaned against the
            /// drawing.
            /// </summary>
            public layerOrderTemplate copy(DrawingLibrary lib)
            {
                var text = Stringify();
                var r = load(text, lib);
                r.clean(lib);
                return r;
            }
            /// <summary>
            /// Only deserializes. The result is not cleaned against the drawing, which is why copy
            /// cleans it afterwards.
            /// </summary>
            public layerOrderTemplate load(string data, DrawingLibrary lib)
            {
                return JsonConvert.DeserializeObject<layerOrderTemplate>(data);
            }
        }
        /// <summary>
        /// One entry in a template: an id and a layer name.
        /// </summary>
        public class layerOrderObject
        {
            public int id;
            public string layer = "";
            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }
            /// <summary>
            /// Replaces a null or missing layer name with the drawing's first layer, as long as the
            /// drawing has layers.
            /// </summary>
            public void clean(DrawingLibrary lib)
            {
                List<string> layers = lib.GetLayers();
                layer = check_value(layer, layers);
            }
            public string check_value(string layer, List<string> layers)
            {
                if (layers.Count > 0)
                {
                    if (layer is null)
                        return layers[0];
                    else if (layers.Contains(layer))
                        return layer;
                    else
                        return layers[0];
                }
                else
                    return layer;
            }
        }

        /// <summary>
        /// Same storage scheme as LayerOrderSettings, but for layerOrder mappings kept as JSON
        /// strings in layer_orders.
        /// </summary>
        public class layerMatchSettings
        {
            public List<string> layer_orders = new List<string>();

            /// <summary>
            /// Overwrites layer_orders from the given objects and then serializes this object, so
            /// each mapping is stored as an escaped string.
            /// </summary>
            public string Stringify(List<layerOrder> layerObjs)
            {
                layer_orders.Clear();
                foreach (var a in layerObjs)
                {
                    var r = a.Stringify();
                    layer_orders.Add(r);
                }
                return JsonConvert.SerializeObject(this);
            }
            /// <summary>
            /// Clears the caller's list and refills it with mappings cleaned against the current
            /// drawing. If layer_orders is empty, the list ends up empty.
            /// </summary>
            public void loadLayerOrders(List<layerOrder> layerObjs, DrawingLibrary lib)
            {
                layerObjs.Clear();
                foreach (var o in layer_orders)
                {
                    var to = JsonConvert.DeserializeObject<layerOrder>(o);
                    to.clean(lib);
                    layerObjs.Add(to);
                }
            }
        }

        /// <summary>
        /// One mapping from original_layer to new_layer, with a text style and a dimension style;
        /// all four names start as "0".
        /// </summary>
        public class layerOrder
        {
            public int id;
            public string original_layer = "0";
            public string new_layer = "0";
            public string text_style = "0";
            public string dim_style = "0";

            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }
            /// <summary>
            /// Each of the four names is checked against its own table. A mapping whose original
            /// layer no longer exists ends up pointing at the drawing's first layer.
            /// </summary>
            public void clean(DrawingLibrary lib)
            {
                List<string> layers = lib.GetLayers();
                List<string> textStyles = lib.GetTextStyles();
                List<string> dimStyles = lib.GetDimStyles();

                original_layer = check_value(original_layer, layers);
                new_layer = check_value(new_layer, layers);
                dim_style = check_value(dim_style, dimStyles);
                text_style = check_value(text_style, textStyles);
            }
            public string check_value(string layer, List<string> layers)
            {
                if (layers.Count > 0)
                {
                    if (layer is null)
                        return layers[0];
                    else if (layers.Contains(layer))
                        return layer;
                    else
                        return layers[0];
                }
                else
                    return layer;
            }
        }

        /// <summary>
        /// A serializable snapshot of a layer. Initialize takes the values from a table record, and
        /// Create turns them back into a new record.
        /// </summary>
        public class LayerTempData
        {
            public string Name { get; set; }
            public Autodesk.AutoCAD.Colors.Color Color { get; set; }
            public Autodesk.AutoCAD.DatabaseServices.LineWeight LineWeight { get; set; }
            public ObjectId LinetypeObjectId { get; set; }
            public bool IsPlottable { get; set; }
            public string Description { get; set; }

            /// <summary>
            /// Copies six properties from the source record, including its LinetypeObjectId.
            /// </summary>
            public void Initialize(LayerTableRecord sourceLayer)
            {
                Name = sourceLayer.Name;
                Color = sourceLayer.Color;
                LineWeight = sourceLayer.LineWeight;
                LinetypeObjectId = sourceLayer.LinetypeObjectId;
                IsPlottable = sourceLayer.IsPlottable;
                Description = sourceLayer.Description;
            }

            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }

            /// <summary>
            /// Builds a new LayerTableRecord that is not yet in any layer table. The linetype
            /// always comes from looking up "Continuous" through lib, not from the stored
            /// LinetypeObjectId, because an ObjectId belongs to a single database.
            /// </summary>
            public LayerTableRecord Create(DrawingLibrary lib)
            {
                var linetypeId = lib.GetLinetypeObjectId("Continuous");
                LayerTableRecord layerRecord = new LayerTableRecord
                {
                    Name = Name,
                    Color = Color,
                    LineWeight = LineWeight,
                    LinetypeObjectId = linetypeId,
                    IsPlottable = IsPlottable,
                    Description = Description
                };
                return layerRecord;
            }
        }

        /// <summary>
        /// A serializable snapshot of a text style's font file, scale, size, angle and flags.
        /// </summary>
        public class TextStyleTempData
        {
            public string Name { get; set; }
            public string FileName { get; set; }
            public double XScale { get; set; }
            public double TextSize { get; set; }
            public double ObliquingAngle { get; set; }
            public double PriorSize { get; set; }
            public bool IsVertical { get; set; }
            public byte FlagBits { get; set; }

            public void Initialize(TextStyleTableRecord sourceTextStyle)
            {
                Name = sourceTextStyle.Name;
                FileName = sourceTextStyle.FileName;
                XScale = sourceTextStyle.XScale;
                TextSize = sourceTextStyle.TextSize;
                ObliquingAngle = sourceTextStyle.ObliquingAngle;
                PriorSize = sourceTextStyle.PriorSize;
                IsVertical = sourceTextStyle.IsVertical;
                FlagBits = sourceTextStyle.FlagBits;
            }

            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }

            /// <summary>
            /// Copies every stored value into a new TextStyleTableRecord, which the caller still
            /// has to add to a text style table.
            /// </summary>
            public TextStyleTableRecord Create()
            {
                TextStyleTableRecord textStyleRecord = new TextStyleTableRecord
                {
                    Name = Name,
                    FileName = FileName,
                    XScale = XScale,
                    TextSize = TextSize,
                    ObliquingAngle = ObliquingAngle,
                    PriorSize = PriorSize,
                    IsVertical = IsVertical,
                    FlagBits = FlagBits
                };
                return textStyleRecord;
            }
        }

        /// <summary>
        /// A serializable snapshot of a dimension style's variables, with the text style kept by
        /// name.
        /// </summary>
        public class DimStyleTempData
        {
            public string Name { get; set; }
            /// <summary>
            /// Holds a text style name, while the record's Dimtxsty is an ObjectId; Create resolves
            /// the name in the target drawing.
            /// </summary>
            public string Dimtxsty { get; set; }
            public Autodesk.AutoCAD.Colors.Color Dimclrd { get; set; }
            public Autodesk.AutoCAD.Colors.Color Dimclrt { get; set; }
            public Autodesk.AutoCAD.Colors.Color Dimclre { get; set; }
            public Autodesk.AutoCAD.DatabaseServices.LineWeight Dimlwd { get; set; }
            public double Dimlfac { get; set; }
            public bool Dimsah { get; set; }
            public int Dimtad { get; set; }
            public int Dimdec { get; set; }
            public bool Dimsd1 { get; set; }
            public double Dimasz { get; set; }
            public double Dimexe { get; set; }
            public double Dimexo { get; set; }
            public double Dimtxt { get; set; }
            public double Dimgap { get; set; }
            public bool Dimtih { get; set; }
            public bool Dimtoh { get; set; }
            public double Dimdli { get; set; }
            public double Dimrnd { get; set; }
            public double Dimscale { get; set; }
            public string Dimpost { get; set; }
            public double Dimtm { get; set; }
            public int Dimatfit { get; set; }
            public bool Dimtxtdirection { get; set; }
            public double Dimdle { get; set; }
            public int Dimzin { get; set; }
            public int Dimtmove { get; set; }
            public double Dimfxlen { get; set; }
            public bool DimfxlenOn { get; set; }


            public void Initialize(DimStyleTableRecord sourceDimStyle)
            {
                Name = sourceDimStyle.Name;
                // Sets the text style name to "Text-25" for every snapshot instead of reading it
                // from the source, so every rebuilt style uses that text style.
                Dimtxsty = "Text-25";
                Dimclrd = sourceDimStyle.Dimclrd;
                Dimclrt = sourceDimStyle.Dimclrt;
                Dimclre = sourceDimStyle.Dimclre;
                Dimlwd = sourceDimStyle.Dimlwd;
                Dimlfac = sourceDimStyle.Dimlfac;
                Dimsah = sourceDimStyle.Dimsah;
                Dimtad = sourceDimStyle.Dimtad;
                Dimdec = sourceDimStyle.Dimdec;
                Dimsd1 = sourceDimStyle.Dimsd1;
                Dimasz = sourceDimStyle.Dimasz;
                Dimexe = sourceDimStyle.Dimexe;
                Dimexo = sourceDimStyle.Dimexo;
                Dimtxt = sourceDimStyle.Dimtxt;
                Dimgap = sourceDimStyle.Dimgap;
                Dimtih = sourceDimStyle.Dimtih;
                Dimtoh = sourceDimStyle.Dimtoh;
                Dimdli = sourceDimStyle.Dimdli;
                Dimrnd = sourceDimStyle.Dimrnd;
                Dimscale = sourceDimStyle.Dimscale;
                Dimpost = sourceDimStyle.Dimpost;
                Dimtm = sourceDimStyle.Dimtm;
                Dimatfit = sourceDimStyle.Dimatfit;
                Dimtxtdirection = sourceDimStyle.Dimtxtdirection;
                Dimfxlen = sourceDimStyle.Dimfxlen;
                DimfxlenOn = sourceDimStyle.DimfxlenOn;
                Dimtmove = sourceDimStyle.Dimtmove;
                Dimzin = sourceDimStyle.Dimzin;
                Dimdle = sourceDimStyle.Dimdle;
            }

            /// <summary>
            /// Resolves the text style by name through lib and uses its Id. All three dimension
            /// arrow block ids are set to the _ARCHTICK arrow through lib and the leader arrow id
            /// is cleared, whatever the source style used. The record is returned without being
            /// added to a table.
            /// </summary>
            public DimStyleTableRecord Create(DrawingLibrary lib)
            {
                var dts = lib.GetTextStyle(Dimtxsty);
                DimStyleTableRecord dimStyleRecord = new DimStyleTableRecord
                {
                    Name = Name,
                    Dimtxsty = dts.Id,
                    Dimclrd = Dimclrd,
                    Dimclrt = Dimclrt,
                    Dimclre = Dimclre,
                    Dimlwd = Dimlwd,
                    Dimlfac = Dimlfac,
                    Dimsah = Dimsah,
                    Dimtad = Dimtad,
                    Dimdec = Dimdec,
                    Dimsd1 = Dimsd1,
                    Dimasz = Dimasz,
                    Dimexe = Dimexe,
                    Dimexo = Dimexo,
                    Dimtxt = Dimtxt,
                    Dimgap = Dimgap,
                    Dimtih = Dimtih,
                    Dimtoh = Dimtoh,
                    Dimdli = Dimdli,
                    Dimrnd = Dimrnd,
                    Dimscale = Dimscale,
                    Dimpost = Dimpost,
                    Dimtm = Dimtm,
                    Dimatfit = Dimatfit,
                    Dimtxtdirection = Dimtxtdirection,
                    Dimfxlen = Dimfxlen,
                    DimfxlenOn = DimfxlenOn,
                    Dimtmove = Dimtmove,
                    Dimzin = Dimzin,
                    Dimdle = Dimdle,
                    Dimblk = lib.GetArrowObjectId("DIMBLK", "_ARCHTICK"),
                    Dimldrblk = ObjectId.Null,
                    Dimblk1 = lib.GetArrowObjectId("DIMBLK1", "_ARCHTICK"),
                    Dimblk2 = lib.GetArrowObjectId("DIMBLK2", "_ARCHTICK")
                };
                return dimStyleRecord;
            }
            public string Stringify()
            {
                return JsonConvert.SerializeObject(this);
            }
        }
    }
}
