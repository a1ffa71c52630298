/*
 * Runs MediaBehavior, MediaItem and playlistInfo through xUnit facts. Each test creates a
 * behavior, gets an event interface for it from Provider, and adds handlers that record into a
 * local list or counter. It then drives the behavior through its own methods or through
 * IContentProxy and compares what was recorded. A handler sees only the calls made while it is
 * added, so each test adds its handlers before the calls they must observe. Playlist figures are
 * checked against a count read at the start of the test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using BrowseUI;
using Xunit;

namespace BrowseUI.Tests
{
	/// <summary>
	/// Each job through the classes as a caller creates them, with the event providers created as
	/// the .NET runtime does on Windows. The stand-in's playlist is process-wide, so each test
	/// asserts on what it played itself.
	/// </summary>
	public class MediaBehaviorTests
	{
		/// <summary>
		/// The one step that the runtime takes and Mono cannot: it creates the provider that the
		/// event interface names, for this source.
		/// </summary>
		private static T Provider<T>(object source)
		{
			// Element [0] is taken without a check, so a T that lacks ComEventInterfaceAttribute
			// throws IndexOutOfRangeException here.
			ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)typeof(T).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
			// NonPublic lets a provider whose constructor is not public still be built; the single
			// argument is the source whose events the provider advises.
			return (T)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { source }, null);
		}

		[Fact]
		public void PlayUrlPlayNextAndStopReachTheHostAndTheStateHandlers()
		{
			MediaBehavior behavior = new MediaBehavior();
			List<string> calls = new List<string>();
			MediaBehaviorTests.Provider<IMediaHost_Event>(behavior).add_playURL((url, mime) => calls.Add(url + " " + mime));
			_mbEvents_Event events = MediaBehaviorTests.Provider<_mbEvents_Event>(behavior);
			events.add_OnOpenStateChange(() => calls.Add("open"));
			events.add_OnPlayStateChange(() => calls.Add("play"));

			behavior.playURL("http://localhost/1.mp3", "audio/mpeg");
			behavior.playURL("http://localhost/2.wav", "audio/wav");
			behavior.playNext();
			behavior.stop();

			// Each playURL reaches the host first and then raises open and play; playNext and stop
			// each add one more play, for eight entries in this order.
			Assert.Equal(new[] { "http://localhost/1.mp3 audio/mpeg", "open", "play", "http://localhost/2.wav audio/wav", "open", "play", "play", "play" }, calls);
		}

		[Fact]
		public void FireEventRunsOnlyThatEventsHandlerUntilItIsRemoved()
		{
			MediaBehavior behavior = new MediaBehavior();
			_mbEvents_Event events = MediaBehaviorTests.Provider<_mbEvents_Event>(behavior);
			List<contentProxyEvent> fired = new List<contentProxyEvent>();
			_mbEvents_OnOpenStateChangeEventHandler open = () => fired.Add(contentProxyEvent.OnOpenStateChange);
			_mbEvents_OnPlayStateChangeEventHandler play = () => fired.Add(contentProxyEvent.OnPlayStateChange);
			_mbEvents_OnShowEventHandler show = () => fired.Add(contentProxyEvent.OnShow);
			_mbEvents_OnHideEventHandler hide = () => fired.Add(contentProxyEvent.OnHide);
			events.add_OnOpenStateChange(open);
			events.add_OnPlayStateChange(play);
			events.add_OnShow(show);
			events.add_OnHide(hide);
			contentProxyEvent[] all = { contentProxyEvent.OnOpenStateChange, contentProxyEvent.OnPlayStateChange, contentProxyEvent.OnShow, contentProxyEvent.OnHide };

			foreach (contentProxyEvent e in all)
			{
				fired.Clear();
				((IContentProxy)behavior).fireEvent(e);
				// Assert.Single fails on zero or on several entries, so this checks that fireEvent
				// runs the matching handler and no other.
				Assert.Equal(e, Assert.Single(fired));
			}
			events.remove_OnOpenStateChange(open);
			events.remove_OnPlayStateChange(play);
			events.remove_OnShow(show);
			events.remove_OnHide(hide);
			fired.Clear();
			foreach (contentProxyEvent e in all)
			{
				((IContentProxy)behavior).fireEvent(e);
			}

			Assert.Empty(fired);
		}

		[Fact]
		public void OnCreatedPlayerAndDetachPlayerCallTheHostWithTheBehavior()
		{
			MediaBehavior behavior = new MediaBehavior();
			IMediaHost_Event host = MediaBehaviorTests.Provider<IMediaHost_Event>(behavior);
			List<object> calls = new List<object>();
			IMediaHost_getMediaPlayerEventHandler getMediaPlayer = (ref object ppPlayer) => calls.Add("getMediaPlayer");
			IMediaHost_addProxyEventHandler addProxy = proxy => calls.Add(proxy);
			// The array wrapper lets the asserts tell removeProxy from addProxy, since both
			// receive the same behavior object.
			IMediaHost_removeProxyEventHandler removeProxy = proxy => calls.Add(new[] { proxy });
			host.add_getMediaPlayer(getMediaPlayer);
			host.add_addProxy(addProxy);
			host.add_removeProxy(removeProxy);

			((IContentProxy)behavior).OnCreatedPlayer();
			((IContentProxy)behavior).detachPlayer();
			host.remove_getMediaPlayer(getMediaPlayer);
			host.remove_addProxy(addProxy);
			host.remove_removeProxy(removeProxy);
			((IContentProxy)behavior).OnCreatedPlayer();
			((IContentProxy)behavior).detachPlayer();

			// Only three entries, because the second OnCreatedPlayer and detachPlayer run after
			// every handler is removed. OnCreatedPlayer gives getMediaPlayer and then addProxy,
			// and detachPlayer gives removeProxy.
			Assert.Equal(3, calls.Count);
			Assert.Equal("getMediaPlayer", calls[0]);
			Assert.Same(behavior, calls[1]);
			Assert.Same(behavior, ((object[])calls[2])[0]);
		}

		[Fact]
		public void MediaItemAndPlaylistInfoDescribeWhatWasPlayed()
		{
			MediaBehavior behavior = new MediaBehavior();
			playlistInfo playlist = new playlistInfo();
			// The count is read before playing because the playlist is shared across the process,
			// so other tests may already have added items.
			int count = int.Parse(playlist.getItemInfo("count"));

			behavior.playURL("http://localhost/3.ogg", "audio/ogg");
			MediaItem item = new MediaItem();

			Assert.Equal(new[] { "URL", "MIME" }, new[] { item.getAttributeName(0), item.getAttributeName(1) });
			Assert.Equal(new[] { "http://localhost/3.ogg", "audio/ogg" }, new[] { item.getItemInfo("URL"), item.getItemInfo("MIME") });
			Assert.Equal(new[] { "count", "index" }, new[] { playlist.getAttributeName(0), playlist.getAttributeName(1) });
			// If count was 5 before, then after one playURL count reads "6" and index reads "5",
			// the zero-based position of the item just played.
			Assert.Equal(new[] { (count + 1).ToString(), count.ToString() }, new[] { playlist.getItemInfo("count"), playlist.getItemInfo("index") });
		}

		[Fact]
		public void EachAddRunsTheHandlerOnceMoreAndEachRemoveOnceLess()
		{
			MediaBehavior behavior = new MediaBehavior();
			_mbEvents_Event events = MediaBehaviorTests.Provider<_mbEvents_Event>(behavior);
			int shown = 0;
			_mbEvents_OnShowEventHandler show = () => shown++;

			// Removing a handler that was never added changes nothing, and no call fails.
			events.remove_OnShow(show);
			events.add_OnShow(show);
			events.add_OnShow(show);
			// A new lambda is a different delegate, so this removes nothing; the two adds of show
			// make one fire count 2.
			events.remove_OnShow(() => shown += 100);
			((IContentProxy)behavior).fireEvent(contentProxyEvent.OnShow);
			Assert.Equal(2, shown);
			events.remove_OnShow(show);
			((IContentProxy)behavior).fireEvent(contentProxyEvent.OnShow);
			// One remove drops one of the two sinks, so the fire adds 1 for a total of 3.
			Assert.Equal(3, shown);
			events.remove_OnShow(show);
			((IContentProxy)behavior).fireEvent(contentProxyEvent.OnShow);
			// The second remove drops the last sink, so the fire adds nothing.
			Assert.Equal(3, shown);
		}

		[Fact]
		public void RemovingTheLastHandlerReleasesThePointAndALaterAddAdvisesAgain()
		{
			MediaBehavior behavior = new MediaBehavior();
			IMediaHost_Event host = MediaBehaviorTests.Provider<IMediaHost_Event>(behavior);
			List<string> first = new List<string>(), second = new List<string>();
			IMediaHost_playURLEventHandler toFirst = (url, mime) => first.Add(url);
			IMediaHost_playURLEventHandler toSecond = (url, mime) => second.Add(url);

			host.add_playURL(toFirst);
			host.remove_playURL(toFirst);
			host.add_playURL(toFirst);
			host.add_playURL(toSecond);
			// From here only toSecond is added, so 4.mp3 reaches second only.
			host.remove_playURL(toFirst);
			behavior.playURL("http://localhost/4.mp3", "audio/mpeg");
			host.remove_playURL(toSecond);
			// No handler is added now, so 5.mp3 is recorded nowhere.
			behavior.playURL("http://localhost/5.mp3", "audio/mpeg");
			host.add_playURL(toFirst);
			// toFirst was added again after the last remove, so it receives 6.mp3 and no earlier
			// URL.
			behavior.playURL("http://localhost/6.mp3", "audio/mpeg");
			host.remove_playURL(toFirst);

			Assert.Equal(new[] { "http://localhost/6.mp3" }, first);
			Assert.Equal(new[] { "http://localhost/4.mp3" }, second);
		}
	}
}
