using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XAMLEditor;
using XAMLEditor.Data;
using XAMLEditor.GUI;

namespace Tests
{
	public class EditorTests
	{
		// The editor's data files lie in xml/ beside the test assembly, as beside the editor.
		static string AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

		[Fact]
		public void ShippedDataFilesLoadAsTheEditorReadsThem()
		{
			XAMLEditorData data = new XAMLEditorData(null, "", AppPath);

			Assert.True(data.getStatus());
			Assert.True(data.getElementNames().Contains("Ellipse"));
			Assert.False(data.getXAMLElementNames().Contains("Shape"));
			Assert.Equal(new string[] {"File", "Panels", "Shapes", "Controls", "Setup", "Help", "Shutdown"},
				(string[]) data.getCategoryNames().ToArray(typeof(string)));
			Assert.Equal(new object[] {"Lines"}, data.getSubmenus("Shapes").ToArray());
			Assert.Equal("Shape", data.getElementParent("Ellipse"));
			Assert.Equal("CenterX,CenterY,RadiusX,RadiusY", data.getElementAttributesProperties("Ellipse", formType.ATTRIBUTE));
			// bool is an alias of Boolean in dataTypes.xml
			Assert.Equal(new object[] {"false", "true"}, data.getDataTypes("bool"));
		}

		[Fact]
		public void CategoryButtonsOpenTheirSubmenusAndUpComesBack()
		{
			typeof(XAMLEditorGUI).GetField("startDialog", BindingFlags.NonPublic | BindingFlags.Static)
				.SetValue(null, new Dialog("Please wait while the program loads."));
			XAMLEditorGUI editor = new XAMLEditorGUI(new string[] {"", AppPath});
			editor.Show();
			ArrayList buttons = editor.getButtons();

			((Button) buttons[2]).PerformClick();
			Assert.Equal(new string[] {"Up", "Rectangle", "Ellipse", "Lines"}, VisibleTexts(buttons));

			((Button) buttons[3]).PerformClick();
			Assert.Equal(new string[] {"Up", "Line", "Path", "Polygon", "Polyline"}, VisibleTexts(buttons));

			((Button) buttons[0]).PerformClick();
			Assert.Equal("Rectangle", ((Button) buttons[1]).Text);

			((Button) buttons[0]).PerformClick();
			Assert.Equal(new string[] {"File", "Panels", "Shapes", "Controls", "Setup", "Help", "Shutdown"}, VisibleTexts(buttons));
			editor.Dispose();
		}

		static string[] VisibleTexts(ArrayList buttons)
		{
			ArrayList texts = new ArrayList();
			foreach (Button button in buttons)
				if (button.Visible) texts.Add(button.Text);
			return (string[]) texts.ToArray(typeof(string));
		}
	}
}
