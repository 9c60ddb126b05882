/*
 * Attaches to a running CATIA V5 instance and works on its active document: it reads the
 * document's name, saves it under a new name and closes it, and reads the CATIA version.
 * TryConnectToCatia must return true before GetCurrentDocumentName or SaveAsAndClose is called,
 * because both use _catia without a null check. A failed connection stores its reason in
 * LastConnectionError instead of throwing.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace BusinessLogic.Project.Base
{
    public class CatiaV5TestDocumentManager
    {
        private INFITF.Application _catia;
        private string _LastConnectionError;

        public CatiaV5TestDocumentManager() { }

        public bool TryConnectToCatia()
        {
            bool result = false;
            try
            {
                // Cleared first, so text from an earlier failed attempt does not remain after a
                // success.
                LastConnectionError = "";
                _catia = (INFITF.Application)CatiaV5.RunningObjects.GetActiveObject("CATIA.Application");
                if ((_catia != null))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // The fixed explanation is followed by the full exception text, so the cause stays
                // visible to whoever reads LastConnectionError.
                LastConnectionError = "Error: CATIA is not running or CATIA V5 was not correctly registered in windows during installation process." + "\r\n" + ex.ToString();
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        public string LastConnectionError
        {
            get
            {
                return _LastConnectionError;
            }
            set
            {
                _LastConnectionError = value;
            }
        }

        public string GetCurrentDocumentName()
        {
            string result;
            // Returns an empty string when no documents are open or none is active.
            if (_catia.Documents.Count > 0 && _catia.ActiveDocument != null)
            {
                result = _catia.ActiveDocument.FullName;
            }
            else
            {
                result = "";
            }
            return result;
        }

        public void SaveAsAndClose(string fullFileName)
        {
            // SaveAs takes the name by ref, as the CATIA interface requires. The document that was
            // just saved is then closed.
            _catia.ActiveDocument.SaveAs(ref fullFileName);
            _catia.ActiveDocument.Close();
        }

        public string GetCatiaVersion()
        {
            string result;
            string errorInfo = "";
            try
            {
                // Builds the text as Version.Release.ServicePack followed by the operating system
                // in parentheses.
                result = (_catia.SystemConfiguration.Version) + "." + (_catia.SystemConfiguration.Release) + "." + (_catia.SystemConfiguration.ServicePack) + " (" + _catia.SystemConfiguration.OperatingSystem + ")";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                errorInfo = "Unable to read CATIA version. (" + ex.Message + ")";
                ProjectData.ClearProjectError();
                // On failure, the error text is returned in place of the version, so callers
                // always get a string and cannot tell the two cases apart by type.
                result = errorInfo;
            }
            return result;
        }
    }
}
