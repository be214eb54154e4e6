/*
 * Routes Unity UI pointer, drag, selection and navigation events to listeners registered per event
 * type, which may be C# delegates or Lua functions. Each handler stores the incoming event data in
 * the public eventData field and then runs the listeners for its type in registration order,
 * passing this component so they can read that data. Press and release also give visual feedback
 * by scaling, tinting and swapping the sprite, and a click can play a sound. When
 * passingClickEvent is set, down, up and click are also forwarded to the first other raycast hit
 * under the pointer.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using LuaInterface;
using DG.Tweening;

public class UIEvent:MonoBehaviour, IBeginDragHandler, ICancelHandler, IDeselectHandler, IDropHandler, IEndDragHandler, IInitializePotentialDragHandler, IMoveHandler, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, IScrollHandler, ISelectHandler, IUpdateSelectedHandler
{
    /// <summary>
    /// Press scales to 1.1 times the scale captured in Start over 0.1 seconds, e.g. a scale of
    /// (2,2,1) grows to (2.2,2.2,1.1).
    /// </summary>
    private const float pressScale = 1.1f;
    private const float scaleDuration = 0.1f;
    /// <summary>
    /// Only values from 1 to 65535 play a sound on click, after a cast to ushort; 0 disables the
    /// sound.
    /// </summary>
    public int clickAudioId = 0;
    public bool clickScale = false;

    /// <summary>
    /// When true, pointer down, up and click, plus a submit on click, are also sent to the first
    /// raycast hit below this element that is not one of its children, after the local listeners
    /// have run.
    /// </summary>
    public bool passingClickEvent = false;

    public object parameter;

    //默认缩放状态
    private Vector3 defaultScale = Vector3.one;

    /// <summary>
    /// Each On... handler sets this just before dispatch, so listeners see the data of the event
    /// that called them; OnEndEdit sets it to null.
    /// </summary>
    public BaseEventData eventData;
    public Image image;
    /// <summary>
    /// Captured once in Start and restored on pointer up, so a sprite assigned to the image later
    /// is replaced by this one on release.
    /// </summary>
    private Sprite sprite_Normal;
    public Sprite sprite_Press;

    //是否使用颜色进行渐变 enabled状态控制是否要变色
    public bool enabledColorChange = true;

    //更改的颜色
    public Color Presscolor = new Color32(140, 140, 140, 255);
    /// <summary>
    /// Pointer up sets this colour rather than the image's earlier colour, so a tinted image turns
    /// white on release unless this is changed.
    /// </summary>
    public Color Defaulcolor = new Color32(255, 255, 255, 255);

    /// <summary>
    /// One listener list per event type; registering appends, a repeated delegate or Lua function
    /// is skipped, and ClearListener drops every list.
    /// </summary>
    private Dictionary<EventTriggerType, List<Listener>> listenerDictionary = new Dictionary<EventTriggerType, List<Listener>>();

    void Start()
    {
        // Scale and sprite are read only once here, so the press effects restore these values even
        // if they change later.
        defaultScale = transform.localScale;
        image = GetComponent<Image>();
        if (image != null)
        {
            sprite_Normal = image.sprite;
        }

        // The class does not implement IDragHandler, so drag events reach OnDrag only through this
        // EventTrigger, which is added only if a Drag listener was registered before Start ran; a
        // Drag listener registered later never fires.
        if (listenerDictionary.ContainsKey(EventTriggerType.Drag))
        {
            EventTrigger trigger = gameObject.AddComponent<EventTrigger>();
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.Drag;
            entry.callback.AddListener((eventData) =>
            {
                OnDrag(eventData as PointerEventData);
            });
            trigger.triggers.Add(entry);
        }
    }

    public void ClearListener()
    {
        listenerDictionary.Clear();
    }

    /// <summary>
    /// Gets or creates the list for the type, then adds the delegate unless an equal one is already
    /// there; delegate equality means the same method on the same target.
    /// </summary>
    public void SetListener(EventTriggerType triggerType, Action<UIEvent> eventDelegate)
    {
        List<Listener> list;
        if (listenerDictionary.ContainsKey(triggerType) == false)
        {
            list = new List<Listener>();
            listenerDictionary.Add(triggerType, list);
        }
        else
        {
            list = listenerDictionary[triggerType];
        }

        bool contain = false;
        foreach (Listener l in list)
        {
            if (l.Equals(eventDelegate))
            {
                contain = true;
                break;
            }
        }

        if (contain == false)
        {
            list.Add(new Listener(eventDelegate));
        }
    }

    /// <summary>
    /// Works like the delegate overload but matches by LuaFunction, which the Listener wraps in a
    /// delegate, so a Lua function and a C# delegate never count as duplicates of each other.
    /// </summary>
    public void SetListener(EventTriggerType triggerType, LuaFunction eventDelegate)
    {
        List<Listener> list;
        if (listenerDictionary.ContainsKey(triggerType) == false)
        {
            list = new List<Listener>();
            listenerDictionary.Add(triggerType, list);
        }
        else
        {
            list = listenerDictionary[triggerType];
        }
        bool contain = false;
        foreach (Listener l in list)
        {
            if (l.Equals(eventDelegate))
            {
                contain = true;
                break;
            }
        }
        if (contain == false)
        {
            list.Add(new Listener(eventDelegate));
        }
    }

    /// <summary>
    /// Runs listeners in registration order; each call is wrapped so that an exception is logged
    /// and the remaining listeners still run. A type with no list does nothing.
    /// </summary>
    private void CallEventDelegate(EventTriggerType triggerType)
    {
        if (listenerDictionary.ContainsKey(triggerType) == false)
        {
            return;
        }
        listenerDictionary[triggerType].ForEach((Listener listener) =>
        {
            try
            {
                listener.Invoke(this);            
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        });
    }
    /// <summary>
    /// Holds either a C# delegate or a Lua function; for Lua, listener points at LuaFunctionInvoke
    /// so Invoke has a single call path.
    /// </summary>
    private class Listener
    {
        private Action<UIEvent> listener;

        private LuaFunction luaFunction;

        private bool isPassing;

        public Listener(Action<UIEvent> listener, bool isPassing = false)
        {
            this.listener = listener;
            this.isPassing = isPassing;
        }

        public Listener(LuaFunction luaFunction, bool isPassing = false)
        {
            this.luaFunction = luaFunction;
            this.listener = this.LuaFunctionInvoke;
            this.isPassing = isPassing;
        }

        public bool Equals(Action<UIEvent> listener)
        {
            // For a Lua-backed listener this compares against the wrapper delegate, so it does not
            // match a delegate passed to SetListener.
            return (this.listener == listener);
        }

        public bool Equals(LuaFunction luaFunction)
        {
            return (this.luaFunction == luaFunction);
        }

        public void Invoke(UIEvent uiEvent)
        {
            if (this.listener == null)
            {
                return;
            }

            this.listener(uiEvent);
        }

        private void LuaFunctionInvoke(UIEvent uiEvent)
        {
            this.luaFunction.Call(uiEvent);
        }
    }

    /// <summary>
    /// 开始拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.BeginDrag);
    }


    public void OnCancel(BaseEventData eventData)              // Context object with cancel key press information
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.Cancel);

    }


    public void OnDeselect(BaseEventData eventData)            // Context object with unclick information
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.Deselect);
    }

    //按住拖拽
    public void OnDrag(PointerEventData eventData)             // Context object with drag information (Position, Drag delta)
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.Drag);
    }

    public void OnDrop(PointerEventData eventData)             // Context object with drag information (Position, Drag delta) 
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.Drop);

    }

    //拖拽结束
    public void OnEndDrag(PointerEventData eventData)          // Context object with drag information (position, delta)
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.EndDrag);
    }

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.InitializePotentialDrag);

    }


    public void OnMove(AxisEventData eventData)                // Context object with key press information
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.Move);
    }

    // 点击只能在按下抬起之后调用，范围只能在当前ui里
    public void OnPointerClick(PointerEventData eventData)     // Context object with position, button information
    {
        // Example: an id of 70000 exceeds ushort.MaxValue and plays nothing instead of wrapping to
        // 4464.
        if(clickAudioId > 0 && clickAudioId <= ushort.MaxValue)
        {
            CGAudio.PlaySound((ushort)clickAudioId);
        }
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.PointerClick);
        // Both a submit and a click go to the same target, chosen by PassEvent's raycast.
        if(passingClickEvent)
        {
            PassEvent(eventData, ExecuteEvents.submitHandler);
            PassEvent(eventData, ExecuteEvents.pointerClickHandler);
        }
    }

    #region 交互效果
    //按下
    public void OnPointerDown(PointerEventData eventData)      // Context object with position, button information
    {
        if(clickScale)
        {
            // Grows from the scale captured in Start, not the current one, so repeated presses do
            // not compound.
            transform.DOScale(defaultScale * pressScale, scaleDuration);
        }
        if (image != null)
        {
            if (enabledColorChange)
            {
                image.color = Presscolor;
            }

            // The sprite swap needs both a press sprite and enabledImageChange, which defaults to
            // false.
            if (sprite_Press != null && enabledImageChange == true)
            {
                image.sprite = sprite_Press;
            }
        }

        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.PointerDown);
        if (passingClickEvent)
        {
            PassEvent(eventData, ExecuteEvents.pointerDownHandler);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)     // Context object with position, button information
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.PointerEnter);

    }

    public void OnPointerExit(PointerEventData eventData)      // Context object with position, button information
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.PointerExit);

    }

    //抬起
    public void OnPointerUp(PointerEventData eventData)        // Context object with position, button information
    {
        if(clickScale)
        {
            transform.DOScale(defaultScale, scaleDuration);       
        }
        if (image != null)
        {
            if (enabledColorChange)
            {
                image.color = Defaulcolor;
            }
            if (sprite_Normal != null && enabledImageChange == true)
            {
                image.sprite = sprite_Normal;
            }
        }

        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.PointerUp);
        if (passingClickEvent)
        {
            PassEvent(eventData, ExecuteEvents.pointerUpHandler);
        }
    }
    #endregion

    public void OnScroll(PointerEventData eventData)           // Context object with scroll information (delta)
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.Scroll);
    }

    public void OnSelect(BaseEventData eventData)              // Context object with click information
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.Select);
    }

    public void OnUpdateSelected(BaseEventData eventData)      // Context object with information
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.UpdateSelected);
    }

    /// <summary>
    /// ISubmitHandler is not among the implemented interfaces, so this runs only when called
    /// directly; it shares the Submit listener list with OnEndEdit.
    /// </summary>
    public void OnSubmit(BaseEventData eventData)              // Context object with event information
    {
        this.eventData = eventData;
        CallEventDelegate(EventTriggerType.Submit);
    }

    /// <summary>
    /// Raises the Submit listeners with eventData cleared to null, so those listeners cannot rely
    /// on event data being present.
    /// </summary>
    public void OnEndEdit()
    {
        this.eventData = null;
        CallEventDelegate(EventTriggerType.Submit);
    }

    /// <summary>
    /// Raycasts everything under the pointer and sends the event to the first hit that is not the
    /// current raycast target nor this element or one of its children, then stops.
    /// </summary>
    private void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function)
        where T : IEventSystemHandler
    {
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(data, results);
        GameObject current = data.pointerCurrentRaycast.gameObject;
        for (int i = 0; i < results.Count; i++)
        {
            // Transform.IsChildOf is also true for this transform itself, so neither this element,
            // its children nor the object already hit receive the forwarded event.
            if (current != results[i].gameObject && !results[i].gameObject.transform.IsChildOf(transform))
            {
                ExecuteEvents.Execute(results[i].gameObject, data, function);
                //RaycastAll后ugui会自己排序，如果你只想响应透下去的最近的一个响应，这里ExecuteEvents.Execute后直接break就行。
                break;
            }
        }
    }

    /// <summary>
    /// Defaults to false, which leaves sprite_Press and sprite_Normal unused until it is set true.
    /// </summary>
    public bool enabledImageChange;

}
