/*
 * Buffers zoom-gesture updates between begin and end, then raises Zoomed once with their average
 * factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls;

namespace VELBELIO.People.Collection.Views.PeopleCollectionPedigreeView
{
	public class ZoomHandler
	{
		private readonly List<ZoomGestureEventArgs> _eventList = new List<ZoomGestureEventArgs>();

		public event Action<double> Zoomed;

		public void AddZoomEvent(ZoomGestureEventArgs eventArgs)
		{
			// The begin event itself is never stored, and the buffer is cleared at the end even
			// when nothing is subscribed.
			if (eventArgs.IsEnd)
			{
				if (Zoomed != null && _eventList.Count > 0)
				{
					Zoomed(_eventList.Average(zoomGestureEventArgse => zoomGestureEventArgse.ZoomFactor));
				}
				_eventList.Clear();
			}
			else if (!eventArgs.IsBegin)
			{
				_eventList.Add(eventArgs);
			}
		}
	}
}
