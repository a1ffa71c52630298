/*
 * Acts as the dispatch sink that the COM source calls for _mbEvents. Each notification method
 * invokes its delegate field if set and otherwise returns. _mbEvents_EventProvider sets one
 * delegate per helper and keeps the Advise cookie in m_dwCookie for Unadvise.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class _mbEvents_SinkHelper : _mbEvents
	{
		public _mbEvents_OnOpenStateChangeEventHandler m_OnOpenStateChangeDelegate;

		public _mbEvents_OnPlayStateChangeEventHandler m_OnPlayStateChangeDelegate;

		public _mbEvents_OnShowEventHandler m_OnShowDelegate;

		public _mbEvents_OnHideEventHandler m_OnHideDelegate;

		public int m_dwCookie;

		public void OnOpenStateChange()
		{
			if (this.m_OnOpenStateChangeDelegate != null)
			{
				this.m_OnOpenStateChangeDelegate();
			}
		}

		public void OnPlayStateChange()
		{
			if (this.m_OnPlayStateChangeDelegate != null)
			{
				this.m_OnPlayStateChangeDelegate();
			}
		}

		public void OnShow()
		{
			if (this.m_OnShowDelegate != null)
			{
				this.m_OnShowDelegate();
			}
		}

		public void OnHide()
		{
			if (this.m_OnHideDelegate != null)
			{
				this.m_OnHideDelegate();
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly, such as the event provider, can create helpers.
		/// </summary>
		internal _mbEvents_SinkHelper()
		{
		}
	}
}
