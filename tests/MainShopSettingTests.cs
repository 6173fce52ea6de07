/*
 * Checks MainShopSetting's design lookup: a known id yields a separate object carrying that
 * entry's values, an unknown id yields the Default entry.
 */
using Xunit;

public class MainShopSettingTests {

	[Fact]
	public void DesignLookupCopiesTheEntryAndFallsBackToDefault() {
		MainShopSetting.SettingBase sakura = MainShopSetting.GetRealMainShopData( "Sakura" );
		// The lookup must hand back its own object, not the table's entry.
		Assert.NotSame( MainShopSetting.mainShopSetting[ "Sakura" ] , sakura );
		Assert.Equal( "Sakura" , sakura.id );
		Assert.Equal( "Sakura" , sakura.UIImageName );
		Assert.Equal( "MainShopSakuraImage" , sakura.PrefabName );
		Assert.Equal( "Scenes/FarmScene/Image/MainShop/MainShopSakuraSprite" , sakura.waiterImageSpriteURL );
		Assert.Equal( "Sakura_Waiter" , sakura.waiterImageFileName );
		Assert.Equal( "ItemSelectBacgroundSakura" , sakura.backgroundTextureName );
		Assert.Equal( MainShopSetting.SelectedEffective.ExpUpMini , sakura.selectedEffective );
		Assert.Equal( "タンバリン小UP" , MainShopSetting.EffectiveName[ sakura.selectedEffective ] );

		// An id missing from the table falls back to the Default design.
		MainShopSetting.SettingBase unknown = MainShopSetting.GetRealMainShopData( "Unknown" );
		Assert.Equal( "Default" , unknown.id );
		Assert.Equal( "MainShop1Image" , unknown.PrefabName );
		Assert.Equal( "ItemSelectBacground" , unknown.backgroundTextureName );
	}
}
