// Namespaces that the files import and use nothing from.
namespace LuaCore { }
namespace Lordevan.U2DPlcUtils { }
namespace DeerFramework { }
namespace GlobalUtility { }
namespace UnityEngine.SceneManagement { }
