/*
 * Runs the editor's data operations (add or delete categories, menu items, element attributes and
 * elements) on a private copy of the xml data files. After each change, a fresh XAMLEditorData is
 * read from that folder, so the asserts check what was written to disk rather than what the first
 * instance holds in memory. xUnit builds a new instance for each test, so every test starts from
 * unchanged copies and Dispose removes them.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;
using XAMLEditor.Data;
using Attribute = XAMLEditor.Middleware.Attribute;

namespace Tests
{
	/// <summary>
	/// The Setup category's data jobs, run on a copy of the shipped files and read back by a new
	/// XAMLEditorData as the next start of the editor reads them.
	/// </summary>
	public class EditorDataTests : IDisposable
	{
		/// <summary>
		/// The GUID in "N" form keeps each instance's folder apart, and the trailing separator lets
		/// the code build paths by plain concatenation, as in path + "xml".
		/// </summary>
		string path = Path.Combine(Path.GetTempPath(), "editor-data-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		XAMLEditorData data;

		public EditorDataTests()
		{
			Directory.CreateDirectory(path + "xml");
			// Directory.GetFiles is not recursive, so only files directly in xml/ beside the test
			// assembly are copied.
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xml")))
				File.Copy(file, path + "xml" + Path.DirectorySeparatorChar + Path.GetFileName(file));
			data = new XAMLEditorData(null, "", path);
		}

		public void Dispose()
		{
			Directory.Delete(path, true);
		}

		XAMLEditorData Restart()
		{
			// The field is reassigned as well as returned, so later calls on data in a test read
			// the reloaded instance.
			return data = new XAMLEditorData(null, "", path);
		}

		/// <summary>
		/// Attribute's constructor takes name, type and owner, and the comment is set afterwards.
		/// </summary>
		static Attribute Item(string name, string type, string comment, string owner)
		{
			Attribute item = new Attribute(name, type, owner);
			item.setComment(comment);
			return item;
		}

		[Fact]
		public void CategoryAddedThenDeletedLeavesAFileThatLoads()
		{
			// The lines that AddCategoryForm hands on.
			data.addCategoryXML(new ArrayList(new string[] {
				"\t<category name=\"Extra\" type=\"menu\" comment=\"More shapes\">\n",
				"\t\t<menuItem type=\"element\" name=\"Ellipse\" comment=\"\"/>\n",
				"\t</category>\n",
				"</categories>"}));
			Assert.True(Restart().getCategoryNames().Contains("Extra"));
			Assert.Equal("Ellipse", data.getCategoryOrElementItem("Extra", "category", "menuItems"));

			// "NA" is passed as the parent for a top-level category entry.
			Assert.True(data.fileOps("Extra", operationType.DELETE, "\\categories.xml", "category", "NA"));
			Assert.False(Restart().getCategoryNames().Contains("Extra"));
			// Another category, Shutdown, still loads after the delete.
			Assert.True(data.getCategoryNames().Contains("Shutdown"));
		}

		[Fact]
		public void CategoryItemsAreAddedAndDeleted()
		{
			data.addItem(Item("Rectangle", "element", "", "Controls"), formType.MENUITEM);
			// This second insert is placed ahead of Rectangle, which the expected order below
			// shows.
			data.addItem(Item("Open File", "file", "Opens a file.", "Controls"), formType.MENUITEM);
			// A new item goes first in its category.
			Assert.Equal("Open File,Rectangle,Text,Button,CheckBox,TextBox,Image,HyperLink",
				Restart().getCategoryOrElementItem("Controls", "category", "menuItems"));

			// For a menuItem, the last argument names the category that holds it.
			Assert.True(data.fileOps("Rectangle", operationType.DELETE, "\\categories.xml", "menuItem", "Controls"));
			Assert.Equal("Open File,Text,Button,CheckBox,TextBox,Image,HyperLink",
				Restart().getCategoryOrElementItem("Controls", "category", "menuItems"));
		}

		[Fact]
		public void ElementAttributesAreAddedAndDeletedOnThatElementOnly()
		{
			data.updateElement(Item("Target", "string", "The frame to open it in.", "HyperLink"), formType.ATTRIBUTE, operationType.INSERT);
			// No property row comes after HyperLink's place: the new one goes at the end.
			data.updateElement(Item("Align", "string", "", "HyperLink"), formType.PROPERTY, operationType.INSERT);
			// Attribute and property lists are kept apart: Align shows only under
			// formType.PROPERTY.
			Assert.Equal("NavigateUri,Target", Restart().getElementAttributesProperties("HyperLink", formType.ATTRIBUTE));
			Assert.Equal("Align", data.getElementAttributesProperties("HyperLink", formType.PROPERTY));

			// Shape has no RadiusX; the Rectangle's after it stays.
			data.updateElement(Item("RadiusX", "Double", "", "Shape"), formType.ATTRIBUTE, operationType.DELETE);
			data.updateElement(Item("Target", "string", "", "HyperLink"), formType.ATTRIBUTE, operationType.DELETE);
			Assert.Equal("RadiusX,RadiusY", Restart().getElementAttributesProperties("Rectangle", formType.ATTRIBUTE));
			Assert.Equal("NavigateUri", data.getElementAttributesProperties("HyperLink", formType.ATTRIBUTE));
		}

		[Fact]
		public void DeletedElementIsGoneAfterARestart()
		{
			// Polygon shares the "Poly" start with Polyline, and the asserts below show that it
			// and its Points attribute survive.
			Assert.True(data.fileOps("Polyline", operationType.DELETE, "\\elements.xml", "element", "NA"));
			Assert.False(Restart().getElementNames().Contains("Polyline"));
			Assert.True(data.getElementNames().Contains("Polygon"));
			Assert.Equal("Points", data.getElementAttributesProperties("Polygon", formType.ATTRIBUTE));
		}
	}
}
