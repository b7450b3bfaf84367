// 只被 using 的命名空间（RedeemCodeManager.cs），其中的类型没有用到；CodeStage.AntiCheat.ObscuredTypes 是防作弊插件的。
namespace Logic.Core { }
namespace UI.Components { }
namespace UI.Login { }
namespace WebJson { }
namespace CodeStage.AntiCheat.ObscuredTypes { }

// 同样只被 using 的命名空间（GroupDynamicSelectScroll.cs、DynamicSelectScroll.cs）。
namespace LuaCore { }
namespace Lordevan.U2DPlcUtils { }
namespace DeerFramework { }
namespace GlobalUtility { }
