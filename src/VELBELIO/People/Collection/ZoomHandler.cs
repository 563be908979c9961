/*
 * Collects the zoom updates that arrive between a gesture's begin and end, then raises Zoomed once
 * with their average zoom factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls;

namespace VELBELIO.People.Collection
{
	public class ZoomHandler
	{
		public event Action<double> Zoomed;

		public void AddZoomEvent( ZoomGestureEventArgs eventArgs )
		{
			if( eventArgs.IsEnd )
			{
				// If no updates came between begin and end, nothing is raised, since Average
				// throws on an empty sequence.
				if( Zoomed != null && _eventList.Count > 0 )
				{
					Zoomed( _eventList.Average( zoomGestureEventArgse => zoomGestureEventArgse.ZoomFactor ) );
				}
				_eventList.Clear();
			}
			else if( !eventArgs.IsBegin )
			{
				_eventList.Add( eventArgs );
			}
		}

		private List<ZoomGestureEventArgs> _eventList = new List<ZoomGestureEventArgs>();
	}
}
