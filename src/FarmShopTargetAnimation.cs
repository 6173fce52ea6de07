/*
 * Bobs a target marker endlessly. Each task sets y from the callback value r while x stays at -80,
 * and its end action adds the next task.
 */
using UnityEngine;
using com.dornetro.unityLibraries;
using com.dornetro.unityLibraries.L2;

public class FarmShopTargetAnimation : L2_MonoBehaviour {

	private Transform TF;
	void OnEnable(){
		TF = transform;
		
		TaskAllClear();
		SetAnimation();
	}

	void SetAnimation(){

		AddAnimationTask( "Animation1" , 1.0f , 0.0f , 0.0f , -55.0f , -20.0f , Easing.QuinticJump ,
		                  null , null , delegate( float r ) {
			TF.localPosition = new Vector3( -80.0f , r , 0.0f );
		} , delegate() {
			SetAnimation();
		} );
	}
}
