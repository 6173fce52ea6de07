/*
 * Tests the spring campaign screen end to end. The constructor, run before every test, hides the
 * popups, resets the static player data, gives 3456 diamonds, shows the layout and runs one frame.
 * Buy taps the bundle button and then the popup's buy button, after which the tests check the
 * diamonds spent, the items granted, which popups show and the scene each navigation tap asks for.
 * The countdown text is checked by setting the private remaining time and calling the private
 * update through reflection.
 */
using System.Reflection;
using UnityEngine;
using com.dornetro.unityLibraries.L2;
using Xunit;

public class SpringCampaignTests : Scene {

	public SpringCampaignTests() {
		// The scene holds the popups hidden.
		foreach( string popup in new string[]{ "Popup_SpringCampaign500" , "Popup_SpringCampaign500Buy" , "Popup_SpringCampaign2800" ,
		                                       "Popup_SpringCampaign2800Buy" , "Layout_Global/Popup_DiaTarinai" , "Layout_Global/Popup_ServerError" } ){
			// Find would otherwise make each popup active, and the buy checks would see them shown
			// already.
			root.Find( popup ).gameObject.SetActive( false );
		}
		// These statics keep their values from earlier tests.
		UserData.girlList.Clear();
		UserData.goldCount = 0;
		UserData.medalCount = 0;
		UserData.campaignItemBought.Clear();
		UserData.enableMainShopDesign.Clear();
		GentlmanStone.currentStoneCount = 3456;
		Control.ChangeLayout( "Layout_SpringCampaign" );
		// One frame runs the layout's Loop before any tap.
		Time.Frame( 0.1f );
	}

	string Label( string path ) {
		return root.Find( path ).GetComponent< UILabel >().text;
	}

	void Buy( int price ) {
		Tap( "Layout_SpringCampaign/Scroll/Button" + price );
		Tap( "Popup_SpringCampaign" + price + "/Alpha/Contents/PopupButtonBuy" );
	}

	[Theory]
	[InlineData( 500 , "BigFuremira" , "BigVanessa" , 100000 , 50 , false )]
	[InlineData( 2800 , "BigMagicianCarroll" , "BigMagicianKurara" , 300000 , 100 , true )]
	public void BuyingABundleSpendsItsPriceAndGrantsIt( int price , string girl1 , string girl2 , int gold , int medals , bool sakura ) {
		Assert.True( Shown( "Layout_Global/Header" ) );
		Assert.True( Shown( "Layout_Global/BottomButton" ) );
		Assert.Equal( "3,456" , Label( "Layout_SpringCampaign/Scroll/DiaCount" ) );
		Assert.Equal( "あと0秒" , Label( "Layout_SpringCampaign/Scroll/RestTime1" ) );
		Assert.Equal( "あと0秒" , Label( "Layout_SpringCampaign/Scroll/RestTime2" ) );

		Tap( "Layout_SpringCampaign/Scroll/Button" + price );
		Assert.True( Shown( "Popup_SpringCampaign" + price ) );
		Assert.Equal( "現在：3,456ダイヤ" , Label( "Popup_SpringCampaign" + price + "/Alpha/Contents/NowDia" ) );

		Tap( "Popup_SpringCampaign" + price + "/Alpha/Contents/PopupButtonBuy" );
		// 3456 − 500 = 2956 and 3456 − 2800 = 656.
		Assert.Equal( 3456 - price , GentlmanStone.currentStoneCount );
		Assert.Equal( new string[]{ girl1 , girl2 } , UserData.girlList );
		Assert.Equal( gold , UserData.goldCount );
		Assert.Equal( medals , UserData.medalCount );
		// Only the 2800 bundle unlocks the Sakura shop design.
		Assert.Equal( sakura , UserData.enableMainShopDesign.ContainsKey( "Sakura" ) );
		Assert.False( Shown( "Popup_SpringCampaign" + price ) );
		Assert.True( Shown( "Popup_SpringCampaign" + price + "Buy" ) );
		Assert.False( Shown( "Layout_SpringCampaign/Scroll/Button" + price ) );
		Assert.True( UserData.IsCampaignItemBought( "2016SpringCampaign_" + price ) );
		Assert.False( Shown( "Layout_Global/Connecting" ) );
	}

	[Fact]
	public void SecondTapSpendsNothingAndTheBoughtButtonStaysHiddenOnTheNextVisit() {
		Buy( 500 );
		// A second confirm leaves 2956 diamonds and the two girls from the first buy.
		Tap( "Popup_SpringCampaign500/Alpha/Contents/PopupButtonBuy" );
		Assert.Equal( 2956 , GentlmanStone.currentStoneCount );
		Assert.Equal( 2 , UserData.girlList.Count );

		// Leaving and coming back skips Initialize, since the layout is already initialized, but
		// runs OnActiveLayout again.
		Control.ChangeLayout( "Layout_BuyDia" );
		Control.ChangeLayout( "Layout_SpringCampaign" );
		Assert.False( Shown( "Layout_SpringCampaign/Scroll/Button500" ) );
		Assert.True( Shown( "Layout_SpringCampaign/Scroll/Button2800" ) );
	}

	[Fact]
	public void ShortOfDiamondsShowsTheShortagePopupAndSpendsNothing() {
		// 1234 < 2800, so IsBuyable is false and UseStone calls the fail action without spending.
		GentlmanStone.currentStoneCount = 1234;
		Buy( 2800 );
		Assert.Equal( 1234 , GentlmanStone.currentStoneCount );
		Assert.False( Shown( "Popup_SpringCampaign2800" ) );
		Assert.True( Shown( "Layout_Global/Popup_DiaTarinai" ) );
		Assert.False( Shown( "Popup_SpringCampaign2800Buy" ) );
		Assert.Empty( UserData.girlList );
		Assert.False( UserData.IsCampaignItemBought( "2016SpringCampaign_2800" ) );
	}

	[Fact]
	public void NavigationTapsAskForTheirScreens() {
		Tap( "Layout_SpringCampaign/Scroll/ButtonBack" );
		Assert.Equal( "FarmScene" , Control.sceneName );
		Tap( "Popup_SpringCampaign500Buy/Alpha/Contents/PopupButton1" );
		Assert.Equal( "PowerUpScene/Layout_MemberEdit" , Control.sceneName + "/" + Control.layoutName );
		Tap( "Popup_SpringCampaign2800Buy/Alpha/Contents/PopupButton2" );
		Assert.Equal( "FarmScene/Layout_ShopDesignChange" , Control.sceneName + "/" + Control.layoutName );

		Tap( "Layout_SpringCampaign/Scroll/ButtonDiaBuy" );
		Assert.True( Shown( "Layout_BuyDia" ) );
		Assert.False( Shown( "Layout_SpringCampaign" ) );
		// ButtonDiaBuy switched to Layout_BuyDia, so the campaign layout is shown again before
		// DiaPlus is tapped.
		Control.ChangeLayout( "Layout_SpringCampaign" );
		Tap( "Layout_SpringCampaign/Scroll/DiaPlus" );
		Assert.True( Shown( "Layout_BuyDia" ) );
	}

	/// <summary>
	/// 90061 s = 1 day (86400) + 1 h (3600) + 61 s, shown as day and hour only; 3725 = 1 h + 2 min
	/// + 5 s; 61 = 1 min + 1 s.
	/// </summary>
	[Theory]
	[InlineData( 90061 , "あと1日1時間" )]
	[InlineData( 3725 , "あと1時間2分" )]
	[InlineData( 61 , "あと1分1秒" )]
	public void CountdownShowsTheTwoLargestUnits( float seconds , string text ) {
		// GetComponent finds the controller that ChangeLayout attached in the constructor, so the
		// field set here belongs to the shown layout.
		Layout_SpringCampaign layout = root.Find( "Layout_SpringCampaign" ).GetComponent< Layout_SpringCampaign >();
		typeof( Layout_SpringCampaign ).GetField( "restTime" , BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( layout , seconds );
		typeof( Layout_SpringCampaign ).GetMethod( "UpdateRestTime" , BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( layout , null );
		Assert.Equal( text , Label( "Layout_SpringCampaign/Scroll/RestTime1" ) );
		Assert.Equal( text , Label( "Layout_SpringCampaign/Scroll/RestTime2" ) );
	}
}
