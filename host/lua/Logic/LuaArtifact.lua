-- Logic/LuaArtifact: the main script, run once the Lua VM is up with every binding registered.
-- It is shipped encrypted with the project's key (by CryptUtils' AES), as ArtifactLuaFileUtils
-- reads it: on the download server, listed in LuaScripts.txt, and under StreamingAssets/Lua.
LuaArtifact = { frames = 0 }

-- LuaLooper calls it every frame.
function Update(deltaTime, unscaledDeltaTime)
    LuaArtifact.frames = LuaArtifact.frames + 1
end

print("LuaArtifact: started")
