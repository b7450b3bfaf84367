-- A scene of three layers moved from code and dragged, then the UI canvas zoomed.
-- dotnet run --project example -- example/scene_scroll.lua
local V2, V3 = CS.UnityEngine.Vector2, CS.UnityEngine.Vector3
local GameObject, Host = CS.UnityEngine.GameObject, CS.UnityEngine.EngineHost

-- The front layer is a 3048-wide UI image on an overlay canvas (borders 500 and -500); a door stands at x 300.
GameObject('EventSystem'):AddComponent(typeof(CS.UnityEngine.EventSystems.EventSystem))
local canvas = GameObject('Canvas')
canvas:AddComponent(typeof(CS.UnityEngine.Canvas))
canvas:AddComponent(typeof(CS.UnityEngine.UI.GraphicRaycaster))
local front = GameObject('Front')
front.transform:SetParent(canvas.transform, false)
front:AddComponent(typeof(CS.UnityEngine.RectTransform)).sizeDelta = V2(3048, 1536)
front:AddComponent(typeof(CS.UnityEngine.UI.Image))
front:AddComponent(typeof(CS.UnityEngine.BoxCollider2D)).size = V2(3048, 1536)
local door = GameObject('Door')
door.transform:SetParent(front.transform, false)
door.transform.localPosition = V3(300, 0, 0)

local go = GameObject('Scene')
go:SetActive(false)
local scroll = go:AddComponent(typeof(CS.SceneScroll))
local layers = { front, GameObject('Back1'), GameObject('Back2') }
for _, layer in ipairs(layers) do scroll.SceneLayerList:Add(layer) end
scroll.DefaultInitPosGo = door
go:SetActive(true)
Host.Step()

local function show(what)
    local xs = {}
    for i, layer in ipairs(layers) do xs[i] = string.format('%g', layer.transform.localPosition.x) end
    print(what, table.concat(xs, ' '))
end
local function act(f, x) f(x, 768) Host.Step() end

scroll:ShowMapLeftPos(0.5, function() print('at the left border') end)
Host.Run(0.6)
show('left border:')
scroll:ShowEnterDoorPos(0.5, function() print('at the door') end)
Host.Run(0.6)
show('door:')
scroll:PlayRightToEnterDoorAni(1, function() print('walked through to the door') end)
Host.Run(4.2)
show('door again:')

scroll:SetSceneScrollTouchEndCallback(function(g, data) print('touch end on', g.name) end)
act(Host.PressPointer, 1000) act(Host.MovePointer, 1100) act(Host.MovePointer, 1150)
show('dragged 150 right:')
act(Host.ReleasePointer, 1150)
Host.Run(1)
show('after the fling:')

-- The UI canvas zoomed to half its reference resolution over one second; a listed object moves by the offset.
local ui = GameObject('UI')
ui:AddComponent(typeof(CS.UnityEngine.Canvas))
local scaler = ui:AddComponent(typeof(CS.UnityEngine.UI.CanvasScaler))
scaler.uiScaleMode = CS.UnityEngine.UI.CanvasScaler.ScaleMode.ScaleWithScreenSize
scaler.referenceResolution = V2(1024, 768)
local item = GameObject('Item')
local zoomGo = GameObject('Zoom')
zoomGo:SetActive(false)
local zoom = zoomGo:AddComponent(typeof(CS.CameraChange))
zoom.ChangeCanvasGo = ui
zoom.OffsetMoveGoList:Add(item)
zoom.OffsetMovePos = V3(0, 100, 0)
zoomGo:SetActive(true)
Host.Step()
zoom:ChangeCanvasScale(0.5, 1)
Host.Run(1.1)
print('reference resolution', scaler.referenceResolution.x, scaler.referenceResolution.y,
    'item y', item.transform.localPosition.y)
