using System;
using System.Reflection;
using System.Runtime.InteropServices;
using BrowseUI;

namespace Example
{
	/// <summary>
	/// Plays the URL/MIME pairs of its arguments through the behavior, prints each event and host
	/// call that comes back, then what MediaItem and playlistInfo tell of the playlist.
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length == 0 || args.Length % 2 != 0)
			{
				Console.WriteLine("usage: Example.exe URL MIME [URL MIME ...]");
				return 1;
			}
			MediaBehavior behavior = new MediaBehavior();
			_mbEvents_Event events = (_mbEvents_Event)Program.Provider(typeof(_mbEvents_Event), behavior);
			IMediaHost_Event host = (IMediaHost_Event)Program.Provider(typeof(IMediaHost_Event), behavior);
			_mbEvents_OnOpenStateChangeEventHandler onOpenStateChange = () => Console.WriteLine("OnOpenStateChange");
			_mbEvents_OnPlayStateChangeEventHandler onPlayStateChange = () => Console.WriteLine("OnPlayStateChange");
			_mbEvents_OnShowEventHandler onShow = () => Console.WriteLine("OnShow");
			_mbEvents_OnHideEventHandler onHide = () => Console.WriteLine("OnHide");
			IMediaHost_getMediaPlayerEventHandler getMediaPlayer = (ref object ppPlayer) => Console.WriteLine("getMediaPlayer({0})", ppPlayer ?? "null");
			IMediaHost_playURLEventHandler playURL = (url, mime) => Console.WriteLine("playURL({0}, {1})", url, mime);
			IMediaHost_addProxyEventHandler addProxy = proxy => Console.WriteLine("addProxy({0}), the behavior: {1}", proxy, proxy == behavior);
			IMediaHost_removeProxyEventHandler removeProxy = proxy => Console.WriteLine("removeProxy({0}), the behavior: {1}", proxy, proxy == behavior);
			events.add_OnOpenStateChange(onOpenStateChange);
			events.add_OnPlayStateChange(onPlayStateChange);
			events.add_OnShow(onShow);
			events.add_OnHide(onHide);
			host.add_getMediaPlayer(getMediaPlayer);
			host.add_playURL(playURL);
			host.add_addProxy(addProxy);
			host.add_removeProxy(removeProxy);

			for (int i = 0; i < args.Length; i += 2)
			{
				behavior.playURL(args[i], args[i + 1]);
			}
			behavior.playNext();
			behavior.stop();
			IContentProxy contentProxy = (IContentProxy)behavior;
			contentProxy.OnCreatedPlayer();
			contentProxy.fireEvent(contentProxyEvent.OnShow);
			contentProxy.fireEvent(contentProxyEvent.OnHide);
			contentProxy.detachPlayer();
			MediaItem item = new MediaItem();
			Program.Describe("MediaItem", item.getAttributeName, item.getItemInfo);
			playlistInfo playlist = new playlistInfo();
			Program.Describe("playlistInfo", playlist.getAttributeName, playlist.getItemInfo);

			events.remove_OnOpenStateChange(onOpenStateChange);
			events.remove_OnPlayStateChange(onPlayStateChange);
			events.remove_OnShow(onShow);
			events.remove_OnHide(onHide);
			host.remove_getMediaPlayer(getMediaPlayer);
			host.remove_playURL(playURL);
			host.remove_addProxy(addProxy);
			host.remove_removeProxy(removeProxy);
			return 0;
		}

		/// <summary>
		/// The step that the .NET runtime takes on Windows when a COM event is subscribed, and Mono
		/// cannot: it creates the provider that the event interface names, for this source.
		/// </summary>
		private static object Provider(Type eventInterface, object source)
		{
			ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)eventInterface.GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
			return Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { source }, null);
		}

		/// <summary>
		/// Prints each attribute, name and value, until the index runs out (E_INVALIDARG).
		/// </summary>
		private static void Describe(string title, Func<int, string> name, Func<string, string> info)
		{
			try
			{
				for (int i = 0; ; i++)
				{
					string attribute = name(i);
					Console.WriteLine("{0} {1}: {2}", title, attribute, info(attribute));
				}
			}
			catch (ArgumentException)
			{
			}
		}
	}
}
