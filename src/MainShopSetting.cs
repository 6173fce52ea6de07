/*
 * Holds a fixed table of main shop appearance settings keyed by shop id, built once when the class
 * is first used. Lookups go through GetRealMainShopData, which falls back to the "Default" entry
 * and returns a copy.
 */
using System.Collections.Generic;

public class MainShopSetting
{
	public enum SelectedEffective
	{
		None = 0,
		ExpUpMini = 1,
	}

	public class SettingBase
	{
		public string id;

		public string UIImageName;

		//本体prefabのファイル名
		public string PrefabName;

		// 縮小したwaiterの画像URL
		public string waiterImageSpriteURL;

		//waiter用の画像のファイル名
		public string waiterImageFileName;

		// 背景（ItemSelectWindow）のファイル名
		public string backgroundTextureName;

		/// <summary>
		/// Left unset, this stays None, as it does for the "Default" entry.
		/// </summary>
		public SelectedEffective selectedEffective;
	}

	/// <summary>
	/// Gives a display label for each effect. None maps to an empty string.
	/// </summary>
	public static Dictionary<SelectedEffective, string> EffectiveName;

	public static Dictionary<string, SettingBase> mainShopSetting;

	/// <summary>
	/// Add throws on a duplicate key, so each id and each effect may be registered only once.
	/// </summary>
	static MainShopSetting()
	{
		EffectiveName = new Dictionary<SelectedEffective, string>();
		EffectiveName.Add(SelectedEffective.None, string.Empty);
		EffectiveName.Add(SelectedEffective.ExpUpMini, "タンバリン小UP");

		mainShopSetting = new Dictionary<string, SettingBase>();
		SettingBase settingBase = new SettingBase();
		settingBase.UIImageName = "Default";
		settingBase.PrefabName = "MainShop1Image";
		settingBase.waiterImageSpriteURL = "Scenes/FarmScene/Image/MainShop/MainShopWaiterSprite1";
		settingBase.waiterImageFileName = "WaiterBlue";
		settingBase.backgroundTextureName = "ItemSelectBacground";
		mainShopSetting.Add("Default", settingBase);
		settingBase = new SettingBase();
		settingBase.UIImageName = "Sakura";
		settingBase.PrefabName = "MainShopSakuraImage";
		settingBase.waiterImageSpriteURL = "Scenes/FarmScene/Image/MainShop/MainShopSakuraSprite";
		settingBase.waiterImageFileName = "Sakura_Waiter";
		settingBase.backgroundTextureName = "ItemSelectBacgroundSakura";
		settingBase.selectedEffective = SelectedEffective.ExpUpMini;
		mainShopSetting.Add("Sakura", settingBase);
	}

	/// <summary>
	/// A null id makes ContainsKey throw. Otherwise the result is a fresh object, so callers can
	/// change it without touching the table.
	/// </summary>
	public static SettingBase GetRealMainShopData(string mainShopId)
	{
		if (!mainShopSetting.ContainsKey(mainShopId))
		{
			// Any unknown id, such as "Foo", resolves here, and the result then reports id
			// "Default".
			mainShopId = "Default";
		}
		SettingBase settingBase = new SettingBase();
		SettingBase entry = mainShopSetting[mainShopId];
		// Table entries leave id null, so the id is filled in from the resolved key.
		settingBase.id = mainShopId;
		settingBase.UIImageName = entry.UIImageName;
		settingBase.PrefabName = entry.PrefabName;
		settingBase.selectedEffective = entry.selectedEffective;
		settingBase.waiterImageSpriteURL = entry.waiterImageSpriteURL;
		settingBase.waiterImageFileName = entry.waiterImageFileName;
		settingBase.backgroundTextureName = entry.backgroundTextureName;
		return settingBase;
	}
}
