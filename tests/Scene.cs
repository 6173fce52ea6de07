using UnityEngine;
using com.dornetro.unityLibraries.L2;
using Xunit;

// The engine's state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Plays the engine's part for a test: a fresh layout root, frames and taps.
/// </summary>
public class Scene {

	protected Transform root = new GameObject( "LayoutRoot" ).GetComponent< L2_LayoutRoot >().transform;

	protected void Frames( float seconds , int count ) {
		for( int i = 0 ; i < count ; i++ ){
			Time.Frame( seconds );
		}
	}

	protected void Tap( string path ) {
		ClickEvent.Tap( root.Find( path ).gameObject );
	}

	protected bool Shown( string path ) {
		return root.Find( path ).gameObject.activeSelf;
	}
}
