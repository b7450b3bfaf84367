-- The framework types Lua reaches through their wraps: the application's events, a sound effect's record, an app's
-- resource info, the asset manager over Assets/Resources/ResourcesManifest.cfg, the daily bonus screen, the enums,
-- and the extension methods of the XLua map called on objects.
-- dotnet run --project example -- example/framework.lua
local UE = CS.UnityEngine
local Host = UE.EngineHost
local M = CS.AssetBundleBrowser.AssetBundlePacker

-- The application object: the native side's messages raise the events Lua subscribed to.
local app = UE.GameObject('WJApplication'):AddComponent(typeof(CS.WJApplication))
app:onApplicationDidEnterBackground('+', function() print('entered the background') end)
app:onApplicationWillEnterForeground('+', function() print('back in the foreground') end)
app:onMoreGameEventCallback('+', function(e) print('more games:', e) end)
app:ApplicationDidEnterBackground()
CS.WJApplication.AppInstance:Native_Callback('ApplicationWillEnterForeground')
app:Native_Callback('Open')
app:OnMoreGameEvent(CS.WJApplication.MoreGameEvent.Close)

-- Two data records.
local effect = CS.WJSound2D.PlayingEffectInfo(UE.GameObject('Sound'):AddComponent(typeof(UE.AudioSource)), 2.5, true, 12)
effect.IsPause = true
print('PlayingEffectInfo:', effect.Source, effect.StartTime, effect.IsInPool, effect.KeyEffectId, effect.IsPause)
local res = CS.MainApp.AppResInfo()
res.version, res.purchase_type, res.showName, res.icon = 20240101123456, 1, 'Pizza', CS.MainApp.IconInfo()
print('AppResInfo:', res.version, res.purchase_type, res.showName, res.icon)

-- The enums.
print('enums:', CS.TORVILOR.WJAdUtils.ChartboostLevel.LEVEL_RESUME, CS.TORVILOR.RenveVanHelper.ADS_FAILED.__CastFrom('NotReady'),
    CS.UGUIAnchorFitNotchScreen.Side.__CastFrom(3), CS.WJUtils.ChartboostLocation.Startup, CS.WJUtils.ReviewStatus.NotInReview,
    M.GameDownloader.emState.Completed)

-- The asset manager: nothing before its launch, then the manifest's answers, an asset and a scene.
local mgr = M.AssetBundleBaseGameManager(M.AssetBundleManager)()
local brush = 'Contents/P002_Pizza/UI/Texture/Brush.png'
print('before launch:', mgr.IsReady, mgr:HasAsset(brush))
print('launch:', mgr:WaitForLaunch(), 'version', mgr.Version, 'root', mgr.ResRoot)
print('bundles:', mgr.MainManifest:GetAllAssetBundles().Length, 'package P006_Biscuits:', mgr:FindAllAssetBundleFilesNameByPackage('P006_Biscuits')[0])
print('asset:', mgr:IsAssetExist(brush), mgr:HasAsset(brush), mgr:FindAllAssetBundleNameByAsset(brush)[0], mgr:FindAllAssetNames('biscuits/UI/Texture/none').Length)
local texture = mgr:LoadAsset(typeof(UE.Texture2D), brush)
print('loaded:', texture, texture.width, texture.height, 'missing:', mgr:LoadAsset(typeof(UE.Texture2D), 'Contents/None.png'))
local scene = mgr:LoadSceneAsync('P002_Pizza')
Host.Step()
print('scene:', scene.isDone, UE.SceneManagement.SceneManager.GetActiveScene().name, mgr:FindAssetBundleNameByScene('P002_Pizza'))

-- The extension methods of the map, called on objects.
local list = CS.System.Collections.Generic.List(UE.Object)()
list:Add(texture)
list:Add(texture)
local textures = list:ToTextureArray()
print('ToTextureArray:', textures.Length, textures[0])
print('CreateTextureFromAtlas:', texture:CreateTextureFromAtlas(UE.Rect(0, 0, 16, 16), 8, 8).width, 'BestFit:', texture:BestFit(200, 100, 10, true))
local group = UE.GameObject('Group'):AddComponent(typeof(UE.CanvasGroup))
group:DOFade(0, 0.5)
print('IsRenderable:', CS.Spine.RegionAttachment('head'):IsRenderable())

-- The daily bonus screen of a new player: one cell a day, today's item for a tap on today's cell, once.
Host.SetPersistentDataPath(os.tmpname() .. '-prefs')
UE.GameObject('EventSystem', typeof(UE.EventSystems.EventSystem))
local screen = CS.DailyBonusManager.Show({ texture }, textures, { 101, 102, 103 }, nil,
    function(rt) print('daily bonus created with', rt.childCount, 'days') end,
    function(day, item) print('received day', day, 'item', item) end, true,
    function() print('daily bonus shown') end, nil)
Host.Run(0.5)
print('CanvasGroup alpha after 0.5 s:', group.alpha)
local function tap(name)
    local p = screen.transform:Find(name).position
    Host.PressPointer(p.x, p.y) Host.Step()
    Host.ReleasePointer(p.x, p.y) Host.Step()
end
tap('Day2')
tap('Day1')
tap('Day1')
print('FindByHierarchyPath:', CS.ContainerCoreMain.Extensions.FindByHierarchyPath('DailyBonus/Day1/Received').gameObject.activeSelf)
