-- Sets up the scroll list through its binding, then scrolls to item 10.
sv.numItems = 50
sv.fixedCount = 2
sv.itemSize = {x = 140, y = 80}
sv.space = {x = 10, y = 10}
sv.autoAttach = true
sv.ParenForm = sv.content
sv:ResetList()
sv:ScrollTo(10, 0.5)
print("numItems", sv.numItems, "itemSize", sv.itemSize.x, sv.itemSize.y, "motionType", sv.motionType)
print("ParenForm is content", sv.ParenForm == sv.content, "IsActive", sv:IsActive())
print("constructor:", pcall(function() return CS.UnityEngine.UI.MyScrollView() end))
