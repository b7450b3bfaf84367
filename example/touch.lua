-- Touches given through the host's pointer: a scrolling layer with a tappable decoration, a button under a label that
-- lets touches through, a list dragged by its item, and an object with a collider.
-- dotnet run --project example -- example/touch.lua
local UE = CS.UnityEngine
local V2, V3 = UE.Vector2, UE.Vector3
local Host = UE.EngineHost

-- One pointer action a frame: press, moves, release.
local function touch(points)
    for i, p in ipairs(points) do
        if i == 1 then Host.PressPointer(p[1], p[2]) elseif i == #points then Host.ReleasePointer(p[1], p[2]) else Host.MovePointer(p[1], p[2]) end
        Host.Step()
    end
end

-- The UI: an overlay canvas (centre 1024,768 on the 2048x1536 screen) and an event system.
UE.GameObject('EventSystem', typeof(UE.EventSystems.EventSystem))
local canvas = UE.GameObject('Canvas', typeof(UE.Canvas), typeof(UE.UI.GraphicRaycaster))
local function box(name, parent, x, y, size)
    local go = UE.GameObject(name)
    go.transform:SetParent(parent.transform, false)
    local rt = go:AddComponent(typeof(UE.RectTransform))
    rt.sizeDelta, rt.anchoredPosition = V2(size, size), V2(x, y)
    go:AddComponent(typeof(UE.UI.Image))
    return go
end

-- A scene layer that follows drags, with a decoration that plays its 0.5 s clip when tapped.
local layer = box('Layer', canvas, 0, 0, 1200)
local listener = layer:AddComponent(typeof(CS.DeerUIEventListener))
listener:OnMoving('+', function(go, data)
    go.transform.localPosition = go.transform.localPosition + V3(listener.PixelOffsetPos.x, 0, 0)
end)
listener:OnTouchEnd('+', function(go, data) print('layer released at x', go.transform.localPosition.x, 'click', listener:GetIsClick()) end)
local tree = box('Tree', layer, 0, 0, 200)
local clip = UE.AnimationClip()
clip.length = 0.5
local controller = UE.RuntimeAnimatorController()
controller.animationClips = { clip }
tree:AddComponent(typeof(UE.Animator)).runtimeAnimatorController = controller
tree:AddComponent(typeof(CS.DecClickAni)):SetDecClickCallback(function(go) print('decoration tapped', go.name) end)
CS.DecClickAni.OnAniCompleteCallback('+', function() print('decoration clip finished at', UE.Time.time) end)
Host.Step()

touch({ { 1024, 768 }, { 1064, 768 }, { 1124, 768 }, { 1124, 768 } })   -- drags the layer through the tree
touch({ { 1124, 768 }, { 1124, 768 } })                                  -- taps the tree where it is now
Host.Run(0.6)

-- A label over a button: the button gets the tap until the label swallows touches.
local button = box('Button', canvas, -700, 500, 100)
CS.UIEventListener.Get(button).OnClick = function(go) print('clicked', go.name) end
local label = box('Label', canvas, -700, 500, 300)
local swallow = label:AddComponent(typeof(CS.TouchSwallowsTouches))
touch({ { 324, 1268 }, { 324, 1268 } })
swallow.TouchSwallows = true
touch({ { 324, 1268 }, { 324, 1268 } })
print('pointer over the UI there:', CS.InputUtil.IsPointerOverGameObject(canvas:GetComponent(typeof(UE.Canvas)), V2(324, 1268)))

-- A list that scrolls sideways when its item is dragged.
local view = box('View', canvas, 700, -500, 300)
local scroll = view:AddComponent(typeof(UE.UI.ScrollRect))
scroll.vertical = false
local content = UE.GameObject('Content'):AddComponent(typeof(UE.RectTransform))
content:SetParent(view.transform, false)
scroll.content = content
box('Item', content, 0, 0, 100):AddComponent(typeof(CS.DragScrollRect))
touch({ { 1724, 268 }, { 1744, 268 }, { 1784, 268 }, { 1784, 268 } })
print('list content moved to', content.anchoredPosition.x)

-- A rock with a collider in the bottom left corner, under the main camera (one world unit is 153.6 pixels).
local rock = UE.GameObject('Rock', typeof(UE.BoxCollider2D))
rock.transform.position = V3(-6, -4.5, 0)
local rockEvents = CS.ObjEventDelegate.Get(rock)
rockEvents.OnClickDown = function(go) print('pressed', go.name) end
rockEvents.OnDrag = function(go) print('dragging', go.name, UE.Input.mousePosition.x) end
rockEvents.OnClickUp = function(go) print('released', go.name) end
touch({ { 100, 70 }, { 120, 70 }, { 140, 70 }, { 140, 70 } })
