// Stands in for the CAD system (CATIA V5): a plain in-memory application with its documents,
// part documents and selections. Selections answer from the geometry in the part: shafts, and the
// faces revolved from the lines of their sketches. UserPicks plays the user: each selection takes
// the next number from it (the n-th matching element, 0 cancels), or the first match if it is
// empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using INFITF;
using MECMOD;

namespace CatiaV5
{
    public abstract class StandInObject : AnyObject
    {
        public string Name;
        public bool Hidden;

        public string get_Name()
        {
            return Name;
        }

        public void set_Name(ref string oNameBSTR)
        {
            Name = oNameBSTR;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class StandInApplication : StandInObject, INFITF.Application, Documents, SystemConfiguration
    {
        public readonly List<StandInPartDocument> DocumentList = new List<StandInPartDocument>();
        public readonly Queue<int> UserPicks = new Queue<int>();
        private int _documentNumber;

        public StandInApplication()
        {
            Name = "CNEXT";
            DisplayFileAlerts = true;
        }

        public StandInPartDocument Active { get; set; }
        public bool DisplayFileAlerts { get; set; }

        public Documents Documents => this;
        public Document ActiveDocument => Active;
        public SystemConfiguration SystemConfiguration => this;

        public int Count => DocumentList.Count;

        /// <summary>
        /// Only "Part" is accepted here. CATIA also creates other document types, such as "Product"
        /// and "Drawing".
        /// </summary>
        public Document Add(ref string docType)
        {
            if (!string.Equals(docType, "Part", StringComparison.OrdinalIgnoreCase))
            {
                throw new COMException("Document type " + docType + " is not known.");
            }

            var document = new StandInPartDocument(this, "Part" + (++_documentNumber));
            DocumentList.Add(document);
            Active = document;
            return document;
        }

        public string OperatingSystem => Environment.OSVersion.Platform.ToString();
        /// <summary>
        /// Fixed values: the stub always reports version 5, release 28 and service pack 0, while
        /// CATIA reports the installed level.
        /// </summary>
        public int Version => 5;
        public int Release => 28;
        public int ServicePack => 0;
    }

    public class StandInPartDocument : StandInObject, PartDocument
    {
        private readonly StandInApplication _application;

        public StandInPartDocument(StandInApplication application, string name)
        {
            _application = application;
            Name = name;
            FullName = name + ".CATPart";
            PartStandIn = new StandInPart(name);
            SelectionStandIn = new StandInSelection(this);
            ProductStandIn = new StandInProduct { Name = name };
        }

        public StandInPart PartStandIn { get; }
        public StandInSelection SelectionStandIn { get; }
        public StandInProduct ProductStandIn { get; }
        public StandInApplication Application => _application;

        public string FullName { get; private set; }
        public Selection Selection => SelectionStandIn;
        public Part Part => PartStandIn;
        public ProductStructureTypeLib.Product Product => ProductStandIn;

        /// <summary>
        /// Writes the part's tree as text under the new name.
        /// </summary>
        public void SaveAs(ref string fileName)
        {
            // Writes a plain text description of the part tree, unlike CATIA, which saves a
            // CATPart file.
            File.WriteAllLines(fileName, PartStandIn.Describe());
            FullName = fileName;
        }

        public void Close()
        {
            _application.DocumentList.Remove(this);
            if (ReferenceEquals(_application.Active, this))
            {
                _application.Active = _application.DocumentList.LastOrDefault();
            }
        }

        public CATBaseDispatch GetItem(ref string IDName)
        {
            return PartStandIn.Find(IDName);
        }
    }

    public class StandInProduct : StandInObject, ProductStructureTypeLib.Product
    {
        public string DescriptionRef { get; set; }
    }

    public class StandInSelection : StandInObject, Selection, VisPropertySet
    {
        private readonly StandInPartDocument _document;
        public readonly List<StandInSelectedElement> Elements = new List<StandInSelectedElement>();

        public StandInSelection(StandInPartDocument document)
        {
            _document = document;
        }

        public VisPropertySet VisProperties => this;

        public void Add(AnyObject iObject)
        {
            Elements.Add(new StandInSelectedElement((CATBaseDispatch)iObject, _document.PartStandIn.CreateReferenceFromObject(iObject)));
        }

        public void Clear()
        {
            Elements.Clear();
        }

        public SelectedElement Item(int iIndex)
        {
            return Elements[iIndex - 1];
        }

        public void SetShow(CatVisPropertyShow iShow)
        {
            foreach (var element in Elements)
            {
                if (element.Value is StandInObject shown)
                {
                    shown.Hidden = iShow == CatVisPropertyShow.catVisPropertyNoShowAttr;
                }
            }
        }

        /// <summary>
        /// Filter types: Shaft (a revolved feature), Face, PlanarFace, CylindricalFace,
        /// ConicalFace. Answers "Normal" with the picked element in the selection, or "Cancel".
        /// </summary>
        public string SelectElement2(Array iFilterType, ref string iMessage, bool iObjectSelectionBeforeCommandUsePossibility)
        {
            // The prompt message and the pre-selection flag are ignored, and no one is asked. The
            // pick comes from UserPicks. CATIA waits for an interactive choice and can also answer
            // "Undo" or "Redo".
            var filter = iFilterType.Cast<object>().Select(x => x.ToString()).ToList();
            var candidates = _document.PartStandIn.FindSelectable(filter);
            var pick = _document.Application.UserPicks.Count > 0 ? _document.Application.UserPicks.Dequeue() : 1;
            Elements.Clear();
            if (pick < 1 || pick > candidates.Count)
            {
                return "Cancel";
            }

            Elements.Add(candidates[pick - 1]);
            return "Normal";
        }
    }

    public class StandInSelectedElement : StandInObject, SelectedElement
    {
        public StandInSelectedElement(CATBaseDispatch value, Reference reference)
        {
            Value = value;
            Reference = reference;
        }

        public CATBaseDispatch Value { get; }
        public Reference Reference { get; }
    }
}
