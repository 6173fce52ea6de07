// Working replacement for what the scripts call of the maker's library com.dornetro.unityLibraries
// (L2): named tasks, easing, layouts, layout and scene changes, taps. Sound (a device) and Asset (no
// assets exist here) are plain stand-ins.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries {

	public static class Easing {
		public static float Linear( float t ) {
			return t;
		}

		public static float QuinticIn( float t ) {
			return t * t * t * t * t;
		}

		// Reaches the end value at the middle and comes back to the start value at the end.
		public static float QuinticJump( float t ) {
			return 1 - QuinticIn( Math.Abs( 2 * t - 1 ) );
		}
	}
}

namespace com.dornetro.unityLibraries.L2 {

	/// <summary>
	/// Named tasks: those under one name run one after another in the order added, those under other
	/// names beside them.
	/// </summary>
	public class L2_MonoBehaviour : MonoBehaviour {

		private class Task {
			public string name;
			public float time;
			public float delay;
			public float from;
			public float to;
			public float elapsed;
			public bool begun;
			public Func< float , float > easing;
			public Action delayStart;
			public Action delayEnd;
			public Action< float > update;
			public Action end;
		}

		private List< Task > tasks = new List< Task >();

		// option: no caller sets it (0 at every call).
		public void AddAnimationTask( string name , float time , float delay , float option , float from , float to , Func< float , float > easing ,
		                              Action delayStart , Action delayEnd , Action< float > update , Action end ) {
			tasks.Add( new Task { name = name , time = time , delay = delay , from = from , to = to , easing = easing ,
			                      delayStart = delayStart , delayEnd = delayEnd , update = update , end = end } );
		}

		public void AddWaitTask( string name , float time , Action delayStart , Action end ) {
			AddAnimationTask( name , time , 0 , 0 , 0 , 0 , Easing.Linear , delayStart , null , null , end );
		}

		public void TaskCancel( string name ) {
			tasks.RemoveAll( task => task.name == name );
		}

		public void TaskAllClear() {
			tasks.Clear();
		}

		// Advances the first task of each name; the next one under that name starts on the next frame.
		protected virtual void Update() {
			List< string > names = new List< string >();
			foreach( Task task in tasks.ToArray() ){
				if( names.Contains( task.name ) || !tasks.Contains( task ) ) continue;
				names.Add( task.name );
				if( task.elapsed == 0 && task.delayStart != null ) task.delayStart();
				task.elapsed += Time.deltaTime;
				if( task.elapsed < task.delay ) continue;
				if( !task.begun && task.delayEnd != null ) task.delayEnd();
				task.begun = true;
				float r = Math.Min( ( task.elapsed - task.delay ) / task.time , 1 );
				if( task.update != null ) task.update( task.from + ( task.to - task.from ) * task.easing( r ) );
				if( r < 1 ) continue;
				tasks.Remove( task );
				if( task.end != null ) task.end();
			}
		}
	}

	/// <summary>
	/// A layout under the layout root: Initialize runs once before it is first shown, Loop every frame
	/// while it is shown.
	/// </summary>
	public class L2_LayoutController : L2_MonoBehaviour {
		internal bool initialized;

		public virtual void Initialize() {
		}

		public virtual void OnActiveLayout() {
		}

		public virtual void Loop() {
		}

		protected override void Update() {
			base.Update();
			Loop();
		}

		public GameObject Find( string path ) {
			return transform.Find( path ).gameObject;
		}

		public UILabel FindUILabel( string path ) {
			return Find( path ).GetComponent< UILabel >();
		}

		public void Hide( string path ) {
			Find( path ).SetActive( false );
		}

		public L2_LayoutController GetLayout( string name ) {
			return Control.GetLayout( name );
		}
	}

	public class L2_LayoutRoot : MonoBehaviour {
		public static GameObject lyaoutRootObject;

		void OnEnable() {
			lyaoutRootObject = gameObject;
		}
	}

	public static class Control {
		// No scenes exist here: the scene and layout asked for are kept, where the host reads them.
		public static string sceneName;
		public static string layoutName;
		private static L2_LayoutController shownLayout;

		public static void ChangeLayout( string name ) {
			if( shownLayout != null ) shownLayout.gameObject.SetActive( false );
			shownLayout = GetLayout( name );
			if( !shownLayout.initialized ) shownLayout.Initialize();
			shownLayout.initialized = true;
			shownLayout.gameObject.SetActive( true );
			shownLayout.OnActiveLayout();
		}

		public static void ChangeScene( string scene , string layout , bool option = false ) {
			sceneName = scene;
			layoutName = layout;
		}

		public static void SetChildrenActive( GameObject parent , bool active ) {
			foreach( Transform child in parent.transform.children.ToArray() ){
				child.gameObject.SetActive( active );
			}
		}

		// The scene would hold each layout with its script: where it holds none, the game's class of
		// the layout's name stands in, else a plain controller.
		internal static L2_LayoutController GetLayout( string name ) {
			GameObject layout = L2_LayoutRoot.lyaoutRootObject.transform.Find( name ).gameObject;
			Type type = Type.GetType( name + ", Assembly-CSharp" ) ?? typeof( L2_LayoutController );
			return ( L2_LayoutController )( layout.Get( typeof( L2_LayoutController ) ) ?? layout.Add( type ) );
		}
	}

	/// <summary>
	/// Plain stand-in for the sound device: nothing plays; it keeps what was asked to play.
	/// </summary>
	public static class Sound {
		public static List< string > playedSE = new List< string >();
		public static string bgm;

		public static void PlaySEAutoChannel( AudioClip clip ) {
			playedSE.Add( clip.name );
		}

		public static void PlaySE( AudioClip clip , int channel , float volume ) {
			playedSE.Add( clip.name );
		}

		public static void PlayBGM( string name , float volume ) {
			bgm = name;
		}

		public static void PlayBGM( AudioClip clip , bool loop , float volume ) {
			bgm = clip.name;
		}

		public static void StopBGM() {
			bgm = null;
		}

		public static void AllSoundStop() {
			bgm = null;
		}
	}

	/// <summary>
	/// Plain stand-in: no assets exist, so a load gives a blank placeholder of the type asked for,
	/// under the name asked for (an empty GameObject for a prefab).
	/// </summary>
	public static class Asset {
		public static UnityEngine.Object Load( string name , Type type ) {
			UnityEngine.Object asset = type == typeof( GameObject ) ? new GameObject( name ) : ( UnityEngine.Object )Activator.CreateInstance( type );
			asset.name = name;
			return asset;
		}
	}

	/// <summary>
	/// The action that a tap on an object runs; the host delivers the tap with Tap.
	/// </summary>
	public static class ClickEvent {
		private static Dictionary< GameObject , Action > actions = new Dictionary< GameObject , Action >();

		public static void SetOnClickEvent( this GameObject target , Action action ) {
			actions[ target ] = action;
		}

		public static void SetOnClickEvent( this Transform target , Action action ) {
			SetOnClickEvent( target.gameObject , action );
		}

		public static void Tap( GameObject target ) {
			actions[ target ]();
		}
	}
}
