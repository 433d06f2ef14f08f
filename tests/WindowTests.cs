/*
 * Tests that drive the main window through Scan, each opening a form from semicolon-separated
 * access-point lines, checking what a list view or list box shows, and closing the form in a
 * finally block. Rows turns a list view into one string that can be compared, and FindMenu finds
 * an entry of the first top-level menu by its text. The tests cover sorting and filtering spots,
 * the cache rows and how they look, and the log tab's pause and reset.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

using DorneTro;
using Util;

namespace DorneTro.Tests
{
	/// <summary>
	/// The spots, cache and log jobs through the main window.
	/// </summary>
	public class WindowTests
	{
		/// <summary>
		/// The rows of a list view, each as its columns joined by '|'.
		/// </summary>
		/// <param name="_View"></param>
		/// <returns></returns>
		private static string Rows(ListView _View)
		{
			// Sub-item texts are joined with '|' and rows with ','. The first sub-item of a
			// WinForms item is its own text, so items Alpha/Strong and Bravo/Low give
			// "Alpha|Strong,Bravo|Low", and an empty view gives "".
			List<string> Rows = new List<string>();
			foreach(ListViewItem Item in _View.Items)
			{
				List<string> Columns = new List<string>();
				foreach(ListViewItem.ListViewSubItem SubItem in Item.SubItems)
				{
					Columns.Add(SubItem.Text);
				}
				Rows.Add(string.Join("|", Columns));
			}
			return string.Join(",", Rows);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Form"></param>
		/// <param name="_Text"></param>
		/// <returns></returns>
		private static MenuItem FindMenu(DorneTroForm _Form, string _Text)
		{
			// Only entries under the first top-level menu are searched. When no text matches
			// exactly, null comes back and the caller's PerformClick throws
			// NullReferenceException.
			foreach(MenuItem Item in _Form.Menu.MenuItems[0].MenuItems)
			{
				if(Item.Text == _Text)
				{
					return Item;
				}
			}
			return null;
		}

		[Fact]
		public void SpotsAreSortedAndFiltered()
		{
			DorneTroForm Form	= Scan.Open("Alpha;m1;-45;;0", "Bravo;m2;-75;LP;0", "Charlie;m3;-65;N;0", "Delta;m4;-55;C;0");
			ListView Spots		= Form.TabControl.TabPages[0].Controls[0] as ListView;
			try
			{
				Scan.Pump("Alpha|Strong,Delta|Good,Charlie|Good,Bravo|Low", () => Rows(Spots));
				// Index 2 is the Charlie row in the first order.
				Assert.Equal(2, Spots.SelectedIndices[0]);

				FindMenu(Form, "Sort by Name").PerformClick();
				// The first click on Sort by Name sorts descending, and Sort Down then flips it to
				// ascending.
				Assert.Equal("Delta|Good,Charlie|Good,Bravo|Low,Alpha|Strong", Rows(Spots));
				// The selection follows the Charlie row from index 2 to index 1 rather than
				// staying at position 2.
				Assert.Equal(1, Spots.SelectedIndices[0]);

				FindMenu(Form, "Sort Down").PerformClick();
				Assert.Equal("Alpha|Strong,Bravo|Low,Charlie|Good,Delta|Good", Rows(Spots));

				FindMenu(Form, "Sort by Quality").PerformClick();
				Assert.Equal("Bravo|Low,Charlie|Good,Delta|Good,Alpha|Strong", Rows(Spots));
				// Choosing Sort by Quality unchecks Sort by Name.
				Assert.False(FindMenu(Form, "Sort by Name").Checked);

				FindMenu(Form, "Only Free").PerformClick();
				Assert.Equal("Charlie|Good,Delta|Good,Alpha|Strong", Rows(Spots));

				Scan.Write();
				// With no lines written, the view shows the single text row "No Spots Found!".
				Scan.Pump("No Spots Found!", () => Rows(Spots));
			}
			finally
			{
				Form.Close();
			}
		}

		[Fact]
		public void CacheShowsEveryAccessPoint()
		{
			DorneTroForm Form	= Scan.Open(	"Home;m1;-48;LPVKN;0", "Cafe;m2;-62;CA;0", "Park;m3;-71;VK;5",
												"Hide;m4;-58;H;0", "Shop;m5;-66;LS;0", "Fav;m6;-70;LP;0");
			ListView Cache		= Form.CacheListView;
			try
			{
				Scan.Pump(	"Cafe|-62|m2|F|T|0|F,Park|-71|m3|T|F|5|F,Hide|-58|m4|F|F|0|F," +
							"Home|-48|m1|T|F|0|F,Shop|-66|m5|F|F|0|T,Fav|-70|m6|F|F|0|F", () => Rows(Cache));

				List<string> Looks = new List<string>();
				foreach(ListViewItem Item in Cache.Items)
				{
					Looks.Add(Item.ImageIndex + " " + Item.BackColor.Name);
				}
				Assert.Equal(	"0 Wheat,1 Gray,4 BlanchedAlmond,3 Wheat,2 Wheat,5 Wheat", string.Join(",", Looks));

				//--- Clear tells the service; the view empties once the service tells the window
				Form.TabControl.SelectedIndex = 1;
				(Form.TabControl.TabPages[1].Controls[1] as Button).PerformClick();
				Scan.Pump("", () => Rows(Cache));
			}
			finally
			{
				Form.Close();
			}
		}

		[Fact]
		public void LogShowsTheServiceLines()
		{
			MsgBox.ModuleName	= "DorneTro";
			DorneTroForm Form	= Scan.Open("Echo;m1;-40;;0", "broken");
			ListBox LogList		= Form.TabControl.TabPages[2].Controls[0] as ListBox;
			Button Pause		= Form.TabControl.TabPages[2].Controls[1] as Button;
			List<string> Bad	= new List<string>();
			try
			{
				Form.TabControl.SelectedIndex = 2;
				Scan.Pump("2", () => LogList.Items.Count.ToString());
				Assert.Equal("Line 2 of " + Scan.FileName + " does not parse", LogList.Items[0]);
				// Index 1 is the last of the two lines.
				Assert.Equal(1, LogList.SelectedIndex);

				//--- Paused, the selection stays; played again, it jumps to the last line
				Pause.PerformClick();
				Assert.Equal("Play", Pause.Text);
				Scan.Write("Echo;m1;-40;;0", "broken");
				Scan.Pump("4", () => LogList.Items.Count.ToString());
				Assert.Equal(1, LogList.SelectedIndex);
				Pause.PerformClick();
				// Index 3 is the fourth and last line.
				Assert.Equal(3, LogList.SelectedIndex);

				//--- Past 1000 lines the list starts again from empty
				Bad.Add("Echo;m1;-40;;0");
				while(Bad.Count < 998)
				{
					Bad.Add("broken");
				}
				Scan.Write(Bad.ToArray());
				Scan.Pump("1", () => LogList.Items.Count.ToString());
				Assert.StartsWith("Read 1 access points", LogList.Items[0] as string);
			}
			finally
			{
				Form.Close();
			}

			string[] Lines = File.ReadAllLines(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DorneTro.log"));
			// The file holds 1002 lines: four from the first two scans, then 997 parse messages
			// and one read line from the 998-line scan. The list box was cleared past 1000 lines
			// and shows only that read line.
			Assert.Equal(1002, Lines.Length);
			Assert.EndsWith("Read 1 access points from " + Scan.FileName, Lines[1001]);
		}
	}
}
