/*
 * Maps a registration name to a source object and one of its public events, so code that cannot
 * see the source can still attach and detach handlers by name. Register stores the object with its
 * EventInfo, then attaches any handlers that Handle queued under that name earlier. Handle and
 * Remove act either on the stored event or on that pending queue. Both dictionaries are static and
 * shared by all callers, so Register and Handle may come in either order, and a name keeps the
 * first object registered under it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;


namespace DORLANIA.Common
{
    /// <summary>
    /// 事件管理器，方便外面的对象调用（非实际注册需要使用的对象注册自己的EVENT）
    /// </summary>
    public sealed class EventManager
    {
        #region FIELD

        /// <summary>
        /// 管理事件集合 
        /// [key]:注册名称 [value]：注册对象
        /// </summary>
        private static Dictionary<string, object[]> _eventList = new Dictionary<string, object[]>();
        /// <summary>
        /// 等待注册事件集合
        /// </summary>
        private static Dictionary<string, ArrayList> _waitingHandlerList = new Dictionary<string, ArrayList>();

        #endregion

        #region METHOD

        /// <summary>
        /// 注册对象的事件句柄
        /// </summary>
        /// <param name="registerName">事件名注册名称</param>
        /// <param name="obj">需要注册的类对象</param>
        /// <param name="eventName">事件名称</param>
        public static void Register(string registerName, Object obj, string eventName)
        {
            // object为空，抛出异常
            if (obj == null)
                throw new ApplicationException("事件源对象不能为空!");

            // 已注册，不再注册
            if (_eventList.ContainsKey(registerName)) return;

            // 取得注册对象类型的指定Event
            EventInfo evtInfo = obj.GetType().GetEvent(eventName);

            // 没有取得的Event，抛出异常
            if (null == evtInfo)
                throw new ApplicationException(string.Format("{0} 事件不存在!", eventName));

            // 保存注册对象
            object[] eventEntity = new object[] { obj, evtInfo };
            // Stored as a two-element array with the source object at index 0 and its EventInfo at
            // index 1; Handle and Remove read them back by those positions.
            _eventList.Add(registerName, eventEntity);

            // 注册等待事件
            if (_waitingHandlerList.ContainsKey(registerName))
            {
                // Handlers queued before this registration are attached now, in queue order, and
                // the queue is dropped so later Handle calls go straight to the event.
                ArrayList eventHandlers = _waitingHandlerList[registerName];
                if (eventHandlers != null)
                {
                    foreach (Delegate eventHandler in eventHandlers)
                    {
                        evtInfo.AddEventHandler(obj, eventHandler);
                    }
                    _waitingHandlerList.Remove(registerName);
                }
            }
        }

        /// <summary>
        /// 添加事件处理
        /// </summary>
        /// <param name="registerName">事件注册名称</param>
        /// <param name="eventHandler">事件处理</param>
        public static void Handle(string registerName, Delegate eventHandler)
        {
            // Once the name is registered the handler is attached directly with no duplicate
            // check, so passing the same delegate twice makes it run twice per raise.
            try
            {
                // 事件未注册
                if (!_eventList.ContainsKey(registerName))
                {
                    // For a name not yet registered the handler waits in a per-name list created
                    // on first use; a delegate equal to one already waiting is not added again.
                    ArrayList eventHandlers = null;
                    if (_waitingHandlerList.ContainsKey(registerName))
                        eventHandlers = _waitingHandlerList[registerName];
                    else
                        eventHandlers = _waitingHandlerList[registerName] = new ArrayList();
                    if (!eventHandlers.Contains(eventHandler)) eventHandlers.Add(eventHandler);

                    _waitingHandlerList[registerName] = eventHandlers;
                }
                else
                {
                    // 取得注册实体
                    object[] entity = _eventList[registerName];
                    // 取得注册类
                    object o = entity[0];
                    // 取得注册Event
                    EventInfo evtInfo = entity[1] as EventInfo;
                    // 添加事件处理
                    evtInfo.AddEventHandler(o, eventHandler);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除事件处理
        /// </summary>
        /// <param name="registerName">注册名称</param>
        /// <param name="eventHandler">事件处理</param>
        public static void Remove(string registerName, Delegate eventHandler)
        {
            try
            {
                // A registered name detaches from the live event, an unregistered one only drops
                // the delegate from its pending list, and a name in neither dictionary is a no-op.
                if (_eventList.ContainsKey(registerName))
                {
                    object[] entity = _eventList[registerName];
                    (entity[1] as EventInfo).RemoveEventHandler(entity[0], eventHandler);
                }
                else if (_waitingHandlerList.ContainsKey(registerName))
                {
                    _waitingHandlerList[registerName].Remove(eventHandler);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
