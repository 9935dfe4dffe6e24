// Stand-in for the part of the Android SDK that the activity and the ad helpers use. There is no
// Android here: views and layouts only hold what they are given, and nothing is drawn by them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content
{
    public class Context
    {
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleInstance
    }

    public enum ScreenOrientation
    {
        Portrait
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80
    }
}

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 0x01,
        Top = 0x30
    }

    public class View
    {
        float m_x, m_y;

        public void SetX(float x)
        {
            m_x = x;
        }

        public void SetY(float y)
        {
            m_y = y;
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> m_children = new List<View>();

        public ViewGroup(Context context)
        {
        }

        // A null view is kept like any other: the desktop game has no view of its own to add.
        public void AddView(View child)
        {
            m_children.Add(child);
        }
    }
}

namespace Android.Widget
{
    public enum Orientation
    {
        Vertical = 1
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context)
            : base(context)
        {
        }

        public Orientation Orientation { get; set; }

        GravityFlags m_gravity;

        public void SetGravity(GravityFlags gravity)
        {
            m_gravity = gravity;
        }
    }
}

namespace Android.Graphics.Drawables
{
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        View m_contentView;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        public void SetContentView(View view)
        {
            m_contentView = view;
        }

        // The host's calls into the lifecycle, as Android makes them.
        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        internal void PerformStart()
        {
            OnStart();
        }

        internal void PerformStop()
        {
            OnStop();
        }
    }
}
