/*
 * Detaches every handler from one event of a Windows Forms control by reading the control's
 * non-public event storage through reflection.
 */
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;  
namespace DORLANIA.Reflect
    {
        public static class DelegateUtil
        {
            // Removes all handlers of the named event from the control through reflection.
            public static void RemoveClickEvent(Control targetControl, string eventName)
            {
                // For example, "Click" becomes "EventClick"; an unmatched name leaves eventField
                // null, and GetValue then throws.
                eventName = "Event" + eventName;

                FieldInfo eventField = typeof(Control).GetField(eventName, BindingFlags.Static | BindingFlags.NonPublic);

                object eventKey = eventField.GetValue(targetControl);

                PropertyInfo pi = targetControl.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);

                EventHandlerList list = (EventHandlerList)pi.GetValue(targetControl, null);


                // The indexer returns the combined delegate for the key, so this single call
                // removes all subscribers at once.
                list.RemoveHandler(eventKey, list[eventKey]);

            }
        }
    }
