-- A strip card whose mini-game is not on the device: its download state, the download from the content server
-- stand-in (started here at the address of the game's settings) with the progress wave, then the card's content.
-- dotnet run --project example -- example/item_download.lua
local UE, IO = CS.UnityEngine, CS.System.IO
local Host = UE.EngineHost
local M = CS.AssetBundleBrowser.AssetBundlePacker

-- The content server serves the mini-game's two files from a temporary folder.
local files = { 'Contents/DLDemo/a.png', 'Contents/DLDemo/b.png' }
local folder = IO.Path.Combine(IO.Path.GetTempPath(), 'content-demo')
for _, f in ipairs(files) do
    IO.Directory.CreateDirectory(IO.Path.GetDirectoryName(IO.Path.Combine(folder, f)))
    IO.File.WriteAllText(IO.Path.Combine(folder, f), 'content of ' .. f)
end
local server = CS.GameServer.ContentServer(folder, M.GameDownloader.URLPrefix)
print('content server at', M.GameDownloader.URLPrefix)

-- The asset manager's manifest lists the mini-game's bundle; its files are not on the device.
local mgr = M.AssetBundleManager.Instance
mgr:WaitForLaunch()
local bundle = M.ResourcesManifest.AssetBundleData()
for _, f in ipairs(files) do bundle.Assets:Add(f) end
bundle.Scenes:Add('DLDemo')
mgr.ResourcesManifest.AssetBundles:Add('contents/dldemo', bundle)

-- The card with the parts ItemDownload looks up.
local card = UE.GameObject('card')
local function part(name, ...)
    local go = UE.GameObject(name)
    go.transform:SetParent(card.transform, false)
    for _, t in ipairs({ ... }) do go:AddComponent(typeof(t)) end
    return go
end
part('defaultPic')
local sk = part('itemSk', UE.UI.RawImage, CS.DynamicAsset)
local label = part('itemName', UE.UI.Text)
local state = part('downloadState')
part('downloadProgressText')
part('dowloadingText')
local wave = part('waveProgress', UE.UI.Image):GetComponent(typeof(UE.UI.Image))
wave.material = UE.Material(UE.Shader.Find('UI/Wave'))
local item = card:AddComponent(typeof(CS.ItemDownload))
item.isUseDownloadProperty = true
local config = CS.SelectScroll.ItemConfig()
config.key, config.itemMTKey, config.itemPicPath, config.itemPicScale, config.miniGameName001 = 'item001', 'Pizza', 'MainScene/item001', 1, 'DLDemo'
item.itemConfig = config
Host.Step()
print('card', card.name, label:GetComponent(typeof(UE.UI.Text)).text, 'download state shown:', state.activeSelf, 'playable:', item:IsCanPlayThisItem())

-- Download: the wave follows the progress until the content is on the device.
item:StartDownload()
local last = -1
for _ = 1, 1000 do
    local p = wave.material:GetFloat('_Progress')
    if p ~= last then print('progress', p); last = p end
    if item:IsCanPlayThisItem() then break end
    Host.Step()
    CS.System.Threading.Thread.Sleep(5)
end
print('playable:', item:IsCanPlayThisItem(), 'content shown:', sk.activeSelf, sk:GetComponent(typeof(UE.UI.RawImage)).texture,
    'on device:', mgr:CheckIsSceneReady('DLDemo'))

server:Dispose()
IO.Directory.Delete(folder, true)
IO.Directory.Delete(IO.Path.Combine(mgr.ResRoot, 'Contents/DLDemo'), true)
