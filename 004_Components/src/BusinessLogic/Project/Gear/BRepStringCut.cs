/*
 * Parses CATIA B-Rep reference strings. GetReferenceName cuts out the face part, from "Face" up to
 * an end marker, and wraps it in a fixed prefix and suffix. GetReportName reads the integer that
 * follows "Sketch." between ";" and ")". Both methods return a marker value, "Err" or -1, instead
 * of throwing. The code mixes 0-based .NET IndexOf with 1-based VB InStr, so positions are shifted
 * by one when converted.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BusinessLogic.Project.Gear
{
    public class BRepStringCut
    {
        public BRepStringCut() { }

        public string GetReferenceName(string edgeRefName)
        {
            string result;
            string oFaceName = "";
            try
            {
                var endMarker = "";
                var prefix = "";
                var startMarker = "";
                var suffix = "";
                startMarker = "Face";
                // The test ignores case. The end marker depends on whether the reference contains
                // "AtLeastOneNoSharedIncluded".
                if (edgeRefName.IndexOf("AtLeastOneNoSharedIncluded", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    endMarker = "AtLeastOneNoSharedIncluded";
                }
                else
                {
                    endMarker = "None:();";
                }
                prefix = "RSur:(";
                suffix = "None:());WithPermanentBody;WithoutBuildError;WithLastFeatureSupport;MonoFond)";
                var face = "";
                face = ExtractString(edgeRefName, startMarker, endMarker);
                // ExtractString gives an empty string when a marker is missing.
                result = face == "" ? "Err" : prefix + face + suffix;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                oFaceName = "Err";
                ProjectData.ClearProjectError();
                result = oFaceName;
            }
            return result;
        }

        /// <summary>
        /// This program take reportname from the BREP string
        /// </summary>
        public int GetReportName(string strRefDisName)
        {
            int result;
            try
            {
                // Adding one turns the 0-based index into a 1-based position, so a missing
                // "Sketch." gives 0.
                int nLeft = strRefDisName.IndexOf("Sketch.", StringComparison.CurrentCultureIgnoreCase) + 1;
                if (nLeft == 0)
                {
                    result = -1;
                }
                else
                {
                    nLeft = Strings.InStr(nLeft, strRefDisName, ";", CompareMethod.Text);
                    nLeft += 1;
                    int nRight = Strings.InStr(nLeft, strRefDisName, ")");
                    // For "Sketch.1;23)", nLeft becomes 10 (just after ";"), nRight becomes 12
                    // (the ")"), and Substring(9, 2) gives "23", so the result is 23. A substring
                    // that is not a number throws and yields -1.
                    result = Conversions.ToInteger(strRefDisName.Substring(nLeft - 1, Math.Min(nRight - nLeft, strRefDisName.Length - (nLeft - 1))));
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// This is a program that extracts a character string between variables.
        /// </summary>
        private string ExtractString(string strName, string strStart, string strEnd)
        {
            string result;
            try
            {
                int nLeft = strName.IndexOf(strStart, StringComparison.CurrentCultureIgnoreCase) + 1;
                int nRight = Strings.InStr(nLeft, strName, strEnd, CompareMethod.Text);
                // The result includes the start marker but not the end marker. For
                // "xxFaceABCNone:();" with the markers "Face" and "None:();", nLeft is 3, nRight
                // is 10, and Substring(2, 7) gives "FaceABC". A missing start marker makes InStr
                // throw, because its start position is 0. A missing end marker makes the length
                // negative. Both cases end in the catch.
                result = strName.Substring(nLeft - 1, Math.Min(nRight - nLeft, strName.Length - (nLeft - 1)));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                result = "";
            }
            return result;
        }
    }
}
