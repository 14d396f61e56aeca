/*
 * Builds an XSLT 1.0 stylesheet that turns the CSS rules in an XML document's style elements into
 * XML attributes on the matching elements, and sets its output to XML with an SVG 1.1 doctype.
 * ParseStyleValues reads each style block one character at a time into selector lists and
 * declaration lists. TranslateToPattern reduces each selector to a letter pattern such as "E.F",
 * and WriteXslValues uses that pattern to pick a WriteXsl* method, which builds an XSLT match
 * string and adds xsl:attribute instructions. All rules share the _templates table, keyed by match
 * string, so selectors that map to the same match add to one xsl:copy element. Initialize must
 * supply the source document before CreateXSL, which parses every style element and only then
 * writes each table entry out as an xsl:template.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Specialized;

namespace CSS2Xsl
{
    /// <summary>
    /// Holds one stylesheet under construction. Every Initialize call discards it and starts a new
    /// one, so one instance can convert several documents in turn.
    /// </summary>
    public class Css2Xsl
    {
        #region Fields

        /// <summary>
        /// Source document whose style elements are read; it is set only by Initialize.
        /// </summary>
        protected XmlDocument _cssDocument;
        /// <summary>
        /// Stylesheet being built; it is recreated by SetUpTransformDocument.
        /// </summary>
        protected XmlDocument _xslDocument;
        protected XPathNavigator _xpathNavigator;

        /// <summary>
        /// The xsl:stylesheet element that CreateXslDocument appends the finished xsl:template
        /// elements to.
        /// </summary>
        protected XmlElement _rootElement;

        /// <summary>
        /// Maps an XSLT match pattern string to the xsl:copy element that becomes that template's
        /// body. Two CSS rules that produce the same match string share one entry, and their
        /// attributes accumulate in it.
        /// </summary>
        protected Hashtable _templates;

        /// <summary>
        /// Namespace URI passed to every CreateElement call, so the generated instructions are real
        /// XSLT elements.
        /// </summary>
        protected string xsl = "http://www.w3.org/1999/XSL/Transform";

        /// <summary>
        /// Set once any style element has been parsed; CreateXSL returns null while this is false.
        /// </summary>
        protected bool _bFoundStyles = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Prepares an empty stylesheet at once, so the table and root element exist even before
        /// Initialize is called.
        /// </summary>
        public Css2Xsl()
        {
            SetUpTransformDocument();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores the source document and rebuilds the stylesheet from scratch, which drops
        /// templates left over from any earlier document.
        /// </summary>
        public void Initialize(XmlDocument cssDocument)
        {
            _cssDocument = cssDocument;
            SetUpTransformDocument();
        }

        /// <summary>
        /// Creates a fresh stylesheet document, resets the template table and seeds it with the
        /// catch-all copier.
        /// </summary>
        private void SetUpTransformDocument()
        {
            _xslDocument = new XmlDocument();
            _xslDocument.XmlResolver = null;

            // The root declares the xsl and svg namespaces. xsl:output asks for UTF-8 XML with the
            // SVG 1.1 public and system doctype, so the transformed result is written as an SVG
            // file.
            _xslDocument.LoadXml("<?xml version=\"1.0\" standalone=\"no\"?><xsl:stylesheet version=\"1.0\"" +
                                 " xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:svg=\"http://www.w3.org/2000/svg\"" +
                                 "><xsl:output method=\"xml\" encoding=\"utf-8\" doctype-public=\"-//W3C//DTD SVG 1.1//EN\"" +
                                 " doctype-system=\"http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd\"/></xsl:stylesheet>");
            _rootElement = _xslDocument.DocumentElement;

            // A new table here matters because the WriteXsl* methods merge into existing entries;
            // a table kept from a previous run would mix in old rules.
            _templates = new Hashtable();

            // Add copier template
            string matchString = "*";  // default
            // Seeds the "*" match with a bare copier, so elements that no CSS rule targets are
            // still copied with their attributes and children. A later universal "*" rule reuses
            // this same entry through WriteXslAny.
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            if (_templates.ContainsKey(matchString)) _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        /// <summary>
        ///   Create an XSL Stylesheet thet will convert the
        ///   styling into Xml attributes. 
        /// </summary>
        public IXPathNavigable CreateXSL()
        {
            // Parsing fills _templates, and the same call then writes them into the stylesheet.
            // The returned document is the live stylesheet, not a copy.
            RecursiveWalk(_cssDocument.CreateNavigator());
            if (_bFoundStyles)
                return (_xslDocument);
            return null;
        }

        /// <summary>
        /// Collects rules from every element named "style" anywhere in the source, in document
        /// order, and then writes all templates once. The navigator argument takes no part in this.
        /// </summary>
        public void RecursiveWalk(XPathNavigator nav)
        {
            // Look for a style tag
            XmlNodeList nl = _cssDocument.GetElementsByTagName("style");
            // Each style element's whole text, including any nested text, is parsed; the rules
            // from all blocks go into the same table.
            for (int i = 0; i < nl.Count; i++)
            {
                ParseStyleValues(nl[i].InnerText);
                _bFoundStyles = true;
            }

            // Runs after every block is parsed, so each template holds the attributes from all
            // rules that share its match string.
            CreateXslDocument();
        }

        // save a file as actual Xml
        public bool Save(string filename)
        {
            // Any exception from writing the file, such as a bad path or denied access, is turned
            // into a false result instead of being thrown.
            try
            {
                _xslDocument.Save(filename);
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Css Functions

        /// <summary>
        /// Small state machine over the CSS text. charA and charB are the previous and current
        /// characters, used to spot the two-character comment markers. target gathers the selector
        /// being read, and targets gathers the comma-separated selectors that share one block.
        /// Example: "rect, .b { fill: red; }" gives targets ["rect", ".b"] and styles ["fill:
        /// red"], which are passed to WriteXslValues together.
        /// </summary>
        private void ParseStyleValues(string _css)
        {
            StringCollection targets = new StringCollection();

            //remove whitespace from start and end of string
            string css = _css.Trim();
            // bTarget means a selector has started and target is not empty of content; bWhiteSpace
            // records that whitespace or a comment was skipped since the last kept character.
            string target = "";
            bool bTarget = false;
            bool bComment = false;
            bool bWhiteSpace = false;

            // Starting both at the null character keeps the first character from forming a comment
            // marker with a character that was never read.
            char charA = '\0';
            char charB = charA;

            // start parsing each character, one by one
            for (int i = 0; i < css.Length; i++)
            {
                charA = charB;
                charB = css[i];

                // By now the '/' has already been appended to target as an ordinary character, so
                // target is cleared to drop it. Any selector text read before the comment is
                // dropped with it.
                if (charA == '/' && charB == '*')
                {
                    // check for the start of a comment
                    bComment = true;
                    bTarget = false;
                    target = "";
                    continue;
                }
                else if (charA == '*' && charB == '/')
                {
                    // check for end of comment
                    // keep looping
                    bComment = false;
                    // The closing '/' is not kept. bWhiteSpace is still set from the comment body,
                    // so text that follows joins target with one space only if a selector was
                    // already in progress.
                    continue;
                }
                else if (Char.IsWhiteSpace(charB) || bComment)
                {
                    // if whitespace or comment,
                    // set whitespace flag for if/when we append next character...
                    bWhiteSpace = true;
                    // Whitespace is not added here. It becomes at most one space, added just
                    // before the next kept character, so "g   >   rect" reaches the selector as "g
                    // > rect". Leading whitespace adds nothing because bTarget is still false.
                    continue;
                }
                else if (charB == '{')
                {
                    // found end of the target definition summary, now get the values
                    if (bTarget)
                    {
                        // catch the last target in a summary...
                        targets.Add(target);
                        // Closes the last selector before the brace; the earlier ones were closed
                        // at each comma.
                        target = "";
                        bTarget = false;
                    }

                    // The scan looks ahead from just past '{' for the first '}' and ends the loop
                    // there. The declaration text is therefore everything up to that brace, and no
                    // '{' or '}' nested inside it is treated specially.
                    int j = i + 1;  //look ahead, find first "}"
                    do
                    {
                        if (css[j] == '}') // found close
                            break;
                        j++;
                    } while (true);

                    // Takes the text strictly between the braces. For "{ fill: red; stroke: blue;
                    // }" the split on ';' gives " fill: red", " stroke: blue" and " ", and the
                    // blank last part is dropped below.
                    string _values = css.Substring(i + 1, j - i - 1);
                    string[] values = _values.Split(';');
                    StringCollection styles = new StringCollection();
                    foreach (string definition in values)
                    {
                        // Each declaration is stored trimmed, so XslWriteAttributes receives text
                        // such as "fill: red".
                        if (definition.Trim().Length != 0)  // In case there's a trailing semicolon
                        {
                            styles.Add(definition.Trim());
                        }
                    }

                    // Only at this point are the selectors in this block turned into templates; a
                    // selector list with no closing brace after it produces nothing.
                    WriteXslValues(targets, styles);  // WRITE Xsl 

                    // The lists are cleared so that the next rule block starts with no selectors
                    // or declarations.
                    targets.Clear();
                    styles.Clear();

                    // Moves the index to the '}'. The loop's increment then resumes just after the
                    // block, so the declaration text is never read as selector text.
                    i = j;

                    continue;
                }
                else if (charB == ',')
                {
                    // A comma ends one selector in a group such as "rect, circle". A comma that
                    // comes before any selector text adds nothing.
                    if (bTarget)
                    {
                        targets.Add(target);
                        target = "";
                        bTarget = false;
                    }

                    continue;
                }

                // Double quotes in selectors become single quotes. Attribute selectors then match
                // the "[E='F']" family of patterns and build XPath tests such as @fill='red'.
                if (charB == '\"') charB = '\'';  // so easy, just flip it!

                // Adds back one space for the whitespace skipped inside a selector, but only
                // between two parts of it, never at its start.
                if (bWhiteSpace)
                {
                    if (bTarget)
                        target += ' ';
                }

                // Every other character, including '.', '#', '>', '+', '[' and ':', is kept as
                // part of the selector for TranslateToPattern to classify.
                bTarget = true;
                target += charB;
                bWhiteSpace = false;
            } // end for next character
        }

        /// <summary>
        /// Dispatches each selector in a group to the builder for its shape, and every builder gets
        /// the same styles. A selector whose pattern matches no case produces no template and
        /// leaves no sign of it.
        /// </summary>
        private bool WriteXslValues(StringCollection targets, StringCollection styles)
        {
            foreach (string target in targets)
            {
                // Translate the italicized value in:
                // <style italic=I><target></style>, e.g. body {...}, .b {...}, etc..
                // to the (pattern) values used in templates (match and test fields)...
                string pattern = TranslateToPattern(target);
                // A leading universal '*' is removed, so "*.b" is handled as ".b". The bare "*"
                // selector gives the pattern "" and is sent to WriteXslAny with the literal "*"
                // instead.
                string _target = (target[0] == '*') ? target.Substring(1) : target;
                // Several cases need spaces around combinators, as in "g > rect" giving "E > F".
                // "g>rect" gives "E>F", which has no case here.
                switch (pattern)
                {
                    // target
                    case "":
                        // The universal rule adds its attributes to the seeded "*" copier, so they
                        // apply to every element that no more specific template takes.
                        WriteXslAny("*", styles);
                        break;
                    case "E":
                        WriteXslElement(_target, styles);
                        break;
                    case ".E":
                        WriteXslAnyWithClass(_target, styles);
                        break;
                    // Descendant cases are passed on as the whole selector text; the builder
                    // splits it on spaces to recover its parts.
                    case ".E F":
                        WriteXslElementDescendantOfClass(_target, styles);
                        break;
                    case "#E":
                        WriteXslAnyWithId(_target, styles);
                        break;
                    case "#E F":
                        WriteXslElementDescendantOfId(_target, styles);
                        break;
                    case "E.F":
                        WriteXslElementWithClass(_target, styles);
                        break;
                    case "E#F":
                        WriteXslElementWithId(_target, styles);
                        break;
                    case "E F":
                        WriteXslElementDescendantOfElement(_target, styles);
                        break;
                    case "E .F":
                        WriteXslClassDescendantOfElement(_target, styles);
                        break;
                    case "E #F":
                        WriteXslIdDescendantOfElement(_target, styles);
                        break;
                    // Child and sibling combinators come through as three space-separated tokens,
                    // such as "g", ">" and "rect". The builders read tokens 0 and 2.
                    case "E > F":
                        WriteXslElementChildOfElement(_target, styles);
                        break;
                    case ".E > .F":
                        WriteXslClassChildOfClass(_target, styles);
                        break;
                    case "#E > #F":
                        WriteXslIdChildOfId(_target, styles);
                        break;
                    case "E + F":
                        WriteXslElementPrecededByElement(_target, styles);
                        break;
                    case ".E + .F":
                        WriteXslClassPrecededByClass(_target, styles);
                        break;
                    case "#E + #F":
                        WriteXslIdPrecededByClass(_target, styles);
                        break;
                    // The first-child cases keep ":first-child" in the text passed on, and the
                    // builders split it off on ':'.
                    case ":first-child":
                        WriteXslAnyFirstChild(_target, styles);
                        break;
                    case "E:first-child":
                        WriteXslElementFirstChild(_target, styles);
                        break;
                    case ".E:first-child":
                        WriteXslClassFirstChild(_target, styles);
                        break;
                    case "#E:first-child":
                        WriteXslIdFirstChild(_target, styles);
                        break;
                    case ".E F:first-child":
                        WriteXslClassFirstChildOfAttribute(_target, styles);
                        break;
                    case "#E F:first-child":
                        WriteXslidFirstChildOfAttribute(_target, styles);
                        break;
                    // Attribute cases keep the brackets and quotes in the text passed on, so the
                    // builders can split on '[' and ']'.
                    case "[E]":
                        WriteXslAnyWithAttribute(_target, styles);
                        break;
                    case "E[F]":
                        WriteXslElementWithAttribute(_target, styles);
                        break;
                    case ".E[F]":
                        WriteXslClassWithAttribute(_target, styles);
                        break;
                    case "#E[F]":
                        WriteXslIdWithAttribute(_target, styles);
                        break;
                    case "[E='F']":
                        WriteXslAnyWithAttributeValue(_target, styles);
                        break;
                    case "E[F='G']":
                        WriteXslElementWithAttributeValue(_target, styles);
                        break;
                    case ".E[F='G']":
                        WriteXslClassWithAttributeValue(_target, styles);
                        break;
                    case "#E[F='G']":
                        WriteXslIdWithAttributeValue(_target, styles);
                        break;
                    // Selector shapes not listed here, such as three-level descendant chains, are
                    // left out of the stylesheet.
                    default: break;
                }

            } // end foreach
            return true;
        }

        /// <summary>
        /// Maps each run of name characters to the next capital letter starting at 'E', keeps
        /// structural characters as they are, and copies everything from ':' onward literally.
        /// Examples: "rect.b" gives "E.F", "g &gt; rect" gives "E &gt; F", "rect:first-child" gives
        /// "E:first-child", and "rect[fill='red']" gives "E[F='G']".
        /// </summary>
        private string TranslateToPattern(string target)
        {
            string pattern = "";
            bool bElement = false;
            bool bPseudo = false;
            char c = 'E';

            for (int j = 0; j < target.Length; j++)
            {
                char _charB = target[j];
                // A '*' adds no letter, so "*" gives "" and "*.b" gives ".E", the same as ".b".
                if (_charB == '*')
                {
                    bElement = false;  // not really an element, skip it!
                    bPseudo = false;
                    continue;
                }
                else if (".#>+='|[] ".IndexOf(_charB) > -1)
                {
                    // Each separator ends the current name, so the next name character starts a
                    // new letter. Hyphens and digits are not separators, so "first-child" or "h1"
                    // count as one name.
                    pattern += _charB;
                    bElement = false;
                    bPseudo = false;
                    continue;
                }

                else if (_charB == ':' || bPseudo)
                {
                    // Once ':' is seen, every following character is copied unchanged until a
                    // separator appears. That keeps pseudo-class names readable, for example
                    // ":first-child" stays as it is.
                    pattern += _charB;
                    bPseudo = true;
                    continue;
                }

                else if (bElement == false)
                {
                    // Only the first character of a name adds a letter; the later ones fall
                    // through every branch and add nothing.
                    pattern += c++;
                    bElement = true;
                    continue;
                }
            }
            return pattern;
        }

        /// <summary>
        /// Body of every template: xsl:copy reproduces the current element, and copy-of select="@*"
        /// copies all of its existing attributes. xsl:attribute instructions appended after these
        /// add the CSS values. In XSLT a later attribute with the same name replaces an earlier
        /// one, so a CSS value takes the place of an attribute the element already has.
        /// </summary>
        private XmlElement XslWriteCopy()
        {
            XmlElement copy = _xslDocument.CreateElement("xsl", "copy", xsl);
            XmlElement copyof = this.XslWriteCopyOf();
            copy.AppendChild(copyof);
            return copy;
        }

        /// <summary>
        /// Wraps a body in xsl:template with the given match string; it is called only by
        /// CreateXslDocument.
        /// </summary>
        private XmlElement XslWriteTemplate(string match)
        {
            XmlAttribute matchAttrib = null;
            XmlElement template = _xslDocument.CreateElement("xsl", "template", xsl);
            matchAttrib = _xslDocument.CreateAttribute("xsl", "match", "");
            matchAttrib.Value = match;
            template.Attributes.Append(matchAttrib);
            return template;
        }

        /// <summary>
        /// Builds the xsl:copy-of that carries the source element's attributes into the copy.
        /// </summary>
        private XmlElement XslWriteCopyOf()
        {
            XmlAttribute selectAttrib = null;
            XmlElement copyof = _xslDocument.CreateElement("xsl", "copy-of", xsl);
            selectAttrib = _xslDocument.CreateAttribute("xsl", "select", "");
            selectAttrib.Value = "@*";
            copyof.Attributes.Append(selectAttrib);
            return copyof;
        }

        /// <summary>
        /// Builds an xsl:if guard. Builders for combinator, pseudo-class and attribute selectors
        /// put their xsl:attribute instructions inside it, so the values apply only when the XPath
        /// test holds.
        /// </summary>
        private XmlElement XslWriteIf(string test)
        {
            XmlAttribute testAttrib = null;
            XmlElement xslif = _xslDocument.CreateElement("xsl", "if", xsl);
            testAttrib = _xslDocument.CreateAttribute("xsl", "test", "");
            testAttrib.Value = test;
            xslif.Attributes.Append(testAttrib);
            return xslif;
        }
        /// <summary>
        /// Turns each declaration into an xsl:attribute whose name is the text before the first ':'
        /// and whose content is the text after it. Because the split stops at two parts, a value
        /// that itself has colons, such as "url(a:b)", is kept whole.
        /// </summary>
        private void XslWriteAttributes(XmlElement element, StringCollection styles)
        {
            XmlAttribute nameAttrib = null;
            foreach (string attribute in styles)
            {
                // Splitting only at the first colon turns "font-family: a:b" into "font-family"
                // and " a:b".
                string[] parts = attribute.Trim().Split(new char[] { ':' }, 2);

                XmlElement xslAttribute = _xslDocument.CreateElement("xsl", "attribute", xsl);
                nameAttrib = _xslDocument.CreateAttribute("xsl", "name", "");
                // "fill : red" names the attribute "fill" too.
                nameAttrib.Value = parts[0].Trim();
                // The value is set as plain text content, so the output attribute gets this
                // literal string.
                xslAttribute.InnerText = parts[1].Trim();
                xslAttribute.Attributes.Append(nameAttrib);
                element.AppendChild(xslAttribute);
            }
        }

        /// <summary>
        /// Writes every table entry into the stylesheet as an xsl:template. Hashtable enumeration
        /// order is not defined, so the order of templates in the output is not predictable.
        /// </summary>
        private void CreateXslDocument()
        {
            IDictionaryEnumerator templateNameValues = _templates.GetEnumerator();
            {
                XmlElement template;
                XmlElement apply;
                while (templateNameValues.MoveNext())
                {
                    // The table key becomes the template's match attribute.
                    template = XslWriteTemplate((string)templateNameValues.Key);
                    apply = (XmlElement)templateNameValues.Value;
                    // apply-templates is appended after all xsl:attribute and xsl:if children.
                    // XSLT requires attributes to be added before any child nodes, and this order
                    // also carries the transform down into the element's children.
                    XmlElement xslApply = _xslDocument.CreateElement("xsl", "apply-templates", xsl);
                    // The apply-templates element is added to the stored xsl:copy itself, so
                    // running this method twice on the same table would add a second one.
                    apply.AppendChild(xslApply);
                    template.AppendChild(apply);
                    _rootElement.AppendChild(template);
                }

            }
        }

        #endregion

        #region Targetting Functions

        /// <summary>
        /// Adds attributes straight to the copier for a literal match string; it is used only for
        /// the universal "*" rule.
        /// </summary>
        private void WriteXslAny(string target, StringCollection styles)
        {
            string matchString = target;
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElement(string target, StringCollection styles)
        {
            // local-name() matches the element name whatever its namespace prefix is, so "rect"
            // matches svg:rect as well.
            string matchString = "*[local-name()='" + target + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslAnyWithClass(string target, StringCollection styles)
        {
            // Removes the leading '.', so ".b" gives *[@class='b']. The test compares the whole
            // class attribute, so class="a b" does not match.
            string matchString = "*[@class='" + target.Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementDescendantOfClass(string target, StringCollection styles)
        {
            // ".b rect" splits into ".b" and "rect". The template matches every rect, and the
            // xsl:if below adds the attributes only when some ancestor has class b.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[local-name()='" + nestedTargets[1] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            // ancestor::node() walks up through every ancestor, not just the parent, which gives
            // the CSS descendant combinator.
            string testString = "ancestor::node()[@class='" + nestedTargets[0].Substring(1) + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslAnyWithId(string target, StringCollection styles)
        {
            // Removes the leading '#', so "#x" gives *[@id='x'].
            string matchString = "*[@id='" + target.Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementDescendantOfId(string target, StringCollection styles)
        {
            // "#x rect" gives a rect template with the attributes guarded by an ancestor whose id
            // is x.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[local-name()='" + nestedTargets[1] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "ancestor::node()[@id='" + nestedTargets[0].Substring(1) + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementWithClass(string target, StringCollection styles)
        {
            // "rect.b" splits on '.' into "rect" and "b", which gives
            // *[local-name()='rect'][@class='b'].
            string[] targets = target.Split('.');
            string matchString = "*[local-name()='" + targets[0] + "'][@class='" + targets[1] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementWithId(string target, StringCollection styles)
        {
            // "rect#x" splits on '#', which gives *[local-name()='rect'][@id='x'].
            string[] targets = target.Split('#');
            string matchString = "*[local-name()='" + targets[0] + "'][@id='" + targets[1] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementDescendantOfElement(string target, StringCollection styles)
        {
            // "g rect" gives a rect template whose attributes apply only inside a g ancestor.
            // Other rules on rect reuse the same template and add their own guards.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[local-name()='" + nestedTargets[1] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "ancestor::node()[local-name()='" + nestedTargets[0] + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslClassDescendantOfElement(string target, StringCollection styles)
        {
            // "g .b" matches class b, and the guard tests for a g ancestor; Substring(1) removes
            // the '.' from ".b".
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[@class='" + nestedTargets[1].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "ancestor::node()[local-name()='" + nestedTargets[0] + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslIdDescendantOfElement(string target, StringCollection styles)
        {
            // "g #x" matches id x, and the guard tests for a g ancestor.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[@id='" + nestedTargets[1].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "ancestor::node()[local-name()='" + nestedTargets[0] + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementChildOfElement(string target, StringCollection styles)
        {
            // "g > rect" splits into "g", ">" and "rect". Token 2 is the matched element, and the
            // parent:: test limits the rule to direct children of g.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[local-name()='" + nestedTargets[2] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "parent::node()[local-name()='" + nestedTargets[0] + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslClassChildOfClass(string target, StringCollection styles)
        {
            // ".a > .b" matches class b, and the attributes apply only when the direct parent has
            // class a.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[@class='" + nestedTargets[2].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "parent::node()[@class='" + nestedTargets[0].Substring(1) + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslIdChildOfId(string target, StringCollection styles)
        {
            // "#a > #b" matches id b, and the attributes apply only when the direct parent has id
            // a.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[@id='" + nestedTargets[2].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "parent::node()[@id='" + nestedTargets[0].Substring(1) + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementPrecededByElement(string target, StringCollection styles)
        {
            // "h1 + p" splits into "h1", "+" and "p". The preceding-sibling:: test holds when any
            // earlier sibling is h1, not only the sibling just before.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[local-name()='" + nestedTargets[2] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "preceding-sibling::node()[local-name()='" + nestedTargets[0] + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslClassPrecededByClass(string target, StringCollection styles)
        {
            // ".a + .b" matches class b when any earlier sibling has class a.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[@class='" + nestedTargets[2].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "preceding-sibling::node()[@class='" + nestedTargets[0].Substring(1) + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslIdPrecededByClass(string target, StringCollection styles)
        {
            // "#a + #b" matches id b when any earlier sibling has id a; both sides are compared
            // against the id attribute.
            string[] nestedTargets = target.Split(' ');
            string matchString = "*[@id='" + nestedTargets[2].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "preceding-sibling::node()[@id='" + nestedTargets[0].Substring(1) + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslAnyFirstChild(string target, StringCollection styles)
        {
            // *[1] matches an element that is the first element child of its parent. The target
            // text is not used because the pattern is fixed.
            string matchString = "*[1]";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementFirstChild(string target, StringCollection styles)
        {
            // "rect:first-child" splits on ':' into "rect" and "first-child". The predicate [1]
            // after the name test then matches only the first rect among its parent's children.
            string[] targets = target.Split(':');
            string matchString = "*[local-name()='" + targets[0] + "'][1]";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslClassFirstChild(string target, StringCollection styles)
        {
            // ".b:first-child" gives *[@class='b'][1], the first child with class b under its
            // parent.
            string[] targets = target.Split(':');
            string matchString = "*[@class='" + targets[0].Substring(1) + "'][1]";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslIdFirstChild(string target, StringCollection styles)
        {
            // "#x:first-child" gives *[@id='x'][1].
            string[] targets = target.Split(':');
            string matchString = "*[@id='" + targets[0].Substring(1) + "'][1]";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslClassFirstChildOfAttribute(string target, StringCollection styles)
        {
            // ".b rect:first-child" splits on both space and ':' into ".b", "rect" and
            // "first-child". It matches the first rect child, and the guard below checks the
            // direct parent's class, not any ancestor's.
            string[] targets = target.Split(' ', ':');
            string matchString = "*[local-name()='" + targets[1] + "'][1]";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "parent::node()[@class='" + targets[0].Substring(1) + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslidFirstChildOfAttribute(string target, StringCollection styles)
        {
            // "#x rect:first-child" matches the first rect child and guards on its direct parent
            // having id x.
            string[] targets = target.Split(' ', ':');
            string matchString = "*[local-name()='" + targets[1] + "'][1]";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "parent::node()[@id='" + targets[0].Substring(1) + "']";
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslAnyWithAttribute(string target, StringCollection styles)
        {
            // "[fill]" has its '[' removed and becomes *[@fill], with the closing bracket kept
            // from the selector text.
            string matchString = "*[@" + target.Substring(1);
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementWithAttribute(string target, StringCollection styles)
        {
            // "rect[fill]" splits on the brackets into "rect", "fill" and "". The template matches
            // rect, and the xsl:if tests @fill.
            string[] targets = target.Split('[', ']');
            string matchString = "*[local-name()='" + targets[0] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "@" + targets[1];
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslClassWithAttribute(string target, StringCollection styles)
        {
            // ".b[fill]" matches class b, with the attributes guarded by the element having a fill
            // attribute.
            string[] targets = target.Split('[', ']');
            string matchString = "*[@class='" + targets[0].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "@" + targets[1];
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslIdWithAttribute(string target, StringCollection styles)
        {
            // "#x[fill]" matches id x, with the attributes guarded by the element having a fill
            // attribute.
            string[] targets = target.Split('[', ']');
            string matchString = "*[@id='" + targets[0].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "@" + targets[1];
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslAnyWithAttributeValue(string target, StringCollection styles)
        {
            // "[fill='red']" becomes *[@fill='red']. The parser has already turned double quotes
            // into single quotes, which makes this a valid XPath comparison.
            string matchString = "*[@" + target.Substring(1);
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            this.XslWriteAttributes(xslt, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslElementWithAttributeValue(string target, StringCollection styles)
        {
            // "rect[fill='red']" splits into "rect", "fill='red'" and "". The guard becomes
            // @fill='red', while the template itself matches every rect.
            string[] targets = target.Split('[', ']');
            string matchString = "*[local-name()='" + targets[0] + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "@" + targets[1];
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslClassWithAttributeValue(string target, StringCollection styles)
        {
            // ".b[fill='red']" matches class b, and the attributes apply only where fill equals
            // red.
            string[] targets = target.Split('[', ']');
            string matchString = "*[@class='" + targets[0].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "@" + targets[1];
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        private void WriteXslIdWithAttributeValue(string target, StringCollection styles)
        {
            // "#x[fill='red']" matches id x, and the attributes apply only where fill equals red.
            string[] targets = target.Split('[', ']');
            string matchString = "*[@id='" + targets[0].Substring(1) + "']";
            XmlElement xslt = _templates.ContainsKey(matchString) ? ((XmlElement)_templates[matchString]) : XslWriteCopy();
            string testString = "@" + targets[1];
            XmlElement xslIf = XslWriteIf(testString);
            xslt.AppendChild(xslIf);
            XslWriteAttributes(xslIf, styles);
            if (_templates.ContainsKey(matchString))
                _templates[matchString] = xslt;
            else _templates.Add(matchString, xslt);
        }

        #endregion
    }
}
