-- Tracing a dotted curve with a pen: the dots laid out, the pen dragged along them through the host's pointer, the
-- curve coloured, and the write ended when every dot is reached.
-- dotnet run --project example -- example/tracing.lua
local UE = CS.UnityEngine
local V2, V3 = UE.Vector2, UE.Vector3
local Host = UE.EngineHost
local cam = UE.Camera.main

local function node(name, parent, x, y, active)
    local go = UE.GameObject(name)
    if active == false then go:SetActive(false) end
    if parent then go.transform:SetParent(parent) end
    go.transform.position = V3(x or 0, y or 0, 0)
    return go.transform
end

-- The area the pen may be dragged in: a collider on the layer "In", behind everything.
local area = node('Area', nil, 0, 0)
area.gameObject.layer = UE.LayerMask.NameToLayer('In')
area.position = V3(0, 0, 1)
area.gameObject:AddComponent(typeof(UE.BoxCollider2D)).size = V2(12, 6)

-- "1"/Paint/Track: the curve through three control points, with the dot, star and end templates beside it.
local paint = node('Paint', node('1'))
local track = node('Track', paint)
for _, name in ipairs({ '0', 'Star', 'End' }) do node(name, track, 0, 0, false) end
local shape = node('S1', track, 0, 0, false)
node('KeyPointNode', shape)
node('StarNode', shape)
local crater = shape.gameObject:AddComponent(typeof(CS.ShapeLineCrater))
crater.gameOjbet_tran:Add(node('A', track, -4, 0))
crater.gameOjbet_tran:Add(node('B', track, 0, 2))
crater.gameOjbet_tran:Add(node('C', track, 4, 0))
crater.shapeDotNumber, crater.shapeStarNumber = 8, 4
shape.gameObject:SetActive(true)
local creater = track.gameObject:AddComponent(typeof(CS.TrackCreater))
Host.Step()
creater:GenerateShapePoint()
local dots = shape:Find('KeyPointNode')
print(('laid out: %d dots, %d stars along a curve of length %.2f'):format(dots.childCount, shape:Find('StarNode').childCount, crater.lineLenth))

-- The writing: the checker (its Awake hides the object until PrepareWrite), a 1000x400 painter, the line and
-- completion checkers, and the pen.
local checker = paint.gameObject:AddComponent(typeof(CS.PaintCheckerFromTexture))
local painter = paint.gameObject:AddComponent(typeof(CS.RenderTexturePainter))
painter.canvasWidth, painter.canvasHeight = 1000, 400
paint.gameObject:AddComponent(typeof(CS.LineChecker))
paint.gameObject:AddComponent(typeof(CS.PaintCompleteChecker))
local pen = node('PenRoot', nil, 0, 0)
pen.gameObject:AddComponent(typeof(UE.SpriteRenderer))
pen.gameObject:AddComponent(typeof(UE.BoxCollider2D)).size = V2(0.5, 0.5)
local drag = pen.gameObject:AddComponent(typeof(CS.SpriteDragLine))
drag.dragOffsetZ = -1 -- the pen lifted off the dots' plane while dragged
node('Pen', pen, 0, 0, false)
checker.pen = pen
drag:OnBeginDragAction('+', function(d) print('pen picked up') end)
drag:OnLineToEndAction('+', function(d) print('pen reached dot ' .. d.endT.name) end)
drag:OnEndDragAction('+', function(d) print('pen put down') end)
checker.onPaintEnd = function(c) print('the curve is traced: the write ends') end
checker:PrepareWrite()
Host.Step()

-- The finger: pressed on the pen at the first dot, then moved along the dots, then lifted.
local function screen(p) local s = cam:WorldToScreenPoint(p) return s.x, s.y end
Host.PressPointer(screen(pen.position))
Host.Step()
local last = dots:GetChild(0).position
for i = 1, dots.childCount - 1 do
    local p = dots:GetChild(i).position
    for k = 1, 4 do
        Host.MovePointer(screen(V3.Lerp(last, p, k / 4)))
        Host.Step()
    end
    last = p
end
Host.Run(0.3)
Host.ReleasePointer(screen(last))
Host.Step()

-- The painter's pixels under each dot.
local rt = painter.renderTexture
UE.RenderTexture.active = rt
local tex = UE.Texture2D(rt.width, rt.height)
tex:ReadPixels(UE.Rect(0, 0, rt.width, rt.height), 0, 0)
UE.RenderTexture.active = nil
local pixels, coloured = tex:GetPixels(), 0
for i = 0, dots.childCount - 1 do
    local p = dots:GetChild(i).position
    if pixels:GetValue(math.floor(200 + p.y * 100) * rt.width + math.floor(500 + p.x * 100)).a > 0 then coloured = coloured + 1 end
end
print(('coloured under %d of %d dots; checker enabled: %s'):format(coloured, dots.childCount, tostring(checker.enabled)))
