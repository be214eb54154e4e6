/*
 * Runs IEnumerators through a singleton MonoBehaviour, wrapping each in a CoroutineInfo that is
 * registered in a CoroutineList and driven by InternalEnumerator. Every step calls
 * CoroutineInfo.MoveNext, which runs yielded sub-enumerators inline through a stack and hands
 * other yielded values to Unity. A yielded CoroutineEvent is reported as Pending; the Unity
 * coroutine then ends, and the event's queue later restarts the same record through
 * ResumeCoroutine. Update stamps the frame time against which the SetCostTimeLimit budget is
 * measured. When a coroutine finishes, times out, is stopped or throws, its own handler (or else
 * the global notifyHandler) receives the cause, and the record leaves the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 协程辅助类。相比起Unity的协程，主要提供以下功能：
/// 1. 统计当前有多少协程在执行。现在常常协程的使用有点乱
/// 2. 通知机制，协程的执行不需要持有调用者的引用，调用者通过通知机制接收协程的执行结果
/// 3. 把协程的状态暴露给调用者（是否结束，是否异常，是否超时等）
/// 4. 在低帧率模式下，可以限制协程的执行速度，避免抢占时间片
/// 5. 支持协程返回一个特殊的Continuable事件，暂停协程的执行，把暂停权交给外部模块控制，用来做异步IO等处理
/// </summary>
public class Coroutines : MonoBehaviour
{
    /// <summary>
    /// 当禁止协程的执行并且限制最大运行的时间片内无法结束协程的执行的情况下，
    /// 强行阻塞协程到下一帧最多的次数，超过该次数讲强行执行协程不再受限制地执行。
    /// </summary>
    const byte MAX_DELAY_TIMES = 3;
    /// <summary>
    /// 协程集合的默认大小
    /// </summary>
    const int CAPACITY_DEFAULT_SIZE = 128;
    /// <summary>
    /// 协程集合每次扩展的的大小
    /// </summary>
    const int CAPACITY_ADD_SIZE = 128;
    /// <summary>
    /// 协程执行结束通知procedure处理
    /// </summary>
    /// <param name="coroutineInfo"></param>
    /// <param name="notifyCause"></param>
    public delegate void CoroutineNotify(CoroutineInfo coroutineInfo, ENotifyCause notifyCause);
    /// <summary>
    /// 协程类单件
    /// </summary>
    private static Coroutines m_Instance;
    /// <summary>
    /// 协程集合，非线程安全
    /// </summary>
    private CoroutineList coroutineList = new CoroutineList(CAPACITY_DEFAULT_SIZE);
    /// <summary>
    /// 执行协程时，要限制允许的最大时间片时，自上一次Update执行的时间。
    /// </summary>
    private float elapsedTime;
    /// <summary>
    /// 调整执行速度的 帧数限制，应当在Update调用前调整到当前最大FPS（暂时没有考虑动态调整），
    /// 如果小于帧上限，就会限制协程的执行花费的时间
    /// 如果大于帧上限则不限制协程的执行
    /// </summary>
    private float fpsGap;

    /// <summary>
    /// 超时相关，执行允许的最大的时间片
    /// </summary>
    private float maxCost;
    /// <summary>
    /// Set by Update when the last frame took longer than fpsGap; only then is the per-frame
    /// maxCost budget enforced.
    /// </summary>
    private bool executeAdj;
    /// <summary>
    /// Once set, every coroutine step in the rest of the frame sees the budget as spent, until the
    /// next Update clears it.
    /// </summary>
    private bool overTime;

    /// <summary>
    /// 协程执行结果的通知处理函数。配合CoroutineInfo的notifyHandler共同使用，
    /// 如果调用者不在创建协程时创建notifyHandler，那么就需要创建这个全局的notifyHandler，
    /// 避免必须创建一个带notifyHandler的协程执行对象共享通知，如果CoroutineInfo的notifyHandler被创建，
    /// 那么创建协程时调用的默认通知不会被执行，而会执行CoroutineInfo创建时带的通知方法。
    /// </summary>
    public CoroutineNotify notifyHandler;

    /// <summary>
    /// 类单件模式
    /// </summary>
    public static Coroutines instance
    {
        // The first access without a scene instance creates a "Coroutines" GameObject;
        // AddComponent runs Awake, which stores the instance.
        get
        {
            if (m_Instance == null)
            {
                //Create a static GameObject CoroutineCore;
                GameObject coroutineGO = new GameObject("Coroutines");
                m_Instance = coroutineGO.AddComponent<Coroutines>();
            }

            return m_Instance;
        }
    }

    /// <summary>
    /// 协程内部状态
    /// </summary>
    internal enum EExecuteState
    {
        /// <summary>
        /// 协程执行完毕或异常
        /// </summary>
        Break,
        /// <summary>
        /// 协程没有执行完，并且继续执行
        /// </summary>
        Continue,
        /// <summary>
        /// 协程执行异常
        /// </summary>
        Error,
        /// <summary>
        /// 协程挂起，暂时不受控制
        /// </summary>
        Pending,
    }

    /// <summary>
    /// 协程通知原因
    /// </summary>
    public enum ENotifyCause
    {
        None,
        /// <summary>
        /// 执行完毕
        /// </summary>
        Ok,
        /// <summary>
        /// 超时
        /// </summary>
        TimeOut,
        /// <summary>
        /// 用户取消
        /// </summary>
        Break,
        /// <summary>
        /// 异常
        /// </summary>
        Error,
    }

    /// <summary>
    /// 协程执行状态 为调用 MoveNext() 或者 Continue() 之后真正执行的方法
    /// </summary>
    internal struct ExecuteResult
    {
        internal object current;
        internal EExecuteState executeState;
    }

    void Awake()
    {
        // The most recent Awake wins, so a second Coroutines component replaces the singleton
        // reference.
        m_Instance = this;
    }

    void Start()
    {
        elapsedTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 暴露给外部使用，表示执行统计
    /// </summary>
    public static int coroutineCount
    {
        // Reading this creates the singleton if none exists. The count includes coroutines paused
        // on a CoroutineEvent, since they stay registered.
        get { return instance.coroutineList.count; }
    }

    void Update()
    {
        elapsedTime = Time.realtimeSinceStartup;
        overTime = false;
        // Example: SetCostTimeLimit(30, 0.005f) gives an fpsGap of about 0.033 s, so after a 0.05
        // s frame, steps starting more than 5 ms after this Update may be postponed. An fpsGap of
        // 0 disables throttling.
        executeAdj = fpsGap > 0 && Time.deltaTime > fpsGap;
    }

    IEnumerator InternalEnumerator(CoroutineInfo coroutineInfo)
    {
        // Stays Break when the loop ends because Stop set stopped.
        ENotifyCause notifyCause = ENotifyCause.Break;
        // stopped is checked only before each step, so Stop takes effect at the coroutine's next
        // resumption, not at once.
        while (!coroutineInfo.stopped)
        {
            //如果协程超时了则结束该协程
            if (coroutineInfo.timeout > 0 && Time.time > coroutineInfo.timeout)
            {
                notifyCause = ENotifyCause.TimeOut;
                break;
            }

            bool needDelay = false;
            if (executeAdj && !overTime
                    && Time.realtimeSinceStartup - elapsedTime > maxCost)
            {
                //超过最大时间片的时间，标志这一帧开始超时
                overTime = true;
            }

            //时间片超时的补救方法
            if (overTime)
            {
                // Example with throttling active: delay 0 always postpones and becomes 1. Delay 1
                // postpones when Random.Range(0, 4) gives 2 or 3, and delay 2 only when it gives
                // 3. At delay 3 the counter is zeroed and the step runs; delay is only zeroed
                // here.
                if (coroutineInfo.delay >= MAX_DELAY_TIMES)
                {
                    //超过最大限制没有执行，强行执行一次
                    coroutineInfo.delay = 0;
                }
                else if (coroutineInfo.delay == 0)
                {
                    //必须延迟到下一帧
                    needDelay = true;
                }
                else
                {
                    //大于零小于最大延迟帧数，根据情况以一定概率延迟到下一帧
                    needDelay = coroutineInfo.delay < UnityEngine.Random.Range(0, 4);
                }
            }

            if (needDelay)
            {
                coroutineInfo.delay++;
                // Postponing yields null, so the same step is retried next frame.
                yield return null;
            }
            else
            {
                ExecuteResult executeResult = coroutineInfo.MoveNext();
                if (executeResult.executeState == EExecuteState.Pending)
                {
                    // The cast relies on MoveNext reporting Pending only for CoroutineEvent
                    // values.
                    CoroutineEvent coroutineEvent = executeResult.current as CoroutineEvent;
                    coroutineEvent.Pending(coroutineInfo);
                    //释放Unity的协程对象，其后执行由CoroutineEvent管理
                    coroutineInfo.coroutine = null;
                    // yield break skips the completion code below. The record therefore stays in
                    // coroutineList with ended false, and no notification is sent until the event
                    // resumes it.
                    yield break;
                }

                if (executeResult.executeState == EExecuteState.Continue)
                {
                    // current may be null, for example right after a sub-enumerator is pushed or a
                    // child finishes, which costs one frame before the next step.
                    yield return executeResult.current;
                }
                else
                {
                    // Break from MoveNext means the whole enumerator chain is exhausted, and it is
                    // reported as Ok.
                    if (executeResult.executeState == EExecuteState.Break)
                        notifyCause = ENotifyCause.Ok;
                    else
                        notifyCause = ENotifyCause.Error;
                    break;
                }
            }
        }

        // Set before notifying, so handlers already see IsRunning false and elapsedTime 0.
        coroutineInfo.ended = true;
        try
        {
            // A handler given at Start takes precedence; the global notifyHandler is used only
            // when none was given.
            if (coroutineInfo.notifyHandler != null)
                coroutineInfo.notifyHandler(coroutineInfo, notifyCause);
            else if (notifyHandler != null)
                notifyHandler(coroutineInfo, notifyCause);
        }
        catch (System.Exception e)
        {
            // Handler exceptions are logged and swallowed so that the record is still removed.
            Debug.LogException(e);
        }

        coroutineList.Remove(coroutineInfo);
    }

    internal void ResumeCoroutine(CoroutineInfo coroutineInfo)
    {
        // Starts a new Unity coroutine for the same record and keeps its enumerator stack and
        // delay count; its first MoveNext advances past the yielded event.
        coroutineInfo.coroutine = instance.StartCoroutine(instance.InternalEnumerator(coroutineInfo));
    }

    /// <summary>
    /// 协程执行体
    /// </summary>
    public class CoroutineInfo
    {
        /// <summary>
        /// Holds parent enumerators waiting on a yielded child; the top one is resumed when
        /// currentEnumerator finishes.
        /// </summary>
        internal Stack<IEnumerator> enumeratorStack = new Stack<IEnumerator>();
        internal IEnumerator currentEnumerator;
        internal CoroutineNotify notifyHandler;
        //执行统计
        internal float startTime;
        internal float timeout;
        /// <summary>
        /// Time.time of the last MoveNext call, used by PendingTime.
        /// </summary>
        internal float lastExecuteTime;
        //协程状态
        internal bool stopped;
        internal bool ended;
        //在当前帧内被延迟执行的次数
        internal byte delay;
        //为对象池预留的字段，保存当前对象所在数组下标
        internal int index = -1;

        /// <summary>
        /// 为兼容低版本兼容升级后的Mono-CSharp4.0，
        /// 同时为了让协程在不同的平台能有一个较为统一的表现，
        /// 该成员释放回了自己的Unity协程对象
        /// </summary>
        public UnityEngine.Coroutine coroutine { get; internal set; }
        /// <summary>
        /// 协程调用者
        /// </summary>
        public object sender { get; internal set; }
        /// <summary>
        /// Message of the exception that ended the coroutine with Error; otherwise null.
        /// </summary>
        public string errorMessage { get; internal set; }

        /// <summary>
        /// 已经调用了多长时间
        /// </summary>
        public float elapsedTime
        {
            // Measured in scaled Time.time from Start, and unrelated to the outer class's realtime
            // elapsedTime field.
            get { return ended ? 0 : Time.time - startTime; }
        }

        /// <summary>
        /// 挂起了多长时间
        /// </summary>
        public float PendingTime
        {
            get { return ended ? 0 : Time.time - lastExecuteTime; }
        }

        /// <summary>
        /// 是否还在执行当中
        /// </summary>
        public bool IsRunning
        {
            // index is -1 before registration and after removal.
            get { return !ended && index >= 0; }
        }

        /// <summary>
        /// 执行协程并返回执行结果
        /// </summary>
        /// <returns>返回执行体产生的一组执行结果</returns>
        internal ExecuteResult MoveNext()
        {
            ExecuteResult executeResult;
            executeResult.executeState = EExecuteState.Break;
            executeResult.current = null;

            lastExecuteTime = Time.time;
            // A finished child leaves currentEnumerator null, so the parent is popped here and
            // advanced in this same call.
            if (currentEnumerator == null && enumeratorStack.Count > 0)
                currentEnumerator = enumeratorStack.Pop();

            if (currentEnumerator != null)
            {
                bool isMovedNext = false;
                //1.调用协程，一次只允许一个
                try
                {
                    // Only one enumerator in the chain advances per call.
                    isMovedNext = currentEnumerator.MoveNext();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    // isMovedNext stays false, so the else branch below runs with Error kept and
                    // no parent is resumed; the whole chain ends.
                    executeResult.executeState = EExecuteState.Error;
                    errorMessage = e.Message;
                }

                //2.如果调用正常就开始获取协程的返回值
                if (isMovedNext)
                {
                    executeResult.executeState = EExecuteState.Continue;
                    object _current = currentEnumerator.Current;

                    if (_current is CoroutineEvent)
                    {
                        executeResult.executeState = EExecuteState.Pending;
                        executeResult.current = _current;
                    }
                    else if ((_current is YieldInstruction) || _current is WWW)
                    {
                        //Unity协程指令
                        executeResult.current = _current;
                    }
                    else if (_current is IEnumerator)
                    {
                        //子协程
                        enumeratorStack.Push(currentEnumerator);
                        // The child starts on the next step, and the parent resumes after the
                        // child ends.
                        currentEnumerator = _current as IEnumerator;
                    }
                    else
                    {
                        // Any other value, including null, is handed to Unity as is.
                        executeResult.current = _current;
                    }
                }
                else
                {
                    currentEnumerator = null;
                    if (executeResult.executeState != EExecuteState.Error && enumeratorStack.Count > 0)
                    {
                        // The child ended normally but a parent is waiting, so the chain continues
                        // on the next step.
                        executeResult.executeState = EExecuteState.Continue;
                    }
                }
            }

            // With no enumerator left, the default Break result means normal completion.
            return executeResult;
        }

        /// <summary>
        /// 立即暂停该协程的执行
        /// 在被当前朱循环调用的其后的协程中会判断是否需要停止。
        /// 这通常不会影响其他其他逻辑的执行，除非增加通知机制让其他逻辑判断
        /// </summary>
        public void Stop()
        {
            // Only sets a flag, so a coroutine paused on a CoroutineEvent stops only after
            // something resumes it.
            if (!ended)
                stopped = true;
        }
    }

    /// <summary>
    /// 执行协程池 多线程不安全
    /// </summary>
    internal class CoroutineList
    {
        /// <summary>
        /// capacity mirrors coroutineInfos.Length.
        /// </summary>
        int capacity;
        CoroutineInfo[] coroutineInfos;
        public int count { get; private set; }

        internal CoroutineList(int capacityDefaultSize)
        {
            capacity = capacityDefaultSize;
            coroutineInfos = new CoroutineInfo[capacity];
            count = 0;
        }

        /// <summary>
        /// Grows by a fixed step and copies the first count entries; for example, 128 slots become
        /// 256 on the 129th Add.
        /// </summary>
        void Grow(int capacityAddSize)
        {
            CoroutineInfo[] newArray = new CoroutineInfo[capacity + capacityAddSize];
            System.Array.Copy(coroutineInfos, newArray, count);
            coroutineInfos = newArray;
            capacity += capacityAddSize;
        }

        internal void Add(CoroutineInfo coroutineInfo)
        {
            if (count == capacity)
                Grow(CAPACITY_ADD_SIZE);

            coroutineInfos[count] = coroutineInfo;
            // Records the slot so that Remove and Exist need no search.
            coroutineInfo.index = count;
            count++;
        }

        internal void Remove(CoroutineInfo coroutineInfo)
        {
            int index = coroutineInfo.index;

            // Records with index -1 or a stale slot are ignored, so removing the same record twice
            // does nothing.
            if (index >= 0 && coroutineInfos[index] == coroutineInfo)
            {
                coroutineInfo.index = -1;

                //交换结尾与被移除的值，并维护index
                if (index != count - 1)
                {
                    // Example: with count 5, removing index 1 moves the entry at 4 into slot 1 and
                    // updates its index, then clears slot 4 and leaves count 4. Order is not
                    // preserved.
                    coroutineInfos[index] = coroutineInfos[count - 1];
                    coroutineInfos[index].index = index;
                }

                coroutineInfos[--count] = null;
            }
        }

        internal bool Exist(CoroutineInfo coroutineInfo)
        {
            // An identity check on the recorded slot makes this a constant-time liveness test.
            return coroutineInfo.index >= 0 && coroutineInfo.index < coroutineInfos.Length && coroutineInfos[coroutineInfo.index] == coroutineInfo;
        }

        internal void Stop()
        {
            for (int i = 0; i < count; i++)
            {
                if (coroutineInfos[i] != null)
                    coroutineInfos[i].Stop();
            }
        }

        internal void Stop(object sender)
        {
            for (int i = 0; i < count; i++)
            {
                // Matches sender by reference; a null sender stops every coroutine started without
                // one.
                if (coroutineInfos[i] != null && coroutineInfos[i].sender == sender)
                    coroutineInfos[i].Stop();
            }
        }

    }

    /// <summary>
    /// 由协程发布出来，由协程外部控制协程什么时候继续执行
    /// </summary>
    public class CoroutineEvent
    {
        /// <summary>
        /// FIFO queue of records paused on this event.
        /// </summary>
        Queue<CoroutineInfo> pendingQueue = new Queue<CoroutineInfo>();

        /// <summary>
        /// 清除所有等待（注：这会导致协程永远无法结束并不再收到通知）
        /// </summary>
        public void Clear()
        {
            pendingQueue.Clear();
        }

        /// <summary>
        /// 等待协程的执行
        /// </summary>
        /// <param name="coroutineInfo"></param>
        internal void Pending(CoroutineInfo coroutineInfo)
        {
            // Called from InternalEnumerator after the record's Unity coroutine has been given up.
            pendingQueue.Enqueue(coroutineInfo);
        }

        /// <summary>
        /// 继续执行一个协程
        /// </summary>
        public void Continue()
        {
            // Resumes the oldest paused coroutine, and does nothing when the queue is empty.
            if (pendingQueue.Count > 0)
            {
                CoroutineInfo coroutineInfo = pendingQueue.Dequeue();
                instance.ResumeCoroutine(coroutineInfo);
            }
        }

        /// <summary>
        /// 继续执行指数个协程
        /// </summary>
        /// <param name="count">执行的个数</param>
        public void Continue(int count)
        {
            // Clamped to the queue size; zero or negative counts resume nothing.
            count = Mathf.Min(pendingQueue.Count, count);
            for (int i = 0; i < count; i++)
            {
                CoroutineInfo coroutineInfo = pendingQueue.Dequeue();
                instance.ResumeCoroutine(coroutineInfo);
            }
        }

        /// <summary>
        /// 执行所有可执行协程，为了性能考虑暂时没创建一个新数组
        /// </summary>
        public void ContinueAll()
        {
            // The count is taken first because StartCoroutine runs a resumed coroutine up to its
            // next yield at once. A coroutine that pauses on this event again is re-queued and
            // must not be resumed a second time in this call.
            int i = pendingQueue.Count;
            while (i-- > 0)
            {
                CoroutineInfo coroutineInfo = pendingQueue.Dequeue();
                instance.ResumeCoroutine(coroutineInfo);
            }
        }
    }

    /// <summary>
    /// 启用一个协程执行对象
    /// </summary>
    /// <param name="enumerator"></param>
    /// <returns></returns>
    public static CoroutineInfo Start(IEnumerator enumerator)
    {
        // Every Start overload forwards to the four-argument version, with a null handler, a null
        // sender and timeout 0 (no deadline) as defaults.
        return Start(enumerator, null, null);
    }

    /// <summary>
    /// 启用一个带超时检测的协程执行对象。
    /// </summary>
    /// <param name="enumerator"></param>
    /// <param name="timeout"></param>
    /// <returns></returns>
    public static CoroutineInfo Start(IEnumerator enumerator, float timeout)
    {
        return Start(enumerator, null, null, timeout);
    }

    /// <summary>
    /// 启用一个协程执行对象，可传入一个通知委托
    /// </summary>
    /// <param name="enumerator"></param>
    /// <param name="notifyHandler"></param>
    /// <returns></returns>
    public static CoroutineInfo Start(IEnumerator enumerator, CoroutineNotify notifyHandler)
    {
        return Start(enumerator, notifyHandler, null);
    }

    /// <summary>
    /// 启用一个协程执行对象，可传入一个带超时监测的通知委托。
    /// </summary>
    /// <param name="enumerator"></param>
    /// <param name="notifyHandler"></param>
    /// <param name="timeOut"></param>
    /// <returns></returns>
    public static CoroutineInfo Start(IEnumerator enumerator, CoroutineNotify notifyHandler, float timeOut)
    {
        return Start(enumerator, notifyHandler, null, timeOut);
    }

    /// <summary>
    /// 启用一个协程执行对象，可传入一个调用者和一个通知委托。
    /// </summary>
    /// <param name="enumerator"></param>
    /// <param name="notifyHandler"></param>
    /// <param name="sender"></param>
    /// <returns></returns>
    public static CoroutineInfo Start(IEnumerator enumerator, CoroutineNotify notifyHandler, object sender)
    {
        return Start(enumerator, notifyHandler, sender, 0);
    }

    /// <summary>
    /// 启用一个协程执行对象，可传入一个调用者和一个带超时监测的通知委托
    /// </summary>
    /// <param name="enumerator"></param>
    /// <param name="notifyHandler"></param>
    /// <param name="sender"></param>
    /// <param name="timeOut"></param>
    /// <returns></returns>
    public static CoroutineInfo Start(IEnumerator enumerator, CoroutineNotify notifyHandler, object sender, float timeOut)
    {
        CoroutineInfo coroutineInfo = new CoroutineInfo();

        coroutineInfo.currentEnumerator = enumerator;
        coroutineInfo.sender = sender;

        coroutineInfo.notifyHandler = notifyHandler;

        coroutineInfo.startTime = Time.time;
        // Example: timeOut 5 at Time.time 12 gives a deadline of 17; zero or negative means no
        // deadline.
        coroutineInfo.timeout = timeOut > 0 ? Time.time + timeOut : 0;

        // Registered before StartCoroutine because Unity runs the first step immediately, and a
        // coroutine that ends within that step must already have its index in order to be removed.
        instance.coroutineList.Add(coroutineInfo);
        coroutineInfo.coroutine = instance.StartCoroutine(instance.InternalEnumerator(coroutineInfo));

        return coroutineInfo;
    }

    /// <summary>
    /// 判断该协程是否存活（伪指针空判断）
    /// </summary>
    /// <param name="coroutineInfo"></param>
    /// <returns></returns>
    public static bool Exist(CoroutineInfo coroutineInfo)
    {
        // False once the record has finished and been removed; paused records still count as
        // existing.
        return instance.coroutineList.Exist(coroutineInfo);
    }

    /// <summary>
    /// 设置由协程系统调整协程执行速度的最大帧数和时间片
    /// </summary>
    /// <param name="fps">最大帧数限制</param>
    /// <param name="maxCost">执行协程的最大时间片</param>
    public static void SetCostTimeLimit(int fps, float maxCost)
    {
        if (fps <= 0 || maxCost <= 0)
        {
            instance.fpsGap = 0;
            instance.maxCost = 0;
        }
        else
        {
            // Example: fps 60 gives an fpsGap of about 0.0167 s; any non-positive argument turns
            // throttling off.
            instance.fpsGap = 1f / fps;
            instance.maxCost = maxCost;
        }
    }

    /// <summary>
    /// 停止所有协程的执行
    /// </summary>
    public static void StopCoroutine()
    {
        // Only flags each registered coroutine, and each one ends at its next resumption.
        instance.coroutineList.Stop();
    }

    /// <summary>
    /// 停止特定调用者的协程执行
    /// </summary>
    /// <param name="sender"></param>
    public static void StopCoroutine(object sender)
    {
        instance.coroutineList.Stop(sender);
    }

}
