/*
 * Shows every access point reported through ServiceQuery in the cache list view, one pooled
 * ListViewItem per entry. FormLoading picks the large image list when the native IsLargeScreen
 * call returns 1, fills both image lists, then calls Update. Update returns all pooled items and
 * empties the view before reading the connect and locked lists, passing itself as the
 * IWiFiListUpdater. UpdateList turns each APInfo it is given into a row with an icon, text columns
 * and a background colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;

using TelteRexBridge;
using Comm;
using Util;

namespace DorneTro
{
	/// <summary>
	/// 
	/// </summary>
	internal class CacheTab : IObjCreatorEx, IWiFiListUpdater
	{
		/// <summary>
		/// 
		/// </summary>
		private ListView m_CacheListView;

		/// <summary>
		/// 
		/// </summary>
		private StatesObjPool m_ObjPool;

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		[DllImport("win.dll")]
		public static extern int IsLargeScreen();  

		/// <summary>
		/// 
		/// </summary>
		public CacheTab()
		{
			//---
			m_CacheListView			= TelteRexApp.m_DorneTroForm.CacheListView;
			// The pool holds at most APList.MaxAPListSize (100) items, the same bound APList uses,
			// and calls CreateNew here to make each ListViewItem.
			m_ObjPool				= new StatesObjPool(APList.MaxAPListSize, this);
		}

		/// <summary>
		/// 
		/// </summary>
		public void FormLoading()
		{
			// Only a return of exactly 1 switches to the 32-pixel list; any other value keeps the
			// view's current SmallImageList.
			if(IsLargeScreen() == 1)
			{
				// Both image lists are filled in the same order, so an index from GetImageIndex
				// works with either list.
				m_CacheListView.SmallImageList = TelteRexApp.m_DorneTroForm.APLargeImgList;
			}

			//---
			InitImages();

			//---
			Update();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void Clear(object sender, System.EventArgs e)
		{
			ServiceNotifier.ClearCache();
		}

		/// <summary>
		/// 
		/// </summary>
		public void Update()
		{
			//---
			m_ObjPool.FreeAll();
			// Items must leave the view before reuse, because adding a ListViewItem that already
			// belongs to a ListView throws.
			m_CacheListView.Items.Clear();

			//---
			ServiceQuery.ReadConnectList(this);
			// Unlike APList.Populate, this tab always reads the locked list as well as the connect
			// list.
			ServiceQuery.ReadLockedList(this);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public object CreateNew()
		{
			return (new ListViewItem());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="AP"></param>
		public void UpdateList(APInfo AP)
		{
			ListViewItem Item		= GetNew(AP.Name);

			Item.ImageIndex			= GetImageIndex(AP);
			// Columns follow the name in a fixed order: RSSI, MAC, cached, attempted, age, second
			// attempt, with flags shown as T or F.
			Item.SubItems.Add(AP.Rssi.ToString());
			Item.SubItems.Add(AP.MacAddrStr);
			if(AP.IsCached == true)
			{
				Item.SubItems.Add("T");
			}
			else
			{
				Item.SubItems.Add("F");
			}
			if(AP.ConAttempted == true)
			{
				Item.SubItems.Add("T");
			}
			else
			{
				Item.SubItems.Add("F");
			}
			Item.SubItems.Add(AP.Age.ToString());
			if(AP.SecondConAttempted == true)
			{
				Item.SubItems.Add("T");
			}
			else
			{
				Item.SubItems.Add("F");
			}
			
			//--- Gray if aged, BlanchedAlmond if hidden, Wheat otherwise
			if(AP.Age != 0)
			{
				// Age is checked first, so an aged hidden entry is shown gray.
				Item.BackColor	= Color.Gray;
			}
			else if(AP.Hidden == true)
			{
				Item.BackColor	= Color.BlanchedAlmond;
			}
			else
			{
				Item.BackColor	= Color.Wheat;
			}

			//---
			m_CacheListView.Items.Add(Item);
		}

		/// <summary>
		/// 
		/// </summary>
		private void InitImages()
		{
			Bitmap ImgBmp = null;
			// The order of names must match the WiFiImages values 0 to 5, because ImageIndex is a
			// position in the image list.
			string[] ImgNamesSmall =
				{	"Captive16", // CaptiveImage
					"Ver16", // OpenInternetImage
					"Locked16", // LockedImage
					"FavVer16", // LockedInternetImage
					"Open16", // OpenImage
					"Fav16" }; // LockedNoInternetImage

			foreach(string ImgSmName in ImgNamesSmall)
			{
				string LogoResource	= "DorneTro.Images." + ImgSmName + ".png";	
				// If a resource is not found, ImgBmp keeps the previous bitmap, which is added
				// again and keeps later positions in step.
				LoadImage(ref ImgBmp, LogoResource);
				TelteRexApp.m_DorneTroForm.APImgList.Images.Add(ImgBmp);
			}

			string[] ImgNamesLarge =
				{	"Captive32", // CaptiveImage
					"Ver32", // OpenInternetImage
					"Locked32", // LockedImage
					"FavVer32", // LockedInternetImage
				 	"Open32", // OpenImage
					"Fav32" }; // LockedNoInternetImage

			foreach(string ImgLgName in ImgNamesLarge)
			{
				string LogoResource = "DorneTro.Images." + ImgLgName + ".png";
				LoadImage(ref ImgBmp, LogoResource);
				TelteRexApp.m_DorneTroForm.APLargeImgList.Images.Add(ImgBmp);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Bitmap"></param>
		/// <param name="_ImageName"></param>
		private void LoadImage(ref Bitmap _Bitmap, string _ImageName)
		{
			Assembly MyAssembly			= Assembly.GetExecutingAssembly();
			System.IO.Stream myStream	= null;

			try
			{
				// The name must include the default namespace and folder, for example
				// "DorneTro.Images.Open16.png"; a wrong name gives null and nothing is loaded.
				myStream	= MyAssembly.GetManifestResourceStream(_ImageName);
				if(myStream != null)
				{
					_Bitmap = new Bitmap(myStream);
				}
			}
			catch(Exception)
			{
			}
			finally
			{
				if(myStream != null)
				{
					myStream.Close();
				}
			}
		}

	
		/// <summary>
		/// 
		/// </summary>
		/// <param name="_APInfo"></param>
		/// <returns></returns>
		private int GetImageIndex(APInfo _APInfo)
		{
			WiFiImages Image = WiFiImages.CaptiveImage;

			// A captive portal that is not verified keeps CaptiveImage (0). Verified wins over
			// IsCP: for example, IsCP false, Verified false, Locked true and HasPassword false
			// gives LockedImage (2).
			if(_APInfo.IsCP == false || (_APInfo.IsCP == true && _APInfo.Verified == true))
			{
				if(_APInfo.Verified == true)
				{
					if(_APInfo.Locked == true)
					{
						Image = WiFiImages.LockedInternetImage;
					}
					else
					{
						Image = WiFiImages.OpenInternetImage;
					}
				}
				else
				{
					if(_APInfo.Locked == true)
					{
						if(_APInfo.HasPassword == true)
						{
							Image = WiFiImages.LockedNoInternetImage;
						}
						else
						{
							Image = WiFiImages.LockedImage;
						}
					}
					else
					{
						Image = WiFiImages.OpenImage;
					}
				}
			}

			return (int)Image;
		}

		/// <summary>
		/// 
		/// </summary>
		public void ClearList()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_SSID"></param>
		/// <returns></returns>
		private ListViewItem GetNew(string _SSID)
		{
			ListViewItem Item	= m_ObjPool.GetNew() as ListViewItem;
			// Clearing removes columns left by an earlier fill of the reused item, and Text then
			// sets the first column.
			Item.SubItems.Clear();
			Item.Text			= _SSID;
			return Item;
		}

		/// <summary>
		/// 
		/// </summary>
		private enum WiFiImages
		{
			/// <summary>
			/// 
			/// </summary>
			CaptiveImage = 0,
			/// <summary>
			/// 
			/// </summary>
			OpenInternetImage = 1,
			/// <summary>
			/// 
			/// </summary>
			LockedImage = 2,
			/// <summary>
			/// 
			/// </summary>
			LockedInternetImage = 3,
			/// <summary>
			/// 
			/// </summary>
			OpenImage = 4,
			/// <summary>
			/// 
			/// </summary>
			LockedNoInternetImage = 5
		};
	}
}
