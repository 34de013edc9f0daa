/*
 * Raises a Tick event every 250 ms, carrying a quarter counter that cycles 1, 2, 3, 0; the event
 * is marshalled to the dial form's thread when that form exists.
 */
namespace UCClientUI
{
	using System;
	using System.Threading;

	public class RingTimerClass
	{
		public event TickEventHandler Tick;

		public delegate void TickEventHandler(int Quarter);

		public RingTimerClass()
		{
			RingTimer = new System.Threading.Timer(RingTimer_Tick, 0, 250, 250);
		}

		private Timer RingTimer;
		internal int Quarter;
		/// <summary>
		/// Set while a tick is being handled, so overlapping timer callbacks are dropped rather
		/// than run together.
		/// </summary>
		private bool static_RingTimer_Tick_inRout;

		public delegate void Delegate_RingTimerEvent();

		private void RingTimer_Tick(object state)
		{

			if (static_RingTimer_Tick_inRout)
			{
				return;
			}

			static_RingTimer_Tick_inRout = true;

			Quarter += 1;
			if (Quarter >= 4)
			{
				Quarter = 0;
			}

			if ((UCClientUI.UCClientUi.gfrmDial != null))
			{
				try
				{
					// BeginInvoke only queues RingTimerEvent, which reads Quarter when it runs, so
					// the flag is cleared before the handlers execute.
					UCClientUI.UCClientUi.gfrmDial.BeginInvoke(new Delegate_RingTimerEvent(RingTimerEvent));
				}
				catch (Exception)
				{
				}
			}
			else
			{
				if (Tick != null)
				{
					// Without the dial form, handlers run on the timer's thread-pool thread.
					Tick(Quarter);
				}
			}
			static_RingTimer_Tick_inRout = false;
		}

		public void RingTimerEvent()
		{
			if (Tick != null)
			{
				Tick(Quarter);
			}
		}

		public TickEventHandler AttachEvent(TickEventHandler _Delegate)
		{
			Tick += _Delegate;
			return _Delegate;
		}

		public void DetachEvent(TickEventHandler _Delegate)
		{
			Tick -= _Delegate;
		}
	}
}
