-- A wrapped class and enum, then one of the project's components by reflection.
-- dotnet run --project example -- example/scene_variables.lua 1

local speed = CS.SceneVariable()
speed.Remark, speed.Key, speed.Value = 'how fast the deer walks', 'Speed', '2.5'
print('SceneVariable:', speed.Remark, speed.Key, speed.Value)

local ABType = CS.ABTestCsUtils.ABConfVersionType
print('ABConfVersionType:', ABType.BType, ABType.__CastFrom(10), ABType.__CastFrom('NoneType'),
    ABType.__CastFrom(1) == ABType.BType)

local go = CS.UnityEngine.GameObject('SceneConfig')
local vars = go:AddComponent(typeof(CS.SceneVariables))
local name = CS.SceneVariable()
name.Key, name.Value = 'Name', 'Deer'
vars.SceneVariablesList:Add(speed)
vars.SceneVariablesList:Add(name)
print('GetValueStringByKey:', vars:GetValueStringByKey('Name'), vars:GetValueStringByKey('Speed'), vars:GetValueStringByKey('Missing'))
print('GetValueFloatByKey:', vars:GetValueFloatByKey('Speed'), vars:GetValueFloatByKey('Missing'))

CS.UnityEngine.EngineHost.Step()
print('frame', CS.UnityEngine.Time.frameCount)
