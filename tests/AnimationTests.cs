/*
 * Checks three looping animations by running frames of fixed length and reading the active flags,
 * scales and positions the scripts set.
 */
using UnityEngine;
using com.dornetro.unityLibraries.L2;
using Xunit;

public class AnimationTests : Scene {

	string Dots() {
		string dots = "";
		for( int i = 1 ; i <= 3 ; i++ ){
			dots += Shown( "Layout_Init/Init_Period_" + i ) ? "1" : "0";
		}
		return dots;
	}

	[Fact]
	public void LoadingDotsLightOneByOneThenAllHide() {
		Control.ChangeLayout( "Layout_Init" );
		Assert.Equal( "000" , Dots() );
		// Each step is two 0.25 s frames, so checks fall at 0.5, 1.0, 1.5, 2.0 and 2.5 s: one dot
		// lights per half second, all go dark at 2 s, then the cycle restarts.
		foreach( string dots in new string[]{ "100" , "110" , "111" , "000" , "100" } ){
			Frames( 0.25f , 2 );
			Assert.Equal( dots , Dots() );
		}
	}

	[Fact]
	public void SparkleGrowsAndShrinksAtRandomSpotsAndRestartsWhenReEnabled() {
		Transform sparkle = new GameObject( "Kirakira" ).GetComponent< FarmShopKirakiraAnimation >().transform;
		Assert.Equal( 0 , sparkle.localScale.x );
		Assert.InRange( sparkle.localPosition.x , -100 , 99 );
		Assert.InRange( sparkle.localPosition.y , -30 , 69 );
		float largest = 0;
		// Stops once the scale has risen above 0 and come back to 0, or after 400 frames of 0.01
		// s.
		for( int frame = 0 ; frame < 400 && ( largest == 0 || sparkle.localScale.x > 0 ) ; frame++ ){
			Time.Frame( 0.01f );
			largest = System.Math.Max( largest , sparkle.localScale.x );
		}
		Assert.Equal( 0 , sparkle.localScale.x );
		Assert.InRange( largest , 0.75f , 1.5f );

		// It repeats at a new spot.
		for( int frame = 0 ; frame < 400 && sparkle.localScale.x < 0.5f ; frame++ ){
			Time.Frame( 0.01f );
		}
		Assert.True( sparkle.localScale.x >= 0.5f );
		Assert.InRange( sparkle.localPosition.x , -100 , 99 );
		Assert.InRange( sparkle.localPosition.y , -30 , 69 );
		// Going from inactive to active runs OnEnable again, which must restart the growth from
		// near zero.
		sparkle.gameObject.SetActive( false );
		sparkle.gameObject.SetActive( true );
		Time.Frame( 0.01f );
		Assert.InRange( sparkle.localScale.x , 0 , 0.2f );
	}

	[Fact]
	public void TargetMarkerBouncesBetweenItsHeights() {
		Transform marker = new GameObject( "Target" ).GetComponent< FarmShopTargetAnimation >().transform;
		// Vector3 has no equality of its own, so all three fields are compared exactly.
		foreach( float y in new float[]{ -20 , -55 , -20 , -55 } ){
			Frames( 0.25f , 2 );
			Assert.Equal( new Vector3( -80 , y , 0 ) , marker.localPosition );
		}
	}
}
