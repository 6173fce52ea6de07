/*
 * Cycles three period objects every animationCycle seconds. Initialize finds the objects named
 * Init_Period_1 to 3 and hides them, then Loop counts down the wait and moves one step each time
 * it runs out.
 */
using UnityEngine;
using com.dornetro.unityLibraries;
using com.dornetro.unityLibraries.L2;

public class Layout_Init : L2_LayoutController {

	private GameObject[] periodObject;

	private int		animationStep;
	
	private float	animationWait;	//	アニメーションを待つ時間
	private float	animationCycle = 0.5f;	//	アニメーションに使う時間


	#region OverrideMethod
	public override void Initialize() {
		periodObject = new GameObject[ 3 ];
		for( int i = 0 ; i < 3 ; i++ ){
			periodObject[ i ] = Find( "Init_Period_" + ( i + 1 ));
			periodObject[ i ].SetActive( false );
		}

		animationStep = 0;
		animationWait = animationCycle;
	}

	public override void Loop() {

		animationWait -= Time.deltaTime;
		if( animationWait > 0.0f ) return;
		animationWait = animationCycle;

		// Steps 1 to 3 show the first animationStep periods, and step 4 hides them all and resets.
		// With 0.5 s cycles that is one, two, then three periods, then none, repeating every 2 s.
		animationStep++;
		if( animationStep > 3 ){
			for( int i = 0 ; i < 3 ; i++ ){
				periodObject[ i ].SetActive( false );
			}
			animationStep = 0;
			return;
		}

		for( int i = 0 ; i < animationStep ; i++ ){
			periodObject[ i ].SetActive( true );
		}
	}
	#endregion OverrideMethod
}
