/*
 * Turns a page of XAML-style markup or SVG into a tree of framework elements under the main
 * window, then runs any code that comes with the page. Load fetches the page from a file or by web
 * request, unzipping .svgz, patching two kinds of namespace error and folding embedded CSS into
 * attributes, while LoadXML takes the markup as a string. Both reset shared state first, then hand
 * the document root to the recursive CreateFrameworkElementObjects, which calls the brush,
 * geometry, transform, animation, table, list and resource builders as tags require. That walk
 * records inline code, a code-behind path and a class name in fields. LoadCodeBehind reads those
 * fields afterwards to load a DLL, or to generate, compile and start a NavigationApplication
 * subclass that shares the same window. Mouse and key handlers called by the host form route input
 * through the static mouse-over and focused elements of FrameworkElement.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Drawing;
using System.Net;
using System.Collections;
using MSAvalon.Windows;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;
using MSAvalon.Windows.Input;
using MSAvalon.Windows.Shapes;
using MSAvalon.Windows.Documents;
using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Serialization;

using System.CodeDom;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.CSharp;


namespace MSAvalon.Windows.Navigation
{
    /// <summary>
    /// Application for one displayed page: it holds the window, the parsed markup and the page's
    /// code state, and a second instance can be created from the page's compiled code to run its
    /// handlers.
    /// </summary>
    public class NavigationApplication : MSAvalon.Windows.Application
    {
        /// <summary>
        /// Outer XML of the page as parsed, after any SVG patching or CSS-to-attribute transform,
        /// captured before the element walk rewrites style and svg attributes.
        /// </summary>
        internal string RawXml;
        /// <summary>
        /// Text of the page's def:Code element; a non-empty value makes the load compile code, and
        /// GetSourceCode pastes it into the body of the generated class.
        /// </summary>
        internal string rawSourceCode;
        System.Uri _startupUri = null;
        /// <summary>
        /// Full type name from a def:Class attribute; CreateNavApplication starts the first
        /// compiled type whose name matches it or the generated class name.
        /// </summary>
        internal string _codeBehindClass="";
        /// <summary>
        /// Local path from a def:CodeBehind attribute, kept only when it lies under the page's base
        /// folder; a path ending in .dll is loaded as an assembly, and any other is read as C#
        /// source in place of generated code.
        /// </summary>
        internal string _codeBehindFile = "";
        /// <summary>
        /// Instance built from the page's compiled code; it is given this object's window so its
        /// handlers act on the displayed tree.
        /// </summary>
        NavigationApplication _NavApplicationObject = null;
		/// <summary>
		/// Proxy address for page and cache downloads; an empty string means requests go without a
		/// proxy, and the user name and password below are only sent when the user name is
		/// non-empty.
		/// </summary>
		string _proxyUrl = "";
		string _proxyUserName = "";
		string _proxyPassword = "";

        /// <summary>
        /// The window is created at construction, so MainWindow is set before any load; the loaders
        /// read its Width and Height while building content.
        /// </summary>
        public NavigationApplication() : base()
        {
            MainWindow = new NavigationWindow();
        }

        /// <summary>
        /// CreateNavApplication calls this on the new page-code instance only after
        /// DoEventHandlers, so element fields are already assigned when startup handlers run.
        /// </summary>
        internal virtual void Initialize()
        {
            //raise Starting Up Event
            OnStartingUp(new StartingUpCancelEventArgs());
        }

        /// <summary>
        /// Entry point for event wiring; the source that GetSourceCode generates overrides
        /// OnDoEventHandlers to look up each named element and attach its handlers.
        /// </summary>
        internal virtual void DoEventHandlers()
        {
            OnDoEventHandlers();
        }

        /// <summary>
        /// Does nothing here; generated page code overrides it.
        /// </summary>
        protected virtual void OnDoEventHandlers()
        {
        }

        /// <summary>
        /// Setting this loads the page at once from its absolute URI, replacing the displayed
        /// content.
        /// </summary>
        public System.Uri StartupUri
        {
            get { return _startupUri; }
            set { _startupUri = value; Load(_startupUri.AbsoluteUri); }
        }

        /// <summary>
        /// Draws the XAML content in the browser window.  Should be called every frame refresh
        /// </summary>
        /// <param name="g">Graphics content to draw to</param>
        internal bool DrawXAML(System.Drawing.Graphics g)
        {
            // Exceptions from drawing are swallowed, and true is returned whether or not drawing
            // succeeded.
            try
            {
                if (MainWindow != null)
                {
                    MainWindow.DrawXAML(g);
                }
            }
            catch (Exception) { }
            return true;
        }

        /// <summary>
        /// Recursive function to load XAML data into the browser.
        /// </summary>
        /// <param name="ParentElement">Parent object for the current XML node</param>
        /// <param name="currentNode">Current XML node to load</param>
		private FrameworkElement CreateFrameworkElementObjects(FrameworkElement ParentElement,System.Xml.XmlNode currentNode)
		{
            // Builds the element for one XML node, attaches it to ParentElement and recurses into
            // its element children. The result is the new element, or null for non-element nodes,
            // property tags such as Rectangle.Fill that change the parent, Document, g groups
            // without a transform, def:Code and unknown tag names.
            FrameworkElement element = null;
            if (currentNode.NodeType != XmlNodeType.Element)
                return null;
            
            //Check for a 'style' attribute and parse it out if found because properties
            // can be set directly from the style value as well as the XAML tag
            System.Xml.XmlAttribute attribStyle = currentNode.Attributes["style"];
            // Each name:value pair in the style becomes its own attribute, so the normal attribute
            // loop can apply it. Newlines become blanks first, pairs without a colon are skipped,
            // and only the text between the first and a second colon is kept as the value. For
            // style="fill:red; stroke : blue" the node gains fill="red" and stroke="blue".
            // Appending a name that already exists replaces that attribute, so style values win
            // over plain attributes; the style attribute itself is then removed so it is not
            // loaded.
            if (attribStyle != null)
            {
                string stylestr = Convert.ToString(attribStyle.Value);
                stylestr = stylestr.Replace('\n', ' ');
                string[] stylepairs = stylestr.Split(new char[] { ';' });
                for (int n = 0; n < stylepairs.Length; n++)
                {
                    if (stylepairs[n].IndexOf(':') != -1)
                    {
                        string[] sparts = stylepairs[n].Split(new char[] { ':' });
                        string sid = sparts[0].Trim();
                        string sval = sparts[1].Trim();
                        System.Xml.XmlAttribute newattrib = currentNode.OwnerDocument.CreateAttribute(sid);
                        newattrib.Value = sval;
                        currentNode.Attributes.Append(newattrib);									
                    }
                }
                currentNode.Attributes.Remove(attribStyle);					
            }                

            // Load the Element based on the TagName
            string tagName = currentNode.Name;
            // A dotted tag is a property element: the part after the dot names a property of the
            // parent, looked up in upper case. For Ellipse.Fill, tagName becomes Fill and dp is
            // the parent's FILL property, if any. Names not matched below fall through to the tag
            // switch, where the dotted name matches no case, so such tags build nothing.
            int classDotPos = tagName.IndexOf('.');
            if ( classDotPos != -1 )
            {
                tagName = tagName.Remove(0, classDotPos+1 );
                DependencyProperty dp = ParentElement.DependencyPropertyFromString(tagName.ToUpper());
                switch (tagName)
                {
                    //Some XAML tags don't actually create new object, but instead these tags
                    // affect their parent
                    case "Fill":
                        {
                            // Fill and Stroke take their brush from the first child node, so the
                            // brush tag must come first with no comment before it; dp is passed so
                            // color animations inside the brush attach to this property of the
                            // parent.
                            MSAvalon.Windows.Shapes.Shape shape = ParentElement as MSAvalon.Windows.Shapes.Shape;
                            shape.Fill = CreateBrush(ParentElement, currentNode.FirstChild, dp);
                        }
                        return null;
                    case "Stroke":
                        {
                            MSAvalon.Windows.Shapes.Shape shape = ParentElement as MSAvalon.Windows.Shapes.Shape;
                            shape.Stroke = CreateBrush(ParentElement, currentNode.FirstChild, dp);
                        }
                        return null;
                    case "Background":
                        {
                            // Background applies only to panels; the brush is built the same way
                            // as for shapes.
                            MSAvalon.Windows.Controls.Panel pane = ParentElement as MSAvalon.Windows.Controls.Panel;
                            pane.Background = CreateBrush(ParentElement, currentNode.FirstChild, dp);
                        }
                        return null;
                    case "Data":
                        {
                            // The geometry comes from the first child and replaces the Path's
                            // Data.
                            MSAvalon.Windows.Shapes.Path path = ParentElement as MSAvalon.Windows.Shapes.Path;
                            path.Data = CreateGeometry(currentNode.FirstChild);
                        }
                        return null;
                    
                    // These numeric properties only take animations from their children; a plain
                    // value in the tag's text is not read.
                    case "X1":
                    case "X2":
                    case "Y1":
                    case "Y2":
                    case "CenterY":
                    case "CenterX":
                    case "RadiusX":
                    case "RadiusY":
                    case "Opacity":
                    case "OriginX":
                    case "OriginY":
                    case "RectangleWidth":
                    case "RectangleHeight":
                    case "RectangleTop":
                    case "RectangleLeft":
                        DoLengthProperty(ParentElement, currentNode, dp);
                        return null;

                    // The decorator's transform is built from the first child; CreateTransform
                    // gives null when there is no child.
                    case "Transform":
                        {
                            MSAvalon.Windows.Controls.TransformDecorator transDec = ParentElement as MSAvalon.Windows.Controls.TransformDecorator;
                            transDec.Transform = CreateTransform(currentNode.FirstChild);
                        }
                        return null;
                    // Resources go into the parent's own dictionary; each element child of the
                    // node is one style entry.
                    case "Resources":
                        LoadResources(ParentElement.Resources, currentNode as XmlElement);
                        return null;
                
                }

            }
            // Maps tag names to element types; lower-case SVG names share cases with their XAML
            // forms, such as rect with Rectangle and circle with Ellipse.
            switch (currentNode.Name)
            {
                case "Canvas":
                    element = new MSAvalon.Windows.Controls.Canvas();
                    break;
                // An svg root becomes a Canvas that takes every attribute but viewBox. An empty
                // Canvas.Resources child is appended to the svg node, so the later child walk
                // passes through the Resources case for it.
                case "svg": //Load SVG Content
                    element = new MSAvalon.Windows.Controls.Canvas();
                    XmlElement resElement = currentNode.OwnerDocument.CreateElement("Canvas.Resources");
                    {
                        resElement = (XmlElement)currentNode.AppendChild(resElement);
                        foreach (XmlAttribute attrib in currentNode.Attributes)
                        {
                            DependencyProperty dp = element.DependencyPropertyFromString(attrib.Name.ToUpper());
                            if (attrib.Name != "viewBox")
                            {
                                if (dp == null)
                                {
                                    element.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
                                }
                                else
                                {
                                    element.LoadAttribute(dp, attrib.Value);
                                }
                            }
                        }
                        // With a four-number viewBox, content is scaled uniformly to fit the
                        // window. The first canvas goes into the window, a TransformDecorator
                        // holding the scale goes into that canvas, and a second Canvas under the
                        // decorator receives the svg's children. Only the width and height entries
                        // are used; the two offsets are ignored.
                        XmlAttribute viewBoxAttrib = currentNode.Attributes["viewBox"];
                        if (viewBoxAttrib != null)
                        {
                            Window win = ParentElement as Window;
                            if (win != null)
                                win.Children.Add(element);
                            ParentElement = element;
                            System.Collections.Specialized.StringCollection strC = NORROTO.MiscStrings.StringListFromString(viewBoxAttrib.Value);
                            if (strC.Count == 4)
                            {
                                //SVG graphic has a fixed size so we use Transforms to calculate
                                // the scale to resize the content to fit the client area
                                double w, h, ratio;
                                // The ratio is the smaller of the two axis ratios, so the whole
                                // drawing fits. For an 800 by 600 window and viewBox 0 0 400 400,
                                // w is 2 and h is 1.5, so both axes scale by 1.5.
                                w = MainWindow.Width.Value / Convert.ToSingle(strC[2]);
                                h = MainWindow.Height.Value / Convert.ToSingle(strC[3]);
                                ratio = 1.0;
                                if (w > h)
                                    ratio = h;
                                else
                                    ratio = w;
                                //create a transform object for the XAML content
                                MSAvalon.Windows.Controls.TransformDecorator tran = new MSAvalon.Windows.Controls.TransformDecorator();
                                MSAvalon.Windows.Media.ScaleTransform scale = new MSAvalon.Windows.Media.ScaleTransform();
                                MSAvalon.Windows.Media.TransformCollection tcol = new MSAvalon.Windows.Media.TransformCollection();
                                scale.ScaleX = ratio;
                                scale.ScaleY = ratio;
                                tcol.Add(scale);
                                tran.Transform = tcol;
                                MSAvalon.Windows.Serialization.IAddChild iparent = ParentElement as MSAvalon.Windows.Serialization.IAddChild;
                                if (iparent != null)
                                    iparent.AddChild(tran);
                                // From here the decorator is the parent and the new canvas is the
                                // element, so the shared code below attaches the canvas to the
                                // decorator.
                                ParentElement = tran;
                                element = new MSAvalon.Windows.Controls.Canvas();

                                // The svg attributes were already applied to the outer canvas;
                                // clearing them stops the attribute loop below from applying them
                                // again to the inner one.
                                currentNode.Attributes.RemoveAll();
                            }
                        }
                    }
                    break;
                
                case "FixedPanel":
                    element = new MSAvalon.Windows.Controls.FixedPanel();
                    break;
                case "DockPanel":
                    element = new MSAvalon.Windows.Controls.DockPanel();
                    break;
                case "FlowPanel":
                    element = new MSAvalon.Windows.Controls.FlowPanel();
                    break;
                // FixedPage is added to its FixedPanel parent through the panel's own Add method.
                case "FixedPage":
                    MSAvalon.Windows.Controls.FixedPanel panel = ParentElement as MSAvalon.Windows.Controls.FixedPanel;
                    element = new MSAvalon.Windows.Documents.FixedPage();
                    panel.Add(element as MSAvalon.Windows.Documents.FixedPage);
                    break;
                case "Border":
                    element = new MSAvalon.Windows.Controls.Border();
                    break;
                // Only the first child of Document is built, under Document's parent; if that
                // first child is not an element, the call returns null at once and nothing is
                // built.
                case "Document":
                    CreateFrameworkElementObjects(ParentElement, currentNode.FirstChild);
                    return null;
                // Inline page code is kept, not built: element stays null, so no children are
                // walked and nothing is attached. With several def:Code elements, the last one
                // read wins.
                case "def:Code":                    
                    rawSourceCode = currentNode.InnerText;
                    break;
                case "Button":
                    element = new MSAvalon.Windows.Controls.Button();
                    break;
                case "CheckBox":
                    element = new MSAvalon.Windows.Controls.CheckBox();
                    break;
                case "HyperLink":
                    element = new MSAvalon.Windows.Controls.HyperLink();
                    break;
                // InnerText joins the text of all descendants, so markup inside the Text tag is
                // flattened into plain text.
                case "Text":
                    element = new MSAvalon.Windows.Controls.Text();
                    (element as MSAvalon.Windows.Controls.Text).TextRange.Text = currentNode.InnerText;
                    break;
                case "TextBox":
                    element = new MSAvalon.Windows.Controls.TextBox();
                    (element as MSAvalon.Windows.Controls.TextBox).SetValue(MSAvalon.Windows.Controls.TextBox.TextProperty, currentNode.InnerText);
                    break;
                case "Path":
                case "path":
                    element = new MSAvalon.Windows.Shapes.Path();
                    break;
                case "Glyphs":
                    element = new MSAvalon.Windows.Shapes.Glyphs();
                    break;
                // SVG text becomes Glyphs whose Unicode string is the tag's text.
                case "text":
                    element = new MSAvalon.Windows.Shapes.Glyphs();
                    element.SetValue(MSAvalon.Windows.Shapes.Glyphs.UnicodeStringProperty, currentNode.InnerText);
                    break;
                case "Ellipse":
                case "ellipse":
                case "circle":
                    element = new MSAvalon.Windows.Shapes.Ellipse();
                    break;
                case "Line":
                case "line":
                    element = new MSAvalon.Windows.Shapes.Line();
                    break;
                case "Rectangle":
                case "rect":
                    element = new MSAvalon.Windows.Shapes.Rectangle();
                    break;
                case "Polygon":
                case "polygon":
                    element = new MSAvalon.Windows.Shapes.Polygon();
                    break;
                case "Polyline":
                case "polyline":
                    element = new MSAvalon.Windows.Shapes.Polyline();
                    break;
                case "Image":
                case "image":
                    element = new MSAvalon.Windows.Controls.Image();
                    break;
                case "RadioButtonList":
                    element = new MSAvalon.Windows.Controls.RadioButtonList();
                    break;
                case "RadioButton":
                    element = new MSAvalon.Windows.Controls.RadioButton();
                    break;
                case "VerticalSlider":
                    element = new MSAvalon.Windows.Controls.VerticalSlider();
                    break;
                case "HorizontalSlider":
                    element = new MSAvalon.Windows.Controls.HorizontalSlider();
                    break;
                case "TransformDecorator":
                    element = new MSAvalon.Windows.Controls.TransformDecorator();
                    break;
                // A g with a transform becomes a TransformDecorator attached to the parent and
                // loaded with that transform; a Canvas inside it then takes the group's content
                // through the shared code below.
                case "g":
                    if (currentNode.Attributes["transform"] != null)
                    {
                        element = new MSAvalon.Windows.Controls.TransformDecorator();
                        MSAvalon.Windows.Serialization.IAddChild iparent = ParentElement as MSAvalon.Windows.Serialization.IAddChild;
                        if (iparent != null)
                            iparent.AddChild(element);
                        System.Xml.XmlAttribute attrib = currentNode.Attributes["transform"];
                        element.LoadAttribute("TRANSFORM", attrib.Value);
                        ParentElement = element;
                        element = new MSAvalon.Windows.Controls.Canvas();
                    } 
                    if (currentNode.Name == "g")
                    {
                        //we have to pass some attributes down to child nodes for groups
                        //because Avalon doesn't implement inherited properties like CSS stylesheets
                        //this should help...
                        foreach (System.Xml.XmlNode childNode in currentNode.ChildNodes)
                        {
                            // A comment or text in the group has no attributes to take.
                            if (childNode.NodeType != System.Xml.XmlNodeType.Element)
                                continue;
                            // Each group attribute except id and transform is cloned onto a child
                            // element that lacks it, so a child's own value wins. For a g with
                            // fill="red" holding a rect with fill="blue" and a bare circle, only
                            // the circle gains fill="red". Nested groups pass the values on when
                            // they are built in turn.
                            foreach (System.Xml.XmlAttribute attrib in currentNode.Attributes)
                            {
                                if (attrib.Name != "id" && attrib.Name != "transform")
                                {
                                    System.Xml.XmlAttribute childAttrib = childNode.Attributes[attrib.Name];
                                    if (childAttrib == null)
                                        childNode.Attributes.Append((System.Xml.XmlAttribute)attrib.Clone());
                                }
                            }
                        }
                        // A group without a transform creates no element: its children are built
                        // straight under the group's parent, and the call returns null.
                        if (currentNode.Attributes["transform"] == null)
                        {
                            foreach (System.Xml.XmlNode childNode in currentNode.ChildNodes)
                            {
                                if (childNode.NodeType == System.Xml.XmlNodeType.Element)
                                    CreateFrameworkElementObjects(ParentElement, childNode);
                            }                           
                            return null;
                        }
                    }
                    break;
                // Rows and cells are filled from the markup before the shared code attaches the
                // table.
                case "Table":
                    element = new MSAvalon.Windows.Documents.Table();
                    LoadTable(currentNode, element as MSAvalon.Windows.Documents.Table);
                    break;
                // Each child element becomes a text item; the child walk below still visits those
                // children, and names with no case build nothing.
                case "ListBox":
                    element = new MSAvalon.Windows.Controls.ListBox();
                    LoadListBoxItems(currentNode, element as MSAvalon.Windows.Controls.ListBox);
                    break;
                case "Audio":
                case "audio":
                    element = new MSAvalon.Windows.Controls.Audio();
                    break;
                case "Video":
                case "video":
                    element = new MSAvalon.Windows.Controls.Video();
                    break;
            }
            // Shared steps for any built element: record code-behind details, attach it to the
            // parent, set content, load attributes, measure, then recurse.
            if (element != null)
            {
                // Look for the CodeBehind attributes
                System.Xml.XmlAttribute codeBehindAttrib = currentNode.Attributes["def:CodeBehind"];
                if (codeBehindAttrib != null)
                {
                    // The comparison uses full paths, ignores case, and the prefix ends in a
                    // directory separator. With base C:\pages, C:\pages\sub\app.cs is kept,
                    // C:\pagesX\app.cs is not, and a non-file URI is never kept.
                    System.Uri cbUri = NORROTO.MiscWeb.URIFromString(codeBehindAttrib.Value);
                    // Only a file in the page's own folder, or below it, is taken as its code.
                    if (cbUri.IsFile && System.IO.Path.GetFullPath(cbUri.LocalPath).StartsWith(System.IO.Path.GetFullPath(NORROTO.MiscWeb.BaseURI) + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                        _codeBehindFile = cbUri.LocalPath;
                }
                // Any built element may carry def:Class, so a later one overwrites the value from
                // an earlier one.
                codeBehindAttrib = currentNode.Attributes["def:Class"];
                if (codeBehindAttrib != null)
                    _codeBehindClass = codeBehindAttrib.Value;


                // Parents that implement IAddChild take the element that way, and a Window takes
                // it in Children; with any other parent, null included, the element is built but
                // not attached.
                MSAvalon.Windows.Serialization.IAddChild iparent = ParentElement as MSAvalon.Windows.Serialization.IAddChild;
                if (iparent != null)
                {
                    iparent.AddChild(element);
                }
                else
                {
                    Window win = ParentElement as Window;
                    if (win != null)
                        win.Children.Add(element);
                }
                // Content controls such as buttons show the tag's whole text as their content.
                MSAvalon.Windows.Controls.ContentControl cont = element as MSAvalon.Windows.Controls.ContentControl;
                if (cont != null)
                    cont.Content = currentNode.InnerText;
                // Attributes whose upper-case name is a known dependency property of the element
                // are set through it; the rest are passed by upper-case name. Width, for instance,
                // is looked up as WIDTH.
                foreach (XmlAttribute attrib in currentNode.Attributes)
                {
                    DependencyProperty dp = element.DependencyPropertyFromString(attrib.Name.ToUpper());
                    if (dp == null)
                    {
                        element.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
                    }
                    else
                    {
                        element.LoadAttribute(dp, attrib.Value);
                    }
                }
                // Each element is measured against the window size before its children are built.
                element.Measure(new Size(MainWindow.Width.Value, MainWindow.Height.Value));
                // Only element children recurse; text has already been used through InnerText
                // where an element needs it.
                foreach (System.Xml.XmlNode childNode in currentNode.ChildNodes)
                {
                    if (childNode.NodeType == System.Xml.XmlNodeType.Element)
                        CreateFrameworkElementObjects(element, childNode);
                }
            }
			return element;
		}

        /// <summary>
        /// Populates a ListBox element with items.
        /// </summary>
        /// <param name="currentNode">XmlNode containing Items</param>
        /// <param name="listBox">ListBox element to populate</param>
        private void LoadListBoxItems(XmlNode currentNode, MSAvalon.Windows.Controls.ListBox listBox)
        {
            // One ListItem is made per child element, with that child's whole text as content; the
            // children's own markup and attributes are not used.
            MSAvalon.Windows.Controls.ListItem listItem;
            foreach (XmlNode node in currentNode)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    listItem = new MSAvalon.Windows.Controls.ListItem();
                    listItem.Content = node.InnerText;
                    listBox.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Loads a Table element with the appropriate data from the XML.
        /// </summary>
        /// <param name="currentNode">XmlNode containing table data</param>
        /// <param name="table">Table element to load</param>
        private void LoadTable(XmlNode currentNode, MSAvalon.Windows.Documents.Table table)
        {
            // Only the first Body child is read; each element child of Body is a row, and each
            // element child of a row is a cell.
            XmlNode tableNode = null;
            foreach (XmlNode node in currentNode)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name == "Body")
                {
                    tableNode = node;
                    break;
                }
            }
            table.Body = new MSAvalon.Windows.Documents.Body();
            MSAvalon.Windows.Documents.Row row;
            foreach (XmlNode node in tableNode)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    row = new MSAvalon.Windows.Documents.Row();
                    table.Body.Rows.Add(row);
                    // Row attributes follow the same dependency-property-then-name rule as element
                    // attributes.
                    foreach (XmlAttribute attrib in node.Attributes)
                    {
                        DependencyProperty dp = row.DependencyPropertyFromString(attrib.Name.ToUpper());
                        if (dp == null)
                        {
                            row.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
                        }
                        else
                        {
                            row.LoadAttribute(dp, attrib.Value);
                        }
                    }
                    MSAvalon.Windows.Documents.Cell cell;
                    foreach (XmlNode cellNode in node)
                    {
                        if (cellNode.NodeType == XmlNodeType.Element)
                        {
                            // A cell takes its whole inner text as Text, and any element inside it
                            // is also built, with the table as parent, and added to the cell.
                            cell = new MSAvalon.Windows.Documents.Cell();
                            row.Cells.Add(cell);
                            cell.Text = cellNode.InnerText;                            
                            foreach (XmlNode cellChildNode in cellNode)
                            {
                                if (cellChildNode.NodeType == XmlNodeType.Element)
                                {
                                    FrameworkElement element = CreateFrameworkElementObjects(table, cellChildNode);
                                    cell.AddChild(element);
                                }
                            }
                        }
                    }
                    
                }
            }
        }


        /// <summary>
        /// Loads Resource data from the passed element node and adds it to the
        /// attached Resource Dictionary.
        /// </summary>
        /// <param name="resDictionary">Resource Dictionary to load Resources in</param>
        /// <param name="elem">node containing Resource data</param>
        private void LoadResources(ResourceDictionary resDictionary, XmlElement elem)
        {
            // Each element child of the Resources node defines one Style. Every element inside it
            // is built with a null parent, so it is not attached anywhere; its type becomes the
            // style's target, and any entries of its resource dictionary keyed by a dependency
            // property are copied into the style's visual tree.
            Style stl;
            foreach (System.Xml.XmlNode styleNode in elem.ChildNodes)
            {
                if (styleNode.NodeType == XmlNodeType.Element)
                {
                    stl = new Style();
                    foreach (System.Xml.XmlNode styleChildNode in styleNode.ChildNodes)
                    {
                        if (styleChildNode.NodeType == XmlNodeType.Element)
                        {
                            FrameworkElement element = CreateFrameworkElementObjects(null, styleChildNode);
                            if (element != null)
                            {
                                stl.TargetType = element.GetType();
                                IDictionaryEnumerator etor = element.Resources.GetEnumerator();
                                etor.Reset();
                                while (etor.MoveNext())
                                {
                                    DependencyProperty dp = etor.Key as DependencyProperty;
                                    if (dp != null)
                                    {
                                        stl.VisualTree.SetValue(dp, etor.Value);
                                    }
                                }
                            }
                        }
                        // The style is registered under its def:Name when one is present.
                        System.Xml.XmlAttribute attrib = styleNode.Attributes["def:Name"];
                        if (attrib != null)
                        {
                            resDictionary.Add(attrib.Value, stl);
                        }
                        // A style without a name is keyed by its type, once a child element gave it.
                        else if (stl.TargetType != null)
                        {
                            resDictionary.Add(stl.TargetType, stl);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a length XML node the apply it to a FrameworkElements specified property
        /// </summary>
        /// <param name="ParentElement">FrameworkElement</param>
        /// <param name="currentNode">The XmlNode containing the data</param>
        /// <param name="dp">The DependencyProperty of the FrameworkElement to set</param>
        private void DoLengthProperty(FrameworkElement ParentElement,System.Xml.XmlNode currentNode, DependencyProperty dp)
        {
            // Only animation collections inside the property tag are read, and they animate dp on
            // ParentElement; other children are ignored.
            foreach (System.Xml.XmlNode node in currentNode)
            {
	            if (node.NodeType == System.Xml.XmlNodeType.Element)
	            {
		            switch(node.Name)
		            {
			            case "LengthAnimationCollection":
				            LoadLengthAnimation(ParentElement, node, dp);
				            break;
			            case "DoubleAnimationCollection":
				            LoadDoubleAnimation(ParentElement, node, dp);
				            break;
		            }
	            }
            }
        }

        /// <summary>
        /// Create a Brush element form the XML node and apply it to the FrameworkElements
        /// specified DependencyProperty
        /// </summary>
        private MSAvalon.Windows.Media.Brush CreateBrush(FrameworkElement ParentElement,System.Xml.XmlNode currentNode,DependencyProperty dp)
        {
            // The brush type comes from the tag name, with the short gradient names accepted too;
            // its attributes are loaded by upper-case name.
            MSAvalon.Windows.Media.Brush pBrush = null;
            switch (currentNode.Name)
            {
                case "SolidColorBrush":
                    pBrush = new MSAvalon.Windows.Media.SolidColorBrush();
                    break;
                case "LinearGradient":
                case "LinearGradientBrush":
                    pBrush = new MSAvalon.Windows.Media.LinearGradientBrush();
                    break;
                case "RadialGradient":
                case "RadialGradientBrush":
                    pBrush = new MSAvalon.Windows.Media.RadialGradientBrush();
                    break;
                case "ImageBrush":
                    pBrush = new MSAvalon.Windows.Media.ImageBrush();
                    break;
            }
            foreach (XmlAttribute attrib in currentNode.Attributes)
            {
                pBrush.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
            }

            // A brush with no children is complete once its attributes are loaded.
            if (!currentNode.HasChildNodes)
                return pBrush;

            foreach (System.Xml.XmlNode child in currentNode)
            {
	            if (child.NodeType == System.Xml.XmlNodeType.Element)
	            {
		            switch(child.Name)
		            {
			            // Color animations attach to ParentElement for the property being filled,
			            // such as Fill, not to the brush object.
			            case "SolidColorBrush.ColorAnimations":
				            LoadColorAnimation(ParentElement, child, dp);
				            break;
			            default:
				            // Any child whose name contains .GRADIENTSTOPS, in any case, is read
				            // two levels deep: its element children are stop collections, and
				            // their element children are the stops. For
				            // LinearGradientBrush.GradientStops holding GradientStopCollection
				            // holding GradientStop tags, each GradientStop adds one stop with its
				            // attributes.
				            if (child.Name.ToUpper().IndexOf(".GRADIENTSTOPS") != -1)
				            {
					            foreach (System.Xml.XmlNode node in child)
					            {
						            if (node.NodeType == XmlNodeType.Element)
						            {
							            foreach (System.Xml.XmlNode enode in node)
							            {
								            if (enode.NodeType == XmlNodeType.Element)
								            {
                                                MSAvalon.Windows.Media.GradientStop gs = new MSAvalon.Windows.Media.GradientStop();
									            foreach (XmlAttribute attrib in enode.Attributes)
									            {
										            gs.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
									            }
                                                MSAvalon.Windows.Media.GradientBrush gb = pBrush as MSAvalon.Windows.Media.GradientBrush;
                                                gb.GradientStops.Add(gs);
								            }
							            }
						            }
					            }
				            }
				            break;
		            }
	            }
            }
            return pBrush;
        }

        /// <summary>
        /// Builds one color animation per element child, each set from its attributes, and makes
        /// the whole collection the animations of dp on ParentElement.
        /// </summary>
        private void LoadColorAnimation(FrameworkElement ParentElement, System.Xml.XmlNode collectionNode, DependencyProperty dp)
        {
            MSAvalon.Windows.Media.Animation.ColorAnimationCollection colorAnimCollection = new MSAvalon.Windows.Media.Animation.ColorAnimationCollection();
            foreach (System.Xml.XmlNode node in collectionNode)
            {
	            if (node.NodeType == System.Xml.XmlNodeType.Element)
	            {
		            MSAvalon.Windows.Media.Animation.ColorAnimation colorAnim = new MSAvalon.Windows.Media.Animation.ColorAnimation();
		            foreach (System.Xml.XmlAttribute attrib in node.Attributes)
		            {
			            colorAnim.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
		            }
		            colorAnimCollection.Add(colorAnim);
	            }
            }
            ParentElement.SetAnimations(dp, colorAnimCollection);
        }
        /// <summary>
        /// Same pattern as LoadColorAnimation, with length animations.
        /// </summary>
        private void LoadLengthAnimation(FrameworkElement ParentElement, System.Xml.XmlNode collectionNode, DependencyProperty dp)
        {
            MSAvalon.Windows.Media.Animation.LengthAnimationCollection lenAnimCollection = new MSAvalon.Windows.Media.Animation.LengthAnimationCollection();
            foreach (System.Xml.XmlNode node in collectionNode)
            {
	            if (node.NodeType == System.Xml.XmlNodeType.Element)
	            {
		            MSAvalon.Windows.Media.Animation.LengthAnimation lenAnim = new MSAvalon.Windows.Media.Animation.LengthAnimation();
		            foreach (System.Xml.XmlAttribute attrib in node.Attributes)
		            {
			            lenAnim.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
		            }
		            lenAnimCollection.Add(lenAnim);
	            }
            }
            ParentElement.SetAnimations(dp, lenAnimCollection);
        }
        
        /// <summary>
        /// Same pattern again, with double animations.
        /// </summary>
        private void LoadDoubleAnimation(FrameworkElement ParentElement, System.Xml.XmlNode collectionNode, DependencyProperty dp)
        {
            MSAvalon.Windows.Media.Animation.DoubleAnimationCollection collectionAnim = new MSAvalon.Windows.Media.Animation.DoubleAnimationCollection();
            foreach (System.Xml.XmlNode node in collectionNode)
            {
	            if (node.NodeType == System.Xml.XmlNodeType.Element)
	            {
                    MSAvalon.Windows.Media.Animation.DoubleAnimation anim = new MSAvalon.Windows.Media.Animation.DoubleAnimation();
		            foreach (System.Xml.XmlAttribute attrib in node.Attributes)
		            {
			            anim.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
		            }
		            collectionAnim.Add(anim);
	            }
            }
            ParentElement.SetAnimations(dp, collectionAnim);
        }

        /// <summary>
        /// Builds the geometry named by the tag; its attributes are loaded last, after any child
        /// content.
        /// </summary>
        private MSAvalon.Windows.Media.Geometry CreateGeometry(System.Xml.XmlNode currentNode)
        {
            MSAvalon.Windows.Media.Geometry geom = null;
            switch (currentNode.Name)
            {
                case "LineGeometry":
                    geom = new MSAvalon.Windows.Media.LineGeometry();
                    break;
                case "EllipseGeometry":
                    geom = new MSAvalon.Windows.Media.EllipseGeometry();
                    break;
                case "RectangleGeometry":
                    geom = new MSAvalon.Windows.Media.RectangleGeometry();
                    MSAvalon.Windows.Media.RectangleGeometry rectGeom = geom as MSAvalon.Windows.Media.RectangleGeometry;
                    foreach (System.Xml.XmlNode node in currentNode)
                    {
	                    if (node.NodeType == System.Xml.XmlNodeType.Element)
	                    {
		                    switch(node.Name)
		                    {
			                    // The rectangle comes from the first child of the
			                    // RectangleGeometry.Rect tag, through Rect.RectFromXML.
			                    case "RectangleGeometry.Rect":
				                    rectGeom.Rect = Rect.RectFromXML(node.FirstChild);
				                    break;
		                    }
	                    }
                    }
                    break;
                case "PathGeometry":
                    geom = new MSAvalon.Windows.Media.PathGeometry();
                    CreatePathGeometry(geom as MSAvalon.Windows.Media.PathGeometry, currentNode);

                    break;
                // A GeometryCollection builds each element child recursively and keeps those that
                // come back non-null.
                case "GeometryCollection":
                    geom = new MSAvalon.Windows.Media.GeometryCollection();
                    MSAvalon.Windows.Media.GeometryCollection gc = geom as MSAvalon.Windows.Media.GeometryCollection;
                    foreach (System.Xml.XmlNode node in currentNode.ChildNodes)
                    {
	                    if (node.NodeType == System.Xml.XmlNodeType.Element)
	                    {
                            MSAvalon.Windows.Media.Geometry chGeom = CreateGeometry(node);
                            if (chGeom != null)
                                gc.Add(chGeom);
	                    }
                    }
                    break;
            }
            foreach (System.Xml.XmlAttribute attrib in currentNode.Attributes)
            {
	            geom.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
            }
            return geom;
        }

        /// <summary>
        /// Returns null for a missing node or an unknown tag name; in that second case the
        /// attributes are not read.
        /// </summary>
        private MSAvalon.Windows.Media.Transform CreateTransform(System.Xml.XmlNode currentNode)
        {
            MSAvalon.Windows.Media.Transform trans = null;
            if (currentNode == null)
                return null;

            switch (currentNode.Name)
            {
                // Each element child of a TransformCollection is built recursively and added in
                // document order.
                case "TransformCollection":
                    trans = new MSAvalon.Windows.Media.TransformCollection();
                    MSAvalon.Windows.Media.TransformCollection TransColl = trans as MSAvalon.Windows.Media.TransformCollection;
                    foreach (System.Xml.XmlNode node in currentNode.ChildNodes)
                    {
	                    if (node.NodeType == System.Xml.XmlNodeType.Element)
	                    {
		                    TransColl.Add(CreateTransform(node));
	                    }
                    }
                    break;
                case "MatrixTransform":
                    trans = new MSAvalon.Windows.Media.MatrixTransform();
                    break;
                case "RotateTransform":
                    trans = new MSAvalon.Windows.Media.RotateTransform();
                    MSAvalon.Windows.Media.RotateTransform RotTrans = trans as MSAvalon.Windows.Media.RotateTransform;
                    foreach (System.Xml.XmlNode node in currentNode.ChildNodes)
                    {
	                    if ((node.NodeType == System.Xml.XmlNodeType.Element))
	                    {
                            // Rotation angles can be animated: each element child of
                            // RotateTransform.AngleAnimations becomes a DoubleAnimation in a new
                            // collection.
                            if (node.Name == "RotateTransform.AngleAnimations")
                            {
                                RotTrans.AngleAnimations = new MSAvalon.Windows.Media.Animation.DoubleAnimationCollection();
                                foreach (System.Xml.XmlNode animNode in node)
                                {
                                    if (animNode.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        MSAvalon.Windows.Media.Animation.DoubleAnimation da = new MSAvalon.Windows.Media.Animation.DoubleAnimation();
                                        foreach (System.Xml.XmlAttribute attrib in animNode.Attributes)
                                        {
                                            da.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
                                        }
                                        RotTrans.AngleAnimations.Add(da);
                                    }
                                }
			                    
		                    }
	                    }
                    }
                    break;
                case "ScaleTransform":
                    trans = new MSAvalon.Windows.Media.ScaleTransform();
                    break;
                case "SkewTransform":
                    trans = new MSAvalon.Windows.Media.SkewTransform();
                    break;                
                case "TranslateTransform":
                    trans = new MSAvalon.Windows.Media.TranslateTransform();
                    break;
            }
            if (trans != null)
            {
                foreach (System.Xml.XmlAttribute attrib in currentNode.Attributes)
                {
                    trans.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
                }
            }
            return trans;
        }

        /// <summary>
        /// Figures sit two levels below the PathGeometry: its first child, then that child's first
        /// child, holds one figure per element child. The descent depends on no comment coming
        /// first, since XmlDocument drops blank-only text by default but keeps comments.
        /// </summary>
        private void CreatePathGeometry(MSAvalon.Windows.Media.PathGeometry path,System.Xml.XmlNode currentNode)
        {
            System.Xml.XmlNode node = currentNode.FirstChild;
            if (node == null)
                return;
            node = node.FirstChild;
            if (node == null)
                return;
            foreach (System.Xml.XmlNode fignode in node)
            {
	            if (fignode.NodeType == System.Xml.XmlNodeType.Element)
	            {
                    MSAvalon.Windows.Media.PathFigure pathFig = new MSAvalon.Windows.Media.PathFigure();
                    CreatePathSegments(pathFig, fignode);
		            path.Figures.Add(pathFig);
	            }
            }

        }

        /// <summary>
        /// Segments likewise sit two levels below the figure. Each element child there with a known
        /// segment name becomes a segment with its attributes; unknown names are skipped.
        /// </summary>
        private void CreatePathSegments(MSAvalon.Windows.Media.PathFigure pathFig, System.Xml.XmlNode currentNode)
        {
            System.Xml.XmlNode node = currentNode.FirstChild;
            if (node == null)
                return;
            System.Xml.XmlNode segnode = node.FirstChild;
            foreach (System.Xml.XmlNode segmentNode in segnode)
            {
	            MSAvalon.Windows.Media.PathSegment pathSeg = null;
	            if (segmentNode.NodeType == System.Xml.XmlNodeType.Element)
	            {
		            switch(segmentNode.Name)
		            {
			            case "StartSegment":
				            pathSeg = new MSAvalon.Windows.Media.StartSegment();
				            break;
			            case "BezierSegment":
				            pathSeg = new MSAvalon.Windows.Media.BezierSegment();
				            break;
			            case "CloseSegment":
				            pathSeg = new MSAvalon.Windows.Media.CloseSegment();
				            break;
			            case "LineSegment":
				            pathSeg = new MSAvalon.Windows.Media.LineSegment();
				            break;
			            case "PolyBezierSegment":
				            pathSeg = new MSAvalon.Windows.Media.PolyBezierSegment();
				            break;
			            case "PolyLineSegment":
				            pathSeg = new MSAvalon.Windows.Media.PolyLineSegment();
				            break;
			            case "PolyQuadraticBezierSegment":
				            pathSeg = new MSAvalon.Windows.Media.PolyQuadraticBezierSegment();
				            break;
			            case "QuadraticBezierSegment":
				            pathSeg = new MSAvalon.Windows.Media.QuadraticBezierSegment();
				            break;
		            }
	            }
	            if (pathSeg != null)
	            {
		            foreach (System.Xml.XmlAttribute attrib in segmentNode.Attributes)
		            {
			            pathSeg.LoadAttribute(attrib.Name.ToUpper(), attrib.Value);
		            }
		            pathFig.Segments.Add(pathSeg);
	            }
            }
        }
		/// <summary>
		/// The proxy settings are plain stored values, read on the next Load.
		/// </summary>
		public string proxyUrl
		{
			get
			{
				return _proxyUrl;
			}
			set
			{
				_proxyUrl = value;
			}
		}

		public string proxyUserName
		{
			get
			{
				return _proxyUserName;
			}
			set
			{
				_proxyUserName = value;
			}
		}

		public string proxyPassword
		{
			get
			{
				return _proxyPassword;
			}
			set
			{
				_proxyPassword = value;
			}
		}
		/// <summary>
		/// Loads a page from a markup string. The base folder is the program's folder, so
		/// code-behind files must lie under it; no web fetch, SVG patching or CSS step runs, and a
		/// parse error from LoadXml leaves this method as an exception.
		/// </summary>
		public bool LoadXML(string rawXML)
		{
			//reset everything to initial values
			ResetMembers();

			XmlDocument xeddoc = new XmlDocument();
			// A null resolver keeps external DTDs and entities from being fetched.
			xeddoc.XmlResolver = null;
			rawSourceCode = "";
			_codeBehindFile = "";
			MSAvalon.Windows.FrameworkElement.mouseOverElement = null;
			MSAvalon.Windows.FrameworkElement.focusedElement = null;


			//set the app's root directory
			NORROTO.MiscWeb.BaseURI = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            Trace.WriteLine(NORROTO.MiscWeb.BaseURI);
            xeddoc.LoadXml(rawXML);

            RawXml = xeddoc.OuterXml;
            // The root is built under the window; the return value is not needed because elements
            // attach themselves to their parents.
            CreateFrameworkElementObjects(MainWindow, xeddoc.DocumentElement);

            // The animations of the page count their time from now, as in Load.
            MSAvalon.Windows.Media.Animation.Time.CurrentGlobalTime = new MSAvalon.Windows.Media.Animation.Time(Environment.TickCount);

            // The window gets a new root timeline beginning at that time, which also becomes the
            // static root; Reset runs before Enable.
            MainWindow.Timeline = new MSAvalon.Windows.Media.Animation.Timeline();
            MainWindow.Timeline.Begin = new MSAvalon.Windows.Media.Animation.TimeSyncValue(MSAvalon.Windows.Media.Animation.Time.CurrentGlobalTime);
            MSAvalon.Windows.Media.Animation.Timeline.Root = MainWindow.Timeline;
            MainWindow.Reset();
            MainWindow.Timeline.Enable();


            // Code runs only after the tree exists, since generated handlers look elements up
            // through the window.
            if (rawSourceCode.Length != 0 || _codeBehindFile.Length > 0)
            {
                LoadCodeBehind();
            }            

            return true;
        }

        /// <summary>
        /// Loads the codebehind source into memory and compiles it and executes the compiled assembly
        /// </summary>
        private void LoadCodeBehind()
        {
            // At the High security level of the control the page's code does not run.
            XAMLView.XAMLViewControl ctl = XAMLUserControl as XAMLView.XAMLViewControl;
            // Any security level other than zero skips the page's code, whether DLL or source.
            if (ctl != null && ctl.SecurityLevel != 0)
                return;
            // A code-behind path ending in .DLL, in any case, is loaded as an assembly; otherwise
            // the source is either that file or code generated around the def:Code text.
            if (_codeBehindFile.ToUpper().EndsWith(".DLL"))
            {
                Assembly p_Assembly;
                p_Assembly = Assembly.LoadFile(_codeBehindFile);
                if (p_Assembly == null)
                    throw new System.IO.FileNotFoundException();
				// The assembly's matching type is started just as for compiled source.
				CreateNavApplication(p_Assembly);
			}
			else // is a .CS source file
			{			
				string sourceCode = GetSourceCode();                
				DoDotNet(sourceCode);
			}
        }

		/// <summary>
		/// Clears the previous page's state before a new parse: stops audio and every video clip,
		/// empties the clip list and the element table, forgets page code and the mouse and focus
		/// targets, and makes this object the current application. Without it, elements of the old
		/// page would gain fields in the next generated source.
		/// </summary>
		private void ResetMembers()
		{
			if(MSAvalon.Windows.Controls.Audio.Sound != null)
			{
				MSAvalon.Windows.Controls.Audio.Sound.Stop();               
			}           
			foreach(Multimedia.VideoFile clip in MSAvalon.Windows.Controls.Video.Clips)
			{
				clip.Stop();
			}
			MSAvalon.Windows.Controls.Video.Clips.Clear();

            elementIdHashTable.Clear();
			rawSourceCode = "";
			_codeBehindFile = "";
			MSAvalon.Windows.FrameworkElement.mouseOverElement = null;
			MSAvalon.Windows.FrameworkElement.focusedElement = null;    
            Application.Current = this;
		}

        public bool Load(string filename)
        {
			//reset all members
			ResetMembers();

			XmlDocument xeddoc = new XmlDocument();
            
			// The name is normalized: a file: URI becomes a local path and %20 becomes a blank;
			// other escapes stay as they are.
			filename = filename.Trim();
            if (filename.StartsWith("file:"))
                filename = new Uri(filename).LocalPath;
            filename = filename.Replace("%20"," ");


            // The base folder is everything before the last backslash, or else before the last
            // slash: C:\pages\a.svg gives C:\pages, and site/dir/a.xaml gives site/dir. A name
            // with neither keeps the previous base.
            int pos = filename.LastIndexOf('\\');
            if (pos == -1)
                pos = filename.LastIndexOf('/');

            if (pos != -1)
            {
                NORROTO.MiscWeb.BaseURI = filename.Substring(0,pos);
            }

			//This stops XmlDocument from DTD verification - saves LOT of time
			xeddoc.XmlResolver = null;

			// A compressed .svgz is read locally, or first cached through the proxy settings when
			// no such file exists, then unzipped into memory in 2048-byte reads until Read returns
			// zero.
			if (filename.ToUpper().EndsWith(".SVGZ"))
			{

				string localFileName = filename;
				if (!File.Exists(localFileName))
				{
					localFileName = NORROTO.MiscWeb.CacheURL(localFileName, _proxyUrl, _proxyUserName, _proxyPassword);
				}
                ICSharpCode.SharpZipLib.GZip.GZipInputStream gzin = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(File.OpenRead(localFileName));

                // need a Memory stream because the GZipInputStream doesn't support seek
                System.IO.MemoryStream ms = new System.IO.MemoryStream(); 

                int t, size = 0x0800;
                byte[] data = new byte[0x0800];

                while (true)
                {
                    t = gzin.Read(data, 0, size);
                    if (t > 0)
                    {
                        ms.Write(data, 0, t);
                    }
                    else
                    {
                        break;
                    }
                }
                gzin.Close();
                // The memory copy is rewound to its start before parsing.
                ms.Seek(0, 0);
				try
				{
					xeddoc.Load(ms);
				}
				catch(Exception e)
				{
					// On a parse error the user is told, with a hint about the xlink namespace
					// when the message mentions xlink, and false is returned.
					if (e.Message.IndexOf("xlink") != -1)
					{
						System.Windows.Forms.MessageBox.Show("Your SVG file may be missing xmlns:xlink='http://www.w3.org/1999/xlink'\n"+e.Message);
						return false;
					}
					System.Windows.Forms.MessageBox.Show(e.Message);
					return false;
				}
                ms.Close();
			}
			else
			{
				StreamReader sr = null;
				WebRequest request = null;

				try
				{
					// WebRequest.Create accepts both local paths and web addresses; a name it
					// cannot parse shows its message and returns false. The timeout of 15000 ms is
					// 15 seconds.
					request = WebRequest.Create(filename);
					request.Timeout = 15000;
				}
				catch(Exception e)
				{
					System.Windows.Forms.MessageBox.Show(e.Message);
					return false;
				}
				// A proxy is used only when its address is set, with credentials only when a user
				// name is set.
				if(_proxyUrl.Length > 0)
				{
					WebProxy wp = new WebProxy();
					wp.Address = new Uri(_proxyUrl);
					if(_proxyUserName.Length > 0)
						wp.Credentials = new NetworkCredential(_proxyUserName,_proxyPassword);
					request.Proxy = wp;
				}
			
				WebResponse wr = null;
				try
				{
					wr = request.GetResponse();
					sr = new StreamReader(wr.GetResponseStream());                     
					xeddoc.Load(sr);
					sr.Close();
					wr.Close();
				}
				catch (Exception exp)
				{     
					string exceptMesg = exp.Message;
					if (sr != null)                
						sr.Close();
					// Two parse errors are patched and retried instead of failing: a message
					// mentioning xlink, or one containing the quoted word xml. Web pages are
					// cached to a local file first, since the retry reads from the file system.
					if (exceptMesg.IndexOf("xlink") != -1 || exceptMesg.IndexOf("\"xml\"") != -1 )
					{
						string entireFile = "";
						if (filename.IndexOf("http") != -1)
						{
							filename = NORROTO.MiscWeb.CacheURL(filename, _proxyUrl, _proxyUserName, _proxyPassword);
						}
						// Read whole, line ends and all, so a tag split over lines keeps its blanks.
						using (StreamReader fileBuffer = File.OpenText(filename))
						{
							entireFile = fileBuffer.ReadToEnd();
						}
						if (exceptMesg.IndexOf("\"xml\"") == -1)
						{
							// For the xlink case the declaration goes just after "<svg ": with
							// "<svg width=..." the index of the opening bracket plus five points
							// past the blank, and the inserted text ends with its own blank.
							pos = entireFile.IndexOf("<svg");
							entireFile = entireFile.Insert(pos + 5, "xmlns:xlink='http://www.w3.org/1999/xlink' ");
						}
						else
						{
							// Otherwise the four namespace declarations that refer to entities are
							// removed so the document parses without them. A second parse error is
							// not caught here.
							entireFile = entireFile.Replace("xmlns:x=\"&ns_extend;\"", "");
							entireFile = entireFile.Replace("xmlns:i=\"&ns_ai;\"", "");
							entireFile = entireFile.Replace("xmlns=\"&ns_svg;\"", "");
							entireFile = entireFile.Replace("xmlns:xlink=\"&ns_xlink;\"", "");
						}
						xeddoc.LoadXml(entireFile);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(exp.Message);
						return false;
					}
				}
			}
            // Any name containing .SVG, compressed or not, has embedded style elements turned into
            // attributes: Css2Xsl builds a stylesheet from the document, and the transformed
            // output replaces the document.
            if(filename.ToUpper().IndexOf(".SVG") != -1)
            {
                XmlNodeList list = xeddoc.GetElementsByTagName("style");
                if (list.Count > 0)
                {
                    //if we have embedded CSS styles, convert the styles to element attributes so we don't need a CSS parser
                    CSS2Xsl.Css2Xsl css2xsl = new CSS2Xsl.Css2Xsl();
                    css2xsl.Initialize(xeddoc);
                    System.Xml.XPath.IXPathNavigable iXPath = css2xsl.CreateXSL();

                    //do an XSL Transform of the generated code
                    System.Xml.Xsl.XslTransform xslTransform = new System.Xml.Xsl.XslTransform();
                    xslTransform.Load(iXPath, null, null);
                    Stream xslStr = new System.IO.MemoryStream();
                    xslTransform.Transform(xeddoc, null, xslStr, null);
                    xslStr.Seek(0, 0);
                    xeddoc.Load(xslStr);	
                    xslStr.Close();
                }
            }
			
            // Same finishing steps as LoadXML: record the markup, build under the window, restart
            // the timeline, then run the page's code.
            RawXml = xeddoc.OuterXml;
            CreateFrameworkElementObjects(MainWindow, xeddoc.DocumentElement);

            // The animations of the page count their time from now.
            MSAvalon.Windows.Media.Animation.Time.CurrentGlobalTime = new MSAvalon.Windows.Media.Animation.Time(Environment.TickCount);
            MainWindow.Timeline = new MSAvalon.Windows.Media.Animation.Timeline();
            MainWindow.Timeline.Begin = new MSAvalon.Windows.Media.Animation.TimeSyncValue(MSAvalon.Windows.Media.Animation.Time.CurrentGlobalTime);
            MSAvalon.Windows.Media.Animation.Timeline.Root = MainWindow.Timeline;
            MainWindow.Reset();
            MainWindow.Timeline.Enable();


            if (rawSourceCode.Length != 0 || _codeBehindFile.Length > 0)
            {
                LoadCodeBehind();
            }            

            // True means the page was built; failures before this point return false or throw.
            return true;
        }

        /// <summary>
        /// Returns the code to compile. A code-behind file is returned as read, and the def:Code
        /// text is then not used; otherwise a class deriving from NavigationApplication is
        /// generated around that text.
        /// </summary>
        private string GetSourceCode()
        {
            String s = "";
            if(_codeBehindFile.Length > 0)
            {
                StreamReader file = new StreamReader(_codeBehindFile);
                String line;
                while ((line = file.ReadLine()) != null)
                {
                    // Lines are joined with a newline, so CR LF endings become LF.
                    s += line;
                    s += "\n";
                }
                file.Close();
                return s;
            }
            s = "\r\n" +
                "using System;\r\n" +
                "using System.Xml;\r\n" +
                "using System.Windows;\r\n" +
                "using System.Windows.Forms;\r\n" +
                "using MSAvalon.Windows;\r\n" +
                "using MSAvalon.Windows.Controls;\r\n" +
                "using MSAvalon.Windows.Shapes;\r\n" +
                "using MSAvalon.Windows.Documents;\r\n" +
                "using MSAvalon.Windows.Media;\r\n" +
                "using MSAvalon.Windows.Media.Animation;\r\n" +
                "using MSAvalon.Windows.Serialization;\r\n" +
                "using MSAvalon.Windows.Input;\r\n" +
                "using MouseEventArgs = MSAvalon.Windows.Input.MouseEventArgs;\r\n" +
                "using KeyEventArgs = MSAvalon.Windows.Input.KeyEventArgs;\r\n" +
                "using System.Drawing;\r\n" +
                "using System.Collections;\r\n" +
                "\r\n" +
                "namespace Velvoto\r\n" +
                "{\r\n" +
                "  public class NorrotoApp : MSAvalon.Windows.Navigation.NavigationApplication \r\n" +
                "  {\r\n" +
                "\t\tpublic NorrotoApp() \r\n" +
                "\t\t{\r\n" +
                "\t\t}\r\n";
            // One field is declared per entry of the element table, typed by the element's full
            // type name and named by its key; a Button under key ok gives a field of type
            // MSAvalon.Windows.Controls.Button named ok.
            System.Collections.IDictionaryEnumerator etor = elementIdHashTable.GetEnumerator();
            etor.Reset();
            string fieldDeclarations = "";

            System.Object obj = null;
            while (etor.MoveNext())
            {
                obj = etor.Value;
                fieldDeclarations += obj.GetType().ToString() + " " + etor.Key.ToString() + ";\n";
            }
            s += fieldDeclarations;
            s += "\n\n\n";
            // The override assigns each field by looking its key up through
            // MainWindow.FindResource, then appends each event string right after the element's
            // ID. The field name comes from the key but the assignment uses fe.ID, so the two must
            // match, and each event string must begin with the member access, such as ".Click +=
            // h;".
            s += "protected override void OnDoEventHandlers(){\n";
            etor.Reset();
            string eventWiring = "";
            while (etor.MoveNext())
            {
                FrameworkElement fe = etor.Value as FrameworkElement;
                obj = etor.Value;
                eventWiring += fe.ID + " = MainWindow.FindResource(\"" + etor.Key.ToString() + "\")";
                eventWiring += " as " + obj.GetType().ToString() + ";\n\n";
                if (fe.EventsStrings != null)
                {
                    foreach (String evtStr in fe.EventsStrings)
                    {
                        eventWiring += fe.ID + evtStr;
                    }
                }
            }
            s += eventWiring;
            s += "}\n\n\n";
            // The page's own code lands inside the generated class after the override, and the
            // final two braces close the class and the namespace.
            s += rawSourceCode;
            s += "}}";
            return s;
        }

        /// <summary>
        /// Compiles with the C# provider. Any entry in the error list, warnings included, shows the
        /// list and starts nothing; otherwise an instance from the new assembly is started. The
        /// source goes to the trace in both cases.
        /// </summary>
        private void DoDotNet(string sourceCode)
        {
            CompilerResults cr = CompileScript(sourceCode, new Microsoft.CSharp.CSharpCodeProvider());
            if (cr.Errors.Count > 0)
            {
                string strErrors = "";
                foreach (CompilerError ce in cr.Errors)
                {
                    if (ce.IsWarning)
                        strErrors += "Warning: ";
                    else
                        strErrors += "Error: ";
                    strErrors += ce.ErrorNumber + ce.ErrorText + " Line - " + ce.Line.ToString() + "\n";
                }
                Trace.Write(sourceCode);
                System.Windows.Forms.MessageBox.Show(strErrors,"Compile Error");
            }
            else
            {
                Trace.Write(sourceCode);
                CreateNavApplication(cr.CompiledAssembly);
            }
        }

        /// <summary>
        /// Starts the first type whose full name is the def:Class value or the generated class
        /// name. Its own constructor made a new window, which is replaced by this one, and handlers
        /// are wired before Initialize raises StartingUp. A matching type that does not derive from
        /// NavigationApplication fails the cast, and with no match nothing starts.
        /// </summary>
        private void CreateNavApplication(Assembly assembly)
        {
            foreach (Type t in assembly.GetTypes())
            {
                if (t.FullName == _codeBehindClass || t.FullName == "Velvoto.NorrotoApp" )
                {
                    _NavApplicationObject = (NavigationApplication)assembly.CreateInstance(t.FullName);
                    _NavApplicationObject.MainWindow = MainWindow;
                    _NavApplicationObject.DoEventHandlers();
                    _NavApplicationObject.Initialize();
                    break;
                }
            }
        
        }

        /// <summary>
        /// Creates an instance of the first type in the assembly that implements the named
        /// interface, matching the name without regard to case, or returns null when none does.
        /// </summary>
        private Object FindInterface(Assembly DLL, string InterfaceName)
        {
            foreach (Type t in DLL.GetTypes())
            {
                Type intrfc = t.GetInterface(InterfaceName, true);
                if (intrfc != null)
                {
                    return DLL.CreateInstance(t.FullName);
                }
            }
            return null;
        }


        /// <summary>
        /// Compile Script
        /// </summary>
        public CompilerResults CompileScript(string Source, CodeDomProvider Provider)
        {
            // Compiler settings: a library, built in memory unless the control's
            // IsInternetExplorer flag is set, without debug information.
            ICodeCompiler icc = Provider.CreateCompiler();
            CompilerParameters cp = new CompilerParameters();
            XAMLView.XAMLViewControl ctl = XAMLUserControl as XAMLView.XAMLViewControl;

            cp.GenerateExecutable = false;
            if (ctl.IsInternetExplorer == true)
                cp.GenerateInMemory = false;
            else
                cp.GenerateInMemory = true;
            cp.IncludeDebugInformation = false;

            //Convert the 'using XXX;' lines in the Source to References symblolic DLL names
            // we don't want to reference every DLL, just the ones in the source code
			string[] sourceLines = Source.Split(new char[] { ';' });
			// References are found from the using directives: the source is split at semicolons,
			// and each piece is checked once leading white space is trimmed, since an empty trim
			// set means white space. "using System.Drawing" loses its keyword and blanks to become
			// System.Drawing, which maps to System.Drawing.dll; any piece naming System.IO is
			// skipped.
			foreach(string line in sourceLines)
			{
				string usingLine = line.TrimStart(new char[] {});
				//actually if you leave the STUPID System.IO assembly out the IO namespace still works FINE
                // why there is an included DLL for the IO object is a mystery...
                if (usingLine.StartsWith("using ") && usingLine.IndexOf("System.IO") == -1) 
                {
                    usingLine = usingLine.Replace(";", "");
                    usingLine = usingLine.Replace(" ", "");
                    usingLine = usingLine.Replace("using", "");
                    usingLine = GetDLLfromName(cp, usingLine);
                    // An empty result means the namespace needs no new reference, or its assembly
                    // is already listed.
                    if (usingLine.Length > 0 && !cp.ReferencedAssemblies.Contains(usingLine))
                        cp.ReferencedAssemblies.Add(usingLine);
                }
			}
            string stFilename;
            if (ctl.IsInternetExplorer == true)
            {             
                //we can't load from an embedded resource for IE users - the DLL must be in
                // the IE 'Content' folder.  We make sure temp file XAMLView.dll is in that folder
                // and let the CodeDom verify it - not sure why this is necessary, but if we can
                // load it as an embedded resource,  7 DLLs are loaded constantly when
                // the XAMLBrowser.ocx is loaded, instead of only once if it's a temp file
                Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                Module m;
                m = thisExe.GetModule("XAMLView.dll");
                stFilename = System.Windows.Forms.Application.StartupPath + "\\XAMLView.dll";
                File.Copy(m.FullyQualifiedName, stFilename, true);
            }
            else
            { 
                // This library's own file, XAMLView.dll beside the program.
                stFilename = typeof(NavigationApplication).Assembly.Location;
            }
            // The viewer library itself is always referenced, so generated classes can derive from
            // NavigationApplication, along with System.dll.
            cp.ReferencedAssemblies.Add(stFilename);
            
            //important DLL we always want to add!
            cp.ReferencedAssemblies.Add("System.dll");

            CompilerResults cr = icc.CompileAssemblyFromSource(cp, Source);
            cp = null;

            return cr;
        }

		/// <summary>
		/// Maps a namespace to the assembly file that holds it. Names containing MSAvalon give an
		/// empty string, since the viewer library is added separately; the listed core namespaces
		/// map to mscorlib.dll and the Windows Forms ones to System.Windows.Forms.dll; any other
		/// name gets .dll appended, so System.Xml gives System.Xml.dll. A name already referenced
		/// also gives an empty string.
		/// </summary>
		private string GetDLLfromName(CompilerParameters parms, string dllName)
		{
			if( dllName.IndexOf("MSAvalon") != -1)
				return "";
			switch (dllName)
			{
				case "Microsoft.Win32":
				case "System.Collections":
				case "System.Configuration.Assemblies":
				case "System.Diagnostics":
				case "System.Diagnostics.SymbolStore":
				case "System.Globalization":
				case "System.IO":
				case "System.IO.IsolatedStorage":
				case "System.Reflection":
				case "System.Reflection.Cache":
				case "System.Reflection.Emit":
				case "System.Resources":
				case "System.Runtime.CompilerServices":
				case "System.Runtime.InteropServices":
				case "System.Runtime.InteropServices.Expando":
				case "System.Runtime.InteropServices.TCEAdapterGen":
				case "System.Runtime.Remoting":
				case "System.Runtime.Remoting.Activation":
				case "System.Runtime.Remoting.Channels":
				case "System.Runtime.Remoting.Contexts":
				case "System.Runtime.Remoting.Lifetime":
				case "System.Runtime.Remoting.Messaging":
				case "System.Runtime.Remoting.Metadata":
				case "System.Runtime.Remoting.Metadata.W3cXsd2001":
				case "System.Runtime.Remoting.Proxies":
				case "System.Runtime.Remoting.Services":
				case "System.Runtime.Serialization":
				case "System.Runtime.Serialization.Formatters":
				case "System.Runtime.Serialization.Formatters.Binary":            
				case "System.Security":
				case "System.Security.Cryptography":
				case "System.Security.Cryptography.X509Certificates":
				case "System.Security.Permissions":
				case "System.Security.Policy":
				case "System.Security.Principal":
				case "System.Security.Util":
				case "System.Text":
				case "System.Threading":
					dllName = "mscorlib.dll";
					break;
				case "System.Windows.Forms":
				case "System.Windows":
				case "System.Windows.Forms.Design":
				case "System.Windows.Forms.PropertyGridInternal":
					dllName = "System.Windows.Forms.dll";
					break;
				default:
					dllName = dllName + ".dll";
					break;

			}
            if (parms.ReferencedAssemblies.Contains(dllName))
                return "";

			return dllName;
		}

        /// <summary>
        /// MouseOver - Used to find the FrameworkElement that 'encloses' the passed point
        /// </summary>
        /// <param name="e">Mouse event holding the point</param>
        private FrameworkElement FindElementOver(System.Windows.Forms.MouseEventArgs e)
        {
            // The form's pixel position is hit-tested against the window, and the hit element
            // becomes the shared mouse-over element that the click and button handlers use.
            float FormPointx = e.X;
            float FormPointy = e.Y;
            // A point over no element leaves no element under the mouse.
            FrameworkElement.mouseOverElement = MainWindow.DoHitTest(FormPointx, FormPointy);
            return FrameworkElement.mouseOverElement;
        }

        /// <summary>
        /// OnMouseDoubleClick - called from Form
        /// </summary>
        internal void OnMouseDoubleClick(System.EventArgs e)
        {
            // Clicks go to the element found by the last move or button press; no new hit test is
            // made.
            if (FrameworkElement.mouseOverElement != null)
                FrameworkElement.mouseOverElement.OnMouseDoubleClick();
        }

        /// <summary>
        /// OnClick - called from Form
        /// </summary>
        internal void OnClick(System.EventArgs e)
        {
            if (FrameworkElement.mouseOverElement != null)
                FrameworkElement.mouseOverElement.OnClick();
        }

        /// <summary>
        /// OnKeyDown - called from Form (This one is used to communicate to the different FrameworkElements - not your App!)
        /// </summary>
        internal void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Keys go only to the focused element, which only a mouse press changes; with nothing
            // focused they are dropped.
            if (FrameworkElement.focusedElement == null)
                return;
            MSAvalon.Windows.Input.KeyEventArgs keyArgs = new MSAvalon.Windows.Input.KeyEventArgs(e);
            FrameworkElement.focusedElement.OnKeyDown(keyArgs);
        }

        /// <summary>
        /// OnKeyUp - called from Form
        /// </summary>
        internal void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            if (FrameworkElement.focusedElement == null)
                return;
            MSAvalon.Windows.Input.KeyEventArgs keyArgs = new MSAvalon.Windows.Input.KeyEventArgs(e);
            FrameworkElement.focusedElement.OnKeyUp(keyArgs);
        }       

        /// <summary>
        /// OnMouseMove - called from Form
        /// </summary>
        internal void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // The previous element is kept before the hit test so a change can be seen. Moving
            // from A onto B gives B a MouseMove, then A a MouseLeave and B a MouseEnter, all with
            // the same arguments.
            FrameworkElement ElementOver = FrameworkElement.mouseOverElement;

            // Find out what FrameworkElement was at the point of the mouse
            MSAvalon.Windows.Input.MouseEventArgs ms = new MSAvalon.Windows.Input.MouseEventArgs(e);
            FindElementOver(e);

            // If mouse is over a FrameworkElement, raise MouseMove event
            if (FrameworkElement.mouseOverElement != null)
                FrameworkElement.mouseOverElement.OnMouseMove(ms);

            // If the mouse has moved from one element, or from none, to another element or to
            // none, raise the MouseLeave and MouseEnter events
            if (ElementOver != FrameworkElement.mouseOverElement)
            {
                if (ElementOver != null)
                    ElementOver.OnMouseLeave(ms);
                if (FrameworkElement.mouseOverElement != null)
                    FrameworkElement.mouseOverElement.OnMouseEnter(ms);
            }

        }

        /// <summary>
        /// OnMouseDown - called from Form - note we only support LeftMouseButton
        /// </summary>
        internal void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Find out what FrameworkElement was the mouse is over
            FindElementOver(e);

            // If the mouse is actually over an element...
            if (FrameworkElement.mouseOverElement != null)
            {
                //.. raise a Mouse Down Event                
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Every button other than left, middle included, is reported as a right-button
                    // press.
                    FrameworkElement.mouseOverElement.OnMouseLeftButtonDown(new MouseButtonEventArgs(e));
                }
                else
                {
                    FrameworkElement.mouseOverElement.OnMouseRightButtonDown(new MouseButtonEventArgs(e));
                }
            }

            // Focus Handling = if the mouse is over an element other than what had focus
            // previously, set focus to the new FrameworkElement.
            if (FrameworkElement.focusedElement != FrameworkElement.mouseOverElement)
            {
                // A press moves focus to the element under the mouse: the old one gets LostFocus
                // and the new one GotFocus with the same arguments, and a press on empty space
                // clears focus.
                FocusChangedEventArgs fa = new FocusChangedEventArgs();

                if (FrameworkElement.focusedElement != null)
                    FrameworkElement.focusedElement.OnLostFocus(fa);
                if (FrameworkElement.mouseOverElement != null)
                    FrameworkElement.mouseOverElement.OnGotFocus(fa);
                FrameworkElement.focusedElement = FrameworkElement.mouseOverElement;
            }
        }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        internal void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // The release goes to the last tracked mouse-over element without a new hit test, with
            // the same left-or-other split as presses.
            if (FrameworkElement.mouseOverElement != null)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    FrameworkElement.mouseOverElement.OnMouseLeftButtonUp(new MouseButtonEventArgs(e));
                }
                else
                {
                    FrameworkElement.mouseOverElement.OnMouseRightButtonUp(new MouseButtonEventArgs(e));
                }
            }
        }

        /// <summary>
        /// Saves the current content as XML to the given file
        /// </summary>
        /// <param name="FileName">File to write</param>
        internal bool Save(string FileName)
        {
            // Writes a new document that starts with a comment and holds whatever the window
            // serializes; errors from writing the file propagate, and true is returned otherwise.
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateComment("SVG to XAML Conversion by VELVOTO XAML Browser (www.velvoto.example)");
            doc.AppendChild(node);
            if (MainWindow != null)
            {
                MainWindow.Serialize(doc);
            }

            doc.Save(FileName);
            return true;
        }
        
    }
}
