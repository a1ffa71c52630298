/*
 * Binds a creatable COM class to managed code. Every member is extern with no managed body, so
 * each call goes to the COM object created from the class GUID. The class implements
 * IMediaBehavior and IContentProxy directly and names _mbEvents and IMediaHost as its event source
 * interfaces. Its add_ and remove_ members have the same signatures as the ones
 * _mbEvents_EventProvider and IMediaHost_EventProvider implement, which subscribe handlers through
 * connection points.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace BrowseUI
{
	/// <summary>
	/// ComSourceInterfaces takes the source interface names as one string; each name ends with a
	/// null character, and the list ends with a second one.
	/// </summary>
	[ComImport, Guid("BB24BBFF-1EEC-422B-A397-EDBC31FB3A56"), ComSourceInterfaces("BrowseUI._mbEvents\0BrowseUI.IMediaHost\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class MediaBehaviorClass : IMediaBehavior, MediaBehavior, _mbEvents_Event, IContentProxy, IMediaHost_Event
	{
		/// <summary>
		/// These DispIds repeat those of IMediaBehavior, whose three methods these members
		/// implement.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void playURL([MarshalAs(UnmanagedType.BStr)] string bstrURL, [MarshalAs(UnmanagedType.BStr)] string bstrMIME);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern void stop();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern void playNext();

		/// <summary>
		/// OnCreatedPlayer, fireEvent and detachPlayer implement IContentProxy, which is
		/// vtable-only, so they carry no DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreatedPlayer();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void fireEvent(contentProxyEvent @event);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void detachPlayer();

		/// <summary>
		/// From here down, add_ and remove_ pairs implement _mbEvents_Event, one pair for each
		/// _mbEvents notification.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnOpenStateChange(_mbEvents_OnOpenStateChangeEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnOpenStateChange(_mbEvents_OnOpenStateChangeEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnPlayStateChange(_mbEvents_OnPlayStateChangeEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnPlayStateChange(_mbEvents_OnPlayStateChangeEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnShow(_mbEvents_OnShowEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnShow(_mbEvents_OnShowEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnHide(_mbEvents_OnHideEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnHide(_mbEvents_OnHideEventHandler handler);

		/// <summary>
		/// The IMediaHost pairs follow. add_playURL subscribes a handler to playURL calls from the
		/// source, unlike the playURL method above, which makes an outgoing call on the object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_getMediaPlayer(IMediaHost_getMediaPlayerEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_getMediaPlayer(IMediaHost_getMediaPlayerEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_playURL(IMediaHost_playURLEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_playURL(IMediaHost_playURLEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_addProxy(IMediaHost_addProxyEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_addProxy(IMediaHost_addProxyEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_removeProxy(IMediaHost_removeProxyEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_removeProxy(IMediaHost_removeProxyEventHandler handler);
	}
}
