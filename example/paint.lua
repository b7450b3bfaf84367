-- A scratch canvas painted by one pen, then erased, saved and cleared.
-- dotnet run --project example -- example/paint.lua
local V2, V3 = CS.UnityEngine.Vector2, CS.UnityEngine.Vector3
local Host = CS.UnityEngine.EngineHost

-- The canvas: a 200x100 UI rect at world scale 0.01, showing a picture from Assets/.
local plate = CS.UnityEngine.GameObject('Plate')
plate:SetActive(false)
plate:AddComponent(typeof(CS.UnityEngine.RectTransform)).sizeDelta = V2(200, 100)
plate.transform.localScale = V3(0.01, 0.01, 1)
local image = plate:AddComponent(typeof(CS.UnityEngine.UI.RawImage))
image.texture = CS.AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath('Contents/P002_Pizza/UI/Texture/Brush.png')
plate:AddComponent(typeof(CS.UnityEngine.BoxCollider2D))
local canvas = plate:AddComponent(typeof(CS.DirtCandyCanvas))
plate:SetActive(true)
Host.Step()

-- The pen controller: it paints every canvas added to it where its pen is.
local pen = CS.UnityEngine.GameObject('Pen')
local painter = CS.UnityEngine.GameObject('Painter')
painter:SetActive(false)
local ctl = painter:AddComponent(typeof(CS.DirtAutoDrawnCanvas))
ctl.DrawnPen = pen
painter:SetActive(true)
ctl:AddDrawnCanvasGo(plate)
ctl:SetDrawPenScale(V3(0.25, 0.25, 1))
local hits = 0
ctl:SetDrawningCallBack(function() hits = hits + 1 end)

local function stroke(y)
    pen.transform.position = V3(-0.95, y, 0)
    ctl:AutoBeginDrawn()
    for _, x in ipairs({ -0.3, 0.3, 0.95 }) do
        pen.transform.position = V3(x, y, 0)
        ctl:AutoDrawing()
    end
    ctl:AutoDrwanEnd()
end

stroke(-0.25)
print('bottom row painted: half done', ctl:IsFinishDraw('Plate', 0.5), 'all done', ctl:IsAllFinishDraw(1))
stroke(0.25)
print('top row painted: all done', ctl:IsAllFinishDraw(1), 'pen hits', hits)

local saved = ctl:GetCanvasTexture('Plate')
print('saved picture', saved.width, saved.height)

canvas:SetCanvasStyle(CS.DirtCandyCanvas.CanvasStyle.clear)
print('style', canvas:GetCanvasStyle(), 'reveals', canvas.CanvasMaterial:GetTexture('_TargetTex').name)

ctl:SetCanvasTargetTexture('Plate', 'UI/Brush/none')
print('after a new target: any done', ctl:IsFinishDraw('Plate', 0.1))
