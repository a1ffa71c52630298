/*
 * Lets managed code subscribe delegates to the calls a COM source makes on IMediaHost. The first
 * add looks up the source's IMediaHost connection point. Each add then advises a new sink helper
 * that carries just that delegate, and keeps the helper in a list. A remove unadvises the first
 * helper holding an equal delegate, and removing the last one releases the connection point so the
 * next add looks it up again. Add, remove and Dispose all lock on the provider, so the connection
 * point and the list change together.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;
using System.Threading;

namespace BrowseUI
{
	internal sealed class IMediaHost_EventProvider : IMediaHost_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and kept for the provider's life, so Init can look the
		/// connection point up again after each full teardown.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Sink helpers in advise order, one per added handler; Init creates the list together with
		/// the connection point, and every teardown nulls both.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Callers run this under the lock and only while m_ConnectionPoint is null; the lookup is
		/// keyed by IMediaHost's interface GUID.
		/// </summary>
		private void Init()
		{
			Guid riid = typeof(IMediaHost).GUID;
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Only casts the container, which on a COM object is an interface query; nothing is
		/// advised until the first add.
		/// </summary>
		public IMediaHost_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		public void add_getMediaPlayer(IMediaHost_getMediaPlayerEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// Connects here both on the very first add and on the first add after the last
				// handler was removed.
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// Each handler gets its own helper whose other three delegate fields stay null, so
				// the helper forwards only this one call.
				IMediaHost_SinkHelper iMediaHost_SinkHelper = new IMediaHost_SinkHelper();
				int cookie = 0;
				// If Advise throws, the helper is never stored, and the exception leaves after the
				// finally block releases the lock.
				this.m_ConnectionPoint.Advise(iMediaHost_SinkHelper, out cookie);
				iMediaHost_SinkHelper.m_dwCookie = cookie;
				iMediaHost_SinkHelper.m_getMediaPlayerDelegate = handler;
				this.m_aEventSinkHelpers.Add(iMediaHost_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Example: after add_getMediaPlayer(A) and then add_getMediaPlayer(B), removing A matches
		/// at index 0 with count 2, unadvises A's cookie and keeps the connection point; removing B
		/// then sees count 1 and releases it.
		/// </summary>
		public void remove_getMediaPlayer(IMediaHost_getMediaPlayerEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// A null list means nothing is advised, so the call does nothing; a handler with
				// no match likewise changes nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IMediaHost_SinkHelper iMediaHost_SinkHelper = (IMediaHost_SinkHelper)this.m_aEventSinkHelpers[i];
						// Delegate equality compares target and method, and the loop stops at the
						// first match, so a handler added twice needs two removes.
						if (iMediaHost_SinkHelper.m_getMediaPlayerDelegate != null && iMediaHost_SinkHelper.m_getMediaPlayerDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iMediaHost_SinkHelper.m_dwCookie);
							// count is taken before RemoveAt, so count 1 means the list is now
							// empty.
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
		/// Same steps as add_getMediaPlayer, with the handler placed in the helper's playURL field.
		/// </summary>
		public void add_playURL(IMediaHost_playURLEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IMediaHost_SinkHelper iMediaHost_SinkHelper = new IMediaHost_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iMediaHost_SinkHelper, out cookie);
				iMediaHost_SinkHelper.m_dwCookie = cookie;
				iMediaHost_SinkHelper.m_playURLDelegate = handler;
				this.m_aEventSinkHelpers.Add(iMediaHost_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_playURL(IMediaHost_playURLEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IMediaHost_SinkHelper iMediaHost_SinkHelper = (IMediaHost_SinkHelper)this.m_aEventSinkHelpers[i];
						// Only the playURL field is compared, so an equal delegate added for
						// another IMediaHost call stays advised.
						if (iMediaHost_SinkHelper.m_playURLDelegate != null && iMediaHost_SinkHelper.m_playURLDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iMediaHost_SinkHelper.m_dwCookie);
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
		/// Same steps again, filling the addProxy field.
		/// </summary>
		public void add_addProxy(IMediaHost_addProxyEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IMediaHost_SinkHelper iMediaHost_SinkHelper = new IMediaHost_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iMediaHost_SinkHelper, out cookie);
				iMediaHost_SinkHelper.m_dwCookie = cookie;
				iMediaHost_SinkHelper.m_addProxyDelegate = handler;
				this.m_aEventSinkHelpers.Add(iMediaHost_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_addProxy(IMediaHost_addProxyEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IMediaHost_SinkHelper iMediaHost_SinkHelper = (IMediaHost_SinkHelper)this.m_aEventSinkHelpers[i];
						// Helpers added for other calls have a null addProxy field and are
						// skipped.
						if (iMediaHost_SinkHelper.m_addProxyDelegate != null && iMediaHost_SinkHelper.m_addProxyDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iMediaHost_SinkHelper.m_dwCookie);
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
		/// Same steps, filling the removeProxy field.
		/// </summary>
		public void add_removeProxy(IMediaHost_removeProxyEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IMediaHost_SinkHelper iMediaHost_SinkHelper = new IMediaHost_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(iMediaHost_SinkHelper, out cookie);
				iMediaHost_SinkHelper.m_dwCookie = cookie;
				iMediaHost_SinkHelper.m_removeProxyDelegate = handler;
				this.m_aEventSinkHelpers.Add(iMediaHost_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_removeProxy(IMediaHost_removeProxyEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IMediaHost_SinkHelper iMediaHost_SinkHelper = (IMediaHost_SinkHelper)this.m_aEventSinkHelpers[i];
						if (iMediaHost_SinkHelper.m_removeProxyDelegate != null && iMediaHost_SinkHelper.m_removeProxyDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iMediaHost_SinkHelper.m_dwCookie);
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
				// A provider that was never added to, or was already emptied by removes, has
				// nothing to unadvise and goes straight to SuppressFinalize.
				if (this.m_ConnectionPoint != null)
				{
					foreach (IMediaHost_SinkHelper iMediaHost_SinkHelper in this.m_aEventSinkHelpers)
					{
						this.m_ConnectionPoint.Unadvise(iMediaHost_SinkHelper.m_dwCookie);
					}
					// Released only after every cookie is unadvised, since Unadvise goes through
					// this connection point.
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
