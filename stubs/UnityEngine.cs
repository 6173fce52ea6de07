// Stand-in for the Unity engine: the members the scripts call, and what the host (example/, tests/)
// needs to play the engine's part. There are no scenes or prefabs here, so Transform.Find makes the
// child it is asked for and GetComponent<T> adds a T where there is none, in place of a prefab's
// contents.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3( float x , float y , float z ) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Copies a GameObject with its children and components (their public fields, as Unity copies
		/// what it serializes); OnEnable runs once the copy is whole.
		/// </summary>
		public static Object Instantiate( Object original ) {
			GameObject copy = Copy( ( GameObject )original , null );
			copy.SetActive( ( ( GameObject )original ).activeSelf );
			return copy;
		}

		static GameObject Copy( GameObject original , Transform parent ) {
			GameObject copy = new GameObject( original.name );
			copy.transform.parent = parent;
			copy.SetActive( false );
			foreach( Component component in original.components ){
				Component added = component is Transform ? copy.transform : copy.Add( component.GetType() );
				foreach( FieldInfo field in component.GetType().GetFields( BindingFlags.Public | BindingFlags.Instance ) ){
					field.SetValue( added , field.GetValue( component ) );
				}
			}
			foreach( Transform child in original.transform.children ){
				Copy( child.gameObject , copy.transform ).SetActive( child.gameObject.activeSelf );
			}
			return copy;
		}

		/// <summary>
		/// Takes a GameObject out of its parent and stops the updates of its behaviours and its
		/// children's.
		/// </summary>
		public static void Destroy( Object obj ) {
			Transform transform = ( ( GameObject )obj ).transform;
			transform.parent = null;
			Stop( transform );
		}

		static void Stop( Transform transform ) {
			foreach( Component component in transform.gameObject.components ){
				MonoBehaviour.live.Remove( component as MonoBehaviour );
			}
			foreach( Transform child in transform.children ){
				Stop( child );
			}
		}
	}

	public class GameObject : Object {
		internal List< Component > components = new List< Component >();
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject( string name ) {
			this.name = name;
			activeSelf = true;
			transform = ( Transform )Add( typeof( Transform ) );
		}

		public bool activeInHierarchy {
			get { return activeSelf && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}

		public void SetActive( bool value ) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if( !wasActive && activeInHierarchy ) Enable();
		}

		void Enable() {
			foreach( Component component in components.ToArray() ){
				if( component is MonoBehaviour ) ( ( MonoBehaviour )component ).Send( "OnEnable" );
			}
			foreach( Transform child in transform.children.ToArray() ){
				if( child.gameObject.activeSelf ) child.gameObject.Enable();
			}
		}

		public T GetComponent< T >() where T : Component {
			return ( T )( Get( typeof( T ) ) ?? Add( typeof( T ) ) );
		}

		internal Component Get( Type type ) {
			return components.Find( component => type.IsInstanceOfType( component ) );
		}

		internal Component Add( Type type ) {
			Component component = ( Component )Activator.CreateInstance( type );
			component.gameObject = this;
			components.Add( component );
			MonoBehaviour behaviour = component as MonoBehaviour;
			if( behaviour != null ){
				MonoBehaviour.live.Add( behaviour );
				if( activeInHierarchy ) behaviour.Send( "OnEnable" );
			}
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent< T >() where T : Component {
			return gameObject.GetComponent< T >();
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3( 1 , 1 , 1 );
		public Vector3 eulerAngles;
		internal List< Transform > children = new List< Transform >();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if( parentTransform != null ) parentTransform.children.Remove( this );
				parentTransform = value;
				if( value != null ) value.children.Add( this );
			}
		}

		/// <summary>
		/// Follows a path such as "Musougiri/Text", making each child that isn't there, empty and
		/// active.
		/// </summary>
		public Transform Find( string path ) {
			Transform found = this;
			foreach( string childName in path.Split( '/' ) ){
				Transform child = found.children.Find( t => t.gameObject.name == childName );
				if( child == null ){
					child = new GameObject( childName ).transform;
					child.parent = found;
				}
				found = child;
			}
			return found;
		}
	}

	public class MonoBehaviour : Component {
		internal static List< MonoBehaviour > live = new List< MonoBehaviour >();

		// Unity calls OnEnable and Update by name, whatever their access.
		internal void Send( string message ) {
			MethodInfo method = GetType().GetMethod( message , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			if( method != null ) method.Invoke( this , null );
		}
	}

	public static class Time {
		public static float deltaTime;

		/// <summary>
		/// The host runs a frame: Update on every behaviour whose object is active in the hierarchy.
		/// </summary>
		public static void Frame( float seconds ) {
			deltaTime = seconds;
			foreach( MonoBehaviour behaviour in MonoBehaviour.live.ToArray() ){
				if( MonoBehaviour.live.Contains( behaviour ) && behaviour.gameObject.activeInHierarchy ) behaviour.Send( "Update" );
			}
		}
	}

	public static class Random {
		private static System.Random random = new System.Random();

		// The maximum is excluded.
		public static int Range( int min , int max ) {
			return random.Next( min , max );
		}

		public static float Range( float min , float max ) {
			return min + ( float )random.NextDouble() * ( max - min );
		}
	}

	public class AudioClip : Object {
	}

	public class Texture2D : Object {
	}
}
