/*
 * Receives the IMediaHost calls a COM source makes on an advised sink and forwards each one to its
 * matching delegate field, returning without effect when that field is null.
 * IMediaHost_EventProvider fills one delegate per helper and stores the Advise cookie in
 * m_dwCookie for the later Unadvise.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class IMediaHost_SinkHelper : IMediaHost
	{
		public IMediaHost_getMediaPlayerEventHandler m_getMediaPlayerDelegate;

		public IMediaHost_playURLEventHandler m_playURLDelegate;

		public IMediaHost_addProxyEventHandler m_addProxyDelegate;

		public IMediaHost_removeProxyEventHandler m_removeProxyDelegate;

		public int m_dwCookie;

		public void getMediaPlayer(ref object ppPlayer)
		{
			if (this.m_getMediaPlayerDelegate != null)
			{
				// ppPlayer passes through by reference, so a value the handler assigns goes back
				// to the COM caller.
				this.m_getMediaPlayerDelegate(ref ppPlayer);
			}
		}

		public void playURL(string bstrURL, string bstrMIME)
		{
			if (this.m_playURLDelegate != null)
			{
				this.m_playURLDelegate(bstrURL, bstrMIME);
			}
		}

		public void addProxy(object pProxy)
		{
			if (this.m_addProxyDelegate != null)
			{
				this.m_addProxyDelegate(pProxy);
			}
		}

		public void removeProxy(object pProxy)
		{
			if (this.m_removeProxyDelegate != null)
			{
				this.m_removeProxyDelegate(pProxy);
			}
		}

		internal IMediaHost_SinkHelper()
		{
		}
	}
}
