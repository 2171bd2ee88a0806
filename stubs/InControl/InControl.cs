// replacement for the InControl input package: device profiles over the keyboard, devices that
// read their mappings every frame, the input manager, its scene component and the input module
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace InControl {
	public enum InputControlType {
		LeftStickX, LeftStickY, RightStickY,
		Action1, Action2, Action3, Action4,
		LeftBumper, RightBumper, Start, Select
	}

	public class InputControlMapping {
		public string Handle;
		public InputControlType Target;
		public InputControlSource Source;
	}

	public class UnityInputDeviceProfile {
		public string Name;
		public string Meta;
		public string[] SupportedPlatforms;
		/// <summary>
		/// Sensitivity and the dead zones are kept but never read in this stub; InControl applies
		/// them to the values it reads.
		/// </summary>
		public float Sensitivity = 1;
		public float LowerDeadZone;
		public float UpperDeadZone = 1;
		public InputControlMapping[] ButtonMappings = new InputControlMapping[ 0 ];
		public InputControlMapping[] AnalogMappings = new InputControlMapping[ 0 ];

		protected static InputControlSource KeyCodeButton( KeyCode key ) { return new KeyCodeSource( KeyCode.None, key ); }
		protected static InputControlSource KeyCodeAxis( KeyCode negative, KeyCode positive ) { return new KeyCodeSource( negative, positive ); }
	}

	// -1 while the negative key is held, +1 while the positive one is
	class KeyCodeSource : InputControlSource {
		private KeyCode negative, positive;
		public KeyCodeSource( KeyCode negative, KeyCode positive ) { this.negative = negative; this.positive = positive; }
		public float GetValue( InputDevice inputDevice ) { return ( Input.GetKey( positive ) ? 1 : 0 ) - ( Input.GetKey( negative ) ? 1 : 0 ); }
		public bool GetState( InputDevice inputDevice ) { return GetValue( inputDevice ) != 0; }
	}

	public class InputControl {
		private float last;
		public float Value { get; private set; }
		public bool IsPressed { get { return Value != 0; } }
		public bool WasPressed { get { return IsPressed && last == 0; } }

		internal void Set( float value ) {
			last = Value;
			Value = value;
		}
	}

	public class InputDevice {
		public string Name;
		private UnityInputDeviceProfile profile;
		private Dictionary<InputControlType, InputControl> controls = new Dictionary<InputControlType, InputControl>();

		public InputDevice( string name ) { Name = name; }
		public InputDevice( UnityInputDeviceProfile profile ) : this( profile.Name ) { this.profile = profile; }

		public InputControl GetControl( InputControlType type ) {
			InputControl control;
			if( !controls.TryGetValue( type, out control ) ) controls[ type ] = control = new InputControl();
			return control;
		}

		// reads the mappings into the controls, the strongest where several share one; true when
		// a control was pressed this frame
		internal bool Update() {
			Dictionary<InputControlType, float> values = new Dictionary<InputControlType, float>();
			if( profile != null ) {
				foreach( InputControlMapping m in profile.ButtonMappings ) Read( m, values );
				foreach( InputControlMapping m in profile.AnalogMappings ) Read( m, values );
			}
			bool used = false;
			foreach( InputControlType type in Enum.GetValues<InputControlType>() ) {
				float value;
				values.TryGetValue( type, out value );
				GetControl( type ).Set( value );
				used |= GetControl( type ).WasPressed;
			}
			return used;
		}

		private void Read( InputControlMapping m, Dictionary<InputControlType, float> values ) {
			float value = m.Source.GetValue( this ), old;
			if( !values.TryGetValue( m.Target, out old ) || Math.Abs( value ) > Math.Abs( old ) ) values[ m.Target ] = value;
		}
	}

	public static class InputManager {
		private static readonly InputDevice none = new InputDevice( "None" );
		private static List<InputDevice> devices = new List<InputDevice>();

		public static InputDevice ActiveDevice { get; private set; } = none;
		public static event Action<InputDevice> OnActiveDeviceChanged;

		public static void AttachDevice( InputDevice device ) {
			devices.Add( device );
			if( ActiveDevice == none ) SetActive( device );
		}

		// the last device used becomes the active one
		internal static void Update() {
			foreach( InputDevice device in devices.ToArray() ) {
				if( device.Update() && device != ActiveDevice ) SetActive( device );
			}
		}

		internal static void Reset() {
			devices.Clear();
			ActiveDevice = none;
		}

		private static void SetActive( InputDevice device ) {
			ActiveDevice = device;
			if( OnActiveDeviceChanged != null ) OnActiveDeviceChanged( device );
		}
	}

	// the scene's input manager: made first, so the devices are read before the other scripts
	public class InControlManager : MonoBehaviour {
		void Update() { InputManager.Update(); }
		void OnDestroy() { InputManager.Reset(); }
	}

	// the event system's input module: Action1 submits to the selection, Action2 cancels
	public class InControlInputModule : MonoBehaviour {
		/// <summary>
		/// Only submit and cancel are sent, from a plain MonoBehaviour; InControl's module is an
		/// input module that also moves the selection with the directions and handles the pointer.
		/// </summary>
		void Update() {
			EventSystem system = EventSystem.current;
			InputDevice device = InputManager.ActiveDevice;
			if( device.GetControl( InputControlType.Action1 ).WasPressed ) ExecuteEvents.Execute( system.currentSelectedGameObject, new BaseEventData( system ), ExecuteEvents.submitHandler );
			if( device.GetControl( InputControlType.Action2 ).WasPressed ) ExecuteEvents.Execute( system.currentSelectedGameObject, new BaseEventData( system ), ExecuteEvents.cancelHandler );
		}
	}
}
