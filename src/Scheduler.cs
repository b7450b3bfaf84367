using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// 支持挂起，参数调度。
/// 
/// </summary>
public class Schedule : MonoBehaviour
{

    /// <summary>
    /// Counts all fixed-step time since the first FixedUpdate, delay included; step receives this
    /// total, not the time since its last call.
    /// </summary>
    public float time;  //每次调度经过的时间
    public float interval; //多久调度一次
    public bool exeOnce;

    public float delayTime;
    public string scheduleName; // stopScheduleByName 按此名停止
    float subTime;
    bool run;
    bool start;

    public bool pause; // 暂停
	/// <summary>
	/// When true, setting Run to false unregisters and destroys the component; when false, Run =
	/// false only halts it.
	/// </summary>
	public bool pauseDestroy=true;           //是否暂停后消除

    /// <summary>
    /// 绑定事件，注意可能引起 调度事件的内存泄露。 
    /// </summary>
    public event ED_Void_F step;

    public bool Run
    {
        get
        {
            return this.run;
        }
        set
        {
            this.run = value;

            if (!this.run && pauseDestroy)
            {
                MonoSingleton<Scheduler>.Instance.Remove(this);

                Destroy(this);
            }
        }
    }

    void Start()
    {
        MonoSingleton<Scheduler>.Instance.Add(this);

        // An interval left unset becomes one fixed step, so such a repeating schedule fires on
        // every fixed step; one set right after creation is kept.
        if (this.interval <= 0)
            this.interval = Time.fixedDeltaTime;

    }

    void FixedUpdate()
    {

        if (this.Run && !this.pause)
        {

            if (this.time >= this.delayTime)
            {
                // subTime is the time since the last firing. The first firing comes one interval
                // after the delay is reached, and then one each interval.
                if (this.interval - this.subTime <= 0)
                {
                    this.subTime = 0.0f;
                    //	调度事件的处理流程开始
                    if (null != this.step)
                    {
                        this.step(this.time);
                    }

					// With pauseDestroy left true, a one-shot schedule is destroyed here.
					if(this.exeOnce)//仅执行一次的。
					{
						this.time=0f;
						this.Run = false;	
					}
                }

                this.subTime += Time.fixedDeltaTime;
            }

            // Advances during the delay too, so delayTime is measured from the first FixedUpdate.
            this.time += Time.fixedDeltaTime;

        }

    }

    /// <summary>
    /// 判定一个目标是否包含指定的Schedule
    /// </summary>
    /// <returns>包含时返回<c>true</c>，否则返回<c>false</c>。</returns>
    /// <param name="target">Target.</param>
    /// <param name="sch">Scheduled.</param>

    public static bool IsHaveSchedule(GameObject target, Schedule sch)
    {
        Schedule[] schs = target.GetComponents<Schedule>();

        if (schs.Length < 1)
        {
            return false;
        }

        bool result = false;
        for (int i = 0; i < schs.Length; i++)
        {
            // Instance ids are compared, so only that exact component counts.
            if (schs[i].GetInstanceID() == sch.GetInstanceID())
            {
                result = true;
                return result;
            }
        }
        return result;
    }

    /// <summary>
    /// 停止name标示的调度器 并销毁
    /// </summary>
    /// <param name="scheduleName"></param>
    public static void stopScheduleByName(GameObject target, string scheduleName)
    {
        Schedule[] schs = target.GetComponents<Schedule>();

        foreach (var item in schs)
        {
            // Each schedule's own scheduleName is compared, not the GameObject's name that every
            // Schedule on target shares.
            if (item.scheduleName == scheduleName)
            {
                item.Run = false;
            }
        }

    }

    /// <summary>
    /// 停止所有的调度器 并销毁
    /// </summary>
    /// <param name="target"></param>
    public static void stopAllSchedule(GameObject target)
    {
        Schedule[] scheds = target.GetComponents<Schedule>();

        foreach (var sh in scheds)
        {
            sh.Run = false;
        }
    }
    /// <summary>
    /// 暂停所有的调度器
    /// </summary>
    /// <param name="target"></param>
    public static void pauseAllSchedule(GameObject target)
    {
        Schedule[] scheds = target.GetComponents<Schedule>();

        foreach (var sh in scheds)
        {
            sh.pause = true;
        }
    }
    /// <summary>
    /// 回复所有的调度器
    /// </summary>
    /// <param name="target"></param>
    public static void resumeAllAction(GameObject target)
    {
        Schedule[] scheds = target.GetComponents<Schedule>();

        foreach (var sh in scheds)
        {
            sh.pause = false;
        }

        Debug.LogWarning("you resume all shcedule " + target);
    }



    /// <summary>
    /// Fires once, about one fixed step after delay, then stops.
    /// </summary>
    public static Schedule scheduleOnce(GameObject gameObject, ED_Void_F call, float delay)
    {
        Schedule sch = gameObject.AddComponent<Schedule>();
        sch.Run = true;
        sch.delayTime = delay;

        sch.exeOnce = true;

        sch.step += call;

        return sch;

    }

    /// <summary>
    /// With no delay it fires on every fixed step until Run is set false.
    /// </summary>
    public static Schedule schedule(GameObject gameObject, ED_Void_F call)
    {
        Schedule sch = gameObject.AddComponent<Schedule>();

        sch.Run = true;

        sch.step += call;

        return sch;

    }

    public static Schedule schedule(GameObject gameObject, ED_Void_F call, float delay)
    {
        Schedule sch = gameObject.AddComponent<Schedule>();

        sch.Run = true;
        sch.delayTime = delay;

        sch.step += call;

        return sch;
    }

}



/// <summary>
/// 调度记录
/// </summary>
[System.Serializable]
public class ScheduleInfo
{
    /// <summary>
    /// Display record; time and interval are refreshed by Scheduler.Update.
    /// </summary>
    public string targetName;
    public float time;
    public float interval;
    public Schedule schedule;
    public ScheduleInfo(Schedule schedule)
    {
        this.targetName = schedule.gameObject.name;
        this.time = schedule.time;
        this.interval = schedule.interval;
        this.schedule = schedule;

    }

}

/// <summary>
/// 动作
/// </summary>
[System.Serializable]
public class ActionInfo
{
    /// <summary>
    /// Values are copied once at registration and are never refreshed.
    /// </summary>
    public string targetName;
    public float time;
    public float duration;
    public WJAction action;
    public ActionInfo(WJAction action)
    {
        this.targetName = action.gameObject.name;
        this.time = action.time;
        this.duration = action.duration;
        this.action = action;

    }
}


/// <summary>
/// 调度器。
/// 类似cocos2d 调度方式_time,delay.....
/// </summary>
public sealed class Scheduler : MonoSingleton<Scheduler>
{

    //记录数量
    public List<ScheduleInfo> scheduleList = new List<ScheduleInfo>();
    /// <summary>
    /// Entries are added in the Start of each Schedule or WJAction and removed when Run is set
    /// false, which for a Schedule happens only with pauseDestroy, or in Update once the component
    /// is destroyed.
    /// </summary>
    public List<ActionInfo> actionList = new List<ActionInfo>();


    void Start()
    {

    }

    public void Remove(Schedule schedule)
    {
        // Walks backward so removal skips no entries; every entry for that schedule is removed.
        for (int i = scheduleList.Count - 1; i >= 0; i--)
        {
            //销毁其中一个
            if (scheduleList[i].schedule == schedule)
            {
                scheduleList.Remove(scheduleList[i]);
            }
        }

    }

    public void Remove(WJAction action)
    {
        for (int i = actionList.Count - 1; i >= 0; i--)
        {
            //销毁其中一个
            if (actionList[i].action == action)
            {
                actionList.Remove(actionList[i]);
            }
        }
    }

    public void Add(Schedule schedule)
    {
        scheduleList.Add(new ScheduleInfo(schedule));
    }

    public void Add(WJAction action)
    {
        actionList.Add(new ActionInfo(action));
    }


    void Update()
    {
        scheduleList.RemoveAll(item => item.schedule == null);
        actionList.RemoveAll(item => item.action == null);

        // Only schedule entries are refreshed; ActionInfo entries keep their registration values.
        foreach (var item in scheduleList)
        {
            item.time = item.schedule.time;
            item.interval = item.schedule.interval;

        }

    }

}
