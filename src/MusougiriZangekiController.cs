/*
 * Spawns one short-lived Zangeki sprite per SetStart call by cloning the static baseObject under
 * parentTF, both set by MusougiriLayoutController. The clone plays a sound, steps through three
 * frames, fades and destroys itself.
 */
using UnityEngine;
using com.dornetro.unityLibraries;
using com.dornetro.unityLibraries.L2;

public class MusougiriZangekiController : L2_MonoBehaviour {

	public static GameObject baseObject;
	public static Transform parentTF;
	private Transform TF;
	private UISprite Zangeki;

	public static void SetStart() {
		GameObject GO = Instantiate(baseObject) as GameObject;
		Transform TF = GO.transform;
		TF.parent = parentTF;
		TF.localScale = new Vector3(1,1,1);
		TF.localPosition = new Vector3(0,0,0);
		GO.GetComponent<MusougiriZangekiController>().StartZangeki();
	}

	public void StartZangeki() {
		TF = this.transform;
		// Integer Random.Range excludes the max: variant 1 to 3, Y rotation 0 or 180 mirrors it, Z
		// is 0 to 359 degrees.
		int zangekiNumber = Random.Range(1,4);
		TF.eulerAngles = new Vector3(0,Random.Range(0,2)*180,Random.Range(0,360));
		L2.Sound.PlaySE(L2.Asset.Load("SE_0009_take02",typeof(AudioClip)) as AudioClip,1,1.0F);
		Zangeki = TF.Find("Zangeki").GetComponent<UISprite>();
		Zangeki.spriteName = "Musougiri_Zangeki"+zangekiNumber+"_1";
		gameObject.SetActive(true);
		AddWaitTask("Zangeki",0.03f,null,()=>{
			Zangeki.spriteName = "Musougiri_Zangeki"+zangekiNumber+"_2";
		});
		AddWaitTask("Zangeki",0.03f,null,()=>{
			Zangeki.spriteName = "Musougiri_Zangeki"+zangekiNumber+"_3";
		});
		AddAnimationTask("Zangeki",0.5F,0,0,1,0,Easing.Linear,()=>{},()=>{},(float r)=>{
			Zangeki.alpha = r;
		},()=>{
			Destroy(gameObject);
		});
	}
}
