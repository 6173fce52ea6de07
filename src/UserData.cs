/*
 * Static player data that purchases add to; every field keeps its value for the whole process
 * until something resets it, which is why the spring campaign tests clear them all before each
 * run.
 */
using System.Collections.Generic;

/// <summary>
/// The player's data, kept in memory.
/// </summary>
public class UserData {

	public static List< string > girlList = new List< string >();
	public static int goldCount;
	public static int medalCount;
	public static Dictionary< string , bool > campaignItemBought = new Dictionary< string , bool >();
	//	MainShopSettingのデザインID
	public static Dictionary< string , bool > enableMainShopDesign = new Dictionary< string , bool >();

	public static void NewGirlGet( string id ) {
		girlList.Add( id );
	}

	public static void UpGoldCount( int count ) {
		goldCount += count;
	}

	public static void UpMedalCount( int count ) {
		medalCount += count;
	}

	public static void SetCampaignItemBought( string key , bool bought ) {
		campaignItemBought[ key ] = bought;
	}

	public static bool IsCampaignItemBought( string key ) {
		bool bought;
		// A missing key reads as not bought, the same as a key stored as false.
		return campaignItemBought.TryGetValue( key , out bought ) && bought;
	}

	public static void SetEnbaleMainShopDesign( string id , bool enable ) {
		enableMainShopDesign[ id ] = enable;
	}
}
