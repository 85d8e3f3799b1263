// Stand-in for the game's Unity scenes: the short table of the roots each scene holds and the scripts on them.
// Roots are placeholders: what a script asks of them (child objects, sprites, text meshes) they gain on demand.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action> {
		// The first scene: the persistent Manager that every scene finds by define.MANAGER_OBJECT_NAME, and the logo.
		["Logo"] = () => {
			Root(define.MANAGER_OBJECT_NAME, typeof(GameData), typeof(CommonModel), typeof(CharaObjectFactory), typeof(SoundManager));
			Root("Logo", typeof(LogoController));
		},
		["Top"] = () => Root("Top", typeof(TopAnimObjectView), typeof(TopController)),
		["Loading"] = () => Root("Loading", typeof(LoadingController)),
		// Mypage is entered here; its hub scripts (MypageMainController, ...) are left out of the build for now (Game.csproj).
		["Mypage"] = () => { },
	};

	public static bool Build(string scene) {
		if (!table.TryGetValue(scene, out Action build)) return false;
		build();
		return true;
	}

	static GameObject Root(string name, params Type[] scripts) {
		GameObject go = Host.CreatePlaceholder(name);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}
}
