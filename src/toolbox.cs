/*
 * Applies layer settings to drawing entities chosen by a scope string, handing the actual work to
 * a DrawingLibrary. Both methods map the same four scope names to a selection call and then pass
 * the chosen entities on, either once per layer order or in a single organize call.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StructCAD
{
    public class toolbox
    {
        public static void MatchLayer(DrawingLibrary lib, List<settings.layerOrder> orders, string method)
        {
            // Stays empty when the method string matches none of the four scope names, so an
            // unknown scope changes nothing.
            List<Entity> ents = new List<Entity>();

            if (method == "Current Selection")
            {
                ents = lib.select();
            }
            else if (method == "Model Space")
            {
                ents = lib.selectAll_Model();
            }
            else if (method == "Paper Space")
            {
                ents = lib.selectAll_PaperSpace();
            }
            else if (method == "Entire Drawing")
            {
                ents = lib.selectAll();
            }

            // The same entity list goes to every order, in list order, and each order's layer and
            // style names are looked up on their own before the adjust call.
            foreach (var order in orders)
            {
                LayerTableRecord original_layer = lib.GetLayer(order.original_layer);
                LayerTableRecord target_layer = lib.GetLayer( order.new_layer );
                DimStyleTableRecord dim_style = lib.GetDimStyle( order.dim_style );
                TextStyleTableRecord text_style = lib.GetTextStyle( order.text_style );

                lib.adjustWithLayers(ents, original_layer, target_layer, dim_style, text_style);               
            }
        }

        public static void organize_layers(DrawingLibrary lib, settings.layerOrderTemplate tmp, string method)
        {
            List<Entity> ents = new List<Entity>();

            if (method == "Current Selection")
            {
                ents = lib.select();
            }
            else if (method == "Model Space")
            {
                ents = lib.selectAll_Model();
            }
            else if (method == "Paper Space")
            {
                ents = lib.selectAll_PaperSpace();
            }
            else if (method == "Entire Drawing")
            {
                ents = lib.selectAll();
            }

            // Returns early when the template has no layers or the scope selected no entities, so
            // organize_layer_object only runs with work to do.
            if (tmp.layers.Count <= 0 || ents.Count <= 0) { return; }

            lib.organize_layer_object(tmp.layers, ents);
        }

    }
}
