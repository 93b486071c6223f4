// Stand-in for uniSWF (pumpkin.*, MovieClipOverlayCameraBehaviour), the Flash clip renderer the
// menu and HUD are drawn with. The swf art is missing: every clip is a blank placeholder of
// 100 x 100 units with no frame scripts; frames, the display list and events work.
using System;
using System.Collections.Generic;
using System.Linq;
using pumpkin.display;
using pumpkin.events;

namespace pumpkin.events
{
	public class CEvent
	{
		public string type;
		public object target;
		public object currentTarget;
	}

	public class MouseEvent : CEvent
	{
		public const string CLICK = "click";
		public const string MOUSE_DOWN = "mouseDown";
		public const string MOUSE_UP = "mouseUp";
		public const string MOUSE_MOVE = "mouseMove";
		public const string MOUSE_LEAVE = "mouseLeave";
		public float stageX, stageY;
	}

	public class EventDispatcher
	{
		public delegate void EventCallback(CEvent e);

		readonly List<KeyValuePair<string, EventCallback>> listeners = new List<KeyValuePair<string, EventCallback>>();

		public void addEventListener(string type, EventCallback callback) => listeners.Add(new KeyValuePair<string, EventCallback>(type, callback));

		public void addEventListener(string type, Action<MouseEvent> handler) => addEventListener(type, new EventCallback(e => handler((MouseEvent)e)));

		/// <summary>Gives the event to this object's listeners, then to its parents' (bubbling).</summary>
		public void dispatchEvent(CEvent e)
		{
			e.target = this;
			for (EventDispatcher d = this; d != null; d = (d as DisplayObject)?.parent)
			{
				e.currentTarget = d;
				foreach (KeyValuePair<string, EventCallback> l in d.listeners.Where(l => l.Key == e.type).ToList()) l.Value(e);
			}
		}
	}
}

namespace pumpkin.display
{
	public class DisplayObject : EventDispatcher
	{
		public string name = string.Empty;
		public DisplayObjectContainer parent;
		public float x, y;
		public float scaleX = 1, scaleY = 1;
		public bool mouseEnabled = true;
		public float width => 100 * scaleX;
		public float height => 100 * scaleY;

		public virtual DisplayObject getChildByName(string name) => null;
	}

	public class DisplayObjectContainer : DisplayObject
	{
		public readonly List<DisplayObject> children = new List<DisplayObject>();

		/// <summary>Puts the child on top, also when it is a child already.</summary>
		public DisplayObject addChild(DisplayObject child)
		{
			if (child == null) return null;
			child.parent?.children.Remove(child);
			children.Add(child);
			child.parent = this;
			return child;
		}

		public DisplayObject removeChild(DisplayObject child)
		{
			if (child != null && children.Remove(child)) child.parent = null;
			return child;
		}

		/// <summary>A blank clip has every named child: it is made on the first lookup and kept.</summary>
		public override DisplayObject getChildByName(string name)
		{
			DisplayObject child = children.FirstOrDefault(c => c.name == name);
			if (child == null) addChild(child = new MovieClip(string.Empty) { name = name });
			return child;
		}
	}

	public class Graphics
	{
		public readonly List<UnityEngine.Texture> drawn = new List<UnityEngine.Texture>();
		public void clear() => drawn.Clear();
		public void drawRectUV(UnityEngine.Texture texture, UnityEngine.Rect uv, UnityEngine.Rect rect) => drawn.Add(texture);
	}

	public class MovieClip : DisplayObjectContainer
	{
		public readonly string symbol;
		public int currentFrame = 1;
		public bool isPlaying;
		public readonly Graphics graphics = new Graphics();

		/// <summary>"swf/file.swf:Symbol"; the art is missing, so the clip is blank.</summary>
		public MovieClip(string linkage) { symbol = linkage; }

		public void gotoAndStop(int frame) { currentFrame = frame; isPlaying = false; }
		public void gotoAndPlay(int frame) { currentFrame = frame; isPlaying = true; }
		public void play() => isPlaying = true;
		public void stop() => isPlaying = false;

		/// <summary>One frame of the stage: a playing clip moves on a frame; there is no last frame.</summary>
		internal void tick()
		{
			if (isPlaying) currentFrame++;
			foreach (MovieClip c in children.OfType<MovieClip>().ToList()) c.tick();
		}
	}

	public class Stage : DisplayObjectContainer
	{
		public void tick()
		{
			if (UnityEngine.Time.timeScale <= 0) return;
			foreach (MovieClip c in children.OfType<MovieClip>().ToList()) c.tick();
		}
	}
}

namespace pumpkin.swf
{
	public static class MovieClipPlayer
	{
		public static void unloadSwf(string path) { }
	}
}

/// <summary>The overlay camera that draws the stage. Its stage outlives scene loads.</summary>
public class MovieClipOverlayCameraBehaviour : UnityEngine.MonoBehaviour
{
	public static MovieClipOverlayCameraBehaviour instance;
	public Stage stage;

	public void Awake()
	{
		stage = instance?.stage ?? new Stage();
		instance = this;
	}

	public void Update() => stage.tick();
}
