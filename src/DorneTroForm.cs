using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorneTro.Resources;

using Comm;
using Util;

using TelteRexBridge;

namespace DorneTro
{
	/// <summary>
	/// The main window: the spots, the cache and the log of the service.
	/// </summary>
	public class DorneTroForm : Form
	{
		private TabControl	m_TabControl;
		private ListView	m_SpotsListView;
		private ListView	m_CacheListView;
		private Button		m_ButtonClearCache;
		private ListBox		m_LogListBox;
		private Button		m_ButtonPause;
		private Button		m_ButtonClearLog;
		private ImageList	m_APImgList;
		private ImageList	m_APLargeImgList;
		private MenuItem	m_MenuItemSortDown;
		private MenuItem	m_MenuItemOnlyStrong;
		private MenuItem	m_MenuItemOnlyFree;

		/// <summary>
		/// Sort by Type, Name and Quality, in the order of APList.SortType.
		/// </summary>
		private MenuItem[]	m_SortItems;

		/// <summary>
		/// 
		/// </summary>
		private APList.SortType	m_SortType		= APList.SortType.SortByQuality;

		/// <summary>
		/// 
		/// </summary>
		private APList		m_APList;

		/// <summary>
		/// 
		/// </summary>
		private CacheTab	m_CacheTab;

		/// <summary>
		/// 
		/// </summary>
		private LogTab		m_LogTab;


		/// <summary>
		/// 
		/// </summary>
		public DorneTroForm()
		{
			InitializeComponent();

			//--- CacheTab and GUIObj read the form from here
			TelteRexApp.m_DorneTroForm	= this;
			GUIObj.Init();

			m_APList					= new APList();
			m_CacheTab					= new CacheTab();
			m_LogTab					= new LogTab(m_ButtonPause, m_LogListBox, 2);

			m_ButtonClearCache.Click	+= new EventHandler(m_CacheTab.Clear);
			m_ButtonPause.Click			+= new EventHandler(m_LogTab.OnPauseLog);
			m_ButtonClearLog.Click		+= new EventHandler(OnClearLog);
		}

		/// <summary>
		/// 
		/// </summary>
		private void InitializeComponent()
		{
			m_TabControl			= new TabControl();
			m_SpotsListView			= NewListView(Strings.Name, Strings.Quality);
			m_CacheListView			= NewListView("SSID", "Signal", "MAC", "Cached", "Con", "Age", "2nd Con");
			m_ButtonClearCache		= NewButton(Strings.Clear);
			m_LogListBox			= new ListBox();
			m_ButtonPause			= NewButton(Strings.PauseLog);
			m_ButtonClearLog		= NewButton(Strings.Clear);
			m_APImgList				= new ImageList();
			m_APLargeImgList		= new ImageList();
			m_MenuItemSortDown		= new MenuItem("Sort Down", new EventHandler(OnMenuOption));
			m_MenuItemOnlyStrong	= new MenuItem("Only Strong", new EventHandler(OnMenuOption));
			m_MenuItemOnlyFree		= new MenuItem("Only Free", new EventHandler(OnMenuOption));
			m_SortItems				= new MenuItem[] {
											new MenuItem("Sort by Type", new EventHandler(OnMenuOption)),
											new MenuItem("Sort by Name", new EventHandler(OnMenuOption)),
											new MenuItem("Sort by Quality", new EventHandler(OnMenuOption)) };

			//--- Images
			m_APImgList.ImageSize			= new Size(16, 16);
			m_APLargeImgList.ImageSize		= new Size(32, 32);
			m_CacheListView.SmallImageList	= m_APImgList;

			//--- Tabs
			m_TabControl.Dock				= DockStyle.Fill;
			m_LogListBox.Dock				= DockStyle.Fill;
			m_TabControl.TabPages.Add(NewTabPage("Spots", m_SpotsListView));
			m_TabControl.TabPages.Add(NewTabPage("Cache", m_CacheListView, m_ButtonClearCache));
			m_TabControl.TabPages.Add(NewTabPage("Log", m_LogListBox, m_ButtonPause, m_ButtonClearLog));

			//--- Menu
			m_SortItems[(int)m_SortType].Checked = true;
			MenuItem MenuItemMenu			= new MenuItem(Strings.Menu, m_SortItems);
			MenuItemMenu.MenuItems.Add("-");
			MenuItemMenu.MenuItems.Add(m_MenuItemSortDown);
			MenuItemMenu.MenuItems.Add(m_MenuItemOnlyStrong);
			MenuItemMenu.MenuItems.Add(m_MenuItemOnlyFree);
			MenuItemMenu.MenuItems.Add("-");
			MenuItemMenu.MenuItems.Add("Exit", new EventHandler(OnExit));

			//--- Form
			Text							= Strings.TelteRex;
			ClientSize						= new Size(480, 360);
			Menu							= new MainMenu(new MenuItem[] { MenuItemMenu });
			Controls.Add(m_TabControl);
			Load							+= new EventHandler(DorneTroForm_Load);
			Closing							+= new CancelEventHandler(DorneTroForm_Closing);
		}

		/// <summary>
		/// A list view in Details view with these columns.
		/// </summary>
		/// <param name="_Columns"></param>
		/// <returns></returns>
		private static ListView NewListView(params string[] _Columns)
		{
			ListView NewView		= new ListView();
			NewView.View			= View.Details;
			NewView.FullRowSelect	= true;
			NewView.HideSelection	= false;
			NewView.Dock			= DockStyle.Fill;
			foreach(string Column in _Columns)
			{
				NewView.Columns.Add(Column, 80, HorizontalAlignment.Left);
			}
			return NewView;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Text"></param>
		/// <returns></returns>
		private static Button NewButton(string _Text)
		{
			Button NewButton	= new Button();
			NewButton.Text		= _Text;
			NewButton.Dock		= DockStyle.Bottom;
			return NewButton;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Text"></param>
		/// <param name="_Controls">The filling control first, then the buttons below it.</param>
		/// <returns></returns>
		private static TabPage NewTabPage(string _Text, params Control[] _Controls)
		{
			TabPage Page = new TabPage(_Text);
			Page.Controls.AddRange(_Controls);
			return Page;
		}

		/// <summary>
		/// 
		/// </summary>
		public TabControl	TabControl		{ get{return m_TabControl;} }

		/// <summary>
		/// 
		/// </summary>
		public ListView		CacheListView	{ get{return m_CacheListView;} }

		/// <summary>
		/// 
		/// </summary>
		public ImageList	APImgList		{ get{return m_APImgList;} }

		/// <summary>
		/// 
		/// </summary>
		public ImageList	APLargeImgList	{ get{return m_APLargeImgList;} }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DorneTroForm_Load(object sender, EventArgs e)
		{
			m_LogTab.FormLoading();
			m_CacheTab.FormLoading();

			//---
			ServiceNotifier.ScanUpdated		+= new Action(OnScanUpdated);
			ServiceNotifier.CacheUpdated	+= new Action(OnCacheUpdated);
			ServiceNotifier.LogReceived		+= new Action<string, LogType>(OnLogReceived);
			ServiceNotifier.Start();

			//---
			RefreshSpots();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DorneTroForm_Closing(object sender, CancelEventArgs e)
		{
			m_LogTab.FormClosing();

			//---
			ServiceNotifier.ScanUpdated		-= new Action(OnScanUpdated);
			ServiceNotifier.CacheUpdated	-= new Action(OnCacheUpdated);
			ServiceNotifier.LogReceived		-= new Action<string, LogType>(OnLogReceived);
		}

		/// <summary>
		/// Called on the service's thread.
		/// </summary>
		private void OnScanUpdated()
		{
			BeginInvoke(new ScanUpdatedInvoker(RefreshSpots));
		}

		/// <summary>
		/// Called on the service's thread.
		/// </summary>
		private void OnCacheUpdated()
		{
			BeginInvoke(new CacheUpdatedInvoker(m_CacheTab.Update));
		}

		/// <summary>
		/// Called on the service's thread.
		/// </summary>
		/// <param name="_Log"></param>
		/// <param name="_LogType"></param>
		private void OnLogReceived(string _Log, LogType _LogType)
		{
			BeginInvoke(new DisplayLogInvoker(DisplayLog), new object[] { _Log, _LogType });
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Log"></param>
		/// <param name="_LogType"></param>
		private void DisplayLog(string _Log, LogType _LogType)
		{
			m_LogTab.Add(_Log);
			Log.Write(_Log);
		}

		/// <summary>
		/// Fills the spots from the service, and selects the connected one.
		/// </summary>
		private void RefreshSpots()
		{
			m_APList.Populate(m_MenuItemOnlyStrong.Checked, m_MenuItemOnlyFree.Checked);

			m_SpotsListView.BeginUpdate();
			m_SpotsListView.Items.Clear();
			if(m_APList.IsEmpty() == true)
			{
				m_SpotsListView.Items.Add(Strings.NoSpots);
			}
			foreach(GUIAPInfo AP in m_APList)
			{
				m_SpotsListView.Items.Add(new ListViewItem(new string[] { AP.Name, AP.m_Quality }));
			}

			int ConAPPos = m_APList.GetConAPPos();
			if(ConAPPos != APList.InvalidPos)
			{
				m_SpotsListView.Items[ConAPPos].Selected = true;
			}
			m_SpotsListView.EndUpdate();
		}

		/// <summary>
		/// A sort item checks itself alone, the others toggle; then the spots are sorted and
		/// filtered again.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMenuOption(object sender, EventArgs e)
		{
			MenuItem Item	= sender as MenuItem;
			int SortPos		= Array.IndexOf(m_SortItems, Item);

			if(SortPos == -1)
			{
				Item.Checked	= !Item.Checked;
			}
			else
			{
				m_SortItems[(int)m_SortType].Checked	= false;
				m_SortType								= (APList.SortType)SortPos;
				Item.Checked							= true;
			}

			m_APList.SetSortType(m_SortType, m_MenuItemSortDown.Checked);
			RefreshSpots();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClearLog(object sender, EventArgs e)
		{
			m_LogTab.Clear();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnExit(object sender, EventArgs e)
		{
			Close();
		}
	}
}
