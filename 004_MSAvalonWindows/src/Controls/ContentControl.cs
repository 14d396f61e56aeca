/*
 * Adds a Content value to Control; Button and CheckBox draw its ToString() text as their label.
 */
using System;
using System.Windows;
using System.Xml.Serialization;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


using MSAvalon.Windows.Serialization;

using MSAvalon.Windows.Media.Animation;
using MSAvalon.Windows.Controls;

namespace MSAvalon.Windows.Controls
{
    public class ContentControl : Control
    {
        public Object Content;

        public ContentControl()
        {

        }
    }
}
