// Stand-in for Unity's UI and event types: only what src/ and the example use. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { listeners.ForEach(l => l()); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour { }

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Behaviour
	{
		public float minValue = 0;
		public float maxValue = 1;
		float current;
		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}
}
