// Stand-in for Unity's UI, events and pointer input: the widgets keep their values and fire their events; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		private System.Action calls;

		public void AddListener(System.Action call)
		{
			calls += call;
		}

		public void Invoke()
		{
			if(calls != null)
			{
				calls();
			}
		}
	}

	public class UnityEvent<T0>
	{
		private System.Action<T0> calls;

		public void AddListener(System.Action<T0> call)
		{
			calls += call;
		}

		public void Invoke(T0 arg0)
		{
			if(calls != null)
			{
				calls(arg0);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public class EventSystem : MonoBehaviour
	{
	}

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class InputField : MonoBehaviour
	{
		private string current = string.Empty;
		public UnityEvent<string> onValueChanged = new UnityEvent<string>();

		public string text
		{
			get { return current; }
			set
			{
				if(current != value)
				{
					current = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}

	public class Dropdown : MonoBehaviour
	{
		public List<OptionData> options = new List<OptionData>();
		public UnityEvent<int> onValueChanged = new UnityEvent<int>();
		private int current;

		public int value
		{
			get { return current; }
			// Unity clamps the value to the options' range; this setter stores any number.
			set
			{
				if(current != value)
				{
					current = value;
					onValueChanged.Invoke(value);
				}
			}
		}

		public class OptionData
		{
			public string text;

			public OptionData(string text)
			{
				this.text = text;
			}
		}
	}

	public class Toggle : MonoBehaviour
	{
		/// <summary>
		/// A plain field here; Unity's Toggle also raises onValueChanged when isOn changes.
		/// </summary>
		public bool isOn;
	}

	public class Button : MonoBehaviour
	{
		public ColorBlock colors;
		public UnityEvent onClick = new UnityEvent();
	}

	public struct ColorBlock
	{
		public Color normalColor;
		public Color highlightedColor;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value;
	}
}
