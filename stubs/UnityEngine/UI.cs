// stand-in for Unity's UI, event system and events: selection, submit and cancel go to the
// handlers on the selected object; nothing is drawn
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events {
	public delegate void UnityAction<T0>( T0 arg0 );

	[Serializable]
	public class UnityEvent<T0> {
		private List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener( UnityAction<T0> call ) { calls.Add( call ); }
		public void Invoke( T0 arg0 ) {
			foreach( UnityAction<T0> call in calls.ToArray() ) call( arg0 );
		}
	}
}

namespace UnityEngine.EventSystems {
	public class BaseEventData {
		public BaseEventData( EventSystem eventSystem ) { }
		public bool used { get; private set; }
		public void Use() { used = true; }
	}

	public interface IEventSystemHandler { }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit( BaseEventData eventData ); }
	public interface ICancelHandler : IEventSystemHandler { void OnCancel( BaseEventData eventData ); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect( BaseEventData eventData ); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect( BaseEventData eventData ); }

	public class EventSystem : MonoBehaviour {
		public static EventSystem current { get; set; }
		public GameObject currentSelectedGameObject { get; private set; }

		void OnEnable() { current = this; }

		public void SetSelectedGameObject( GameObject selected ) {
			if( selected == currentSelectedGameObject ) return;
			ExecuteEvents.Execute( currentSelectedGameObject, new BaseEventData( this ), ExecuteEvents.deselectHandler );
			currentSelectedGameObject = selected;
			ExecuteEvents.Execute( selected, new BaseEventData( this ), ExecuteEvents.selectHandler );
		}
	}

	public static class ExecuteEvents {
		public delegate void EventFunction<T1>( T1 handler, BaseEventData eventData );

		public static EventFunction<ISubmitHandler> submitHandler = ( h, e ) => h.OnSubmit( e );
		public static EventFunction<ICancelHandler> cancelHandler = ( h, e ) => h.OnCancel( e );
		public static EventFunction<ISelectHandler> selectHandler = ( h, e ) => h.OnSelect( e );
		public static EventFunction<IDeselectHandler> deselectHandler = ( h, e ) => h.OnDeselect( e );

		// sends the event to each enabled handler on an active target
		public static bool Execute<T>( GameObject target, BaseEventData eventData, EventFunction<T> functor ) where T : IEventSystemHandler {
			if( !target || !target.activeInHierarchy ) return false;
			bool handled = false;
			foreach( Component c in target.components.ToArray() ) {
				Behaviour b = c as Behaviour;
				if( c is T && b != null && b.enabled ) {
					functor( (T)(object)c, eventData );
					handled = true;
				}
			}
			return handled;
		}
	}

	public enum EventTriggerType { Select }

	public class EventTrigger : MonoBehaviour, ISelectHandler {
		[Serializable]
		public class TriggerEvent : UnityEvent<BaseEventData> { }

		[Serializable]
		public class Entry {
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		public void OnSelect( BaseEventData eventData ) {
			foreach( Entry e in triggers ) {
				if( e.eventID == EventTriggerType.Select ) e.callback.Invoke( eventData );
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Selectable : MonoBehaviour, ISelectHandler, IDeselectHandler {
		public virtual void OnSelect( BaseEventData eventData ) { }
		public virtual void OnDeselect( BaseEventData eventData ) { }
	}

	public class Toggle : Selectable {
		public Graphic graphic;
		public ToggleGroup group;
		private bool on;

		// turning one on turns the rest of its group off
		public bool isOn {
			get { return on; }
			set {
				// The graphic is untouched and no value-changed event fires, while Unity's Toggle
				// fades the graphic with isOn and raises onValueChanged.
				on = value;
				if( on && group != null ) group.TurnOthersOff( this );
			}
		}
	}

	public class ToggleGroup : MonoBehaviour {
		internal void TurnOthersOff( Toggle on ) {
			// Also reaches grouped toggles on inactive objects, while Unity's group holds only
			// toggles registered while enabled.
			foreach( GameObject go in Host.objects ) {
				foreach( Component c in go.components ) {
					Toggle t = c as Toggle;
					if( t != null && t != on && t.group == this ) t.isOn = false;
				}
			}
		}
	}

	/// <summary>
	/// Lays nothing out, so children keep the positions set on them, while Unity arranges them in
	/// cells.
	/// </summary>
	public class GridLayoutGroup : MonoBehaviour { }
}
