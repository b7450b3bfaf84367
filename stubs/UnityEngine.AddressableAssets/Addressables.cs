// Stand-in for Unity's Addressables package: an asset's address is its path in the project ("Assets/..."), and the
// load reads that file through the engine stand-in's asset loading (see Resources.cs). Loads are done at once.
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key) =>
            new AsyncOperationHandle<TObject>((TObject)(object)Resources.LoadFile(System.IO.Path.Combine(Application.dataPath, "..", (string)key)));
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle<TObject>
    {
        internal AsyncOperationHandle(TObject result) { Result = result; }

        public TObject Result { get; }
        public TObject WaitForCompletion() => Result;
    }
}
