-- Redeem codes through the redeem server stand-in (start it first, see README):
--   dotnet run --project stubs/RedeemServer -- http://127.0.0.1:8931/ GIFT100=100 GIFT5=5 &
--   dotnet run --project example -- example/redeem.lua
-- The game's settings (Assets/Resources/GameServerInfo.json) give the player's server and its address.
local UE = CS.UnityEngine
local Host = UE.EngineHost

-- Steps frames (with a short real pause each, so the answer can come) until done() or 5 seconds have passed.
local function untilDone(done)
    local t = os.time()
    while not done() and os.time() - t < 5 do Host.Step() CS.System.Threading.Thread.Sleep(2) end
end
local function click(go)
    local p = go.transform.position
    Host.PressPointer(p.x, p.y) Host.Step()
    Host.ReleasePointer(p.x, p.y) Host.Step()
end

-- The UI: an event system and the UI canvas (ThingManager's), placed on the first frame.
UE.GameObject('EventSystem', typeof(UE.EventSystems.EventSystem))
local ui = CS.ThingManager.Instance
Host.Step()

-- The redeem dialog: its labels, then codes typed and submitted; each result joins the dialog's list.
CS.EventDispatcher.AddEventListener(CS.ADEvents.MENU_INPUT, function(e) print('MENU_INPUT from', e.gos[0].name) end)
local dialog = CS.RedeemCodeManager.Show(false, function(r) print('dialog closed with', r) end)
local find = function(path) return dialog.transform:Find(path).gameObject end
print('version', find('Top/VersionLabel'):GetComponent(typeof(UE.UI.Text)).text,
      'server', find('Bottom/ServerInfo/Label'):GetComponent(typeof(UE.UI.Text)).text)
local list = find('Bottom/RedeemCodeListView').transform
for _, code in ipairs({ 'GIFT100', 'GIFT100', 'NOPE', '' }) do
    local count = list.childCount
    find('Top/inputField'):GetComponent(typeof(CS.TMPro.TMP_InputField)).text = code
    click(find('Top/RedeemCode'))
    untilDone(function() return list.childCount > count end)
    print('list:', list.childCount > count and list:GetChild(count):GetComponent(typeof(UE.UI.Text)).text or '(no answer)')
end
click(find('BackBtn'))
print('dialog active', dialog.activeSelf)

-- The redeem panel, built as the game's Lua builds it, its parts set through RedeemCodeScript's wrap.
local panel = UE.GameObject('RedeemPanel')
panel.transform:SetParent(ui.transform, false)
local script = panel:AddComponent(typeof(CS.RedeemCodeScript))
local function part(name, t, parent)
    local go = UE.GameObject(name)
    go.transform:SetParent((parent or panel).transform, false)
    return go:AddComponent(t)
end
script.inputBar = part('Input', typeof(UE.UI.InputField))
script.titleText = part('Title', typeof(UE.UI.Text))
script.titleText.rectTransform.anchoredPosition = UE.Vector2(0, 300)
script.loadingAnim = part('Loading', typeof(CS.Spine.Unity.SkeletonGraphic))
script.congratContainer = part('Congrat', typeof(UE.UI.RawImage))
script.congratImg = part('Reward', typeof(UE.UI.RawImage), script.congratContainer)
script.submitBtn = part('Submit', typeof(UE.UI.Image))
script.btnText = part('Label', typeof(UE.UI.Text), script.submitBtn)
script.enableSprite, script.disableSprite = UE.Sprite(), UE.Sprite()
local used = false
script.onRedeemUsed = function(reward) used = true print('panel: redeemed, reward', reward) end
script:Show(true, ui.transform)
Host.Step()
script.inputBar.text = 'GIFT5'
click(script.submitBtn.gameObject)
print('panel: loading', script.loadingAnim.gameObject.activeSelf)
untilDone(function() return used end)
print('panel: loading', script.loadingAnim.gameObject.activeSelf, 'congratulation', script.congratContainer.gameObject.activeSelf)
click(script.submitBtn.gameObject)
untilDone(function() return script.titleText.text ~= '' end)
print('panel: title', script.titleText.text)
