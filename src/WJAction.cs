/*
 * Plays a timed effect: after an optional delay, on each fixed step it raises a progress value
 * from 0 by fixedDeltaTime/duration and passes it to step. Once the value passes 1 it calls
 * overCall and removes itself. Start registers it with the Scheduler singleton, and setting Run
 * false removes it from there and destroys it. The static helpers add such a component or stop,
 * pause or resume every WJAction on one GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class WJAction : MonoBehaviour
{
    /**
     * @param duration: 每次动画所花的时间。
     * 
     */
    public float duration = 1.0f;
    /// <summary>
    /// Progress is 0 at the start and 1 at the end of duration; it is not seconds.
    /// </summary>
    public float time;
    public float delayTime;
    public string actionName; // stopActionByName 按此名停止
    bool run;
    /// <summary>
    /// Seconds counted toward delayTime before progress begins.
    /// </summary>
    float calcDelay;
    /**
     * @param step: 动画变化的流程
     * 
     */
    public event ED_Void_F step;
    /**
     * @param overCall: 结束以后动作。
     * 
     */
    public event ED_Void overCall;

    public bool Run
    {
        get
        {
            return this.run;
        }
        set
        {
            // Setting true only sets the flag. Any false stops it for good, because the component
            // is destroyed.
            this.run = value;

            if (!this.run)
            {
                this.CancelInvoke("action");

                MonoSingleton<Scheduler>.Instance.Remove(this);

                Destroy(this);

            }
        }
    }

    void Start()
    {
        MonoSingleton<Scheduler>.Instance.Add(this);
    }

   
    /// <summary>
    /// With duration 0.5 and a fixed step of 0.02, progress goes up by 0.04 per step, so step gets
    /// 0, 0.04 … up to about 1.0, and the next step ends the action.
    /// </summary>
    void FixedUpdate()
    {
        if (this.Run && !this.pause)  
        {
            if (this.calcDelay >= this.delayTime)
            {
                // step always gets progress 0 on its first call, and its last call gets at most
                // 1.0.
                if (this.time <= 1.0f)
                {
                    if (null != this.step)
                    {
                        this.step(this.time);
                    }
                }
                else
                {
                    this.time = 0f;

                    // Destroy takes effect at the end of the frame, so overCall and the increment
                    // below still run.
                    this.Run = false;

                    if (null != this.overCall)
                    {
                        overCall();
                    }
                }

                this.time += Time.fixedDeltaTime / this.duration;

            }
            else
            {
                // The delay is counted in fixed steps; with delayTime 0, progress starts on the
                // first step.
                this.calcDelay += Time.fixedDeltaTime;

            }

        }

    }

    

    //暂停
    public bool pause;

    /// <summary>
    /// 停止name标示的动作 并销毁
    /// </summary>
    /// <param name="target">Target.</param>
    /// <param name="actionName">MoveTo , RotateTo .etc</param>
    public static void stopActionByName(GameObject target, string actionName)
    {
        WJAction[] actions = target.GetComponents<WJAction>();
        foreach (WJAction ac in actions)
        {
            // Each action's own actionName is compared, not the GameObject's name that every
            // component on target shares.
            if (ac.actionName == actionName)
            {
                ac.Run = false;
            }
        }
    }

    /// <summary>
    /// 停止所有的动作 并销毁
    /// </summary>
    /// <param name="target"></param>
    public static void stopAllAction(GameObject target)
    {
        WJAction[] actions = target.GetComponents<WJAction>();

        foreach (WJAction ac in actions)
        {
            ac.Run = false;
        }
    }


    /// <summary>
    /// A paused action holds both progress and delay; resuming goes on from there.
    /// </summary>
    public static void pauseAllAction(GameObject target)
    {
        WJAction[] actions = target.GetComponents<WJAction>();
        foreach (WJAction ac in actions)
        {
            ac.pause = true;
        }
    }

    public static void resumeAllAction(GameObject target)
    {
        WJAction[] actions = target.GetComponents<WJAction>();
        foreach (WJAction ac in actions)
        {
            ac.pause = false;
        }
    }

    /// <summary>
    /// 绑定每帧的变化。
    /// </summary>
    /// <param name="gameObject">被挂载的对象.</param>
    /// <param name="call">变化过程中处理的事件。</param>
    /// <param name="duration">期间持续的时间（秒）。</param>
    public static WJAction runAction(GameObject gameObject, ED_Void_F call, float duration)
    {
        WJAction action = gameObject.AddComponent<WJAction>();

        // Run is set before Start, and Start later registers the component with the Scheduler.
        action.Run = true;

        action.duration = duration;

        action.step += call;
        return action;

    }

    /// <summary>
    /// 带延迟的调度
    /// </summary>
    /// <param name="gameObject">Game object.</param>
    /// <param name="call">Call.</param>
    /// <param name="duration">Duration.</param>
    /// <param name="delay">Delay.</param>
    public static WJAction runAction(GameObject gameObject, ED_Void_F call, float duration, float delay)
    {
        WJAction action = gameObject.AddComponent<WJAction>();

        action.Run = true;

        action.duration = duration;

        action.delayTime = delay;

        action.step += call;


        return action;

    }
}
