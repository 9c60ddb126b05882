using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BusinessLogic.Project.Gear
{
    public class BRepStringCut
    {
        public BRepStringCut() { }

        /// <summary>
        /// Wraps the face part of an edge reference in a fixed RSur prefix and suffix; returns
        /// "Err" on failure.
        /// </summary>
        public string GetReferenceName(string edgeRefName)
        {
            string functionReturnValue;
            string oFaceName = "";
            try
            {
                var flags = "";
                var prefix = "";
                var oBase = "";
                var no1 = "";
                oBase = "Face";
                // The end marker depends on whether the input contains AtLeastOneNoSharedIncluded,
                // compared without regard to case.
                if (edgeRefName.IndexOf("AtLeastOneNoSharedIncluded", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    flags = "AtLeastOneNoSharedIncluded";
                }
                else
                {
                    flags = "None:();";
                }
                prefix = "RSur:(";
                no1 = "None:());WithPermanentBody;WithoutBuildError;WithLastFeatureSupport;MonoFond)";
                var face = "";
                face = ExtractString(edgeRefName, oBase, flags);
                // ExtractString gives an empty string when a marker is missing.
                functionReturnValue = face == "" ? "Err" : prefix + face + no1;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                oFaceName = "Err";
                ProjectData.ClearProjectError();
                functionReturnValue = oFaceName;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// This program take reportname from the BREP string
        /// </summary>
        public int GetReportName(string strRefDisName)
        {
            int functionReturnValue;
            try
            {
                // Converted to a 1-based position so it can feed the VisualBasic InStr calls; 0
                // means not found.
                int nLeft = strRefDisName.IndexOf("Sketch.", StringComparison.CurrentCultureIgnoreCase) + 1;
                if (nLeft == 0)
                {
                    functionReturnValue = -1;
                }
                else
                {
                    nLeft = Strings.InStr(nLeft, strRefDisName, ";", CompareMethod.Text);
                    nLeft += 1;
                    int nRight = Strings.InStr(nLeft, strRefDisName, ")");
                    // For "Sketch.3;12)" this yields 12; the length is clamped to the string's
                    // end.
                    functionReturnValue = Conversions.ToInteger(strRefDisName.Substring(nLeft - 1, Math.Min(nRight - nLeft, strRefDisName.Length - (nLeft - 1))));
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                functionReturnValue = -1;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// This is a program that extracts a character string between variables.
        /// </summary>
        private string ExtractString(string strName, string strStart, string strEnd)
        {
            string functionReturnValue;
            try
            {
                int nLeft = strName.IndexOf(strStart, StringComparison.CurrentCultureIgnoreCase) + 1;
                // If the end marker is missing, InStr gives 0, the length turns negative and
                // Substring throws, which the catch turns into an empty string.
                int nRight = Strings.InStr(nLeft, strName, strEnd, CompareMethod.Text);
                functionReturnValue = strName.Substring(nLeft - 1, Math.Min(nRight - nLeft, strName.Length - (nLeft - 1)));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                functionReturnValue = "";
            }
            return functionReturnValue;
        }
    }
}
