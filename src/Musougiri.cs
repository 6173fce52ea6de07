/// <summary>
/// The results of the Musougiri attack, which the battle sets before it starts the effect.
/// </summary>
public class Musougiri {
	public static int deadCount;	//	倒した数
	public static bool isTargetMeter;	//	true: 本（メーター）、false: 匹
	public static int getFlag;
	public static int getMedal;
	public static int getFood;
}
