// Stand-in for Visual WebGUI: the calendar control, its events and their context menus.
using System;
using System.Collections.Generic;
using System.Drawing;
using Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms
{
    public class ScheduleBox : Control
    {
        public delegate void ScheduleBoxEventHandler(object sender, ScheduleBoxEventArgs e);

        public class ScheduleBoxEventArgs : EventArgs
        {
            public ScheduleBoxEventArgs(ScheduleBoxEvent objEvent)
            {
                Event = objEvent;
            }

            public ScheduleBoxEvent Event { get; private set; }
        }

        private int workStartHour = 8;
        private int workEndHour = 17;

        public ScheduleBox()
        {
            Events = new ScheduleBoxEventCollection();
        }

        public ScheduleBoxEventCollection Events { get; private set; }
        public DateTime FirstDate { get; set; }
        public ScheduleBoxView View { get; set; }
        public ScheduleBoxHourFormat HourFormat { get; set; }
        public Day FirstDayOfWeek { get; set; }
        public bool DisplayMonthHeader { get; set; }

        /// <summary>
        /// A start after the end is refused.
        /// </summary>
        public int WorkStartHour
        {
            get { return workStartHour; }
            set
            {
                if (value > workEndHour)
                    throw new ArgumentOutOfRangeException("value", "WorkStartHour after WorkEndHour");
                workStartHour = value;
            }
        }

        public int WorkEndHour
        {
            get { return workEndHour; }
            set
            {
                if (value < workStartHour)
                    throw new ArgumentOutOfRangeException("value", "WorkEndHour before WorkStartHour");
                workEndHour = value;
            }
        }

        public event ScheduleBoxEventHandler EventClick;
        public event ScheduleBoxEventHandler EventDoubleClick;
        public event MenuEventHandler MenuClick;

        public void PerformEventClick(ScheduleBoxEvent objEvent)
        {
            if (EventClick != null)
                EventClick(this, new ScheduleBoxEventArgs(objEvent));
        }

        public void PerformEventDoubleClick(ScheduleBoxEvent objEvent)
        {
            if (EventDoubleClick != null)
                EventDoubleClick(this, new ScheduleBoxEventArgs(objEvent));
        }

        /// <summary>
        /// The user picked an item of the event's context menu.
        /// </summary>
        public void PerformMenuClick(MenuItem item, ScheduleBoxEvent objEvent)
        {
            if (MenuClick != null)
                MenuClick(this, new MenuItemEventArgs(item, objEvent));
        }
    }

    public class ScheduleBoxEventCollection : List<ScheduleBoxEvent>
    {
        public ScheduleBoxEvent Add(string subject, DateTime start, DateTime end)
        {
            var objEvent = new ScheduleBoxEvent(subject, start, end);
            Add(objEvent);
            return objEvent;
        }
    }

    public class ScheduleBoxEvent
    {
        public ScheduleBoxEvent(string subject, DateTime start, DateTime end)
        {
            ID = Guid.NewGuid().ToString();
            Subject = subject;
            Start = start;
            End = end;
        }

        public string ID { get; private set; }
        public string Subject { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public object Tag { get; set; }
        public ContextMenu ContextMenu { get; set; }
        public Color BackgroundColor { get; set; }
    }

    public class ContextMenu
    {
        public ContextMenu()
        {
            MenuItems = new List<MenuItem>();
        }

        public List<MenuItem> MenuItems { get; private set; }
    }

    public class MenuItem
    {
        public MenuItem()
        {
            Visible = true;
        }

        public int Index { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public ResourceHandle Icon { get; set; }
        public bool Visible { get; set; }
    }

    public delegate void MenuEventHandler(object objSource, MenuItemEventArgs objArgs);

    public class MenuItemEventArgs : EventArgs
    {
        public MenuItemEventArgs(MenuItem menuItem, object member)
        {
            MenuItem = menuItem;
            Member = member;
        }

        public MenuItem MenuItem { get; private set; }

        /// <summary>
        /// The element whose menu was used.
        /// </summary>
        public object Member { get; private set; }
    }
}
