-- The item strips from Lua: the game's data as a Lua global, a strip of cards that a drag scrolls and a release centres,
-- the upper/lower-case group picker opening a group into the strip and the home button closing it, and the strip that
-- builds every card at once.
-- dotnet run --project example -- example/strips.lua
local UE = CS.UnityEngine
local V2 = UE.Vector2
local Host = UE.EngineHost

local function step(n) for _ = 1, n or 1 do Host.Step() end end
local function tap(x, y) Host.PressPointer(x, y) step() Host.ReleasePointer(x, y) step() end

-- The game's data: comma-separated card configs (item002 needs the purchase).
local items = {}
for i = 1, 10 do
    items[i] = string.format('{"key":"item%03d","sequenceNum":%d,"lockType":%d,"itemPicPath":"MainScene/item00%d.asset","itemPicScale":1}',
        i, i, i == 2 and 1 or 0, 2 - i % 2)
end
DataManagerMainSceneSelectItem = table.concat(items, ',')
DataManagerMainSceneSelectItemLower = DataManagerMainSceneSelectItem

-- The UI: a camera canvas named GameUI (100 pixels a world unit, so x 0 is the screen's centre on the 2048x1536 screen).
UE.Camera.main.orthographicSize = 7.68
UE.GameObject('EventSystem', typeof(UE.EventSystems.EventSystem))
local gameUI = UE.GameObject('GameUI', typeof(UE.Canvas), typeof(UE.UI.GraphicRaycaster))
local canvas = gameUI:GetComponent(typeof(UE.Canvas))
canvas.renderMode = UE.RenderMode.ScreenSpaceCamera
canvas.worldCamera = UE.Camera.main
local function ui(name, parent, w, h, x, y)
    local go = UE.GameObject(name)
    go.transform:SetParent(parent and parent.transform, false)
    local rt = go:AddComponent(typeof(UE.RectTransform))
    rt.sizeDelta, rt.anchoredPosition = V2(w, h), V2(x or 0, y or 0)
    return go
end
for _, name in ipairs({ 'PandaUpperPos', 'PandaLowerPos', 'PandaOpenGroupPos', 'PandaOpenGroupLayer' }) do ui(name, gameUI, 10, 10) end

-- The card prefab: an image with its picture (itemPic) and the purchase lock.
local card = ui('card', nil, 400, 400)
card:AddComponent(typeof(UE.UI.Image))
local pic = ui('itemPic', card, 300, 300)
pic:AddComponent(typeof(UE.UI.RawImage))
pic:AddComponent(typeof(CS.DynamicAsset))
ui('lock', card, 100, 100):SetActive(false)

-- The strip with its item layer, then the two groups (a Spine graphic each) and the home button above it.
local strip = ui('SelectScroll', gameUI, 1663, 768)
strip:SetActive(false)
ui('itemLayer', strip, 0, 0)
local function group(name, x)
    local g = ui(name, gameUI, 300, 300, x, 0)
    local sk = g:AddComponent(typeof(CS.Spine.Unity.SkeletonGraphic))
    sk.SkeletonData.Animations:Add(CS.Spine.Animation('select', 0.5))
    sk.SkeletonData.Animations:Add(CS.Spine.Animation('aniIdle', 1))
    return g
end
local scroll = strip:AddComponent(typeof(CS.GroupDynamicSelectScroll))
scroll.ItemPrefabGo = card
scroll.UpperGo, scroll.LowerGo = group('group_upper', -400), group('group_lower', 400)
scroll.GroupHomeButtonGo = ui('home', gameUI, 100, 100, -900, 650)
scroll.GroupHomeButtonGo:AddComponent(typeof(UE.UI.Image))
scroll.GroupSkSelectPromptAniName = 'select'
strip:SetActive(true)
step()

local T = CS.GroupDynamicSelectScroll.GroupSelectType
scroll:SetGroupGoIdleJumpAniCallback(function(go) print('prompt on', go.name) end)
scroll:SetGroupClickAniEndCallback(function(go) print('opened', go.name, 'group is Upper:', scroll:GetSelectGroupType() == T.Upper) end)
scroll:SetItemOnSingleClickCallback(function(go) print('tapped', go.name) end)
scroll:SetPlayItemSkAniCallback(function(go) print('hint on', go.transform.parent.name) end)

scroll:StartGroupState()
scroll:PlayGroupShowAni()
Host.Run(2)
tap(624, 768)                                  -- the upper group
Host.Run(1.5)
local layer = strip.transform:Find('itemLayer')
print('cards:', layer.childCount, 'centre:', scroll:GetScreenMidItemGo().name, 'item002 locked:', layer:Find('item002/lock').gameObject.activeSelf)

-- Drag the strip two cards to the left and stop; the release centres the nearest card.
Host.PressPointer(1024, 768) step()
for _, x in ipairs({ 718, 412, 106, 104 }) do Host.MovePointer(x, 768) step() end
Host.ReleasePointer(104, 768) step()
Host.Run(0.5)
print('centre after the drag:', scroll:GetScreenMidItemGo().name, 'layer x:', layer.localPosition.x)
tap(1024, 768)                                 -- the centre card
Host.Run(0.5)
tap(124, 1418)                                 -- home
Host.Run(1)
print('group after home is None:', scroll:GetSelectGroupType() == T.None, 'cards:', layer.childCount)

-- SelectScroll builds every card at once; the first showing scrolls from the sixth card back to the first, then to the third.
UE.Object.Destroy(strip)
local all = ui('AllCards', gameUI, 1663, 768)
all:AddComponent(typeof(UE.UI.Image))
all:SetActive(false)
ui('itemLayer', all, 0, 0):AddComponent(typeof(UE.BoxCollider2D))
local select = all:AddComponent(typeof(CS.SelectScroll))
select.ItemPrefabGo = card
all:SetActive(true)
step()
select:SetItemOnSingleClickCallback(function(go) print('tapped', go.name) end)
print('cards built:', select:GetAllItemList().Count)
select:ShowAutoMoveAniWithFirstShowAni(function() print('first showing ends on', select:GetScreenMidItemGo().name) end)
Host.Run(1.1)
tap(1024, 768)
