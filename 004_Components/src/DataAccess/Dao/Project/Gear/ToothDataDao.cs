/*
 * Reads and writes the tooth geometry of a gear in two formats, chosen by the file name's
 * extension. With no extension, the data is a line-based key=value text file. LoadFromText walks
 * it line by line, fills the scalar fields and builds a list of line, circle, point and spline
 * elements, and SaveToText writes the same keys back in a fixed order. With a GearXml extension in
 * any case, the entity goes through the FileDao of the shared DaoFactory, and on load its
 * CalculationFile reference is trimmed by GetCalculationFilePath. Any other extension makes both
 * Load and Save throw ArgumentException.
 */
using DataAccess.Entity.Project.Gear.Tooth;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace DataAccess.Dao.Project.Gear
{
    public class ToothDataDao : Base.BaseDao, IToothDataDao
    {
        #region Constructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ToothDataDao(Base.BaseDaoParameter parameter) : base(parameter) { }

        #endregion

        #region Read

        /// <summary>
        /// Dispatches on FileInfo.Extension, which includes the leading dot. A path such as
        /// data/tooth gives "" and goes to LoadFromText. A path such as tooth.gearxml gives
        /// ".gearxml", which equals "GearXml" ignoring case once the dot is removed, so it goes to
        /// LoadFromGearXml.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ToothDataEntity Load(string fullFileName)
        {
            ToothDataEntity rEntity = new ToothDataEntity();
            FileInfo tFileInfo = new FileInfo(fullFileName);

            if (string.Equals(tFileInfo.Extension, "", StringComparison.InvariantCultureIgnoreCase))
            {
                rEntity = LoadFromText(fullFileName);
            }
            else if (string.Equals(tFileInfo.Extension.Replace(".", ""), this.GetXmlExtension(), StringComparison.InvariantCultureIgnoreCase))
            {
                rEntity = LoadFromGearXml(fullFileName);
            }
            else
            {
                // Names such as tooth.txt or tooth.xml end up here, and nothing is read.
                throw new ArgumentException("Invalid file type.");
            }

            return rEntity;
        }

        /// <summary>
        /// Each line is split at '=' into a key (index 0) and a value (index 1). CompareString with
        /// false as its third argument compares binary, so keys are case-sensitive and "Z=..." does
        /// not match "z". Lines whose key matches nothing are passed over, such as the header lines
        /// SaveToText writes, which start with an apostrophe and contain no '='. A later line with
        /// the same key overwrites an earlier scalar value, while each geometry line appends a new
        /// element in file order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ToothDataEntity LoadFromText(string fullFileName)
        {
            ToothDataEntity tRecord = new ToothDataEntity();
            // Holds the spline being built between a SplineStart line and its SplineEnd line. Null
            // means no spline is open.
            Spline2DEntity tSpline = null;

            FileStream tFileStreamGearData;
            string tLine = "";

            // Datei öffnen
            tFileStreamGearData = new FileStream(fullFileName, FileMode.Open, FileAccess.Read);
            using StreamReader tStreamReader = new StreamReader(tFileStreamGearData);

            // Daten lesen
            do
            {
                // The body runs before the end test, so a line is read first and the loop stops
                // once Peek reports -1 after the last line.
                tLine = tStreamReader.ReadLine();

                if (Operators.CompareString(tLine.Split('=')[0], "GearTyp", false) == 0)
                {
                    // Floors, rounds and casts the value to pick the enum member by number:
                    // "GearTyp=2.9" floors to 2, so member 2 is chosen.
                    tRecord.GearType = (GearTypeEnum)((int)Math.Round(Math.Floor(Conversions.ToDouble(tLine.Split('=')[1]))));
                }

                if (Operators.CompareString(tLine.Split('=')[0], "dk", false) == 0)
                {
                    // One dk value fills both Dk and D.
                    tRecord.Dk = Conversions.ToDouble(tLine.Split('=')[1]);
                    tRecord.D = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "z", false) == 0)
                {
                    double tZ = Conversions.ToDouble(tLine.Split('=')[1]);

                    // A negative tooth count marks an internal gear. "z=-48" gives Z 48 and
                    // IsInner true, and "z=47.6" rounds to Z 48 with IsInner false.
                    if (tZ < 0)
                    {
                        tRecord.Z = (int)Math.Round(-1 * tZ);
                        tRecord.IsInner = true;
                    }
                    else
                    {
                        tRecord.Z = (int)Math.Round(tZ);
                        tRecord.IsInner = false;
                    }
                }

                if (Operators.CompareString(tLine.Split('=')[0], "pz", false) == 0)
                {
                    double tPz = Conversions.ToDouble(tLine.Split('=')[1]);
                    tRecord.Pz = tPz;
                }

                if (Operators.CompareString(tLine.Split('=')[0], "IstLinks", false) == 0)
                {
                    // Only the exact word Falsch gives false. Any other value, including the Wahr
                    // written by SaveToText, gives true.
                    if (Operators.CompareString(tLine.Split('=')[1], "Falsch", false) == 0)
                    {
                        tRecord.IsLeft = false;
                    }
                    else
                    {
                        tRecord.IsLeft = true;
                    }
                }

                if (Operators.CompareString(tLine.Split('=')[0], "b", false) == 0)
                {
                    tRecord.B = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "di", false) == 0)
                {
                    tRecord.Di = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "FaseB", false) == 0)
                {
                    // The chamfer value is floored on read, and SaveToText floors it again on
                    // write, so fractions never survive the text format.
                    tRecord.Fb = Math.Floor(Conversions.ToDouble(tLine.Split('=')[1]));
                }

                if (Operators.CompareString(tLine.Split('=')[0], "Achse", false) == 0)
                {
                    // The Achse key sets IsWorm by the same rule as IstLinks: only Falsch clears
                    // it.
                    if (Operators.CompareString(tLine.Split('=')[1], "Falsch", false) == 0)
                    {
                        tRecord.IsWorm = false;
                    }
                    else
                    {
                        tRecord.IsWorm = true;
                    }
                }

                if (Operators.CompareString(tLine.Split('=')[0], "m", false) == 0)
                {
                    tRecord.M = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "dam", false) == 0)
                {
                    tRecord.Dam = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "dfm", false) == 0)
                {
                    tRecord.Dfm = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "dfe", false) == 0)
                {
                    tRecord.Dfe = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "dfi", false) == 0)
                {
                    tRecord.Dfi = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "delta", false) == 0)
                {
                    tRecord.Delta = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "y1", false) == 0)
                {
                    tRecord.Y1 = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                if (Operators.CompareString(tLine.Split('=')[0], "y2", false) == 0)
                {
                    tRecord.Y2 = Conversions.ToDouble(tLine.Split('=')[1]);
                }

                // A Line value is four semicolon-separated numbers, start H;V then end H;V.
                // "Line=0;1;2;3" gives start (0,1) and end (2,3).
                if (Operators.CompareString(tLine.Split('=')[0], "Line", false) == 0)
                {
                    Line2DEntity tLine2D = new Line2DEntity();
                    tLine2D.StartPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[0]);
                    tLine2D.StartPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[1]);
                    tLine2D.EndPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[2]);
                    tLine2D.EndPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[3]);
                    tRecord.ColZahnFormDaten.Add(tLine2D);
                }

                // A Circle value adds the centre H;V as fields five and six, after the start and
                // end points.
                if (Operators.CompareString(tLine.Split('=')[0], "Circle", false) == 0)
                {
                    Circle2DEntity tCircle2D = new Circle2DEntity();
                    tCircle2D.StartPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[0]);
                    tCircle2D.StartPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[1]);
                    tCircle2D.EndPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[2]);
                    tCircle2D.EndPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[3]);
                    tCircle2D.CenterPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[4]);
                    tCircle2D.CenterPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[5]);
                    tRecord.ColZahnFormDaten.Add(tCircle2D);
                }

                // A Point value is just H;V, two fields.
                if (Operators.CompareString(tLine.Split('=')[0], "Point", false) == 0)
                {
                    Point2DEntity tPoint2D = new Point2DEntity();
                    tPoint2D.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[0]);
                    tPoint2D.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[1]);
                    tRecord.ColZahnFormDaten.Add(tPoint2D);
                }

                // Each SplineStart opens a new spline and stores its start vector. If another
                // spline was still open, it is replaced and is not added to the list.
                if (Operators.CompareString(tLine.Split('=')[0], "SplineStart", false) == 0)
                {
                    tSpline = new Spline2DEntity();
                    tSpline.StartVector.StartPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[0]);
                    tSpline.StartVector.StartPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[1]);
                    tSpline.StartVector.EndPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[2]);
                    tSpline.StartVector.EndPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[3]);
                }

                // Node lines append to the open spline in file order.
                if (Operators.CompareString(tLine.Split('=')[0], "SplineNode", false) == 0)
                {
                    if (tSpline == null)
                    {
                        throw new ArgumentException("Spline start must be set before spline node.");
                    }

                    Line2DEntity tSplineNode = new Line2DEntity();
                    tSplineNode.StartPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[0]);
                    tSplineNode.StartPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[1]);
                    tSplineNode.EndPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[2]);
                    tSplineNode.EndPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[3]);
                    tSpline.NodeVectors.Add(tSplineNode);
                }

                // SplineEnd is the only step that adds a spline to ColZahnFormDaten, so a spline
                // with no SplineEnd before the end of the file is left out. Setting tSpline back
                // to null makes the next node or end line need a new SplineStart.
                if (Operators.CompareString(tLine.Split('=')[0], "SplineEnd", false) == 0)
                {
                    if (tSpline == null)
                    {
                        throw new ArgumentException("Spline start must be set before spline end.");
                    }

                    tSpline.EndVector.StartPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[0]);
                    tSpline.EndVector.StartPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[1]);
                    tSpline.EndVector.EndPoint.H = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[2]);
                    tSpline.EndVector.EndPoint.V = Conversions.ToDouble(tLine.Split('=')[1].Split(';')[3]);
                    tRecord.ColZahnFormDaten.Add(tSpline);
                    tSpline = null;
                }
            }
            while (tStreamReader.Peek() != -1);
            // The reader is also closed when parsing throws, so the file is not left open.
            tStreamReader.Close();

            return tRecord;
        }

        /// <summary>
        /// Deserializes the whole entity through the shared FileDao. It then replaces
        /// CalculationFile with the path part that GetCalculationFilePath extracts from it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ToothDataEntity LoadFromGearXml(string fullFileName)
        {
            ToothDataEntity rToothDataEntity = this.DaoFactory.FileDao.GetEntityFromFile<ToothDataEntity>(fullFileName);
            rToothDataEntity.CalculationFile = this.GetCalculationFilePath(rToothDataEntity.CalculationFile);

            return rToothDataEntity;
        }

        /// <summary>
        /// Keeps the part of the stored reference before the first '@' that follows a dot and an
        /// extension of one to three characters, drops the '@' and turns forward slashes into
        /// backslashes. For "Dir1/filename.mz@Dir2/filename.mz" the match is "Dir1/filename.mz@",
        /// which gives "Dir1\filename.mz". When nothing matches, the input comes back unchanged,
        /// forward slashes included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetCalculationFilePath(string fullImportLine)
        {
            string rPath = fullImportLine;

            try
            {
                // The lazy group stops at the earliest dot that is followed by an extension of one
                // to three characters and then an '@'.
                string searchPattern = @"^(.*?)(\..{1,3}@)"; //Examples for match 1: Dir1/filename.mz@Dir2/filename.mz, Dir1/filename.z@Dir2/filename.mz, Dir1/filename.m@Dir2/filename.mz
                Regex templateRegex = new Regex(searchPattern);
                // Because of the ^ anchor, a match can only start at the beginning of the string,
                // so there is at most one.
                MatchCollection templateMatch = templateRegex.Matches(fullImportLine);

                if (templateMatch.Count > 0)
                {
                    string importedPathPart = templateMatch[0].Value;

                    // A match always ends with '@', so cutting the last character leaves just the
                    // path.
                    if (string.IsNullOrWhiteSpace(importedPathPart) == false &&
                        importedPathPart.EndsWith("@"))
                    {
                        rPath = importedPathPart.Substring(0, importedPathPart.Length - 1);
                        rPath = rPath.Replace("/", "\\");
                    }
                }
            }
            catch (Exception ex)
            {
                rPath = fullImportLine;
                // The fallback splits at the first '@' without the extension rule, and applies the
                // same slash conversion. A missing reference stays null.
                if (fullImportLine != null && fullImportLine.Contains("@"))
                {
                    rPath = fullImportLine.Split('@')[0];
                    rPath = rPath.Replace("/", "\\");
                }
            }

            return rPath;
        }

        #endregion

        #region Write

        /// <summary>
        /// Uses the same extension rule as Load, so a file saved here can be read back by Load
        /// under the same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Save(string fullFileName, ToothDataEntity data)
        {
            FileInfo tFileInfo = new FileInfo(fullFileName);

            if (string.Equals(tFileInfo.Extension, "", StringComparison.InvariantCultureIgnoreCase))
            {
                this.SaveToText(fullFileName, data);
            }
            else if (string.Equals(tFileInfo.Extension.Replace(".", ""), this.GetXmlExtension(), StringComparison.InvariantCultureIgnoreCase))
            {
                this.SaveToGearXml(fullFileName, data);
            }
            else
            {
                throw new ArgumentException("Invalid file type.");
            }
        }

        /// <summary>
        /// The entity is written as it is; CalculationFile is not reshaped on save.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveToGearXml(string fullFileName, ToothDataEntity data)
        {
            this.DaoFactory.FileDao.WriteEntityIntoFile(fullFileName, data);
        }

        /// <summary>
        /// Opens with FileMode.CreateNew, so an existing file at that path makes the FileStream
        /// constructor throw IOException, and nothing is overwritten. It writes two header lines
        /// that start with an apostrophe and contain no '=', which LoadFromText skips. Then it
        /// writes one key=value line per scalar field in a fixed order, followed by one line per
        /// geometry element in list order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveToText(string fullFileName, ToothDataEntity tooth)
        {
            FileStream tFileStream = new FileStream(fullFileName, FileMode.CreateNew);
            using StreamWriter streamWriter = new StreamWriter(tFileStream);

            //Debuginformationen
            streamWriter.WriteLine("'Debuginformationen:" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
            streamWriter.WriteLine("'----------------------------------------------------------------");

            //Verzahnungsdaten
            streamWriter.WriteLine("GearTyp=" + Conversions.ToString((int)tooth.GearType));
            // Only Dk is written; LoadFromText sets D from this same value.
            streamWriter.WriteLine("dk=" + Conversions.ToString(tooth.Dk));
            // An inner gear is written with a negative z, as the reader expects.
            streamWriter.WriteLine("z=" + Conversions.ToString(tooth.IsInner ? -tooth.Z : tooth.Z));
            streamWriter.WriteLine("pz=" + Conversions.ToString(tooth.Pz));

            // Written as the words Falsch and Wahr, which LoadFromText reads back by checking only
            // for Falsch.
            if (tooth.IsLeft == false)
            {
                streamWriter.WriteLine("IstLinks=Falsch");
            }
            else
            {
                streamWriter.WriteLine("IstLinks=Wahr");
            }

            streamWriter.WriteLine("b=" + Conversions.ToString(tooth.B));
            streamWriter.WriteLine("di=" + Conversions.ToString(tooth.Di));
            streamWriter.WriteLine("FaseB=" + Conversions.ToString(Math.Floor(tooth.Fb)));

            if (tooth.IsWorm == false)
            {
                streamWriter.WriteLine("Achse=Falsch");
            }
            else
            {
                streamWriter.WriteLine("Achse=Wahr");
            }

            streamWriter.WriteLine("m=" + Conversions.ToString(tooth.M));

            streamWriter.WriteLine("dam=" + Conversions.ToString(tooth.Dam));
            streamWriter.WriteLine("dfm=" + Conversions.ToString(tooth.Dfm));
            streamWriter.WriteLine("dfe=" + Conversions.ToString(tooth.Dfe));
            streamWriter.WriteLine("dfi=" + Conversions.ToString(tooth.Dfi));

            streamWriter.WriteLine("delta=" + Conversions.ToString(tooth.Delta));

            streamWriter.WriteLine("y1=" + Conversions.ToString(tooth.Y1));
            streamWriter.WriteLine("y2=" + Conversions.ToString(tooth.Y2));

            //Zahnradformdaten
            int lastIndex = tooth.ColZahnFormDaten.Count - 1;

            // Each element is written according to its runtime type. An element of none of the
            // four types produces no line.
            for (int p = 0; p <= lastIndex; p++)
            {
                GeometryBaseEntity tGeometryBase = tooth.ColZahnFormDaten[p];

                if (tooth.ColZahnFormDaten[p] is Line2DEntity)
                {
                    Line2DEntity tLine = (Line2DEntity)tGeometryBase;
                    streamWriter.WriteLine("Line=" + Conversions.ToString(tLine.StartPoint.H) + ";" + Conversions.ToString(tLine.StartPoint.V) + ";" + Conversions.ToString(tLine.EndPoint.H) + ";" + Conversions.ToString(tLine.EndPoint.V));
                }
                else if (tGeometryBase is Circle2DEntity)
                {
                    Circle2DEntity tCircle = (Circle2DEntity)tGeometryBase;
                    streamWriter.WriteLine("Circle=" + Conversions.ToString(tCircle.StartPoint.H) + ";" + Conversions.ToString(tCircle.StartPoint.V) + ";" + Conversions.ToString(tCircle.EndPoint.H) + ";" + Conversions.ToString(tCircle.EndPoint.V) + ";" + Conversions.ToString(tCircle.CenterPoint.H) + ";" + Conversions.ToString(tCircle.CenterPoint.V));
                }
                else if (tGeometryBase is Point2DEntity)
                {
                    Point2DEntity tPoint = (Point2DEntity)tGeometryBase;
                    streamWriter.WriteLine("Point=" + Conversions.ToString(tPoint.H) + ";" + Conversions.ToString(tPoint.V));
                }
                else if (tGeometryBase is Spline2DEntity)
                {
                    Spline2DEntity tSpline = (Spline2DEntity)tGeometryBase;

                    // A spline is written only when its start vector, end vector and node list are
                    // all set. Otherwise a single apostrophe line is written, which LoadFromText
                    // skips, so that spline is not present after reloading.
                    if (tSpline.StartVector != null && tSpline.EndVector != null && tSpline.NodeVectors != null)
                    {
                        streamWriter.WriteLine("SplineStart=" + Conversions.ToString(tSpline.StartVector.StartPoint.H) + ";" + Conversions.ToString(tSpline.StartVector.StartPoint.V) + ";" + Conversions.ToString(tSpline.StartVector.EndPoint.H) + ";" + Conversions.ToString(tSpline.StartVector.EndPoint.V));

                        if (tSpline.NodeVectors.Count > 0)
                        {
                            int nodeCount = tSpline.NodeVectors.Count;

                            // j runs from 1 to nodeCount and indexes j - 1, so each node is
                            // written once, in list order, between the SplineStart and SplineEnd
                            // lines as the reader requires.
                            for (int j = 1; j <= nodeCount; j++)
                            {
                                streamWriter.WriteLine("SplineNode=" + Conversions.ToString(tSpline.NodeVectors[j - 1].StartPoint.H) + ";" + Conversions.ToString(tSpline.NodeVectors[j - 1].StartPoint.V) + ";" + Conversions.ToString(tSpline.NodeVectors[j - 1].EndPoint.H) + ";" + Conversions.ToString(tSpline.NodeVectors[j - 1].EndPoint.V));
                            }
                        }
                        streamWriter.WriteLine("SplineEnd=" + Conversions.ToString(tSpline.EndVector.StartPoint.H) + ";" + Conversions.ToString(tSpline.EndVector.StartPoint.V) + ";" + Conversions.ToString(tSpline.EndVector.EndPoint.H) + ";" + Conversions.ToString(tSpline.EndVector.EndPoint.V));

                    }
                    else
                    {
                        streamWriter.WriteLine("'Error: Spline without Start or End");
                    }
                }
            }

            // The writer is also closed when writing throws; the file then stays partly written.
            streamWriter.Close();
        }

        #endregion

        /// <summary>
        /// The extension is returned without a dot because Load and Save strip dots from
        /// FileInfo.Extension before comparing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetXmlExtension()
        {
            return "GearXml";
        }
    }
}
