using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts from an empty world, a zero clock, a 2048x1536 screen and a fresh persistent folder.</summary>
    public abstract class World : IDisposable
    {
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        protected World()
        {
            EngineHost.Reset();
            EngineHost.SetScreen(2048, 1536);
            EngineHost.SetPersistentDataPath(DataPath);
            WJUtils.sLastClickTimes.Clear();
            WJUtils.sPurchasedProducts.Clear();
        }

        public virtual void Dispose()
        {
            EngineHost.Reset();
            if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
        }
    }
}
