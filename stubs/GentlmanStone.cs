// Plain stand-in for the game server's account of diamonds. Diamonds are bought with money, so it
// holds none unless a test's own call gives them.
using System;

public static class GentlmanStone {
	public static int currentStoneCount;

	public static bool IsBuyable( int price ) {
		return currentStoneCount >= price;
	}

	public static void UseStone( int price , Action success , Action fail , string campaign , string item ) {
		if( IsBuyable( price ) == false ){
			fail();
			return;
		}
		currentStoneCount -= price;
		success();
	}
}
