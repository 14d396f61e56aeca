using System;
using System.Collections;
using System.Data;
using Color = System.Drawing.Color;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XAMLEditor;
using XAMLEditor.Data;
using XAMLEditor.GUI;
using XAMLEditor.Middleware;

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

		/// <summary>
		/// The editor's main window, made as Main makes it, with the file to open or "".
		/// </summary>
		internal static XAMLEditorGUI StartEditor(string file)
		{
			typeof(XAMLEditorGUI).GetField("startDialog", BindingFlags.NonPublic | BindingFlags.Static)
				.SetValue(null, new Dialog("Please wait while the program loads."));
			XAMLEditorGUI editor = new XAMLEditorGUI(new string[] {file, AppPath});
			editor.Show();
			return editor;
		}

		/// <summary>
		/// Closes the window and stops its timers, which would otherwise tick on in later tests.
		/// </summary>
		internal static void Close(XAMLEditorGUI editor)
		{
			editor.getMultiStyleColumn().Abort();
			((Timer) Field(editor, "refreshTimer")).Stop();
			editor.Dispose();
		}

		internal static object Field(XAMLEditorGUI editor, string name)
		{
			return typeof(XAMLEditorGUI).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
		}

		/// <summary>
		/// Opens the element menu of an element through the category buttons.
		/// </summary>
		static void OpenElementMenu(XAMLEditorGUI editor, int category, int element)
		{
			ArrayList buttons = editor.getButtons();
			((Button) buttons[category]).PerformClick();
			((Button) buttons[element]).PerformClick();
		}

		[Fact]
		public void CategoryButtonsOpenTheirSubmenusAndUpComesBack()
		{
			XAMLEditorGUI editor = StartEditor("");
			ArrayList buttons = editor.getButtons();

			((Button) buttons[2]).PerformClick();
			Assert.Equal(new string[] {"Up", "Rectangle", "Ellipse", "Lines"}, VisibleTexts(buttons));

			((Button) buttons[3]).PerformClick();
			Assert.Equal(new string[] {"Up", "Line", "Path", "Polygon", "Polyline"}, VisibleTexts(buttons));

			((Button) buttons[0]).PerformClick();
			Assert.Equal("Rectangle", ((Button) buttons[1]).Text);

			((Button) buttons[0]).PerformClick();
			Assert.Equal(new string[] {"File", "Panels", "Shapes", "Controls", "Setup", "Help", "Shutdown"}, VisibleTexts(buttons));
			Close(editor);
		}

		[Fact]
		public void ElementMenuListsItsOwnAndInheritedAttributesOnce()
		{
			XAMLEditorGUI editor = StartEditor("");
			OpenElementMenu(editor, 2, 2);                        // Shapes, Ellipse
			((Button) editor.getButtons()[0]).PerformClick();     // Up
			((Button) editor.getButtons()[2]).PerformClick();     // Ellipse again

			DataView rows = (DataView) ((DataGrid) Field(editor, "dataGridAttributes")).DataSource;
			string[] names = new string[rows.Count];
			for (int i = 0; i < rows.Count; i++) names[i] = (string) rows[i][1];
			Assert.Equal(new string[] {"CenterX", "CenterY", "Fill", "Height", "ID", "Opacity", "RadiusX", "RadiusY",
				"Stroke", "StrokeThickness", "Style", "Visibility", "Width"}, names);
			Close(editor);
		}

		[Fact]
		public void InsertWritesTheElementWithTheChosenValuesAndCodeBlockADefCodeBlock()
		{
			XAMLEditorGUI editor = StartEditor("");
			OpenElementMenu(editor, 2, 1);                        // Shapes, Rectangle
			// The values are typed into the rows' editors, then the rows are checked with the
			// grid's current cell away from the check boxes, whose editor would write back its own.
			DataGrid grid = (DataGrid) Field(editor, "dataGridAttributes");
			DataRowCollection rows = ((DataView) grid.DataSource).Table.Rows;
			ArrayList editors = (ArrayList) typeof(DataGridMultiStyleColumn).GetField("controls", BindingFlags.NonPublic | BindingFlags.Instance)
				.GetValue(editor.getMultiStyleColumn());
			int id = 2, width = 10;
			Assert.Equal("ID", rows[id][1]);
			Assert.Equal("Width", rows[width][1]);
			((TextBox) editors[id]).Text = "r1";
			((TextBox) editors[width]).Text = "100";
			grid.CurrentCell = new DataGridCell(0, 1);
			rows[id][0] = true;
			rows[width][0] = true;
			((Button) Field(editor, "insertButton")).PerformClick();
			((Button) Field(editor, "codeButton")).PerformClick();

			RichTextBox text = (RichTextBox) Field(editor, "richTextBox");
			// The code block goes in at the caret, inside the new element.
			Assert.StartsWith("<Rectangle ID = \"r1\" Width = \"100\">\n", text.Text);
			Assert.Contains("<def:Code>\n<![CDATA[", text.Text);
			Assert.EndsWith("</def:Code>\n</Rectangle>\n", text.Text);
			Close(editor);
		}

		[Fact]
		public void TypingCanBeUndone()
		{
			XAMLEditorGUI editor = StartEditor("");
			RichTextBox text = (RichTextBox) Field(editor, "richTextBox");
			text.AppendText("<Canvas>");
			text.AppendText("x");
			Button undo = (Button) Field(editor, "UndoButton");
			Assert.True(undo.Enabled);
			undo.PerformClick();
			// Mono's RichTextBox ends the text it reads back from RTF with a new line.
			Assert.Equal("<Canvas>", text.Text.TrimEnd());
			Close(editor);
		}

		[Fact]
		public void SavedFileOpensAtTheStartAsItWasWritten()
		{
			string file = Path.Combine(Path.GetTempPath(), "editor-start.xaml");
			File.WriteAllText(file, "<Canvas>\n\t<Ellipse RadiusX=\"5\"/>\n</Canvas>\n");
			XAMLEditorGUI editor = StartEditor(file);
			RichTextBox text = (RichTextBox) Field(editor, "richTextBox");
			Assert.Equal("<Canvas>\n\t<Ellipse RadiusX=\"5\"/>\n</Canvas>", text.Text.TrimEnd());

			text.AppendText("<Text/>");
			XAMLEditorMiddleware mware = (XAMLEditorMiddleware) Field(editor, "mware");
			Assert.True(mware.SaveFile(text.Rtf, text.Text));
			Assert.Equal(text.Text, File.ReadAllText(file));
			Assert.True(File.Exists(Path.ChangeExtension(file, ".rtf")));
			Close(editor);
			File.Delete(file);
			File.Delete(Path.ChangeExtension(file, ".rtf"));
		}

		[Fact]
		public void PreferencesComeBackFromTheirFile()
		{
			XAMLEditorGUI editor = StartEditor("");
			CheckBox wordWrap = (CheckBox) Field(editor, "checkBoxWordWrap");
			ComboBox elementColor = (ComboBox) Field(editor, "comboBoxElementColor");
			wordWrap.Checked = false;
			elementColor.Text = "Red";
			editor.SavePreferences(null, EventArgs.Empty);

			wordWrap.Checked = true;
			elementColor.Text = "Blue";
			editor.LoadPreferences(new Button(), EventArgs.Empty);
			File.Delete(AppPath + "preferences.bin");

			Assert.False(wordWrap.Checked);
			Assert.Equal(Color.Red.ToArgb(), ((Color) Field(editor, "ElementColor")).ToArgb());
			Close(editor);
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
