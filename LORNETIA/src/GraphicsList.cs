/*
 * GraphicsList owns the ordered collection of DrawObject items that make up one layout, together
 * with page settings (size, orientation string, repeat counts, margins, spacing, data file,
 * printer, formulas) and the screen resolution in effect when it was saved. Position in the list
 * is stacking order: Add and movetotop put items at index 0, Draw paints from the last index down,
 * so index 0 ends up on top. Editing commands act on the objects whose Selected flag is set, so a
 * UI sets the selection first and then calls an alignment, sizing, ordering or font method.
 * Persistence goes through ISerializable: GetObjectData writes the settings and each object's type
 * name and data under indexed keys, and the protected constructor reads them back in the same
 * order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace LORNETIA
{
    [Serializable]
    public class GraphicsList : ISerializable
    {
        /// <summary>
        /// Holds only DrawObject instances; every method casts its items to DrawObject, so adding
        /// anything else through List makes those casts throw. Index 0 is the topmost item.
        /// </summary>
        private ArrayList graphicsList;
        /// <summary>
        /// Paste compares this against the literal "纵向" and uses pheight instead of pwidth as the
        /// horizontal extent for any other value.
        /// </summary>
        private string fangxiang;
        private double pwidth;
        private double pheight;
        private int repeatx;
        private int repeaty;
        private double topmargin;
        private double leftmargin;
        private double rightmargin;
        private double bottommargin;
        private double horspace;
        private double verspace;
        private double bigwidth;
        private double bigheight;
        private string datafilename;
        private int datafileindex;
        private string printername;
        /// <summary>
        /// These public fields are only written and read by the serialization code in this class;
        /// nothing else here uses them.
        /// </summary>
        public int rotateangle;
        public string masterformula;
        public string detailformula;
        public string sumtomaster;
        public string password;
        public string category;
        public string copyscolumn;

        /// <summary>
        /// Resolution recorded at save time. Zero means unknown, and the deserialization
        /// constructor then substitutes the current Parameter values.
        /// </summary>
        public double sourcedpiX;
        public double sourcedpiY;

        /// <summary>
        /// Sets the same defaults that the deserialization constructor starts from, so a freshly
        /// built list and a loaded list that lacks the optional keys agree. The DPI fields stay
        /// zero until SetSourceDpi or Save runs.
        /// </summary>
        public GraphicsList()
        {
            this.fangxiang = "纵向";
            pwidth = 4;
            pheight = 6;
            repeatx = 1;
            repeaty = 1;
            bigwidth = 210;
            bigheight = 297;
            datafilename = "";
            printername = "";
            masterformula = "";
            detailformula = "";
            sumtomaster = "";
            password = "";
            category = "";
            copyscolumn = ""; 
            graphicsList = new ArrayList();
        }

        /// <summary>
        /// Copies the current Parameter.dpiX and dpiY into the fields that GetObjectData writes
        /// out, tying a saved file to the resolution it was laid out at.
        /// </summary>
        public void SetSourceDpi()
        {
            sourcedpiX = Parameter.dpiX;
            sourcedpiY = Parameter.dpiY;
        }

        /// <summary>
        /// Called by the formatter when reading a stream. All fields get their defaults first,
        /// because the optional keys below may be absent and GetXxx throws for a missing key.
        /// </summary>
        protected GraphicsList(SerializationInfo info, StreamingContext context)
        {
            this.fangxiang = "纵向";
            pwidth = 4;
            pheight = 6;
            repeatx = 1;
            repeaty = 1;
            bigwidth = 210;
            bigheight = 297;
            datafilename = "";
            printername = "";
            masterformula = "";
            detailformula = "";
            sumtomaster = "";
            password = "";
            category = "";
            copyscolumn = "";
            graphicsList = new ArrayList();
            // These three keys and Count sit outside the try, so a stream without any of them
            // fails the whole load with a SerializationException.
            fangxiang = info.GetString("Fangxiang");
            pwidth = info.GetDouble("Pwidth");
            pheight = info.GetDouble("Pheight");
            // Keys are read in order, and the first missing one throws into the empty catch. That
            // field and every field after it keep their defaults. For example, a stream that stops
            // after Bigheight loads with empty data file and printer names and zero DPI.
            try
            {
                repeatx = info.GetInt32("Repeatx");
                repeaty = info.GetInt32("Repeaty");
                topmargin = info.GetDouble("Topmargin");
                leftmargin = info.GetDouble("Leftmargin");
                rightmargin = info.GetDouble("Rightmargin");
                bottommargin = info.GetDouble("Bottommargin");
                horspace = info.GetDouble("Horspace");
                verspace = info.GetDouble("Verspace");
                bigwidth = info.GetDouble("Bigwidth");
                bigheight = info.GetDouble("Bigheight");
                datafilename = info.GetString("Datafilename");
                datafileindex = info.GetInt32("Datafileindex");
                printername = info.GetString("Printername");
                rotateangle = info.GetInt32("Rotateangle");
                masterformula = info.GetString("Masterformula");
                detailformula = info.GetString("Detailformula");
                sumtomaster = info.GetString("Sumtomaster");
                password = info.GetString("Password");
                category = info.GetString("Category");
                copyscolumn = info.GetString("Copyscolumn");

                sourcedpiX = info.GetDouble("SourceDpiX");
                sourcedpiY = info.GetDouble("SourceDpiY");
            }
            catch (Exception )
            {
            }

            // Zero DPI here means the keys were missing, or were saved as zero by SaveTemp on a
            // list that never had SetSourceDpi called. Either way the current resolution is used.
            if( sourcedpiX == 0 || sourcedpiY == 0 )
            {
                sourcedpiX = Parameter.dpiX;
                sourcedpiY = Parameter.dpiY;
            }

            // Runs after the source DPI is settled and before any object is created, so each
            // LoadFromStream call below sees whatever state judgeDpi sets up.
            Parameter.judgeDpi(sourcedpiX, sourcedpiY);

            int i;

            // Count is written first by GetObjectData and tells how many
            // DrawObject0..DrawObjectN-1 entries follow.
            int count = info.GetInt32("Count");
            string s;
            object o;
            Type t;
            for (i = 0; i < count; i++)
            {
                // The key is "DrawObject" followed by the invariant-culture index, for example
                // "DrawObject3". It must match the format used in GetObjectData exactly.
                s = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "DrawObject", i));
                t = System.Reflection.Assembly.GetExecutingAssembly().GetType(s, false);
                // Only concrete types from this assembly that derive from DrawObject are
                // instantiated. Any other name in the stream aborts the load instead of creating
                // an arbitrary type.
                if (t == null || t.IsAbstract || !typeof(DrawObject).IsAssignableFrom(t))
                {
                    throw new SerializationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unknown drawing object type: {0}", s));
                }
                // Activator.CreateInstance needs a parameterless constructor on the concrete type.
                // If there is none, it throws MissingMethodException.
                o = Activator.CreateInstance(t);
                ((DrawObject)o).LoadFromStream(info, i);
                // Objects are appended in stream order, and GetObjectData writes them in list
                // order, so stacking order survives a save and load.
                graphicsList.Add(o);
            }
        }

        /// <summary>
        /// Stamps the current DPI before writing, so the loader can compare it with its own
        /// resolution. Always returns true; a failure inside Serializer is not turned into false
        /// here.
        /// </summary>
        public bool Save(string filename)
        {
            this.SetSourceDpi();

            Serializer s = new Serializer();
            s.SerializeObject(filename, this);

            return true;
        }

        /// <summary>
        /// Unlike Save, this does not refresh sourcedpiX/Y. It writes whatever values they already
        /// hold: the loaded ones, or zero for a list never stamped.
        /// </summary>
        public bool SaveTemp(string filename)
        {
            Serializer s = new Serializer();
            s.SerializeObject(filename, this);

            return true;
        }

        /// <summary>
        /// The attribute demands the serialization-formatter permission from callers. Every key
        /// written here must have a matching read in the protected constructor, and changing a key
        /// name breaks loading of files already saved.
        /// </summary>
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            int i = 0;
            // Count is written before the objects so the reader can size its loop.
            info.AddValue("Count", graphicsList.Count);
            info.AddValue("Fangxiang", fangxiang);
            info.AddValue("Pwidth", pwidth);
            info.AddValue("Pheight", pheight);
            info.AddValue("Repeatx", repeatx);
            info.AddValue("Repeaty", repeaty);
            info.AddValue("Topmargin", topmargin);
            info.AddValue("Leftmargin", leftmargin);
            info.AddValue("Rightmargin", rightmargin);
            info.AddValue("Bottommargin", bottommargin);
            info.AddValue("Horspace", horspace);
            info.AddValue("Verspace", verspace);
            info.AddValue("Bigwidth", bigwidth);
            info.AddValue("Bigheight", bigheight);
            info.AddValue("Datafilename", datafilename);
            info.AddValue("Datafileindex", datafileindex);
            info.AddValue("Printername", printername);
            info.AddValue("Rotateangle", rotateangle);
            info.AddValue("Masterformula", masterformula);
            info.AddValue("Detailformula", detailformula);
            info.AddValue("Sumtomaster", sumtomaster);
            info.AddValue("Password", password);
            info.AddValue("Category", category);
            info.AddValue("Copyscolumn", copyscolumn);

            info.AddValue("SourceDpiX", sourcedpiX);
            info.AddValue("SourceDpiY", sourcedpiY);

            // i counts objects in list order and becomes the key suffix. SaveToStream receives the
            // same index, so each object can namespace its own keys without clashing with the
            // others.
            foreach (DrawObject i1 in this.graphicsList)
            {
                info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "DrawObject", i), i1.GetType().FullName);
                i1.SaveToStream(info, i);
                i++;
            }
        }
        /// <summary>
        /// Iterates backwards so the item at index 0 is painted last and overlaps the rest. A
        /// selected object's tracker is drawn right after the object itself, so items above it can
        /// still cover it.
        /// </summary>
        public void Draw(Graphics g)
        {
            DrawObject o;

            for (int i = graphicsList.Count - 1; i >= 0; i--)
            {
                o = (DrawObject)graphicsList[i];
                o.Draw(g);
                if (o.Selected)
                {
                    o.DrawTracker(g);
                }
            }
        }

        /// <summary>
        /// Same back-to-front order as Draw, but skips objects whose 类别 is "文本" and draws no
        /// selection trackers.
        /// </summary>
        public void DrawNoText(Graphics g)
        {
            DrawObject o;

            for (int i = graphicsList.Count - 1; i >= 0; i--)
            {
                o = (DrawObject)graphicsList[i];
                if ( o.类别 != "文本" )
                    o.Draw(g);
            }
        }

        /// <summary>
        /// Returns whether anything was removed, so false means the list was already empty.
        /// </summary>
        public bool Clear()
        {
            bool b = (graphicsList.Count > 0);
            graphicsList.Clear();
            return b;
        }

        /// <summary>
        /// Returns the live backing ArrayList, not a copy. Inserting, removing or reordering
        /// through it changes drawing order and serialization directly.
        /// </summary>
        public ArrayList List
        {
            get
            {
                return graphicsList;
            }
        }
        public int Count
        {
            get
            {
                return graphicsList.Count;
            }
        }

        public string Fangxiang
        {
            get { return fangxiang; }
            set { fangxiang = value; }
        }
        public double PWdith
        {
            get { return pwidth; }
            set { pwidth = value; }
        }
        public double PHeight
        {
            get { return pheight; }
            set { pheight = value; }
        }
        public int Repeatx
        {
            get { return repeatx; }
            set { repeatx = value; }
        }
        public int Repeaty
        {
            get { return repeaty; }
            set { repeaty = value; }
        }
        public double Topmargin
        {
            get { return topmargin; }
            set { topmargin = value; }
        }
        public double Leftmargin
        {
            get { return leftmargin; }
            set { leftmargin = value; }
        }
        public double Rightmargin
        {
            get { return rightmargin; }
            set { rightmargin = value; }
        }
        public double Bottommargin
        {
            get { return bottommargin; }
            set { bottommargin = value; }
        }
        public double Horspace
        {
            get { return horspace; }
            set { horspace = value; }
        }
        public double Verspace
        {
            get { return verspace; }
            set { verspace = value; }
        }
        public double Bigwidth
        {
            get { return bigwidth; }
            set { bigwidth = value; }
        }
        public double Bigheight
        {
            get { return bigheight; }
            set { bigheight = value; }
        }

        public string Datafilename
        {
            get { return datafilename; }
            set { datafilename = value; }
        }
        public string Printername
        {
            get { return printername; }
            set { printername = value; }
        }
        public int Datafileindex
        {
            get { return datafileindex; }
            set { datafileindex = value; }
        }

        /// <summary>
        /// Out-of-range indexes, negative or ≥ Count, yield null instead of throwing, so callers
        /// must check the result.
        /// </summary>
        public DrawObject this[int index]
        {
            get
            {
                if (index < 0 || index >= graphicsList.Count)
                {
                    return null;
                }

                return ((DrawObject)(graphicsList[index]));
            }
        }

        /// <summary>
        /// Walks the whole list on every call. Methods below use it as a precondition, for example
        /// settextField needs exactly one and SetWidthEqual at least two.
        /// </summary>
        public int SelectionCount
        {
            get
            {
                int count = 0;
                foreach (DrawObject o in graphicsList)
                {
                    if (o.Selected)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Counts objects flagged by SetCopyed that Paste has not yet processed.
        /// </summary>
        public int CopyedCount
        {
            get
            {
                int count = 0;
                foreach (DrawObject o in graphicsList)
                {
                    if (o.Copyed)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// index is zero-based among selected objects only, in list (top-to-bottom) order. With
        /// selections at list positions 2 and 5, index 1 returns the item at position 5 and index 2
        /// returns null.
        /// </summary>
        public DrawObject GetSelectedObject(int index)
        {

            int i = -1;
            foreach (DrawObject o in graphicsList)
            {
                if (o.Selected)
                {
                    i++;
                    if (i == index)
                        return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Locks every "图片" object whose printSelection is anything other than 打印和预览. The cast
        /// assumes every object of that 类别 is a DrawImage; another type with that 类别 would throw
        /// InvalidCastException.
        /// </summary>
        public void backgroundLock()
        {
            foreach (DrawObject o in graphicsList)
            {
                if ( o.类别 == "图片" )
                    if( ((DrawImage)o).printSelection != DrawImage.PicPrintSelection.打印和预览 )
                        o.Islock = true;
            }
        }


        /// <summary>
        /// Returns the selected object nearest the top (lowest index), or null if none is selected.
        /// </summary>
        public DrawObject GetSelectedObject()
        {
            foreach (DrawObject o in graphicsList)
            {
                if (o.Selected)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// New objects go to index 0, so they appear above everything already present.
        /// </summary>
        public void Add(DrawObject obj)
        {
            graphicsList.Insert(0,obj);
        }

        /// <summary>
        /// Clears the previous selection first, so the result is exactly the objects that
        /// IntersectsWith reports for the rectangle.
        /// </summary>
        public void SelectInRectangle(Rectangle rectangle)
        {
            UnselectAll();

            foreach (DrawObject o in graphicsList)
            {
                if (o.IntersectsWith(rectangle))
                {
                    o.Selected = true;
                }
            }
        }

        public void UnselectAll()
        {
            foreach (DrawObject o in graphicsList)
            {
                o.Selected = false;
            }
        }

        /// <summary>
        /// Snapshots the selection into the Copyed flags. Paste later clones whatever was selected
        /// at this moment, even if the selection changes in between.
        /// </summary>
        public void SetCopyed()
        {
            foreach (DrawObject o in graphicsList)
            {
                if (o.Selected)
                {
                    o.Copyed = true;
                }
                else
                {
                    o.Copyed = false;
                }
            }
        }
        /// <summary>
        /// Clones each Copyed object to the top of the list and clears its flag. The horizontal
        /// extent used for clamping follows the orientation: pwidth normally, pheight when
        /// fangxiang is not "纵向".
        /// </summary>
        public void Paste()
        {
            int count = graphicsList.Count;
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even value.
            // For example pwidth 4 at dpiX 96 gives 384.
            int pwidthpixel = Convert.ToInt32(pwidth * Parameter.dpiX);
            if (fangxiang != "纵向")
                pwidthpixel = Convert.ToInt32(pheight * Parameter.dpiX);
            for (int i = 0; i < count; i++)
            {
                DrawObject o = (DrawObject)graphicsList[i];
                if (o.Copyed)
                {
                    DrawObject o1 = o.CopySelf();
                    if (o1 != null)
                    {
                        // Keeps a clone's 左边距 no further right than 20 pixels inside the extent.
                        // With an extent of 384, a clone at 400 is moved to 364.
                        if (o1.左边距 >= pwidthpixel-20)
                            o1.左边距 = pwidthpixel-20;
                        // Inserting at 0 shifts the original and everything after it up by one.
                        // Incrementing i and count keeps the loop on the same originals and stops
                        // it from ever reaching the new clones, which now sit below i.
                        graphicsList.Insert(0, o1);
                        i++;
                        count++;
                    }
                    // The flag is cleared even when CopySelf returns null, so a failed clone is
                    // not retried on the next Paste.
                    o.Copyed = false;
                }

            }
        }

        public void SelectAll()
        {
            foreach (DrawObject o in graphicsList)
                o.Selected = true;

        }

        /// <summary>
        /// Selected objects become locked and are deselected at the same time; unselected objects
        /// keep their lock state.
        /// </summary>
        public void Setlock()
        {

            foreach (DrawObject o in graphicsList)
                if (o.Selected)
            {
                o.Selected = false;
                o.Islock = true;
            }
        }

        /// <summary>
        /// Shifts the Field of each selected object by add positions. Objects whose Field is 无 are
        /// skipped.
        /// </summary>
        public void BatchChangeField(int add)
        {
            int fields = Enum.GetNames(typeof(DrawObject.Fields)).Length;
            foreach (DrawObject o in graphicsList)
                if (o.Selected && o.Field != DrawObject.Fields.无)
                {
                    int f = Convert.ToInt32(o.Field);
                    f += add;
                    // The shifted value is kept only if it is strictly between 0 and the number of
                    // names in DrawObject.Fields; otherwise Field is unchanged. With 10 names, 9 +
                    // 1 = 10 is rejected, and 1 − 1 = 0 is rejected as well.
                    if( f < fields && f > 0 )
                        o.Field = (DrawObject.Fields)f;
                }
        }
        public void Unlock()
        {
            foreach (DrawObject o in graphicsList)
                if (o.Islock)
                {
                    o.Islock = false;
                }
        }

        /// <summary>
        /// Replaces the selection with every object whose 类别 equals type exactly, using an ordinal,
        /// case-sensitive string comparison.
        /// </summary>
        public void SelectAllByType(string type)
        {
            UnselectAll();

            foreach (DrawObject o in graphicsList)
            {
                if (o.类别 == type)
                {
                    o.Selected = true;
                }
            }
        }

        /// <summary>
        /// Scales every object's position, and for the known kinds its size, by independent x and y
        /// factors. 垂直线 only gets its height scaled, 水平线 only its width, and any other 类别 only
        /// moves.
        /// </summary>
        public void adjust(float xrate, float yrate)
        {
            int x,y;
            float y1,x1;

            foreach (DrawObject o in graphicsList)
            {
                x = o.左边距;
                y = o.上边距;
                // The float products are truncated toward zero by the int casts. For example x =
                // 33 with xrate 0.5 gives 16.5, stored as 16, so repeated scaling can drift.
                x1 = x * xrate;
                y1 = y * yrate;
                o.左边距 = (int)x1;
                o.上边距 = (int)y1;

                if (o.类别 == "文本")
                {
                    DrawText o1 = (DrawText)o;

                    int w = o1.宽度;
                    int h = o1.高度;

                    o1.宽度 = (int)(w * xrate);
                    o1.高度 = (int)(h * yrate);
                }
                else if (o.类别 == "grid")
                {
                    DrawGrid o1 = (DrawGrid)o;

                    int w = o1.宽度;
                    int h = o1.高度;

                    o1.宽度 = (int)(w * xrate);
                    o1.高度 = (int)(h * yrate);
                }
                else if (o.类别 == "图片")
                {
                    DrawImage o1 = (DrawImage)o;

                    int w = o1.宽度;
                    int h = o1.高度;

                    o1.宽度 = (int)(w * xrate);
                    o1.高度 = (int)(h * yrate);
                }
                else if (o.类别 == "方框")
                {
                    DrawRectangle o1 = (DrawRectangle)o;

                    int w = o1.宽度;
                    int h = o1.高度;

                    o1.宽度 = (int)(w * xrate);
                    o1.高度 = (int)(h * yrate);
                }
                else if (o.类别 == "垂直线")
                {
                    DrawVLine o1 = (DrawVLine)o;

                    int h = o1.高度;

                    o1.高度 = (int)(h * yrate);
                }
                else if (o.类别 == "水平线")
                {
                    DrawHLine o1 = (DrawHLine)o;

                    int w = o1.宽度;

                    o1.宽度 = (int)(w * xrate);
                }
            }

        }

        /// <summary>
        /// Moves the selection to the item after the first selected one, wrapping from the last
        /// index to 0; any other selected items are deselected. When nothing is selected nothing
        /// changes. It returns true in every case.
        /// </summary>
        public bool tabSelectNext()
        {
            int count = graphicsList.Count;
            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected)
                {
                    UnselectAll();
                    if(i< count-1)
                    {
                        ((DrawObject)graphicsList[i + 1]).Selected = true ;

                    }
                    else
                    {
                        ((DrawObject)graphicsList[0]).Selected = true ;

                    }
                    break ;
                }
            }
            return true ;
        }


        /// <summary>
        /// Walks backwards so that RemoveAt does not shift the indexes still to be visited. Returns
        /// whether at least one object was removed.
        /// </summary>
        public bool DeleteSelection()
        {
            bool result = false;
            for (int i = (graphicsList.Count - 1); i >= 0; i--)
            {
                DrawObject o = (DrawObject)graphicsList[i];
                if (o.Selected)
                {
                    graphicsList.RemoveAt(i);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Works only when exactly one object is selected. It moves that object to the end of the
        /// list, where it is painted first and so sits under everything. Returns false if the
        /// object is already last or the selection count is not one.
        /// </summary>
        public bool movetobottom()
        {
            int count = graphicsList.Count;
            int selectnum = 0;
            int selectindex =0;
            for (int i = 0; i < count;i++ )
            {
                if (((DrawObject)graphicsList[i]).Selected)
                {
                    selectnum++;
                    selectindex = i;
                }
            }
            if (selectnum != 1)
                return false;
            if (selectindex == count-1)
                return false;

            DrawObject o = (DrawObject)graphicsList[selectindex];
            graphicsList.RemoveAt(selectindex);
            graphicsList.Add(o);
            return true ;
        }
        /// <summary>
        /// Mirror of movetobottom: the single selected object moves to index 0 and is painted on
        /// top. Returns false when it is already at index 0 or the selection count is not one.
        /// </summary>
        public bool movetotop()
        {
            int count = graphicsList.Count;
            int selectnum = 0;
            int selectindex =0;
            for(int i=0; i<count; i++)
            {
                if( ((DrawObject)graphicsList[i]).Selected )
                {
                    selectnum++;
                    selectindex=i;
                }
            }
            if(selectnum!=1)
                return false ;
            if(selectindex==0)
                return false ;

            DrawObject o = (DrawObject)graphicsList[selectindex];
            graphicsList.RemoveAt(selectindex);
            graphicsList.Insert(0,o);
            return true ;
        }

        /// <summary>
        /// Copies one reference width to every selected text, grid, rectangle or horizontal-line
        /// object. Other kinds are ignored both as a source and as a target. Returns false only
        /// when fewer than two objects are selected.
        /// </summary>
        public bool SetWidthEqual()
        {
            int count = graphicsList.Count;
            int selections = SelectionCount;
            if (selections < 2)
                return false;
            bool buttom = true;
            // 10000 serves as an unset marker. In the searches below, only coordinates smaller
            // than it can become the reference, and on ties the first object in list order wins.
            int beginpos = 10000;
            int width = 0;
            int x, y;
            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected )
                {
                    y = ((DrawObject)graphicsList[i]).上边距;
                    if (beginpos == 10000)
                        beginpos = y;
                    if (beginpos != y)
                    {
                        buttom = false;
                        break;
                    }
                }
            }
            // If all selected objects share one 上边距 (buttom stays true), the reference is the
            // eligible object with the smallest 左边距. Otherwise it is the eligible object with the
            // smallest 上边距.
            beginpos = 10000;
            if (buttom == false)
            {
                for (int i = 0; i < count; i++)
                {
                    if (((DrawObject)graphicsList[i]).Selected )
                    {
                        y = ((DrawObject)graphicsList[i]).上边距;
                        if (beginpos > y)
                        {
                            if (((DrawObject)graphicsList[i]).类别 == "文本")
                            {
                                width = ((DrawText)graphicsList[i]).宽度;
                                beginpos = y;
                            }
                            else if (((DrawObject)graphicsList[i]).类别 == "grid")
                            {
                                width = ((DrawGrid)graphicsList[i]).宽度;
                                beginpos = y;
                            }
                            else if (((DrawObject)graphicsList[i]).类别 == "方框")
                            {
                                width = ((DrawRectangle)graphicsList[i]).宽度;
                                beginpos = y;
                            }
                            else if (((DrawObject)graphicsList[i]).类别 == "水平线")
                            {
                                width = ((DrawHLine)graphicsList[i]).宽度;
                                beginpos = y;
                            }
                        }
                    }
                }
            }
            else
            {
                beginpos = 10000;
                for (int i = 0; i < count; i++)
                {
                    if (((DrawObject)graphicsList[i]).Selected )
                    {
                        x = ((DrawObject)graphicsList[i]).左边距;
                        if (beginpos > x)
                        {
                            if (((DrawObject)graphicsList[i]).类别 == "文本")
                            {
                                width = ((DrawText)graphicsList[i]).宽度;
                                beginpos = x;
                            }
                            else if (((DrawObject)graphicsList[i]).类别 == "grid")
                            {
                                width = ((DrawGrid)graphicsList[i]).宽度;
                                beginpos = x;
                            }
                            else if (((DrawObject)graphicsList[i]).类别 == "方框")
                            {
                                width = ((DrawRectangle)graphicsList[i]).宽度;
                                beginpos = x;
                            }
                            else if (((DrawObject)graphicsList[i]).类别 == "水平线")
                            {
                                width = ((DrawHLine)graphicsList[i]).宽度;
                                beginpos = x;
                            }
                        }
                    }
                }

            }
            // If no eligible object was found, width stays 0 and nothing is resized, yet the
            // method still returns true.
            if (width > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (((DrawObject)graphicsList[i]).Selected )
                    {
                        if (((DrawObject)graphicsList[i]).类别 == "文本")
                        {
                            ((DrawText)graphicsList[i]).宽度 = width;
                        }
                        else if (((DrawObject)graphicsList[i]).类别 == "grid")
                        {
                            ((DrawGrid)graphicsList[i]).宽度 = width;
                        }
                        else if (((DrawObject)graphicsList[i]).类别 == "方框")
                        {
                            ((DrawRectangle)graphicsList[i]).宽度 = width;
                        }
                        else if (((DrawObject)graphicsList[i]).类别 == "水平线")
                        {
                            ((DrawHLine)graphicsList[i]).宽度 = width;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Needs at least three selected objects. It sorts them by 左边距 and moves every one after
        /// the leftmost to first + step × position, where step is the whole span divided by count −
        /// 1 in integer arithmetic.
        /// </summary>
        public bool SpaceEquallyHorizentor()
        {
            int count = graphicsList.Count;
            int selcount = 0;
            int i,j;
            for (i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected )
                {
                    selcount++;
                }
            }
            if (selcount < 3)
                return false;
            int[] firstlevel = new int[selcount];
            int[] firstvalue = new int[selcount];
            j = 0;
            for (i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected )
                {
                    firstlevel[j] = i;
                    firstvalue[j] = ((DrawObject)graphicsList[i]).左边距;
                    j++;
                }
            }
            // A selection sort over the parallel arrays. firstlevel keeps each object's list index
            // in step with its 左边距 in firstvalue.
            for (i = 0; i < selcount; i++)
            {
               
                int index = i;
                for (j = i + 1; j < selcount; j++)
                {
                    if (firstvalue[index] > firstvalue[j])
                        index = j;
                }
                if (index != i)
                {
                    int t;
                    t = firstlevel[i];
                    firstlevel[i] = firstlevel[index];
                    firstlevel[index] = t;
                    t = firstvalue[i];
                    firstvalue[i] = firstvalue[index];
                    firstvalue[index] = t;
                }
            }
            int middleall;
            int middle;
            // A zero span means every selected object has the same 左边距; nothing can be spread, so
            // the method returns false.
            middleall = firstvalue[selcount-1] - firstvalue[0];
            if (middleall == 0)
                return false;
            // Integer division truncates. With lefts 0, 4 and 10 the step is 5, giving 0, 5 and
            // 10. With lefts 0, 3 and 11 the step is also 5, and the rightmost object, which is
            // assigned too, lands at 10.
            middle = middleall / (selcount - 1);
            int first = firstvalue[0];
            for (i = 1; i < selcount; i++)
            {
                ((DrawObject)graphicsList[firstlevel[i]]).左边距 = first + middle * i;
            }


            return true;
        }
        /// <summary>
        /// Vertical counterpart of SpaceEquallyHorizentor, working on 上边距. It computes the step in
        /// double arithmetic, and the topmost and bottommost objects stay where they are.
        /// </summary>
        public bool SpaceEquallyVertical()
        {
            int count = graphicsList.Count;
            int selcount = 0;
            int i, j;
            selcount = SelectionCount;
            if (selcount < 3)
                return false;
            int[] firstlevel = new int[selcount];
            int[] firstvalue = new int[selcount];
            j = 0;
            for (i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected )
                {
                    firstlevel[j] = i;
                    firstvalue[j] = ((DrawObject)graphicsList[i]).上边距;
                    j++;
                }
            }
            for (i = 0; i < selcount; i++)
            {
                int index = i;
                for (j = i + 1; j < selcount; j++)
                {
                    if (firstvalue[index] > firstvalue[j])
                        index = j;
                }
                if (index != i)
                {
                    int t;
                    t = firstlevel[i];
                    firstlevel[i] = firstlevel[index];
                    firstlevel[index] = t;
                    t = firstvalue[i];
                    firstvalue[i] = firstvalue[index];
                    firstvalue[index] = t;
                }
            }
            double middleall;
            double middle;
            middleall = firstvalue[selcount - 1] - firstvalue[0];
            if (middleall == 0)
                return false;
            // Example: tops 0, 4 and 10 give a span of 10 and a step of 5.0, so the middle object
            // moves to 5. Fractional results are truncated by the int cast.
            middle = middleall / (selcount - 1);
            int first = firstvalue[0];
            // The upper bound selcount − 1 leaves the last object in the sorted order unmoved.
            for (i = 1; i < selcount-1; i++)
            {
                int x = (int)(first + middle * i);
                ((DrawObject)graphicsList[firstlevel[i]]).上边距 = x;
            }


            return true;
        }

        /// <summary>
        /// The target 上边距 is taken from the first selected object in list order that has a positive
        /// value. If none is positive, the last selected object's value is used.
        /// </summary>
        public bool Alignhor()
        {
            bool b = false;
            int count = graphicsList.Count;
            int first = 0;
            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected)
                {
                    first = ((DrawObject)graphicsList[i]).上边距;
                    if (first > 0)
                        break;
                }
            }
            // b becomes true on any iteration, so the return value only says whether the list is
            // non-empty, not whether anything was selected or moved.
            for (int i = 0; i < count; i++)
            {
                b = true;
                if (((DrawObject)graphicsList[i]).Selected)
                {
                    ((DrawObject)graphicsList[i]).上边距 = first;
                }
            }
            return b;
        }


        /// <summary>
        /// Same procedure as Alignhor applied to 左边距: the first positive left value among selected
        /// objects wins, and the result is true whenever the list has items.
        /// </summary>
        public bool AlignLeft()
        {
            bool b = false;
            int count = graphicsList.Count;
            int first = 0;
            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected)
                {
                    first = ((DrawObject)graphicsList[i]).左边距;
                    if (first > 0)
                        break;
                }
            }
            for (int i = 0; i < count; i++)
            {
                b = true;
                if (((DrawObject)graphicsList[i]).Selected)
                {
                    ((DrawObject)graphicsList[i]).左边距 = first;
                }
            }
            return b;
        }

        /// <summary>
        /// Applies to selected "文本" objects only; always returns true.
        /// </summary>
        public bool verticalAlign(DrawObject.VerticalAlignment alignment)
        {
            int count = graphicsList.Count;

            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected  && ((DrawObject)graphicsList[i]).类别 == "文本")
                {
                    ((DrawText)graphicsList[i]).垂直对齐 = alignment;
                }
            }
            return true;
        }

        /// <summary>
        /// mode 2 maps to 居中, mode 3 to 右对齐, and any other value, including out-of-range ones, to
        /// 左对齐.
        /// </summary>
        public bool textalign(int mode)
        {
            DrawObject.Alignment a = DrawObject.Alignment.左对齐;
            if (mode == 2)
                a = DrawObject.Alignment.居中;
            else if (mode == 3)
                a = DrawObject.Alignment.右对齐;

            int count = graphicsList.Count;

            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected && ((DrawObject)graphicsList[i]).类别 == "文本")
                {
                    ((DrawText)graphicsList[i]).文字对齐 = a;
                }
            }
            return true;
        }

        /// <summary>
        /// Flips 多行文本 on each selected text object separately, so a mixed selection stays mixed,
        /// just inverted.
        /// </summary>
        public bool textmultiline()
        {

            int count = graphicsList.Count;

            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected && ((DrawObject)graphicsList[i]).类别 == "文本")
                {
                    DrawText o = (DrawText)graphicsList[i];
                    o.多行文本 = !o.多行文本;
                }
            }
            return true;
        }

        /// <summary>
        /// Lifts the selected objects to the top while keeping their order relative to each other.
        /// For [A, S1, B, S2] with S1 and S2 selected, temp becomes [S2, S1] and the list ends as
        /// [S1, S2, A, B]. Returns whether anything moved.
        /// </summary>
        public bool MoveSelectionToFront()
        {
            int i, count;
            ArrayList temp = new ArrayList();
            count = this.graphicsList.Count;
            for (i = count - 1; i >= 0; i--)
            {
                if (((DrawObject)graphicsList[i]).Selected )
                {
                    temp.Add(graphicsList[i]);
                    graphicsList.RemoveAt(i);
                }
            }
            count = temp.Count;
            // temp holds the selected objects bottom-first, so inserting each at index 0 in turn
            // leaves the topmost one at index 0.
            for (i = 0; i < count;i++ )
            {
                graphicsList.Insert(0, temp[i]);
            }
            return (count > 0 );
        }

        /// <summary>
        /// Pushes the selected objects to the bottom with their relative order kept: [A, S1, B, S2]
        /// becomes [A, B, S1, S2]. Returns whether anything moved.
        /// </summary>
        public bool MoveSelectionToBack()
        {
            int i, count;
            ArrayList temp = new ArrayList();
            count = this.graphicsList.Count;
            for (i = count - 1; i >= 0; i--)
            {
                if (((DrawObject)graphicsList[i]).Selected )
                {
                    temp.Add(graphicsList[i]);
                    graphicsList.RemoveAt(i);
                }
            }
            count = temp.Count;
            // Appending temp from its end puts the higher-stacked selected object first among the
            // moved ones, so it stays above the others.
            for (i = count - 1; i >= 0; i--)
            {
                graphicsList.Add(temp[i]);
            }
            return (count > 0 );
        }




        /// <summary>
        /// Replaces the font family on selected text and barcode objects while keeping each one's
        /// size and style. Any other 类别 is left alone. Each branch casts to the class it assumes
        /// for that 类别.
        /// </summary>
        public void settextfontname(string fontname)
        {
            int count = graphicsList.Count;

            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected )
                {
                    if (((DrawObject)graphicsList[i]).类别 == "文本")
                    {
                        // Font objects cannot be changed in place, so a new Font is built from the
                        // old size and style and assigned back.
                        float size = ((DrawText)graphicsList[i]).字体.Size;
                        ((DrawText)graphicsList[i]).字体 = new Font(fontname, size, ((DrawText)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "条形码")
                    {
                        float size = ((Barcode128b)graphicsList[i]).字体.Size;
                        ((Barcode128b)graphicsList[i]).字体 = new Font(fontname, size, ((Barcode128b)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "Barcode39")
                    {
                        float size = ((Barcode39)graphicsList[i]).字体.Size;
                        ((Barcode39)graphicsList[i]).字体 = new Font(fontname, size, ((Barcode39)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "条码93")
                    {
                        float size = ((Barcode93)graphicsList[i]).字体.Size;
                        ((Barcode93)graphicsList[i]).字体 = new Font(fontname, size, ((Barcode93)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "条码")
                    {
                        float size = ((BarcodeEAN)graphicsList[i]).字体.Size;
                        ((BarcodeEAN)graphicsList[i]).字体 = new Font(fontname, size, ((BarcodeEAN)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "BarcodeUPC")
                    {
                        float size = ((BarcodeUPC)graphicsList[i]).字体.Size;
                        ((BarcodeUPC)graphicsList[i]).字体 = new Font(fontname, size, ((BarcodeUPC)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "ITF14")
                    {
                        float size = ((Barcodeitf14)graphicsList[i]).字体.Size;
                        ((Barcodeitf14)graphicsList[i]).字体 = new Font(fontname, size, ((Barcodeitf14)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "BarcodeGS1_128")
                    {
                        float size = ((BarcodeGS1_128)graphicsList[i]).字体.Size;
                        ((BarcodeGS1_128)graphicsList[i]).字体 = new Font(fontname, size, ((BarcodeGS1_128)graphicsList[i]).字体.Style);
                    }

                }
            }
        }

        /// <summary>
        /// Only selected "文本" objects take the format; other kinds are skipped silently.
        /// </summary>
        public void settextformat(DrawObject.Format format)
        {
            int count = graphicsList.Count;

            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected  && ((DrawObject)graphicsList[i]).类别 == "文本")
                {
                    ((DrawText)graphicsList[i]).格式 = format;
                }
            }
        }

        /// <summary>
        /// Does nothing unless exactly one object is selected, which also guarantees that
        /// GetSelectedObject returns non-null.
        /// </summary>
        public void settextField(DrawObject.Fields field)
        {
            if (SelectionCount != 1)
                return;
            DrawObject o = GetSelectedObject();
            o.Field = field;
        }

        /// <summary>
        /// Also sets textchange on each updated object. Returns true only when at least one
        /// selected text object received the content.
        /// </summary>
        public bool settextcontent(string content)
        {
            int count = graphicsList.Count;
            bool b = false;
            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected  && ((DrawObject)graphicsList[i]).类别 == "文本")
                {
                    ((DrawText)graphicsList[i]).Text = content;
                    ((DrawText)graphicsList[i]).textchange = true;
                    b = true;
                }
            }
            return b;
        }
        /// <summary>
        /// Same set of kinds as settextfontname. Each selected object gets a new Font that keeps
        /// its name and style and takes newsize.
        /// </summary>
        public void settextsize(float newsize)
        {
            int count = graphicsList.Count;

            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected )
                {
                    if (((DrawObject)graphicsList[i]).类别 == "文本")
                    {
                        string fontname = ((DrawText)graphicsList[i]).字体.Name;
                        ((DrawText)graphicsList[i]).字体 = new Font(fontname, newsize, ((DrawText)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "条形码")
                    {
                        string fontname = ((Barcode128b)graphicsList[i]).字体.Name;
                        ((Barcode128b)graphicsList[i]).字体 = new Font(fontname, newsize, ((Barcode128b)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "Barcode39")
                    {
                        string fontname = ((Barcode39)graphicsList[i]).字体.Name;
                        ((Barcode39)graphicsList[i]).字体 = new Font(fontname, newsize, ((Barcode39)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "条码93")
                    {
                        string fontname = ((Barcode93)graphicsList[i]).字体.Name;
                        ((Barcode93)graphicsList[i]).字体 = new Font(fontname, newsize, ((Barcode93)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "条码")
                    {
                        string fontname = ((BarcodeEAN)graphicsList[i]).字体.Name;
                        ((BarcodeEAN)graphicsList[i]).字体 = new Font(fontname, newsize, ((BarcodeEAN)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "BarcodeUPC")
                    {
                        string fontname = ((BarcodeUPC)graphicsList[i]).字体.Name;
                        ((BarcodeUPC)graphicsList[i]).字体 = new Font(fontname, newsize, ((BarcodeUPC)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "ITF14")
                    {
                        string fontname = ((Barcodeitf14)graphicsList[i]).字体.Name;
                        ((Barcodeitf14)graphicsList[i]).字体 = new Font(fontname, newsize, ((Barcodeitf14)graphicsList[i]).字体.Style);
                    }
                    else if (((DrawObject)graphicsList[i]).类别 == "BarcodeGS1_128")
                    {
                        string fontname = ((BarcodeGS1_128)graphicsList[i]).字体.Name;
                        ((BarcodeGS1_128)graphicsList[i]).字体 = new Font(fontname, newsize, ((BarcodeGS1_128)graphicsList[i]).字体.Style);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first object, in list order, whose 类别 is "明细区域", cast to DetailBand, or null
        /// if there is none.
        /// </summary>
        public DetailBand getDetailBand()
        {
            foreach (DrawObject o in graphicsList)
            {
                if (o.类别 == "明细区域")
                {
                    return (DetailBand)o;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first grid whose 表格列数 equals cols, or null. The `as` cast is only reached
        /// after 类别 is "grid", so it is null only if such an object is not a DrawGrid.
        /// </summary>
        public DrawGrid getDrawGrid(int cols)
        {
            foreach (DrawObject o in graphicsList)
            {
                if (o.类别 == "grid" && (o as DrawGrid).表格列数 == cols)
                {
                    return (DrawGrid)o;
                }
            }
            return null;
        }
        /// <summary>
        /// Toggles bold on selected text objects. Font(Font, FontStyle) replaces the whole style,
        /// so both branches also drop italic, underline or strikeout.
        /// </summary>
        public void setBoldStyle()
        {
            int count = graphicsList.Count;
            for (int i = 0; i < count; i++)
            {
                if (((DrawObject)graphicsList[i]).Selected  && ((DrawObject)graphicsList[i]).类别 == "文本")
                {
                    if (((DrawText)graphicsList[i]).字体.Bold)
                    {
                        ((DrawText)graphicsList[i]).字体 = new Font(((DrawText)graphicsList[i]).字体, FontStyle.Regular );
                    }
                    else
                    {
                        ((DrawText)graphicsList[i]).字体 = new Font(((DrawText)graphicsList[i]).字体, FontStyle.Bold );
                    }
                }
            }
        }
    }
}
