/*
 * Plays a full-screen effect that counts up Musougiri.deadCount and then shows a result panel. A
 * static SetStart instantiates the layout under the layout root and calls EffectStart, which
 * caches and hides child nodes and hands the Zangeki template and parent to
 * MusougiriZangekiController. Each step starts the next from a task completion callback. The order
 * is: text and fire fade in, Fire2 flashes, then one counter shake and Zangeki spawn is scheduled
 * per hit. A final white flash leads to the result panel, whose digit sprites and click handlers
 * finish the flow.
 */
using UnityEngine;
using com.dornetro.unityLibraries;
using com.dornetro.unityLibraries.L2;

public class MusougiriLayoutController : L2_MonoBehaviour {

	/// <summary>
	/// Holds the instance created by SetStart; each call overwrites it.
	/// </summary>
	private static GameObject GO;
	private Transform TF;
	private UISprite WhiteOut;
	private GameObject MusougiriGO;
	private UITexture MusougiriBackgroundUT;
	private UISprite MusougiriBackgroundAlphaUS;
	private Transform MusougiriTextTF;
	private GameObject MusougiriZangekiBaseGO;
	private Transform MusougiriZangekiParentTF;
	private Transform MusougiriCountTF;
	private GameObject ResultGO;
	/// <summary>
	/// Set only when the result panel's closing fade completes; it gates the background click.
	/// </summary>
	private bool enableClick;
	private UISprite Text1;
	private UISprite Text2;
	private UISprite Text3;
	private UISprite Text4;
	private UISprite Text1White;
	private UISprite Text2White;
	private UISprite Text3White;
	private UISprite Text4White;
	private UISprite Fire;
	private UISprite Fire2;
	private Transform Fire2TF;
	private UISprite Number_1US;
	private UISprite Number_10US;
	/// <summary>
	/// Running hit number in AnimationStep3; each scheduled callback gets its own copy.
	/// </summary>
	private int kiriCount;
	
	/// <summary>
	/// Loads and instantiates the prefab, parents it under the layout root with unit scale at the
	/// origin, then starts the effect on its own controller.
	/// </summary>
	public static void SetStart() {
		GO = (GameObject)Instantiate(L2.Asset.Load("Layout_Musougiri",typeof(GameObject)));
		GO.transform.parent = L2_LayoutRoot.lyaoutRootObject.transform;
		GO.transform.localScale = new Vector3(1,1,1);
		GO.transform.localPosition = new Vector3(0,0,0);
		GO.GetComponent<MusougiriLayoutController>().EffectStart();
	}
	
	public void EffectStart() {
		// Pending tasks and all sound are cleared first so nothing from the previous screen
		// overlaps the effect.
		TaskAllClear();
		Sound.AllSoundStop();
		TF = this.transform;
		WhiteOut = TF.Find("White").GetComponent<UISprite>();
		WhiteOut.alpha = 0;
		MusougiriGO = TF.Find("Musougiri").gameObject;
		MusougiriBackgroundUT = TF.Find("Musougiri/Background").GetComponent<UITexture>();
		MusougiriBackgroundAlphaUS = TF.Find("Musougiri/BackgroundAlpha").GetComponent<UISprite>();
		MusougiriBackgroundUT.alpha = 0;
		MusougiriBackgroundAlphaUS.alpha = 0;
		MusougiriBackgroundUT.mainTexture = L2.Asset.Load("BackgroundImage_kazan",typeof(Texture2D)) as Texture2D;
		MusougiriTextTF = TF.Find("Musougiri/Text");
		MusougiriZangekiBaseGO = TF.Find("Musougiri/ZangekiBase").gameObject;
		MusougiriZangekiParentTF = TF.Find("Musougiri/ZangekiParent");
		MusougiriCountTF = TF.Find("Musougiri/Count");
		L2.Control.SetChildrenActive(MusougiriZangekiParentTF.gameObject,false);
		MusougiriTextTF.gameObject.SetActive(false);
		MusougiriZangekiBaseGO.SetActive(false);
		MusougiriCountTF.gameObject.SetActive(false);
		// These static fields must be set before AnimationStep3 calls
		// MusougiriZangekiController.SetStart, which clones baseObject under parentTF.
		MusougiriZangekiController.baseObject = TF.Find("Musougiri/ZangekiBase").gameObject;
		MusougiriZangekiController.parentTF = TF.Find("Musougiri/ZangekiParent");
		ResultGO = TF.Find("Result").gameObject;
		
		MusougiriGO.SetActive(true);
		ResultGO.SetActive(false);
		gameObject.SetActive(true);
		AnimationStep1();
	}

	/// <summary>
	/// The text appears through its white copies: the first Text task fades them in, its completion
	/// switches the plain sprites fully on, and the second Text task fades the white copies back
	/// out with a quintic ease. After the wait task, AnimationStep2 runs.
	/// </summary>
	private void AnimationStep1() {
		Sound.PlayBGM("BGM_Boss",0.4F);

		Text1 = MusougiriTextTF.Find("Musougiri_Text1").GetComponent<UISprite>();
		Text2 = MusougiriTextTF.Find("Musougiri_Text2").GetComponent<UISprite>();
		Text3 = MusougiriTextTF.Find("Musougiri_Text3").GetComponent<UISprite>();
		Text4 = MusougiriTextTF.Find("Musougiri_Text4").GetComponent<UISprite>();
		Text1White = MusougiriTextTF.Find("Musougiri_Text1White").GetComponent<UISprite>();
		Text2White = MusougiriTextTF.Find("Musougiri_Text2White").GetComponent<UISprite>();
		Text3White = MusougiriTextTF.Find("Musougiri_Text3White").GetComponent<UISprite>();
		Text4White = MusougiriTextTF.Find("Musougiri_Text4White").GetComponent<UISprite>();
		Fire = MusougiriTextTF.Find("Musougiri_Fire").GetComponent<UISprite>();
		Fire2 = MusougiriTextTF.Find("Musougiri_Fire2").GetComponent<UISprite>();
		Fire2TF = MusougiriTextTF.Find("Musougiri_Fire2");
		Text1.alpha = 0;
		Text2.alpha = 0;
		Text3.alpha = 0;
		Text4.alpha = 0;
		Text1White.alpha = 0;
		Text2White.alpha = 0;
		Text3White.alpha = 0;
		Text4White.alpha = 0;
		Fire.alpha = 0;
		Fire2.alpha = 0;

		Number_1US = MusougiriCountTF.Find("Number_1").GetComponent<UISprite>();
		Number_10US = MusougiriCountTF.Find("Number_10").GetComponent<UISprite>();
		// The counter starts at 1 with the tens digit hidden.
		Number_1US.spriteName = "Musougiri_Number_1";
		Number_10US.gameObject.SetActive(false);

		MusougiriTextTF.gameObject.SetActive(true);
		AddAnimationTask("MusougiriBackgroundAlphaUS",0.5F,0.0F,0.0F,0.0F,1.0F,Easing.Linear,null,null,(float r1)=>{
			MusougiriBackgroundAlphaUS.alpha = r1;
		},null);
		AddAnimationTask("Text",0.5F,0.0F,0.0F,0.0F,1.0F,Easing.Linear,null,null,(float r2)=>{
			Text1White.alpha = r2;
			Text2White.alpha = r2;
			Text3White.alpha = r2;
			Text4White.alpha = r2;
		},()=>{
			Text1.alpha = 1;
			Text2.alpha = 1;
			Text3.alpha = 1;
			Text4.alpha = 1;
		});
		AddAnimationTask("Text",1.0F,0.0F,0.0F,1.0F,0.0F,Easing.QuinticIn,null,null,(float r3)=>{
			Text1White.alpha = r3;
			Text2White.alpha = r3;
			Text3White.alpha = r3;
			Text4White.alpha = r3;
		},null);
		AddAnimationTask("Fire",1.0F,0.5F,0.0F,0.0F,1.0F,Easing.QuinticIn,null,null,(float r4)=>{
			Fire.alpha = r4;
		},null);
		AddWaitTask("wait",2.0F,null,()=>{
			AnimationStep2();
		});
	}

	private void AnimationStep2() {
		// Fire2 starts at zero scale so the Flash task grows it together with its alpha, reaching
		// ten times scale when r1 is 1.
		Fire2TF.localScale = new Vector3(0,0,0);
		AddAnimationTask("Flash",0.3F,0.0F,0.0F,0.0F,1.0F,Easing.Linear,null,null,(float r1)=>{
		 Fire2.alpha = r1;
		 Fire2TF.localScale = new Vector3(r1*10,r1*10,r1*10);
		},()=>{
			// At the flash's peak every text and fire sprite is hidden and counting begins, while
			// the second Flash task fades Fire2 out.
			Text1.alpha = 0;
			Text2.alpha = 0;
			Text3.alpha = 0;
			Text4.alpha = 0;
			Text1White.alpha = 0;
			Text2White.alpha = 0;
			Text3White.alpha = 0;
			Text4White.alpha = 0;
			Fire.alpha = 0;
			AnimationStep3();
		});
		AddAnimationTask("Flash",0.3F,0.0F,0.0F,1.0F,0.0F,Easing.Linear,null,null,(float r1)=>{
		 Fire2.alpha = r1;
		},null);
	}
	
	/// <summary>
	/// Adds one wait task per hit up to Musougiri.deadCount. Each task shakes the counter and
	/// spawns a Zangeki instance, and the last one starts the white flash into AnimationStep4. With
	/// deadCount zero or less the loop adds no task.
	/// </summary>
	private void AnimationStep3() {
		MusougiriBackgroundUT.alpha = 1;
		kiriCount = 0;
		float waitTime = 0;
		MusougiriCountTF.gameObject.SetActive(true);
		int totalKiriCount = Musougiri.deadCount;
		// Example deadCount = 12: hit 1 waits 0, hits 2 to 4 wait 0.2, hits 5 to 9 wait 0.1, hits
		// 10 to 12 wait 0.05.
		for(int i=1; i<=totalKiriCount; i++){
			kiriCount++;
			if(i == 1){
				waitTime = 0.0F;
			}else if(i < 5){
				waitTime = 0.2F;
			}else if(i < 10){
				waitTime = 0.1F;
			}else{
				waitTime = 0.05F;
			}
			// The for variable i and the field kiriCount are shared across iterations, so the
			// closure captures these copies; without them each callback would read the final
			// values.
			int kiriCount_copy = kiriCount;
			int i_copy = i;
			AddWaitTask("AnimationStep3Wait",waitTime,null,()=>{
				CountQuake(kiriCount_copy);
				MusougiriZangekiController.SetStart();
				// Only the final hit fades WhiteOut to full before AnimationStep4.
				if(i_copy == totalKiriCount){
					AddAnimationTask("LastFlash",0.2F,0,0,0,1,Easing.Linear,null,null,(float r1)=>{
						WhiteOut.alpha = r1;
					},()=>{
						AnimationStep4();
					});
				}
			});
		}
	}
	
	/**
	 * 桁数に応じた揺れ数値の更新
	 */
	private void CountQuake(int count) {
		// Stops any shake still running so only one moves the counter at a time.
		TaskCancel("CountQuake");
		// Example count 23: Number_1 shows 3 and Number_10 shows 2. Once shown, the tens sprite
		// stays active here, since count only grows within a run.
		Number_1US.spriteName = "Musougiri_Number_" + (count%10);
		if(count >= 10){
			Number_10US.spriteName = "Musougiri_Number_" + (count/10);
			Number_10US.gameObject.SetActive(true);
		}
		// The task animates from 0 to 0, so r1 is unused. Each update jitters the counter by an
		// integer Random.Range(-10,10), whose upper bound is excluded, in x and y. The counter is
		// shifted 100 right once it has two digits.
		AddAnimationTask("CountQuake",0.2F,0,0,0,0,Easing.Linear,null,null,(float r1)=>{
			int offset = 0;
			if(count >= 10){
				offset = 100;
			}
			MusougiriCountTF.localPosition = new Vector3(offset+Random.Range(-10,10),Random.Range(-10,10),0);
		},()=>{});
	}

	/// <summary>
	/// Swaps the effect panel for the result panel, fills its numbers and labels, then fades the
	/// white flash away and arms the clicks.
	/// </summary>
	private void AnimationStep4() {
		MusougiriGO.SetActive(false);
		ResultGO.SetActive(true);
		ResultGO.transform.Find("PaperStorm").gameObject.SetActive(true);
		ResultGO.transform.Find("Background").GetComponent<UITexture>().mainTexture = L2.Asset.Load("BackgroundImage_kazan",typeof(Texture2D)) as Texture2D;
		
		// isTargetMeter chooses between the Meter and Hon label pair and the Hiki label.
		ResultGO.transform.Find("DeadCount/Musougiri_Result_Meter").gameObject.SetActive(Musougiri.isTargetMeter);
		ResultGO.transform.Find("DeadCount/Musougiri_Result_Hon").gameObject.SetActive(Musougiri.isTargetMeter);
		ResultGO.transform.Find("DeadCount/Musougiri_Result_Hiki").gameObject.SetActive(!Musougiri.isTargetMeter);
		UISprite RedNumber_1 = ResultGO.transform.Find("DeadCount/Number_1").GetComponent<UISprite>();
		UISprite RedNumber_10 = ResultGO.transform.Find("DeadCount/Number_10").GetComponent<UISprite>();
		// The digits split the same way as in CountQuake; deadCount 7 shows only 7 with the tens
		// sprite hidden.
		RedNumber_1.spriteName = "Musougiri_Result_RedNumber_"+(Musougiri.deadCount%10);
		if(Musougiri.deadCount >= 10){
			RedNumber_10.spriteName = "Musougiri_Result_RedNumber_"+(Musougiri.deadCount/10);
			RedNumber_10.gameObject.SetActive(true);
		}else{
			RedNumber_10.gameObject.SetActive(false);
		}
		
		int getFlag = Musougiri.getFlag;
		// Clamped to 9999 because four digit sprites exist. Example 1234: %10 is 4, %100/10 is 3,
		// %1000/100 is 2, %10000/1000 is 1, and the comma shows since the value is at least 1000.
		if(getFlag > 9999){
			getFlag = 9999;
		}
		UISprite GoldNumber_1 = ResultGO.transform.Find("Flag/Number_1").GetComponent<UISprite>();
		UISprite GoldNumber_10 = ResultGO.transform.Find("Flag/Number_10").GetComponent<UISprite>();
		UISprite GoldNumber_100 = ResultGO.transform.Find("Flag/Number_100").GetComponent<UISprite>();
		UISprite GoldNumber_1000 = ResultGO.transform.Find("Flag/Number_1000").GetComponent<UISprite>();
		UISprite GoldComma = ResultGO.transform.Find("Flag/Comma").GetComponent<UISprite>();
		// Higher digits and the comma start hidden and appear only when the value reaches their
		// place, so no leading zeros are drawn.
		GoldNumber_10.gameObject.SetActive(false);
		GoldNumber_100.gameObject.SetActive(false);
		GoldNumber_1000.gameObject.SetActive(false);
		GoldComma.gameObject.SetActive(false);
		GoldNumber_1.spriteName = "Musougiri_Result_GoldNumber_"+(getFlag%10);
		if(getFlag >= 10){
			GoldNumber_10.spriteName = "Musougiri_Result_GoldNumber_"+(getFlag%100/10);
			GoldNumber_10.gameObject.SetActive(true);
		}
		if(getFlag >= 100){
			GoldNumber_100.spriteName = "Musougiri_Result_GoldNumber_"+(getFlag%1000/100);
			GoldNumber_100.gameObject.SetActive(true);
		}
		if(getFlag >= 1000){
			GoldNumber_1000.spriteName = "Musougiri_Result_GoldNumber_"+(getFlag%10000/1000);
			GoldNumber_1000.gameObject.SetActive(true);
			GoldComma.gameObject.SetActive(true);
		}

		// Same four-digit layout and 9999 clamp as the flag total, using silver digit sprites.
		int getMedal = Musougiri.getMedal;
		if(getMedal > 9999){
			getMedal = 9999;
		}
		UISprite MedalNumber_1 = ResultGO.transform.Find("Medal/Number_1").GetComponent<UISprite>();
		UISprite MedalNumber_10 = ResultGO.transform.Find("Medal/Number_10").GetComponent<UISprite>();
		UISprite MedalNumber_100 = ResultGO.transform.Find("Medal/Number_100").GetComponent<UISprite>();
		UISprite MedalNumber_1000 = ResultGO.transform.Find("Medal/Number_1000").GetComponent<UISprite>();
		UISprite MedalComma = ResultGO.transform.Find("Medal/Comma").GetComponent<UISprite>();
		MedalNumber_10.gameObject.SetActive(false);
		MedalNumber_100.gameObject.SetActive(false);
		MedalNumber_1000.gameObject.SetActive(false);
		MedalComma.gameObject.SetActive(false);
		MedalNumber_1.spriteName = "Musougiri_Result_SilverNumber_"+(getMedal%10);
		if(getMedal >= 10){
			MedalNumber_10.spriteName = "Musougiri_Result_SilverNumber_"+(getMedal%100/10);
			MedalNumber_10.gameObject.SetActive(true);
		}
		if(getMedal >= 100){
			MedalNumber_100.spriteName = "Musougiri_Result_SilverNumber_"+(getMedal%1000/100);
			MedalNumber_100.gameObject.SetActive(true);
		}
		if(getMedal >= 1000){
			MedalNumber_1000.spriteName = "Musougiri_Result_SilverNumber_"+(getMedal%10000/1000);
			MedalNumber_1000.gameObject.SetActive(true);
			MedalComma.gameObject.SetActive(true);
		}

		// Same layout and clamp again for food, also with silver digits.
		int getFood = Musougiri.getFood;
		if(getFood > 9999){
			getFood = 9999;
		}
		UISprite FoodNumber_1 = ResultGO.transform.Find("Food/Number_1").GetComponent<UISprite>();
		UISprite FoodNumber_10 = ResultGO.transform.Find("Food/Number_10").GetComponent<UISprite>();
		UISprite FoodNumber_100 = ResultGO.transform.Find("Food/Number_100").GetComponent<UISprite>();
		UISprite FoodNumber_1000 = ResultGO.transform.Find("Food/Number_1000").GetComponent<UISprite>();
		UISprite FoodComma = ResultGO.transform.Find("Food/Comma").GetComponent<UISprite>();
		FoodNumber_10.gameObject.SetActive(false);
		FoodNumber_100.gameObject.SetActive(false);
		FoodNumber_1000.gameObject.SetActive(false);
		FoodComma.gameObject.SetActive(false);
		FoodNumber_1.spriteName = "Musougiri_Result_SilverNumber_"+(getFood%10);
		if(getFood >= 10){
			FoodNumber_10.spriteName = "Musougiri_Result_SilverNumber_"+(getFood%100/10);
			FoodNumber_10.gameObject.SetActive(true);
		}
		if(getFood >= 100){
			FoodNumber_100.spriteName = "Musougiri_Result_SilverNumber_"+(getFood%1000/100);
			FoodNumber_100.gameObject.SetActive(true);
		}
		if(getFood >= 1000){
			FoodNumber_1000.spriteName = "Musougiri_Result_SilverNumber_"+(getFood%10000/1000);
			FoodNumber_1000.gameObject.SetActive(true);
			FoodComma.gameObject.SetActive(true);
		}
		
		// After this wait the boss BGM stops and the fanfare clip is played through PlayBGM.
		AddWaitTask("BGMWait",1.0F,null,()=>{
			L2.Sound.StopBGM();
			L2.Sound.PlayBGM(L2.Asset.Load("SE_Fanfare2",typeof(AudioClip)) as AudioClip,false,0.7F);
		});
		// Fading WhiteOut from 1 to 0 reveals the result panel; clicking the background works only
		// after this completes.
		AddAnimationTask("LastFlash",1.0F,0.5F,0.0F,1.0F,0.0F,Easing.Linear,null,null,(float r1)=>{
			WhiteOut.alpha = r1;
		},()=>{
			enableClick = true;
		});
		
		// Ignored until enableClick is set; then returns to the raid boss scene.
		L2.ClickEvent.SetOnClickEvent(ResultGO.transform.Find("Background"),()=>{
			if(!enableClick){
				return;
			}
			L2.Control.ChangeScene("RaidBossScene","Layout_RaidBoss",true);
		});
		// This handler has no enableClick check, so the banner opens the shop as soon as the panel
		// shows.
		L2.ClickEvent.SetOnClickEvent(ResultGO.transform.Find("Banner"),()=>{
			L2.Control.ChangeScene("ShopScene","Layout_RaidBossShop",false);
		});
	}
}
