/*
 * Drives the Musougiri effect and a single slash through timed frames and checks the sprites,
 * sounds, scene requests and teardown they leave. Result numbers are read back from their sprite
 * names, skipping hidden parts, so the checks read the numbers as the player sees them.
 */
using UnityEngine;
using com.dornetro.unityLibraries.L2;
using Xunit;

public class MusougiriTests : Scene {

	// The digits shown, as the player reads them (the comma from 1,000).
	string Digits( Transform result , string group ) {
		string digits = "";
		foreach( string part in new string[]{ "Number_1000" , "Comma" , "Number_100" , "Number_10" , "Number_1" } ){
			Transform sprite = result.Find( group + "/" + part );
			if( !sprite.gameObject.activeSelf ) continue;
			string name = sprite.GetComponent< UISprite >().spriteName;
			// The last character of the sprite name is the digit, e.g.
			// Musougiri_Result_GoldNumber_4 gives 4; since hidden parts were skipped, 50 reads as
			// "50" with no leading zeros or comma.
			digits += part == "Comma" ? "," : name.Substring( name.Length - 1 );
		}
		return digits;
	}

	string Sprite( Transform parent , string path ) {
		return parent.Find( path ).GetComponent< UISprite >().spriteName;
	}

	[Fact]
	public void EffectCutsEveryCreatureThenShowsTheResults() {
		Musougiri.deadCount = 23;
		Musougiri.isTargetMeter = true;
		Musougiri.getFlag = 1234;
		Musougiri.getMedal = 50;
		Musougiri.getFood = 12000;
		// Sound and Control are static and outlive each test, so they are reset before the run.
		Sound.playedSE.Clear();
		Control.sceneName = null;
		MusougiriLayoutController.SetStart();
		Assert.Equal( "BGM_Boss" , Sound.bgm );

		Transform effect = root.Find( "Layout_Musougiri" );
		Transform result = effect.Find( "Result" );
		// After 1 s the title is fully shown and the counter is still hidden.
		Frames( 0.1f , 10 );
		UISprite title = effect.Find( "Musougiri/Text/Musougiri_Text1" ).GetComponent< UISprite >();
		Assert.Equal( 1 , title.alpha );
		Assert.False( effect.Find( "Musougiri/Count" ).gameObject.activeSelf );
		// At most 600 frames, 10 s, so a result that never appears fails the assertion instead of
		// looping forever.
		for( int frame = 0 ; frame < 600 && !result.gameObject.activeSelf ; frame++ ){
			Time.Frame( 1.0f / 60 );
		}
		Assert.True( result.gameObject.activeSelf );
		Assert.Equal( 0 , title.alpha );
		Assert.False( effect.Find( "Musougiri" ).gameObject.activeSelf );
		// One slash sound for each of the 23 creatures in deadCount.
		Assert.Equal( 23 , Sound.playedSE.FindAll( se => se == "SE_0009_take02" ).Count );
		Assert.Equal( "Musougiri_Number_2" , Sprite( effect , "Musougiri/Count/Number_10" ) );
		Assert.Equal( "Musougiri_Number_3" , Sprite( effect , "Musougiri/Count/Number_1" ) );

		Assert.Equal( "Musougiri_Result_RedNumber_2" , Sprite( result , "DeadCount/Number_10" ) );
		Assert.Equal( "Musougiri_Result_RedNumber_3" , Sprite( result , "DeadCount/Number_1" ) );
		Assert.True( result.Find( "DeadCount/Musougiri_Result_Meter" ).gameObject.activeSelf );
		Assert.True( result.Find( "DeadCount/Musougiri_Result_Hon" ).gameObject.activeSelf );
		Assert.False( result.Find( "DeadCount/Musougiri_Result_Hiki" ).gameObject.activeSelf );
		Assert.Equal( "1,234" , Digits( result , "Flag" ) );
		Assert.Equal( "Musougiri_Result_GoldNumber_4" , Sprite( result , "Flag/Number_1" ) );
		Assert.Equal( "50" , Digits( result , "Medal" ) );
		Assert.Equal( "Musougiri_Result_SilverNumber_0" , Sprite( result , "Medal/Number_1" ) );
		// 12000 has five digits, so it shows as the four-digit maximum 9,999.
		Assert.Equal( "9,999" , Digits( result , "Food" ) );

		// Until the white flash has faded, a tap on Background does nothing; the banner needs no wait.
		Tap( "Layout_Musougiri/Result/Background" );
		// Still null from the reset above, so the early tap requested nothing.
		Assert.Null( Control.sceneName );
		Tap( "Layout_Musougiri/Result/Banner" );
		Assert.Equal( "ShopScene/Layout_RaidBossShop" , Control.sceneName + "/" + Control.layoutName );
		// 2 s of frames lets the flash fade before Background is tapped again.
		Frames( 0.1f , 20 );
		Assert.Equal( "SE_Fanfare2" , Sound.bgm );
		Tap( "Layout_Musougiri/Result/Background" );
		Assert.Equal( "RaidBossScene/Layout_RaidBoss" , Control.sceneName + "/" + Control.layoutName );
	}

	[Fact]
	public void SlashPlaysItsFramesThenDestroysItself() {
		Transform parent = root.Find( "ZangekiParent" );
		MusougiriZangekiController.baseObject = root.Find( "ZangekiBase" ).gameObject;
		MusougiriZangekiController.baseObject.SetActive( false );
		MusougiriZangekiController.parentTF = parent;
		Sound.playedSE.Clear();
		MusougiriZangekiController.SetStart();

		// Instantiate keeps the template's name, so this Find reaches the copy rather than making
		// a new child.
		Transform slash = parent.Find( "ZangekiBase" );
		UISprite zangeki = slash.Find( "Zangeki" ).GetComponent< UISprite >();
		Assert.True( slash.gameObject.activeSelf );
		Assert.Equal( new string[]{ "SE_0009_take02" } , Sound.playedSE );
		Assert.Matches( "^Musougiri_Zangeki[1-3]_1$" , zangeki.spriteName );
		string variant = zangeki.spriteName.Substring( 0 , zangeki.spriteName.Length - 1 );
		// Each 0.03 s frame steps the slash one sprite frame: _1, then _2, then _3.
		Time.Frame( 0.03f );
		Assert.Equal( variant + "2" , zangeki.spriteName );
		Time.Frame( 0.03f );
		Assert.Equal( variant + "3" , zangeki.spriteName );
		// After another 0.25 s the slash is half faded, and 0.25 s later Destroy has taken it out
		// of its parent.
		Time.Frame( 0.25f );
		Assert.Equal( 0.5f , zangeki.alpha );
		Time.Frame( 0.25f );
		Assert.Null( slash.parent );
		// Only the copy was shown; the hidden template stays hidden for the next slash.
		Assert.False( MusougiriZangekiController.baseObject.activeSelf );
	}
}
