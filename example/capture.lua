-- A screen capture cropped, scaled and saved as a PNG.
-- dotnet run --project example -- example/capture.lua
local cam = CS.UnityEngine.Camera.main
cam.backgroundColor = CS.UnityEngine.Color(0.2, 0.6, 1, 1)

local shot = CS.WJUtils.CaptureScreen()
print('capture', shot.width, shot.height)
local clip = CS.WJUtilsExt.ClipCaptureScreenTexture(100, 200, 400, 300)
print('crop', clip.width, clip.height, clip:GetPixels(0)[0])
local small = CS.WJUtilsExt.ScaleTexture(clip, 0.5)
print('scaled', small.width, small.height, small:GetPixelBilinear(0.5, 0.5))

local path = CS.System.IO.Path.Combine(CS.System.IO.Path.GetTempPath(), 'capture.png')
print('saved', CS.WJUtilsExt.SaveTexture(small, path), path, CS.System.IO.File.ReadAllBytes(path).Length .. ' bytes')
print('QA debug', CS.WJUtilsExt.IsQADebug())
