/*
 * Makes a sparkle pop in at a random spot again and again. OnEnable shrinks it to zero and clears
 * old tasks. SetAnimation then adds a task that scales it uniformly, and that task's end action
 * calls SetAnimation again.
 */
using UnityEngine;
using com.dornetro.unityLibraries;
using com.dornetro.unityLibraries.L2;

public class FarmShopKirakiraAnimation : L2_MonoBehaviour {

	private Transform TF;
	void OnEnable(){
		TF = transform;
		
		TF.localScale = new Vector3( 0.0f , 0.0f , 0.0f );
		TaskAllClear();
		SetAnimation();
	}

	void SetAnimation(){

		// Each cycle picks a new position. The int overload excludes the max, so x falls in
		// -100..99 and y in -30..69.
		TF.localPosition = new Vector3( Random.Range( -100 , 100 ) , Random.Range( -30 , 70 ) , 0.0f );
		float	waitTime = Random.Range( 0.0f , 2.0f );

		System.Action	animationEndAction = delegate() {
			SetAnimation();
		};
		AddAnimationTask( "Animation1" , 1.0f , waitTime , 0.0f , 0.0f , Random.Range( 0.8f , 1.5f ) , Easing.QuinticJump ,
		                  null , null , delegate( float r ) {
			TF.localScale = new Vector3( r , r , r );
		} , animationEndAction );
	}
}
