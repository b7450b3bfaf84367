/*
 * Tests WJAction tweens and Schedule timers, which attach as components to a GameObject and
 * advance with EngineHost frames. The Scheduler singleton holds them in actionList and
 * scheduleList. The tests check that finished, stopped or destroyed entries leave both the object
 * and those lists. Stops and registrations land on a later frame, so the tests step before they
 * assert. Counts such as 50 reports per second fit frames of about 0.02 s.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ActionTests : World
    {
        [Fact]
        public void WJActionReportsProgressThenEnds()
        {
            var go = new GameObject("Mover");
            var steps = new List<float>();
            int over = 0;
            // Arguments are the target, a callback that takes the progress, and the duration in
            // seconds.
            var action = WJAction.runAction(go, t => steps.Add(t), 1f);
            action.overCall += () => over++;

            // Running 1.2 s goes past the 1 s duration, so the action finishes, calls overCall
            // once and removes its component.
            EngineHost.Run(1.2f);

            Assert.Equal(0f, steps[0]);
            // The last report only needs to reach 0.97, so the final frame need not pass exactly
            // 1; the first report is always 0.
            Assert.InRange(steps[steps.Count - 1], 0.97f, 1f);
            Assert.InRange(steps.Count, 50, 51);
            Assert.Equal(1, over);
            Assert.Empty(go.GetComponents<WJAction>());
            Assert.Empty(MonoSingleton<Scheduler>.Instance.actionList);
        }

        [Fact]
        public void WJActionWaitsItsDelayAndHoldsWhilePaused()
        {
            var go = new GameObject("Mover");
            var steps = new List<float>();
            // The fourth argument is a delay: no progress is reported during the first 0.5 s.
            WJAction.runAction(go, t => steps.Add(t), 1f, 0.5f);

            EngineHost.Run(0.5f);
            Assert.Empty(steps);
            EngineHost.Run(0.1f);
            Assert.NotEmpty(steps);

            // While paused the count must not move across 0.5 s; after resume it grows again.
            WJAction.pauseAllAction(go);
            int count = steps.Count;
            EngineHost.Run(0.5f);
            Assert.Equal(count, steps.Count);

            WJAction.resumeAllAction(go);
            EngineHost.Run(0.1f);
            Assert.True(steps.Count > count);
        }

        [Fact]
        public void StoppingActionsRemovesThemWithoutTheEndCallback()
        {
            var go = new GameObject("Mover");
            int over = 0;
            WJAction.runAction(go, t => { }, 1f).overCall += () => over++;
            WJAction.runAction(go, t => { }, 1f).overCall += () => over++;
            // One step registers both actions in the Scheduler's list.
            EngineHost.Step();
            Assert.Equal(2, MonoSingleton<Scheduler>.Instance.actionList.Count);

            // A name that matches neither action stops nothing.
            WJAction.stopActionByName(go, "Other");
            EngineHost.Step();
            Assert.Equal(2, go.GetComponents<WJAction>().Length);

            WJAction.stopAllAction(go);
            // Two seconds would outlast the 1 s duration, so overCall staying at 0 shows that
            // stopped actions never reach their end callback.
            EngineHost.Run(2f);
            Assert.Empty(go.GetComponents<WJAction>());
            Assert.Empty(MonoSingleton<Scheduler>.Instance.actionList);
            Assert.Equal(0, over);
        }

        [Fact]
        public void StoppingByNameStopsOnlyTheNamedActionAndSchedule()
        {
            var go = new GameObject("Mover");
            var move = WJAction.runAction(go, t => { }, 1f);
            // A name set after creation is still matched by stopActionByName.
            move.actionName = "MoveTo";
            WJAction.runAction(go, t => { }, 1f);
            var tick = Schedule.schedule(go, t => { });
            tick.scheduleName = "Tick";
            Schedule.schedule(go, t => { });
            EngineHost.Step();

            WJAction.stopActionByName(go, "MoveTo");
            Schedule.stopScheduleByName(go, "Tick");
            EngineHost.Step();

            // Unity's overloaded == makes a destroyed component equal null, so only the named
            // action and schedule were destroyed while the unnamed pair remains.
            Assert.True(move == null && tick == null);
            Assert.Single(go.GetComponents<WJAction>());
            Assert.Single(go.GetComponents<Schedule>());
        }

        [Fact]
        public void DestroyedActionsAndSchedulesLeaveTheScheduler()
        {
            var go = new GameObject("Mover");
            WJAction.runAction(go, t => { }, 1f);
            Schedule.schedule(go, t => { });
            EngineHost.Step();

            // Destroying the whole object must also clear both Scheduler lists within 0.1 s.
            Object.Destroy(go);
            EngineHost.Run(0.1f);

            Assert.Empty(MonoSingleton<Scheduler>.Instance.actionList);
            Assert.Empty(MonoSingleton<Scheduler>.Instance.scheduleList);
        }

        [Fact]
        public void ScheduleOnceFiresOnceAfterItsDelay()
        {
            var go = new GameObject("Timer");
            var fired = new List<float>();
            Schedule.scheduleOnce(go, t => fired.Add(t), 0.5f);

            EngineHost.Run(0.5f);
            Assert.Empty(fired);
            EngineHost.Run(1f);
            Assert.Single(fired);
            // The value passed at firing lies between the 0.5 s delay and 0.56, a few frames
            // later; the component then removes itself.
            Assert.InRange(fired[0], 0.5f, 0.56f);
            Assert.Empty(go.GetComponents<Schedule>());
        }

        [Fact]
        public void RepeatingSchedulePausesResumesAndStops()
        {
            var go = new GameObject("Timer");
            int calls = 0;
            var sch = Schedule.schedule(go, t => calls++);
            EngineHost.Run(1f);
            // A schedule with no interval fires about once per frame, 48 to 50 times in one
            // second.
            Assert.InRange(calls, 48, 50);
            Assert.Single(MonoSingleton<Scheduler>.Instance.scheduleList);

            Schedule.pauseAllSchedule(go);
            int paused = calls;
            EngineHost.Run(0.5f);
            Assert.Equal(paused, calls);

            Schedule.resumeAllAction(go);
            EngineHost.Run(0.5f);
            Assert.True(calls > paused);

            Assert.True(Schedule.IsHaveSchedule(go, sch));
            Schedule.stopAllSchedule(go);
            // The step lets the stop take effect before the call count is sampled.
            EngineHost.Step();
            int stopped = calls;
            EngineHost.Run(0.5f);
            Assert.Equal(stopped, calls);
            Assert.Empty(go.GetComponents<Schedule>());
            Assert.Empty(MonoSingleton<Scheduler>.Instance.scheduleList);
        }

        [Fact]
        public void ScheduleFiresAtTheIntervalSetAfterItsCreation()
        {
            var go = new GameObject("Timer");
            int calls = 0;
            // An interval set after creation still applies: 0.5 s over 2 s gives firings near 0.5,
            // 1.0, 1.5 and possibly 2.0, hence 3 or 4.
            Schedule.schedule(go, t => calls++).interval = 0.5f;
            EngineHost.Run(2f);
            Assert.InRange(calls, 3, 4);
        }

        [Fact]
        public void ScheduleWithoutPauseDestroyOnlyHalts()
        {
            var go = new GameObject("Timer");
            int calls = 0;
            var sch = Schedule.schedule(go, t => calls++);
            // With pauseDestroy off, clearing Run only halts the callbacks and the component stays
            // on the object.
            sch.pauseDestroy = false;
            EngineHost.Run(0.2f);
            sch.Run = false;
            int halted = calls;
            EngineHost.Run(0.5f);
            Assert.Equal(halted, calls);
            Assert.Single(go.GetComponents<Schedule>());
        }
    }
}
