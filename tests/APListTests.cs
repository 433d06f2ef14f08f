using System.Collections.Generic;
using Xunit;

using DorneTro;
using TelteRexBridge;

namespace DorneTro.Tests
{
	/// <summary>
	/// APList and GUIAPInfo on the service stand-in.
	/// </summary>
	public class APListTests
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="_List"></param>
		/// <returns></returns>
		private static string Names(APList _List)
		{
			List<string> Names = new List<string>();
			foreach(GUIAPInfo AP in _List)
			{
				Names.Add(AP.Name);
			}
			// Joining with commas lets one Assert check both membership and order.
			return string.Join(",", Names);
		}

		[Fact]
		public void PopulateKeepsWhatTheScanRefreshes()
		{
			APList List = new APList();

			Scan.Load("Alpha;m1;-40;;0", "Bravo;m2;-60;L;0", "Gone;m3;-70;;0", "Unseen;m4;-45;;3");
			List.Populate(false, false);
			Assert.Equal("Alpha,Bravo,Gone", Names(List));
			GUIAPInfo Alpha	= List.Find("Alpha");
			GUIAPInfo Gone	= List.Find("Gone");

			//--- Gone leaves the scan; the entry refreshed stays the same object
			Scan.Load("Alpha;m1;-65;;0", "Bravo;m2;-60;L;0", "New;m5;-50;;0");
			List.Populate(false, false);
			// Expected order is strongest first: -50, -60, -65.
			Assert.Equal("New,Bravo,Alpha", Names(List));
			Assert.Null(List.Find("Gone"));
			Assert.Same(Alpha, List.Find("Alpha"));
			Assert.Equal(-65, Alpha.Rssi);

			//--- Only Strong keeps Good or better, Only Free drops the locked ones; Gone's object
			//--- comes back for the next new entry
			Scan.Load("Good;m6;-70;;0", "Low;m7;-71;;0", "Locked;m8;-40;L;0");
			// Good at -70 is exactly the Good threshold and stays; Low at -71 falls below it and
			// is dropped.
			List.Populate(true, false);
			Assert.Equal("Locked,Good", Names(List));
			Assert.Same(Gone, List.Find("Good"));
			Assert.Equal("m6", Gone.MacAddrStr);
			List.Populate(false, true);
			Assert.Equal("Good,Low", Names(List));
		}

		[Fact]
		public void SortByTypeOrdersByKind()
		{
			APList List = new APList();

			Scan.Load(	"Open1;m;-60;;0", "Captive1;m;-50;C;0", "Locked1;m;-70;L;0", "Pass1;m;-80;LP;0",
						"Ver1;m;-75;V;0", "Open2;m;-40;;0", "Pass2;m;-45;P;0", "Locked2;m;-55;L;0",
						"Captive2;m;-65;C;0", "Ver2;m;-50;CV;0");
			List.SetSortType(APList.SortType.SortByType, false);
			List.Populate(false, false);
			// Pass1 (flags LP) ranks with the password group and Ver2 (CV) with the verified
			// group; within each group the stronger signal comes first.
			Assert.Equal("Pass2,Pass1,Ver2,Ver1,Open2,Open1,Captive1,Captive2,Locked2,Locked1", Names(List));

			// Sorting down reverses the whole order.
			List.SetSortType(APList.SortType.SortByType, true);
			List.Populate(false, false);
			Assert.Equal("Locked1,Locked2,Captive2,Captive1,Open1,Open2,Ver1,Ver2,Pass1,Pass2", Names(List));
		}

		/// <summary>
		/// Each case sits on a threshold of AccessPoint.StrengthType; VeryGood shows as "Good".
		/// </summary>
		[Theory]
		[InlineData(-50, StrengthType.Strong, "Strong")]
		[InlineData(-51, StrengthType.VeryGood, "Good")]
		[InlineData(-70, StrengthType.Good, "Good")]
		[InlineData(-80, StrengthType.Low, "Low")]
		[InlineData(-81, StrengthType.Poor, "Poor")]
		public void QualityFollowsStrength(int _Rssi, StrengthType _StrengthType, string _Quality)
		{
			APInfo AP	= new APInfo();
			AP.Rssi		= _Rssi;

			GUIAPInfo Info = new GUIAPInfo(AP);
			Assert.Equal(_StrengthType, Info.StrengthType);
			Assert.Equal(_Quality, Info.m_Quality);
		}
	}
}
