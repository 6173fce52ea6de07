// The start: plays the engine's part, as Unity would (makes the layout root, shows the screens, runs
// frames, delivers taps) and prints what the scripts set.
using System;
using UnityEngine;
using com.dornetro.unityLibraries.L2;

class Program {

	static Transform root;

	static void Main() {
		// Adding L2_LayoutRoot to an active object runs its OnEnable at once, which stores the
		// root where Control and GlobalLayoutController look it up, so it must happen before the
		// first ChangeLayout.
		root = new GameObject( "LayoutRoot" ).GetComponent< L2_LayoutRoot >().transform;

		// Makes the Layout_Init child, attaches its controller, runs Initialize on this first
		// showing, then activates it and calls OnActiveLayout.
		Control.ChangeLayout( "Layout_Init" );
		// Ten frames of 0.25 s cover 2.5 s; each line shows which period objects are active after
		// that frame.
		for( int frame = 1 ; frame <= 10 ; frame++ ){
			Time.Frame( 0.25f );
			string dots = "";
			for( int i = 1 ; i <= 3 ; i++ ){
				// Find makes missing children active, so a period object the layout never touched
				// still prints as a dot.
				dots += Shown( "Layout_Init/Init_Period_" + i ) ? "." : " ";
			}
			Console.WriteLine( "Layout_Init {0:0.00}s [{1}]" , frame * 0.25f , dots );
		}

		// These objects have no parent, so Time.Frame updates them alongside the still-shown
		// Layout_Init.
		Transform kirakira = new GameObject( "Kirakira" ).GetComponent< FarmShopKirakiraAnimation >().transform;
		Transform target = new GameObject( "Target" ).GetComponent< FarmShopTargetAnimation >().transform;
		for( int frame = 1 ; frame <= 12 ; frame++ ){
			Time.Frame( 0.25f );
			Console.WriteLine( "Kirakira at ({0},{1}) scale {2:0.00}; Target at ({3},{4:0.0})" , kirakira.localPosition.x , kirakira.localPosition.y ,
			                   kirakira.localScale.x , target.localPosition.x , target.localPosition.y );
		}

		// The scene holds the popups hidden.
		string[] popups = { "Popup_SpringCampaign500" , "Popup_SpringCampaign500Buy" , "Popup_SpringCampaign2800" , "Popup_SpringCampaign2800Buy" ,
		                    "Layout_Global/Popup_DiaTarinai" , "Layout_Global/Popup_ServerError" };
		// Find would otherwise make each popup active, and the listing after the buy tap would
		// report all of them.
		foreach( string popup in popups ){
			root.Find( popup ).gameObject.SetActive( false );
		}
		Control.ChangeLayout( "Layout_SpringCampaign" );
		Time.Frame( 0.25f );
		Console.WriteLine( "Layout_SpringCampaign: DiaCount {0}, RestTime1 {1}, RestTime2 {2}" , Label( "Layout_SpringCampaign/Scroll/DiaCount" ) ,
		                   Label( "Layout_SpringCampaign/Scroll/RestTime1" ) , Label( "Layout_SpringCampaign/Scroll/RestTime2" ) );
		// ClickEvent.Tap throws if no action was set on the object.
		Tap( "Layout_SpringCampaign/Scroll/Button500" );
		Console.WriteLine( "Tapped Button500: {0}" , Label( "Popup_SpringCampaign500/Alpha/Contents/NowDia" ) );
		// currentStoneCount is never set here, so it is 0; UseStone finds 0 < 500 and calls the
		// fail action without spending.
		Tap( "Popup_SpringCampaign500/Alpha/Contents/PopupButtonBuy" );
		Console.Write( "Tapped PopupButtonBuy; popups shown:" );
		foreach( string popup in popups ){
			if( Shown( popup ) ) Console.Write( " " + popup );
		}
		Console.WriteLine();

		Musougiri.deadCount = 23;
		Musougiri.isTargetMeter = true;
		Musougiri.getFlag = 1234;
		Musougiri.getMedal = 50;
		Musougiri.getFood = 12000;
		MusougiriLayoutController.SetStart();
		Transform result = root.Find( "Layout_Musougiri/Result" );
		float time = 0;
		// time sums the frame lengths, giving the effect's length to the nearest 1/60 s.
		while( !result.gameObject.activeSelf ){
			Time.Frame( 1.0f / 60 );
			time += 1.0f / 60;
		}
		Console.WriteLine( "Musougiri results after {0:0.00}s:" , time );
		Console.WriteLine( "  DeadCount: {0} {1}, Meter {2}, Hon {3}, Hiki {4}" , Sprite( result.Find( "DeadCount/Number_10" ) ) , Sprite( result.Find( "DeadCount/Number_1" ) ) ,
		                   Shown( "Layout_Musougiri/Result/DeadCount/Musougiri_Result_Meter" ) , Shown( "Layout_Musougiri/Result/DeadCount/Musougiri_Result_Hon" ) ,
		                   Shown( "Layout_Musougiri/Result/DeadCount/Musougiri_Result_Hiki" ) );
		foreach( string group in new string[]{ "Flag" , "Medal" , "Food" } ){
			Console.Write( "  " + group + ":" );
			// Hidden parts are skipped, so 50 prints two sprites and no comma.
			foreach( string digit in new string[]{ "Number_1000" , "Comma" , "Number_100" , "Number_10" , "Number_1" } ){
				Transform sprite = result.Find( group + "/" + digit );
				if( sprite.gameObject.activeSelf ) Console.Write( " " + ( digit == "Comma" ? "," : Sprite( sprite ) ) );
			}
			Console.WriteLine();
		}
		// Two seconds of frames, since a Background tap does nothing until the white flash has
		// faded.
		for( int frame = 0 ; frame < 120 ; frame++ ){
			Time.Frame( 1.0f / 60 );
		}
		Tap( "Layout_Musougiri/Result/Background" );
		Console.WriteLine( "Tapped Background: scene {0}, layout {1}" , Control.sceneName , Control.layoutName );
	}

	static bool Shown( string path ) {
		return root.Find( path ).gameObject.activeSelf;
	}

	static string Sprite( Transform sprite ) {
		return sprite.gameObject.activeSelf ? sprite.GetComponent< UISprite >().spriteName : "-";
	}

	static string Label( string path ) {
		return root.Find( path ).GetComponent< UILabel >().text;
	}

	static void Tap( string path ) {
		ClickEvent.Tap( root.Find( path ).gameObject );
	}
}
