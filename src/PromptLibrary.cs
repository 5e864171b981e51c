/*
 * Wraps AutoCAD editor point prompts for one drawing and converts each pick into a vec with
 * point_from_pt3d. GetPointVector asks for a single point and can hide a form while the user
 * picks. GetPointCorners asks for a first point, then a corner anchored on it, and can reject the
 * pair if it is in the wrong order.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using static StructCAD.Vectors;

namespace StructCAD {
    public class PromptLibrary {
        /// <summary>
        /// Drawing whose document Editor issues every prompt.
        /// </summary>
        private DrawingLibrary lib;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="library"></param>
        public PromptLibrary(DrawingLibrary library) {
            lib = library;
        }

        /// <summary>
        /// Get a point vector
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public vec GetPointVector(string message, Form form = null, bool hidden = false) {
            // When hidden is true the form is left as it is, neither hidden here nor shown again
            // afterwards.
            if (form != null && !hidden) form.Hide();
            PromptPointOptions promptPointOptions = new PromptPointOptions(message);
            PromptPointResult pt_prompt = lib.document.Editor.GetPoint(promptPointOptions);
            if (form != null && !hidden) form.Show();
            // A cancel returns the origin, so callers cannot tell it from a real pick at 0,0,0.
            if (pt_prompt.Status == PromptStatus.Cancel) return new vec(0, 0, 0);
            return point_from_pt3d(pt_prompt.Value);
        }

        /// <summary>
        /// Get two corner points
        /// </summary>
        /// <param name="message1"></param>
        /// <param name="message2"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        public vec[] GetPointCorners(string message1, string message2, bool check = true) {
            vec first_corner, second_corner;
            PromptPointOptions promptPointOptions = new PromptPointOptions(message1);
            PromptPointResult pt_prompt = lib.document.Editor.GetPoint(promptPointOptions);
            // Any status other than OK, including a cancel, returns null instead of a default
            // point.
            if (pt_prompt.Status != PromptStatus.OK) return null;
            first_corner = point_from_pt3d(pt_prompt.Value);
            // Passing the first pick as the base point makes the corner prompt draw its rectangle
            // from that point.
            PromptCornerOptions cornerOptions = new PromptCornerOptions(message2, pt_prompt.Value);
            PromptPointResult corner_prompt = lib.document.Editor.GetCorner(cornerOptions);
            if (corner_prompt.Status != PromptStatus.OK) return null;
            second_corner = point_from_pt3d(corner_prompt.Value);
            if (check) {
                // The second corner must be below the first and not to its left. From (0,10), a
                // pick at (5,2) passes, while (5,12) or (-1,2) fail. Equal x passes, but equal y
                // fails.
                if (second_corner.y >= first_corner.y || second_corner.x < first_corner.x) {
                    MessageBox.Show("Wrong point selection!");
                    return null;
                }
            }
            return new vec[] { first_corner, second_corner };
        }
    }
}
