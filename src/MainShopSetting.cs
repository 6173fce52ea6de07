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

		public SelectedEffective selectedEffective;
	}

	public static Dictionary<SelectedEffective, string> EffectiveName;

	public static Dictionary<string, SettingBase> mainShopSetting;

	// Constructors
	static MainShopSetting()
	{
		Dictionary<SelectedEffective, string> dictionary = new Dictionary<SelectedEffective, string>();
		// None maps to an empty label, so styles without a bonus show no text.
		dictionary.Add(SelectedEffective.None, string.Empty);
		dictionary.Add(SelectedEffective.ExpUpMini, "タンバリン小UP");
		EffectiveName = dictionary;

		Dictionary<string, SettingBase> dictionary2 = new Dictionary<string, SettingBase>();
		SettingBase settingBase = new SettingBase();
		settingBase.UIImageName = "Default";
		settingBase.PrefabName = "MainShop1Image";
		settingBase.waiterImageSpriteURL = "Scenes/FarmScene/Image/MainShop/MainShopWaiterSprite1";
		settingBase.waiterImageFileName = "WaiterBlue";
		settingBase.backgroundTextureName = "ItemSelectBacground";
		// selectedEffective is left at its zero value, None, so the standard style grants no
		// bonus.
		dictionary2.Add("Default", settingBase);
		settingBase = new SettingBase();
		settingBase.UIImageName = "Sakura";
		settingBase.PrefabName = "MainShopSakuraImage";
		settingBase.waiterImageSpriteURL = "Scenes/FarmScene/Image/MainShop/MainShopSakuraSprite";
		settingBase.waiterImageFileName = "Sakura_Waiter";
		settingBase.backgroundTextureName = "ItemSelectBacgroundSakura";
		settingBase.selectedEffective = SelectedEffective.ExpUpMini;
		dictionary2.Add("Sakura", settingBase);
		mainShopSetting = dictionary2;
	}

	/// <summary>
	/// Returns a fresh object, so callers can change the result without touching the shared table
	/// entries. A null id throws from ContainsKey rather than falling back.
	/// </summary>
	public static SettingBase GetRealMainShopData(string mainShopId)
	{
		if (!mainShopSetting.ContainsKey(mainShopId))
		{
			// Any unknown id, including an empty one, resolves to the standard style, and the
			// returned id then reads "Default" rather than the requested one.
			mainShopId = "Default";
		}
		MainShopSetting.SettingBase settingBase = new MainShopSetting.SettingBase();
		MainShopSetting.SettingBase settingBase2 = mainShopSetting[mainShopId];
		// Table entries never set id; it is filled in only on the returned copy.
		settingBase.id = mainShopId;
		settingBase.UIImageName = settingBase2.UIImageName;
		settingBase.PrefabName = settingBase2.PrefabName;
		settingBase.selectedEffective = settingBase2.selectedEffective;
		settingBase.waiterImageSpriteURL = settingBase2.waiterImageSpriteURL;
		settingBase.waiterImageFileName = settingBase2.waiterImageFileName;
		settingBase.backgroundTextureName = settingBase2.backgroundTextureName;
		return settingBase;
	}
}
