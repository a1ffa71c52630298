using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;
using System.Threading;

namespace BrowseUI
{
	/// <summary>
	/// Connects managed delegates to the four notifications a COM source raises through _mbEvents.
	/// The connection point is looked up on the first add. Each add then advises a fresh
	/// _mbEvents_SinkHelper that holds only that handler and records its cookie. A remove unadvises
	/// one matching helper, and removing the last releases the connection point and drops the list,
	/// so a later add reconnects. Every add, remove and Dispose takes a monitor lock on the
	/// provider first.
	/// </summary>
	internal sealed class _mbEvents_EventProvider : _mbEvents_Event, IDisposable
	{
		/// <summary>
		/// Kept from construction onward; every Init, including the one after a full teardown,
		/// queries it again.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Helpers in advise order, each carrying one handler and its cookie; the list is null
		/// whenever m_ConnectionPoint is null.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for the _mbEvents interface GUID and starts an empty helper
		/// list; it is reached only under the lock, with no connection point held.
		/// </summary>
		private void Init()
		{
			Guid riid = typeof(_mbEvents).GUID;
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// No connection is made here; the cast queries the COM object for
		/// IConnectionPointContainer and throws InvalidCastException if the object lacks it.
		/// </summary>
		public _mbEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		public void add_OnOpenStateChange(_mbEvents_OnOpenStateChangeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// Covers both the first subscription and the first one after the last handler was
				// removed.
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_mbEvents_SinkHelper _mbEvents_SinkHelper = new _mbEvents_SinkHelper();
				int cookie = 0;
				// Remove and Dispose later pass this cookie to Unadvise; if Advise throws, the
				// helper is not kept.
				this.m_ConnectionPoint.Advise(_mbEvents_SinkHelper, out cookie);
				_mbEvents_SinkHelper.m_dwCookie = cookie;
				// Only this event's field is set, so the helper ignores the other three
				// notifications.
				_mbEvents_SinkHelper.m_OnOpenStateChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(_mbEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Example: with OnOpenStateChange handler A and OnShow handler B added, removing A finds
		/// it at index 0 with count 2, unadvises it and keeps the connection point; a later
		/// remove_OnShow(B) sees count 1 and tears the connection down.
		/// </summary>
		public void remove_OnOpenStateChange(_mbEvents_OnOpenStateChangeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// No list means nothing is advised, so the removal does nothing; an unmatched
				// handler also changes nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_mbEvents_SinkHelper _mbEvents_SinkHelper = (_mbEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// Equal delegates share target and method, and the break after the first
						// match means each call undoes one add.
						if (_mbEvents_SinkHelper.m_OnOpenStateChangeDelegate != null && _mbEvents_SinkHelper.m_OnOpenStateChangeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(_mbEvents_SinkHelper.m_dwCookie);
							// count was taken before RemoveAt. So with count 1, the sink just
							// removed was the only one and the list is now empty.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Identical to add_OnOpenStateChange apart from the helper field it fills.
		/// </summary>
		public void add_OnPlayStateChange(_mbEvents_OnPlayStateChangeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_mbEvents_SinkHelper _mbEvents_SinkHelper = new _mbEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(_mbEvents_SinkHelper, out cookie);
				_mbEvents_SinkHelper.m_dwCookie = cookie;
				_mbEvents_SinkHelper.m_OnPlayStateChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(_mbEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnPlayStateChange(_mbEvents_OnPlayStateChangeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_mbEvents_SinkHelper _mbEvents_SinkHelper = (_mbEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// Helpers made for other notifications hold null here and are passed over.
						if (_mbEvents_SinkHelper.m_OnPlayStateChangeDelegate != null && _mbEvents_SinkHelper.m_OnPlayStateChangeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(_mbEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_OnShow(_mbEvents_OnShowEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_mbEvents_SinkHelper _mbEvents_SinkHelper = new _mbEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(_mbEvents_SinkHelper, out cookie);
				_mbEvents_SinkHelper.m_dwCookie = cookie;
				_mbEvents_SinkHelper.m_OnShowDelegate = handler;
				this.m_aEventSinkHelpers.Add(_mbEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnShow(_mbEvents_OnShowEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_mbEvents_SinkHelper _mbEvents_SinkHelper = (_mbEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (_mbEvents_SinkHelper.m_OnShowDelegate != null && _mbEvents_SinkHelper.m_OnShowDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(_mbEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern, filling the OnHide field.
		/// </summary>
		public void add_OnHide(_mbEvents_OnHideEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_mbEvents_SinkHelper _mbEvents_SinkHelper = new _mbEvents_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(_mbEvents_SinkHelper, out cookie);
				_mbEvents_SinkHelper.m_dwCookie = cookie;
				_mbEvents_SinkHelper.m_OnHideDelegate = handler;
				this.m_aEventSinkHelpers.Add(_mbEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnHide(_mbEvents_OnHideEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_mbEvents_SinkHelper _mbEvents_SinkHelper = (_mbEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// The count read before the loop bounds it; since every match breaks out
						// at once, the shrinking list is never indexed past its end.
						if (_mbEvents_SinkHelper.m_OnHideDelegate != null && _mbEvents_SinkHelper.m_OnHideDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(_mbEvents_SinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Unadvises every sink still advised and releases the connection point, as the last removal
		/// does, so a later add advises again.
		/// </summary>
		public void Dispose()
		{
			Monitor.Enter(this);
			try
			{
				// Skipped when nothing is connected, leaving only SuppressFinalize to run.
				if (this.m_ConnectionPoint != null)
				{
					foreach (_mbEvents_SinkHelper _mbEvents_SinkHelper in this.m_aEventSinkHelpers)
					{
						// Cookies are unadvised in list order before the single release below.
						this.m_ConnectionPoint.Unadvise(_mbEvents_SinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					this.m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
			GC.SuppressFinalize(this);
		}
	}
}
