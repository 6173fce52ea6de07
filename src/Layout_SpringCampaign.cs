/*
 * Runs a countdown campaign screen that sells two bundles for 500 and 2800 diamonds. Initialize
 * wires the buttons. A bundle button fills in the balance and opens its confirm popup. The confirm
 * popup's buy button checks the balance and spends through GentlmanStone.UseStone; on success it
 * grants the rewards, swaps to the bought popup and hides the bundle button. OnActiveLayout
 * refreshes the balance, deadline and button visibility, and Loop counts the remaining time down
 * into two labels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using com.dornetro.unityLibraries;
using com.dornetro.unityLibraries.L2;

public class Layout_SpringCampaign : L2_LayoutController {

	private List< UILabel > restTimeLabelList = new List< UILabel >();
	/// <summary>
	/// Static, so one flag covers every instance. It is set on the first buy tap and cleared only
	/// when a bundle popup opens or the layout becomes active, so repeat taps are ignored in
	/// between.
	/// </summary>
	private static bool	antiDoubleClick = false;
	private float restTime = 0;

	public override void Initialize() {
				
		Find( "Scroll/ButtonBack" )
		.SetOnClickEvent( delegate() {
			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			Control.ChangeScene( "FarmScene" , "" );
		} );
				
		Find( "Scroll/ButtonDiaBuy" )
		.SetOnClickEvent( delegate() {
			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			Control.ChangeLayout("Layout_BuyDia");
		} );
				
		Find( "Scroll/DiaPlus" )
		.SetOnClickEvent( delegate() {
			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			Control.ChangeLayout("Layout_BuyDia");
		} );
		
		GetLayout( "Popup_SpringCampaign500Buy" )
			.Find( "Alpha/Contents/PopupButton1" )
		.SetOnClickEvent( delegate() {
			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			Control.ChangeScene( "PowerUpScene" , "Layout_MemberEdit" );
		} );
		
		GetLayout( "Popup_SpringCampaign2800Buy" )
			.Find( "Alpha/Contents/PopupButton2" )
		.SetOnClickEvent( delegate() {
			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			Control.ChangeScene( "FarmScene" , "Layout_ShopDesignChange" );
		} );
		#region popup open
		
		Find( "Scroll/Button500" )
		.SetOnClickEvent( delegate() {

			antiDoubleClick = false;
			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			// Shows the balance with group separators, for example 12345 as 12,345.
			GetLayout( "Popup_SpringCampaign500" ).FindUILabel( "Alpha/Contents/NowDia" ).text = "現在：" + string.Format("{0:#,0}" , GentlmanStone.currentStoneCount ) + "ダイヤ";
			( GetLayout( "Popup_SpringCampaign500" ).GetComponent<PopupController>()).OpenPopup();
		} );

		Find( "Scroll/Button2800" )
		.SetOnClickEvent( delegate() {

			antiDoubleClick = false;
			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			GetLayout( "Popup_SpringCampaign2800" ).FindUILabel( "Alpha/Contents/NowDia" ).text = "現在：" + string.Format("{0:#,0}" , GentlmanStone.currentStoneCount ) + "ダイヤ";
			( GetLayout( "Popup_SpringCampaign2800" ).GetComponent<PopupController>()).OpenPopup();
		} );
		#endregion
		#region popup ok
		GetLayout( "Popup_SpringCampaign500" ).Find( "Alpha/Contents/PopupButtonBuy" )
		.SetOnClickEvent( delegate() {

			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			if( antiDoubleClick == true ) return;
			antiDoubleClick = true;
			// Not enough diamonds: the confirm popup closes and a shortage popup shows instead,
			// with no call to UseStone.
			if( GentlmanStone.IsBuyable( 500 ) == false ){
				( GetLayout( "Popup_SpringCampaign500" ).GetComponent<PopupController>()).ClosePopup();
				GlobalLayoutController.ViewDiaTarinaiPopup();
				return;
			}

			GlobalLayoutController.ViewConnecting();

			int	price = 500;
			// Runs after the spend succeeds. It grants the bundle, swaps to the bought popup,
			// hides the button and records the purchase, so OnActiveLayout keeps the button hidden
			// on later visits.
			Action	success = delegate() {
				UserData.NewGirlGet( "BigFuremira" );
				UserData.NewGirlGet( "BigVanessa" );
				UserData.UpGoldCount( 100000 );
				UserData.UpMedalCount( 50 );
				( GetLayout( "Popup_SpringCampaign500" ).GetComponent<PopupController>()).ClosePopup();
				( GetLayout( "Popup_SpringCampaign500Buy" ).GetComponent<PopupController>()).OpenPopup();
				Hide( "Scroll/Button500" );
				UserData.SetCampaignItemBought( "2016SpringCampaign_500" , true );
				GlobalLayoutController.HideConnecting();
			};
			
			// On failure only the server-error view is shown. antiDoubleClick stays set, so
			// further buy taps do nothing until the popup is opened again.
			Action fail = delegate() {
				GlobalLayoutController.ViewServerError();
			};
			GentlmanStone.UseStone( price , success , fail , "2016SpringCampaign" , "500" );
		} );
		#endregion

		#region popup ok
		GetLayout( "Popup_SpringCampaign2800" ).Find( "Alpha/Contents/PopupButtonBuy" )
		.SetOnClickEvent( delegate() {

			Sound.PlaySEAutoChannel( Asset.Load( "SE_ButtonTap" , typeof( AudioClip ) ) as AudioClip );
			if( antiDoubleClick == true ) return;
			antiDoubleClick = true;
			if( GentlmanStone.IsBuyable( 2800 ) == false ){
				( GetLayout( "Popup_SpringCampaign2800" ).GetComponent<PopupController>()).ClosePopup();
				GlobalLayoutController.ViewDiaTarinaiPopup();
				return;
			}

			GlobalLayoutController.ViewConnecting();

			int	price = 2800;
			// Same flow as the 500 bundle, but with a larger grant that also enables the Sakura
			// shop design.
			Action	success = delegate() {
				UserData.NewGirlGet( "BigMagicianCarroll" );
				UserData.NewGirlGet( "BigMagicianKurara" );
				UserData.UpGoldCount( 300000 );
				UserData.UpMedalCount( 100 );
				UserData.SetEnbaleMainShopDesign( "Sakura" , true );
				( GetLayout( "Popup_SpringCampaign2800" ).GetComponent<PopupController>()).ClosePopup();
				( GetLayout( "Popup_SpringCampaign2800Buy" ).GetComponent<PopupController>()).OpenPopup();
				Hide( "Scroll/Button2800" );
				UserData.SetCampaignItemBought( "2016SpringCampaign_2800" , true );
				GlobalLayoutController.HideConnecting();
			};
			
			Action fail = delegate() {
				GlobalLayoutController.ViewServerError();
			};
			GentlmanStone.UseStone( price , success , fail , "2016SpringCampaign" , "2800" );
		} );
		#endregion
		
	}

	public override void OnActiveLayout(){

		antiDoubleClick = false;
		GlobalLayoutController.SetHeaderActive( true );
		GlobalLayoutController.SetBottomButtonActive( true );
		FindUILabel( "Scroll/DiaCount" ).text = string.Format("{0:#,0}" , GentlmanStone.currentStoneCount );
		// Seconds left until a fixed Unix-time deadline. The value is negative once the deadline
		// has passed, and Loop clamps it to zero.
		restTime = 1459782000 - LGS.Time.GetUnixTime();
		restTimeLabelList = new List< UILabel >();
		restTimeLabelList.Add( FindUILabel( "Scroll/RestTime1" ));
		restTimeLabelList.Add( FindUILabel( "Scroll/RestTime2" ));
		// Reads the saved bought flags, so a bundle already bought stays hidden across visits.
		Find( "Scroll/Button500" ).SetActive( UserData.IsCampaignItemBought( "2016SpringCampaign_500" ) == false );
		Find( "Scroll/Button2800" ).SetActive( UserData.IsCampaignItemBought( "2016SpringCampaign_2800" ) == false );
	}

	public override void Loop(){

		// Counts down by frame time between activations, and OnActiveLayout resets it from the
		// Unix clock.
		restTime -= Time.deltaTime;
		if( restTime < 0.0f ) restTime = 0.0f;
		UpdateRestTime();
	}

	void UpdateRestTime(){

		// Truncates to whole seconds and shows the two largest units. For example, 90061 s is 1
		// day (90061 / 86400) and 1 hour (remainder 3661 / 3600), giving あと1日1時間.
		int	sec = ( int )restTime;
		string str = "あと";
		if( sec >= ( 3600 * 24 )){
			str += ( sec / ( 3600 * 24 ) ) + "日" + ( ( sec % ( 3600 * 24 ) ) / ( 3600 )) + "時間";
		} else if( sec >= 3600 ){
			str += ( sec / 3600 ) + "時間" + ( ( sec % 3600 ) / 60 ) + "分";
		} else if( sec >= 60 ){
			str += ( sec / 60 ) + "分" + ( sec % 60 ) + "秒";
		} else {
			str += sec + "秒";
		}

		// Both countdown labels get the same text. If the list is empty, nothing is written.
		foreach( UILabel label in restTimeLabelList ){
			label.text = str;
		}
	}
}
