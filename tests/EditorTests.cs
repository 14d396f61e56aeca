using System;
using System.Collections;
using System.Data;
using Color = System.Drawing.Color;
using System.IO;
using System.Linq;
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
		internal static XAMLEditorGUI StartEditor(string file, string path = null)
		{
			typeof(XAMLEditorGUI).GetField("startDialog", BindingFlags.NonPublic | BindingFlags.Static)
				.SetValue(null, new Dialog("Please wait while the program loads."));
			XAMLEditorGUI editor = new XAMLEditorGUI(new string[] {file, path ?? AppPath});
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
			// No empty row to add: a row there has no data type and no editor to paint.
			Assert.False(rows.AllowNew);
			Close(editor);
		}

		[Fact]
		public void InsertWritesTheElementWithTheChosenValuesAndCodeBlockADefCodeBlock()
		{
			XAMLEditorGUI editor = StartEditor("");
			OpenElementMenu(editor, 2, 1);                        // Shapes, Rectangle
			// The values are set in the rows' own editors, as a user sets them.
			DataGrid grid = (DataGrid) Field(editor, "dataGridAttributes");
			DataRowCollection rows = ((DataView) grid.DataSource).Table.Rows;
			ArrayList editors = (ArrayList) typeof(DataGridMultiStyleColumn).GetField("controls", BindingFlags.NonPublic | BindingFlags.Instance)
				.GetValue(editor.getMultiStyleColumn());
			int visibility = 9, width = 10;
			Assert.Equal("Visibility", rows[visibility][1]);
			Assert.Equal("Width", rows[width][1]);
			((ComboBox) editors[visibility]).SelectedItem = "Hidden";
			((TextBox) editors[width]).Text = "200";
			Button insert = (Button) Field(editor, "insertButton");
			insert.Focus();
			insert.PerformClick();
			((Button) Field(editor, "codeButton")).PerformClick();

			RichTextBox text = (RichTextBox) Field(editor, "richTextBox");
			// The code block goes in at the caret, inside the new element.
			Assert.StartsWith("<Rectangle Visibility = \"Hidden\" Width = \"200\">\n", text.Text);
			Assert.Contains("<def:Code>\n<![CDATA[", text.Text);
			Assert.EndsWith("</def:Code>\n</Rectangle>\n", text.Text);
			Close(editor);
		}

		[Fact]
		public void InsertOnAnEmptyLineTakesThatLineIndentedLikeTheNextTag()
		{
			XAMLEditorGUI editor = StartEditor("");
			RichTextBox text = (RichTextBox) Field(editor, "richTextBox");
			text.Text = "<Canvas>\n   <Line/>\n\n   <Path/>\n</Canvas>";
			text.SelectionStart = 20;
			OpenElementMenu(editor, 2, 1);                        // Shapes, Rectangle
			// Colouring, as it runs while typing, leaves the element to insert as it was.
			typeof(XAMLEditorGUI).GetMethod("colorElementNames", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, null);
			text.SelectionStart = 20;
			Button insert = (Button) Field(editor, "insertButton");
			insert.PerformClick();
			Assert.Equal("<Canvas>\n   <Line/>\n   <Rectangle>\n   </Rectangle>\n\n   <Path/>\n</Canvas>", text.Text);

			// On the first line it goes in before that line.
			text.SelectionStart = 0;
			insert.PerformClick();
			Assert.Equal("<Rectangle>\n</Rectangle>\n<Canvas>\n   <Line/>\n   <Rectangle>\n   </Rectangle>\n\n   <Path/>\n</Canvas>", text.Text);
			Close(editor);
		}

		/// <summary>
		/// A folder holding a copy of the editor's data files, for a test that changes them.
		/// </summary>
		static string CopyOfTheDataFiles(string name)
		{
			string path = Path.Combine(Path.GetTempPath(), name) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(path + "xml");
			foreach (string file in Directory.GetFiles(AppPath + "xml"))
				File.Copy(file, path + "xml" + Path.DirectorySeparatorChar + Path.GetFileName(file), true);
			return path;
		}

		[Fact]
		public void CategoryAndElementFormsWriteQuotesAmpersandsAndGreekLettersAsXml()
		{
			string path = CopyOfTheDataFiles("editor-forms");
			XAMLEditorGUI editor = StartEditor("", path);
			string name = "Fish & \"Chips\" <\u03bb>";
			foreach (Form form in new Form[] {(Form) Field(editor, "acf"), (Form) Field(editor, "ef")})
			{
				foreach (string box in new string[] {"textBoxName", "textBoxComment"})
					((TextBox) form.GetType().GetField(box, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = name;
				if (form is AddElementForm)
					((ComboBox) form.GetType().GetField("comboBoxParent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).SelectedIndex = 0;
				form.GetType().GetMethod("buttonAdd_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] {null, EventArgs.Empty});
			}
			Close(editor);

			XAMLEditorData data = new XAMLEditorData(null, "", path);
			Assert.True(data.getCategoryNames().Contains(name));
			Assert.True(data.getElementNames().Contains(name));
			Assert.True(data.fileOps(name, operationType.DELETE, "\\categories.xml", "category", "NA"));
			Assert.True(data.fileOps(name, operationType.DELETE, "\\elements.xml", "element", "NA"));
			data = new XAMLEditorData(null, "", path);
			Assert.False(data.getCategoryNames().Contains(name));
			Assert.False(data.getElementNames().Contains(name));
		}

		[Fact]
		public void DeleteFormFindsTypedAndPressedLettersAlsoAfterADelete()
		{
			XAMLEditorGUI editor = StartEditor("", CopyOfTheDataFiles("editor-delete"));
			DeleteForm form = (DeleteForm) Field(editor, "dmcf");
			form.changeFormType(formType.CATEGORY);
			form.selectFormOperation(formOperation.DELETE, null);
			form.Show();
			ComboBox names = (ComboBox) typeof(DeleteForm).GetField("comboBoxName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			MethodInfo keyUp = typeof(DeleteForm).GetMethod("comboBoxName_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance);

			// A capital letter typed into the box finds its item.
			string last = (string) names.Items[names.Items.Count - 1];
			names.Text = last.Substring(0, 1);
			Assert.Equal(last, names.SelectedItem);

			// The last item, found by its key and deleted; the same key again finds none.
			Keys key = (Keys) last[0];
			keyUp.Invoke(form, new object[] {null, new KeyEventArgs(key)});
			typeof(DeleteForm).GetMethod("buttonDelete_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] {null, EventArgs.Empty});
			Assert.DoesNotContain(last, names.Items.Cast<string>());
			keyUp.Invoke(form, new object[] {null, new KeyEventArgs(key)});
			Assert.Null(names.SelectedItem);
			Close(editor);
		}

		[Fact]
		public void UndoAndRedoGiveBackEachStepExactly()
		{
			XAMLEditorGUI editor = StartEditor("");
			RichTextBox text = (RichTextBox) Field(editor, "richTextBox");
			Button undo = (Button) Field(editor, "UndoButton"), redo = (Button) Field(editor, "RedoButton");
			// Typed into the new box, then typed again after the whole text was deleted, when the
			// last line has no line end of its own.
			foreach (string[] typed in new string[][] {new string[] {"<Canvas>", "a", "b"}, new string[] {"one", "\n", "two"}})
			{
				foreach (string part in typed) text.SelectedText = part;
				undo.PerformClick();
				Assert.Equal(typed[0] + typed[1], text.Text);
				undo.PerformClick();
				Assert.Equal(typed[0], text.Text);
				redo.PerformClick();
				Assert.Equal(typed[0] + typed[1], text.Text);
				text.SelectAll();
				text.SelectedText = "";
			}
			// What is typed after an Undo is undone step by step too.
			text.Text = "";
			foreach (string part in new string[] {"a", "b", "c"}) text.SelectedText = part;
			undo.PerformClick();
			text.SelectionStart = text.TextLength;
			foreach (string part in new string[] {"d", "e"}) text.SelectedText = part;
			undo.PerformClick();
			Assert.Equal("abd", text.Text);
			Close(editor);
		}

		[Fact]
		public void FileOpenedAtTheStartAndSavedUnchangedKeepsItsBytes()
		{
			string file = Path.Combine(Path.GetTempPath(), "editor-start.xaml");
			string written = "<Canvas>\n\t<Ellipse RadiusX=\"5\"/>\n</Canvas>\n";
			File.WriteAllText(file, written);
			XAMLEditorGUI editor = StartEditor(file);
			Assert.EndsWith("Number of characters " + written.Length + ". File name is " + file, ((TextBox) Field(editor, "SLtextBox")).Text);

			editor.SaveFile(Field(editor, "SaveButton"), EventArgs.Empty);
			Assert.Equal(written, File.ReadAllText(file));
			Assert.True(File.Exists(Path.ChangeExtension(file, ".rtf")));
			Close(editor);
			File.Delete(file);
			File.Delete(Path.ChangeExtension(file, ".rtf"));
		}

		/// <summary>
		/// Print and Print Preview share one document: each, in any order, goes through its own
		/// kind of controller. A print is cancelled as it begins, so no printer is needed.
		/// </summary>
		[Fact]
		public void PrintAndPreviewWorkInAnyOrder()
		{
			string file = Path.Combine(Path.GetTempPath(), "editor-print.xaml");
			File.WriteAllText(file, "<Canvas>\n</Canvas>\n");
			XAMLEditorGUI editor = StartEditor(file);
			System.Drawing.Printing.PrintDocument document = (System.Drawing.Printing.PrintDocument) Field(editor, "printDocument1");
			ArrayList throughPreview = new ArrayList();
			bool previewed = false;
			document.BeginPrint += delegate(object sender, System.Drawing.Printing.PrintEventArgs e)
			{
				throughPreview.Add(document.PrintController.IsPreview);
				e.Cancel = !document.PrintController.IsPreview;
			};
			document.EndPrint += delegate { previewed = document.PrintController.IsPreview; };
			// The print dialog is answered with OK, and the preview closed once it has drawn its
			// pages, or after two seconds.
			Timer answer = new Timer();
			int ticks = 0;
			answer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form.Modal && form.Visible)
					{
						if (form.AcceptButton != null) form.AcceptButton.PerformClick();
						else if (previewed || ++ticks > 20) form.Close();
						break;
					}
			};
			answer.Start();

			editor.printFile(null, EventArgs.Empty);
			editor.printPreview(null, EventArgs.Empty);
			editor.printFile(null, EventArgs.Empty);
			answer.Stop();
			Assert.Equal(new object[] {false, true, false}, throughPreview.ToArray());
			Close(editor);
			File.Delete(file);
			File.Delete(Path.ChangeExtension(file, ".rtf"));
		}

		/// <summary>
		/// Register against the web site's stand-in, reached as a proxy like http_proxy makes it.
		/// </summary>
		[Fact]
		public void RegisterSendsTheGuidToTheWebSite()
		{
			System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			free.Start();
			string port = ((System.Net.IPEndPoint) free.LocalEndpoint).Port.ToString();
			free.Stop();
			string uploads = Path.Combine(Path.GetTempPath(), "editor-uploads-" + port);
			System.Threading.Thread host = new System.Threading.Thread(delegate() { WebHost.Main(new string[] {port, uploads}); });
			host.IsBackground = true;
			host.Start();
			System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
			System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:" + port);
			TextWriter console = Console.Out;
			StringWriter answered = new StringWriter();
			Console.SetOut(TextWriter.Synchronized(answered));

			XAMLEditorGUI editor = StartEditor("");
			XAMLEditorMiddleware mware = (XAMLEditorMiddleware) Field(editor, "mware");
			try
			{
				Assert.True(mware.sendGUID());
			}
			finally
			{
				System.Net.WebRequest.DefaultWebProxy = proxy;
				Console.SetOut(console);
			}
			Assert.Contains("POST http://ldbauth.lycos.com/cgi-bin/mayaLogin ", answered.ToString());
			Assert.Contains("POST http://build.tripod.lycos.com/adm/redirect/www/bin/membership/logout ", answered.ToString());
			string[] sent = Directory.GetFiles(uploads, "GUID_*.txt");
			Assert.Single(sent);
			Assert.Equal(mware.getProductId(), File.ReadAllText(sent[0]));
			Assert.False(File.Exists(AppPath + Path.GetFileName(sent[0])));
			Close(editor);
			Directory.Delete(uploads, true);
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
